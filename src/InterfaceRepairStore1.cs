/*
 * Runs a fleet repair store where each unit row has a slider choosing how far past current health
 * to repair, priced in campaign ore. Init builds one Repair tab with a scrolling row list, Repair
 * All and Reset buttons and a total-cost label. Each Update reprices every row through
 * UpdateRepairSliderPositions and sums the costs into tempRepairCost. It then applies Repair All
 * or Reset and writes the total to the label. RepairShips spends that label's total from fleet ore
 * and adds the chosen health to the flagship, fleet units and their sub-objects.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceRepairStore1 : InterfaceObject
    {
        public int nodeNumber = 0;

        InterfacePanel storeTitle;
        InterfaceButton repairAll;
        InterfaceButton resetRepairs;
        /// <summary>
        /// True for a single update when the store has just been hidden or a start reset was
        /// requested; it makes the Reset branch run without a button press.
        /// </summary>
        bool repairsResetThisUpdate;
        /// <summary>
        /// Visibility seen on the previous update, used to detect the change from visible to
        /// hidden.
        /// </summary>
        bool visibleLastUpdate;
        /// <summary>
        /// When set from outside, the next Update resets every slider once and clears this flag.
        /// </summary>
        public bool resetRepairsAtStart = false;

        InterfacePanel repairCostPanel;
        /// <summary>
        /// Rows live in this panel's storagePanel. Each row's objectText is a unit type name passed
        /// to LookupUnitTypeInfo. Its child named repairCost holds the cost text, and its child
        /// named healthBack holds the health bar, slider and repair bar.
        /// </summary>
        InterfaceScrollPanel fleetRepairScroll;

        /// <summary>
        /// Running ore total of all rows' costs; Update zeroes it and UpdateRepairSliderPositions
        /// adds each row's cost to it.
        /// </summary>
        float tempRepairCost;

        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            storeTitle = new InterfacePanel();
            // Offsets and sizes are fractions of the parent: the title spans the middle 90 percent
            // of the width and the top 6 percent of the height.
            storeTitle.Init(currentInterfaceName, "storeTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.025, 0.9, 0.06, "MM\\BlankPanel", this, currentController);
            storeTitle.visible = true;
            storeTitle.hasText = true;
            storeTitle.objectText = "Store";
            storeTitle.textCentered = true;
            storeTitle.textCenteredVert = true;
            storeTitle.fontSize = 2.0f;
            storeTitle.textColor = new Color(237, 217, 127, 255);
            interfaceObjects.Add(storeTitle);

            // REPAIR TAB
            InterfaceTabPanel repairTabPanel = new InterfaceTabPanel();
            repairTabPanel.usesBorders = true;
            // Border thickness is 2 times 0.00375, that is 0.0075 of screen width, the same for
            // every bordered panel here.
            repairTabPanel.borderPercentOfSW = 2.0f * 0.00375f;
            repairTabPanel.Init(currentInterfaceName, "fleetTabPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", this, currentController);
            repairTabPanel.visible = true;

            InterfaceTabButton repairTabButton = new InterfaceTabButton();
            repairTabButton.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 0.1, "MM\\BlankButtonUp", repairTabPanel, currentController);
            repairTabButton.InitButton("MM\\BlankButtonDown", content);
            repairTabButton.parentPanel = repairTabPanel;
            repairTabButton.visible = true;
            // Starts in the down state; InterfaceTabPanel.Update shows the page only while its
            // button reports pressed.
            repairTabButton.buttonDown = true;
            repairTabButton.objectText = "Repair";
            repairTabButton.hasText = true;
            repairTabButton.fontSize *= 1.15f;
            repairTabButton.fullscreen = false;
            repairTabButton.textCentered = true;
            repairTabButton.textCenteredVert = true;
            repairTabButton.textColor = new Color(237, 217, 127, 255);

            repairTabPanel.interfaceObjects.Add(repairTabButton);

            InterfacePanel repairTabInternal = new InterfacePanel();
            repairTabInternal.usesBorders = true;
            repairTabInternal.borderPercentOfSW = 2.0f * 0.00375f;
            // Page below the tab button row: full width, from 10 percent of the height down to the
            // bottom.
            repairTabInternal.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1.0, 0.9, "MM\\BlankPanel", repairTabPanel, currentController);

            InterfacePanel repairTabSquadName = new InterfacePanel();
            // Column headers sit above the scroll list: unit name from 0.25 to 0.51 of the width,
            // ore cost from 0.51 to 0.66.
            repairTabSquadName.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.26, 0.1, "MM\\BlankPanel", repairTabInternal, currentController);
            repairTabSquadName.visible = true;
            repairTabSquadName.objectText = "Unit Name";
            repairTabSquadName.hasText = true;
            repairTabSquadName.fontSize *= 1.15f;
            repairTabSquadName.fullscreen = false;
            repairTabSquadName.textCentered = true;
            repairTabSquadName.textCenteredVert = true;
            repairTabSquadName.textColor = new Color(237, 217, 127, 255);

            repairTabInternal.interfaceObjects.Add(repairTabSquadName);

            repairTabSquadName = new InterfacePanel();
            repairTabSquadName.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.51, 0.0, 0.15, 0.1, "MM\\BlankPanel", repairTabInternal, currentController);
            repairTabSquadName.visible = true;
            repairTabSquadName.objectText = "Ore Cost";
            repairTabSquadName.hasText = true;
            repairTabSquadName.fontSize *= 1.15f;
            repairTabSquadName.fullscreen = false;
            repairTabSquadName.textCentered = true;
            repairTabSquadName.textCenteredVert = true;
            repairTabSquadName.textColor = new Color(237, 217, 127, 255);

            repairTabInternal.interfaceObjects.Add(repairTabSquadName);

            fleetRepairScroll = new InterfaceScrollPanel();
            fleetRepairScroll.arrowScale = 0.05f;
            // Each row takes a tenth of the scroll panel's height; the value is set both before
            // and after Init.
            fleetRepairScroll.scrollItemHeight = 0.1f;
            // The list fills the page right of x 0.25 and below the header row; the left quarter
            // holds the buttons and the cost box.
            fleetRepairScroll.Init(currentInterfaceName, "rogueFleetScrollRepair", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.745, 0.9, "MM\\BlankPanel", repairTabInternal, currentController);
            fleetRepairScroll.visible = true;
            fleetRepairScroll.scrollItemHeight = 0.1f;
            fleetRepairScroll.fillWithoutScrollBar = true;

            repairTabInternal.interfaceObjects.Add(fleetRepairScroll);

            repairAll = new InterfaceButton();
            // Repair All and Reset are stacked in the left column, at 10 and 35 percent of the
            // page height.
            repairAll.Init(currentInterfaceName, "repairAll", content, GraphicsDevice, Sw, Sh, 0.01, 0.1, 0.241, 0.15, "MM\\BlankWideButtonUp", repairTabInternal, currentController);
            repairAll.InitButton("MM\\BlankWideButtonDown", content);
            repairAll.visible = true;
            repairAll.hasText = true;
            repairAll.objectText = "Repair All";
            repairAll.fontType = 2;
            repairAll.fontSize = 0.9f;
            repairAll.textCentered = true;
            repairAll.textCenteredVert = true;
            repairAll.textColor = new Color(200, 200, 200);

            repairTabInternal.interfaceObjects.Add(repairAll);

            resetRepairs = new InterfaceButton();
            resetRepairs.Init(currentInterfaceName, "resetRepairs", content, GraphicsDevice, Sw, Sh, 0.01, 0.35, 0.241, 0.15, "MM\\BlankWideButtonUp", repairTabInternal, currentController);
            resetRepairs.InitButton("MM\\BlankWideButtonDown", content);
            resetRepairs.visible = true;
            resetRepairs.hasText = true;
            resetRepairs.objectText = "Reset";
            resetRepairs.fontType = 2;
            resetRepairs.fontSize = 0.9f;
            resetRepairs.textCentered = true;
            resetRepairs.textCenteredVert = true;
            resetRepairs.textColor = new Color(200, 200, 200);

            repairTabInternal.interfaceObjects.Add(resetRepairs);

            InterfacePanel coveringPanel = new InterfacePanel();
            coveringPanel.usesBorders = true;
            coveringPanel.borderPercentOfSW = 2.0f * 0.00375f;
            // Two bordered panels are added over the list area and the header row, after the
            // controls they cover in the child list.
            coveringPanel.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.75, 0.9, "MM\\BlankPanel", repairTabInternal, currentController);

            repairTabInternal.interfaceObjects.Add(coveringPanel);

            coveringPanel = new InterfacePanel();
            coveringPanel.usesBorders = true;
            coveringPanel.borderPercentOfSW = 2.0f * 0.00375f;
            coveringPanel.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.75, 0.11, "MM\\BlankPanel", repairTabInternal, currentController);

            repairTabInternal.interfaceObjects.Add(coveringPanel);

            InterfacePanel repairCost = new InterfacePanel();
            repairCost.usesBorders = true;
            repairCost.borderPercentOfSW = 2.0f * 0.00375f;
            // Cost box in the lower left: its label fills the second quarter of its height and the
            // total fills the third.
            repairCost.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0, 0.6, 0.25, 0.4, "MM\\BlankPanel", repairTabInternal, currentController);

            InterfacePanel repairCostText = new InterfacePanel();
            repairCostText.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.25, 1.0, 0.25, "MM\\BlankPanel", repairCost, currentController);
            repairCostText.visible = true;
            repairCostText.hasText = true;
            repairCostText.objectText = "Repair Cost:";
            repairCostText.fontType = 2;
            repairCostText.fontSize = 0.9f;
            repairCostText.textCentered = true;
            repairCostText.textCenteredVert = true;
            repairCostText.textColor = new Color(225, 225, 225);

            repairCost.interfaceObjects.Add(repairCostText);

            repairCostPanel = new InterfacePanel();
            // 0.25*2.0 puts the total at half the box height, directly under the label. The text
            // starts empty, and Update writes tempRepairCost into it.
            repairCostPanel.Init(currentInterfaceName, "repairCostPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.25*2.0, 1.0, 0.25, "MM\\BlankPanel", repairCost, currentController);
            repairCostPanel.visible = true;
            repairCostPanel.hasText = true;
            repairCostPanel.objectText = "";
            repairCostPanel.fontType = 2;
            repairCostPanel.fontSize = 1.0f;
            repairCostPanel.textCentered = true;
            repairCostPanel.textCenteredVert = true;
            repairCostPanel.textColor = new Color(50, 100, 200);

            repairCost.interfaceObjects.Add(repairCostPanel);

            repairTabInternal.interfaceObjects.Add(repairCost);

            // Linking the button to its page lets InterfaceTabPanel.Update switch the page's
            // visibility from the button's pressed state.
            repairTabButton.tabPanel = repairTabInternal;
            repairTabPanel.tabButtons.Add(repairTabButton);
            repairTabPanel.interfaceObjects.Add(repairTabInternal);

            interfaceObjects.Add(repairTabPanel);

            coveringPanel = new InterfacePanel();
            coveringPanel.usesBorders = true;
            coveringPanel.borderPercentOfSW = 2.0f * 0.00375f;
            // A full-size bordered panel over the whole store, added last among its children.
            coveringPanel.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", this, currentController);

            interfaceObjects.Add(coveringPanel);
        }

        /// <summary>
        /// Reprices every row in three steps. First it sums the other rows' current cost texts.
        /// Then it clamps the row's slider so it never sits below current health and, while the
        /// slider is dragged, pulls it back so all rows fit within fleet ore. Last it writes the
        /// row's cost. Positions are stored negated, so -sliderPosition is the filled fraction of
        /// the bar. tempRepairCost is only added to here, so the caller must zero it first.
        /// </summary>
        public void UpdateRepairSliderPositions()
        {
            for (int k = 0; k < fleetRepairScroll.storagePanel.interfaceObjects.Count();k++)
            {
                // The price of repairing from empty to full health is twice the unit type's
                // campaign credit cost.
                float healthCost = fleetRepairScroll.controller.controllerGame.LookupUnitTypeInfo(fleetRepairScroll.storagePanel.interfaceObjects[k].objectText).baseCostCreditsCampaign * 2.0f;
                float repairSliderPositionCorrected = 0.0f;

                // Ore already committed by every other row, read from their cost texts as last
                // written.
                float oreCost = 0;

                for (int j = 0; j < fleetRepairScroll.storagePanel.interfaceObjects.Count(); j++)
                {
                    if (k != j)
                    {
                        for (int i = 0; i < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects.Count(); i++)
                        {
                            // The repairCost child is found by its index in row k and then read at
                            // the same index in row j, so every row must share one child layout;
                            // int.Parse needs that text to be a whole number.
                            if (fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].name == "repairCost")
                            {
                                oreCost += int.Parse(fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].objectText);
                            }
                        }
                    }
                }

                for (int i = 0; i < fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects.Count(); i++)
                {
                    if (fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].name == "healthBack")
                    {
                        float baseHealthPanelSize = 0.0f;

                        for (int j = 0; j < fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects.Count(); j++)
                        {
                            if (fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects[j].name == "healthBarPanel")
                            {
                                // Width fraction of the current health bar, for example 0.4 for a
                                // unit at 40 percent health.
                                baseHealthPanelSize = (float)(fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects[j].percentDimensions.X);
                            }
                        }

                        float repairSliderPosition = 0.0f;

                        for (int j = 0; j < fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects.Count(); j++)
                        {
                            if (fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects[j].name == "repairSlider")
                            {
                                InterfaceSlider repairSlider = (InterfaceSlider)fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects[j];

                                // Repairs can only add health: a slider dragged left of current
                                // health is snapped back onto it.
                                if (-repairSlider.sliderPosition < baseHealthPanelSize)
                                {
                                    repairSlider.sliderPosition = -baseHealthPanelSize;
                                }

                                repairSliderPosition = -repairSlider.sliderPosition;
                                // Fraction of full health to be repaired; a slider at 0.9 with a
                                // health bar of 0.4 gives 0.5.
                                repairSliderPositionCorrected = (repairSliderPosition - baseHealthPanelSize) / (1.0f);

                                // Only a slider being dragged is limited by ore. With healthCost
                                // 1000 and a fraction of 0.5 the repair is 500. With 300 committed
                                // elsewhere and 600 ore the excess is 200, so the position moves
                                // by 0.2 to 0.7 and the repair drops to 0.3, costing 300.
                                if (repairSlider.sliderBar.pressed == true)
                                {
                                    int repairAmount = (int)(healthCost * repairSliderPositionCorrected);

                                    float differenceInOre = oreCost + (float)repairAmount - fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.ore;

                                    if (differenceInOre > 0.0f)
                                    {
                                        repairSlider.sliderPosition += differenceInOre / healthCost;
                                        repairSliderPosition = -repairSlider.sliderPosition;
                                        repairSliderPositionCorrected = (repairSliderPosition - baseHealthPanelSize) / (1.0f);
                                        repairSlider.setOnRelease = true;
                                        repairSlider.sliderPositionOnRelease = repairSlider.sliderPosition;
                                    }
                                }
                            }
                        }

                        for (int j = 0; j < fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects.Count(); j++)
                        {
                            if (fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects[j].name == "repairBarPanel")
                            {
                                // The repair bar's width is set to the slider's absolute fill
                                // fraction, not to the repaired part alone.
                                fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects[j].percentDimensions.X = repairSliderPosition;
                                fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].interfaceObjects[j].posNeedsUpdate = true;
                            }
                        }
                    }
                }

                // working repair cost slider
                for (int i = 0; i < fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects.Count(); i++)
                {
                    // A row without a slider keeps a fraction of 0 and costs 0. The cost is
                    // truncated to whole ore: 1000 times 0.3335 gives 333.
                    if (fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].name == "repairCost")
                    {
                        healthCost = (int)(healthCost * repairSliderPositionCorrected);
                        tempRepairCost += healthCost;

                        fleetRepairScroll.storagePanel.interfaceObjects[k].interfaceObjects[i].objectText = healthCost.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: reset detection, repricing, Repair All, Reset, then the total label and
        /// the base update. Buttons act on release, when pressed is still set but the left mouse
        /// button is up.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            tempRepairCost = 0;

            repairsResetThisUpdate = false;

            // Triggers one reset on the update when visibility turns from true to false, or when a
            // start reset was requested.
            if ((visible == false && visibleLastUpdate == true) || resetRepairsAtStart == true)
            {
                visibleLastUpdate = false;
                repairsResetThisUpdate = true;
                resetRepairsAtStart = false;
            }

            if (visible == true)
            {
                visibleLastUpdate = true;
            }

            // Repricing first gives tempRepairCost the committed total that Repair All starts
            // from.
            UpdateRepairSliderPositions();

            // Repair All hands out ore one unit at a time, one unit per row per sweep. Spare ore
            // is therefore spread evenly across damaged rows rather than filling the first row.
            if (repairAll.pressed == true && mL == false)
            {
                // Two passes are made. After each pass the costs are repriced with truncation,
                // which can differ from the units counted, and the second pass spends whatever ore
                // that leaves.
                for (int n = 0; n < 2; n++)
                {
                    float oreAvailable = fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.ore - tempRepairCost;

                    int failedToFindOre = 0;
                    // A row is skipped once full, or when less than one whole unit of ore is left,
                    // so oreAvailable never drops below 0. The loop ends after two sweeps in which
                    // no row could take a step.
                    while (oreAvailable >= 0 && failedToFindOre < 2)
                    {
                        bool suceededAtLeastOnce = false;
                        for (int j = 0; j < fleetRepairScroll.storagePanel.interfaceObjects.Count(); j++)
                        {
                            float healthCost = fleetRepairScroll.controller.controllerGame.LookupUnitTypeInfo(fleetRepairScroll.storagePanel.interfaceObjects[j].objectText).baseCostCreditsCampaign * 2.0f;

                            for (int i = 0; i < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects.Count(); i++)
                            {
                                if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].name == "healthBack")
                                {
                                    for (int k = 0; k < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects.Count(); k++)
                                    {
                                        if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k].name == "repairSlider")
                                        {
                                            InterfaceSlider repairSlider = (InterfaceSlider)fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k];

                                            if (-repairSlider.sliderPosition < 1.0f && oreAvailable >= 1.0f && tempRepairCost + 1.0f <= fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.ore)
                                            {
                                                suceededAtLeastOnce = true;
                                                // One ore unit moves the slider by 1/healthCost of
                                                // the bar.
                                                repairSlider.sliderPosition -= 1.0f / healthCost;

                                                // Snaps the position to 0.999 of a unit beyond the
                                                // whole-unit mark. In exact arithmetic, with
                                                // healthCost 1000 and a position of -0.501, this
                                                // gives -501 and then -0.501999.
                                                float correctSliderPos = (int)(repairSlider.sliderPosition * healthCost);
                                                repairSlider.sliderPosition = (correctSliderPos - 0.999f) / healthCost;

                                                oreAvailable -= 1.0f;
                                                tempRepairCost += 1.0f;

                                                repairSlider.Update(mX, mY, mL, mR);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (suceededAtLeastOnce == false)
                        {
                            failedToFindOre += 1;
                        }
                    }

                    // Zeroed so the reprice can rebuild the total from the moved sliders.
                    tempRepairCost = 0;
                    UpdateRepairSliderPositions();
                }
            }

            // Reset puts every slider back on current health, meaning zero repair. It runs after
            // Repair All, so it wins when both fire in one update.
            if ((resetRepairs.pressed == true && mL == false) || repairsResetThisUpdate == true)
            {
                for (int j = 0; j < fleetRepairScroll.storagePanel.interfaceObjects.Count(); j++)
                {
                    float healthCost = fleetRepairScroll.controller.controllerGame.LookupUnitTypeInfo(fleetRepairScroll.storagePanel.interfaceObjects[j].objectText).baseCostCreditsCampaign;

                    for (int i = 0; i < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects.Count(); i++)
                    {
                        // Looked up for every child, but only used when that child is healthBack.
                        float baseHealthPanelSize = 0.0f;

                        for (int k = 0; k < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects.Count(); k++)
                        {
                            if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k].name == "healthBarPanel")
                            {
                                baseHealthPanelSize = (float)(fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k].percentDimensions.X);
                            }
                        }

                        if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].name == "healthBack")
                        {
                            for (int k = 0; k < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects.Count(); k++)
                            {
                                if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k].name == "repairSlider")
                                {
                                    InterfaceSlider repairSlider = (InterfaceSlider)fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k];

                                    repairSlider.sliderPosition = -baseHealthPanelSize;
                                }
                            }
                        }
                    }
                }
            }

            // Shows the total computed earlier in this update; RepairShips parses this text.
            repairCostPanel.objectText = tempRepairCost.ToString();

            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Spends the displayed total and applies each row's repair to the campaign fleet data. The
        /// label must hold a whole number from an earlier Update, or int.Parse throws. Health added
        /// is the repaired fraction times the unit type's maxHealth.
        /// </summary>
        public void RepairShips()
        {
            fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.ore -= int.Parse(repairCostPanel.objectText);

            for (int j = 0; j < fleetRepairScroll.storagePanel.interfaceObjects.Count(); j++)
            {
                float maxRepair = fleetRepairScroll.controller.controllerGame.LookupUnitTypeInfo(fleetRepairScroll.storagePanel.interfaceObjects[j].objectText).maxHealth;
                float healthCost = fleetRepairScroll.controller.controllerGame.LookupUnitTypeInfo(fleetRepairScroll.storagePanel.interfaceObjects[j].objectText).baseCostCredits * 2.0f;

                for (int i = 0; i < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects.Count(); i++)
                {
                    if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].name == "healthBack")
                    {
                        float baseHealthPanelSize = 0.0f;

                        for (int k = 0; k < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects.Count(); k++)
                        {
                            if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k].name == "healthBarPanel")
                            {
                                baseHealthPanelSize = (float)(fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k].percentDimensions.X);
                            }
                        }

                        for (int k = 0; k < fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects.Count(); k++)
                        {
                            if (fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k].name == "repairSlider")
                            {
                                InterfaceSlider repairSlider = (InterfaceSlider)fleetRepairScroll.storagePanel.interfaceObjects[j].interfaceObjects[i].interfaceObjects[k];

                                // Health to add, truncated: a health bar of 0.4, a slider at 0.7
                                // and maxHealth 2000 give 600.
                                float amountRepair = (int)((-repairSlider.sliderPosition - baseHealthPanelSize) * maxRepair);

                                if (-repairSlider.sliderPosition > baseHealthPanelSize)
                                {
                                    // While the flagship has health above 0, row 0 is the flagship
                                    // and row j maps to fleetUnits[j - 1]. Otherwise row j maps
                                    // straight to fleetUnits[j]. Rows past the end of fleetUnits
                                    // are ignored.
                                    int unitIndex = j;

                                    if (fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth > 0 && j > 0)
                                    {
                                        unitIndex -= 1;
                                    }

                                    if (fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth > 0 && j == 0)
                                    {
                                        fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth = fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth + amountRepair;
                                    }
                                    else if (unitIndex < fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count)
                                    {
                                        // The whole amount goes to the unit first; the sub-object
                                        // loop below then hands out the same amount again to its
                                        // parts.
                                        fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].currentHealth = fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].currentHealth + amountRepair;

                                        int subs = fleetRepairScroll.controller.controllerGame.LookupUnitTypeInfo(fleetRepairScroll.storagePanel.interfaceObjects[j].objectText).numSelectionObjects;

                                        // Units with selection sub-objects split maxHealth evenly
                                        // between them; 1000 over 4 gives 250 per sub-object.
                                        if (subs > 0)
                                        {
                                            float subMaxHealth = fleetRepairScroll.controller.controllerGame.LookupUnitTypeInfo(fleetRepairScroll.storagePanel.interfaceObjects[j].objectText).maxHealth;
                                            float subHealth = subMaxHealth / subs;

                                            int numSubObjectEx = (int)fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].selectionObjects.Count;

                                            // With no existing sub-objects there is no type to
                                            // copy, so none are topped up or created.
                                            if (numSubObjectEx > 0)
                                            {
                                                string subType = fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].selectionObjects[0].type;

                                                // Parts are filled in order until amountRepair runs
                                                // out. With subHealth 250, an amount of 400 and
                                                // existing parts at 250 and 100, the first takes 0
                                                // and the second 150. A new part is then created
                                                // with 250, and the fourth slot gets nothing.
                                                for (int k2 = 0; k2 < subs; k2++)
                                                {
                                                    if (amountRepair > 0)
                                                    {
                                                        if (k2 < numSubObjectEx)
                                                        {
                                                            // Tops an existing part up to its share, capped by
                                                            // what is left.
                                                            float amountAdj = (int)(subHealth - fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].selectionObjects[k2].currentHealth);

                                                            if (amountAdj > amountRepair)
                                                            {
                                                                amountAdj = amountRepair;
                                                            }

                                                            amountRepair -= amountAdj;
                                                            fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].selectionObjects[k2].currentHealth = fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].selectionObjects[k2].currentHealth + amountAdj;
                                                        }
                                                        else
                                                        {
                                                            float amountAdj = subHealth;

                                                            if (amountAdj > amountRepair)
                                                            {
                                                                amountAdj = amountRepair;
                                                            }

                                                            // Parts below the expected count are recreated with
                                                            // the first part's type, the remaining health up to
                                                            // one share, and an id of minus the unit index.
                                                            CampaignFleetUnit newSub = new CampaignFleetUnit();
                                                            newSub.type = subType;
                                                            newSub.currentHealth = amountAdj;
                                                            newSub.id = -unitIndex;

                                                            fleetRepairScroll.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].selectionObjects.Add(newSub);

                                                            amountRepair -= amountAdj;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Set once after all rows, whether or not any repair was applied.
            fleetRepairScroll.controller.resetScrollPanels = 1;
        }
    }
}
