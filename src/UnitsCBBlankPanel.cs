/*
 * Builds a selection panel for a blank celestial base (typeOfObject "CBBlank") and keeps it in
 * step with the game's current selection. Init assembles a tree under one root panel: a "Subsystem
 * Base" title, a scroll area, a "Base Effects" box, and a strip of four upgrade portrait buttons.
 * Each button comes from InitUpgradePortrait, which also builds a hover panel showing the
 * upgrade's name, its Influence Point cost and two effect lines. Each call to Update reads
 * controller.controllerGame's selection and decides whether the panel shows. It then picks one
 * selected base and copies its build progress and queue into named child panels, refunding
 * resources when a queued item is clicked away. DrawUnitsPanel separately tallies special
 * abilities in the selection and forces a fixed set of named children hidden or shown.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Panel for a selected CBBlank building. Init builds the child tree once. Update re-derives
    /// everything selection-related on each call, so the only selection state kept between calls is
    /// selectedProductionBuilding.
    /// </summary>
    public class UnitsCBBlankPanel : InterfaceObject
    {
        public InterfaceObject menuBottomBackgroundLeft = new InterfaceObject();

        public List<InterfaceObject> productionButtonList = new List<InterfaceObject>();

        InterfaceButton CBLevel2Button = new InterfaceButton();
        InterfaceButton CBLevel3Button = new InterfaceButton();

        InterfacePanel level1Panel = new InterfacePanel();
        InterfacePanel level2Panel = new InterfacePanel();
        InterfacePanel level3Panel = new InterfacePanel();

        /// <summary>
        /// Update restyles these cover panels' text colours and the two arrow panels' alpha
        /// according to the selected base's celestialBaseLevel.
        /// </summary>
        InterfacePanel level1Cover = new InterfacePanel();
        InterfacePanel level2Cover = new InterfacePanel();
        InterfacePanel level3Cover = new InterfacePanel();

        InterfacePanel arrowPanel12 = new InterfacePanel();
        InterfacePanel arrowPanel23 = new InterfacePanel();

        /// <summary>
        /// Reset to null at the start of every Update and then set to the selected CBBlank building
        /// with the highest progressBarPercent, so it stays null whenever no such building is
        /// selected.
        /// </summary>
        public GameObject selectedProductionBuilding = new GameObject();

        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The children below take this panel, panel1 or another child as their parent. Their
            // offset and size arguments are relative to that parent, so 0, 0, 1, 1 covers it
            // entirely.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfacePanel panel1 = new InterfacePanel();
            // panel1 is the root of everything Init builds. It is attached to this panel's own
            // interfaceObjects only at the very end, after all its children are in place.
            panel1.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            panel1.visible = true;
            panel1.alpha = 1;

            InterfacePanel titlePanel = new InterfacePanel();
            // The title takes the left half of panel1's top fifth, in centred font type 1.
            titlePanel.Init("Game", "subBaseTitle", content, GraphicsDevice, Sw, Sh, 0f, 0f, .5f, .2, "MM\\MenuPanel3", panel1, currentController);
            titlePanel.visible = true;
            titlePanel.alpha = 1;
            titlePanel.hasText = true;
            titlePanel.fontSize = 1f;
            titlePanel.textCentered = true;
            titlePanel.textCenteredVert = true;

            titlePanel.objectText = "Subsystem Base";
            titlePanel.fontType = 1;
            panel1.interfaceObjects.Add(titlePanel);

            // scrollItemHeight is set both before and after Init, so the final item height is .2
            // whatever Init does with it. The panel fills the left column below the title.
            InterfaceScrollPanel scrollPortraitPanel = new InterfaceScrollPanel();
            scrollPortraitPanel.arrowScale = .05f;
            scrollPortraitPanel.scrollItemHeight = .2f;
            scrollPortraitPanel.Init("Game", "subBaseScrollPanel", content, GraphicsDevice, Sw, Sh, .035, .2, .465, .8, "MM\\BlankPanel", panel1, currentController);
            scrollPortraitPanel.visible = true;
            scrollPortraitPanel.scrollItemHeight = .2f;
            scrollPortraitPanel.fillWithoutScrollBar = true;
            panel1.interfaceObjects.Add(scrollPortraitPanel);

            // Right half of panel1's top 37%. It holds a "Base Effects" heading over its upper 54%
            // and a smaller left-aligned details text below it, which starts as "-None".
            InterfacePanel globalInfoPanel = new InterfacePanel();
            globalInfoPanel.Init("Game", "globalInfoPanel", content, GraphicsDevice, Sw, Sh, .5f, 0f, .5f, .37, "MM\\MenuPanel3", panel1, currentController);
            globalInfoPanel.visible = true;

            InterfacePanel globalInfoTitlePanel = new InterfacePanel();
            globalInfoTitlePanel.Init("Game", "globalInfoTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1f, .54, "MM\\MenuPanel3", globalInfoPanel, currentController);
            globalInfoTitlePanel.visible = true;
            globalInfoTitlePanel.alpha = 1;
            globalInfoTitlePanel.hasText = true;
            globalInfoTitlePanel.fontSize = 1f;
            globalInfoTitlePanel.textCentered = true;
            globalInfoTitlePanel.textCenteredVert = true;
            globalInfoTitlePanel.objectText = "Base Effects";
            globalInfoTitlePanel.fontType = 1;
            globalInfoPanel.interfaceObjects.Add(globalInfoTitlePanel);

            InterfacePanel globalInfoPanelDetails = new InterfacePanel();
            globalInfoPanelDetails.Init("Game", "globalInfoDetails", content, GraphicsDevice, Sw, Sh, .05, .54, .95, .46, "MM\\BlankPanel", globalInfoPanel, currentController);
            globalInfoPanelDetails.visible = true;
            globalInfoPanelDetails.alpha = 1f;
            globalInfoPanelDetails.hasText = true;
            globalInfoPanelDetails.fontSize = .75f;
            globalInfoPanelDetails.textCentered = false;
            globalInfoPanelDetails.textCenteredVert = true;
            globalInfoPanelDetails.objectText = "-None";
            globalInfoPanelDetails.fontType = 2;
            globalInfoPanel.interfaceObjects.Add(globalInfoPanelDetails);

            panel1.interfaceObjects.Add(globalInfoPanel);

            // Portrait strip below the info box. The four buttons sit at horizontal offsets 0,
            // .25, .5 and .75, each .25 wide, so together they span the strip's full width.
            InterfacePanel productionPortraitsPanel = new InterfacePanel();
            productionPortraitsPanel.Init("Game", "baseUpgradePanel", content, GraphicsDevice, Sw, Sh, .035, .37, .965, .63, "MM\\MenuPanel3ExtraWide", panel1, currentController);
            productionPortraitsPanel.visible = true;
            productionPortraitsPanel.alpha = 1;

            // The cost is passed as the string "250" and is only joined into the hover text;
            // nothing here parses it or charges it.
            InitUpgradePortrait("Game", "UpgradeToFortress", content, GraphicsDevice, Sw, Sh, 0, 0, .25f, 1, "UnitP\\CBaseFPortrait", this, currentController, productionPortraitsPanel,
                "Upgrade to Fortress Base", "-Provides a defensive base during battles", " ", "250");

            InitUpgradePortrait("Game", "UpgradeToShipyard", content, GraphicsDevice, Sw, Sh, .25f, 0, .25f, 1, "UnitP\\CBaseSPortrait", this, currentController, productionPortraitsPanel,
                "Upgrade to Shipyard Base", "-Allows production of new fleets", "-Provides a shipyard base during battles", "250");

            InitUpgradePortrait("Game", "UpgradeToTrade", content, GraphicsDevice, Sw, Sh, .5f, 0, .25f, 1, "UnitP\\CBaseTPortrait", this, currentController, productionPortraitsPanel,
                "Upgrade to Trade Base", "-Sends trade fleets to other trade bases", "-Provides a base during battles and increases starting resources", "250");

            InitUpgradePortrait("Game", "UpgradeToResearch", content, GraphicsDevice, Sw, Sh, .75f, 0, .25f, 1, "UnitP\\CBaseRPortrait", this, currentController, productionPortraitsPanel,
                "Upgrade to Research Base", "-Increases maximum tech level by 1", "-Provides a base during battles and increases starting tech level", "250");

            panel1.interfaceObjects.Add(productionPortraitsPanel);

            interfaceObjects.Add(panel1);
        }

        /// <summary>
        /// Builds one upgrade button inside unitDescriptionBackground, together with its hover
        /// panel. The hover panel is parented to this panel and stored in this panel's list rather
        /// than inside the portrait strip.
        /// </summary>
        public void InitUpgradePortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH,
            string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription,
            string mouseOverDescription2, string inCost)
        {


            InterfaceUnitButton thisButton = new InterfaceUnitButton();
            InterfacePanel tempPanel = new InterfacePanel();
            InterfacePanel tempPanelDetails = new InterfacePanel();

            thisButton = new InterfaceUnitButton();
            thisButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, unitDescriptionBackground, currentController);
            thisButton.InitButton("UnitP\\PortraitButtonDown", content);
            thisButton.visible = true;

            // With this panel as its parent, the -.25 vertical offset and width of 2 place the
            // hover strip above this panel and wider than it, tinted dark red.
            thisButton.mouseOverInfo = new InterfacePanel();
            thisButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 2, .25f, "MM\\WhiteBar", this, currentController);
            // The hover panel starts hidden.
            thisButton.mouseOverInfo.visible = false;
            thisButton.mouseOverInfo.objectColor = new Color(.6f, .1f, .1f);
            // A dark backing that fills the whole hover strip. It is added before the text panels,
            // so it comes first in mouseOverInfo's list.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", thisButton.mouseOverInfo, currentController);
            tempPanel.visible = true;

            thisButton.mouseOverInfo.interfaceObjects.Add(tempPanel);

            // Four text panels follow. The name sits at .15 across and the cost at .45 on the same
            // row, both in gold. The two descriptions sit side by side on the lower half, at .05
            // and .4, in smaller font type 2. Each fontSize *= scales whatever size Init assigned.
            tempPanelDetails = new InterfacePanel();
            tempPanelDetails.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .15, 0, .75f, 1.1, "MM\\BlankPanel", thisButton.mouseOverInfo, currentController);
            tempPanelDetails.visible = true;
            tempPanelDetails.hasText = true;
            tempPanelDetails.fontSize *= .975f;
            tempPanelDetails.objectText = unitFullName;
            tempPanelDetails.textCentered = false;
            tempPanelDetails.textColor = new Color(237, 217, 127);
            thisButton.mouseOverInfo.interfaceObjects.Add(tempPanelDetails);

            tempPanelDetails = new InterfacePanel();
            tempPanelDetails.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .45, 0, .25f, 1.1, "MM\\BlankPanel", thisButton.mouseOverInfo, currentController);
            tempPanelDetails.visible = true;
            tempPanelDetails.hasText = true;
            tempPanelDetails.fontSize *= .975f;
            // For example, inCost "250" gives "250 Influence Points".
            tempPanelDetails.objectText = inCost + " Influence Points";
            tempPanelDetails.textCentered = false;
            tempPanelDetails.textColor = new Color(237, 217, 127);
            thisButton.mouseOverInfo.interfaceObjects.Add(tempPanelDetails);

            tempPanelDetails = new InterfacePanel();
            tempPanelDetails.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .05, .5, .4, .7, "MM\\BlankPanel", thisButton.mouseOverInfo, currentController);
            tempPanelDetails.visible = true;
            tempPanelDetails.hasText = true;
            tempPanelDetails.fontSize *= .75f;
            tempPanelDetails.objectText = mouseOverDescription;
            tempPanelDetails.textCentered = false;
            tempPanelDetails.fontType = 2;

            thisButton.mouseOverInfo.interfaceObjects.Add(tempPanelDetails);

            tempPanelDetails = new InterfacePanel();
            tempPanelDetails.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .4, .5, .4, .7, "MM\\BlankPanel", thisButton.mouseOverInfo, currentController);
            tempPanelDetails.visible = true;
            tempPanelDetails.hasText = true;
            tempPanelDetails.fontSize *= .75f;
            tempPanelDetails.objectText = mouseOverDescription2;
            tempPanelDetails.textCentered = false;
            tempPanelDetails.fontType = 2;

            thisButton.mouseOverInfo.interfaceObjects.Add(tempPanelDetails);

            // The hover panel is listed here on this panel, not on the button. As a result, the
            // button's own children hold only the number overlay below.
            interfaceObjects.Add(thisButton.mouseOverInfo);


            // A "unitNumber" overlay covering the button's lower-right quarter, whose text starts
            // as a single space.
            tempPanelDetails = new InterfacePanel();
            tempPanelDetails.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, .5f, .5f, .5f, .5f, "MM\\BlankPanel", thisButton, currentController);
            tempPanelDetails.visible = true;
            tempPanelDetails.hasText = true;
            tempPanelDetails.fontSize *= 1f;
            tempPanelDetails.objectText = " ";
            tempPanelDetails.textCentered = true;
            tempPanelDetails.textCenteredVert = true;

            thisButton.interfaceObjects.Add(tempPanelDetails);

            // The button is added to the strip only after its children are attached.
            unitDescriptionBackground.interfaceObjects.Add(thisButton);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            // Adds nothing to the base behaviour; all input handling is left to InterfaceObject.
            base.Interact(mX, mY, mL, mR);
        }



        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // All three flags and the selected building are recomputed from scratch on every call.
            bool shipyardSelected = false;
            selectedProductionBuilding = null;
            bool productionBuildingSelected = false;

            // Visibility starts true. It is switched off below by any existing selected object
            // that is not a CBBlank building, or when no CBBlank building is selected at all.
            // Example: selecting one CBBlank base plus one other unit hides the panel, yet
            // productionBuildingSelected is still true, so the queue handling further down still
            // runs.
            visible = true;

            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // FindObjectWithIndex maps a selection entry to a position in ActiveObjects. A
                // result of -1 means no match, and such entries are skipped entirely: they neither
                // hide the panel nor count as a base.
                if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                {
                    string selectedType = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].typeOfObject;
  
                    if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].isBuilding == true &&
                        selectedType == "CBBlank")
                    {
                        productionBuildingSelected = true;
                        // The first match seeds the choice. A later match replaces it only if its
                        // progressBarPercent is strictly higher, so ties keep the earlier one.
                        // Example: bases at 0.3 then 0.6 pick the second; 0.6 then 0.6 keep the
                        // first.
                        if (selectedProductionBuilding == null)
                        {
                            selectedProductionBuilding = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                        }
                        if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                        {
                            selectedProductionBuilding = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                        }
                    }
                    else
                    {
                        visible = false;
                    }
                    // shipyardSelected becomes true only if this panel has a direct child named
                    // "productionCommands" and some existing selected object has typeOfObject
                    // "CBShipyard". The loop over children only checks that such a child exists.
                    for (int j = 0; j < interfaceObjects.Count; j++)
                    {

                        if (interfaceObjects[j].name == "productionCommands")
                        {
                            if (selectedType == "CBShipyard")
                            {
                                shipyardSelected = true;
                            }
                        }
                    }

                }
            }
            if (productionBuildingSelected == false)
            {
                visible = false;
            }

            if (productionBuildingSelected == true)
            {

                // Levels 1, 2 and 3 all receive the same colours (gold, grey, dark grey) and arrow
                // alphas (.75 and .25). Any other level leaves the previous styling unchanged.
                if (selectedProductionBuilding.celestialBaseLevel == 1)
                {
                    this.level1Cover.textColor = new Color(237, 217, 127);
                    this.level2Cover.textColor = new Color(127, 127, 127);
                    this.level3Cover.textColor = new Color(64, 64, 64);

                    this.arrowPanel12.alpha = .75f;
                    this.arrowPanel23.alpha = .25f;
                }
                if (selectedProductionBuilding.celestialBaseLevel == 2)
                {
                    this.level1Cover.textColor = new Color(237, 217, 127);
                    this.level2Cover.textColor = new Color(127, 127, 127);
                    this.level3Cover.textColor = new Color(64, 64, 64);

                    this.arrowPanel12.alpha = .75f;
                    this.arrowPanel23.alpha = .25f;
                }
                if (selectedProductionBuilding.celestialBaseLevel == 3)
                {
                    this.level1Cover.textColor = new Color(237, 217, 127);
                    this.level2Cover.textColor = new Color(127, 127, 127);
                    this.level3Cover.textColor = new Color(64, 64, 64);

                    this.arrowPanel12.alpha = .75f;
                    this.arrowPanel23.alpha = .25f;
                }


                // Names are matched only against direct children of this panel; panels with these
                // names nested deeper are not found.
                for (int i = 0; i < interfaceObjects.Count; i++)
                {

                    if (interfaceObjects[i].name == "unitProgressBarPanel")
                    {
                        // Copies the chosen base's progressBarPercent unchanged into the progress
                        // bar panel.
                        interfaceObjects[i].percentDone = selectedProductionBuilding.progressBarPercent;
                    }

                    if (interfaceObjects[i].name == "unitQueuePanel")
                    {
                        // Each child of the queue panel acts as a slot. Slot j shows queue entry
                        // j, or the string "null" when the queue has fewer than j+1 entries.
                        // Entries beyond the last slot are not shown.
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            if (selectedProductionBuilding.buildingQueue.Count > j)
                            {
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = selectedProductionBuilding.buildingQueue[j].objectType;
                                // Every slot that receives an entry must be an
                                // InterfaceQueuePortrait; any other type makes this cast throw
                                // InvalidCastException.
                                InterfaceQueuePortrait thisPortrait = (InterfaceQueuePortrait)interfaceObjects[i].interfaceObjects[j];
                                // A portrait still marked pressed while the left button is no
                                // longer down counts as a release, and that cancels queue entry j.
                                if (thisPortrait.pressed == true && mL == false)
                                {
                                    for (int k = 0; k < controller.controllerGame.level1.players.Count; k++)
                                    {
                                        // The refund goes to every player whose factionName equals
                                        // the base's owner. It returns the amount already spent,
                                        // initial minus remaining. Example: initialCostCredits 100
                                        // and remainingCostCreditsInt 40 give +60 credits. Ore is
                                        // refunded the same way into metal.
                                        if (controller.controllerGame.level1.players[k].factionName == selectedProductionBuilding.owner)
                                        {
                                            controller.controllerGame.level1.players[k].credits += selectedProductionBuilding.buildingQueue[j].initialCostCredits - selectedProductionBuilding.buildingQueue[j].remainingCostCreditsInt;
                                            controller.controllerGame.level1.players[k].metal += selectedProductionBuilding.buildingQueue[j].initialCostOre - selectedProductionBuilding.buildingQueue[j].remainingCostOreInt;
                                        }
                                    }
                                    // Later entries shift down one index. All slots are rewritten
                                    // from the shortened queue on the next Update.
                                    selectedProductionBuilding.buildingQueue.RemoveAt(j);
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

            // Runs even when the panel is hidden and whether or not a CBBlank is selected: any
            // "productionCommands" child simply follows shipyardSelected.
            for (int k = 0; k < interfaceObjects.Count; k++)
            {
                if (interfaceObjects[k].name == "productionCommands")
                {
                    if (shipyardSelected)
                    {
                        interfaceObjects[k].visible = true;
                    }
                    else
                    {
                        interfaceObjects[k].visible = false;
                    }

                }

            }



            // Calls the base update only after this frame's visibility flags and values are all
            // set.
            base.Update(mX, mY, mL, mR);
        }




        /// <summary>
        /// Builds specialList with one UnitsPanelTypeData per special type found among the existing
        /// selected objects, each holding a count. It then forces a fixed set of named direct
        /// children hidden or shown.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {


            List<UnitsPanelTypeData> specialList = new List<UnitsPanelTypeData>();
            // Example: A has hasCharge, B has both flags and C has neither, giving "Charge" num 2
            // and "deploy" num 1. An object can be counted under both types, and the type strings
            // must match exactly, including case.
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int currentIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (currentIndex != -1)
                {
                    if (game.ActiveObjects[currentIndex].hasCharge == true)
                    {
                        bool typeExist = false;
                        for (int j = 0; j < specialList.Count; j++)
                        {
                            if (specialList[j].type == "Charge")
                            {
                                typeExist = true;
                                specialList[j].num += 1;
                            }
                        }
                        if (typeExist == false)
                        {
                            UnitsPanelTypeData thisData = new UnitsPanelTypeData();
                            thisData.type = "Charge";
                            thisData.num = 1;

                            specialList.Add(thisData);
                        }
                    }
                    if (game.ActiveObjects[currentIndex].hasDeploy == true)
                    {
                        bool typeExist = false;
                        for (int j = 0; j < specialList.Count; j++)
                        {
                            if (specialList[j].type == "deploy")
                            {
                                typeExist = true;
                                specialList[j].num += 1;
                            }
                        }
                        if (typeExist == false)
                        {
                            UnitsPanelTypeData thisData = new UnitsPanelTypeData();
                            thisData.type = "deploy";
                            thisData.num = 1;

                            specialList.Add(thisData);
                        }
                    }
                }
            }

            // Runs whatever the counts are. Children named "Charge" or "deploy" are always hidden
            // here, and the listed background, description, health and energy children are always
            // shown, matched by exact name among direct children only.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "Charge" || interfaceObjects[i].name == "deploy")
                {
                    interfaceObjects[i].visible = false;
                }

                if (interfaceObjects[i].name == "unitsBackground" || interfaceObjects[i].name == "healthBarPanelBackground" || interfaceObjects[i].name == "unitDescription" || interfaceObjects[i].name == "unitDescriptionBackground" ||
                    interfaceObjects[i].name == "healthBarPanel" || interfaceObjects[i].name == "currentHealthPanel" || interfaceObjects[i].name == "energyBarPanelBackground" || interfaceObjects[i].name == "energyBarPanel" ||
                    interfaceObjects[i].name == "currentEnergyPanel")
                {
                    interfaceObjects[i].visible = true;
                }
            }

        }
    }
}
