/*
 * Builds the campaign store screen: a title, a two-tab panel with Buy and Sell pages, and a
 * full-size cover panel. Each Update then recomputes the credit value of the pending transaction.
 * Init creates every child once, sizes it in fractions of its parent and adds it to that parent's
 * interfaceObjects. The two pages are built the same way and are linked to their tab buttons
 * through tabPanel and tabButtons. Update prices the pending buy and sell units from campaign data
 * by health and the current dialogue screen's multipliers, then writes the net total into both
 * price fields.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    ///Basic store interface for buying and selling fleet units in the campaign
    /// </summary>
    public class InterfaceShipStore1 : InterfaceObject
    {
        public int nodeNumber; //used to record which galaxy node is associated with this screen *NOT NEEDED, changed to dialogue node numbers

        private InterfacePanel storeTitle;
        //Buy tab stuff
        private InterfacePanel buyPricePanel;
        //Sell tab stuff
        private InterfacePanel sellPricePanel;
        //Scrolls
        private InterfaceScrollPanel fleetSellScroll;
        private InterfaceScrollPanel fleetBuyScroll;

        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // Runs first so this object is initialised before the children below are created with
            // it as their parent.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            storeTitle = new InterfacePanel();
            // The four numbers are offset and size as fractions of the parent, in the order left,
            // top, width, height: the title starts 5% in and 2.5% down and spans 90% by 6%.
            storeTitle.Init(currentInterfaceName, "storeTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.025, 0.9, 0.06, "MM\\BlankPanel", this, currentController);
            storeTitle.visible = true;
            storeTitle.hasText = true;
            storeTitle.objectText = "Store";
            storeTitle.textCentered = true;
            storeTitle.textCenteredVert = true;
            storeTitle.fontSize = 2f;
            storeTitle.textColor = new Color(237, 217, 127, 255);
            this.interfaceObjects.Add(storeTitle);

            #region Create the tab panel for fleet transactions

            // On each bordered panel here, usesBorders and borderPercentOfSW are set before Init,
            // so they are already in place while Init runs.
            InterfaceTabPanel fleetTab = new InterfaceTabPanel();
            fleetTab.usesBorders = true;
            fleetTab.borderPercentOfSW = 0.0075f;
            // The tab panel covers the whole store area and holds both the tab buttons and the two
            // pages as children.
            fleetTab.Init(currentInterfaceName, "fleetTabPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", this, currentController);
            fleetTab.visible = true;

            InterfaceTabButton tier1Button = new InterfaceTabButton();
            tier1Button.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 0.105, "MM\\BlankButtonUp", fleetTab, currentController);
            tier1Button.InitButton("MM\\BlankButtonDown", content);
            tier1Button.parentPanel = fleetTab;
            tier1Button.visible = true;
            // Buy is created pressed and Sell released, which marks Buy as the starting tab.
            tier1Button.buttonDown = true;
            tier1Button.objectText = "Buy";
            tier1Button.hasText = true;
            // Multiplies whatever font size Init assigned, so this line must stay after Init.
            tier1Button.fontSize *= 1.15f;
            tier1Button.fullscreen = false;
            tier1Button.textCentered = true;
            tier1Button.textCenteredVert = true;
            tier1Button.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            fleetTab.interfaceObjects.Add(tier1Button);
            InterfaceTabButton tier2Button = new InterfaceTabButton();
            // Starts at 0.195 with a width of 0.2, so it overlaps the Buy button by 0.005 of the
            // tab panel's width.
            tier2Button.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.195, 0.0, 0.2, 0.105, "MM\\BlankButtonUp", fleetTab, currentController);
            tier2Button.InitButton("MM\\BlankButtonDown", content);
            tier2Button.parentPanel = fleetTab;
            tier2Button.visible = true;
            tier2Button.buttonDown = false;
            tier2Button.objectText = "Sell";
            tier2Button.hasText = true;
            tier2Button.fontSize *= 1.15f;
            tier2Button.fullscreen = false;
            tier2Button.textCentered = true;
            tier2Button.textCenteredVert = true;
            tier2Button.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            fleetTab.interfaceObjects.Add(tier2Button);

            //Buy tab interface objects

            InterfacePanel fleetPanel1 = new InterfacePanel();
            fleetPanel1.usesBorders = true;
            fleetPanel1.borderPercentOfSW = 0.0075f;
            // Each page starts 10% down, just inside the 10.5%-tall tab buttons, and fills the
            // rest of the tab panel's height.
            fleetPanel1.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\BlankPanel", fleetTab, currentController);

            //Top panels
            InterfacePanel unitNamePanel = new InterfacePanel();
            // Column headers: Unit Name spans 0.25 to 0.57 of the page width, and Credits spans
            // 0.57 to 0.77.
            unitNamePanel.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.32, 0.1, "MM\\BlankPanel", fleetPanel1, currentController);
            unitNamePanel.visible = true;
            unitNamePanel.objectText = "Unit Name";
            unitNamePanel.hasText = true;
            unitNamePanel.fontSize *= 1.15f;
            unitNamePanel.fullscreen = false;
            unitNamePanel.textCentered = true;
            unitNamePanel.textCenteredVert = true;
            unitNamePanel.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            fleetPanel1.interfaceObjects.Add(unitNamePanel);
            unitNamePanel = new InterfacePanel();
            unitNamePanel.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.57, 0.0, 0.2, 0.1, "MM\\BlankPanel", fleetPanel1, currentController);
            unitNamePanel.visible = true;
            unitNamePanel.objectText = "Credits";
            unitNamePanel.hasText = true;
            unitNamePanel.fontSize *= 1.15f;
            unitNamePanel.fullscreen = false;
            unitNamePanel.textCentered = true;
            unitNamePanel.textCenteredVert = true;
            unitNamePanel.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            fleetPanel1.interfaceObjects.Add(unitNamePanel);

            fleetBuyScroll = new InterfaceScrollPanel();
            //Set arrow scales
            fleetBuyScroll.arrowScale = 0.05f;
            //Setup for 10 elements per page...
            fleetBuyScroll.scrollItemHeight = 0.1f;

            // The list fills the page to the right of the 0.25-wide left column, out to 0.995 of
            // the width, and below the 0.1 header row.
            fleetBuyScroll.Init(currentInterfaceName, "rogueFleetScrollBuy", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.745, 0.9, "MM\\BlankPanel", fleetPanel1, currentController);
            fleetBuyScroll.visible = true;
            fleetBuyScroll.scrollItemHeight = 0.1f;
            fleetBuyScroll.fillWithoutScrollBar = true;
            fleetPanel1.interfaceObjects.Add(fleetBuyScroll);

            InterfacePanel fleetPanel2 = new InterfacePanel();
            fleetPanel2.usesBorders = true;
            fleetPanel2.borderPercentOfSW = 0.0075f;
            // Three bordered cover panels follow the scroll list in interfaceObjects: one over the
            // list area, one over the header row and one over the top 61% of the left column.
            fleetPanel2.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.75, 0.9, "MM\\BlankPanel", fleetPanel1, currentController);
            fleetPanel1.interfaceObjects.Add(fleetPanel2);
            fleetPanel2 = new InterfacePanel();
            fleetPanel2.usesBorders = true;
            fleetPanel2.borderPercentOfSW = 0.0075f;
            fleetPanel2.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.75, 0.11, "MM\\BlankPanel", fleetPanel1, currentController);
            fleetPanel1.interfaceObjects.Add(fleetPanel2);
            fleetPanel2 = new InterfacePanel();
            fleetPanel2.usesBorders = true;
            fleetPanel2.borderPercentOfSW = 0.0075f;
            // Ends at 0.61 of the height, so it overlaps the price panel that starts at 0.6.
            fleetPanel2.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 0.61, "MM\\BlankPanel", fleetPanel1, currentController);
            fleetPanel1.interfaceObjects.Add(fleetPanel2);

            InterfacePanel pricePanel = new InterfacePanel();
            pricePanel.usesBorders = true;
            pricePanel.borderPercentOfSW = 0.0075f;
            // Filled with its two text rows before it is added to the page at the end of this
            // block.
            pricePanel.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.6, 0.25, 0.4, "MM\\BlankPanel", fleetPanel1, currentController);
            InterfacePanel pricePanel2 = new InterfacePanel();
            // Child offsets are fractions of pricePanel: the label takes its second quarter of
            // height and the value row its third.
            pricePanel2.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.25, 1.0, 0.25, "MM\\BlankPanel", pricePanel, currentController);
            pricePanel2.visible = true;
            pricePanel2.hasText = true;
            pricePanel2.objectText = "Transaction Value:";
            pricePanel2.fontType = 2;
            pricePanel2.fontSize = 0.9f;
            pricePanel2.textCentered = true;
            pricePanel2.textCenteredVert = true;
            pricePanel2.textColor = new Color(225, 225, 225);
            pricePanel.interfaceObjects.Add(pricePanel2);
            // Kept in a field so Update can write the transaction total into it on each call; its
            // text starts empty.
            buyPricePanel = new InterfacePanel();
            buyPricePanel.Init(currentInterfaceName, "buyPricePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.5, 1.0, 0.25, "MM\\BlankPanel", pricePanel, currentController);
            buyPricePanel.visible = true;
            buyPricePanel.hasText = true;
            buyPricePanel.objectText = "";
            buyPricePanel.fontType = 2;
            buyPricePanel.fontSize = 1.0f;
            buyPricePanel.textCentered = true;
            buyPricePanel.textCenteredVert = true;
            buyPricePanel.textColor = new Microsoft.Xna.Framework.Color(200, 200, 0);
            pricePanel.interfaceObjects.Add(buyPricePanel);

            fleetPanel1.interfaceObjects.Add(pricePanel);

            // Links the Buy button to its page and registers it with the tab panel; the page
            // itself is added to the tab panel's children just below.
            tier1Button.tabPanel = fleetPanel1;
            fleetTab.tabButtons.Add(tier1Button);

            //Insert the panel into the tab layout
            fleetTab.interfaceObjects.Add(fleetPanel1);

            #region Sell tab

            //Sell tab interface objects

            InterfacePanel fleetPanel1Sell = new InterfacePanel();
            fleetPanel1Sell.usesBorders = true;
            fleetPanel1Sell.borderPercentOfSW = 0.0075f;
            // The Sell page repeats the Buy page's layout with identical positions; only the names
            // of the scroll list and the price field differ.
            fleetPanel1Sell.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\BlankPanel", fleetTab, currentController);

            //Top panels
            unitNamePanel = new InterfacePanel();
            // The header variable is reused from the Buy page; the panels already added stay
            // referenced by their parents' lists.
            unitNamePanel.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.32, 0.1, "MM\\BlankPanel", fleetPanel1Sell, currentController);
            unitNamePanel.visible = true;
            unitNamePanel.objectText = "Unit Name";
            unitNamePanel.hasText = true;
            unitNamePanel.fontSize *= 1.15f;
            unitNamePanel.fullscreen = false;
            unitNamePanel.textCentered = true;
            unitNamePanel.textCenteredVert = true;
            unitNamePanel.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            fleetPanel1Sell.interfaceObjects.Add(unitNamePanel);
            unitNamePanel = new InterfacePanel();
            unitNamePanel.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0.57, 0.0, 0.2, 0.1, "MM\\BlankPanel", fleetPanel1Sell, currentController);
            unitNamePanel.visible = true;
            unitNamePanel.objectText = "Credits";
            unitNamePanel.hasText = true;
            unitNamePanel.fontSize *= 1.15f;
            unitNamePanel.fullscreen = false;
            unitNamePanel.textCentered = true;
            unitNamePanel.textCenteredVert = true;
            unitNamePanel.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            fleetPanel1Sell.interfaceObjects.Add(unitNamePanel);

            fleetSellScroll = new InterfaceScrollPanel();
            //Set arrow scales
            fleetSellScroll.arrowScale = 0.05f;
            //Setup for 10 elements per page...
            fleetSellScroll.scrollItemHeight = 0.1f;

            // Same geometry as the Buy list, with its own name so the two lists can be told apart.
            fleetSellScroll.Init(currentInterfaceName, "rogueFleetScrollSell", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.745, 0.9, "MM\\BlankPanel", fleetPanel1Sell, currentController);
            fleetSellScroll.visible = true;
            fleetSellScroll.scrollItemHeight = 0.1f;
            fleetSellScroll.fillWithoutScrollBar = true;
            fleetPanel1Sell.interfaceObjects.Add(fleetSellScroll);

            InterfacePanel fleetPanel2Sell = new InterfacePanel();
            fleetPanel2Sell.usesBorders = true;
            fleetPanel2Sell.borderPercentOfSW = 0.0075f;
            fleetPanel2Sell.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.75, 0.9, "MM\\BlankPanel", fleetPanel1Sell, currentController);
            fleetPanel1Sell.interfaceObjects.Add(fleetPanel2Sell);
            fleetPanel2Sell = new InterfacePanel();
            fleetPanel2Sell.usesBorders = true;
            fleetPanel2Sell.borderPercentOfSW = 0.0075f;
            fleetPanel2Sell.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.75, 0.11, "MM\\BlankPanel", fleetPanel1Sell, currentController);
            fleetPanel1Sell.interfaceObjects.Add(fleetPanel2Sell);
            fleetPanel2Sell = new InterfacePanel();
            fleetPanel2Sell.usesBorders = true;
            fleetPanel2Sell.borderPercentOfSW = 0.0075f;
            fleetPanel2Sell.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 0.61, "MM\\BlankPanel", fleetPanel1Sell, currentController);
            fleetPanel1Sell.interfaceObjects.Add(fleetPanel2Sell);

            InterfacePanel pricePanelSell = new InterfacePanel();
            pricePanelSell.usesBorders = true;
            pricePanelSell.borderPercentOfSW = 0.0075f;
            pricePanelSell.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.6, 0.25, 0.4, "MM\\BlankPanel", fleetPanel1Sell, currentController);
            InterfacePanel pricePanel2Sell = new InterfacePanel();
            pricePanel2Sell.Init(currentInterfaceName, "pricePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.25, 1.0, 0.25, "MM\\BlankPanel", pricePanelSell, currentController);
            pricePanel2Sell.visible = true;
            pricePanel2Sell.hasText = true;
            pricePanel2Sell.objectText = "Transaction Value:";
            pricePanel2Sell.fontType = 2;
            pricePanel2Sell.fontSize = 0.9f;
            pricePanel2Sell.textCentered = true;
            pricePanel2Sell.textCenteredVert = true;
            pricePanel2Sell.textColor = new Color(225, 225, 225);
            pricePanelSell.interfaceObjects.Add(pricePanel2Sell);
            // The second field that Update writes to; it receives the same value as buyPricePanel.
            sellPricePanel = new InterfacePanel();
            sellPricePanel.Init(currentInterfaceName, "sellPricePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.5, 1.0, 0.25, "MM\\BlankPanel", pricePanelSell, currentController);
            sellPricePanel.visible = true;
            sellPricePanel.hasText = true;
            sellPricePanel.objectText = "";
            sellPricePanel.fontType = 2;
            sellPricePanel.fontSize = 1.0f;
            sellPricePanel.textCentered = true;
            sellPricePanel.textCenteredVert = true;
            sellPricePanel.textColor = new Microsoft.Xna.Framework.Color(200, 200, 0);
            pricePanelSell.interfaceObjects.Add(sellPricePanel);

            fleetPanel1Sell.interfaceObjects.Add(pricePanelSell);

            // Same linking as for the Buy page, which leaves tabButtons in the order Buy, Sell.
            tier2Button.tabPanel = fleetPanel1Sell;
            fleetTab.tabButtons.Add(tier2Button);

            //Insert the panel into the tab layout
            fleetTab.interfaceObjects.Add(fleetPanel1Sell);

            #endregion

            //Insert the panel into the main interface
            this.interfaceObjects.Add(fleetTab);

            //Add a cover panel
            InterfacePanel transparentCover = new InterfacePanel();
            transparentCover.usesBorders = true;
            transparentCover.borderPercentOfSW = 0.0075f;
            // A full-size bordered panel over the whole store, added after the title and the tab
            // panel, so it is the last entry in this object's interfaceObjects.
            transparentCover.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", this, currentController);
            this.interfaceObjects.Add(transparentCover);

            #endregion
        }

        /// <summary>
        /// Runs on every call after the mouse state is passed to the base class, and rebuilds the
        /// total from scratch each time; nothing is cached between calls.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            base.Update(mX, mY, mL, mR);

            //Update the value of transaction in the buy tab panel...
            int buyTotal = 0;
            //Find total

            for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Count; i++)
            {

                // Looked up again on every pass, but it depends only on the current map node, so
                // every unit in one call uses the same dialogue screen and multiplier.
                int currentDialogueNode = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].currentDialogueScreen;
                float buyMult = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[currentDialogueNode].buyMultiplier;
                // The unit's type data supplies the full campaign price and the maximum health
                // used to scale that price.
                UnitTypeInfo typeInfo1 = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].type);
                // The float cast keeps the ratio fractional: a unit at 4250 of 8500 health gives
                // 0.5 instead of an integer 0.
                float healthRatio = (float)controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].currentHealth / typeInfo1.maxHealth;
                // Purchases lower the total: base price 1000, ratio 0.5 and buyMultiplier 1.2 give
                // 600, so the total drops by 600. Math.Round rounds halves to the even integer, so
                // 2.5 becomes 2.
                buyTotal -= (int)Math.Round(((float)typeInfo1.baseCostCreditsCampaign * healthRatio * buyMult));
            }

            // When both lists are empty the loops add nothing, and both fields show 0.
            for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
            {

                int currentDialogueNode = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].currentDialogueScreen;
                float sellMult = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[currentDialogueNode].sellMultiplier;
                UnitTypeInfo typeInfo1 = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].type);
                float healthRatio = (float)controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].currentHealth / typeInfo1.maxHealth;
                // Sales raise the total: base price 1000 at full health with sellMultiplier 0.5
                // adds 500, so together with the purchase above the net is -100.
                buyTotal += (int)Math.Round(((float)typeInfo1.baseCostCreditsCampaign * healthRatio * sellMult));
            }
            // A negative value means the purchases outweigh the sales; the same net figure is
            // written to the price fields on both tabs.
            this.buyPricePanel.objectText = buyTotal.ToString();
            this.sellPricePanel.objectText = buyTotal.ToString();
        }
    }
}
