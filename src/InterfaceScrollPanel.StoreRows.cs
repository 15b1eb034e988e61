using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Fills the store lists. The ship store's buy list has a row per unit of the current
        /// node's storeUnitList and its sell list a row per unit of the fleet's fleetUnits; the
        /// trade screen's sell list (rogueFleetScrollSell2) has a row per unit of fleetUnits whose
        /// type the dialogue screen's tradeData names, sold like the ship store's; the repair
        /// store's list has the flagship's row first while it is alive, then one per unit of
        /// fleetUnits, as RepairShips counts them. Prices come from the node's current dialogue
        /// screen, so the rows are built only while the list is shown and dropped when it is
        /// hidden (the list opens at its top again); they are built again when the units behind
        /// them change (their ids are kept in scrollItemList) or when resetScrollPanels asks for it
        /// after a repair.
        /// </summary>
        public void RefillStoreRows()
        {
            if (name != "rogueFleetScrollBuy" && name != "rogueFleetScrollSell" && name != "rogueFleetScrollSell2" && name != "rogueFleetScrollRepair")
            {
                return;
            }

            if (!IsShown())
            {
                DropRows();
                return;
            }

            CampaignFleetData fleetData = controller.controllerGame.campaignData.campaignFleetData;
            CampaignNodeData node = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode];
            List<CampaignFleetUnit> units = fleetData.fleetUnits;
            if (name == "rogueFleetScrollBuy")
            {
                units = node.storeUnitList;
            }
            if (name == "rogueFleetScrollSell2")
            {
                units = units.Where(u => node.dialogueScreens[node.currentDialogueScreen].tradeData.Any(t => t.type == u.type)).ToList();
            }
            if (name == "rogueFleetScrollRepair")
            {
                units = new List<CampaignFleetUnit>();
                if (fleetData.flagship.currentHealth > 0) { units.Add(fleetData.flagship); }
                units.AddRange(fleetData.fleetUnits);
            }

            List<int> ids = units.Select(u => u.id).ToList();
            if (storagePanel.interfaceObjects.Count == units.Count && ids.SequenceEqual(scrollItemList) && controller.resetScrollPanels == 0)
            {
                return;
            }
            storagePanel.interfaceObjects.Clear();
            scrollItemList = ids;

            for (int i = 0; i < units.Count; i++)
            {
                if (name == "rogueFleetScrollBuy") { AddStoreRow(units[i], i, node.dialogueScreens[node.currentDialogueScreen].buyMultiplier); }
                else if (name != "rogueFleetScrollRepair") { AddStoreRow(units[i], fleetData.fleetUnits.IndexOf(units[i]), node.dialogueScreens[node.currentDialogueScreen].sellMultiplier); }
                else { AddRepairRow(units[i]); }
            }
        }

        /// <summary>
        /// One buy or sell row, named as the button handlers look for it ("rogueFleetScrollBuyButton"
        /// or, for both sell lists, "rogueFleetScrollSellButton"); its objectText, not shown, is the
        /// unit's index in storeUnitList or fleetUnits, and the price is worked out as the handler
        /// charges it.
        /// </summary>
        public void AddStoreRow(CampaignFleetUnit inFleetUnit, int inIndex, float inMultiplier)
        {
            UnitTypeInfo typeInfo = controller.controllerGame.LookupUnitTypeInfo(inFleetUnit.type);
            int price = (int)(typeInfo.baseCostCreditsCampaign * inMultiplier * (inFleetUnit.currentHealth / typeInfo.maxHealth));

            InterfaceButton newButton = AddRowButton(name == "rogueFleetScrollBuy" ? "rogueFleetScrollBuyButton" : "rogueFleetScrollSellButton");
            newButton.objectText = inIndex.ToString(CultureInfo.InvariantCulture);
            AddUnitLabel(newButton, GetScrollIconInfo(inFleetUnit));
            AddRowText(newButton, "unitPrice", 0.43, 0, 0.27, 1, 2, 0.9f, new Color(200, 200, 0), price.ToString()).textCentered = true;
        }

        /// <summary>
        /// One repair row as the repair store reads it: its objectText, not shown, is the unit's
        /// type; "repairCost" holds the row's ore cost as a whole number; "healthBack" holds the
        /// "healthBarPanel" as wide as the unit's health share, the "repairBarPanel" that follows
        /// the slider and the "repairSlider", whose position is that share negated. Every row has
        /// its children in the same order, as the store's cost sum expects.
        /// </summary>
        public void AddRepairRow(CampaignFleetUnit inFleetUnit)
        {
            ScrollIconInfo iconInfo = GetScrollIconInfo(inFleetUnit);
            float healthShare = inFleetUnit.currentHealth / iconInfo.tempMaxHealth;

            InterfacePanel newRow = AddRowPanel(storagePanel, "repairRow", 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3");
            newRow.objectText = inFleetUnit.type;
            AddUnitLabel(newRow, iconInfo);
            AddRowText(newRow, "repairCost", 0.35, 0, 0.2, 1, 2, 0.9f, new Color(50, 100, 200), "0").textCentered = true;

            InterfacePanel healthBack = AddRowPanel(newRow, "healthBack", 0.57, 0.25, 0.41, 0.5, "MM\\MenuPanel3Dark");
            AddRowPanel(healthBack, "repairBarPanel", 0, 0, healthShare, 1, "MM\\WhiteBar").objectColor = new Color(50, 100, 200);
            AddRowPanel(healthBack, "healthBarPanel", 0, 0, healthShare, 1, "MM\\WhiteBar").objectColor = new Color(0, 200, 0);

            InterfaceSlider repairSlider = new InterfaceSlider();
            repairSlider.sliderBarWidth = 0.05f;
            repairSlider.Init(interfaceName, "repairSlider", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlankPanel", healthBack, controller);
            repairSlider.visible = true;
            repairSlider.sliderPosition = -healthShare;
            repairSlider.hasParentScrollPanel = true;
            repairSlider.parentScrollPanel = this;
            for (int i = 0; i < repairSlider.interfaceObjects.Count; i++)
            {
                repairSlider.interfaceObjects[i].hasParentScrollPanel = true;
                repairSlider.interfaceObjects[i].parentScrollPanel = this;
            }
            healthBack.interfaceObjects.Add(repairSlider);
        }

        /// <summary>
        /// A unit's icon and name, coloured as its type's list entry (GetScrollIconInfo), at the
        /// left of a fleet, store or repair row.
        /// </summary>
        public void AddUnitLabel(InterfaceObject inRow, ScrollIconInfo iconInfo)
        {
            AddRowPanel(inRow, "unitIcon", 0.01, 0.1, 0.035, 0.8, iconInfo.tempIconFile);
            AddRowText(inRow, "unitName", 0.055, 0, 0.29, 1, 2, 0.9f, iconInfo.tempTextColor, iconInfo.tempUnitName);
        }

        /// <summary>
        /// Whether this list and every panel above it are visible.
        /// </summary>
        public bool IsShown()
        {
            for (InterfaceObject o = this; o != null; o = o.parent)
            {
                if (!o.visible) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Drops this list's rows and the ids kept for them; the list opens at its top again.
        /// </summary>
        public void DropRows()
        {
            storagePanel.interfaceObjects.Clear();
            scrollItemList.Clear();
            scrollPosition = 0;
        }

        /// <summary>
        /// Adds a row button to this list's storagePanel, as tall as scrollItemHeight and clipped to
        /// the list, and returns it.
        /// </summary>
        public InterfaceButton AddRowButton(string inName)
        {
            InterfaceButton newButton = new InterfaceButton();
            newButton.Init(interfaceName, inName, controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
            newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
            newButton.visible = true;
            newButton.hasParentScrollPanel = true;
            newButton.parentScrollPanel = this;
            storagePanel.interfaceObjects.Add(newButton);
            return newButton;
        }

        /// <summary>
        /// Adds a shown panel to a row of this list (or to a part of a row), clipped to the list
        /// like the row, and returns it.
        /// </summary>
        public InterfacePanel AddRowPanel(InterfaceObject inParent, string inName, double inX, double inY, double inWidth, double inHeight, string inFilename)
        {
            InterfacePanel newPanel = new InterfacePanel();
            newPanel.Init(interfaceName, inName, controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, inX, inY, inWidth, inHeight, inFilename, inParent, controller);
            newPanel.visible = true;
            newPanel.hasParentScrollPanel = true;
            newPanel.parentScrollPanel = this;
            inParent.interfaceObjects.Add(newPanel);
            return newPanel;
        }

        /// <summary>
        /// Adds a line of text to a row of this list: a blank panel (AddRowPanel) whose text is
        /// centred vertically, in the given font, size and colour.
        /// </summary>
        public InterfacePanel AddRowText(InterfaceObject inParent, string inName, double inX, double inY, double inWidth, double inHeight, int inFontType, float inFontSize, Color inColor, string inText)
        {
            InterfacePanel newPanel = AddRowPanel(inParent, inName, inX, inY, inWidth, inHeight, "MM\\BlankPanel");
            newPanel.fontType = inFontType;
            newPanel.fontSize = inFontSize;
            newPanel.textColor = inColor;
            newPanel.objectText = inText;
            newPanel.hasText = true;
            newPanel.textCenteredVert = true;
            return newPanel;
        }
    }
}
