/*
 * Stores key bindings, graphics settings, campaign progress, meta-campaign progress and named
 * custom saves as XML files inside a storage container, using XmlSerializer to read and write
 * them. Every save and load method follows one pattern. The first call sets the shared
 * GameSaveRequested flag and stores a device selector request in the shared result field; the file
 * work runs only on a call where that request has completed, and then the flag is cleared. Load
 * methods replace unreadable files with freshly constructed objects and fall back to defaults or a
 * save when no file exists. Campaigns exist in a full form (CampaignData) and a compact form
 * (CampaignSaveData), converted by the two Copy methods.
 */
using System;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region serialization

        /// <summary>
        /// Loads keyBindings.ini into keyBindings, or writes defaults when the file is absent. The
        /// file work only happens once the selector request in result has completed, so a caller
        /// may have to call this on several frames before GameSaveRequested clears.
        /// </summary>
        public void LoadKeyBindingsInitial()
        {
            // A false flag means no selector is pending. Setting the flag and storing the request
            // lets later calls poll the same request instead of opening another selector.
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            // If the selector is still running, nothing below happens and GameSaveRequested stays
            // true, so the next call goes straight to this completion check.
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                // With no device, or a disconnected one, the file work is skipped. The flag is
                // still cleared at the end, so a later call starts a fresh selector.
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    // Blocking on the wait handle makes opening the container synchronous. From
                    // here on, result holds the container request rather than the selector
                    // request.
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = "" + "keyBindings" + ".ini";

                    // Before SaveKeyBindings runs, the container is disposed and the flag is
                    // cleared, so no selector is marked pending when the defaults are written.
                    if (!container.FileExists(filename))
                    {
                        container.Dispose();
                        GameSaveRequested = false;
                        keyBindings.SetDefaultValues();
                        SaveKeyBindings();
                        return;
                    }
                    // The stream is opened only after the existence check and is closed just
                    // before the container is disposed.
                    System.IO.Stream file = container.OpenFile(filename, System.IO.FileMode.Open);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(SavedKeyBindings));
                    SavedKeyBindings tempKeyBindings = new SavedKeyBindings();


                    // Any deserialization failure, including malformed XML, is caught and replaced
                    // by a freshly constructed SavedKeyBindings, so a corrupt file does not abort
                    // loading.
                    try //protecting against input errors
                    {
                        tempKeyBindings = (SavedKeyBindings)xmlSerializer.Deserialize(file);
                    }
                    catch (Exception)
                    {
                        tempKeyBindings = new SavedKeyBindings();
                        
                    }

                    // Defaults are applied first, so each action the file leaves empty keeps its
                    // default. The checks below replace an action only when its saved list has at
                    // least one entry. For example, if the file has two ZoomIn entries and an
                    // empty Stop list, ZoomIn takes the two saved entries and Stop keeps its
                    // default.
                    keyBindings.SetDefaultValues();

                    // The deserialized list object itself is assigned; its entries are not copied
                    // one by one.
                    if (tempKeyBindings.RotateToFace.Count > 0)
                        keyBindings.savedKeyBindings.RotateToFace = tempKeyBindings.RotateToFace;
                    if (tempKeyBindings.AttackMove.Count > 0)
                        keyBindings.savedKeyBindings.AttackMove = tempKeyBindings.AttackMove;
                    if (tempKeyBindings.Stop.Count > 0)
                        keyBindings.savedKeyBindings.Stop = tempKeyBindings.Stop;
                    if (tempKeyBindings.QueueMove.Count > 0)
                        keyBindings.savedKeyBindings.QueueMove = tempKeyBindings.QueueMove;
                    if (tempKeyBindings.FormationMove.Count > 0)
                        keyBindings.savedKeyBindings.FormationMove = tempKeyBindings.FormationMove;
                    if (tempKeyBindings.FormationMove2.Count > 0)
                        keyBindings.savedKeyBindings.FormationMove2 = tempKeyBindings.FormationMove2;
                    if (tempKeyBindings.ActivePause.Count > 0)
                        keyBindings.savedKeyBindings.ActivePause = tempKeyBindings.ActivePause;
                    if (tempKeyBindings.ZoomIn.Count > 0)
                        keyBindings.savedKeyBindings.ZoomIn = tempKeyBindings.ZoomIn;
                    if (tempKeyBindings.ZoomOut.Count > 0)
                        keyBindings.savedKeyBindings.ZoomOut = tempKeyBindings.ZoomOut;
                    if (tempKeyBindings.MoveCameraForward.Count > 0)
                        keyBindings.savedKeyBindings.MoveCameraForward = tempKeyBindings.MoveCameraForward;
                    if (tempKeyBindings.MoveCameraBack.Count > 0)
                        keyBindings.savedKeyBindings.MoveCameraBack = tempKeyBindings.MoveCameraBack;
                    if (tempKeyBindings.MoveCameraLeft.Count > 0)
                        keyBindings.savedKeyBindings.MoveCameraLeft = tempKeyBindings.MoveCameraLeft;
                    if (tempKeyBindings.MoveCameraRight.Count > 0)
                        keyBindings.savedKeyBindings.MoveCameraRight = tempKeyBindings.MoveCameraRight;
                    if (tempKeyBindings.PanDown.Count > 0)
                        keyBindings.savedKeyBindings.PanDown = tempKeyBindings.PanDown;
                    if (tempKeyBindings.PanUp.Count > 0)
                        keyBindings.savedKeyBindings.PanUp = tempKeyBindings.PanUp;
                    if (tempKeyBindings.RotateCW.Count > 0)
                        keyBindings.savedKeyBindings.RotateCW = tempKeyBindings.RotateCW;
                    if (tempKeyBindings.RotateCCW.Count > 0)
                        keyBindings.savedKeyBindings.RotateCCW = tempKeyBindings.RotateCCW;
                    if (tempKeyBindings.RotateMouseYaw.Count > 0)
                        keyBindings.savedKeyBindings.RotateMouseYaw = tempKeyBindings.RotateMouseYaw;
                    if (tempKeyBindings.RotateMouseYawPitch.Count > 0)
                        keyBindings.savedKeyBindings.RotateMouseYawPitch = tempKeyBindings.RotateMouseYawPitch;
                    if (tempKeyBindings.ResetCamera.Count > 0)
                        keyBindings.savedKeyBindings.ResetCamera = tempKeyBindings.ResetCamera;
                    if (tempKeyBindings.FollowUnit.Count > 0)
                        keyBindings.savedKeyBindings.FollowUnit = tempKeyBindings.FollowUnit;
                    if (tempKeyBindings.ShowInterface.Count > 0)
                        keyBindings.savedKeyBindings.ShowInterface = tempKeyBindings.ShowInterface;
                    if (tempKeyBindings.ShowFramerate.Count > 0)
                        keyBindings.savedKeyBindings.ShowFramerate = tempKeyBindings.ShowFramerate;
                    if (tempKeyBindings.RemoveFromSelectionModifier.Count > 0)
                        keyBindings.savedKeyBindings.RemoveFromSelectionModifier = tempKeyBindings.RemoveFromSelectionModifier;

                    file.Close();
                    container.Dispose();
                }
                // This runs whether or not a device was found, so once the selector has completed
                // the next call always starts a new one.
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Writes the live gameSettings object to settings.ini, replacing any existing copy.
        /// </summary>
        public void SaveSettings()
        {
            // The settings are marked non-default immediately, even on a call where the selector
            // has not completed and nothing is written yet.
            gameSettings.isDefault = false;
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = "" + "settings" + ".ini";
                    // An existing settings.ini is deleted so that CreateFile writes a new file
                    // under the same name.
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);
                    System.IO.Stream file = container.CreateFile(filename);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveSettingsData));
                    SaveSettingsData saveSettingData = new SaveSettingsData();
                    // The freshly constructed instance is discarded; the serializer writes the
                    // gameSettings object itself.
                    saveSettingData = gameSettings;
                    xmlSerializer.Serialize(file, saveSettingData);
                    file.Close();
                    container.Dispose();
                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Loads settings.ini into gameSettings and then calls resetGraphics. Unlike
        /// LoadSettingsInitial, it also calls resetGraphics on the missing-file path.
        /// </summary>
        public void LoadSettings()
        {
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = "" + "settings" + ".ini";

                    // With no saved file, the medium preset is applied, written out through
                    // SaveSettings (which also marks it non-default) and then passed to
                    // resetGraphics. If SaveSettings finds its own selector incomplete, the write
                    // waits for a later call.
                    if (!container.FileExists(filename))
                    {
                        container.Dispose();
                        GameSaveRequested = false;
                        gameSettings.setMedium();
                        SaveSettings();
                        resetGraphics();

                        return;
                    }
                    System.IO.Stream file = container.OpenFile(filename, System.IO.FileMode.Open);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveSettingsData));
                    SaveSettingsData saveSettingData = new SaveSettingsData();


                    // A file that fails to deserialize is replaced by a new SaveSettingsData,
                    // whose initial values then become the current settings.
                    try //protecting against input errors
                    {
                        saveSettingData = (SaveSettingsData)xmlSerializer.Deserialize(file);
                    }
                    catch (Exception)
                    {
                        saveSettingData = new SaveSettingsData();
                    }
                    // gameSettings is replaced wholesale, not merged, so any setting missing from
                    // the file takes the value a new SaveSettingsData starts with.
                    gameSettings = saveSettingData;

                    // resetGraphics is called after gameSettings has been replaced, so it sees the
                    // loaded or fallback settings.
                    resetGraphics();

                    file.Close();
                    container.Dispose();
                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Performs the same load as LoadSettings but never calls resetGraphics, on either the
        /// missing-file path or the loaded path.
        /// </summary>
        public void LoadSettingsInitial()
        {
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = "" + "settings" + ".ini";

                    // A missing file gets the medium preset written through SaveSettings, with the
                    // flag cleared first so no selector is left marked pending.
                    if (!container.FileExists(filename))
                    {
                        container.Dispose();
                        GameSaveRequested = false;
                        gameSettings.setMedium();
                        SaveSettings();
                        return;
                    }
                    System.IO.Stream file = container.OpenFile(filename, System.IO.FileMode.Open);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveSettingsData));
                    SaveSettingsData saveSettingData = new SaveSettingsData();


                    try //protecting against input errors
                    {
                        saveSettingData = (SaveSettingsData)xmlSerializer.Deserialize(file);
                    }
                    catch (Exception)
                    {
                        saveSettingData = new SaveSettingsData();
                    }
                    // After a read error this is the freshly constructed SaveSettingsData, not the
                    // previous settings.
                    gameSettings = saveSettingData;

                    file.Close();
                    container.Dispose();
                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Trims campaignData before a standard save by clearing node data that finished battles no
        /// longer use. When campaignData is set, campaignMapData and its node lists must be
        /// non-null, because they are dereferenced without checks.
        /// </summary>
        public void ReduceCampaignSaveSize()
        {
            if (campaignData != null)
            {
                // Each node is compared against every visited index. A node listed more than once
                // in visitedNodes is simply cleared again.
                for (int i = 0; i < campaignData.campaignMapData.mapNodes.Count; i++)
                {
                    for (int j = 0; j < campaignData.campaignMapData.visitedNodes.Count; j++)
                    {
                        // A node loses its triggers and enemyPlayers only if it has been visited,
                        // is not the current node, its battle is over, it is not retriable and its
                        // owner is not "armada". For example, a visited, finished, non-retriable
                        // node of another owner is cleared, while the same node is kept if it is
                        // the current node.
                        if (campaignData.campaignMapData.mapNodes[i].index == campaignData.campaignMapData.visitedNodes[j] && campaignData.campaignMapData.mapNodes[i].index != campaignData.currentNode && campaignData.campaignMapData.mapNodes[i].battleOver && !campaignData.campaignMapData.mapNodes[i].retriable && campaignData.campaignMapData.mapNodes[i].owner != "armada")
                        {
                            int triggerCount = campaignData.campaignMapData.mapNodes[i].triggers.Count;
                            campaignData.campaignMapData.mapNodes[i].triggers.Clear();
                            campaignData.campaignMapData.mapNodes[i].enemyPlayers.Clear();
                        }
                    }
                    // Armada-owned nodes follow a separate rule that does not require a visit.
                    // Once such a node is finished, non-current and non-retriable, only its
                    // storeUnitList is cleared.
                    if (campaignData.campaignMapData.mapNodes[i].index != campaignData.currentNode && campaignData.campaignMapData.mapNodes[i].battleOver && !campaignData.campaignMapData.mapNodes[i].retriable && campaignData.campaignMapData.mapNodes[i].owner == "armada")
                        campaignData.campaignMapData.mapNodes[i].storeUnitList.Clear();
                }
            }
        }

        /// <summary>
        /// Only inType 1 is trimmed with ReduceCampaignSaveSize before writing; other types are
        /// saved untrimmed. The write itself goes through SaveCampaignUnThreaded.
        /// </summary>
        public void SaveCampaign(int inType)
        {
            if (inType == 1)
            {
                ReduceCampaignSaveSize();
            }
            SaveCampaignUnThreaded(inType);
        }

        /// <summary>
        /// Writes campaignData in the full format, choosing the file from the threadedInType field
        /// rather than a parameter: 0 gives campaignT.sav, 2 gives campaignBR.sav and any other
        /// value gives campaign.sav.
        /// </summary>
        public void SaveCampaignThreaded()
        {
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();
                    
                    string filename = "" + "campaign.sav";
                    if(threadedInType == 0)
                        filename = "" + "campaignT.sav";
                    if (threadedInType == 2)
                        filename = "" + "campaignBR.sav";

                    // The existing file is deleted first so that CreateFile starts a new file
                    // under the chosen name.
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    System.IO.Stream file = container.CreateFile(filename);
                    // triggerTypes is passed as the serializer's extra types, so trigger objects
                    // of those types inside the campaign graph can be written.
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CampaignData), triggerTypes);
                    CampaignData saveCampaignData = new CampaignData();
                    saveCampaignData = campaignData;
                    xmlSerializer.Serialize(file, saveCampaignData);
                    file.Close();
                    container.Dispose();
                    
                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Performs the same full-format write as SaveCampaignThreaded, but picks the file from
        /// inType. It does not trim anything; SaveCampaign is the entry point that applies
        /// ReduceCampaignSaveSize.
        /// </summary>
        public void SaveCampaignUnThreaded(int inType)
        {
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    // File choice: inType 0 writes campaignT.sav, 2 writes campaignBR.sav, and 1
                    // or any other value writes campaign.sav. LoadCampaign reads the same names.
                    string filename = "" + "campaign.sav";
                    if (inType == 0)
                        filename = "" + "campaignT.sav";
                    if (inType == 2)
                        filename = "" + "campaignBR.sav";

                    if (container.FileExists(filename))
                        container.DeleteFile(filename);
                    System.IO.Stream file = container.CreateFile(filename);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CampaignData), triggerTypes);
                    CampaignData saveCampaignData = new CampaignData();
                    saveCampaignData = campaignData;
                    xmlSerializer.Serialize(file, saveCampaignData);
                    file.Close();
                    container.Dispose();

                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Writes the compact CampaignSaveData form to campaign2.sav, campaign2T.sav for inType 0,
        /// or campaign2BR.sav for inType 2. LoadCampaign2 reads the same names.
        /// </summary>
        public void SaveCampaign2(int inType)
        {
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = "" + "campaign2.sav";
                    if (inType == 0)
                        filename = "" + "campaign2T.sav";
                    if (inType == 2)
                        filename = "" + "campaign2BR.sav";

                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    System.IO.Stream file = container.CreateFile(filename);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CampaignSaveData), triggerTypes);
                    // campaignSaveData is refreshed from campaignData immediately before
                    // serializing, so the compact file reflects the current state.
                    CopyToCampaignSaveData();
                    CampaignSaveData saveCampaignData = new CampaignSaveData();
                    saveCampaignData = campaignSaveData;
                    xmlSerializer.Serialize(file, saveCampaignData);
                    file.Close();
                    container.Dispose();

                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Builds the compact form. Scalar fields and fleet data are carried over, and each map
        /// node is reduced to its seed, properties and current dialogue screen, from which
        /// CopyFromCampaignSaveData later rebuilds it.
        /// </summary>
        public void CopyToCampaignSaveData()
        {
            campaignSaveData.activeSaveFile = campaignData.activeSaveFile;
            campaignSaveData.randomSeed = campaignData.randomSeed;
            campaignSaveData.difficulty = campaignData.difficulty;
            campaignSaveData.sectorNumber = campaignData.sectorNumber;
            campaignSaveData.campaignFleetData = campaignData.campaignFleetData;
            CampaignSaveMapData tempSaveMapData = new CampaignSaveMapData();
            tempSaveMapData.totalNodes = campaignData.campaignMapData.totalNodes;
            tempSaveMapData.idealTurns = campaignData.campaignMapData.idealTurns;
            // One CampaignSaveNodeData is added per node in the same order, so each list position
            // still matches the node's position in mapNodes.
            for (int i = 0; i < campaignData.campaignMapData.mapNodes.Count; i++)
            {
                CampaignSaveNodeData temp = new CampaignSaveNodeData();
                temp.inSeed = campaignData.campaignMapData.mapNodes[i].seed;
                temp.inProperties = campaignData.campaignMapData.mapNodes[i].nodeProperties;
                temp.currentDialogueScreen = campaignData.campaignMapData.mapNodes[i].currentDialogueScreen;
                tempSaveMapData.mapNodes.Add(temp);
            }
            tempSaveMapData.mapLines = campaignData.campaignMapData.mapLines;
            tempSaveMapData.visitedNodes = campaignData.campaignMapData.visitedNodes;
            campaignSaveData.campaignSaveMapData = tempSaveMapData;
            // tempSaveMapData.totalNodes is set to the actual node count, replacing the value
            // copied from campaignMapData.totalNodes above.
            tempSaveMapData.totalNodes = campaignData.campaignMapData.mapNodes.Count;
            // currentNode is used as a position in mapNodes, so it must lie between 0 and
            // mapNodes.Count - 1 or this indexing throws. The full current node is stored
            // alongside the compact nodes.
            campaignSaveData.currentNodeData = campaignData.campaignMapData.mapNodes[campaignData.currentNode];

            campaignSaveData.currentDialogueOptions = campaignData.currentDialogueOptions;
            campaignSaveData.currentNode = campaignData.currentNode;
            campaignSaveData.nodeDialogueVisible = campaignData.nodeDialogueVisible;
            campaignSaveData.battlePanelVisible = campaignData.battlePanelVisible;
            campaignSaveData.battleActive = campaignData.battleActive;
            campaignSaveData.battleFinished = campaignData.battleFinished;
            campaignSaveData.lastDialogueChoice = campaignData.lastDialogueChoice;
            campaignSaveData.currentTurn = campaignData.currentTurn;
            campaignSaveData.modifiedCurrentTurn = campaignData.modifiedCurrentTurn;
            campaignSaveData.currentZone = campaignData.currentZone;
        }

        /// <summary>
        /// Rebuilds campaignData from the compact form. Each node is reinitialised from its saved
        /// seed and properties through InitCampaignNode, and the rebuilt map replaces
        /// campaignData.campaignMapData.
        /// </summary>
        public void CopyFromCampaignSaveData()
        {
            campaignData.activeSaveFile = campaignSaveData.activeSaveFile;
            campaignData.randomSeed = campaignSaveData.randomSeed;
            campaignData.difficulty = campaignSaveData.difficulty;
            campaignData.sectorNumber = campaignSaveData.sectorNumber;
            campaignData.campaignFleetData = campaignSaveData.campaignFleetData;
            CampaignMapData tempMapData = new CampaignMapData();
            tempMapData.totalNodes = campaignSaveData.campaignSaveMapData.totalNodes;
            tempMapData.idealTurns = campaignSaveData.campaignSaveMapData.idealTurns;
            for (int i = 0; i < campaignSaveData.campaignSaveMapData.mapNodes.Count; i++)
            {
                CampaignNodeData temp = new CampaignNodeData();
                temp.seed = campaignSaveData.campaignSaveMapData.mapNodes[i].inSeed;
                temp.nodeProperties = campaignSaveData.campaignSaveMapData.mapNodes[i].inProperties;
                // InitCampaignNode runs after seed and properties are set and before
                // currentDialogueScreen is restored, so the saved screen is the value that
                // remains.
                temp.InitCampaignNode(this, campaignSaveData.campaignSaveMapData.mapNodes[i].inSeed, true, campaignSaveData.campaignSaveMapData.mapNodes[i].inProperties, false, "null", false);
                temp.currentDialogueScreen = campaignSaveData.campaignSaveMapData.mapNodes[i].currentDialogueScreen;
                tempMapData.mapNodes.Add(temp);
            }
            tempMapData.mapLines = campaignSaveData.campaignSaveMapData.mapLines;
            tempMapData.visitedNodes = campaignSaveData.campaignSaveMapData.visitedNodes;
            campaignData.campaignMapData = tempMapData;
            campaignData.currentDialogueOptions = campaignSaveData.currentDialogueOptions;
            campaignData.currentNode = campaignSaveData.currentNode;
            campaignData.nodeDialogueVisible = campaignSaveData.nodeDialogueVisible;
            campaignData.battlePanelVisible = campaignSaveData.battlePanelVisible;
            campaignData.battleActive = campaignSaveData.battleActive;
            campaignData.battleFinished = campaignSaveData.battleFinished;
            campaignData.lastDialogueChoice = campaignSaveData.lastDialogueChoice;
            campaignData.currentTurn = campaignSaveData.currentTurn;
            campaignData.modifiedCurrentTurn = campaignSaveData.modifiedCurrentTurn;
            campaignData.currentZone = campaignSaveData.currentZone;

            // The map panel is regenerated from the restored randomSeed only after every campaign
            // field is in place.
            mainInterface.rogueFleetPanel.GenerateMap(mainInterface.screenWidth, mainInterface.screenHeight, 30, true, campaignData.randomSeed);
        }

        /// <summary>
        /// Loads a full-format campaign file into campaignData and sets its zoneType from inType.
        /// When the file is absent, one is created from the current campaignData instead.
        /// </summary>
        public void LoadCampaign(int inType)
        {
            int threadWait = 0;
            // Spins until any background save has finished. saveThreadStarted is cleared once
            // saveThread is null or no longer alive, which ends the loop before the file is
            // touched.
            while (saveThreadStarted && threadWait < 10000)
            {
                if (saveThread != null)
                {
                    if (!saveThread.IsAlive)
                    {
                        saveThreadStarted = false;
                    }                    
                }                
                else
                    saveThreadStarted = false;
            }

            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    string test = Environment.GetEnvironmentVariable("USERPROFILE");
                    result.AsyncWaitHandle.Close();
                    // Uses the same inType-to-file mapping as SaveCampaignUnThreaded: 0 is
                    // campaignT.sav, 2 is campaignBR.sav, and anything else is campaign.sav.
                    string filename = "" + "campaign.sav";
                    if (inType == 0)
                        filename = "" + "campaignT.sav";
                    if (inType == 2)
                        filename = "" + "campaignBR.sav";

                    // With no saved file, the current campaignData is written out through
                    // SaveCampaign (trimmed first when inType is 1), and nothing is loaded.
                    if (!container.FileExists(filename))
                    {
                        container.Dispose();
                        GameSaveRequested = false;
                        SaveCampaign(inType);
                        return;
                    }

                    try
                    {

                        System.IO.Stream file = container.OpenFile(filename, System.IO.FileMode.Open);
                        System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CampaignData), triggerTypes);
                        CampaignData saveCampaignData = new CampaignData();
                        // A deserialization error replaces campaignData with a fresh CampaignData
                        // rather than keeping the previous campaign.
                        try //protecting against input errors
                        {
                            saveCampaignData = (CampaignData)xmlSerializer.Deserialize(file);
                        }
                        catch (Exception)
                        {
                            saveCampaignData = new CampaignData();
                        }
                        campaignData = saveCampaignData;

                        // zoneType comes from inType, not from the file: 0 is tutorial, 1 is
                        // frontier, 2 is bossRush. Any other value keeps the deserialized
                        // zoneType.
                        if (inType == 0)
                        {
                            campaignData.zoneType = "tutorial";
                        }
                        if (inType == 1)
                        {
                            campaignData.zoneType = "frontier";
                        }
                        if (inType == 2)
                        {
                            campaignData.zoneType = "bossRush";
                        }
                        file.Close();
                        container.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
                // The flag is cleared even after the outer catch has swallowed an error, so a
                // failed load does not leave a selector marked pending.
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Loads the compact campaign file and expands it through CopyFromCampaignSaveData, which
        /// also regenerates the map panel.
        /// </summary>
        public void LoadCampaign2(int inType)
        {
            int threadWait = 0;
            // Waits for a background save exactly as LoadCampaign does.
            while (saveThreadStarted && threadWait < 10000)
            {
                if (saveThread != null)
                {
                    if (!saveThread.IsAlive)
                    {
                        saveThreadStarted = false;
                    }
                }
                else
                    saveThreadStarted = false;
            }

            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    string test = Environment.GetEnvironmentVariable("USERPROFILE");
                    result.AsyncWaitHandle.Close();
                    string filename = "" + "campaign2.sav";
                    if (inType == 0)
                        filename = "" + "campaign2T.sav";
                    if (inType == 2)
                        filename = "" + "campaign2BR.sav";

                    // A missing compact file leads to SaveCampaign, which writes the full-format
                    // file for the same inType, not a campaign2 file.
                    if (!container.FileExists(filename))
                    {
                        container.Dispose();
                        GameSaveRequested = false;
                        SaveCampaign(inType);
                        return;
                    }

                    try
                    {

                        System.IO.Stream file = container.OpenFile(filename, System.IO.FileMode.Open);
                        System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CampaignSaveData), triggerTypes);
                        CampaignSaveData saveCampaignData = new CampaignSaveData();
                        try //protecting against input errors
                        {
                            saveCampaignData = (CampaignSaveData)xmlSerializer.Deserialize(file);
                        }
                        catch (Exception)
                        {
                            saveCampaignData = new CampaignSaveData();
                        }

                        // campaignSaveData is replaced before CopyFromCampaignSaveData reads it,
                        // so after a read error the expansion runs on a fresh CampaignSaveData.
                        campaignSaveData = saveCampaignData;
                        CopyFromCampaignSaveData();

                        file.Close();
                        container.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Writes metaCampaignData to metaCampaign.sav; inType does not affect the file name.
        /// </summary>
        public void SaveMetaCampaign(int inType)
        {
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = "" + "metaCampaign.sav";

                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    System.IO.Stream file = container.CreateFile(filename);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(MetaCampaignData), triggerTypes);
                    MetaCampaignData saveCampaignData = new MetaCampaignData();
                    saveCampaignData = metaCampaignData;
                    xmlSerializer.Serialize(file, saveCampaignData);
                    file.Close();
                    container.Dispose();

                }
                GameSaveRequested = false;
            }
        }

        /// <summary>
        /// Loads metaCampaign.sav into metaCampaignData after waiting for any background save, and
        /// creates the file through SaveMetaCampaign when it is absent.
        /// </summary>
        public void LoadMetaCampaign(int inType)
        {
            int threadWait = 0;
            while (saveThreadStarted && threadWait < 10000)
            {
                if (saveThread != null)
                {
                    if (!saveThread.IsAlive)
                    {
                        saveThreadStarted = false;
                    }
                }
                else
                    saveThreadStarted = false;
            }

            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);
            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + "EmpyreanFrontier", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    string test = Environment.GetEnvironmentVariable("USERPROFILE");
                    result.AsyncWaitHandle.Close();
                    string filename = "" + "metaCampaign.sav";

                    if (!container.FileExists(filename))
                    {
                        container.Dispose();
                        GameSaveRequested = false;
                        SaveMetaCampaign(inType);
                        return;
                    }

                    try
                    {

                        System.IO.Stream file = container.OpenFile(filename, System.IO.FileMode.Open);
                        System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(MetaCampaignData), triggerTypes);
                        MetaCampaignData saveCampaignData = new MetaCampaignData();
                        // A file that fails to deserialize leaves a fresh MetaCampaignData as the
                        // meta-campaign state.
                        try //protecting against input errors
                        {
                            saveCampaignData = (MetaCampaignData)xmlSerializer.Deserialize(file);
                        }
                        catch (Exception)
                        {
                            saveCampaignData = new MetaCampaignData();
                        }
                        metaCampaignData = saveCampaignData;
                        file.Close();
                        container.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
                GameSaveRequested = false;
            }
        }
        #endregion

        #region Skirmish
        /// <summary>
        /// Writes campaignData as a named save in the container inContainerName and deletes earlier
        /// saves under the same base name. It then also writes the standard campaign file through
        /// SaveCampaignUnThreaded.
        /// </summary>
        public void SaveCampaignCustom(string inFileName, string inContainerName)
        {
            // The list is fetched twice: saveSkirmishList keeps the full file names, while
            // originalSkirmishList is rewritten to base names at the same positions.
            List<string> saveSkirmishList = GetSaveSkirmishList(inContainerName);
            List<string> originalSkirmishList = GetSaveSkirmishList(inContainerName);
            List<string> fileList = new List<string>();
            for (int i = 0; i < saveSkirmishList.Count; i++)
            {
                string[] split = saveSkirmishList[i].Split('-');
                List<string> newSplit = new List<string>();
                for (int j = 0; j < split.Length; j++)
                {
                    newSplit.Add(split[j]);
                }
                // Names with more than two '-' separated parts are cut to their first part;
                // shorter names stay whole. For example, "alpha-frontier-3 7" becomes "alpha",
                // while "alpha-x" is unchanged.
                if (split.Length > 2)
                {
                    originalSkirmishList[i] = split[0];
                }
            }
            // Full names whose base equals inFileName are collected for deletion, so
            // "alpha-frontier-2 5" is removed when "alpha" is saved again.
            for (int i = 0; i < originalSkirmishList.Count; i++)
            {
                if (originalSkirmishList[i] == inFileName)
                {
                    fileList.Add(saveSkirmishList[i]);
                }
            }
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(0, null, null);

            }
            if (GameSaveRequested && result.IsCompleted)
            {
                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected) //handle no storagedevice
                {
                    result = device.BeginOpenContainer("" + inContainerName, null, null);
                    result.AsyncWaitHandle.WaitOne();
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string zoneType = "unknown";
                    string currentZone = "0";

                    zoneType = campaignData.zoneType;
                    // The suffix holds the zone number plus one and the turn, separated by a
                    // space. For example, inFileName "alpha", zoneType "frontier", currentZone 2
                    // and currentTurn 7 give "alpha-frontier-3 7".
                    currentZone = (campaignData.currentZone + 1).ToString() + " " + campaignData.currentTurn.ToString();

                    string filename = "" + inFileName + "-" + zoneType + "-" + currentZone;
                    
                                           

                    // The exact target name is deleted first, then every older save with the same
                    // base name, so a named save keeps only its latest zone and turn.
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);
                    for (int i = 0; i < fileList.Count; i++)
                    {
                        if (container.FileExists(fileList[i]))
                            container.DeleteFile(fileList[i]);
                    }
                    System.IO.Stream file = container.CreateFile(filename);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CampaignData), triggerTypes);
                    CampaignData saveCampaignData = new CampaignData();
                    // fileSaveName is set on the live campaignData, so the name stays in memory
                    // after the write as well.
                    campaignData.fileSaveName = inFileName;
                    saveCampaignData = campaignData;                
                    xmlSerializer.Serialize(file, saveCampaignData);
                    file.Close();
                    container.Dispose();
                }
                GameSaveRequested = false;
            }
            // This part runs even when the selector has not completed and nothing was written
            // above. A name whose second '-' part is "tutorial" maps to inType 0 (campaignT.sav);
            // any other name maps to 1 (campaign.sav), without the trimming that SaveCampaign
            // would apply.
            int typeInt = 1;
            string[] split2 = inFileName.Split('-');
            if (split2.Length >= 2)
            {
                if (split2[1] == "tutorial")
                {
                    typeInt = 0;

                }
            }
            SaveCampaignUnThreaded(typeInt);
        }
        #endregion
    }
}
