/*
 * Moves game state between the running session and XML files in a storage container picked through
 * the XNA storage device selector. LoadCampaignCustom reads a CampaignData file into campaignData,
 * sets its zone type from the file name, then calls SaveCampaignUnThreaded. SaveSkirmish builds a
 * file name from the level or campaign progress, deletes older files that share the same prefix,
 * and writes the SkirmishSaveData that CreateSkirmishData gathers from level1, the camera fields
 * and the object, projectile and destroyed-object lists. Both storage methods share the
 * GameSaveRequested flag and the result field that holds the pending asynchronous selector, so a
 * selector opened by one call can be finished by a later call. Both serializers take triggerTypes
 * as extra types, so trigger objects of those types can be written and read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using System.IO;
using Microsoft.Xna.Framework.Input;
using System.Xml;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
        /// <summary>
        /// Reads the campaign file inFileName from container inContainerName into campaignData. The
        /// file name alone decides the campaign load type, which becomes campaignData.zoneType and
        /// is passed to SaveCampaignUnThreaded at the end.
        /// </summary>
        public void LoadCampaignCustom(string inFileName, string inContainerName)
		{
            // 1 stands for a frontier load and 0 for a tutorial load, as the zoneType assignment
            // further down shows.
            int campaignLoadType = 1;

            // The name is split on '-', the same separator SaveSkirmish uses for
            // prefix-zone-progress campaign names.
            string[] fileNameArray = inFileName.Split('-');

            // A name with no hyphen has one part and keeps type 1. For example, "alpha-tutorial-1
            // 4" splits into three parts with "tutorial" second, which gives type 0.
            if (fileNameArray.Length >= 2)
            {
                if (fileNameArray[1] == "tutorial")
                {
                    campaignLoadType = 0;
                }
            }
			
			// wait for a running save thread to finish
            int saveThreadRunningLoopBreaker = 0;

            // Loops while saveThreadStarted is set and clears the flag once saveThread is null or
            // has stopped, so reading the file does not overlap a background save.
            while ( (saveThreadStarted) && (saveThreadRunningLoopBreaker < 10000) )
            {
                if (saveThread != null)
                {
                    if (!saveThread.IsAlive)
                    {
                        saveThreadStarted = false;
                    }
                }
                else
                {
                    saveThreadStarted = false;
                }
            }

			
			// The selector is opened only when no request is pending. If it has not finished by
			// the check below, GameSaveRequested stays true and a later call reuses the same
			// result.
			if (!GameSaveRequested)
			{
				GameSaveRequested = true;
				
				result = StorageDevice.BeginShowSelector(PlayerIndex.One, null, null);
			}
			
			// IsCompleted is read right after BeginShowSelector. On a call where the selector is
			// still open, the whole load block is skipped and control goes straight to
			// SaveCampaignUnThreaded.
			if ((GameSaveRequested) && (result.IsCompleted))
			{
				StorageDevice device = StorageDevice.EndShowSelector(result);
				
				// A cancelled selection or a removed device gives null or a disconnected device.
				// Nothing is read in that case, but the request flag is still cleared below.
				if ((device != null) && (device.IsConnected))
				{
					result = device.BeginOpenContainer(inContainerName, null, null);
					
					// WaitOne blocks until the container is open, so this step runs synchronously
					// even though the selector does not.
					result.AsyncWaitHandle.WaitOne();
					
					StorageContainer container = device.EndOpenContainer(result);
					
					// The wait handle is closed only after EndOpenContainer has consumed the
					// result.
					result.AsyncWaitHandle.Close();
					
					string fileName = inFileName;

					
					// A missing file ends the method here, before SaveCampaignUnThreaded runs. The
					// container is released and the flag cleared, so the next call opens a new
					// selector.
					if (!container.FileExists(fileName))
					{
						container.Dispose();
						
						GameSaveRequested = false;
						
						return;
					}

					
						try
						{
							Stream stream = container.OpenFile(fileName, FileMode.Open);
							
                            // triggerTypes is passed as the extra-types array, so trigger objects
                            // of those types inside CampaignData can be deserialized.
                            XmlSerializer serializer = new XmlSerializer(typeof(CampaignData), triggerTypes);
							
							// grab the campaign object from the XML file and store it in campaignData
                            CampaignData saveData = new CampaignData();
					
                            try
                            {
                                // DTD declarations in the file are skipped, and the null resolver
                                // keeps the reader from fetching any external resource the file
                                // names.
                                XmlReaderSettings readerSettings = new XmlReaderSettings();
                                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                                readerSettings.XmlResolver = null;

                                // The cast holds because the serializer was built for
                                // CampaignData. The reader works directly over the container
                                // stream.
                                saveData = (CampaignData)serializer.Deserialize(XmlReader.Create(stream, readerSettings));
                            }
                            catch (Exception e)
                            {
                                // An unreadable or malformed file leaves the current campaign data
                                // untouched and returns before anything is saved.
                                stream.Close();
                                container.Dispose();
                                GameSaveRequested = false;
                                return;
                            }
							
                            // The loaded data replaces campaignData once it was read.
                            campaignData = saveData;

                            // The zone type comes from the file name, not from the XML, so any
                            // zoneType read from the file is overwritten here.
                            if (campaignLoadType == 0)
                            {
                                campaignData.zoneType = "tutorial";
                            }
                            else if (campaignLoadType == 1)
                            {
                                campaignData.zoneType = "frontier";
                            }
							
							// On this path the stream is closed and the container disposed before
							// the request flag is cleared below.
							stream.Close();
							
							container.Dispose();
						}
						catch (Exception e)
						{
						}
				}
				
				// Reached after any finished selector, whether or not a device was found or a file
				// was read, so the next call starts a fresh selector.
				GameSaveRequested = false;
			}
				
            // Runs unless the file was missing or could not be parsed, using the load type taken
            // from the name.
            SaveCampaignUnThreaded(campaignLoadType);
		}
	
		// save a skirmish file to storage
        public void SaveSkirmish(string inFileName, string inContainerName, bool inIsCampaign)
		{
            // Lists existing save names twice. The first list keeps full names and the second is
            // rewritten into display prefixes, so index i names the same file in both lists.
            List<string> saveFilesList = GetSaveSkirmishList(inContainerName);

            List<string> saveFilesDisplayList = GetSaveSkirmishList(inContainerName);

            List<string> saveFilesListThisRun = new List<string>();

            for (int i = 0; i < saveFilesList.Count; i++)
            {
                string displayString = saveFilesList[i];

                // Names with more than two hyphen parts are cut to their first part, so
                // "alpha-Nebula-2 5" becomes "alpha". A two-part name such as "alpha-Nebula" stays
                // whole and matches only an identical inFileName.
                string[] tempStringArray = displayString.Split('-');

                if (tempStringArray.Length > 2)
                {
                    saveFilesDisplayList[i] = tempStringArray[0];
                }
            }

            // Gathers the full names of every earlier save whose prefix equals inFileName. These
            // are deleted before the new file is written, so saving under the same name replaces a
            // file whose level or duration suffix differs.
            for (int i = 0; i < saveFilesDisplayList.Count; i++)
            {
                if (saveFilesDisplayList[i] == inFileName)
                {
                    saveFilesListThisRun.Add(saveFilesList[i]);
                }
            }


            // Shares the request flag and pending result with LoadCampaignCustom. If the selector
            // is still open when IsCompleted is checked, no file is written on this call.
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;

                result = StorageDevice.BeginShowSelector(PlayerIndex.One, null, null);
            }

            if ((GameSaveRequested) && (result.IsCompleted))
            {
                StorageDevice device = StorageDevice.EndShowSelector(result);

                // With no connected device nothing is written, but the flag is still cleared
                // below.
                if ((device != null) && (device.IsConnected))
                {
                    result = device.BeginOpenContainer(inContainerName, null, null);

                    result.AsyncWaitHandle.WaitOne();

                    StorageContainer container = device.EndOpenContainer(result);

                    result.AsyncWaitHandle.Close();

                    string fileName = "";

                    // Skirmish saves are named prefix-level-duration. Without a level1 the name
                    // ends in "unknown-0".
                    if (!inIsCampaign)
                    {
                        string levelName = "unknown";
                        string durationText = "0";
                        if (level1 != null)
                        {
                            if (level1.levelMapName != null)
                            {
                                levelName = level1.levelMapName;
                            }

                            // The cast drops fractional seconds. The loops split the total, so
                            // 3725 becomes 1 hour, 2 minutes and 5 seconds, written "1 2 5", while
                            // 125 becomes "2 5" because a zero hour count is left out.
                            int tempDurationTotal = (int)level1.levelTime;

                            int tempHours = 0;
                            int tempMinutes = 0;
                            int tempSeconds = 0;

                            while (tempDurationTotal >= 3600)
                            {
                                tempDurationTotal -= 3600;
                                tempHours++;
                            }
                            while (tempDurationTotal >= 60)
                            {
                                tempDurationTotal -= 60;
                                tempMinutes++;
                            }
                            tempSeconds = tempDurationTotal;

                            if (tempHours > 0)
                            {
                                durationText = tempHours.ToString() + " " + tempMinutes.ToString() + " " + tempSeconds.ToString();
                            }
                            else
                            {
                                durationText = tempMinutes.ToString() + " " + tempSeconds.ToString();
                            }
                        }

                        // For example, inFileName "alpha" on map "Nebula" after 125 seconds
                        // becomes "alpha-Nebula-2 5". Its first part is what the prefix matching
                        // above compares.
                        fileName = inFileName + "-" + levelName + "-" + durationText;
                    }
                    else
                    {
                        string zoneName = "unknown";
                        string zoneText = "0";

                        // Campaign saves put campaignData.zoneType in the second part, which is
                        // the part LoadCampaignCustom checks for "tutorial".
                        zoneName = campaignData.zoneType;

                        // The zone is shown one-based: zone index 2 on turn 7 gives "3 7", so a
                        // full name reads like "alpha-frontier-3 7".
                        int tempZoneNumber = campaignData.currentZone + 1;

                        zoneText = tempZoneNumber.ToString() + " " + campaignData.currentTurn.ToString();

                        fileName = inFileName + "-" + zoneName + "-" + zoneText;
                    }
					
                    // xbox doesn't seem to want to properly overwrite old files with the same name, so just delete them on this save
                    if (container.FileExists(fileName))
                    {
                        container.DeleteFile(fileName);
                    }

                    // Older files found under the same prefix are removed too. The FileExists
                    // check skips a name that was already deleted just above because it equals the
                    // new one.
                    for (int i = 0; i < saveFilesListThisRun.Count; i++)
                    {
                        if (container.FileExists(saveFilesListThisRun[i]))
                        {
                            container.DeleteFile(saveFilesListThisRun[i]);
                        }
                    }

                    // Create a file.

                    Stream stream = container.CreateFile(fileName);

                    // triggerTypes lets the serializer write trigger objects of those types that
                    // are held in the save data.
                    XmlSerializer serializer = new XmlSerializer(typeof(SkirmishSaveData), triggerTypes);
					
                    SkirmishSaveData saveData = new SkirmishSaveData();

                    // The freshly constructed object is replaced by the snapshot
                    // CreateSkirmishData builds from the live game.
                    saveData = CreateSkirmishData();

                    // The whole snapshot is written as XML in one call. The stream is then closed
                    // before the container is disposed.
                    serializer.Serialize(stream, saveData);

                    stream.Close();

                    container.Dispose();
                }

                // Cleared after any finished selector, including when no device was available.
                GameSaveRequested = false;
            }
			
			// These campaign fields are set whenever inIsCampaign is true. That includes calls
			// that wrote no file because the selector was still pending or no device was
			// connected.
			if (inIsCampaign)
			{
                campaignData.fileSaveName = inFileName;
                campaignData.saveZoneNum = campaignData.currentZone;
                campaignData.saveTurnNum = campaignData.currentTurn;
			}
		}

        /// <summary>
        /// Builds a SkirmishSaveData snapshot from level1, the camera fields and the BurnedIDs,
        /// ActiveObjects, ActiveProjectiles and DestroyedObjects lists, without touching storage.
        /// level1 is read without a null check, so it must be set. Links between objects are mostly
        /// written as ids, such as parent fleet, queued object, projectile owner, trade partner and
        /// docked fleets. Group members and the battle-marker unit are stored as nested unit
        /// entries instead.
        /// </summary>
        public SkirmishSaveData CreateSkirmishData()
        {
            SkirmishSaveData saveData = new SkirmishSaveData();

            saveData.gameVersion = gameVersionString;

            saveData.lTypeString = level1.levelTypeString;
            saveData.lTypeString2 = level1.levelTypeString2;

            saveData.systemType = level1.levelType;

            // Map dimensions come from the second solar system in the list, and only when there
            // are at least two. Otherwise these fields keep their defaults.
            if (level1.solarSystems.Count > 1)
            {
                saveData.levelSystemWidth = level1.solarSystems[1].systemWidth;
                saveData.levelSystemLength = level1.solarSystems[1].systemLength;
                saveData.levelQuadWidth = level1.solarSystems[1].quadWidth;
                saveData.levelQuadLength = level1.solarSystems[1].quadLength;
            }

            // One time is stored per system in list order, so entry i belongs to solarSystems[i].
            for (int i = 0; i < level1.solarSystems.Count; i++)
            {
                saveData.systemTimes.Add(level1.solarSystems[i].systemTime);
            }

            saveData.levelTime = level1.levelTime;

            saveData.cameraPosition = cameraPosition;
            saveData.lookAtPoint = lookAtPoint;
            saveData.cameraZoom = cameraZoom;
            saveData.cameraZoomFactor = cameraZoomFactor;
            saveData.cameraRotation = cameraRotation;
			

            List<GameObject> asteroidList = new List<GameObject>();

            // Queries the visible system's quadtree with a box spanning the whole system: plus or
            // minus systemWidth on x, systemLength on z and 1,000,000 on y. A system 5000 wide and
            // 8000 long gives corners (-5000, -1000000, -8000) and (5000, 1000000, 8000).
            BoundingBox asteroidQueryBox = new BoundingBox(new Vector3(-level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].systemWidth, -1000000, -level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].systemLength), new Vector3(level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].systemWidth, 1000000, level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].systemLength));

            asteroidList = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.QueryRange(asteroidQueryBox);
			
			// Roid data!
			
            for (int i = 0; i < asteroidList.Count; i++)
            {
                AsteroidData newAsteroidData = new AsteroidData();
				
				// Only two codes are written: "a" for objects typed "asteroid" and "s" for
				// anything else the query returns.
				if (asteroidList[i].typeOfObject == "asteroid")
				{
					newAsteroidData.objectType = "a";
				}
				else
				{
					newAsteroidData.objectType = "s";
				}
				
				// asteroidType holds the object's id, not a type name.
				newAsteroidData.asteroidType = asteroidList[i].id;
				
                newAsteroidData.initPosition = asteroidList[i].position;
                newAsteroidData.initRotation = asteroidList[i].directionRadians;
				
				
				
				newAsteroidData.asteroidType = asteroidList[i].id;

				
				


				newAsteroidData.size = asteroidList[i].size;
				
				newAsteroidData.currentHealth = asteroidList[i].currentHealth;
				newAsteroidData.maxHealth = asteroidList[i].maxHealth;

				
				saveData.asteroidData.Add(newAsteroidData);
            }
			


            // Player Data!!!
            for (int i = 0; i < level1.players.Count; i++)
            {
                // One entry is written per player, in level1.players order.
                SavePlayerData playerData = new SavePlayerData();

                playerData.hullDamageTaken = level1.players[i].hullDamageTaken;
                playerData.shieldsDamageTaken = level1.players[i].shieldsDamageTaken;
                playerData.totalDamageTaken = level1.players[i].totalDamageTaken;

                playerData.credits = level1.players[i].credits;
                playerData.metal = level1.players[i].metal;
                playerData.influencePoints = level1.players[i].influencePoints;

                playerData.previousCredits = level1.players[i].previousCredits;
                playerData.previousMetal = level1.players[i].previousMetal;
                playerData.previousInfluencePoints = level1.players[i].previousInfluencePoints;

                playerData.currentOreSpent = level1.players[i].currentOreSpent;
                playerData.currentCreditsSpent = level1.players[i].currentCreditsSpent;
                playerData.currentIPSpent = level1.players[i].currentIPSpent;

                playerData.currentOreTotal = level1.players[i].currentOreTotal;
                playerData.currentCreditsTotal = level1.players[i].currentCreditsTotal;
                playerData.currentIPTotal = level1.players[i].currentIPTotal;

                playerData.totalOreHarvested = level1.players[i].totalOreHarvested;
                playerData.totalCreditsHarvested = level1.players[i].totalCreditsHarvested;

                playerData.totalOreGained = level1.players[i].totalOreGained;
                playerData.totalCreditsGained = level1.players[i].totalCreditsGained;

                playerData.factionName = level1.players[i].factionName;
                playerData.factionType = level1.players[i].factionType;
                playerData.difficulty = level1.players[i].difficulty;
                playerData.color = level1.players[i].color;
                playerData.team = level1.players[i].team;

                playerData.techLevelLimit = level1.players[i].techLevelLimit;
                playerData.techLevel = level1.players[i].techLevel;
                playerData.systemTechLevel = level1.players[i].systemTechLevel;

                playerData.playerTechs = level1.players[i].playerTechs;

                // hasBuildOrders stays false unless both the subsystem AI and its production AI
                // exist. Only then is buildOrders filled from the production AI.
                playerData.hasBuildOrders = false;

                if (level1.players[i].subSystemAI != null)
                {
                    if (level1.players[i].subSystemAI.productionAI != null)
                    {
                        playerData.buildOrders = level1.players[i].subSystemAI.productionAI.buildOrders;
                        playerData.hasBuildOrders = true;
                    }
                }

                playerData.allies = level1.players[i].allies;
                playerData.enemies = level1.players[i].enemies;
                playerData.neutrals = level1.players[i].neutrals;

                playerData.formationNodesPool = level1.players[i].formationNodesPool;
                playerData.formationNodesRaw = level1.players[i].formationNodesRaw;

                saveData.savePlayerData.Add(playerData);
            }
			
			
			// Burned ID data
			
			for (int i = 0; i < BurnedIDs.Count; i++)
			{
				// Burned ids are copied one by one, keeping their current order.
				saveData.BurnedIDs.Add(BurnedIDs[i]);
			}
			
			
			// Storing Game Object Info!!!

            for (int i = 0; i < ActiveObjects.Count; i++)
            {
				// main data
				SaveUnitData newUnitData = new SaveUnitData();

                // Unit entries follow ActiveObjects order. The battle-marker lookup further down
                // searches this finished list by id.
                newUnitData.typeOfObject = ActiveObjects[i].typeOfObject;
                newUnitData.owner = ActiveObjects[i].owner;
                newUnitData.id = ActiveObjects[i].id;

                newUnitData.position = ActiveObjects[i].position;
                newUnitData.directionRadians = ActiveObjects[i].directionRadians;
                newUnitData.direction = ActiveObjects[i].direction;

                newUnitData.size = ActiveObjects[i].size;

                newUnitData.percentBuilt = ActiveObjects[i].percentBuilt;

                newUnitData.currentHealth = ActiveObjects[i].currentHealth;
                newUnitData.currentShields = ActiveObjects[i].currentShields;
                newUnitData.currentEnergy = ActiveObjects[i].currentEnergy;
                newUnitData.veterancyExp = ActiveObjects[i].veterancyExp;

                newUnitData.remainingLoadCredits = ActiveObjects[i].remainingLoadCredits;
                newUnitData.remainingLoadOre = ActiveObjects[i].remainingLoadOre;

                newUnitData.isFromFleet = ActiveObjects[i].isFromFleet;

                // ownerFleetID and currentSystemID are set only when the fleet or system exists.
                // Otherwise they keep their SaveUnitData defaults.
                if (ActiveObjects[i].parentFleet != null)
                {
                    newUnitData.ownerFleetID = ActiveObjects[i].parentFleet.id;
                }

                newUnitData.moveOrders = ActiveObjects[i].moveOrders;

                if (ActiveObjects[i].currentSystem != null)
                {
                    newUnitData.currentSystemID = ActiveObjects[i].currentSystem.systemID;
                }

                // buffs
                newUnitData.buffs = ActiveObjects[i].buffs;
				
				
				// owned unit upgrade data
				for (int j = 0; j < ActiveObjects[i].shipUpgradeNodes.Count; j++)
				{
					// Only occupied nodes are saved, and nodeIndex records the slot position j so
					// gaps survive. Occupied nodes 0 and 3, for example, give two entries with
					// indices 0 and 3.
					if (ActiveObjects[i].shipUpgradeNodes[j].occupied == true)
					{
						CampaignUnitUpgrade newUpgrade = new CampaignUnitUpgrade();
						
						// Progress is read from the node's target object, not from the node
						// itself.
						newUpgrade.percentDone = ActiveObjects[i].shipUpgradeNodes[j].targetObject.percentBuilt;
						newUpgrade.upgradeType = ActiveObjects[i].shipUpgradeNodes[j].upgradeType;
						newUpgrade.nodeIndex = j;
				
						newUnitData.unitUpgrades.Add(newUpgrade);
					}
				}


                // group action info
                if (ActiveObjects[i].isGroup)
                {
                    // Group members are nested in selectionUnitData, each using groupMemberID as
                    // its id. Their entries leave out veterancy, fleet, upgrade and queue data.
                    newUnitData.selectionUnitData = new List<SaveUnitData>();

                    for (int j = 0; j < ActiveObjects[i].selectionObjects.Count; j++)
                    {
                        SaveUnitData newSelectionUnitData = new SaveUnitData();

                        newSelectionUnitData.typeOfObject = ActiveObjects[i].selectionObjects[j].typeOfObject;
                        newSelectionUnitData.owner = ActiveObjects[i].selectionObjects[j].owner;
                        newSelectionUnitData.id = ActiveObjects[i].selectionObjects[j].groupMemberID;

                        newSelectionUnitData.position = ActiveObjects[i].selectionObjects[j].position;
                        newSelectionUnitData.directionRadians = ActiveObjects[i].selectionObjects[j].directionRadians;
                        newSelectionUnitData.direction = ActiveObjects[i].selectionObjects[j].direction;

                        newSelectionUnitData.size = ActiveObjects[i].selectionObjects[j].size;

                        newSelectionUnitData.percentBuilt = ActiveObjects[i].selectionObjects[j].percentBuilt;

                        newSelectionUnitData.currentHealth = ActiveObjects[i].selectionObjects[j].currentHealth;
                        newSelectionUnitData.currentShields = ActiveObjects[i].selectionObjects[j].currentShields;
                        newSelectionUnitData.currentEnergy = ActiveObjects[i].selectionObjects[j].currentEnergy;

                        newSelectionUnitData.remainingLoadCredits = ActiveObjects[i].selectionObjects[j].remainingLoadCredits;
                        newSelectionUnitData.remainingLoadOre = ActiveObjects[i].selectionObjects[j].remainingLoadOre;

                        newSelectionUnitData.moveOrders = ActiveObjects[i].selectionObjects[j].moveOrders;

                        if (ActiveObjects[i].selectionObjects[j].currentSystem != null)
                        {
                            newSelectionUnitData.currentSystemID = ActiveObjects[i].selectionObjects[j].currentSystem.systemID;
                        }

                        // buffs
                        newSelectionUnitData.buffs = ActiveObjects[i].selectionObjects[j].buffs;

                        newUnitData.selectionUnitData.Add(newSelectionUnitData);
                    }

                }
				
				
				// production queue building
                for (int j = 0; j < ActiveObjects.Count; j++)
                {
                    if (ActiveObjects[j].id == newUnitData.id) 
                    {
                        for (int k = 0; k < ActiveObjects[j].buildingQueue.Count; k++)
                        {
                            // production queue
                            SaveBuildingQueue productionQueue = new SaveBuildingQueue();

                            // gameObjectID and gameObjectType are filled only when the queue entry
                            // already has an object, while objectType is written in every case.
                            if (ActiveObjects[j].buildingQueue[k].gameObject != null)
                            {
                                productionQueue.gameObjectID = ActiveObjects[j].buildingQueue[k].gameObject.id;
                                productionQueue.gameObjectType = ActiveObjects[j].buildingQueue[k].objectType;
                            }

                            productionQueue.objectType = ActiveObjects[j].buildingQueue[k].objectType;

                            productionQueue.buildTime = ActiveObjects[j].buildingQueue[k].buildTime;
                            productionQueue.currentBuildTime = ActiveObjects[j].buildingQueue[k].currentBuildTime;

                            productionQueue.fleetShipyardShipsToBuild = ActiveObjects[j].buildingQueue[k].fleetShipyardShipsToBuild;

                            productionQueue.initialCostCredits = ActiveObjects[j].buildingQueue[k].initialCostCredits;
                            productionQueue.initialCostOre = ActiveObjects[j].buildingQueue[k].initialCostOre;
                            productionQueue.initialCostIP = ActiveObjects[j].buildingQueue[k].initialCostIP;

                            productionQueue.remainingCostCredits = ActiveObjects[j].buildingQueue[k].remainingCostCredits;
                            productionQueue.remainingCostOre = ActiveObjects[j].buildingQueue[k].remainingCostOre;
                            productionQueue.remainingCostIP = ActiveObjects[j].buildingQueue[k].remainingCostIP;

                            productionQueue.remainingCostCreditsInt = ActiveObjects[j].buildingQueue[k].remainingCostCreditsInt;
                            productionQueue.remainingCostOreInt = ActiveObjects[j].buildingQueue[k].remainingCostOreInt;
                            productionQueue.remainingCostIPInt = ActiveObjects[j].buildingQueue[k].remainingCostIPInt;

                            productionQueue.previousCostCreditsInt = ActiveObjects[j].buildingQueue[k].previousCostCreditsInt;
                            productionQueue.previousCostOreInt = ActiveObjects[j].buildingQueue[k].previousCostOreInt;
                            productionQueue.previousCostIPInt = ActiveObjects[j].buildingQueue[k].previousCostIPInt;

                            productionQueue.spendsResources = ActiveObjects[j].buildingQueue[k].spendsResources;


                            newUnitData.buildingQueue.Add(productionQueue);
                        }
                    }
                }
				
                saveData.saveUnitList.Add(newUnitData);
            }
		
			
			// Storing Projectile Info!!!
            for (int i = 0; i < ActiveProjectiles.Count; i++)
            {
                // Each projectile is saved field by field, with its owner stored as an id and type
                // rather than as an object.
                SaveProjectileData newProjectileData = new SaveProjectileData();

                // buffs
                newProjectileData.buffs = ActiveProjectiles[i].buffs;
                newProjectileData.changesTarget = ActiveProjectiles[i].changesTarget;
                newProjectileData.currentHealth = ActiveProjectiles[i].currentHealth;
                newProjectileData.currentLife = ActiveProjectiles[i].currentLife;
                newProjectileData.currentSystemID = ActiveProjectiles[i].currentSystem.systemID;
                newProjectileData.usesRay = ActiveProjectiles[i].usesRay;
                newProjectileData.hitsAsteroids = ActiveProjectiles[i].hitsAsteroids;

                newProjectileData.damage = ActiveProjectiles[i].damage;
                newProjectileData.speed = ActiveProjectiles[i].speed;
                newProjectileData.baseSpeed = ActiveProjectiles[i].baseSpeed;
                newProjectileData.direction = ActiveProjectiles[i].direction;
                newProjectileData.directionRadians = ActiveProjectiles[i].directionRadians;
                newProjectileData.displayShape = ActiveProjectiles[i].displayShape;
                newProjectileData.displaySize = ActiveProjectiles[i].displaySize;
                newProjectileData.displaySizeIsPercentOfLife = ActiveProjectiles[i].displaySizeIsPercentOfLife;
                newProjectileData.explodesAtTargetLocation = ActiveProjectiles[i].explodesAtTargetLocation;
                newProjectileData.color = ActiveProjectiles[i].color;
                newProjectileData.objectAlpla = ActiveProjectiles[i].objectAlpla;
                newProjectileData.hitColor = ActiveProjectiles[i].hitColor;
                newProjectileData.hitForcefield = ActiveProjectiles[i].hitForcefield;
                newProjectileData.id = ActiveProjectiles[i].id;
                newProjectileData.ignoreViewSliderLimit = ActiveProjectiles[i].ignoreViewSliderLimit;
                newProjectileData.isAoE = ActiveProjectiles[i].isAoE;
                newProjectileData.isUpgraded = ActiveProjectiles[i].isUpgraded;
                newProjectileData.lifespan = ActiveProjectiles[i].lifespan;
                newProjectileData.maxLifeDisplaySize = ActiveProjectiles[i].maxLifeDisplaySize;
                newProjectileData.maxLifeSize = ActiveProjectiles[i].maxLifeSize;
                newProjectileData.minLifeDisplaySize = ActiveProjectiles[i].minLifeDisplaySize;
                newProjectileData.minLifeSize = ActiveProjectiles[i].minLifeSize;
                newProjectileData.moveOrders = ActiveProjectiles[i].moveOrders;
                newProjectileData.owner = ActiveProjectiles[i].owner;

                // ownerObjectWeaponType takes the owner's typeOfObject. Both owner fields stay at
                // their defaults when there is no owner object.
                if (ActiveProjectiles[i].ownerObject != null)
                {
                    newProjectileData.ownerObjectID = ActiveProjectiles[i].ownerObject.id;
                    newProjectileData.ownerObjectWeaponType = ActiveProjectiles[i].ownerObject.typeOfObject;
                }

                newProjectileData.position = ActiveProjectiles[i].position;
                newProjectileData.projectileType = ActiveProjectiles[i].projectileType;
                newProjectileData.size = ActiveProjectiles[i].size;
                newProjectileData.sizeIsPercentOfLife = ActiveProjectiles[i].sizeIsPercentOfLife;
                newProjectileData.targetDist = ActiveProjectiles[i].targetDist;
                newProjectileData.targetPosition = ActiveProjectiles[i].targetPosition;
                newProjectileData.tracking = ActiveProjectiles[i].tracking;
                newProjectileData.typeOfObject = ActiveProjectiles[i].typeOfObject;
                newProjectileData.usesProjectileColor = ActiveProjectiles[i].usesProjectileColor;

                saveData.saveProjectileList.Add(newProjectileData);
            }


            // get destroyed objects and their game scene data
            for (int i = 0; i < DestroyedObjects.Count; i++)
            {
                // Destroyed objects are added as they are, without being converted to save
                // entries.
                saveData.DestroyedObjects.Add(DestroyedObjects[i]);
            }
			
			
			
			// Storing Other Data Structures
			
			// Celestial Body Data
			for (int i = 0; i < level1.solarSystems.Count; i++)
			{
				// Every body of every system is saved, not only the visible system as in the
				// asteroid query above.
				for (int j = 0; j < level1.solarSystems[i].celestialBodies.Count; j++)
				{
					
					SaveCBData newCBData = new SaveCBData();
					
					newCBData.id = level1.solarSystems[i].celestialBodies[j].id;
					
					newCBData.atmosphereStrength = level1.solarSystems[i].celestialBodies[j].atmosphereStrength;
					newCBData.influenceRadius = level1.solarSystems[i].celestialBodies[j].influenceRadius;
					newCBData.currentCommerceTime = level1.solarSystems[i].celestialBodies[j].currentCommerceTime;
					newCBData.owner = level1.solarSystems[i].celestialBodies[j].owner;
					
					newCBData.directionRadians = level1.solarSystems[i].celestialBodies[j].directionRadians;
					
					
					// trade routes
					for (int k = 0; k < level1.solarSystems[i].celestialBodies[j].tradeRoutes.Count; k++)
					{
						// Trade-route times and partner ids go into two lists filled in step, so
						// index k in one list matches index k in the other.
						newCBData.tradeRouteTimes.Add(level1.solarSystems[i].celestialBodies[j].tradeRoutes[k].currentTradeTime);
						newCBData.tradeRouteOtherPlanetID.Add(level1.solarSystems[i].celestialBodies[j].tradeRoutes[k].otherPlanet.id);
					}
					
					// lunar modules
                    CelestialBody thisCB = level1.solarSystems[i].celestialBodies[j];

					// upgradeConnectingModules go to lunarModules and connectingModules go to
					// celestialModules. Only the latter carry a level, and each of them gets the
					// same celestialBaseLevel of the body.
					for (int k = 0; k < thisCB.upgradeConnectingModules.Count; k++)
					{
						SaveBuildingModule lunarModule = new SaveBuildingModule();

						lunarModule.id = thisCB.upgradeConnectingModules[k].id;
						lunarModule.position = thisCB.upgradeConnectingModules[k].position;
						lunarModule.type = thisCB.upgradeConnectingModules[k].typeOfObject;

						newCBData.lunarModules.Add(lunarModule);
					}

                    // lunar base modules
                    for (int k = 0; k < thisCB.connectingModules.Count; k++)
                    {
                        SaveBuildingModule lunarModule = new SaveBuildingModule();

                        lunarModule.id = thisCB.connectingModules[k].id;
                        lunarModule.position = thisCB.connectingModules[k].position;
                        lunarModule.type = thisCB.connectingModules[k].typeOfObject;
                        lunarModule.celestialModuleLevel = thisCB.celestialBaseLevel;

                        newCBData.celestialModules.Add(lunarModule);
                    }
					
					
					saveData.saveCBList.Add(newCBData);
				}
			}

            // ccs!
            for (int i = 0; i < ActiveObjects.Count; i++)
            {
                // Command centers, outposts and ships are gathered in three separate passes. Each
                // pass picks objects by their typeOfObject string, casts them and fills its own
                // list.
                if (ActiveObjects[i].typeOfObject == "CommandCenter")
                {
                    CommandCenter thisCC = (CommandCenter)ActiveObjects[i];

                    SaveCCData newCCData = new SaveCCData();

                    newCCData.id = thisCC.id;
                    // buildingBeingBuiltID is recorded only for command centers, and only while
                    // something is under construction.
                    if (thisCC.buildingBeingBuilt != null)
                    {
                        newCCData.buildingBeingBuiltID = thisCC.buildingBeingBuilt.id;
                    }

                    for (int j = 0; j < thisCC.activeNodes.Count; j++)
                    {
                        SaveBuildingNodeData newNodeData = new SaveBuildingNodeData();
                    }

                    for (int j = 0; j < thisCC.buildingModules.Count; j++)
                    {
                        SaveBuildingModule newSaveModule = new SaveBuildingModule();

                        newSaveModule.type = thisCC.buildingModules[j].typeOfObject;
                        newSaveModule.id = thisCC.buildingModules[j].id;
                        newSaveModule.position = thisCC.buildingModules[j].position;
                        newSaveModule.initialRotation = thisCC.buildingModules[j].initialRotation;
                        newSaveModule.percentBuilt = thisCC.buildingModules[j].percentBuilt;

                        newCCData.buildingModules.Add(newSaveModule);
                    }

                    saveData.saveCCList.Add(newCCData);
                }
            }

            // cos!
            for (int i = 0; i < ActiveObjects.Count; i++)
            {
                // Outposts reuse SaveCCData and store their modules the same way as command
                // centers.
                if (ActiveObjects[i].typeOfObject == "CommandOutpost")
                {
                    CommandOutpost thisCC = (CommandOutpost)ActiveObjects[i];

                    SaveCCData newCCData = new SaveCCData();

                    newCCData.id = thisCC.id;

                    for (int j = 0; j < thisCC.activeNodes.Count; j++)
                    {
                        SaveBuildingNodeData newNodeData = new SaveBuildingNodeData();
                    }

                    for (int j = 0; j < thisCC.buildingModules.Count; j++)
                    {
                        SaveBuildingModule newSaveModule = new SaveBuildingModule();

                        newSaveModule.type = thisCC.buildingModules[j].typeOfObject;
                        newSaveModule.id = thisCC.buildingModules[j].id;
                        newSaveModule.position = thisCC.buildingModules[j].position;
                        newSaveModule.initialRotation = thisCC.buildingModules[j].initialRotation;
                        newSaveModule.percentBuilt = thisCC.buildingModules[j].percentBuilt;

                        newCCData.buildingModules.Add(newSaveModule);
                    }

                    saveData.saveCOList.Add(newCCData);
                }
            }

            // css!
            for (int i = 0; i < ActiveObjects.Count; i++)
            {
                if (ActiveObjects[i].typeOfObject == "CommandShip")
                {
                    CommandShip thisCC = (CommandShip)ActiveObjects[i];

                    SaveCCData newCCData = new SaveCCData();

                    newCCData.id = thisCC.id;

                    for (int j = 0; j < thisCC.activeNodes.Count; j++)
                    {
                        SaveBuildingNodeData newNodeData = new SaveBuildingNodeData();
                    }

                    // Command ships read shipBuildingModules but store them in the same
                    // buildingModules field used for centers and outposts.
                    for (int j = 0; j < thisCC.shipBuildingModules.Count; j++)
                    {
                        SaveBuildingModule newSaveModule = new SaveBuildingModule();

                        newSaveModule.type = thisCC.shipBuildingModules[j].typeOfObject;
                        newSaveModule.id = thisCC.shipBuildingModules[j].id;
                        newSaveModule.position = thisCC.shipBuildingModules[j].position;
                        newSaveModule.initialRotation = thisCC.shipBuildingModules[j].initialRotation;
                        newSaveModule.percentBuilt = thisCC.shipBuildingModules[j].percentBuilt;

                        newCCData.buildingModules.Add(newSaveModule);
                    }

                    saveData.saveCSList.Add(newCCData);
                }
            }


            // battles!
            for (int i = 0; i < level1.solarSystems.Count; i++)
            {
                // Battle events are read after the unit loop because each marker's entry is looked
                // up in the already filled saveUnitList.
                for (int j = 0; j < level1.solarSystems[i].battleEvents.Count; j++)
                {
                    SaveBattleEventData newBattleData = new SaveBattleEventData();

                    newBattleData.battleCountdownTimer = level1.solarSystems[i].battleEvents[j].battleCountdownTimer;

                    for (int k = 0; k < level1.solarSystems[i].battleEvents[j].players.Count; k++)
                    {
                        newBattleData.players.Add(level1.solarSystems[i].battleEvents[j].players[k]);
                    }

                    newBattleData.isBattleMarker = level1.solarSystems[i].battleEvents[j].isBattleMarker;
                    if (level1.solarSystems[i].battleEvents[j].isBattleMarker)
                    {
                        SaveUnitData thisUnitData = new SaveUnitData();

                        // If several units share the marker id, the last match wins. If none
                        // matches, an empty SaveUnitData is stored.
                        for (int k = 0; k < saveData.saveUnitList.Count; k++)
                        {
                            if (saveData.saveUnitList[k].id == level1.solarSystems[i].battleEvents[j].battleMarker.id)
                            {
                                thisUnitData = saveData.saveUnitList[k];
                            }
                        }

                        newBattleData.battleMarker = thisUnitData;
                        newBattleData.subSystemID = level1.solarSystems[i].battleEvents[j].battleMarker.subSystem;

                        // for the subsystem, grab all the fleets as well, so we can regenerate battle IDs
                        int subSystemIndex = FindSolarSystemWithIndex(level1.solarSystems[i].battleEvents[j].battleMarker.subSystem);

                        // A -1 index means no system matched, so no fleet ids are stored for this
                        // battle.
                        if (subSystemIndex != -1)
                        {
                            for (int k = 0; k < level1.solarSystems[subSystemIndex].dockedFleets.Count; k++)
                            {
                                newBattleData.fleetIDs.Add(level1.solarSystems[subSystemIndex].dockedFleets[k].id);
                            }
                        }
                    }

                    // celestialBodyID keeps its default when the event has no body.
                    if (level1.solarSystems[i].battleEvents[j].celestialBody != null)
                    {
                        newBattleData.celestialBodyID = level1.solarSystems[i].battleEvents[j].celestialBody.id;
                    }

                    newBattleData.startingOwner = level1.solarSystems[i].battleEvents[j].startingOwner;

                    // Start values are copied one element at a time, keeping their order.
                    for (int k = 0; k < level1.solarSystems[i].battleEvents[j].startValues.Count; k++)
                    {
                        newBattleData.startValues.Add(level1.solarSystems[i].battleEvents[j].startValues[k]);
                    }

                    newBattleData.battleFinished = level1.solarSystems[i].battleEvents[j].battleFinished;
                    newBattleData.battleWinner = level1.solarSystems[i].battleEvents[j].battleWinner;
                    newBattleData.battleFinishTimer = level1.solarSystems[i].battleEvents[j].battleFinishTimer;

                    saveData.saveBEList.Add(newBattleData);
                }
            }


            // The trigger list is assigned directly rather than copied element by element like the
            // lists above.
            saveData.triggers = level1.triggers;

            return saveData;
        }
	}
}
