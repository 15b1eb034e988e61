/*
 * Shows the modules of the player's flagship in the star system being viewed as a grid of buttons
 * with hover boxes. A pressed ability module arms the ground-target cursor. The panel also tracks
 * the production building picked from the current selection, and the Charge and deploy counters.
 * Init builds every button and its child panels once and must run first, since Update indexes the
 * hover boxes made there. Each frame Update clears all buttons, refills them from the flagship's
 * module list, handles presses, and updates queue portraits. DrawUnitsPanel then uses the building
 * Update picked to position and draw queued units and counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

using EmpyreanFrontier;


namespace EmpyreanFrontier
{
    /// <summary>
    /// A unit panel that fills a fixed 24-slot grid of module buttons and also handles the
    /// production queue for the selection.
    /// </summary>
    public class UnitsFlagshipPanel : InterfaceObject
    {
        /// <summary>
        /// Holds the 24 buttons in creation order: column by column, top to bottom. So a button's
        /// index is column * 8 + row, and index 9 is column 1, row 1.
        /// </summary>
        public List<InterfaceUnitButton> moduleButtonList = new List<InterfaceUnitButton>();
        /// <summary>
        /// Update sets this to the selected production building with the highest
        /// progressBarPercent, or to null when there is none. Until the first Update it is a fresh
        /// GameObject. DrawUnitsPanel reads whatever the latest Update left here.
        /// </summary>
        public GameObject selectedProductionBuilding = new GameObject();
       
        /// <summary>
        /// Builds every child object once: 24 module buttons, each with two full-size border panels
        /// and a hidden hover box holding a title and a description line.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            // Lets right clicks pass through the panel; each child below sets the same flag.
            allowsRightClickThrough = true;

            // This first panel is never used; the loop replaces it with a new panel before each
            // use.
            InterfacePanel currentBorderPanel = new InterfacePanel();

            // i is the column (3) and j is the row (8), giving 24 buttons.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    InterfaceUnitButton moduleButton = new InterfaceUnitButton();
                    // For i = 1, j = 2 the name is "flagshipR2C1", with offsets (0.3333, 0.25).
                    // Each button is sized 0.3358 by 0.13, a bit more than the 0.3333 by 0.125
                    // step, so neighbouring buttons overlap slightly.
                    moduleButton.Init("Game", "flagshipR" + j.ToString() + "C" + i.ToString(), content, GraphicsDevice, Sw, Sh, ((double)i) * 0.3333, ((double)j) * 0.125, 0.3358, 0.13, "HexP\\hexFAbility1Up", this, currentController);
                    moduleButton.InitButton("MM\\WhiteBar", content);
                    moduleButton.hasButtonDownSpriteAlpha = true;
                    moduleButton.buttonSpriteAlpha = 0.25f;
                    moduleButton.reducedActiveScale = 0.85f;
                    moduleButton.visible = true;
                    // The value -1 marks an empty slot. Update resets every button to -1 each
                    // frame and shows only buttons holding a real module id.
                    moduleButton.objectDataID = -1;
                    moduleButton.allowsRightClickThrough = true;
                    // Each button goes into interfaceObjects, the child list the base class works
                    // with, and into moduleButtonList for indexed access by slot.
                    interfaceObjects.Add(moduleButton);
                    moduleButtonList.Add(moduleButton);

                    // The coloured frame is named "fModuleColorBox" so Update can find it by name
                    // and recolour it per module type. The olive colour set here lasts only until
                    // the slot is first filled.
                    currentBorderPanel = new InterfacePanel();
                    currentBorderPanel.usesBorders = true;
                    currentBorderPanel.borderPercentOfSW = 0.0075f;
                    currentBorderPanel.borderFolder = "B2W";
                    // Offsets 0,0 and size 1,1 make the frame cover the whole button it is
                    // parented to.
                    currentBorderPanel.Init("Game", "fModuleColorBox", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", moduleButton, currentController);
                    currentBorderPanel.visible = true;
                    currentBorderPanel.alpha = 1.0f;
                    currentBorderPanel.allowsRightClickThrough = true;
                    currentBorderPanel.objectColor = new Color(127, 127, 0);
                    moduleButton.interfaceObjects.Add(currentBorderPanel);

                    // A second border panel, also covering the whole button, is added after the
                    // colour box, so it comes second in the button's child list.
                    currentBorderPanel = new InterfacePanel();
                    currentBorderPanel.usesBorders = true;
                    currentBorderPanel.borderPercentOfSW = 0.005f;
                    currentBorderPanel.borderFolder = "B2";
                    currentBorderPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", moduleButton, currentController);
                    currentBorderPanel.visible = true;
                    currentBorderPanel.alpha = 1.0f;
                    currentBorderPanel.allowsRightClickThrough = true;
                    moduleButton.interfaceObjects.Add(currentBorderPanel);
                }
            }

            // A second pass over the finished list gives every button a hover box.
            int typeI = 0;
            InterfacePanel currentTextInfoBox;
            while (typeI < moduleButtonList.Count)
            {
                moduleButtonList[typeI].mouseOverInfo = new InterfacePanel();
                moduleButtonList[typeI].mouseOverInfo.usesBorders = true;
                moduleButtonList[typeI].mouseOverInfo.borderPercentOfSW = 0.003f;
                moduleButtonList[typeI].mouseOverInfo.borderFolder = "B2W";
                moduleButtonList[typeI].mouseOverInfo.objectColor = new Color(200 , 200, 200);
                // An offset of -3.0 with a width of 3.0 makes the box three button widths wide,
                // ending where the button begins, at the button's height.
                moduleButtonList[typeI].mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, -3.0, 0.0, 3.0, 1.0, "MM\\MenuPanel3Dark", moduleButtonList[typeI], currentController);

                // The box starts hidden; only its own children are set visible here.
                moduleButtonList[typeI].mouseOverInfo.visible = false;

                currentTextInfoBox = new InterfacePanel();
                // The title child is found by the name "fButtonTitle". Update replaces the
                // placeholder text with the module's realName.
                currentTextInfoBox.Init("Game", "fButtonTitle", content, GraphicsDevice, Sw, Sh, 0.15, 0.0, 0.75, 1.1, "MM\\BlankPanel", moduleButtonList[typeI].mouseOverInfo, currentController);
                currentTextInfoBox.visible = true;
                currentTextInfoBox.hasText = true;
                // Scales whatever font size Init assigned, here to 97.5 percent.
                currentTextInfoBox.fontSize *= 0.975f;
                currentTextInfoBox.objectText = "test";
                currentTextInfoBox.textCentered = false;
                currentTextInfoBox.textColor = new Color(237, 217, 127, 255);
                moduleButtonList[typeI].mouseOverInfo.interfaceObjects.Add(currentTextInfoBox);

                currentTextInfoBox = new InterfacePanel();
                // The description sits from halfway down the box, and Update finds it by the name
                // "fButtonDescription" to write the module's shortDescription into it.
                currentTextInfoBox.Init("Game", "fButtonDescription", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", moduleButtonList[typeI].mouseOverInfo, currentController);

                currentTextInfoBox.visible = true;
                currentTextInfoBox.hasText = true;
                currentTextInfoBox.fontSize *= 0.75f;
                currentTextInfoBox.objectText = "test2";
                currentTextInfoBox.textCentered = false;
                currentTextInfoBox.fontType = 2;
                moduleButtonList[typeI].mouseOverInfo.interfaceObjects.Add(currentTextInfoBox);

                // The hover box is parented to the button through Init but is also listed among
                // this panel's own children, after all 24 buttons.
                interfaceObjects.Add(moduleButtonList[typeI].mouseOverInfo);

                typeI++;
            }

        }

        /// <summary>
        /// Adds nothing to the base class's handling of mouse input.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Runs each frame. It picks the production building from the selection, rebuilds the grid
        /// from the player's flagship in the viewed system, and applies button presses. It then
        /// updates the queue portraits, including refunds for cancelled entries, and finally hands
        /// off to the base update.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            bool containsProductionBuilding = false;
            this.selectedProductionBuilding = null;
            // The panel starts each frame hidden and becomes visible only if a player flagship is
            // found in the visible system.
            visible = false;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // A result of -1 means the selected id is no longer in ActiveObjects, so that
                // entry is skipped.
                if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                {
                    string typeOfObject = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].typeOfObject;

                    if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].isBuilding)
                    {
                        // Only buildings whose type is one of these names count as production
                        // buildings.
                        if (typeOfObject == "fighterShipyard" || typeOfObject == "refinery" || typeOfObject == "frigateShipyard" || typeOfObject == "cruiserShipyard" || typeOfObject == "colonyStation" || typeOfObject == "SCruiserShipyard" || typeOfObject == "SRefinery" || typeOfObject == "SFighterShipyard" || typeOfObject == "SFrigateShipyard" || typeOfObject == "SColonyStation" || typeOfObject == "FFighterShipyard1" || typeOfObject == "FFrigateShipyard1") //HARDCODED IN
                        {
                            containsProductionBuilding = true;

                            // The first matching building is taken; a later one replaces it only
                            // with strictly higher progress. With selected shipyards at 0.2 and
                            // then 0.7, the 0.7 one wins; on a tie the earlier one in selection
                            // order stays.
                            if (selectedProductionBuilding == null)
                            {
                                this.selectedProductionBuilding = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                            }

                            if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                            {
                                this.selectedProductionBuilding = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                            }
                        }
                    }
                }
            }

            // All slots are cleared before refilling, so a module that has left the flagship
            // leaves no stale button behind.
            for (int k = 0; k < moduleButtonList.Count; k++)
            {
                moduleButtonList[k].visible = false;
                moduleButtonList[k].objectDataID = -1;
            }

            for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
            {
                // Only objects with type "flagship" and owner "player" are considered.
                if (controller.controllerGame.ActiveObjects[i].typeOfObject == "flagship" && controller.controllerGame.ActiveObjects[i].owner == "player")
                {
                    bool isVisible = false;
                    // A flagship with no currentSystem is never treated as visible.
                    if (controller.controllerGame.ActiveObjects[i].currentSystem != null)
                    {
                        if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == controller.controllerGame.level1.visibleSystem)
                        {
                            isVisible = true;
                        }
                    }

                    if (isVisible)
                    {
                        visible = true;
                        // This cast requires every object typed "flagship" to be a Flagship
                        // instance.
                        Flagship controllingFlagship = (Flagship)controller.controllerGame.ActiveObjects[i];

                        // Filling starts at the last slot (23) and moves toward 0. Each matching
                        // flagship restarts at 23, so a later one in ActiveObjects writes over the
                        // slots an earlier one filled.
                        int moduleButtonListIndex = moduleButtonList.Count - 1;

                        // Buttons are hidden and their objectDataID reset above, so only slots
                        // filled on this frame are shown again by the loop below.
                        for (int j = 0; j < controllingFlagship.shipBuildingModules.Count; j++)
                        {
                            bool ignoreDisplay = false;
                            // FArmor1 and weapon modules get no button and use up no slot.
                            if (controllingFlagship.shipBuildingModules[j].typeOfObject == "FArmor1" || controllingFlagship.shipBuildingModules[j].isWeapon)
                            {
                                ignoreDisplay = true;
                            }

                            // Because the index only counts down, the lower bound is checked. A
                            // flagship with more shown modules than free slots has the extra
                            // modules left undisplayed.
                            if (!ignoreDisplay && moduleButtonListIndex >= 0)
                            {
                                UnitTypeInfo moduleTypeInfo = controller.controllerGame.LookupUnitTypeInfo(controllingFlagship.shipBuildingModules[j].typeOfObject);
                                // The texture is replaced only when its file name differs, so a
                                // slot showing the same module type keeps its current texture.
                                if (moduleButtonList[moduleButtonListIndex].textureFileName != moduleTypeInfo.profileFileUp)
                                {
                                    moduleButtonList[moduleButtonListIndex].ReplaceBackgroundTexture(moduleTypeInfo.profileFileUp);
                                }
                                // The module's id is stored so a later press can select that exact
                                // module, and so the final loop shows this button.
                                moduleButtonList[moduleButtonListIndex].objectDataID = controllingFlagship.shipBuildingModules[j].id;

                                // The hover box's text children are matched by name, not by
                                // position.
                                for (int o = 0; o < moduleButtonList[moduleButtonListIndex].mouseOverInfo.interfaceObjects.Count; o++)
                                {
                                    if (moduleButtonList[moduleButtonListIndex].mouseOverInfo.interfaceObjects[o].name == "fButtonTitle")
                                    {
                                        moduleButtonList[moduleButtonListIndex].mouseOverInfo.interfaceObjects[o].objectText = moduleTypeInfo.realName;
                                    }
                                    if (moduleButtonList[moduleButtonListIndex].mouseOverInfo.interfaceObjects[o].name == "fButtonDescription")
                                    {
                                        moduleButtonList[moduleButtonListIndex].mouseOverInfo.interfaceObjects[o].objectText = moduleTypeInfo.shortDescription;
                                    }
                                }

                                for (int o = 0; o < moduleButtonList[moduleButtonListIndex].interfaceObjects.Count; o++)
                                {
                                    if (moduleButtonList[moduleButtonListIndex].interfaceObjects[o].name == "fModuleColorBox")
                                    {
                                        // The branches are tested in order and the first match
                                        // sets the colour: cyan for the two shipyard modules,
                                        // yellow for boosts and abilities, red, orange for the
                                        // listed gun and bay types, and grey otherwise. A type
                                        // named in two branches takes the earlier one's colour.
                                        if (controllingFlagship.shipBuildingModules[j].typeOfObject == "FFighterShipyard1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FFrigateShipyard1")
                                        {
                                            moduleButtonList[moduleButtonListIndex].interfaceObjects[o].objectColor = new Color(0, 255, 255);
                                        }
                                        else if (controllingFlagship.shipBuildingModules[j].typeOfObject == "FSpeedBoost1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FShieldBoost1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FClusterMissile1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FDamageBoost1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FArmorBoost1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FAbility1")
                                        {
                                            moduleButtonList[moduleButtonListIndex].interfaceObjects[o].objectColor = new Color(255, 255, 0);
                                        }
                                        else if (controllingFlagship.shipBuildingModules[j].typeOfObject == "FClusterMissile1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FDamageDebuff1")
                                        {
                                            moduleButtonList[moduleButtonListIndex].interfaceObjects[o].objectColor = new Color(255, 0, 0);
                                        }
                                        else if (controllingFlagship.shipBuildingModules[j].typeOfObject == "FLaserGrid1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FPlasmaGun1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FArtillery1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FShredder1" || controllingFlagship.shipBuildingModules[j].typeOfObject == "FFighterBay1")
                                        {
                                            moduleButtonList[moduleButtonListIndex].interfaceObjects[o].objectColor = new Color(255, 128, 0);
                                        }
                                        else
                                        {
                                            moduleButtonList[moduleButtonListIndex].interfaceObjects[o].objectColor = new Color(128, 128, 128);
                                        }
                                            moduleButtonList[moduleButtonListIndex].interfaceObjects[o].visible = true;
                                    }
                                }
                            }
                            
                            // The slot index drops only after a shown module, so skipped modules
                            // leave no gaps.
                            if (!ignoreDisplay)
                            {
                                moduleButtonListIndex--;
                            }

                            // Slots 8 and 16, the top row of columns 1 and 2, are jumped over.
                            // Filling runs 23 down to 17, then 15 to 9, then 7 to 0, giving 22
                            // usable slots. When a decrement lands on 16 it becomes 15 at once.
                            if (moduleButtonListIndex == 8 || moduleButtonListIndex == 16)
                            {
                                moduleButtonListIndex--;
                            }
                        }
                    }
                }
            }

            // A button is shown only if it holds a module id. Any button still at the -1 set
            // above stays hidden.
            for (int i = 0; i < moduleButtonList.Count; i++)
            {
                if (moduleButtonList[i].objectDataID != -1)
                {
                    moduleButtonList[i].visible = true;
                    // A press replaces the whole selection with this one module.
                    if (moduleButtonList[i].pressed)
                    {
                        controller.controllerGame.selectedObjects.Clear();
                        controller.controllerGame.selectedObjects.Add(moduleButtonList[i].objectDataID);
                        // The module is looked up again by id; if it has gone from ActiveObjects,
                        // only the selection change happens.
                        int moduleIndex = controller.controllerGame.FindObjectWithIndex(moduleButtonList[i].objectDataID);
                        if (moduleIndex != -1)
                        {
                            // This cast requires every object stored in a module slot to be a
                            // ShipBuildingModule.
                            ShipBuildingModule currentButtonModule = (ShipBuildingModule)controller.controllerGame.ActiveObjects[moduleIndex];

                            // Only these ability types can arm targeting, and only while
                            // superWeaponToldToFire is false.
                            if ((currentButtonModule.typeOfObject == "FShieldBoost1" || currentButtonModule.typeOfObject == "FSpeedBoost1" || currentButtonModule.typeOfObject == "FDamageBoost1" || currentButtonModule.typeOfObject == "FArmorBoost1" || currentButtonModule.typeOfObject== "FDamageDebuff1" || currentButtonModule.typeOfObject== "FAbility1") && !currentButtonModule.superWeaponToldToFire)
                            {
                                // Arming also needs an owning command ship with at least
                                // abilityModuleEnergyCost energy, and targeting not already armed,
                                // so pressing again while armed does nothing.
                                if (currentButtonModule.ownerCommandShip != null && currentButtonModule.ownerCommandShip.currentEnergy >= currentButtonModule.abilityModuleEnergyCost && !currentButtonModule.groundTargetActivated)
                                {
                                    currentButtonModule.groundTargetActivated = true;
                                    if (currentButtonModule.typeOfObject == "FShieldBoost1" || currentButtonModule.typeOfObject == "FSpeedBoost1" || currentButtonModule.typeOfObject == "FDamageBoost1" || currentButtonModule.typeOfObject == "FArmorBoost1" || currentButtonModule.typeOfObject == "FDamageDebuff1" || currentButtonModule.typeOfObject == "FAbility1")
                                    {
                                        // The shared ground-target cursor switches to the
                                        // target-circle model at size 100.00001.
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>("M\\microwaveTargetCircle");
                                        controller.controllerGame.groundTargetCursor.size = 100.00001f;
                                    }
                                }
                            }

                           
                        }
                    }
                }
                else
                {
                    // Buttons with no module id stay hidden.
                    moduleButtonList[i].visible = false;
                }
            }

            // This flag is set only when a building was picked, so selectedProductionBuilding is
            // not null inside this block.
            if (containsProductionBuilding)
            {
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "unitProgressBarPanel")
                    {
                        // Any child named "unitProgressBarPanel" shows the picked building's
                        // progress.
                        interfaceObjects[i].percentDone = this.selectedProductionBuilding.progressBarPercent;
                    }

                    if (interfaceObjects[i].name == "unitQueuePanel")
                    {
                        // Each child of the queue panel is one portrait slot. Slot j shows queue
                        // entry j when it exists, and otherwise gets the text "null" as its
                        // portrait name.
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            if (this.selectedProductionBuilding.buildingQueue.Count > j)
                            {
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = this.selectedProductionBuilding.buildingQueue[j].objectType;

                                InterfaceQueuePortrait currentPortrait = (InterfaceQueuePortrait)(interfaceObjects[i].interfaceObjects[j]);
                                // A portrait counts as clicked when it is pressed while the left
                                // button is not held.
                                if (currentPortrait.pressed && !mL)
                                {
                                    for (int buildingI = 0; buildingI < controller.controllerGame.level1.players.Count; buildingI++)
                                    {
                                        if (controller.controllerGame.level1.players[buildingI].factionName == this.selectedProductionBuilding.owner)
                                        {
                                            // The owning faction gets back what it has already
                                            // paid. For example, an entry with initialCostCredits
                                            // 100 and remainingCostCreditsInt 40 returns 60
                                            // credits, and ore is refunded the same way into
                                            // metal.
                                            controller.controllerGame.level1.players[buildingI].credits += this.selectedProductionBuilding.buildingQueue[j].initialCostCredits - this.selectedProductionBuilding.buildingQueue[j].remainingCostCreditsInt;
                                            controller.controllerGame.level1.players[buildingI].metal += this.selectedProductionBuilding.buildingQueue[j].initialCostOre - this.selectedProductionBuilding.buildingQueue[j].remainingCostOreInt;
                                        }
                                    }

                                    // The refunded entry is taken out of the building's queue.
                                    this.selectedProductionBuilding.buildingQueue.RemoveAt(j);
                                }
                            }
                            else
                            {
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = "null";
                            }
                        }
                    }
                }
            }

            // Any "productionCommands" child shows or hides with the panel itself.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "productionCommands")
                {
                    interfaceObjects[i].visible = visible;
                }
            }

            // The base update runs last, after every visibility flag and id for this frame has
            // been set.
            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Draws the parts of the units panel that depend on the selection. It counts selected
        /// objects that can charge or deploy, shows a fixed set of named children, and draws a
        /// child for each queued unit over its queue portrait slot. It then lays out the Charge and
        /// deploy counters.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // Holds one entry per ability type, with a count of selected objects that have it.
            List<UnitsPanelTypeData> typeUnitPanelData = new List<UnitsPanelTypeData>();
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int currentIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (currentIndex != -1)
                {
                    // One object with both hasCharge and hasDeploy counts toward both entries.
                    if (game.ActiveObjects[currentIndex].hasCharge)
                    {
                        bool canAdd = false;
                        // canAdd becomes true when an entry already exists; that entry's count
                        // goes up and no new one is added.
                        for (int j = 0; j < typeUnitPanelData.Count; j++)
                        {
                            if (typeUnitPanelData[j].type == "Charge")
                            {
                                canAdd = true;
                                typeUnitPanelData[j].num++;
                            }
                        }

                        if (!canAdd)
                        {
                            UnitsPanelTypeData newUnitTypePanelData = new UnitsPanelTypeData();
                            newUnitTypePanelData.type = "Charge";
                            newUnitTypePanelData.num = 1;
                            typeUnitPanelData.Add(newUnitTypePanelData);

                        }
                    }

                    if (game.ActiveObjects[currentIndex].hasDeploy)
                    {
                        bool canAdd = false;
                        for (int j = 0; j < typeUnitPanelData.Count; j++)
                        {
                            if (typeUnitPanelData[j].type == "deploy")
                            {
                                canAdd = true;
                                typeUnitPanelData[j].num++;
                            }
                        }

                        if (!canAdd)
                        {
                            UnitsPanelTypeData newUnitTypePanelData = new UnitsPanelTypeData();
                            newUnitTypePanelData.type = "deploy";
                            newUnitTypePanelData.num = 1;
                            typeUnitPanelData.Add(newUnitTypePanelData);

                        }
                    }
                }
            }

            // The Charge and deploy children are hidden first and shown again below only when the
            // selection has that ability.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "Charge" || interfaceObjects[i].name == "deploy")
                {
                    interfaceObjects[i].visible = false;
                }

                // These named children are made visible every time this method runs.
                if (interfaceObjects[i].name == "unitsBackground" || interfaceObjects[i].name == "healthBarPanelBackground" || interfaceObjects[i].name == "unitDescription" || interfaceObjects[i].name == "unitDescriptionBackground" || interfaceObjects[i].name == "healthBarPanel" || interfaceObjects[i].name == "currentHealthPanel" || interfaceObjects[i].name == "energyBarPanelBackground" || interfaceObjects[i].name == "energyBarPanel" || interfaceObjects[i].name == "currentEnergyPanel")
                {

                    interfaceObjects[i].visible = true;
                }                
            }

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                // Uses the building picked by the latest Update; when that is null, nothing is
                // drawn for the queue.
                if (interfaceObjects[i].name == "unitQueuePanel" && this.selectedProductionBuilding != null)
                {
                    for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                    {
                        // Only slots that have a queue entry behind them are handled.
                        if (this.selectedProductionBuilding.buildingQueue.Count > j)
                        {
                            for (int k = 0; k < interfaceObjects.Count; k++)
                            {
                                // A child whose name equals the queued objectType is the picture
                                // for that unit type.
                                if (this.selectedProductionBuilding.buildingQueue[j].objectType == interfaceObjects[k].name)
                                {
                                    // The queued-unit child takes the portrait slot's position and
                                    // size, so it is drawn on top of that slot.
                                    interfaceObjects[k].percentOffset.X = interfaceObjects[i].interfaceObjects[j].percentOffset.X;
                                    interfaceObjects[k].percentOffset.Y = interfaceObjects[i].interfaceObjects[j].percentOffset.Y;
                                    interfaceObjects[k].percentDimensions.X = interfaceObjects[i].interfaceObjects[j].percentDimensions.X;
                                    interfaceObjects[k].percentDimensions.Y = interfaceObjects[i].interfaceObjects[j].percentDimensions.Y;
                                    interfaceObjects[k].posNeedsUpdate = true;

                                    // This is always true here, so pixel geometry is recomputed at
                                    // once instead of waiting for a later pass.
                                    if (interfaceObjects[k].posNeedsUpdate)
                                    {

                                        interfaceObjects[k].pixelDimensions = interfaceObjects[k].GetParentPixelDimensions();
                                        interfaceObjects[k].pixelOffset = interfaceObjects[k].GetParentPixelOffset();

                                        for (int w = 0; w < interfaceObjects[k].interfaceObjects.Count; w++)
                                        {
                                            interfaceObjects[k].interfaceObjects[w].posNeedsUpdate = true;
                                            // The children's geometry is rebuilt as well, since it
                                            // depends on their parent's new position.
                                            interfaceObjects[k].interfaceObjects[w].pixelDimensions = interfaceObjects[k].interfaceObjects[w].GetParentPixelDimensions();
                                            interfaceObjects[k].interfaceObjects[w].pixelOffset = interfaceObjects[k].interfaceObjects[w].GetParentPixelOffset();
                                        }

                                        // Bounds are set from the new pixel offset and size; for
                                        // example, offset (10, 20) with size (50, 40) gives
                                        // corners (10, 20) and (60, 60).
                                        interfaceObjects[k].upperLeft.X = interfaceObjects[k].pixelOffset.X;
                                        interfaceObjects[k].upperLeft.Y = interfaceObjects[k].pixelOffset.Y;
                                        interfaceObjects[k].lowerRight.X = interfaceObjects[k].pixelOffset.X + interfaceObjects[k].pixelDimensions.X;
                                        interfaceObjects[k].lowerRight.Y = interfaceObjects[k].pixelOffset.Y + interfaceObjects[k].pixelDimensions.Y;
                                        interfaceObjects[k].posNeedsUpdate = false;
                                    }

                                    // The child is made visible only for this draw call and hidden
                                    // again. It therefore shows only while this panel is visible,
                                    // and only at the slot it was last moved to.
                                    if (this.visible)
                                    {
                                        interfaceObjects[k].visible = true;
                                        interfaceObjects[k].Draw();
                                        interfaceObjects[k].visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Entry i sits at x = i/5 and takes a fifth of the width at full height. With both
            // entries present, the first found (say Charge) starts at 0 and the second at 0.2.
            // Order follows which type the selection meets first.
            for (int i = 0; i < typeUnitPanelData.Count; i++)
            {
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (typeUnitPanelData[i].type == interfaceObjects[j].name)
                    {
                        interfaceObjects[j].visible = true;
                        if (typeUnitPanelData.Count == 1)
                        {
                            interfaceObjects[j].percentOffset.X = ((float)i) * (1.0f/5.0f);
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = (1.0f/5.0f);
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }
                        else
                        {
                            interfaceObjects[j].percentOffset.X = ((float)i) * (1.0f / 5.0f);
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = (1.0f / 5.0f);
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }

                        for (int w = 0; w < interfaceObjects[j].interfaceObjects.Count; w++)
                        {
                            // A child named "unitNumber" shows how many selected objects have this
                            // ability.
                            if (interfaceObjects[j].interfaceObjects[w].name == "unitNumber")
                            {
                                interfaceObjects[j].interfaceObjects[w].objectText = typeUnitPanelData[i].num.ToString();
                            }
                        }
                    }
                }
            }
        }
    }
}
