/*
 * Turns button clicks and key presses from the menu screens into changes to game state and into
 * screen changes. Update records which interface and button fired and sets buttonPressed.
 * CheckScreenController reads interfaceName, buttonName and buttonPressed, edits fields on the
 * shared Game1 instance in controllerGame, and returns an InterfaceAction whose nextScreen stays
 * -1 unless a branch picks a screen. Text entry is split in two: UpdateTextField chooses which
 * InterfaceObject gets typing, and TypeInTextField appends keys to it. The Build methods spawn
 * units from the selected shipyards, and the boss-rush helpers build a fresh fleet, node map and
 * player list; Initialize must run before any method that touches controllerGame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Keeps one pending button event between an Update call and the next CheckScreenController
    /// call. A second Update before the check overwrites the first event, because only the latest
    /// interface and button names are stored.
    /// </summary>
    public class InterfaceController
    {
        public bool techScreenActive;

        /// <summary>
        /// Name of the interface that raised the last event, used as the first switch in
        /// CheckScreenController. The starting value "NULL" matches none of its branches, so before
        /// the first Update only the game-pad Back test there can choose a screen.
        /// </summary>
        public string interfaceName = "NULL";
        public bool drawingBackObjects;
        /// <summary>
        /// Name of the last button passed to Update. Initialize and ResetController set it to
        /// "NULL", which no branch tests for, so no button handler runs after a reset.
        /// </summary>
        public string buttonName;
        /// <summary>
        /// Update sets this to true on every call. Initialize, ResetController and several
        /// CheckScreenController branches clear it after acting, so a handled event no longer
        /// passes the buttonPressed tests on a later check.
        /// </summary>
        public bool buttonPressed;
        public int resetScrollPanels;
        /// <summary>
        /// Text field that TypeInTextField writes into. A null value means no field has focus, and
        /// key presses are then ignored.
        /// </summary>
        public InterfaceObject activeObject;
        public string activeObjectName;
        /// <summary>
        /// Mirrors whether activeObject is non-null; only UpdateTextField sets it.
        /// </summary>
        public bool objectSelected;
        public bool researchScreenActiveE;
        public bool researchScreenActiveU;
        public bool systemChangerActive;
        public bool resetSystemChanger;
        /// <summary>
        /// Shared game instance assigned by Initialize. This class reads and writes level,
        /// campaign, camera, selection and player data directly on it, so every change made here is
        /// visible to the rest of the game at once.
        /// </summary>
        public Game1 controllerGame;
        public bool clearFleetsPanel;
        /// <summary>
        /// Stores the game reference and clears the pending button event. It must run before
        /// Update, the Build methods or CheckScreenController, because all of them dereference
        /// controllerGame.
        /// </summary>
        public void Initialize(Game1 game1)
        {
            controllerGame = game1;
            buttonName = "NULL";
            buttonPressed = false;
        }
        /// <summary>
        /// Records a button event for the next CheckScreenController call. For the upgrade tab
        /// buttons it also sets Game1.shipUpgradeType right away: title → -1, main and weapon → 0,
        /// front → 1, engine → 2, sell → 4. Any other button name leaves shipUpgradeType as it was.
        /// The checks are separate ifs, but the names differ, so at most one matches.
        /// </summary>
        public void Update(string interfaceN, string objectN, int actionIndex)
        {
            interfaceName = interfaceN;
            buttonName = objectN;
            // Every event counts as a press here; the screen branches test this flag before
            // acting, and some clear it again.
            buttonPressed = true;
            if (objectN == "titleUpgradeTab")
            {
                controllerGame.shipUpgradeType = -1;
            }
            if (objectN == "mainUpgradeTab")
            {
                controllerGame.shipUpgradeType = 0;
            }
            if (objectN == "weaponUpgradeTab")
            {
                controllerGame.shipUpgradeType = 0;
            }
            if (objectN == "frontUpgradeTab")
            {
                controllerGame.shipUpgradeType = 1;
            }
            if (objectN == "engineUpgradeTab")
            {
                controllerGame.shipUpgradeType = 2;
            }
            if (objectN == "sellUpgradeTab")
            {
                controllerGame.shipUpgradeType = 4;
            }
        }

        /// <summary>
        /// Gives text focus to activeO, or removes focus when activeO is null. The pending button
        /// event in interfaceName, buttonName and buttonPressed is not touched, so focusing a field
        /// does not cancel or repeat a button action.
        /// </summary>
        public void UpdateTextField(string interfaceN, string objectN, int actionIndex, InterfaceObject activeO)
        {
            activeObject = activeO;
            if (activeObject != null)
            {
                objectSelected = true;
            }
            else
            {
                objectSelected = false;
            }
        }

        /// <summary>
        /// Appends newly pressed keys to the focused field's objectText. A key counts only on the
        /// frame it first appears, meaning it is in keysPressed but not in lastKeysPressed, so a
        /// held key types one character. Example: maxCharacters 3, text "ab", keysPressed {C,
        /// LeftShift}, lastKeysPressed {LeftShift}. C is new and shift was already down, so the
        /// text becomes "abC". LeftShift is in both arrays and is skipped.
        /// </summary>
        public void TypeInTextField(Keys[] keysPressed, Keys[] lastKeysPressed)
        {
            // Declared outside the key loop, so once shift shows up in lastKeysPressed it stays
            // true for every remaining key in this call.
            bool shiftHeld = false;
            if (activeObject != null)
            {
                // Keys are handled one at a time in array order, so several new keys on one frame
                // are appended in that order.
                for (int i = 0; i < keysPressed.Length; i++)
                {
                    bool keyRepeated = false;
                    bool hasRoom = true;
                    // Recomputed for each key because earlier keys in this loop may already have
                    // lengthened the text. A null objectText always has room, and += on a null
                    // string in C# simply yields the appended text.
                    if (activeObject.objectText != null && activeObject.objectText.Length >= activeObject.maxCharacters)
                    {
                        hasRoom = false;
                    }
                    // With a null lastKeysPressed, as on a first frame, every key counts as new
                    // and shiftHeld stays false, so letters come out lower case.
                    if (lastKeysPressed != null)
                    {
                        for (int i2 = 0; i2 < lastKeysPressed.Length; i2++)
                        {
                            if (lastKeysPressed[i2] == keysPressed[i])
                            {
                                keyRepeated = true;
                            }
                            // Shift is read from the previous frame's keys. Shift must therefore
                            // have been down at least one frame before the letter for the letter
                            // to stay upper case.
                            if (lastKeysPressed[i2] == Keys.LeftShift || lastKeysPressed[i2] == Keys.RightShift)
                            {
                                shiftHeld = true;
                            }
                        }
                    }
                    // Fields with numbersOnly set accept only digits and Backspace, because this
                    // block guards both the letter and the space handling.
                    if (activeObject.numbersOnly == false)
                    {
                        if (keyRepeated == false)
                        {
                            // In the XNA Keys enum, the only one-character names are the letters A
                            // to Z, so this test admits letters only; digit keys are named D0 to
                            // D9 and go through the separate block below. OemMinus is admitted
                            // only while a shift key is down right now, as read from
                            // Keyboard.GetState, not from the key arrays.
                            if (keysPressed[i].ToString().Length == 1 || (keysPressed[i] == Keys.OemMinus && ((Keyboard.GetState().IsKeyDown(Keys.LeftShift) == true) || (Keyboard.GetState().IsKeyDown(Keys.RightShift) == true))))
                            {
                                // Once the length reaches maxCharacters, letters are dropped
                                // silently; Backspace below still works.
                                if (hasRoom == true)
                                {
                                    string kS;
                                    // Keys.ToString gives the upper-case letter. It is kept as is
                                    // with shift and lowered without it; OemMinus with shift
                                    // becomes an underscore.
                                    if (shiftHeld == true)
                                    {
                                        kS = keysPressed[i].ToString();
                                        if (keysPressed[i] == Keys.OemMinus)
                                        {
                                            kS = "_";
                                        }
                                    }
                                    else
                                    {
                                        kS = keysPressed[i].ToString().ToLower();
                                    }
                                    if (activeObject != null)
                                    {
                                        activeObject.objectText += kS;
                                    }
                                }
                            }
                        }
                        // Space is blocked only by numbersOnly. A field with lettersOnly set still
                        // accepts spaces.
                        if (keyRepeated == false && keysPressed[i] == Keys.Space)
                        {
                            if (hasRoom == true)
                            {
                                if (activeObject != null)
                                {
                                    activeObject.objectText += " ";
                                }
                            }
                        }
                    }
                    // Digit keys D0 to D9 map to the characters "0" to "9" through this else-if
                    // chain, so each key appends at most one digit. If both numbersOnly and
                    // lettersOnly are set, only Backspace has any effect.
                    if (activeObject.lettersOnly == false)
                    {
                        if (keyRepeated == false && keysPressed[i] == Keys.D0 && hasRoom != false)
                        {
                            activeObject.objectText += "0";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D1 && hasRoom != false)
                        {
                            activeObject.objectText += "1";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D2 && hasRoom != false)
                        {
                            activeObject.objectText += "2";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D3 && hasRoom != false)
                        {
                            activeObject.objectText += "3";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D4 && hasRoom != false)
                        {
                            activeObject.objectText += "4";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D5 && hasRoom != false)
                        {
                            activeObject.objectText += "5";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D6 && hasRoom != false)
                        {
                            activeObject.objectText += "6";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D7 && hasRoom != false)
                        {
                            activeObject.objectText += "7";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D8 && hasRoom != false)
                        {
                            activeObject.objectText += "8";
                        }
                        else if (keyRepeated == false && keysPressed[i] == Keys.D9)
                        {
                            if (hasRoom == true)
                            {
                                activeObject.objectText += "9";
                            }
                        }
                    }
                    // Backspace ignores both numbersOnly and lettersOnly and does nothing when the
                    // text is null or empty.
                    if (activeObject.objectText != null)
                    {
                        if (keyRepeated == false && keysPressed[i] == Keys.Back)
                        {
                            if (activeObject.objectText.Length > 0)
                            {
                                // Remove(Length - 1) drops the last character; for example "abC"
                                // becomes "ab".
                                activeObject.objectText = activeObject.objectText.Remove(activeObject.objectText.Length - 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders each selected colony station to spawn shipType. Each selected id becomes an
        /// ActiveObjects index through FindObjectWithIndex. The object is cast to the module class
        /// only after its typeOfObject string matches, so selected objects of other kinds are
        /// skipped. The lookup result is used as an index without a -1 test, so every selected id
        /// must exist in ActiveObjects.
        /// </summary>
        public void BuildColony(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                // selectedObjects holds object ids, not list positions, which is why each one goes
                // through FindObjectWithIndex first.
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "colonyStation")
                {
                    ModuleColonyStation gO2;
                    gO2 = (ModuleColonyStation)gO;
                    // With several colony stations selected, each one gets its own SpawnUnit call,
                    // so one click can start several units.
                    gO2.SpawnUnit(shipType);
                }
            }
        }

        /// <summary>
        /// Same lookup-and-cast pattern as BuildColony, applied to objects whose typeOfObject is
        /// exactly "fighterShipyard".
        /// </summary>
        public void BuildFighter(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "fighterShipyard")
                {
                    ModuleFighterShipyard gO2;
                    gO2 = (ModuleFighterShipyard)gO;
                    gO2.SpawnUnit(shipType);
                }
            }
        }
        /// <summary>
        /// Sends shipType to two shipyard kinds in one pass over the selection. "SFighterShipyard"
        /// accepts every shipType, while "FFighterShipyard1" accepts only values below 3. The kind
        /// is read from each object's typeOfObject string before the cast, so a mixed selection is
        /// handled object by object.
        /// </summary>
        public void BuildFighterU(int shipType, string shipyardType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "SFighterShipyard" || gO.typeOfObject == "FFighterShipyard1")
                {
                    if (gO.typeOfObject == "SFighterShipyard")
                    {
                        SModuleFighterShipyard gO2;
                        gO2 = (SModuleFighterShipyard)gO;
                        gO2.SpawnUnit(shipType);
                    }
                    if (gO.typeOfObject == "FFighterShipyard1")
                    {
                        // Values of 3 and above are dropped for this shipyard kind. For example,
                        // with both kinds selected, shipType 3 spawns a unit only at the
                        // SFighterShipyard.
                        if (shipType < 3)
                        {
                            FModuleFighterShipyard1 gO2;
                            gO2 = (FModuleFighterShipyard1)gO;
                            gO2.SpawnUnit(shipType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spawns shipType at every selected object whose typeOfObject is "frigateShipyard"; other
        /// selected objects are skipped.
        /// </summary>
        public void BuildFrigate(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "frigateShipyard")
                {
                    ModuleFrigateShipyard gO2;
                    gO2 = (ModuleFrigateShipyard)gO;
                    gO2.SpawnUnit(shipType);
                }
            }
        }
        /// <summary>
        /// Dispatches to SFrigateShipyard or FFrigateShipyard1 by typeOfObject. Unlike
        /// BuildFighterU, no shipType range is applied to the F variant here.
        /// </summary>
        public void BuildUFrigate(int shipType, string shipyardType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "SFrigateShipyard" || gO.typeOfObject == "FFrigateShipyard1")
                {
                    if (gO.typeOfObject == "SFrigateShipyard")
                    {
                        SModuleFrigateShipyard gO2;
                        gO2 = (SModuleFrigateShipyard)gO;
                        gO2.SpawnUnit(shipType);
                    }
                    if (gO.typeOfObject == "FFrigateShipyard1")
                    {
                        FModuleFrigateShipyard1 gO2;
                        gO2 = (FModuleFrigateShipyard1)gO;
                        gO2.SpawnUnit(shipType);
                    }
                }
            }
        }

        /// <summary>
        /// Spawns shipType at every selected "SColonyStation", using the same lookup and cast as
        /// BuildColony.
        /// </summary>
        public void BuildUColony(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "SColonyStation")
                {
                    SModuleColonyStation gO2;
                    gO2 = (SModuleColonyStation)gO;
                    gO2.SpawnUnit(shipType);
                }
            }
        }

        /// <summary>
        /// Spawns shipType at every selected "cruiserShipyard"; the match is an exact,
        /// case-sensitive string comparison.
        /// </summary>
        public void BuildCruiser(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "cruiserShipyard")
                {
                    ModuleCruiserShipyard gO2;
                    gO2 = (ModuleCruiserShipyard)gO;
                    gO2.SpawnUnit(shipType);
                }
            }
        }
        /// <summary>
        /// Spawns shipType at every selected object whose typeOfObject is "refinery", cast to
        /// ModuleRefinery.
        /// </summary>
        public void BuildHarvestor(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "refinery")
                {
                    ModuleRefinery gO2;
                    gO2 = (ModuleRefinery)gO;
                    gO2.SpawnUnit(shipType);
                }
            }
        }

        /// <summary>
        /// Spawns shipType at every selected "SCruiserShipyard"; objects of other types in the
        /// selection are skipped.
        /// </summary>
        public void BuildUCruiser(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "SCruiserShipyard")
                {
                    SModuleCruiserShipyard gO2;
                    gO2 = (SModuleCruiserShipyard)gO;
                    gO2.SpawnUnit(shipType);
                }
            }
        }
        /// <summary>
        /// Spawns shipType at every selected "SRefinery", cast to SModuleRefinery.
        /// </summary>
        public void BuildUHarvestor(int shipType)
        {
            for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
            {
                GameObject gO = (GameObject)controllerGame.ActiveObjects[controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i])];
                if (gO.typeOfObject == "SRefinery")
                {
                    SModuleRefinery gO2;
                    gO2 = (SModuleRefinery)gO;
                    gO2.SpawnUnit(shipType);
                }
            }
        }

        /// <summary>
        /// Returns a new InterfaceAction with the type's default field values and reads no
        /// controller state.
        /// </summary>
        public InterfaceAction CheckActionController()
        {
            InterfaceAction newAction = new InterfaceAction();

            return newAction;
        }

        /// <summary>
        /// Turns the pending button event into an InterfaceAction for the interface named in
        /// interfaceName. nextScreen is set by the branch that matches both interfaceName and
        /// buttonName. Many branches also change Game1 state first: level size and type, campaign
        /// data, saves, camera and pause state. Within one interface the button tests are separate
        /// ifs, and since buttonName holds one name, at most one handler runs. The game-pad Back
        /// test at the end runs for every interface and can override the result.
        /// </summary>
        public InterfaceAction CheckScreenController()
        {
            InterfaceAction newAction = new InterfaceAction();
            // -1 is the value returned when no branch picks a screen.
            newAction.nextScreen = -1;
            // currentScreen echoes the interface that raised the event, even when no change of
            // screen is chosen.
            newAction.currentScreen = interfaceName;

            if (interfaceName == "MainMenu")
            {
                if (buttonName == "Tutorial")
                {
                    // Main menu buttons map to fixed screen numbers: Tutorial 13, Campaign 18,
                    // Skirmish 2, Arcade 17, LoadGame 26, Options 3, Highscores 4.
                    if (buttonPressed == true) { newAction.nextScreen = 13; }
                }
                if (buttonName == "Campaign")
                {
                    // The second assignment wins, so the Campaign button opens screen 18.
                    if (buttonPressed == true) { newAction.nextScreen = 10; newAction.nextScreen = 18; }
                }
                if (buttonName == "Skirmish")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 2; }
                }
                if (buttonName == "Arcade")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 17; }
                }
                if (buttonName == "LoadGame")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 26; }
                }
                if (buttonName == "Options")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 3; }
                }
                if (buttonName == "Highscores")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 4; }
                }
                if (buttonName == "Quit")
                {
                    // Quit ends the program at once through Game1.Exit and leaves nextScreen at
                    // -1.
                    if (buttonPressed == true) { controllerGame.Exit(); }
                }
            }
            else if (interfaceName == "ChooseCampaign")
            {
                // BackToMain on this screen returns to screen 1.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
                // Game acts only when the "tutorial1" or "tutorial2" tab is down. In that case
                // campaign slot 1 and its meta data are loaded. Any other selected tab loads
                // nothing and leaves nextScreen at -1.
                if (buttonName == "Game" && buttonPressed)
                {
                    bool tutorialSelected = false;
                    // First pass: only detects whether a tutorial tab is down, so the loads below
                    // run once even if both tabs are down.
                    for (int i = 0; i < controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons.Count; i++)
                    {
                        if (controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons[i].buttonDown)
                        {
                            if (controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons[i].name == "tutorial1")
                            {
                                tutorialSelected = true;
                            }
                            else if (controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons[i].name == "tutorial2")
                            {
                                tutorialSelected = true;
                            }
                        }
                    }
                    // The loads finish before the second pass picks the screen: "tutorial1" opens
                    // 19 and "tutorial2" opens 10. If both tabs are down, the later one in
                    // tabButtons decides.
                    if (tutorialSelected)
                    {
                        controllerGame.LoadCampaign(1);
                        controllerGame.LoadMetaCampaign(1);
                        for (int i = 0; i < controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons.Count; i++)
                        {
                            if (controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons[i].buttonDown)
                            {
                                if (controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons[i].name == "tutorial1")
                                {
                                    newAction.nextScreen = 19;
                                }
                                else if (controllerGame.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons[i].name == "tutorial2")
                                {
                                    newAction.nextScreen = 10;
                                }
                            }
                        }
                    }
                }
            }
            else if (interfaceName == "Campaign")
            {
                // Campaign screen: back returns to 1, and the new campaign button opens 11.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
                if (buttonName == "newCampaignButton")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 11; }
                }
                if (buttonName == "loadCampaignButton")
                {
                    if (buttonPressed == true) { }
                }
            }
            else if (interfaceName == "NewCampaign")
            {
                if (buttonName == "Start")
                {
                    // Start needs more than one fleet unit and credits of at least 0. For example,
                    // a fleet of one unit, or credits of -50 after spending, leaves nextScreen at
                    // -1.
                    if (buttonPressed == true && controllerGame.campaignData.campaignFleetData.fleetUnits.Count > 1 && controllerGame.campaignData.campaignFleetData.credits >= 0)
                    {
                        bool canStart = true;
                        // A locked flagship on display blocks the start. Only displayedFlagship
                        // values 1 and 2 are checked; any other value skips both checks.
                        if (controllerGame.displayedFlagship == 1 && !controllerGame.currentFlagShip1.isUnlockedFlagship) { canStart = false; }
                        if (controllerGame.displayedFlagship == 2 && !controllerGame.currentFlagShip2.isUnlockedFlagship) { canStart = false; }
                        if (canStart)
                        {
                            newAction.nextScreen = 12;
                        }
                    }
                }
                // The faction buttons open screens 14 and 15.
                if (buttonName == "FederationCampaignButton")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 14; }
                }
                if (buttonName == "EmpireCampaignButton")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 15; }
                }
                // Back from here returns to screen 10, not to 1 like most other BackToMain
                // buttons.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 10; }
                }
            }
            else if (interfaceName == "RogueFleet")
            {
                // Enter copies the current map node's quad sizes, system sizes and level type
                // values into Game1. It then marks the campaign battle as not finished, selects
                // screen 5 and saves the campaign.
                if (buttonName == "Enter")
                {
                    if (buttonPressed == true)
                    {
                        controllerGame.campaignData.battleFinished = false;
                        // currentNode must be a valid index into mapNodes; each of these
                        // assignments reads the same node again.
                        controllerGame.levelQuadWidth = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelQuadWidth;
                        controllerGame.levelQuadLength = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelQuadLength;
                        controllerGame.levelSystemWidth = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelSystemWidth;
                        controllerGame.levelSystemLength = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelSystemLength;
                        controllerGame.levelType = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelType;
                        controllerGame.levelTypeString = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelTypeString;
                        controllerGame.levelTypeString2 = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelTypeString2;
                        newAction.nextScreen = 5;
                        // The save slot follows zoneType: "tutorial" → 0, "bossRush" → 2, anything
                        // else → 1. The boss-rush start handler also saves to slot 2.
                        if (controllerGame.campaignData.zoneType == "tutorial")
                        {
                            controllerGame.SaveCampaign(0);
                        }
                        else if (controllerGame.campaignData.zoneType == "bossRush")
                        {
                            controllerGame.SaveCampaign(2);
                        }
                        else
                        {
                            controllerGame.SaveCampaign(1);
                        }
                    }
                }
                // When pressed, ContinueFromSave repeats the Enter steps. In addition, it always
                // looks up the campaign skirmish save to resume, whether or not buttonPressed is
                // set.
                if (buttonName == "ContinueFromSave")
                {
                    if (buttonPressed == true)
                    {
                        // Identical to the Enter steps above: the node's level settings are copied
                        // before screen 5 is chosen and the campaign is saved.
                        controllerGame.campaignData.battleFinished = false;
                        controllerGame.levelQuadWidth = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelQuadWidth;
                        controllerGame.levelQuadLength = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelQuadLength;
                        controllerGame.levelSystemWidth = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelSystemWidth;
                        controllerGame.levelSystemLength = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelSystemLength;
                        controllerGame.levelType = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelType;
                        controllerGame.levelTypeString = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelTypeString;
                        controllerGame.levelTypeString2 = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].levelTypeString2;
                        newAction.nextScreen = 5;
                        if (controllerGame.campaignData.zoneType == "tutorial")
                        {
                            controllerGame.SaveCampaign(0);
                        }
                        else if (controllerGame.campaignData.zoneType == "bossRush")
                        {
                            controllerGame.SaveCampaign(2);
                        }
                        else
                        {
                            controllerGame.SaveCampaign(1);
                        }
                    }
                    // Runs outside the buttonPressed test, so the flag and the save lookup are
                    // refreshed on every check while ContinueFromSave is the pending button.
                    controllerGame.level1.hasCampaignSkirmishSave = true;
                    // Gets the list of file names under the CampaignS folder through
                    // GetSaveSkirmishList.
                    List<string> saveFileList = controllerGame.GetSaveSkirmishList("EmpyreanFrontier\\CampaignS");
                    string saveFile = "";
                    for (int i = 0; i < saveFileList.Count; i++)
                    {
                        // A file belongs to this campaign when its name has more than two
                        // '-'-separated parts and the first part equals fileSaveName. For example,
                        // "run-2-b" matches the save name "run", while "run-2" has only two parts
                        // and is skipped.
                        string[] stringSplit = saveFileList[i].Split('-');
                        List<string> finalSplit = new List<string>();
                        for (int i2 = 0; i2 < stringSplit.Length; i2++)
                        {
                            finalSplit.Add(stringSplit[i2]);
                        }
                        if (stringSplit.Length > 2)
                        {
                            // The last matching file in the list wins. With no match, saveFile
                            // stays empty and that empty name is stored in
                            // campaignSkirmishFileName.
                            if (stringSplit[0] == controllerGame.campaignData.fileSaveName)
                            {
                                saveFile = saveFileList[i];
                            }
                        }
                    }
                    controllerGame.level1.campaignSkirmishFileName = saveFile;
                }
                // Back returns to the menu that fits the zone: tutorial → 18, bossRush → 30, any
                // other zone → 10.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true)
                    {
                        if (controllerGame.campaignData.zoneType == "tutorial")
                        {
                            newAction.nextScreen = 18;
                        }
                        else if (controllerGame.campaignData.zoneType == "bossRush")
                        {
                            newAction.nextScreen = 30;
                        }
                        else
                        {
                            newAction.nextScreen = 10;
                        }
                    }
                }
                // Moving to the next zone clears activeSaveFile and increments currentZone before
                // screen 12 opens. currentZone has no upper bound here.
                if (buttonName == "nextZone")
                {
                    if (buttonPressed == true)
                    {
                        controllerGame.campaignData.activeSaveFile = false;
                        controllerGame.campaignData.currentZone++;
                        newAction.nextScreen = 12;
                    }
                }
                // SaveGame and LoadGame on this screen open the campaign save menu (24) and load
                // menu (23).
                if (buttonName == "SaveGame")
                {
                    if (buttonPressed == true)
                    {
                        newAction.nextScreen = 24;
                    }
                }
                if (buttonName == "LoadGame")
                {
                    if (buttonPressed == true)
                    {
                        newAction.nextScreen = 23;
                    }
                }
            }
            else if (interfaceName == "InitTutorial")
            {
                // Back from the tutorial list returns to screen 1.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
                // Each tutorial tab sets a square system size and a levelType from 1 to 6 with
                // levelTypeString "tutorial", then opens screen 5. "campaignTutorial" opens 19
                // instead and leaves the level settings alone. If no listed tab is down, nothing
                // changes.
                if (buttonName == "Game" && buttonPressed)
                {
                    for (int i = 0; i < controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons.Count; i++)
                    {
                        if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].buttonDown)
                        {
                            if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].name == "tutorial1")
                            {
                                // For example, "tutorial1" makes a 2,000,000 by 2,000,000 system
                                // with levelType 1. The sizes range from 1,500,000 for tutorial3
                                // to 3,000,000 for tutorial5.
                                controllerGame.levelSystemWidth = 2000000;
                                controllerGame.levelSystemLength = 2000000;
                                controllerGame.levelType = 1;
                                controllerGame.levelTypeString = "tutorial";
                                newAction.nextScreen = 5;
                            }
                            else if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].name == "tutorial2")
                            {
                                controllerGame.levelSystemWidth = 2500000;
                                controllerGame.levelSystemLength = 2500000;
                                controllerGame.levelType = 2;
                                controllerGame.levelTypeString = "tutorial";
                                newAction.nextScreen = 5;
                            }
                            else if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].name == "tutorial3")
                            {
                                controllerGame.levelSystemWidth = 1500000;
                                controllerGame.levelSystemLength = 1500000;
                                controllerGame.levelType = 3;
                                controllerGame.levelTypeString = "tutorial";
                                newAction.nextScreen = 5;
                            }
                            else if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].name == "tutorial4")
                            {
                                controllerGame.levelSystemWidth = 2000000;
                                controllerGame.levelSystemLength = 2000000;
                                controllerGame.levelType = 4;
                                controllerGame.levelTypeString = "tutorial";
                                newAction.nextScreen = 5;
                            }
                            else if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].name == "tutorial5")
                            {
                                controllerGame.levelSystemWidth = 3000000;
                                controllerGame.levelSystemLength = 3000000;
                                controllerGame.levelType = 5;
                                controllerGame.levelTypeString = "tutorial";
                                newAction.nextScreen = 5;
                            }
                            else if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].name == "tutorial6")
                            {
                                controllerGame.levelSystemWidth = 2500000;
                                controllerGame.levelSystemLength = 2500000;
                                controllerGame.levelType = 6;
                                controllerGame.levelTypeString = "tutorial";
                                newAction.nextScreen = 5;
                            }
                            else if (controllerGame.mainInterface.tutorialPanel.levelSelectMenu.tabButtons[i].name == "campaignTutorial")
                            {
                                newAction.nextScreen = 19;
                            }
                        }
                    }
                }
            }
            else if (interfaceName == "InitCampaign")
            {
                // Back from the campaign list returns to screen 1.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
                // Campaign slot 1 and its meta data are loaded first, and activeSaveFile is read
                // only after those loads. With a save, "unionCampaign" resumes at screen 12;
                // without one, it opens 11. The "empireCampaign" branches select nothing.
                if (buttonName == "Game" && buttonPressed)
                {
                    controllerGame.LoadCampaign(1);
                    controllerGame.LoadMetaCampaign(1);
                    if (controllerGame.campaignData.activeSaveFile)
                    {
                        for (int i = 0; i < controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons.Count; i++)
                        {
                            if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].buttonDown)
                            {
                                if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].name == "unionCampaign")
                                {
                                    newAction.nextScreen = 12;
                                }
                                else if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].name == "empireCampaign")
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons.Count; i++)
                        {
                            if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].buttonDown)
                            {
                                if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].name == "unionCampaign")
                                {
                                    newAction.nextScreen = 11;
                                }
                                else if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].name == "empireCampaign")
                                {
                                }
                            }
                        }
                    }
                }
                // Confirming a new campaign always sends "unionCampaign" to screen 11, without
                // loading and without reading activeSaveFile.
                if (buttonName == "confirmNewCampaignButton")
                {
                    if (buttonPressed == true)
                    {
                        for (int i = 0; i < controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons.Count; i++)
                        {
                            if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].buttonDown)
                            {
                                if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].name == "unionCampaign")
                                {
                                    newAction.nextScreen = 11;
                                }
                                else if (controllerGame.mainInterface.campaignPanel.levelSelectMenu.tabButtons[i].name == "empireCampaign")
                                {
                                }
                            }
                        }
                    }
                }
            }
            else if (interfaceName == "InitFederationCampaign")
            {
                // Back from either faction campaign screen returns to the new campaign screen, 11.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 11; }
                }
            }
            else if (interfaceName == "InitEmpireCampaign")
            {
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 11; }
                }
                // Each mission sets its own system size and a levelType from 21 to 23 with
                // levelTypeString "mission", then opens screen 5. Mission1 uses 6,000,000 by
                // 4,000,000, the only non-square system in this group.
                if (buttonName == "Mission1")
                {
                    if (buttonPressed == true)
                    {
                        controllerGame.levelSystemWidth = 6000000;
                        controllerGame.levelSystemLength = 4000000;
                        controllerGame.levelType = 21;
                        controllerGame.levelTypeString = "mission";
                        newAction.nextScreen = 5;
                    }
                }
                if (buttonName == "Mission2")
                {
                    if (buttonPressed == true)
                    {
                        controllerGame.levelSystemWidth = 3000000;
                        controllerGame.levelSystemLength = 3000000;
                        controllerGame.levelType = 22;
                        controllerGame.levelTypeString = "mission";
                        newAction.nextScreen = 5;
                    }
                }
                if (buttonName == "Mission3")
                {
                    if (buttonPressed == true)
                    {
                        controllerGame.levelSystemWidth = 5000000;
                        controllerGame.levelSystemLength = 5000000;
                        controllerGame.levelType = 23;
                        controllerGame.levelTypeString = "mission";
                        newAction.nextScreen = 5;
                    }
                }
            }
            else if (interfaceName == "LoadCampaign")
            {
                // Back from campaign loading returns to screen 10.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 10; }
                }
            }
            else if (interfaceName == "NewProfile")
            {
                // Back from the skirmish setup returns to screen 1.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
                // The map is chosen by the text in the skirmish panel's map name field, compared
                // exactly and case-sensitively. Unknown text falls back to a 6,000,000 square
                // "skirmish" map with levelType 1. Every case ends at screen 5 through the
                // assignment after the chain.
                if (buttonName == "Game" && buttonPressed)
                {
                    if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "map1")
                    {
                        controllerGame.levelSystemWidth = 3584000;
                        controllerGame.levelSystemLength = 3584000;
                        controllerGame.levelType = 1;
                        controllerGame.levelTypeString = "skirmish";
                    }
                    else if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "map2")
                    {
                        controllerGame.levelSystemWidth = 4750000;
                        controllerGame.levelSystemLength = 4750000;
                        controllerGame.levelType = 2;
                        controllerGame.levelTypeString = "skirmish";
                    }
                    else if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "map3")
                    {
                        // "map3" is the only rectangular skirmish map: 3,584,000 wide by 1,792,000
                        // long.
                        controllerGame.levelSystemWidth = 3584000;
                        controllerGame.levelSystemLength = 1792000;
                        controllerGame.levelType = 3;
                        controllerGame.levelTypeString = "skirmish";
                    }
                    else if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "map4")
                    {
                        controllerGame.levelSystemWidth = 4750000;
                        controllerGame.levelSystemLength = 4750000;
                        controllerGame.levelType = 4;
                        controllerGame.levelTypeString = "skirmish";
                    }
                    else if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "map5")
                    {
                        controllerGame.levelSystemWidth = 4000000;
                        controllerGame.levelSystemLength = 4000000;
                        controllerGame.levelType = 5;
                        controllerGame.levelTypeString = "skirmish";
                    }
                    else if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "multi1")
                    {
                        // The "multi" and "system" maps reuse levelType numbers 1 to 3; they
                        // differ from the plain maps only in levelTypeString.
                        controllerGame.levelSystemWidth = 3584000;
                        controllerGame.levelSystemLength = 3584000;
                        controllerGame.levelType = 1;
                        controllerGame.levelTypeString = "multi grid skirmish";
                    }
                    else if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "multi2")
                    {
                        controllerGame.levelSystemWidth = 5000000;
                        controllerGame.levelSystemLength = 5000000;
                        controllerGame.levelType = 2;
                        controllerGame.levelTypeString = "multi grid skirmish";
                    }
                    else if (controllerGame.mainInterface.skirmishPanel.mapNamePanel.objectText == "system1")
                    {
                        controllerGame.levelSystemWidth = 5000000;
                        controllerGame.levelSystemLength = 5000000;
                        controllerGame.levelType = 3;
                        controllerGame.levelTypeString = "system skirmish";
                        newAction.nextScreen = 5;
                    }
                    else
                    {
                        controllerGame.levelSystemWidth = 6000000;
                        controllerGame.levelSystemLength = 6000000;
                        controllerGame.levelType = 1;
                        controllerGame.levelTypeString = "skirmish";
                    }
                    // Set for every map, so screen 5 is chosen even when the map name was not
                    // recognised.
                    newAction.nextScreen = 5;
                }
                // Game2 writes the fallback map settings but picks no screen, so nextScreen stays
                // -1.
                if (buttonName == "Game2")
                {
                    if (buttonPressed == true)
                    {
                        controllerGame.levelSystemWidth = 6000000;
                        controllerGame.levelSystemLength = 6000000;
                        controllerGame.levelType = 1;
                        controllerGame.levelTypeString = "skirmish";
                    }
                }
            }
            else if (interfaceName == "Arcade")
            {
                // Back from the arcade menu returns to screen 1.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
                // Game acts only when the mode list is visible and has a selected item. "Boss
                // Rush" opens 30 and "Tower Defense" opens 31; any other entry leaves -1.
                if (buttonName == "Game")
                {
                    if (buttonPressed == true && controllerGame.mainInterface.arcadePanel.arcadeModeScroll.visible && controllerGame.mainInterface.arcadePanel.arcadeModeScroll.selectedItem != null)
                    {
                        if (controllerGame.mainInterface.arcadePanel.arcadeModeScroll.selectedItem.objectDataType == "Boss Rush")
                        {
                            newAction.nextScreen = 30;
                        }
                        if (controllerGame.mainInterface.arcadePanel.arcadeModeScroll.selectedItem.objectDataType == "Tower Defense")
                        {
                            newAction.nextScreen = 31;
                        }
                    }
                }
            }
            else if (interfaceName == "ArcadeBossRush")
            {
                // Back from either arcade mode returns to the arcade menu, 17.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 17; }
                }
                // Starts a boss-rush run. Slot 2 is loaded, and then campaignData is replaced by a
                // new CampaignData with fresh fleet data. After that the order matters:
                // GenerateBossRushMap fills the fleet and mapNodes, AddBossRushPlayers reads
                // mapNodes[currentNode], and the node fields set afterwards index that same node.
                if (buttonName == "Game")
                {
                    if (buttonPressed == true)
                    {
                        controllerGame.LoadCampaign(2);
                        controllerGame.campaignData = new CampaignData();
                        controllerGame.campaignData.zoneType = "bossRush";
                        controllerGame.campaignData.campaignFleetData = new CampaignFleetData();
                        // Starting credits by difficulty are 5000 for easy, 4000 for normal and
                        // 3500 for anything else, stored with the difficulty name.
                        // GenerateBossRushMap below then sets credits to 1000.
                        if (controllerGame.campaignDifficulty == "easy")
                        {
                            controllerGame.campaignData.difficulty = "easy";
                            controllerGame.campaignData.campaignFleetData.credits = 5000;
                        }
                        else if (controllerGame.campaignDifficulty == "normal")
                        {
                            controllerGame.campaignData.difficulty = "normal";
                            controllerGame.campaignData.campaignFleetData.credits = 4000;
                        }
                        else
                        {
                            controllerGame.campaignData.difficulty = "hard";
                            controllerGame.campaignData.campaignFleetData.credits = 3500;
                        }
                        controllerGame.campaignData.campaignFleetData.fleetUnits.Clear();
                        controllerGame.campaignData.activeSaveFile = false;
                        controllerGame.campaignData.zoneType = "bossRush";
                        // The level uses a 32 by 32 quad grid and a 4,500,000 square system, with
                        // levelTypeString "bossRushSkirmish".
                        controllerGame.levelQuadWidth = 32;
                        controllerGame.levelQuadLength = 32;
                        controllerGame.levelSystemWidth = 4500000;
                        controllerGame.levelSystemLength = 4500000;
                        controllerGame.levelType = 1;
                        controllerGame.levelTypeString = "bossRushSkirmish";
                        // The chosen boss name goes into levelTypeString2, which
                        // GenerateBossRushMap passes to every node's InitCampaignNode.
                        controllerGame.levelTypeString2 = controllerGame.bossRushSelectedBoss;
                        // One node with no fixed seed, so the map seed comes from
                        // Game1.RandomSeed; the screen width and height are passed along.
                        GenerateBossRushMap(controllerGame.mainInterface.screenWidth,controllerGame.mainInterface.screenHeight, 1, false, 0);
                        // Runs before the node fields below are set, and builds players from the
                        // node's enemyPlayers entries.
                        AddBossRushPlayers();
                        // The current node gets trigger set 1, victory condition 0 and three named
                        // enemies appended to its enemiesList. These are added after
                        // AddBossRushPlayers, which works from enemyPlayers rather than
                        // enemiesList.
                        controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].triggerSet = 1;
                        controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemiesList.Add("enemy1");
                        controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemiesList.Add("enemy2");
                        controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemiesList.Add("enemy3");
                        controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].conditionsVictory = 0;
                        newAction.nextScreen = 5;
                        // Saved to slot 2, the same slot the RogueFleet buttons use for bossRush
                        // zones.
                        controllerGame.SaveCampaign(2);
                    }
                }
            }
            else if (interfaceName == "ArcadeTD")
            {
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 17; }
                }
                // Runs only while the tower-defense panel is visible. Every level uses a 2,400,000
                // square system. The panel text "Level 1" to "Level 3" selects levelType 1 to 3,
                // and any other text selects 4.
                if (buttonName == "Game")
                {
                    if (buttonPressed == true && controllerGame.mainInterface.arcadeTDPanel.towerDefensePanel.visible)
                    {
                        if (controllerGame.mainInterface.arcadeTDPanel.mapNamePanel.objectText == "Level 1")
                        {
                            controllerGame.levelSystemWidth = 2400000;
                            controllerGame.levelSystemLength = 2400000;
                            controllerGame.levelType = 1;
                            controllerGame.levelTypeString = "tower defense";
                        }
                        else if (controllerGame.mainInterface.arcadeTDPanel.mapNamePanel.objectText == "Level 2")
                        {
                            controllerGame.levelSystemWidth = 2400000;
                            controllerGame.levelSystemLength = 2400000;
                            controllerGame.levelType = 2;
                            controllerGame.levelTypeString = "tower defense";
                        }
                        else if (controllerGame.mainInterface.arcadeTDPanel.mapNamePanel.objectText == "Level 3")
                        {
                            controllerGame.levelSystemWidth = 2400000;
                            controllerGame.levelSystemLength = 2400000;
                            controllerGame.levelType = 3;
                            controllerGame.levelTypeString = "tower defense";
                        }
                        else
                        {
                            controllerGame.levelSystemWidth = 2400000;
                            controllerGame.levelSystemLength = 2400000;
                            controllerGame.levelType = 4;
                            controllerGame.levelTypeString = "tower defense";
                        }
                        newAction.nextScreen = 5;
                    }
                }
            }
            else if (interfaceName == "Controls")
            {
                // Controls and GameOver return to screen 1, while GameControls returns to 5.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
            }
            else if (interfaceName == "GameControls")
            {
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 5; }
                }
            }
            else if (interfaceName == "GameOver")
            {
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
            }
            else if (interfaceName == "Pause")
            {
                // Pause menu buttons: back resumes at 5, options opens 16, load 21, save 22,
                // campaign skirmish save 25.
                if (buttonName == "BackToMain")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 5; }
                }
                if (buttonName == "OptionsButton")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 16; }
                }
                if (buttonName == "LoadingButton")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 21; }
                }
                if (buttonName == "SavingButton")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 22; }
                }
                if (buttonName == "SaveCampaignSkirmish")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 25; }
                }
                // Quit sets Game1.exitToMain together with screen 1. The main menu's Quit, by
                // contrast, ends the program.
                if (buttonName == "Quit")
                {
                    if (buttonPressed == true) { controllerGame.exitToMain = true; newAction.nextScreen = 1; }
                }
                // Sets health to 0 on every player-owned object in the visible system and on its
                // selection objects, then returns to screen 5. Objects in other systems are not
                // touched.
                if (buttonName == "confirmNewCampaignButton")
                {
                    if (buttonPressed == true)
                    {
                        for (int i = 0; i < controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controllerGame.ActiveObjects[i].owner == "player" && controllerGame.ActiveObjects[i].currentSystem.systemID == controllerGame.level1.visibleSystem)
                            {
                                controllerGame.ActiveObjects[i].currentHealth = 0;
                                for (int i2 = 0; i2 < controllerGame.ActiveObjects[i].selectionObjects.Count; i2++)
                                {
                                    controllerGame.ActiveObjects[i].selectionObjects[i2].currentHealth = 0;
                                }
                            }
                        }
                        newAction.nextScreen = 5;
                    }
                }
            }
            else if (interfaceName == "GameLoadingMenu")
            {
                // Loads only after a file name has been chosen. With an empty
                // loadSkirmishFilename, the press is cancelled by clearing buttonPressed and the
                // screen stays where it is.
                if (buttonName == "LoadGame")
                {
                    if (buttonPressed == true && controllerGame.loadSkirmishFilename != "")
                    {
                        controllerGame.LoadSkirmish(controllerGame.loadSkirmishFilename, "EmpyreanFrontier\\Skirmish");
                        newAction.nextScreen = 5;
                    }
                    else
                    {
                        buttonPressed = false;
                    }
                }
                if (buttonName == "CancelLoad")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 5; }
                }
                if (buttonName == "SaveGame")
                {
                    // Writes saveSkirmishFilename to the Skirmish folder with the third argument
                    // false, then returns to screen 5.
                    if (buttonPressed == true) { controllerGame.SaveSkirmish(controllerGame.saveSkirmishFilename, "EmpyreanFrontier\\Skirmish", false); newAction.nextScreen = 5; }
                }
            }
            else if (interfaceName == "GameSavingMenu")
            {
                // From the in-game save menu, cancel and save both return to screen 5; saving
                // first writes the skirmish file.
                if (buttonName == "CancelLoad")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 5; }
                }
                if (buttonName == "SaveGame")
                {
                    if (buttonPressed == true) { controllerGame.SaveSkirmish(controllerGame.saveSkirmishFilename, "EmpyreanFrontier\\Skirmish", false); newAction.nextScreen = 5; }
                }
            }
            else if (interfaceName == "MainLoadingMenu")
            {
                // From the main menu, a skirmish load opens screen 5 and a campaign load opens 12.
                // Both read the chosen name from loadSkirmishFilename, and an empty name clears
                // buttonPressed.
                if (buttonName == "LoadGame")
                {
                    if (buttonPressed == true && controllerGame.loadSkirmishFilename != "")
                    {
                        controllerGame.LoadSkirmish(controllerGame.loadSkirmishFilename, "EmpyreanFrontier\\Skirmish");
                        newAction.nextScreen = 5;
                    }
                    else
                    {
                        buttonPressed = false;
                    }
                }
                if (buttonName == "LoadCampaign")
                {
                    if (buttonPressed == true && controllerGame.loadSkirmishFilename != "")
                    {
                        controllerGame.LoadCampaignCustom(controllerGame.loadSkirmishFilename, "EmpyreanFrontier\\Campaign");
                        newAction.nextScreen = 12;
                    }
                    else
                    {
                        buttonPressed = false;
                    }
                }
                // Cancel from main-menu loading returns to screen 1.
                if (buttonName == "CancelLoad")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 1; }
                }
            }
            else if (interfaceName == "CampaignSavingMenu")
            {
                // Campaign saving writes to the Campaign folder through SaveCampaignCustom; both
                // save and cancel return to screen 12.
                if (buttonName == "CancelLoad")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 12; }
                }
                if (buttonName == "SaveGame")
                {
                    if (buttonPressed == true) { controllerGame.SaveCampaignCustom(controllerGame.saveSkirmishFilename, "EmpyreanFrontier\\Campaign"); newAction.nextScreen = 12; }
                }
            }
            else if (interfaceName == "CampaignLoadingMenu")
            {
                // On this screen an empty file name does not clear buttonPressed. The load is
                // skipped and nextScreen stays -1.
                if (buttonName == "LoadCampaign")
                {
                    if (buttonPressed == true && controllerGame.loadSkirmishFilename != "")
                    {
                        controllerGame.LoadCampaignCustom(controllerGame.loadSkirmishFilename, "EmpyreanFrontier\\Campaign");
                        newAction.nextScreen = 12;
                    }
                }
                if (buttonName == "CancelLoad")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 12; }
                }
            }
            else if (interfaceName == "CampaignSkirmishSavingMenu")
            {
                // Loads a campaign battle from the CampaignS folder and resumes at screen 5, with
                // the same empty-name rule as the other skirmish loads.
                if (buttonName == "LoadGame")
                {
                    if (buttonPressed == true && controllerGame.loadSkirmishFilename != "")
                    {
                        controllerGame.LoadSkirmish(controllerGame.loadSkirmishFilename, "EmpyreanFrontier\\CampaignS");
                        newAction.nextScreen = 5;
                    }
                    else
                    {
                        buttonPressed = false;
                    }
                }
                if (buttonName == "CancelLoad")
                {
                    if (buttonPressed == true) { newAction.nextScreen = 5; }
                }
                if (buttonName == "SaveGame")
                {
                    // Saving writes two files under the same saveSkirmishFilename: the battle goes
                    // to CampaignS with the flag true, and the campaign goes to Campaign.
                    if (buttonPressed == true) { controllerGame.SaveSkirmish(controllerGame.saveSkirmishFilename, "EmpyreanFrontier\\CampaignS", true); controllerGame.SaveCampaignCustom(controllerGame.saveSkirmishFilename, "EmpyreanFrontier\\Campaign"); newAction.nextScreen = 5; }
                }
            }
            else if (interfaceName == "Game")
            {
                // FileMenu opens screen 7 without testing buttonPressed.
                if (buttonName == "FileMenu")
                {
                    newAction.nextScreen = 7;
                }
                // Enters the battle in the visible system's sub-system. For a battle marker, it
                // records each faction's starting strength, sets fixed player resources and gives
                // the computer factions AI. For a battle at a celestial body, it first decides
                // whether there is a real fight. If so, it clears leftovers, rebuilds the owner's
                // stations from the body's modules and sets up the battle the same way. If not, it
                // settles the battle at once in favour of fleetOwnerPrime.
                if (buttonName == "ZoomToBattle")
                {
                    if (buttonPressed)
                    {
                        // visibleSystem holds a system id. FindSolarSystemWithIndex turns it into
                        // a position in solarSystems and returns -1 when no system matches, which
                        // skips everything below.
                        int solarSystemIndex = controllerGame.FindSolarSystemWithIndex(controllerGame.level1.visibleSystem);
                        if (solarSystemIndex != -1 && controllerGame.level1.solarSystems[solarSystemIndex].currentBattle != null)
                        {
                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.isBattleMarker)
                            {
                                // The main map is paused and only the marker's sub-system keeps
                                // running. The view switches to it before the battle is set up.
                                controllerGame.MainPaused = true;
                                controllerGame.systemNotPaused = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.subSystem;
                                controllerGame.level1.visibleSystem = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.subSystem;

                                // fightFinished is true when this same marker's battle has already
                                // counted down to 0 and has start values recorded. In that case
                                // only the view changes and the setup below is skipped.
                                bool fightFinished = false;
                                if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.currentSystem.currentBattle != null)
                                {
                                    if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.currentSystem.currentBattle.isBattleMarker == true)
                                    {
                                        if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.currentSystem.currentBattle.battleMarker.id == controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.id)
                                        {
                                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.currentSystem.currentBattle.battleCountdownTimer <= 0)
                                            {
                                                if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.currentSystem.currentBattle.startValues.Count > 0)
                                                {
                                                    fightFinished = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Strength is measured per player over every object the sub-system
                                // grid returns for its full bounding box.
                                int subSolarSystemIndex = controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.subSystem);
                                if (subSolarSystemIndex != -1 && fightFinished == false)
                                {
                                    float lowestPower = 0;
                                    for (int i = 0; i < controllerGame.level1.players.Count; i++)
                                    {
                                        BattleStartValue neSV = new BattleStartValue();
                                        neSV.owner = controllerGame.level1.players[i].factionName;
                                        // A faction's power is the sum, over its objects, of
                                        // expValue weighted by currentHealth / maxHealth, and the
                                        // ids go into startingIDs. Only factions with positive
                                        // power get a BattleStartValue, so factions with nothing
                                        // in the sub-system are left out.
                                        float totalPower = 0;
                                        List<GameObject> objsComp = controllerGame.level1.solarSystems[subSolarSystemIndex].objectGrid.FindObjectsInRange(controllerGame.level1.solarSystems[subSolarSystemIndex].objectGrid.boundingBox);
                                        for (int o = 0; o < objsComp.Count; o++)
                                        {
                                            if (objsComp[o].owner == controllerGame.level1.players[i].factionName)
                                            {
                                                neSV.startingIDs.Add(objsComp[o].id);

                                                totalPower += objsComp[o].expValue * (objsComp[o].currentHealth / objsComp[o].maxHealth);
                                            }
                                        }
                                        if (totalPower > 0)
                                        {
                                            neSV.value = totalPower;
                                            controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.startValues.Add(neSV);
                                        }
                                        if (totalPower > 0)
                                        {
                                            if (lowestPower == 0 || totalPower < lowestPower)
                                            {
                                                lowestPower = totalPower;
                                            }
                                        }
                                    }
                                    
                                    // After the strengths are recorded, every entry in players is
                                    // set to 50,000 metal, 50,000 credits and tech level 1. These
                                    // values replace what the players held; they are not added to
                                    // it.
                                    for (int i = 0; i < controllerGame.level1.players.Count; i++)
                                    {
                                        controllerGame.level1.players[i].metal = 50000;
                                        controllerGame.level1.players[i].credits = 50000;
                                        controllerGame.level1.players[i].techLevel = 1;
                                    }
                                    // The camera aims at the mean portal position of the player's
                                    // docked fleets. For example, portals at (0,0,100) and
                                    // (0,0,300) give (0,0,200). With no player fleets the count
                                    // stays 0, the division is skipped and the camera aims at the
                                    // origin.
                                    Vector3 avgPosition = new Vector3(0, 0, 0);
                                    int numShips = 0;
                                    for (int i = 0; i < controllerGame.level1.solarSystems[subSolarSystemIndex].dockedFleets.Count; i++)
                                    {
                                        if (controllerGame.level1.solarSystems[subSolarSystemIndex].dockedFleets[i].owner == "player")
                                        {
                                            numShips++;
                                            avgPosition = avgPosition + controllerGame.level1.solarSystems[subSolarSystemIndex].dockedFleets[i].fleetPortalPosition;
                                        }
                                    }
                                    if (numShips > 0)
                                    {
                                        avgPosition = avgPosition / numShips;
                                    }

                                    controllerGame.lookAtPoint = avgPosition;
                                    // Marker battles use a closer zoom (200,000) than celestial
                                    // battles and system views (500,000).
                                    controllerGame.cameraZoom = new Vector3(0, 200000, -200000);
                                    controllerGame.cameraRotation = Vector3.Zero;
                                    controllerGame.selectedObjects.Clear();
                                    // Each non-player faction taking part in the battle gets a new
                                    // CompAI of type "skirmish1", bound to the sub-system id. A
                                    // faction listed twice in currentBattle.players has its AI
                                    // replaced by a fresh one on the second match.
                                    for (int i = 0; i < controllerGame.level1.players.Count; i++)
                                    {
                                        for (int i2 = 0; i2 < controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.players.Count; i2++)
                                        {
                                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.players[i2] != "player")
                                            {
                                                if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.players[i2] == controllerGame.level1.players[i].factionName)
                                                {
                                                    controllerGame.level1.players[i].subSystemAI = new CompAI();
                                                    controllerGame.level1.players[i].subSystemAI.typeOfAI = "skirmish1";
                                                    controllerGame.level1.players[i].subSystemAI.systemID = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleMarker.subSystem;
                                                    controllerGame.level1.players[i].subSystemAI.Init(controllerGame, controllerGame.level1.players[i].factionName);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Collects the distinct non-neutral owners of fleet members in the
                                // body's sub-system, skipping portals and celestial bodies, and
                                // then adds the owners of docked fleets. fleetOwnerPrime ends as
                                // the last owner added, or "neutral" if there is none. It is the
                                // winner used when the battle is settled without a fight.
                                bool zoomToBattle = false;
                                List<string> fleetOwners = new List<string>();
                                string fleetOwnerPrime = "neutral";

                                int subSystemIndex = controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem);
                                List<GameObject> objsComp = controllerGame.level1.solarSystems[subSystemIndex].objectGrid.FindObjectsInRange(controllerGame.level1.solarSystems[subSystemIndex].objectGrid.boundingBox);
                                for (int i = 0; i < objsComp.Count; i++)
                                {
                                    if (objsComp[i].parentFleet != null)
                                    {
                                        if (objsComp[i].typeOfObject != "fleetPortal" && objsComp[i].isCelestialBody == false)
                                        {
                                            bool ownerMatch = false;
                                            for (int i2 = 0; i2 < fleetOwners.Count; i2++)
                                            {
                                                if (fleetOwners[i2] == objsComp[i].owner)
                                                {
                                                    ownerMatch = true;
                                                }
                                            }
                                            if (ownerMatch == false)
                                            {
                                                if (objsComp[i].owner != "neutral")
                                                {
                                                    fleetOwners.Add(objsComp[i].owner);
                                                    fleetOwnerPrime = objsComp[i].owner;
                                                }
                                            }
                                        }
                                    }
                                }
                                for (int i = 0; i < controllerGame.level1.solarSystems[subSystemIndex].dockedFleets.Count; i++)
                                {
                                    bool ownerMatch = false;
                                    for (int i2 = 0; i2 < fleetOwners.Count; i2++)
                                    {
                                        if (fleetOwners[i2] == controllerGame.level1.solarSystems[subSystemIndex].dockedFleets[i].owner)
                                        {
                                            ownerMatch = true;
                                        }
                                    }
                                    if (ownerMatch == false)
                                    {
                                        if (controllerGame.level1.solarSystems[subSystemIndex].dockedFleets[i].owner != "neutral")
                                        {
                                            fleetOwners.Add(controllerGame.level1.solarSystems[subSystemIndex].dockedFleets[i].owner);
                                            fleetOwnerPrime = controllerGame.level1.solarSystems[subSystemIndex].dockedFleets[i].owner;
                                        }
                                    }
                                }
                                // A fight happens when the body, read through its system's current
                                // battle, has a non-neutral owner, or when more than one faction
                                // has ships present. For example, a neutral planet with only
                                // "player" fleets is settled at once.
                                if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem.currentBattle.celestialBody.owner != "neutral" || fleetOwners.Count > 1)
                                {
                                    zoomToBattle = true;
                                }
                                if (zoomToBattle)
                                {
                                    // From here the setup matches the marker case: main map
                                    // paused, the sub-system shown, the camera reset to the origin
                                    // at zoom 500,000, and the selection cleared.
                                    controllerGame.MainPaused = true;
                                    controllerGame.systemNotPaused = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem;
                                    controllerGame.level1.visibleSystem = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem;
                                    controllerGame.lookAtPoint = new Vector3(0, 0, 0);
                                    controllerGame.cameraZoom = new Vector3(0, 500000, -500000);
                                    controllerGame.cameraRotation = Vector3.Zero;
                                    controllerGame.selectedObjects.Clear();
                                    // startingOwner keeps the body's owner from before the fight,
                                    // set before any station is rebuilt.
                                    controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.startingOwner = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner;

                                    // Same test as the marker case: the battle for this body has
                                    // counted down and already holds start values, so setup is
                                    // skipped.
                                    bool fightFinished = false;
                                    if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem.currentBattle != null)
                                    {
                                        if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem.currentBattle.isBattleMarker == false)
                                        {
                                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem.currentBattle.celestialBody.id == controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.id)
                                            {
                                                if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem.currentBattle.battleCountdownTimer <= 0)
                                                {
                                                    if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem.currentBattle.startValues.Count > 0)
                                                    {
                                                        fightFinished = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    int subSolarSystemIndex = controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem);
                                    if (subSolarSystemIndex != -1 && fightFinished == false)
                                    {
                                        // Every non-neutral, non-portal object in the sub-system
                                        // that is not in a docked fleet is destroyed silently
                                        // (health 0, no explosion), group members included. After
                                        // this, the only non-neutral objects left are the docked
                                        // fleets' contents, and the stations are rebuilt below.
                                        List<GameObject> objs = controllerGame.level1.solarSystems[subSolarSystemIndex].objectGrid.FindObjectsInRange(controllerGame.level1.solarSystems[subSolarSystemIndex].objectGrid.boundingBox);
                                        for (int i2 = 0; i2 < objs.Count; i2++)
                                        {
                                            if (objs[i2].owner != "neutral" && objs[i2].typeOfObject != "fleetPortal")
                                            {
                                                bool isPartOfFleet = false;
                                                for (int i3 = 0; i3 < controllerGame.level1.solarSystems[subSolarSystemIndex].dockedFleets.Count; i3++)
                                                {
                                                    for (int i4 = 0; i4 < controllerGame.level1.solarSystems[subSolarSystemIndex].dockedFleets[i3].containedObjectIDs.Count; i4++)
                                                    {
                                                        if (objs[i2].id == controllerGame.level1.solarSystems[subSolarSystemIndex].dockedFleets[i3].containedObjectIDs[i4])
                                                        {
                                                            isPartOfFleet = true;
                                                        }
                                                    }
                                                }
                                                if (!isPartOfFleet)
                                                {
                                                    objs[i2].currentHealth = 0;
                                                    objs[i2].causeExplosion = false;
                                                    if (objs[i2].isGroup)
                                                    {
                                                        for (int i4 = 0; i4 < objs[i2].selectionObjects.Count; i4++)
                                                        {
                                                            objs[i2].selectionObjects[i4].currentHealth = 0;
                                                            objs[i2].selectionObjects[i4].causeExplosion = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The 5,000,000 metal and credits last only while stations
                                        // are built below. The loop after the build resets every
                                        // player to 50,000 before start values are taken.
                                        for (int i = 0; i < controllerGame.level1.players.Count; i++)
                                        {
                                            controllerGame.level1.players[i].metal = 5000000;
                                            controllerGame.level1.players[i].credits = 5000000;
                                        }
                                        // Only fully built modules of the five CB types produce
                                        // stations. Each station is placed along the direction
                                        // from the body to the module, at 15% of the sub-system
                                        // width from the sub-system origin. For example, a module
                                        // due +X of the body in a 2,000,000-wide sub-system gives
                                        // colPos (300,000, 0, 0).
                                        for (int i = 0; i < controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules.Count; i++)
                                        {
                                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].typeOfObject == "CBBlank" || controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].typeOfObject == "CBFortress" || controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].typeOfObject == "CBResearch" || controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].typeOfObject == "CBTrade" || controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].typeOfObject == "CBShipyard")
                                            {
                                                Vector3 initV = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].position - controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.position;
                                                initV.Normalize();
                                                Vector3 colPos = new Vector3(0, 0, 0);
                                                float distV = controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem)].systemWidth * 0.15f;

                                                colPos = initV * distV;
                                                if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].percentBuilt >= 100)
                                                {
                                                    // The owner's factionType decides the layout, with
                                                    // "empire" as the default when the owner is not in
                                                    // players. The owner's tech level is set to the
                                                    // module's celestialBaseLevel before anything is
                                                    // built.
                                                    string factionType = "empire";
                                                    for (int i2 = 0; i2 < controllerGame.level1.players.Count; i2++)
                                                    {
                                                        if (controllerGame.level1.players[i2].factionName == controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner)
                                                        {
                                                            controllerGame.level1.players[i2].techLevel = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].celestialBaseLevel;
                                                            factionType = controllerGame.level1.players[i2].factionType;
                                                        }
                                                    }

                                                    if (factionType == "empire")
                                                    {
                                                        // An empire owner gets one CommandCenter at colPos,
                                                        // marked fully built and registered in ActiveObjects
                                                        // and in the sub-system grid. It is then filled from
                                                        // the module's subSystemBuildings list by
                                                        // BuildPresetStation.
                                                        CommandCenter cC = new CommandCenter();
                                                        cC.owner = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner;
                                                        cC.techLevelCC = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].celestialBaseLevel;
                                                        cC.Initialize(controllerGame, controllerGame.Content, controllerGame.GraphicsDevice, colPos, new Vector3(0, 1.57075f, 0), controllerGame.FindNextNewIndex());
                                                        cC.percentBuilt = 100;
                                                        controllerGame.ActiveObjects.Add(cC);
                                                        cC.currentSystem = controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem)];
                                                        controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem)].objectGrid.AddID(cC);
                                                        cC.BuildPresetStation(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].subSystemBuildings);
                                                    }
                                                    else
                                                    {
                                                        // Other factions get one unit for each matching
                                                        // entry in subSystemBuildings. Defense platforms are
                                                        // scattered around a point 70,000 beyond colPos,
                                                        // away from the origin, and command ships are lined
                                                        // up from colPos back toward the origin.
                                                        int shipCount = 0;
                                                        int defenseCount = 0;
                                                        for (int i2 = 0; i2 < controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].subSystemBuildings.Count; i2++)
                                                        {
                                                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].subSystemBuildings[i2].type == "defensePlatform1")
                                                            {
                                                                defenseCount++;
                                                                Vector3 newPos = colPos;
                                                                newPos.Normalize();
                                                                newPos *= 70000;
                                                                // Random is seeded with the platform's count, so the
                                                                // nth platform always gets the same jitter. Next(0,
                                                                // 20000) gives 0 to 19,999, and subtracting 10,000
                                                                // centres it, so each of X and Z is offset by
                                                                // -10,000 to 9,999.
                                                                Random rand = new Random(defenseCount);
                                                                newPos += new Vector3((float)rand.Next(0, 20000), 0, (float)rand.Next(0, 20000));
                                                                newPos -= new Vector3(10000, 0, 10000);
                                                                DefensePlatform1 nD = new DefensePlatform1();
                                                                nD.owner = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner;
                                                                nD.currentSystem = controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem)];
                                                                nD.Initialize(controllerGame, controllerGame.Content, controllerGame.GraphicsDevice, colPos + newPos, new Vector3(0, 1.57075f, 0), controllerGame.FindNextNewIndex());
                                                                nD.percentBuilt = 100;
                                                                controllerGame.ActiveObjects.Add(nD);
                                                                controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem)].objectGrid.AddID(nD);

                                                                // Upgrades are made instant while the platform's
                                                                // weapon slots are filled, and switched back off
                                                                // after the upgrade rules below.
                                                                nD.buildsUpgradesInstantly = true;
                                                                // The first platform fills every empty weapon slot
                                                                // with upgrade 1. The second fills only slot 0 with
                                                                // upgrade 1, and only if that slot is empty. Every
                                                                // later platform fills every empty slot with upgrade
                                                                // 2.
                                                                if (defenseCount == 1)
                                                                {
                                                                    for (int i3 = 0; i3 < nD.Weapons.Count; i3++)
                                                                    {
                                                                        if (nD.Weapons[i3].typeOfObject == "emptyWeapon")
                                                                        {
                                                                            nD.upgradeWith = 1;
                                                                            bool freeSlot = false;
                                                                            // Picks the first unoccupied upgrade node as the
                                                                            // target. If none is free, activeUpgradeNode keeps
                                                                            // whatever value it held before UpgradeWeaponNode
                                                                            // runs.
                                                                            for (int i4 = 0; i4 < nD.shipUpgradeNodes.Count; i4++)
                                                                            {
                                                                                if (nD.shipUpgradeNodes[i4].occupied == false)
                                                                                {
                                                                                    if (freeSlot == false)
                                                                                    {
                                                                                        nD.activeUpgradeNode = nD.shipUpgradeNodes[i4];
                                                                                        freeSlot = true;
                                                                                    }
                                                                                }
                                                                            }
                                                                            nD.UpgradeWeaponNode();
                                                                            // Update runs after each upgrade, while instant
                                                                            // upgrades are on, before the next weapon slot is
                                                                            // examined.
                                                                            nD.Update(controllerGame.time);
                                                                        }
                                                                    }
                                                                }
                                                                else if (defenseCount == 2)
                                                                {
                                                                    for (int i3 = 0; i3 < nD.Weapons.Count; i3++)
                                                                    {
                                                                        if (nD.Weapons[i3].typeOfObject == "emptyWeapon")
                                                                        {
                                                                            if (i3 == 0)
                                                                            {
                                                                                nD.upgradeWith = 1;
                                                                                bool freeSlot = false;
                                                                                for (int i4 = 0; i4 < nD.shipUpgradeNodes.Count; i4++)
                                                                                {
                                                                                    if (nD.shipUpgradeNodes[i4].occupied == false)
                                                                                    {
                                                                                        if (freeSlot == false)
                                                                                        {
                                                                                            nD.activeUpgradeNode = nD.shipUpgradeNodes[i4];
                                                                                            freeSlot = true;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                nD.UpgradeWeaponNode();
                                                                                nD.Update(controllerGame.time);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    for (int i3 = 0; i3 < nD.Weapons.Count; i3++)
                                                                    {
                                                                        if (nD.Weapons[i3].typeOfObject == "emptyWeapon")
                                                                        {
                                                                            nD.upgradeWith = 2;
                                                                            bool freeSlot = false;
                                                                            for (int i4 = 0; i4 < nD.shipUpgradeNodes.Count; i4++)
                                                                            {
                                                                                if (nD.shipUpgradeNodes[i4].occupied == false)
                                                                                {
                                                                                    if (freeSlot == false)
                                                                                    {
                                                                                        nD.activeUpgradeNode = nD.shipUpgradeNodes[i4];
                                                                                        freeSlot = true;
                                                                                    }
                                                                                }
                                                                            }
                                                                            nD.UpgradeWeaponNode();
                                                                            nD.Update(controllerGame.time);
                                                                        }
                                                                    }
                                                                }
                                                                nD.buildsUpgradesInstantly = false;
                                                            }
                                                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].subSystemBuildings[i2].type == "CommandShip")
                                                            {
                                                                shipCount++;
                                                                Vector3 newPos = colPos;
                                                                newPos.Normalize();
                                                                // The first command ship sits at colPos, and each
                                                                // further one is 70,000 closer to the sub-system
                                                                // origin. shipCount is also passed to
                                                                // BuildPresetStation with the building list.
                                                                newPos *= (70000 * (shipCount - 1));
                                                                CommandShip cC = new CommandShip();
                                                                cC.owner = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner;
                                                                cC.currentSystem = controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem)];
                                                                cC.techLevelCC = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].celestialBaseLevel;
                                                                cC.Initialize(controllerGame, controllerGame.Content, controllerGame.GraphicsDevice, colPos - newPos, new Vector3(0, 1.57075f, 0), controllerGame.FindNextNewIndex());
                                                                cC.percentBuilt = 100;
                                                                controllerGame.ActiveObjects.Add(cC);
                                                                controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem)].objectGrid.AddID(cC);
                                                                cC.BuildPresetStation(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].subSystemBuildings, shipCount);
                                                            }
                                                        }
                                                    }
                                                    // The module's base level is applied as the owner's
                                                    // tech level again after building. The reset loop
                                                    // below then overwrites it with 1 plus any research
                                                    // bonus.
                                                    for (int i3 = 0; i3 < controllerGame.level1.players.Count; i3++)
                                                    {
                                                        if (controllerGame.level1.players[i3].factionName == controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner)
                                                        {
                                                            controllerGame.level1.players[i3].techLevel = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i].celestialBaseLevel;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        
                                        // Per-battle resources: 50,000 metal and credits and tech
                                        // 1, plus 50,000 of each for every owned "CBTrade" module
                                        // and +1 tech for every owned "CBResearch" module. For
                                        // example, an owner with two trade modules and one
                                        // research module gets 150,000 of each and tech 2.
                                        // Unfinished modules count too.
                                        for (int i = 0; i < controllerGame.level1.players.Count; i++)
                                        {
                                            controllerGame.level1.players[i].metal = 50000;
                                            controllerGame.level1.players[i].credits = 50000;
                                            controllerGame.level1.players[i].techLevel = 1;
                                            for (int i2 = 0; i2 < controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules.Count; i2++)
                                            {
                                                if (controllerGame.level1.players[i].factionName == controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i2].owner)
                                                {
                                                    if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i2].typeOfObject == "CBTrade")
                                                    {
                                                        controllerGame.level1.players[i].metal += 50000;
                                                        controllerGame.level1.players[i].credits += 50000;
                                                    }
                                                    if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules[i2].typeOfObject == "CBResearch")
                                                    {
                                                        controllerGame.level1.players[i].techLevel += 1;
                                                    }   
                                                }
                                            }
                                        }
                                        // Start values are taken after the stations exist, so an
                                        // owner's rebuilt stations count toward its power. The
                                        // formula is the same as in the marker case.
                                        float lowestPower = 0;
                                        for (int i = 0; i < controllerGame.level1.players.Count; i++)
                                        {
                                            BattleStartValue neSV = new BattleStartValue();
                                            neSV.owner = controllerGame.level1.players[i].factionName;
                                            float totalPower = 0;
                                            {
                                                List<GameObject> powerObjs = controllerGame.level1.solarSystems[subSystemIndex].objectGrid.FindObjectsInRange(controllerGame.level1.solarSystems[subSystemIndex].objectGrid.boundingBox);
                                                for (int o = 0; o < powerObjs.Count; o++)
                                                {
                                                    if (powerObjs[o].owner == controllerGame.level1.players[i].factionName)
                                                    {
                                                        neSV.startingIDs.Add(powerObjs[o].id);

                                                        totalPower += powerObjs[o].expValue * (powerObjs[o].currentHealth / powerObjs[o].maxHealth);
                                                    }
                                                }
                                            }
                                            if (totalPower > 0)
                                            {
                                                neSV.value = totalPower;
                                                controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.startValues.Add(neSV);
                                            }
                                            if (totalPower > 0)
                                            {
                                                if (lowestPower == 0 || totalPower < lowestPower)
                                                {
                                                    lowestPower = totalPower;
                                                }
                                            }
                                        }
                                        // Computer factions in the battle get a "skirmish1" CompAI
                                        // bound to the body's sub-system, as in the marker case.
                                        for (int i = 0; i < controllerGame.level1.players.Count; i++)
                                        {
                                            for (int i2 = 0; i2 < controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.players.Count; i2++)
                                            {
                                                if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.players[i2] != "player")
                                                {
                                                    if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.players[i2] == controllerGame.level1.players[i].factionName)
                                                    {
                                                        controllerGame.level1.players[i].subSystemAI = new CompAI();
                                                        controllerGame.level1.players[i].subSystemAI.typeOfAI = "skirmish1";
                                                        controllerGame.level1.players[i].subSystemAI.systemID = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem;
                                                        controllerGame.level1.players[i].subSystemAI.Init(controllerGame, controllerGame.level1.players[i].factionName);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (subSystemIndex != -1)
                                {
                                    // No fight: the battle is settled at once. Fleet members in
                                    // the sub-system are moved, with their selection objects, from
                                    // the sub-system grid into the grid of solarSystems[0]. Each
                                    // fleet stops waiting for its contents and gets a full
                                    // immunity timer.
                                    List<GameObject> objs = controllerGame.level1.solarSystems[subSystemIndex].objectGrid.FindObjectsInRange(controllerGame.level1.solarSystems[subSystemIndex].objectGrid.boundingBox);
                                    for (int i2 = 0; i2 < objs.Count; i2++)
                                    {
                                        if (objs[i2].parentFleet != null)
                                        {
                                            if (objs[i2].typeOfObject != "fleetPortal" && objs[i2].isCelestialBody == false)
                                            {
                                                // The grid to remove from is found through the
                                                // object's own currentSystem, before currentSystem
                                                // is switched to solarSystems[0].
                                                controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(objs[i2].currentSystem.systemID)].objectGrid.RemoveID(objs[i2]);
                                                objs[i2].currentSystem = controllerGame.level1.solarSystems[0];
                                                for (int g = 0; g < objs[i2].selectionObjects.Count; g++)
                                                {
                                                    objs[i2].selectionObjects[g].currentSystem = controllerGame.level1.solarSystems[0];
                                                    controllerGame.level1.solarSystems[0].objectGrid.AddID(objs[i2].selectionObjects[g]);
                                                }
                                                controllerGame.level1.solarSystems[0].objectGrid.AddID(objs[i2]);
                                            }
                                            // The fleet flags are reset for every object that has
                                            // a parent fleet, portals included, even when the
                                            // object itself is not moved.
                                            objs[i2].parentFleet.waitingForContainedObjects = false;
                                            objs[i2].parentFleet.fleetImmuneTimer = objs[i2].parentFleet.fleetImmuneMax;
                                        }
                                    }
                                    int dockSystemIndex = controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem);

                                    // If any docked fleet carries an object of type "mcs",
                                    // "CommandCenter" or "CommandShip", the flag is set, and the
                                    // body then passes to fleetOwnerPrime.
                                    bool baseDestroyed = false;
                                    for (int i2 = 0; i2 < controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets.Count; i2++)
                                    {
                                        for (int i3 = controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i2].containedObjectIDs.Count - 1; i3 >= 0; i3--)
                                        {
                                            int objectSetIndex = controllerGame.FindObjectWithIndex(controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i2].containedObjectIDs[i3]);

                                            if (objectSetIndex != -1)
                                            {
                                                if (controllerGame.ActiveObjects[objectSetIndex].typeOfObject == "mcs" || controllerGame.ActiveObjects[objectSetIndex].typeOfObject == "CommandCenter" || controllerGame.ActiveObjects[objectSetIndex].typeOfObject == "CommandShip")
                                                {
                                                    baseDestroyed = true;
                                                }
                                            }
                                        }
                                    }
                                    // The parent system's territory timer restarts at its maximum,
                                    // and the battle is marked finished with fleetOwnerPrime as
                                    // winner before the battle menu is reset.
                                    controllerGame.level1.solarSystems[solarSystemIndex].objectGrid.territoryChangeTimer = controllerGame.level1.solarSystems[solarSystemIndex].objectGrid.territoryChangeTimerMax;
                                    controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleFinished = true;
                                    controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.battleWinner = fleetOwnerPrime;
                                    if (baseDestroyed)
                                    {
                                        controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner = fleetOwnerPrime;
                                    }
                                    controllerGame.mainInterface.battleMenu.ResetBattleMenu();
                                    
                                    // Only one base object across all docked fleets is converted,
                                    // because convertObject stops the search after the first hit.
                                    // That object becomes a blank module on the body if a building
                                    // node is free, and in every case it is destroyed silently and
                                    // removed from its fleet.
                                    bool convertObject = false;
                                    for (int i2 = 0; i2 < controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets.Count; i2++)
                                    {
                                        // Ids are walked backwards because the matching id is
                                        // removed from containedObjectIDs with RemoveAt.
                                        for (int i3 = controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i2].containedObjectIDs.Count - 1; i3 >= 0; i3--)
                                        {
                                            int objectSetIndex = controllerGame.FindObjectWithIndex(controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i2].containedObjectIDs[i3]);

                                            if (objectSetIndex != -1 && convertObject == false)
                                            {
                                                if (controllerGame.ActiveObjects[objectSetIndex].typeOfObject == "mcs" || controllerGame.ActiveObjects[objectSetIndex].typeOfObject == "CommandCenter" || controllerGame.ActiveObjects[objectSetIndex].typeOfObject == "CommandShip")
                                                {
                                                    // A new module needs a free slot, that is, fewer
                                                    // connecting modules than building nodes.
                                                    if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules.Count < controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes.Count)
                                                    {
                                                        // Sums the positions of fleets owned by the base's
                                                        // owner and divides by the count of all docked
                                                        // fleets. For example, two docked fleets, one of
                                                        // them owned and at (100,0,0), give (50,0,0). The
                                                        // body's position is used only when no fleets are
                                                        // docked.
                                                        Vector3 dockAvgPosition = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.position;
                                                        if (controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets.Count > 0)
                                                        {
                                                            dockAvgPosition = new Vector3(0, 0, 0);
                                                        }
                                                        for (int i4 = 0; i4 < controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets.Count; i4++)
                                                        {
                                                            if (controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i4].owner == controllerGame.ActiveObjects[objectSetIndex].owner)
                                                            {
                                                                dockAvgPosition += controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i4].position;
                                                            }
                                                        }
                                                        if (controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets.Count > 0)
                                                        {
                                                            dockAvgPosition = dockAvgPosition / controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets.Count;
                                                        }
                                                        // Finds the unoccupied building node nearest to
                                                        // dockAvgPosition; the index stays -1 when every
                                                        // node is occupied, and then no module is made.
                                                        int closestNodeIndex = -1;
                                                        float closestNodeDist = -1f;
                                                        for (int i4 = 0; i4 < controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes.Count; i4++)
                                                        {
                                                            if (controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[i4].occupied == false)
                                                            {
                                                                if (closestNodeIndex == -1)
                                                                {
                                                                    closestNodeIndex = i4;
                                                                    closestNodeDist = Vector3.Distance(dockAvgPosition, controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[i4].position);
                                                                }
                                                                else
                                                                {
                                                                    float nDist = Vector3.Distance(dockAvgPosition, controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[i4].position);
                                                                    if (nDist < closestNodeDist)
                                                                    {
                                                                        closestNodeIndex = i4;
                                                                        closestNodeDist = nDist;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if (closestNodeIndex != -1)
                                                        {
                                                            // The blank module takes the body's current owner,
                                                            // which is fleetOwnerPrime whenever a base was found
                                                            // above. It is scaled to 1.3 times the body size and
                                                            // takes the chosen node as its centre.
                                                            CelestialModuleBlank cB = new CelestialModuleBlank();
                                                            cB.owner = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.owner;
                                                            cB.Initialize(controllerGame, controllerGame.Content, controllerGame.GraphicsDevice, controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[closestNodeIndex].position, new Vector3(0, 0, 0), controllerGame.FindNextNewIndex());
                                                            cB.size = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.size * 1.3f;
                                                            cB.currentSystem = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem;
                                                            controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[closestNodeIndex].occupied = true;
                                                            cB.centerNode = controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[closestNodeIndex];

                                                            // Links the new module back to the node's owner. Any
                                                            // of the module's own building nodes within 1 unit
                                                            // of that owner's position is marked occupied, and
                                                            // the owner is added to the module's
                                                            // connectingModules.
                                                            for (int i5 = 0; i5 < cB.buildingNodes.Count; i5++)
                                                            {
                                                                if (Vector3.Distance(cB.buildingNodes[i5].position, controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[closestNodeIndex].nodeOwner.position) < 1f)
                                                                {
                                                                    cB.buildingNodes[i5].occupied = true;
                                                                    cB.connectingModules.Add(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.buildingNodes[closestNodeIndex].nodeOwner);
                                                                }
                                                            }
                                                            // The module is registered in ActiveObjects, in the
                                                            // body's system grid and in the body's
                                                            // connectingModules, so later free-node counts
                                                            // include it.
                                                            controllerGame.ActiveObjects.Add(cB);
                                                            controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.currentSystem.objectGrid.AddID(cB);
                                                            controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.connectingModules.Add(cB);
                                                        }
                                                    }
                                                    controllerGame.ActiveObjects[objectSetIndex].causeExplosion = false;
                                                    controllerGame.ActiveObjects[objectSetIndex].currentHealth = 0;
                                                    // A command ship's building modules are destroyed
                                                    // with it and removed from its list from back to
                                                    // front.
                                                    if (controllerGame.ActiveObjects[objectSetIndex].typeOfObject == "CommandShip")
                                                    {
                                                        CommandShip cCS = (CommandShip)controllerGame.ActiveObjects[objectSetIndex];
                                                        for (int i4 = cCS.shipBuildingModules.Count - 1; i4 >= 0; i4--)
                                                        {
                                                            cCS.shipBuildingModules[i4].causeExplosion = false;
                                                            cCS.shipBuildingModules[i4].currentHealth = 0;
                                                            cCS.shipBuildingModules.RemoveAt(i4);
                                                        }
                                                    }
                                                    controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i2].containedObjectIDs.RemoveAt(i3);
                                                    convertObject = true;
                                                }
                                            }
                                        }
                                    }
                                    // All remaining fleet contents move from the dock system to
                                    // solarSystems[0], selection objects included; their ids stay
                                    // in their fleets.
                                    for (int i2 = 0; i2 < controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets.Count; i2++)
                                    {
                                        for (int i3 = controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i2].containedObjectIDs.Count - 1; i3 >= 0; i3--)
                                        {
                                            int objectSetIndex = controllerGame.FindObjectWithIndex(controllerGame.level1.solarSystems[dockSystemIndex].dockedFleets[i2].containedObjectIDs[i3]);

                                            if (objectSetIndex != -1)
                                            {
                                                controllerGame.level1.solarSystems[dockSystemIndex].objectGrid.RemoveID(controllerGame.ActiveObjects[objectSetIndex]);
                                                controllerGame.ActiveObjects[objectSetIndex].currentSystem = controllerGame.level1.solarSystems[0];
                                                for (int i4 = 0; i4 < controllerGame.ActiveObjects[objectSetIndex].selectionObjects.Count; i4++)
                                                {
                                                    controllerGame.ActiveObjects[objectSetIndex].selectionObjects[i4].currentSystem = controllerGame.level1.solarSystems[0];
                                                    controllerGame.level1.solarSystems[0].objectGrid.AddID(controllerGame.ActiveObjects[objectSetIndex].selectionObjects[i4]);
                                                }
                                                controllerGame.level1.solarSystems[0].objectGrid.AddID(controllerGame.ActiveObjects[objectSetIndex]);
                                            }
                                        }
                                    }

                                    // Cleanup over objs, the list taken at the start of this
                                    // branch. Non-neutral, non-celestial objects that have no
                                    // fleet, or whose fleet is no longer found in ActiveObjects,
                                    // are destroyed silently with their selection objects. Objects
                                    // moved to solarSystems[0] above keep a live fleet and
                                    // survive.
                                    for (int i2 = 0; i2 < objs.Count; i2++)
                                    {
                                        if (objs[i2].parentFleet == null)
                                        {
                                            if (objs[i2].owner != "neutral" && objs[i2].isCelestialBody == false)
                                            {
                                                objs[i2].currentHealth = 0;
                                                objs[i2].causeExplosion = false;
                                                for (int i3 = 0; i3 < objs[i2].selectionObjects.Count; i3++)
                                                {
                                                    objs[i2].selectionObjects[i3].currentHealth = 0;
                                                    objs[i2].selectionObjects[i3].causeExplosion = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            int fleetIndex = controllerGame.FindObjectWithIndex(objs[i2].parentFleet.id);

                                            if (objs[i2].owner != "neutral" && objs[i2].isCelestialBody == false && fleetIndex == -1)
                                            {
                                                objs[i2].currentHealth = 0;
                                                objs[i2].causeExplosion = false;
                                                for (int i3 = 0; i3 < objs[i2].selectionObjects.Count; i3++)
                                                {
                                                    objs[i2].selectionObjects[i3].currentHealth = 0;
                                                    objs[i2].selectionObjects[i3].causeExplosion = false;
                                                }
                                            }
                                        }
                                    }
                                    // The sub-system is emptied of docked fleets and paused, after
                                    // each fleet's waiting flag and immunity timer have been
                                    // reset.
                                    int planetSetIndex = controllerGame.FindSolarSystemWithIndex(controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.subSystem);
                                    for (int i2 = 0; i2 < controllerGame.level1.solarSystems[planetSetIndex].dockedFleets.Count; i2++)
                                    {
                                        controllerGame.level1.solarSystems[planetSetIndex].dockedFleets[i2].waitingForContainedObjects = false;
                                        controllerGame.level1.solarSystems[planetSetIndex].dockedFleets[i2].fleetImmuneTimer = controllerGame.level1.solarSystems[planetSetIndex].dockedFleets[i2].fleetImmuneMax;
                                    }
                                    controllerGame.level1.solarSystems[planetSetIndex].dockedFleets.Clear();
                                    controllerGame.level1.solarSystems[planetSetIndex].systemPaused = true;
                                    // Fleet portals are made destructible and set to 0 health,
                                    // first from objs and then from every id stored in the
                                    // sub-system grid's containers.
                                    for (int i2 = 0; i2 < objs.Count; i2++)
                                    {
                                        if (objs[i2].typeOfObject == "fleetPortal")
                                        {
                                            objs[i2].currentHealth = 0;
                                            objs[i2].isIndestructible = false;
                                        }
                                    }
                                    for (int i2 = 0; i2 < controllerGame.level1.solarSystems[planetSetIndex].objectGrid.objectContainers.Count; i2++)
                                    {
                                        if (controllerGame.level1.solarSystems[planetSetIndex].objectGrid.objectContainers[i2].gameObjectIDs.Count > 0)
                                        {
                                            // The containers are walked back to front; each id
                                            // goes through FindObjectWithIndex, and ids that no
                                            // longer exist are skipped.
                                            for (int i3 = controllerGame.level1.solarSystems[planetSetIndex].objectGrid.objectContainers[i2].gameObjectIDs.Count - 1; i3 >= 0; i3--)
                                            {
                                                int setIndex = controllerGame.FindObjectWithIndex(controllerGame.level1.solarSystems[planetSetIndex].objectGrid.objectContainers[i2].gameObjectIDs[i3]);

                                                if (setIndex != -1)
                                                {
                                                    if (controllerGame.ActiveObjects[setIndex].typeOfObject == "fleetPortal")
                                                    {
                                                        controllerGame.ActiveObjects[setIndex].currentHealth = 0;
                                                        controllerGame.ActiveObjects[setIndex].isIndestructible = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Control returns to the main map: the main pause is lifted,
                                    // the parent system is unpaused, and systemNotPaused is set to
                                    // solarSystemIndex.
                                    controllerGame.MainPaused = false;
                                    controllerGame.level1.solarSystems[solarSystemIndex].systemPaused = false;
                                    controllerGame.systemNotPaused = solarSystemIndex;

                                    // Battle events for this body are removed from back to front.
                                    // Then currentBattle is cleared and buttonPressed is reset, so
                                    // this branch no longer applies on later checks.
                                    for (int i3 = controllerGame.level1.solarSystems[solarSystemIndex].battleEvents.Count - 1; i3 >= 0; i3--)
                                    {
                                        if (controllerGame.level1.solarSystems[solarSystemIndex].battleEvents[i3].isBattleMarker == false)
                                        {
                                            if (controllerGame.level1.solarSystems[solarSystemIndex].battleEvents[i3].celestialBody.id == controllerGame.level1.solarSystems[solarSystemIndex].currentBattle.celestialBody.id)
                                            {
                                                controllerGame.level1.solarSystems[solarSystemIndex].battleEvents.RemoveAt(i3);
                                            }
                                        }
                                    }

                                    controllerGame.level1.solarSystems[solarSystemIndex].currentBattle = null;
                                    buttonPressed = false;
                                }
                            }
                        }
                    }
                }
                // Opens the sub-system of the first selected battle marker or planet that has one.
                // The view switch clears selectedObjects, and the loop re-reads Count, so the loop
                // ends after the first match. buttonPressed is cleared even when nothing matched.
                if (buttonName == "ZoomToSystem")
                {
                    if (buttonPressed)
                    {
                        for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
                        {
                            // Stale selected ids, for which FindObjectWithIndex returns -1, are
                            // skipped.
                            int objectIndex = controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i]);
                            if (objectIndex != -1)
                            {
                                if (controllerGame.ActiveObjects[objectIndex].typeOfObject == "battleMarker" || controllerGame.ActiveObjects[objectIndex].typeOfObject == "planet")
                                {
                                    if (controllerGame.ActiveObjects[objectIndex].hasSubSystem)
                                    {
                                        if (controllerGame.ActiveObjects[objectIndex].typeOfObject == "battleMarker")
                                        {
                                            
                                        }
                                        if (controllerGame.ActiveObjects[objectIndex].typeOfObject == "planet")
                                        {
                                            
                                        }
                                        // Same view switch as the celestial battle case: main map
                                        // paused, only the sub-system running, camera at the
                                        // origin with zoom 500,000.
                                        controllerGame.MainPaused = true;
                                        controllerGame.systemNotPaused = controllerGame.ActiveObjects[objectIndex].subSystem;
                                        controllerGame.level1.visibleSystem = controllerGame.ActiveObjects[objectIndex].subSystem;
                                        controllerGame.lookAtPoint = new Vector3(0, 0, 0);
                                        controllerGame.cameraZoom = new Vector3(0, 500000, -500000);
                                        controllerGame.cameraRotation = Vector3.Zero;
                                        controllerGame.selectedObjects.Clear();
                                    }
                                }
                            }
                        }
                        buttonPressed = false;
                    }
                }
                // Works like ZoomToSystem, but for a planet it first rebuilds the sub-system
                // unless a battle there has already started. Non-fleet objects are destroyed
                // silently, and stations are recreated from the planet's finished modules with the
                // same layout as ZoomToBattle. A selected battle marker passes the checks but
                // changes nothing, because the view switch sits inside the planet case.
                if (buttonName == "viewSubSystem")
                {
                    if (buttonPressed)
                    {
                        for (int i = 0; i < controllerGame.selectedObjects.Count; i++)
                        {
                            int objectIndex = controllerGame.FindObjectWithIndex(controllerGame.selectedObjects[i]);
                            if (objectIndex != -1)
                            {
                                if (controllerGame.ActiveObjects[objectIndex].typeOfObject == "battleMarker" || controllerGame.ActiveObjects[objectIndex].typeOfObject == "planet")
                                {
                                    if (controllerGame.ActiveObjects[objectIndex].hasSubSystem)
                                    {
                                        if (controllerGame.ActiveObjects[objectIndex].typeOfObject == "battleMarker")
                                        {
                                            
                                        }
                                        if (controllerGame.ActiveObjects[objectIndex].typeOfObject == "planet")
                                        {
                                            CelestialBody celB;
                                            celB = (CelestialBody)controllerGame.ActiveObjects[objectIndex];
                                            // Same finished-battle test as ZoomToBattle, but
                                            // applied to the selected planet's own system battle.
                                            bool fightFinished = false;
                                            if (celB.currentSystem.currentBattle != null)
                                            {
                                                if (celB.currentSystem.currentBattle.isBattleMarker == false)
                                                {
                                                    if (celB.currentSystem.currentBattle.celestialBody.id == celB.id)
                                                    {
                                                        if (celB.currentSystem.currentBattle.battleCountdownTimer <= 0)
                                                        {
                                                            if (celB.currentSystem.currentBattle.startValues.Count > 0)
                                                            {
                                                                fightFinished = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if (fightFinished == false)
                                            {
                                                // solarSystemIndex here is the planet's sub-system.
                                                // When it is not found, the clearing step is
                                                // skipped, but the station rebuild below still runs.
                                                int solarSystemIndex = controllerGame.FindSolarSystemWithIndex(celB.subSystem);
                                                if (solarSystemIndex != -1)
                                                {
                                                    // Clears the sub-system before the rebuild; docked
                                                    // fleets' contents, portals and neutral objects
                                                    // survive.
                                                    List<GameObject> objsComp = controllerGame.level1.solarSystems[solarSystemIndex].objectGrid.FindObjectsInRange(controllerGame.level1.solarSystems[solarSystemIndex].objectGrid.boundingBox);
                                                    for (int i2 = 0; i2 < objsComp.Count; i2++)
                                                    {
                                                        if (objsComp[i2].owner != "neutral" && objsComp[i2].typeOfObject != "fleetPortal")
                                                        {
                                                            bool isPartOfFleet = false;
                                                            for (int i3 = 0; i3 < controllerGame.level1.solarSystems[solarSystemIndex].dockedFleets.Count; i3++)
                                                            {
                                                                for (int i4 = 0; i4 < controllerGame.level1.solarSystems[solarSystemIndex].dockedFleets[i3].containedObjectIDs.Count; i4++)
                                                                {
                                                                    if (objsComp[i2].id == controllerGame.level1.solarSystems[solarSystemIndex].dockedFleets[i3].containedObjectIDs[i4])
                                                                    {
                                                                        isPartOfFleet = true;
                                                                    }
                                                                }
                                                            }
                                                            if (!isPartOfFleet)
                                                            {
                                                                objsComp[i2].currentHealth = 0;
                                                                objsComp[i2].causeExplosion = false;
                                                                if (objsComp[i2].isGroup)
                                                                {
                                                                    for (int i4 = 0; i4 < objsComp[i2].selectionObjects.Count; i4++)
                                                                    {
                                                                        objsComp[i2].selectionObjects[i4].currentHealth = 0;
                                                                        objsComp[i2].selectionObjects[i4].causeExplosion = false;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // The station rebuild uses the same module types,
                                                // placement, seeding and upgrade rules as the
                                                // ZoomToBattle branch, with celB as the body.
                                                for (int i2 = 0; i2 < celB.connectingModules.Count; i2++)
                                                {
                                                    if (celB.connectingModules[i2].typeOfObject == "CBBlank" || celB.connectingModules[i2].typeOfObject == "CBFortress" || celB.connectingModules[i2].typeOfObject == "CBResearch" || celB.connectingModules[i2].typeOfObject == "CBTrade" || celB.connectingModules[i2].typeOfObject == "CBShipyard")
                                                    {
                                                        Vector3 initV = celB.connectingModules[i2].position - celB.position;
                                                        initV.Normalize();
                                                        Vector3 colPos = new Vector3(0, 0, 0);
                                                        int moduleSystemIndex = controllerGame.FindSolarSystemWithIndex(celB.subSystem);
                                                        // moduleSystemIndex is the sub-system's position in
                                                        // solarSystems. For example, a 2,500,000-wide
                                                        // sub-system places each station 375,000 from the
                                                        // origin.
                                                        float distV = controllerGame.level1.solarSystems[moduleSystemIndex].systemWidth * 0.15f;

                                                        colPos = initV * distV;
                                                        if (celB.connectingModules[i2].percentBuilt >= 100)
                                                        {
                                                            string factionType = "empire";
                                                            for (int i3 = 0; i3 < controllerGame.level1.players.Count; i3++)
                                                            {
                                                                if (controllerGame.level1.players[i3].factionName == celB.owner)
                                                                {
                                                                    controllerGame.level1.players[i3].techLevel = celB.connectingModules[i2].celestialBaseLevel;
                                                                    factionType = controllerGame.level1.players[i3].factionType;
                                                                }
                                                            }

                                                            // Empire owners get a CommandCenter filled by
                                                            // BuildPresetStation; other factions get platforms
                                                            // and command ships as in ZoomToBattle.
                                                            if (factionType == "empire")
                                                            {
                                                                CommandCenter cC = new CommandCenter();
                                                                cC.owner = celB.owner;
                                                                cC.techLevelCC = celB.connectingModules[i2].celestialBaseLevel;
                                                                cC.Initialize(controllerGame, controllerGame.Content, controllerGame.GraphicsDevice, colPos, new Vector3(0, 1.57075f, 0), controllerGame.FindNextNewIndex());
                                                                cC.percentBuilt = 100;
                                                                controllerGame.ActiveObjects.Add(cC);
                                                                cC.currentSystem = controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(celB.subSystem)];
                                                                controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(celB.subSystem)].objectGrid.AddID(cC);
                                                                cC.BuildPresetStation(celB.connectingModules[i2].subSystemBuildings);
                                                            }
                                                            else
                                                            {
                                                                int shipCount = 0;
                                                                int defenseCount = 0;
                                                                for (int i4 = 0; i4 < celB.connectingModules[i2].subSystemBuildings.Count; i4++)
                                                                {
                                                                    if (celB.connectingModules[i2].subSystemBuildings[i4].type == "defensePlatform1")
                                                                    {
                                                                        defenseCount++;
                                                                        Vector3 newPos = colPos;
                                                                        newPos.Normalize();
                                                                        newPos *= 70000;
                                                                        // Seeded with the platform count, so each platform's
                                                                        // jitter of -10,000 to 9,999 per axis repeats on
                                                                        // every rebuild.
                                                                        Random rand = new Random(defenseCount);
                                                                        newPos += new Vector3((float)rand.Next(0, 20000), 0, (float)rand.Next(0, 20000));
                                                                        newPos -= new Vector3(10000, 0, 10000);
                                                                        DefensePlatform1 nD = new DefensePlatform1();
                                                                        nD.owner = celB.owner;
                                                                        nD.currentSystem = controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(celB.subSystem)];
                                                                        nD.Initialize(controllerGame, controllerGame.Content, controllerGame.GraphicsDevice, colPos + newPos, new Vector3(0, 1.57075f, 0), controllerGame.FindNextNewIndex());
                                                                        nD.percentBuilt = 100;
                                                                        controllerGame.ActiveObjects.Add(nD);
                                                                        controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(celB.subSystem)].objectGrid.AddID(nD);

                                                                        nD.buildsUpgradesInstantly = true;
                                                                        // First platform: all empty slots get upgrade 1;
                                                                        // second platform: slot 0 only; later platforms: all
                                                                        // empty slots get upgrade 2.
                                                                        if (defenseCount == 1)
                                                                        {
                                                                            for (int i5 = 0; i5 < nD.Weapons.Count; i5++)
                                                                            {
                                                                                if (nD.Weapons[i5].typeOfObject == "emptyWeapon")
                                                                                {
                                                                                    nD.upgradeWith = 1;
                                                                                    bool freeSlot = false;
                                                                                    for (int i6 = 0; i6 < nD.shipUpgradeNodes.Count; i6++)
                                                                                    {
                                                                                        if (nD.shipUpgradeNodes[i6].occupied == false)
                                                                                        {
                                                                                            if (freeSlot == false)
                                                                                            {
                                                                                                nD.activeUpgradeNode = nD.shipUpgradeNodes[i6];
                                                                                                freeSlot = true;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    nD.UpgradeWeaponNode();
                                                                                    nD.Update(controllerGame.time);
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (defenseCount == 2)
                                                                        {
                                                                            for (int i5 = 0; i5 < nD.Weapons.Count; i5++)
                                                                            {
                                                                                if (nD.Weapons[i5].typeOfObject == "emptyWeapon")
                                                                                {
                                                                                    if (i5 == 0)
                                                                                    {
                                                                                        nD.upgradeWith = 1;
                                                                                        bool freeSlot = false;
                                                                                        for (int i6 = 0; i6 < nD.shipUpgradeNodes.Count; i6++)
                                                                                        {
                                                                                            if (nD.shipUpgradeNodes[i6].occupied == false)
                                                                                            {
                                                                                                if (freeSlot == false)
                                                                                                {
                                                                                                    nD.activeUpgradeNode = nD.shipUpgradeNodes[i6];
                                                                                                    freeSlot = true;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        nD.UpgradeWeaponNode();
                                                                                        nD.Update(controllerGame.time);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            for (int i5 = 0; i5 < nD.Weapons.Count; i5++)
                                                                            {
                                                                                if (nD.Weapons[i5].typeOfObject == "emptyWeapon")
                                                                                {
                                                                                    nD.upgradeWith = 2;
                                                                                    bool freeSlot = false;
                                                                                    for (int i6 = 0; i6 < nD.shipUpgradeNodes.Count; i6++)
                                                                                    {
                                                                                        if (nD.shipUpgradeNodes[i6].occupied == false)
                                                                                        {
                                                                                            if (freeSlot == false)
                                                                                            {
                                                                                                nD.activeUpgradeNode = nD.shipUpgradeNodes[i6];
                                                                                                freeSlot = true;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    nD.UpgradeWeaponNode();
                                                                                    nD.Update(controllerGame.time);
                                                                                }
                                                                            }
                                                                        }
                                                                        nD.buildsUpgradesInstantly = false;
                                                                    }
                                                                    if (celB.connectingModules[i2].subSystemBuildings[i4].type == "CommandShip")
                                                                    {
                                                                        shipCount++;
                                                                        Vector3 newPos = colPos;
                                                                        newPos.Normalize();
                                                                        // Command ships are spaced 70,000 apart, moving
                                                                        // toward the origin, starting at colPos.
                                                                        newPos *= (70000 * (shipCount - 1));
                                                                        CommandShip cC = new CommandShip();
                                                                        cC.owner = celB.owner;
                                                                        cC.currentSystem = controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(celB.subSystem)];
                                                                        cC.techLevelCC = celB.connectingModules[i2].celestialBaseLevel;
                                                                        cC.Initialize(controllerGame, controllerGame.Content, controllerGame.GraphicsDevice, colPos - newPos, new Vector3(0, 1.57075f, 0), controllerGame.FindNextNewIndex());
                                                                        cC.percentBuilt = 100;
                                                                        controllerGame.ActiveObjects.Add(cC);
                                                                        controllerGame.level1.solarSystems[controllerGame.FindSolarSystemWithIndex(celB.subSystem)].objectGrid.AddID(cC);
                                                                        cC.BuildPresetStation(celB.connectingModules[i2].subSystemBuildings, shipCount);
                                                                    }
                                                                }
                                                            }
                                                            // Leaves the owner's tech level at this module's
                                                            // base level. Unlike ZoomToBattle, no resource or
                                                            // tech reset follows here.
                                                            for (int i3 = 0; i3 < controllerGame.level1.players.Count; i3++)
                                                            {
                                                                if (controllerGame.level1.players[i3].factionName == celB.owner)
                                                                {
                                                                    controllerGame.level1.players[i3].techLevel = celB.connectingModules[i2].celestialBaseLevel;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The view switch happens for every planet, whether or
                                            // not the rebuild ran, and clears the selection, which
                                            // ends the loop.
                                            controllerGame.MainPaused = true;
                                            controllerGame.systemNotPaused = controllerGame.ActiveObjects[objectIndex].subSystem;
                                            controllerGame.level1.visibleSystem = controllerGame.ActiveObjects[objectIndex].subSystem;
                                            controllerGame.lookAtPoint = new Vector3(0, 0, 0);
                                            controllerGame.cameraZoom = new Vector3(0, 500000, -500000);
                                            controllerGame.cameraRotation = Vector3.Zero;
                                            controllerGame.selectedObjects.Clear();
                                        }
                                    }
                                }
                            }
                        }
                        buttonPressed = false;
                    }
                }
            }
            else if (interfaceName == "BattleMenu" || interfaceName == "PlanetMenu")
            {
                // BattleMenu and PlanetMenu share these handlers. FileMenu opens 7 without a
                // buttonPressed test.
                if (buttonName == "FileMenu")
                {
                    newAction.nextScreen = 7;
                }
                // Returns from a sub-system to the system with id 1. The camera aims at the object
                // whose sub-system was on view; if several share it, the last one in ActiveObjects
                // wins, and with none the camera aims at the origin. Screen 5 is chosen even when
                // buttonPressed is false.
                if (buttonName == "BackToSolar")
                {
                    if (buttonPressed)
                    {
                        controllerGame.lookAtPoint = new Vector3(0, 0, 0);
                        for (int i = 0; i < controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controllerGame.ActiveObjects[i].hasSubSystem)
                            {
                                if (controllerGame.ActiveObjects[i].subSystem == controllerGame.level1.visibleSystem)
                                {
                                    controllerGame.lookAtPoint = controllerGame.ActiveObjects[i].position;
                                }
                            }
                        }
                        // The main map is unpaused and the selection cleared, undoing the pause
                        // set when a sub-system was entered.
                        controllerGame.level1.visibleSystem = 1;
                        controllerGame.cameraZoom = new Vector3(0, 500000, -500000);
                        controllerGame.cameraRotation = Vector3.Zero;
                        controllerGame.selectedObjects.Clear();
                        controllerGame.MainPaused = false;
                    }
                    newAction.nextScreen = 5;
                }
            }
            // Checked last for every interface, so pressing Back on player one's game pad
            // overrides any screen chosen above with 7.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                newAction.nextScreen = 7;
            }
            return newAction;
        }

        /// <summary>
        /// Tears down the current interface and clears the pending button event. The collect, wait,
        /// collect sequence lets objects with finalizers run them and then be reclaimed in the
        /// second pass.
        /// </summary>
        public void ResetController()
        {
            controllerGame.mainInterface.DeleteInterface();
            controllerGame.mainInterface.interfaceObjects.Clear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            buttonName = "NULL";
            buttonPressed = false;
        }

        /// <summary>
        /// Prepares campaignData for a battle at the current map node. It reserves every fleet unit
        /// id, snapshots the player's and enemies' units into unitsBeforeBattle, and rebuilds
        /// level1.players as neutral, player, then one entry per distinct enemy owner. It reads
        /// mapNodes[currentNode], so the map must be generated first, as the ArcadeBossRush handler
        /// does.
        /// </summary>
        public void AddBossRushPlayers()
        {
            // The campaign is marked as having a battle in progress that has not finished.
            controllerGame.campaignData.battleFinished = false;
            controllerGame.campaignData.battleActive = true;
            // BurnedIDs and IDMap are rebuilt from scratch with the ids of the player's fleet
            // units, followed by those of each enemy player at the node.
            controllerGame.BurnedIDs.Clear();
            controllerGame.IDMap.Clear();
            for (int i = 0; i < controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                controllerGame.BurnedIDs.Add(controllerGame.campaignData.campaignFleetData.fleetUnits[i].id);
                controllerGame.IDMap.Add(controllerGame.campaignData.campaignFleetData.fleetUnits[i].id);
            }
            for (int i = 0; i < controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers.Count; i++)
            {
                for (int i2 = 0; i2 < controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits.Count; i2++)
                {
                    controllerGame.BurnedIDs.Add(controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[i2].id);
                    controllerGame.IDMap.Add(controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[i2].id);
                }
            }

            controllerGame.campaignData.campaignFleetData.unitsBeforeBattle.Clear();
            // Each unit is copied with CopyObject into unitsBeforeBattle, and the live unit's
            // oldId is set to the copy's id, which links the two lists.
            for (int i = 0; i < controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                CampaignFleetUnit cFU = new CampaignFleetUnit();
                cFU = controllerGame.campaignData.campaignFleetData.fleetUnits[i].CopyObject();
                controllerGame.campaignData.campaignFleetData.fleetUnits[i].oldId = cFU.id;

                controllerGame.campaignData.campaignFleetData.unitsBeforeBattle.Add(cFU);
            }

            // The player list order is fixed: index 0 is "neutral" (empire, gray), index 1 is
            // "player" (union, with the fleet's team and color), and enemies follow.
            controllerGame.level1.players.Clear();
            PlayerData pN = new PlayerData();
            pN.factionName = "neutral";
            pN.factionType = "empire";
            pN.color = Color.Gray;
            controllerGame.level1.players.Add(pN);
            pN = new PlayerData();
            pN.factionName = "player";
            pN.factionType = "union";
            pN.team = controllerGame.campaignData.campaignFleetData.team;
            pN.color = controllerGame.campaignData.campaignFleetData.color;
            controllerGame.level1.players.Add(pN);
            // An enemy whose owner name is already in players is not added a second time.
            for (int i = 0; i < controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers.Count; i++)
            {
                bool playerMatch = false;
                for (int i2 = 0; i2 < controllerGame.level1.players.Count; i2++)
                {
                    if (controllerGame.level1.players[i2].factionName == controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].owner)
                    {
                        playerMatch = true;
                    }
                }
                if (!playerMatch)
                {
                    // A new enemy player takes the node's faction, team and color, with its ore
                    // stored as metal and its credits as credits.
                    pN = new PlayerData();
                    pN.factionName = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].owner;
                    pN.factionType = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].faction;
                    pN.team = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].team;
                    pN.color = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].color;
                    pN.metal = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].ore;
                    pN.credits = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].credits;
                    controllerGame.level1.players.Add(pN);
                }
                else
                {
                    pN.metal += controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].ore;
                    pN.credits += controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].credits;
                }

                // Enemy snapshots are taken for every enemy entry, including entries whose owner
                // was already in players.
                controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].unitsBeforeBattle.Clear();
                for (int i2 = 0; i2 < controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits.Count; i2++)
                {
                    CampaignFleetUnit cFU = new CampaignFleetUnit();
                    cFU = controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[i2].CopyObject();
                    controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[i2].oldId = cFU.id;

                    controllerGame.campaignData.campaignMapData.mapNodes[controllerGame.campaignData.currentNode].enemyPlayers[i].unitsBeforeBattle.Add(cFU);
                }
            }
        }

        /// <summary>
        /// Builds the boss-rush starting fleet and node map in campaignData. It resets credits to
        /// 1000, creates the flagship record from flagshipsList[0], adds 30 fleet units and gives
        /// each a new campaign unit id. It then seeds the map, adds the default characters if the
        /// list is empty, and creates inNumNodes nodes ordered left to right. inNumNodes must be at
        /// least 1, because node 0 is indexed at the end.
        /// </summary>
        public void GenerateBossRushMap(int Sw, int Sh, int inNumNodes, bool inUseSeed, int inSeed)
        {
            controllerGame.campaignData.campaignFleetData.credits = 1000;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Clear();
            controllerGame.campaignData.activeSaveFile = false;
            controllerGame.currentFlagshipIndex = 0;
            CampaignFleetUnit cFU = new CampaignFleetUnit();
            cFU.type = "flagship";
            cFU.flagshipType = "Flagship 1";
            // flagshipType ends as the type of flagshipsList[0], since currentFlagshipIndex was
            // set to 0 above; health is that flagship's maxHealth.
            cFU.flagshipType = controllerGame.flagshipsList[controllerGame.currentFlagshipIndex].type;
            cFU.currentHealth = controllerGame.flagshipsList[controllerGame.currentFlagshipIndex].maxHealth;
            // The flagship is stored on its own and is not in fleetUnits, so the id loop below
            // does not touch it.
            controllerGame.campaignData.campaignFleetData.flagship = cFU;
            cFU = new CampaignFleetUnit();
            // The command ship carries one preset building, an "SCruiserShipyard".
            cFU.type = "CommandShip";
            cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
            cFU.selectionObjects = new List<CampaignFleetUnit>();
            SubSystemBuilding sSB = new SubSystemBuilding();
            sSB.type = "SCruiserShipyard";
            cFU.subSystemBuildings.Add(sSB);
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);

            // Flagship modules follow. Each gets its node positions, full health from
            // LookupUnitTypeInfo and the module flags. Positions are written as values times 10;
            // for example, (-1600 * 10, 0, 2550 * 10) is (-16,000, 0, 25,500).
            UnitTypeInfo uTI = controllerGame.LookupUnitTypeInfo("FFighterShipyard1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FFighterShipyard1";
            // The fighter shipyard module takes two node positions; every other module here takes
            // one.
            cFU.moduleNodePositions.Add(new Vector3(-1600 * 10, 0, 2550 * 10));
            cFU.moduleNodePositions.Add(new Vector3(-700 * 10, 0, 2550 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = false;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            uTI = controllerGame.LookupUnitTypeInfo("FRefinery1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FRefinery1";
            cFU.moduleNodePositions.Add(new Vector3(200 * 10, 0, 2550 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = false;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            uTI = controllerGame.LookupUnitTypeInfo("FSpeedBoost1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FSpeedBoost1";
            cFU.moduleNodePositions.Add(new Vector3(-1600 * 10, 0, -2550 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = false;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            uTI = controllerGame.LookupUnitTypeInfo("FShieldBoost1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FShieldBoost1";
            cFU.moduleNodePositions.Add(new Vector3(200 * 10, 0, -2550 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = false;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            // Four weapon modules follow with isWeaponModule true: two shotguns and two plasma
            // modules, at heights 15,750, 17,000, 18,000 and 19,000 on Y.
            uTI = controllerGame.LookupUnitTypeInfo("FWShotgun1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FWShotgun1";
            cFU.moduleNodePositions.Add(new Vector3(-1550 * 10, 1575 * 10, 0 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = true;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            uTI = controllerGame.LookupUnitTypeInfo("FWShotgun1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FWShotgun1";
            cFU.moduleNodePositions.Add(new Vector3(-650 * 10, 1700 * 10, 0 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = true;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            uTI = controllerGame.LookupUnitTypeInfo("FWPlasma1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FWPlasma1";
            cFU.moduleNodePositions.Add(new Vector3(250 * 10, 1800 * 10, 0 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = true;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            uTI = controllerGame.LookupUnitTypeInfo("FWPlasma1");
            cFU = new CampaignFleetUnit();
            cFU.type = "FWPlasma1";
            cFU.moduleNodePositions.Add(new Vector3(1150 * 10, 1900 * 10, 0 * 10));
            cFU.currentHealth = uTI.maxHealth;
            cFU.isFlagshipModule = true;
            cFU.isWeaponModule = true;
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            // Escort groups: 2 artillery cruisers, 2 assault cruisers, 3 fighter groups, 3 heavy
            // fighter groups, 4 advanced fighter groups, then 2 each of three frigate groups. All
            // are at full health with empty selectionObjects lists.
            for (int i = 0; i < 2; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "uArtilleryCruiser";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            for (int i = 0; i < 2; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "uAssaultCruiser";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            for (int i = 0; i < 3; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "UFighterGroup";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            for (int i = 0; i < 3; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "UHeavyFighterGroup";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            for (int i = 0; i < 4; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "UAdvancedFighterGroup1";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            for (int i = 0; i < 2; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "frigate3GroupU";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            for (int i = 0; i < 2; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "frigate1GroupU";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            for (int i = 0; i < 2; i++)
            {
                cFU = new CampaignFleetUnit();
                cFU.type = "frigate4GroupU";
                cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
                cFU.selectionObjects = new List<CampaignFleetUnit>();
                controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);
            }
            // One uCruiser with frontRotationOffset PiOver2 and twelve finished upgrades, one for
            // each node index 0 to 11. The upgradeType sequence is 4, 7, then 2, 3, 1, 3 repeated,
            // ending on 2, 3.
            cFU = new CampaignFleetUnit();
            cFU.type = "uCruiser1";
            cFU.currentHealth = controllerGame.LookupUnitTypeInfo(cFU.type).maxHealth;
            cFU.selectionObjects = new List<CampaignFleetUnit>();
            cFU.frontRotationOffset = MathHelper.PiOver2;
            CampaignUnitUpgrade cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 4;
            cUU.nodeIndex = 0;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 7;
            cUU.nodeIndex = 1;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 2;
            cUU.nodeIndex = 2;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 3;
            cUU.nodeIndex = 3;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 1;
            cUU.nodeIndex = 4;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 3;
            cUU.nodeIndex = 5;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 2;
            cUU.nodeIndex = 6;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 3;
            cUU.nodeIndex = 7;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 1;
            cUU.nodeIndex = 8;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 3;
            cUU.nodeIndex = 9;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 2;
            cUU.nodeIndex = 10;
            cFU.unitUpgrades.Add(cUU);
            cUU = new CampaignUnitUpgrade();
            cUU.percentDone = 100;
            cUU.upgradeType = 3;
            cUU.nodeIndex = 11;
            cFU.unitUpgrades.Add(cUU);
            controllerGame.campaignData.campaignFleetData.fleetUnits.Add(cFU);

            // Ids are assigned after all 30 units exist, in list order, from
            // NextNewCampaignUnitID; the command ship gets the first one.
            for (int i = 0; i < controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                controllerGame.campaignData.campaignFleetData.fleetUnits[i].id = controllerGame.NextNewCampaignUnitID();
            }

            // Node 0 is appended to visitedNodes. The list is not cleared here, but the boss-rush
            // start passes in a new CampaignData.
            controllerGame.campaignData.campaignMapData.totalNodes = inNumNodes;
            controllerGame.campaignData.activeSaveFile = true;
            controllerGame.campaignData.campaignMapData.visitedNodes.Add(0);
            // A fixed seed replaces the random one only when inUseSeed is true. The seed is stored
            // in campaignData, and node i is initialised with baseSeed + i.
            int baseSeed = controllerGame.RandomSeed();
            if (inUseSeed) { baseSeed = inSeed; }
            controllerGame.campaignData.randomSeed = baseSeed;

            // Slots 0 to 8 have fixed positions in a unit square, with X from 0.1 to 0.85. For
            // counts above 9, no branch matches and nodePos keeps slot 8's point, so extra nodes
            // repeat it. Boss rush asks for one node, placed at (0.1, 0.5).
            Vector2 nodePos = new Vector2(0, 0);
            List<Vector2> nodePositions = new List<Vector2>();
            for (int i = 0; i < inNumNodes; i++)
            {
                bool closeToStart = false;
                if (i == 0)
                {
                    nodePos.X = 0.1f;
                    nodePos.Y = 0.5f;
                }
                if (i == 1)
                {
                    nodePos.X = 0.25f;
                    nodePos.Y = 0.5f;
                }
                if (i == 2)
                {
                    nodePos.X = 0.4f;
                    nodePos.Y = 0.25f;
                }
                if (i == 3)
                {
                    nodePos.X = 0.4f;
                    nodePos.Y = 0.75f;
                }
                if (i == 4)
                {
                    nodePos.X = 0.5f;
                    nodePos.Y = 0.5f;
                }
                if (i == 5)
                {
                    nodePos.X = 0.6f;
                    nodePos.Y = 0.25f;
                }
                if (i == 6)
                {
                    nodePos.X = 0.6f;
                    nodePos.Y = 0.75f;
                }
                if (i == 7)
                {
                    nodePos.X = 0.7f;
                    nodePos.Y = 0.5f;
                }
                if (i == 8)
                {
                    nodePos.X = 0.85f;
                    nodePos.Y = 0.5f;
                }
                if (closeToStart == false)
                {
                    nodePositions.Add(new Vector2(nodePos.X, nodePos.Y));
                }
            }
            CampaignCharacter nCC;
            // The seven default characters, all starting at relationship 0, are added only when
            // the list is empty, so repeated calls do not add them twice.
            if (controllerGame.campaignData.characters.Count == 0)
            {
                nCC = new CampaignCharacter();
                nCC.name = "fire hawks";
                nCC.description = "fighter specialist";
                nCC.imagePath = "TI\\Pirate1Small";
                nCC.relationship = 0;
                controllerGame.campaignData.characters.Add(nCC);
                nCC = new CampaignCharacter();
                nCC.name = "corsair's bastion";
                nCC.description = "defensive specialist";
                nCC.imagePath = "TI\\Pirate2Small";
                nCC.relationship = 0;
                controllerGame.campaignData.characters.Add(nCC);
                nCC = new CampaignCharacter();
                nCC.name = "wreckers league";
                nCC.description = "salvaging specialist";
                nCC.imagePath = "TI\\Pirate3Small";
                nCC.relationship = 0;
                controllerGame.campaignData.characters.Add(nCC);
                nCC = new CampaignCharacter();
                nCC.name = "alpha exiles";
                nCC.description = "energy mine specialist";
                nCC.imagePath = "TI\\Pirate4Small";
                nCC.relationship = 0;
                controllerGame.campaignData.characters.Add(nCC);

                nCC = new CampaignCharacter();
                nCC.name = "robotic mining corp";
                nCC.description = "mining and production specialist";
                nCC.imagePath = "TI\\Corp1Small";
                nCC.relationship = 0;
                controllerGame.campaignData.characters.Add(nCC);
                nCC = new CampaignCharacter();
                nCC.name = "shipyard corp";
                nCC.description = "shipyard production specialist";
                nCC.imagePath = "TI\\Corp2Small";
                nCC.relationship = 0;
                controllerGame.campaignData.characters.Add(nCC);
                nCC = new CampaignCharacter();
                nCC.name = "tech corp";
                nCC.description = "high tech specialist";
                nCC.imagePath = "TI\\Corp3Small";
                nCC.relationship = 0;
                controllerGame.campaignData.characters.Add(nCC);
            }

            // Nodes are created by repeatedly taking the leftmost remaining position, so node
            // indices run left to right. The scan goes from the end and replaces only on a
            // strictly smaller X, so of two equal X values the later one in the list comes first.
            // For example, of (0.4, 0.25) and (0.4, 0.75), the node at 0.75 gets the lower index.
            int curPos = 0;
            controllerGame.campaignData.campaignMapData.mapNodes.Clear();

            while (nodePositions.Count > 0)
            {
                int leftIndex = -1;
                float leftX = -1f;
                for (int i = nodePositions.Count - 1; i >= 0; i--)
                {
                    if (leftIndex == -1 || nodePositions[i].X < leftX)
                    {
                        leftIndex = i;
                        leftX = nodePositions[i].X;
                    }
                }
                if (leftIndex != -1)
                {
                    CampaignNodeData cND = new CampaignNodeData();
                    cND.index = curPos;
                    cND.position = nodePositions[leftIndex];
                    // Each node is initialised with its own seed, baseSeed + curPos, and with
                    // levelTypeString2, which holds the selected boss in the boss-rush flow.
                    cND.InitCampaignNode(controllerGame, baseSeed + curPos, true, null, false, controllerGame.levelTypeString2, false);
                    controllerGame.campaignData.campaignMapData.mapNodes.Add(cND);
                    nodePositions.RemoveAt(leftIndex);
                    curPos++;
                }
            }
            // Node 0 is marked visited and the map lines are cleared; inNumNodes must be at least
            // 1 for this index to exist.
            controllerGame.campaignData.campaignMapData.mapNodes[0].visited = true;
            controllerGame.campaignData.campaignMapData.mapLines.Clear();
        }
    }
}
