/*
 * Builds and runs the bottom panel for selected command outposts. Init lays out backgrounds, a
 * vertical power strip with a tooltip, and a production progress bar. InitProductionPanel and
 * InitProductionButton add unit buttons with tooltips and a count label. Update picks the selected
 * outpost with the most progress, hides the panel unless only outposts are selected, feeds the
 * progress bar and queue portraits, and refunds a queue entry when its portrait is released.
 * DrawUnitsPanel maps power surplus onto both bars, writes queue counts and draws buttons at their
 * queue slots. Children are found again by name string, so creation names must match those
 * lookups.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.IO.Compression;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public class UnitsCOPanel : InterfaceObject
    {
        public InterfaceObject menuBottomBackgroundLeft = new InterfaceObject();
        /// <summary>
        /// Shows the chosen outpost's own generated power minus its needed power, mapped around 0.5
        /// by DrawUnitsPanel.
        /// </summary>
        public InterfaceProgressBar powerBar;
        /// <summary>
        /// Shows the same mapping as powerBar, but adds the surplusPower of the faction named
        /// "player" to the outpost's own balance.
        /// </summary>
        public InterfaceProgressBar surplusPowerBar;
        /// <summary>
        /// Update sets this to null at the start of every frame and then to the selected outpost
        /// with the highest progressBarPercent. DrawUnitsPanel skips its power and queue sections
        /// while it is null.
        /// </summary>
        public CommandOutpost selectedProductionBuilding = new CommandOutpost();

        public InterfaceTabPanel buildingTabPanel;

        public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
            double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {

            // Runs before any child below is created with this panel as its parent.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            // Full-size dark backing, placed first in this panel's list.
            InterfacePanel moneyBackgroundPanel = new InterfacePanel();
            moneyBackgroundPanel.Init("Game", "panelBackground", content, GraphicsDevice, Sw, Sh,
                0, 0, 1, 1, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            moneyBackgroundPanel.visible = true;
            moneyBackgroundPanel.alpha = 1;
            this.interfaceObjects.Add(moneyBackgroundPanel);

            // Inset panel whose name "unitsBackground" is one of those that DrawUnitsPanel sets
            // visible on each draw.
            InterfacePanel menuBottomBackground = new InterfacePanel();
            menuBottomBackground.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh,
                0.0333, 0.02, 0.9667, 0.96, "MM\\MenuPanel3ExtraWide", this, currentController);
            menuBottomBackground.visible = true;
            this.interfaceObjects.Add(menuBottomBackground);

            // Fills menuBottomBackground, but it is attached to that panel only at the end of
            // Init, after its own children are added.
            InterfacePanel unitProductionBackground = new InterfacePanel();
            unitProductionBackground.Init("Game", "unitProductionBackground", content, GraphicsDevice, Sw, Sh,
                0, 0, 1, 1, "MM\\MenuPanel3ExtraWide", menuBottomBackground, currentController);
            unitProductionBackground.visible = true;

            // Left strip 7.5% wide and full height, the same rectangle used by both power bars. It
            // carries no text and serves as the holder of the power tooltip.
            InterfaceUnitButton powerBarBackground = new InterfaceUnitButton();
            powerBarBackground.Init("Game", "powerBarPanelBackground", content, GraphicsDevice, Sw, Sh,
                0, 0, 0.075, 1, "MM\\MenuPanel2", unitProductionBackground, currentController);
            powerBarBackground.visible = true;
            powerBarBackground.hasText = false;

            // The tooltip sits above the strip (offset -0.25, height 0.25) at the strip's width.
            // Its parent is this panel, but it is stored in unitProductionBackground's list.
            powerBarBackground.mouseOverInfo = new InterfaceUnitInfoPanel();
            powerBarBackground.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25, 1, .25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            powerBarBackground.mouseOverInfo.visible = false;
            powerBarBackground.mouseOverInfo.activationUnitType = "CommandOutpost";

            // First tooltip line is the fixed label "Power". The second line, below, starts as a
            // single space.
            InterfaceUnitInfoPanel mouseOverName = new InterfaceUnitInfoPanel();
            mouseOverName.Init("Game", "neededPowerPanelOutpost", content, GraphicsDevice, Sw, Sh,
                .05, 0, .75, 1.1, "MM\\BlankPanel", powerBarBackground.mouseOverInfo, currentController);
            mouseOverName.visible = true;
            mouseOverName.hasText = true;
            mouseOverName.fontSize *= .95f;
            mouseOverName.objectText = "Power";
            mouseOverName.textCentered = false;
            powerBarBackground.mouseOverInfo.interfaceObjects.Add(mouseOverName);

            mouseOverName = new InterfaceUnitInfoPanel();
            mouseOverName.Init("Game", "currentPowerPanelOutpost", content, GraphicsDevice, Sw, Sh,
                .05, .5, .9, .7, "MM\\BlankPanel", powerBarBackground.mouseOverInfo, currentController);
            mouseOverName.visible = true;
            mouseOverName.hasText = true;
            mouseOverName.fontSize *= .925f;
            mouseOverName.objectText = " ";
            mouseOverName.textCentered = false;
            powerBarBackground.mouseOverInfo.interfaceObjects.Add(mouseOverName);
            // The tooltip is added before the backing, the bars and the strip button, so it comes
            // earlier in unitProductionBackground's list.
            unitProductionBackground.interfaceObjects.Add(powerBarBackground.mouseOverInfo);

            // Dark backing under the two bars, in the same strip rectangle.
            InterfacePanel powerBarPanel = new InterfacePanel();
            powerBarPanel.Init("Game", "PowerBarPanelWhite", content, GraphicsDevice, Sw, Sh,
                0, 0, 0.075, 1, "MM\\MenuPanel3Dark", unitProductionBackground, currentController);
            powerBarPanel.visible = true;
            unitProductionBackground.interfaceObjects.Add(powerBarPanel);

            // Vertical bar filled by DrawUnitsPanel from the faction-wide surplus. It is added
            // before powerBar, so the two bars share one rectangle in that list order.
            surplusPowerBar = new InterfaceProgressBar();
            surplusPowerBar.Init("Game", "SurplusPowerBarPanelOutpost", content, GraphicsDevice, Sw, Sh,
                0, 0, 0.075, 1, "MM\\WhiteBar", unitProductionBackground, currentController);
            surplusPowerBar.visible = true;
            surplusPowerBar.hasText = false;
            surplusPowerBar.verticalProgressBar = true;
            unitProductionBackground.interfaceObjects.Add(surplusPowerBar);

            powerBar = new InterfaceProgressBar();
            powerBar.Init("Game", "powerBarPanelOutpost", content, GraphicsDevice, Sw, Sh,
                0, 0, 0.075, 1, "MM\\WhiteBar", unitProductionBackground, currentController);
            powerBar.visible = true;
            powerBar.hasText = false;
            powerBar.verticalProgressBar = true;
            unitProductionBackground.interfaceObjects.Add(powerBar);

            // The strip button is added after both bars.
            unitProductionBackground.interfaceObjects.Add(powerBarBackground);

            // Two overlays, each half the strip's height, cover the top half (0 to 0.5) and the
            // bottom half (0.5 to 1). The seam at 0.5 matches the percentDone that DrawUnitsPanel
            // gives to zero surplus.
            InterfacePanel powerBarBackgroundOverlay = new InterfacePanel();
            powerBarBackgroundOverlay.Init("Game", "powerBarPanelBackgroundOverlay", content, GraphicsDevice, Sw, Sh,
                0, 0, 0.075, .5, "MM\\MenuPanel2", unitProductionBackground, currentController);
            powerBarBackgroundOverlay.visible = true;
            powerBarBackgroundOverlay.hasText = false;
            unitProductionBackground.interfaceObjects.Add(powerBarBackgroundOverlay);

            powerBarBackgroundOverlay = new InterfacePanel();
            powerBarBackgroundOverlay.Init("Game", "powerBarPanelBackgroundOverlay", content, GraphicsDevice, Sw, Sh,
                0, .5, 0.075, .5, "MM\\MenuPanel2", unitProductionBackground, currentController);
            powerBarBackgroundOverlay.visible = true;
            powerBarBackgroundOverlay.hasText = false;
            unitProductionBackground.interfaceObjects.Add(powerBarBackgroundOverlay);

            // Created with unitProductionBackground as parent, but stored in this panel's own
            // list, where Update searches by name.
            InterfacePanel progressBarBackPanel = new InterfacePanel();
            progressBarBackPanel.Init("Game", "progressBarBackPanel", content, GraphicsDevice, Sw, Sh,
                0.3, 0.55, 0.625, 0.25, "MM\\MenuPanel2", unitProductionBackground, currentController);
            progressBarBackPanel.visible = true;
            this.interfaceObjects.Add(progressBarBackPanel);

            // Inset inside the back panel by 0.01 horizontally and 0.005 vertically. Update finds
            // it by the name "unitProgressBarPanel" and copies the outpost's progress into it.
            InterfaceProgressBar progressBarPanel = new InterfaceProgressBar();
            progressBarPanel.Init("Game", "unitProgressBarPanel", content, GraphicsDevice, Sw, Sh,
                0.31, 0.555, 0.605, 0.24, "MM\\ProgressBar", unitProductionBackground, currentController);
            progressBarPanel.visible = true;
            this.interfaceObjects.Add(progressBarPanel);

            // Attached last, after all its children are in place.
            menuBottomBackground.interfaceObjects.Add(unitProductionBackground);

        }

        /// <summary>
        /// Builds a tooltip for a building button: a bar twice the button's width, tinted dark red,
        /// with four text cells for name, cost, time/power and description. It is stored in
        /// currentTierPanel's list rather than in currentParent's.
        /// </summary>
        public void InitBuildingButtonMouseOver(ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
            InterfaceObject currentParent, InterfaceObject currentTierPanel, InterfaceController currentController,
            string bName, string bCost, string bTimePower, string bDescription)
        {

            InterfacePanel temp = new InterfacePanel();
            InterfacePanel temp2 = new InterfacePanel();
            InterfacePanel temp3 = new InterfacePanel();
            InterfacePanel tempC = new InterfacePanel();
            currentParent.mouseOverInfo = new InterfacePanel();
            // Placed above the parent (offset -0.25) and hidden on creation. Its colour is set to
            // (0.6, 0.1, 0.1).
            currentParent.mouseOverInfo.Init("Game", "moduleMouseOverPanel", content, GraphicsDevice, Sw, Sh, 0, -.25, 2, .25, "MM\\WhiteBar", this, currentController);
            currentParent.mouseOverInfo.visible = false;
            currentParent.mouseOverInfo.objectColor = new Color(.6f, .1f, .1f);

            // Full-size dark backing behind the text cells.
            tempC = new InterfacePanel();
            tempC.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh,
                        0, 0, 1, 1, "MM\\MenuPanel3Dark", currentParent.mouseOverInfo, currentController);
            tempC.visible = true;
            currentParent.mouseOverInfo.interfaceObjects.Add(tempC);

            // Name cell over the left quarter, centred both ways, with gold text (237, 217, 127)
            // and a slightly larger font.
            temp = new InterfacePanel();
            temp.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh,
                        0, 0, .25, 1, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            temp.visible = true;
            temp.hasText = true;
            temp.fontSize *= 1.025f;
            temp.textCentered = true;
            temp.textCenteredVert = true;
            temp.objectText = bName;
            temp.textColor = new Color(237,217,127,255);
            currentParent.mouseOverInfo.interfaceObjects.Add(temp);

            // Cost cell from 0.22 to 0.40 of the width. The next cell holds time/power from 0.40
            // to 0.60, both in a slightly smaller font.
            temp2 = new InterfacePanel();
            temp2.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh,
                        .22, 0, .18, 1, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            temp2.visible = true;
            temp2.hasText = true;
            temp2.fontSize *= .925f;
            temp2.objectText = bCost;
            currentParent.mouseOverInfo.interfaceObjects.Add(temp2);

            temp2 = new InterfacePanel();
            temp2.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh,
                        .4, 0, .2, 1, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            temp2.visible = true;
            temp2.hasText = true;
            temp2.fontSize *= .925f;
            temp2.objectText = bTimePower;
            currentParent.mouseOverInfo.interfaceObjects.Add(temp2);

            // Description cell over the right 35% (0.65 to 1.0), centred vertically.
            temp3 = new InterfacePanel();
            temp3.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh,
                        .65, 0, .35, 1, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            temp3.visible = true;
            temp3.hasText = true;
            temp3.fontSize *= .925f;
            temp3.objectText = bDescription;
            temp3.textCenteredVert = true;
            currentParent.mouseOverInfo.interfaceObjects.Add(temp3);
            
            // Stored in the tier panel's list, not under currentParent.
            currentTierPanel.interfaceObjects.Add(currentParent.mouseOverInfo);
        }

        /// <summary>
        /// Puts a title band above unitDescriptionBackground (offset -0.18, 0.15 tall) with an
        /// enlarged, centred unitFullName, then adds the production buttons that match that name.
        /// </summary>
        public void InitProductionPanel(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
            double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController,
            InterfaceObject unitDescriptionBackground, string unitFullName)
        {
            ///Production Items
            InterfacePanel unitFullNamePanel = new InterfacePanel();
            unitFullNamePanel.Init("Game", "unitFullName", content, GraphicsDevice, Sw, Sh,
                    .025, -0.18, .95, .15, "MM\\BlankPanel", unitDescriptionBackground, currentController);
            unitFullNamePanel.visible = true;
            unitFullNamePanel.objectText = unitFullName;
            unitFullNamePanel.fontSize *= 1.075f;
            unitFullNamePanel.hasText = true;
            unitFullNamePanel.textCentered = true;
            unitFullNamePanel.textCenteredVert = true;
            unitDescriptionBackground.interfaceObjects.Add(unitFullNamePanel);

            // Only "Fighter Shipyard" adds buttons; any other name gets just the title. The two
            // buttons sit side by side in the top half, each a third of the width. Their names
            // equal the queue objectType strings counted in DrawUnitsPanel. The listed 4000 ore
            // and 5000 credits match UFighterGroup's valueMetal and valueCredits.
            if (unitFullName == "Fighter Shipyard")
            {
                InitProductionButton("Game", "fighterGroup", content, GraphicsDevice, Sw, Sh,
                        0, 0,
                        .3333, .5, "UnitP\\FighterPortrait", this, currentController, unitDescriptionBackground, "Fighter Group", "-ore: 4000      -credits: 5000      -time: 5", " ");
                InitProductionButton("Game", "heavyFighterGroup", content, GraphicsDevice, Sw, Sh,
                        .3333, 0, .3333, .5, "UnitP\\HeavyFighterPortrait", this, currentController, unitDescriptionBackground, "Heavy Fighter Group", "-ore: 5000      -credits: 7500      -time: 10", " ");
            }
        }

        /// <summary>
        /// Creates one production button with a hover tooltip and a count label. Button and tooltip
        /// are both stored in this panel's own list, where DrawUnitsPanel looks buttons up by
        /// currentName.
        /// </summary>
        public void InitProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
            double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController,
            InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton temp = new InterfaceUnitButton();
            InterfacePanel nameTemp = new InterfacePanel();
            InterfacePanel unitTemp = new InterfacePanel();
            temp = new InterfaceUnitButton();
            // Parented to unitDescriptionBackground for layout. currentName must equal the
            // objectType used in the building queue, or DrawUnitsPanel finds no button to count or
            // draw.
            temp.Init("Game", currentName, content, GraphicsDevice, Sw, Sh,
                    percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, unitDescriptionBackground, currentController);
            // Gives the button its pressed-state image.
            temp.InitButton("UnitP\\PortraitButtonDown", content);
            temp.visible = true;
            temp.mouseOverInfo = new InterfacePanel();
            // Tooltip above the button at its width, hidden on creation.
            temp.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25, 1, .25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            temp.mouseOverInfo.visible = false;

            // First tooltip line shows the unit name. The second, lower line shows
            // mouseOverDescription in a smaller font, with fontType 2.
            nameTemp = new InterfacePanel();
            nameTemp.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh,
                        .15, 0, .75, 1.1, "MM\\BlankPanel", temp.mouseOverInfo, currentController);
            nameTemp.visible = true;
            nameTemp.hasText = true;
            nameTemp.fontSize *= .95f;
            nameTemp.objectText = unitFullName;
            nameTemp.textCentered = false;
            temp.mouseOverInfo.interfaceObjects.Add(nameTemp);

            nameTemp = new InterfacePanel();
            nameTemp.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh,
                        .05, .5, .9, .7, "MM\\BlankPanel", temp.mouseOverInfo, currentController);
            nameTemp.visible = true;
            nameTemp.hasText = true;
            nameTemp.fontSize *= .75f;
            nameTemp.objectText = mouseOverDescription;
            nameTemp.textCentered = false;
            nameTemp.fontType = 2;
            temp.mouseOverInfo.interfaceObjects.Add(nameTemp);
            // The tooltip is added to this panel's list before the button itself.
            this.interfaceObjects.Add(temp.mouseOverInfo);

            // Count label in the button's bottom-right quarter. It starts as a single space, and
            // DrawUnitsPanel sets it to the queued count or to an empty string.
            unitTemp = new InterfacePanel();
            unitTemp.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh,
                        .6, .6, .4, .4, "MM\\BlankPanel", temp, currentController);
            unitTemp.visible = true;
            unitTemp.hasText = true;
            unitTemp.fontSize *= 1.05f;
            unitTemp.objectText = " ";
            unitTemp.textCentered = true;
            temp.interfaceObjects.Add(unitTemp);

            this.interfaceObjects.Add(temp);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Chooses which selected outpost drives the panel and decides visibility. It then pushes
        /// that outpost's progress and queue into the named children and handles releases on queue
        /// portraits before the base update runs.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            selectedProductionBuilding = null;
            bool isBuildingSelectedTemp = false;
            visible = true;
            // Selection entries are resolved through FindObjectWithIndex, and any that return -1
            // are skipped.
            for (int k = 0; k < controller.controllerGame.selectedObjects.Count; k++)
            {
                int placeholder = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[k]);
                if (placeholder != -1)
                {
                    if (controller.controllerGame.ActiveObjects[placeholder].typeOfObject == "CommandOutpost")
                    {
                        isBuildingSelectedTemp = true;
                        if (selectedProductionBuilding == null)
                        {
                            // The first outpost found is taken, and later ones replace it only
                            // with strictly greater progress. For example, outposts at 0.2, 0.7
                            // and 0.7 leave the second one chosen.
                            selectedProductionBuilding = (CommandOutpost)controller.controllerGame.ActiveObjects[placeholder];
                        }
                        if (controller.controllerGame.ActiveObjects[placeholder].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                        {
                            selectedProductionBuilding = (CommandOutpost)controller.controllerGame.ActiveObjects[placeholder];
                        }
                       
                    }
                    else
                    {
                        // Any resolved object that is not an outpost hides the panel. Outposts
                        // found later do not set it back, so a mixed selection stays hidden.
                        visible = false;
                    }
                }
            }
            // Covers both an empty selection and one holding no outposts.
            if (!isBuildingSelectedTemp)
            {
                visible = false;
            }
            if (isBuildingSelectedTemp)
            {
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "unitProgressBarPanel")
                    {
                        interfaceObjects[i].percentDone = selectedProductionBuilding.progressBarPercent;
                    }
                    // Each child of unitQueuePanel is a queue slot. Slot j shows the type of queue
                    // entry j, and slots beyond the queue's length get the string "null".
                    if (interfaceObjects[i].name == "unitQueuePanel")
                    {
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            if (selectedProductionBuilding.buildingQueue.Count > j)
                            {
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = selectedProductionBuilding.buildingQueue[j].objectType;
                                InterfaceQueuePortrait tempButton = (InterfaceQueuePortrait)interfaceObjects[i].interfaceObjects[j];
                                // A release is a slot marked pressed while the left button is up.
                                // The owning faction gets back what has been spent so far, initial
                                // minus remaining. For example, 5000 initial and 2000 remaining
                                // credits returns 3000.
                                if (tempButton.pressed == true && mL == false)
                                {
                                    for (int kk = 0; kk < controller.controllerGame.level1.players.Count; kk++)
                                    {
                                        if (controller.controllerGame.level1.players[kk].factionName == selectedProductionBuilding.owner)
                                        {
                                            controller.controllerGame.level1.players[kk].credits += selectedProductionBuilding.buildingQueue[j].initialCostCredits - selectedProductionBuilding.buildingQueue[j].remainingCostCreditsInt;
                                            controller.controllerGame.level1.players[kk].metal += selectedProductionBuilding.buildingQueue[j].initialCostOre - selectedProductionBuilding.buildingQueue[j].remainingCostOreInt;
                                        }
                                    }
                                    // The queued object is flagged to be sold on the next frame
                                    // before its entry is removed. Entries after it shift down one
                                    // slot.
                                    selectedProductionBuilding.buildingQueue[j].gameObject.sellNextFrame = true;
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
            // The base update runs last, after visibility and child values are set.
            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Tallies capabilities of the current selection, maps power surplus onto both bars, and
        /// writes per-unit queue counts. It then draws each production button at every queue slot
        /// its type occupies, and lays out the capability buttons side by side.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // Holds one entry per capability type, "Charge" or "deploy", with the number of
            // selected objects that have it. An object with both flags counts toward both.
            List<UnitsPanelTypeData> typeNumData = new List<UnitsPanelTypeData>();
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int index = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (index != -1)
                {
                    if (game.ActiveObjects[index].hasCharge == true)
                    {
                        bool hasTypeTemp = false;
                        for (int j = 0; j < typeNumData.Count; j++)
                        {
                            if (typeNumData[j].type == "Charge")
                            {
                                hasTypeTemp = true;
                                typeNumData[j].num++;
                            }
                        }
                        if (!hasTypeTemp)
                        {
                            UnitsPanelTypeData tempData = new UnitsPanelTypeData();
                            tempData.type = "Charge";
                            tempData.num = 1;
                            typeNumData.Add(tempData);
                        }
                    }
                    if (game.ActiveObjects[index].hasDeploy == true)
                    {
                        bool hasTypeTemp = false;
                        for (int j = 0; j < typeNumData.Count; j++)
                        {
                            if (typeNumData[j].type == "deploy")
                            {
                                hasTypeTemp = true;
                                typeNumData[j].num++;
                            }
                        }
                        if (!hasTypeTemp)
                        {
                            UnitsPanelTypeData tempData = new UnitsPanelTypeData();
                            tempData.type = "deploy";
                            tempData.num = 1;
                            typeNumData.Add(tempData);
                        }
                    }
                }
            }
            ///
            /// Money and Productions Costs
            ///
            if (selectedProductionBuilding != null)
            {
                // Surplus here uses only the outpost's own generated and needed power.
                float surplusPower = selectedProductionBuilding.totalPowerGenerated - selectedProductionBuilding.totalPowerNeeded;
                if (surplusPower == 0)
                {
                    powerBar.percentDone = .5f;
                }
                else
                {
                    float sign = 1;
                    if (surplusPower < 0)
                    {
                        sign = -1;
                    }
                    powerBar.percentDone = .5f;
                    // The mapping is piecewise. Up to 10, the bar moves |s|/40 from 0.5, so s=8
                    // gives 0.7. From 10 to 30 it adds 0.25 plus (|s|-10)/120, so s=-22 gives
                    // 0.15. Above 30 it adds 0.25, 0.1667 and an arctangent term, which stays
                    // below about 0.0208. The pieces meet at 0.75 and 0.9167, so the bar stays
                    // within about 0.0625 to 0.9375.
                    if (Math.Abs(surplusPower) <= 10)
                    {
                        powerBar.percentDone += sign * (Math.Abs(surplusPower) / 20f / 2f);
                    }
                    else if (Math.Abs(surplusPower) <= 30)
                    {
                        powerBar.percentDone += sign * .25f;
                        powerBar.percentDone += sign * ((Math.Abs(surplusPower) - 10f) / 60f / 2f);
                    }
                    else
                    {
                        powerBar.percentDone += sign * .25f;
                        powerBar.percentDone += sign * .16666667f;
                        powerBar.percentDone += sign * (float)(Math.Atan(Math.Abs(surplusPower) - 30) / (2 * Math.PI) / 12.0);
                    }
                }

                float red = 0;
                float green = 0;
                float blue = 0;
                // A non-negative surplus keeps green full and lowers red as the bar fills; 0.7
                // gives red 0.3. A deficit keeps red full with green set to 1 - percentDone; 0.15
                // gives green 0.85.
                if (surplusPower >= 0)
                {
                    green = 1;
                    red = 1 - powerBar.percentDone;
                }
                else
                {
                    green = 1 - powerBar.percentDone;
                    red = 1;
                }
                powerBar.objectColor = new Color(red, green, blue);
            }

            if (selectedProductionBuilding != null)
            {
                // Takes the surplusPower of the player whose factionName is "player". The last
                // match wins, and the value stays 0 if there is none.
                float surplusPower = 0;
                for (int j = 0; j < game.level1.players.Count; j++)
                {
                    if (game.level1.players[j].factionName == "player")
                    {
                        surplusPower = game.level1.players[j].surplusPower;
                    }
                }
                // Total surplus is the outpost's own balance plus the faction value, fed through
                // the same piecewise mapping as powerBar.
                surplusPower = selectedProductionBuilding.totalPowerGenerated + surplusPower - selectedProductionBuilding.totalPowerNeeded;
                if (surplusPower == 0)
                {
                    surplusPowerBar.percentDone = .5f;
                }
                else
                {
                    float sign = 1;
                    if (surplusPower < 0)
                    {
                        sign = -1;
                    }
                    surplusPowerBar.percentDone = .5f;
                    if (Math.Abs(surplusPower) <= 10)
                    {
                        surplusPowerBar.percentDone += sign * (Math.Abs(surplusPower) / 20f / 2f);
                    }
                    else if (Math.Abs(surplusPower) <= 30)
                    {
                        surplusPowerBar.percentDone += sign * .25f;
                        surplusPowerBar.percentDone += sign * ((Math.Abs(surplusPower) - 10f) / 60f / 2f);
                    }
                    else
                    {
                        surplusPowerBar.percentDone += sign * .25f;
                        surplusPowerBar.percentDone += sign * .16666667f;
                        surplusPowerBar.percentDone += sign * (float)(Math.Atan(Math.Abs(surplusPower) - 30) / (2 * Math.PI) / 12.0);
                    }
                }

            float red = 0;
                float green = 0;
                float blue = 0;
                if (surplusPower >= 0)
                {
                    green = 1;
                    red = 1 - surplusPowerBar.percentDone;
                }
                else
                {
                    green = 1 - surplusPowerBar.percentDone;
                    red = 1;
                }
                // These assignments replace the computed colour, so this bar is drawn as (0, 1,
                // 1).
                red = 0;
                green = 1;
                blue = 1;
                surplusPowerBar.objectColor = new Color(red, green, blue);
            }

            // Charge and deploy buttons are hidden here and shown again below only for types
            // present in the tally. The named background and bar panels are set visible on each
            // draw.
            for (int j = 0; j < interfaceObjects.Count; j++)
            {
                if (interfaceObjects[j].name == "Charge" || interfaceObjects[j].name == "deploy")
                {
                    interfaceObjects[j].visible = false;
                }
                if (interfaceObjects[j].name == "unitsBackground" || interfaceObjects[j].name == "healthBarPanelBackground" || interfaceObjects[j].name == "unitDescription"
                    || interfaceObjects[j].name == "unitDescriptionBackground" || interfaceObjects[j].name == "healthBarPanel" || interfaceObjects[j].name == "currentHealthPanel"
                    || interfaceObjects[j].name == "energyBarPanelBackground" || interfaceObjects[j].name == "energyBarPanel" || interfaceObjects[j].name == "currentEnergyPanel")
                {
                    interfaceObjects[j].visible = true;
                }
            }

            if (selectedProductionBuilding != null)
            {
                // Counts queued "fighterGroup" entries. The count goes into that button's
                // "unitNumber" label, and a count of zero gives an empty string.
                int number = 0;
                for (int j = 0; j < selectedProductionBuilding.buildingQueue.Count; j++)
                {
                    if (selectedProductionBuilding.buildingQueue[j].objectType == "fighterGroup")
                    {
                        number++;
                    }
                }
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (interfaceObjects[j].name == "fighterGroup")
                    {
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                            {
                                if (number != 0)
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = number.ToString();
                                }
                                else
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = "";
                                }
                            }
                        }
                    }
                }
                // Same count and label update for "heavyFighterGroup".
                number = 0;
                for (int j = 0; j < selectedProductionBuilding.buildingQueue.Count; j++)
                {
                    if (selectedProductionBuilding.buildingQueue[j].objectType == "heavyFighterGroup")
                    {
                        number++;
                    }
                }
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (interfaceObjects[j].name == "heavyFighterGroup")
                    {
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                            {
                                if (number != 0)
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = number.ToString();
                                }
                                else
                                {
                                    interfaceObjects[j].interfaceObjects[k].objectText = "";
                                }
                            }
                        }
                    }
                }
            }

            // For each filled slot of unitQueuePanel, every child whose name equals that entry's
            // objectType is moved onto the slot's rectangle and drawn there.
            for (int k = 0; k < this.interfaceObjects.Count; k++)
            {
                if (this.interfaceObjects[k].name == "unitQueuePanel" && selectedProductionBuilding != null)
                {
                    for (int kk = 0; kk < this.interfaceObjects[k].interfaceObjects.Count; kk++)
                    {
                        if (selectedProductionBuilding.buildingQueue.Count > kk)
                        {
                            for (int j = 0; j < this.interfaceObjects.Count; j++)
                            {
                                if (selectedProductionBuilding.buildingQueue[kk].objectType == this.interfaceObjects[j].name)
                                {
                                    this.interfaceObjects[j].percentOffset.X = this.interfaceObjects[k].interfaceObjects[kk].percentOffset.X;
                                    this.interfaceObjects[j].percentOffset.Y = this.interfaceObjects[k].interfaceObjects[kk].percentOffset.Y;
                                    this.interfaceObjects[j].percentDimensions.X = this.interfaceObjects[k].interfaceObjects[kk].percentDimensions.X;
                                    this.interfaceObjects[j].percentDimensions.Y = this.interfaceObjects[k].interfaceObjects[kk].percentDimensions.Y;
                                    // The flag is raised so the block below always recomputes the
                                    // pixel rectangle for the button and its children, derives the
                                    // corner bounds from offset plus dimensions, and clears the
                                    // flag.
                                    this.interfaceObjects[j].posNeedsUpdate = true;
                                    if (this.interfaceObjects[j].posNeedsUpdate)
                                    {
                                        this.interfaceObjects[j].pixelDimensions = this.interfaceObjects[j].GetParentPixelDimensions();
                                        this.interfaceObjects[j].pixelOffset = this.interfaceObjects[j].GetParentPixelOffset();
                                        for (int i = 0; i < this.interfaceObjects[j].interfaceObjects.Count; i++)
                                        {
                                            this.interfaceObjects[j].interfaceObjects[i].posNeedsUpdate = true;
                                            this.interfaceObjects[j].interfaceObjects[i].pixelDimensions = this.interfaceObjects[j].interfaceObjects[i].GetParentPixelDimensions();
                                            this.interfaceObjects[j].interfaceObjects[i].pixelOffset = this.interfaceObjects[j].interfaceObjects[i].GetParentPixelOffset();
                                        }
                                        this.interfaceObjects[j].upperLeft.X = this.interfaceObjects[j].pixelOffset.X;
                                        this.interfaceObjects[j].upperLeft.Y = this.interfaceObjects[j].pixelOffset.Y;
                                        this.interfaceObjects[j].lowerRight.X = this.interfaceObjects[j].pixelOffset.X + this.interfaceObjects[j].pixelDimensions.X;
                                        this.interfaceObjects[j].lowerRight.Y = this.interfaceObjects[j].pixelOffset.Y + this.interfaceObjects[j].pixelDimensions.Y;
                                        this.interfaceObjects[j].posNeedsUpdate = false;
                                    }
                                    // Visibility is switched on only around Draw. For a queue of
                                    // fighterGroup, fighterGroup, heavyFighterGroup, the fighter
                                    // button is drawn in slots 0 and 1 and the heavy button in
                                    // slot 2. Afterwards each button keeps its last slot's
                                    // position and is left hidden.
                                    if (this.visible)
                                    {
                                        this.interfaceObjects[j].visible = true;
                                        this.interfaceObjects[j].Draw();
                                        this.interfaceObjects[j].visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
                // Each present capability button is shown at offset i * 0.2, 0.2 wide and full
                // height, and its "unitNumber" label gets the tally. For example, Charge with 3
                // then deploy with 1 puts "3" at 0 and "1" at 0.2.
                for (int i = 0; i < typeNumData.Count; i++)
                {
                    for (int k = 0; k < this.interfaceObjects.Count; k++)
                    {
                        if (typeNumData[i].type == this.interfaceObjects[k].name)
                        {
                            this.interfaceObjects[k].visible = true;
                            if (typeNumData.Count == 1)
                            {
                                this.interfaceObjects[k].percentOffset.X = i * .2f;
                                this.interfaceObjects[k].percentOffset.Y = 0;
                                this.interfaceObjects[k].percentDimensions.X = .2f;
                                this.interfaceObjects[k].percentDimensions.Y = 1;
                                this.interfaceObjects[k].posNeedsUpdate = true;
                            }
                            else
                            {
                                this.interfaceObjects[k].percentOffset.X = i * .2f;
                                this.interfaceObjects[k].percentOffset.Y = 0;
                                this.interfaceObjects[k].percentDimensions.X = .2f;
                                this.interfaceObjects[k].percentDimensions.Y = 1;
                                this.interfaceObjects[k].posNeedsUpdate = true;
                            }
                            for (int j = 0; j < this.interfaceObjects[k].interfaceObjects.Count; j++)
                            {
                                if (this.interfaceObjects[k].interfaceObjects[j].name == "unitNumber")
                                {
                                    this.interfaceObjects[k].interfaceObjects[j].objectText = typeNumData[i].num.ToString();
                                }
                            }
                        }
                    }
                }
        }
    }
}
