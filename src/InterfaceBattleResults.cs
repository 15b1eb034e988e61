/*
 * Builds and refreshes a campaign's battle results screen. Init lays out a title, a left panel
 * showing salvaged ore and credits, and a right tab panel whose two tabs each hold a scroll list,
 * one for units lost and one for experience gains. On each Update, while the screen is visible and
 * a campaign node is current, it recomputes salvage from that node's defeated enemies and animates
 * every veterancy bar in the experience list between its old and new width. Init must run before
 * Update, which writes into the panels and the scroll list Init creates.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class InterfaceBattleResults : InterfaceObject
    {
        /// <summary>
        /// Copied from campaignData.currentNode on every Update; -1 means no current node and skips
        /// the salvage and animation work.
        /// </summary>
        public int nodeNumber;
        /// <summary>
        /// Both text panels are replaced in Init and rewritten on each visible Update with the
        /// running totals.
        /// </summary>
        InterfacePanel salvagedOre = new InterfacePanel();
        InterfacePanel salvagedCredits = new InterfacePanel();
        InterfacePanel storeTitle;
        InterfacePanel sellPricePanel;

        /// <summary>
        /// Rebuilt from zero on each visible Update, so they only hold the latest frame's result
        /// for the current node.
        /// </summary>
        public int oreAmount;
        public int creditsAmount;

        InterfaceScrollPanel fleetExpScroll;
        InterfaceScrollPanel fleetLostScroll;

        //to avoid issues arising from using elapsedGameTime with updating, we track our own
        float expAnimatedPercent;

        /// <summary>
        /// Offsets and sizes given to each child Init are percent values read against the parent
        /// passed in: the title takes the top band, the resource panel the left half below it and
        /// the tab panel the right half.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName,
            ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
            double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename,
            InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW,
                percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            storeTitle = new InterfacePanel();
            storeTitle.Init(currentInterfaceName, "storeTitle",
                content, GraphicsDevice, Sw, Sh,
                0.05, 0.025, 1 * 0.9, 1*0.075,
                "MM\\BlankPanel", this, currentController);
            storeTitle.visible = true;

            storeTitle.hasText = true;
            storeTitle.objectText = "Battle Results";
            storeTitle.textCentered = true;
            storeTitle.textCenteredVert = true;
            storeTitle.fontSize = 2;

            storeTitle.textColor = new Color(237, 217, 127, 255);
            interfaceObjects.Add(storeTitle);


            InterfacePanel resourcePanel = new InterfacePanel();
            resourcePanel.usesBorders = true;
            resourcePanel.borderPercentOfSW = 0.0075f;

            resourcePanel.Init(currentInterfaceName, "tempPanel", content, GraphicsDevice, Sw, Sh, 0, 0.125, 1 * 0.5, 1 * .875, "MM\\BlankPanel", this, currentController);
            resourcePanel.visible = true;

            //title panel for the resources gained
            InterfacePanel salvageTitle = new InterfacePanel();
            salvageTitle.Init(currentInterfaceName, "salvagePanel",
                content, GraphicsDevice, Sw, Sh,
                0, 0, 1, 1 * .15,
                "MM\\BlankExtraWideButtonUp", resourcePanel, currentController);
            salvageTitle.visible = true;

            salvageTitle.hasText = true;
            salvageTitle.objectText = "Scrap Salvaged:";
            salvageTitle.textCentered = true;
            salvageTitle.textCenteredVert = true;
            salvageTitle.fontSize = 1.25f;

            salvageTitle.textColor = new Color(200, 200, 200, 255);
            resourcePanel.interfaceObjects.Add(salvageTitle);

            //resource stores
            salvagedOre = new InterfacePanel();

            // Ore and credits rows sit 40% in from the left and are 60% wide, stacked at 15% and
            // 30% down, below the salvage title that covers the top 15%.
            salvagedOre.Init(currentInterfaceName, "salvagedOre", content, GraphicsDevice, Sw, Sh, .4, 0.15, 1 * .6, 1 * .15, "MM\\BlankPanel", resourcePanel, currentController);
            salvagedOre.visible = true;

            salvagedOre.hasText = true;
            salvagedOre.objectText = "Ore: 0";
            salvagedOre.textCentered = false;
            salvagedOre.textCenteredVert = true;
            salvagedOre.fontSize = 1.25f;

            // Multiplying a Color by a float scales every channel including alpha, which saturates
            // at 255, so these tints come out brighter than the listed values.
            salvagedOre.textColor = new Color(64, 74, 90) * 1.5f;
            resourcePanel.interfaceObjects.Add(salvagedOre);


            //credits
            salvagedCredits = new InterfacePanel();

            salvagedCredits.Init(currentInterfaceName, "salvagedCredits", content, GraphicsDevice, Sw, Sh, .4, 0.3, 1 * .6, 1 * .15, "MM\\BlankPanel", resourcePanel, currentController);
            salvagedCredits.visible = true;

            salvagedCredits.hasText = true;
            salvagedCredits.objectText = "Credits: 0";
            salvagedCredits.textCentered = false;
            salvagedCredits.textCenteredVert = true;
            salvagedCredits.fontSize = 1.25f;

            salvagedCredits.textColor = new Color(109, 81, 42) * 1.25f;
            resourcePanel.interfaceObjects.Add(salvagedCredits);

            // The resource panel joins this object only after its three children are added, so
            // they are all in place when it enters the tree.
            interfaceObjects.Add(resourcePanel);




            //primary tab panel for containing our different categories
            //right panel
            InterfaceTabPanel tabPanel = new InterfaceTabPanel();
            tabPanel.Init(currentInterfaceName, "fleetTabPanel", content, GraphicsDevice, Sw, Sh, 0.5, 0.125, 1 * 0.5, 1 * .875, "MM\\MenuPanel3", this, currentController);
            tabPanel.visible = true;

            //please note that ordering of initialization determines level of depth
            //initialize our tab buttons
            //initialize left button
            InterfaceTabButton t1 = new InterfaceTabButton();
            // Each tab button is a third of the panel wide and a tenth tall; its content panel
            // starts 10% down and fills the remaining 90%.
            t1.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh, 0, 0, 0.333, 1 / 10.0, "MM\\BlankButtonUp", tabPanel, currentController);
            t1.InitButton("MM\\BlankButtonDown", content);
            t1.parentPanel = tabPanel;
            t1.visible = true;
            // Units Lost is the tab that starts pressed; Exp Gains starts unpressed.
            t1.buttonDown = true;
            t1.objectText = "Units Lost";
            t1.hasText = true;
            t1.fontSize *= 1.15f;
            t1.fullscreen = false;
            t1.textCentered = true;
            t1.textCenteredVert = true;
            t1.textColor = new Color(237, 217, 127, 255);
            tabPanel.interfaceObjects.Add(t1);

            //initialize the panel which this button uses to display it's data
            InterfacePanel unitsPanel1 = new InterfacePanel();
            unitsPanel1.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.9, "MM\\MenuPanel3", tabPanel, currentController);

            //init our major panel
            fleetLostScroll = new InterfaceScrollPanel();
            fleetLostScroll.arrowScale = .05f;
            fleetLostScroll.scrollItemHeight = .1f;
            fleetLostScroll.Init(currentInterfaceName, "unitsLostFleetList",
                content, GraphicsDevice, Sw, Sh,
                0, 0, 1 * 1, 1 * 1,
                "MM\\MenuPanel3", unitsPanel1, currentController);
            fleetLostScroll.visible = true;
            fleetLostScroll.scrollItemHeight = .1f;
            fleetLostScroll.fillWithoutScrollBar = true;

            unitsPanel1.interfaceObjects.Add(fleetLostScroll);

            // Setting tabPanel and registering in tabButtons ties this button to the panel it
            // shows; the panel is also added as a child of the tab panel.
            t1.tabPanel = unitsPanel1;
            tabPanel.tabButtons.Add(t1);
            tabPanel.interfaceObjects.Add(unitsPanel1);


            //initialize middle button
            InterfaceTabButton t2 = new InterfaceTabButton();
            t2.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.333, 0, 0.333, 1 / 10.0, "MM\\BlankButtonUp", tabPanel, currentController);
            t2.InitButton("MM\\BlankButtonDown", content);
            t2.parentPanel = tabPanel;
            t2.visible = true;
            t2.buttonDown = false;
            t2.objectText = "Exp Gains";
            t2.hasText = true;
            t2.fontSize *= 1.15f;
            t2.fullscreen = false;
            t2.textCentered = true;
            t2.textCenteredVert = true;
            t2.textColor = new Color(237, 217, 127, 255);
            tabPanel.interfaceObjects.Add(t2);

            //initialize the panel which this button uses to display it's data
            InterfacePanel unitsPanel2 = new InterfacePanel();
            unitsPanel2.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.9, "MM\\MenuPanel3", tabPanel, currentController);

            //init our major panel
            fleetExpScroll = new InterfaceScrollPanel();
            fleetExpScroll.arrowScale = .05f;
            fleetExpScroll.scrollItemHeight = .1f;
            // Update later walks this list's storagePanel rows by child name to animate veterancy
            // bars.
            fleetExpScroll.Init(currentInterfaceName, "unitsExpFleetList",
                content, GraphicsDevice, Sw, Sh,
                0, 0, 1 * 1, 1 * 1,
                "MM\\MenuPanel3", unitsPanel2, currentController);
            fleetExpScroll.visible = true;
            fleetExpScroll.scrollItemHeight = .1f;
            fleetExpScroll.fillWithoutScrollBar = true;

            unitsPanel2.interfaceObjects.Add(fleetExpScroll);

            t2.tabPanel = unitsPanel2;
            tabPanel.tabButtons.Add(t2);
            tabPanel.interfaceObjects.Add(unitsPanel2);

            interfaceObjects.Add(tabPanel);
        }
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            base.Update(mX, mY, mL, mR);
            // nodeNumber is refreshed before the check, so a change of currentNode shows up in the
            // totals on the next visible frame.
            nodeNumber = controller.controllerGame.campaignData.currentNode;
            if(visible == true && nodeNumber != -1)
            {
                // Totals restart at zero so repeated frames don't accumulate; if the player lost
                // the node, both stay 0 and the text reads Ore: 0 and Credits: 0.
                oreAmount = 0;
                creditsAmount = 0;
                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].playerWon == true)
                {
                    //loop through all the enemy players and care only about out defeated ones
                    for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemyPlayers.Count; i++)
                    {
                        // An enemy player counts as defeated when its owner value appears anywhere
                        // in the node's enemiesList; duplicates in that list change nothing.
                        bool isDefeatedEnemy = false;
                        //test all the enemy faction defined above to see if this particular index within that array is matching that factionID
                        for (int index = 0; index < controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemiesList.Count; index++)
                        {
                            if (controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemiesList[index] == controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemyPlayers[i].owner)
                                isDefeatedEnemy = true;
                        }

                        if (isDefeatedEnemy == true)
                        {
                            //loop through all their units as they were before the battle
                            //salvage is scaled by the campaign difficulty
                            float diffMult = 1;
                            // Difficulty doubles salvage on easy and adds half on normal; any
                            // other string keeps the multiplier at 1.
                            if (controller.controllerGame.campaignData.difficulty == "easy")
                                diffMult = 2;
                            if (controller.controllerGame.campaignData.difficulty == "normal")
                                diffMult = 1.5f;
                            for (int index2 = 0; index2 < controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemyPlayers[i].unitsBeforeBattle.Count; index2++)
                            {
                                // Per pre-battle unit, ore gets currentHealth × 0.0025 × 0.25 plus
                                // base campaign credit cost × 0.025, and credits get cost × 0.1.
                                // Each term is multiplied by the node's multiplier and diffMult
                                // and truncated to int separately, so small units can add 0.
                                oreAmount += (int)(controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemyPlayers[i].unitsBeforeBattle[index2].currentHealth *
                                    .0025f *
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].salvagesOreMultiplier *
                                    .25f*diffMult);
                                // Example with multipliers of 1 on normal: health 10000 and cost
                                // 2000 add (int)9.375 = 9 plus 75 ore, and 300 credits.
                                oreAmount += (int)(controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemyPlayers[i].unitsBeforeBattle[index2].type).baseCostCreditsCampaign *
                                    .025f *
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].salvagesOreMultiplier *diffMult);
                                creditsAmount += (int)(controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].enemyPlayers[i].unitsBeforeBattle[index2].type).baseCostCreditsCampaign *
                                    .1f*
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].salvagesCreditsMultiplier*diffMult);
                            }
                        }
                    }
                    // The node's fixed salvage amounts are added once, after all enemies, and only
                    // when the player won.
                    oreAmount += (int)controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].salvagesOreAmount;
                    creditsAmount += (int)controller.controllerGame.campaignData.campaignMapData.mapNodes[nodeNumber].salvagesCreditsAmount;
                }
                salvagedOre.objectText = "Ore: " + oreAmount.ToString();
                salvagedCredits.objectText = "Credits: " + creditsAmount.ToString();

                //exp animation udpate
                expAnimatedPercent += (float)controller.controllerGame.originalTime.ElapsedGameTime.TotalMilliseconds / 2000;
                // Progress advances by elapsed ms / 2000, so a full sweep takes two seconds (about
                // 0.0083 per 16.7 ms frame); once above 1 it wraps to 0 and the bars restart from
                // their old width.
                if (expAnimatedPercent > 1)
                    expAnimatedPercent = 0;
                // Rows are read from fleetExpScroll.storagePanel, so only rows held there are
                // animated.
                for (int i = 0; i < fleetExpScroll.storagePanel.interfaceObjects.Count; i++)
                {
                    for (int n = 0; n < fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects.Count; n++)
                    {
                        // Only children named veterancyBack are treated as bar holders; rows
                        // without one are skipped.
                        if (fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].name == "veterancyBack")
                        {
                            // A missing veterancyBarPanel or veterancyBarPanelOld leaves its width
                            // at 0, and if a name repeats, the last match wins.
                            float oldWidth = 0;
                            float newWidth = 0;
                            for (int oldNewCounter = 0; oldNewCounter < fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects.Count; oldNewCounter++)
                            {
                                if (fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects[oldNewCounter].name == "veterancyBarPanel")
                                    newWidth = fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects[oldNewCounter].percentDimensions.X;
                                if (fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects[oldNewCounter].name == "veterancyBarPanelOld")
                                    oldWidth = fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects[oldNewCounter].percentDimensions.X;
                            }
                            for (int toAdd = 0; toAdd < fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects.Count; toAdd++)
                            {
                                // The animated bar's width is interpolated: old 0.2, new 0.6 and
                                // progress 0.5 give 0.2 + 0.4 × 0.5 = 0.4.
                                if (fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects[toAdd].name == "veterancyBarPanelAnim")
                                    fleetExpScroll.storagePanel.interfaceObjects[i].interfaceObjects[n].interfaceObjects[toAdd].percentDimensions.X = oldWidth + (newWidth - oldWidth) * expAnimatedPercent;
                            }
                        }
                    }
                }
            }
        }

    }
}
