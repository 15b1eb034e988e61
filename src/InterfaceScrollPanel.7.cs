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
        /// repair store's list has the flagship's row first while it is alive, then one per unit of
        /// fleetUnits, as RepairShips counts them. Prices come from the node's current dialogue
        /// screen, so the rows are built only while the list is shown and dropped when it is
        /// hidden (the list opens at its top again); they are built again when the units behind
        /// them change (their ids are kept in scrollItemList) or when resetScrollPanels asks for it
        /// after a repair.
        /// </summary>
        public void RefillStoreRows()
        {
            if (name != "rogueFleetScrollBuy" && name != "rogueFleetScrollSell" && name != "rogueFleetScrollRepair")
            {
                return;
            }

            bool shown = true;
            for (InterfaceObject o = this; o != null; o = o.parent)
            {
                if (!o.visible) { shown = false; }
            }
            if (!shown)
            {
                storagePanel.interfaceObjects.Clear();
                scrollItemList.Clear();
                scrollPosition = 0;
                return;
            }

            CampaignFleetData fleetData = controller.controllerGame.campaignData.campaignFleetData;
            CampaignNodeData node = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode];
            List<CampaignFleetUnit> units = fleetData.fleetUnits;
            if (name == "rogueFleetScrollBuy")
            {
                units = node.storeUnitList;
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
                else if (name == "rogueFleetScrollSell") { AddStoreRow(units[i], i, node.dialogueScreens[node.currentDialogueScreen].sellMultiplier); }
                else { AddRepairRow(units[i]); }
            }
        }

        /// <summary>
        /// One buy or sell row, named as the button handlers look for it ("rogueFleetScrollBuyButton"
        /// or "rogueFleetScrollSellButton"); its objectText, not shown, is the unit's index in its
        /// list, and the price is worked out as the handler charges it.
        /// </summary>
        public void AddStoreRow(CampaignFleetUnit inFleetUnit, int inIndex, float inMultiplier)
        {
            UnitTypeInfo typeInfo = controller.controllerGame.LookupUnitTypeInfo(inFleetUnit.type);
            int price = (int)(typeInfo.baseCostCreditsCampaign * inMultiplier * (inFleetUnit.currentHealth / typeInfo.maxHealth));

            InterfaceButton newButton = new InterfaceButton();
            newButton.Init(interfaceName, name + "Button", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
            newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
            newButton.visible = true;
            newButton.objectText = inIndex.ToString(CultureInfo.InvariantCulture);
            newButton.hasParentScrollPanel = true;
            newButton.parentScrollPanel = this;
            AddUnitLabel(newButton, GetScrollIconInfo(inFleetUnit));

            InterfacePanel newPanel = new InterfacePanel();
            newPanel.Init(interfaceName, "unitPrice", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.43, 0, 0.27, 1, "MM\\BlankPanel", newButton, controller);
            newPanel.visible = true;
            newPanel.fontType = 2;
            newPanel.fontSize = 0.9f;
            newPanel.textColor = new Color(200, 200, 0);
            newPanel.objectText = price.ToString();
            newPanel.hasText = true;
            newPanel.textCentered = true;
            newPanel.textCenteredVert = true;
            newPanel.hasParentScrollPanel = true;
            newPanel.parentScrollPanel = this;
            newButton.interfaceObjects.Add(newPanel);

            storagePanel.interfaceObjects.Add(newButton);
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

            InterfacePanel newRow = new InterfacePanel();
            newRow.Init(interfaceName, "repairRow", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
            newRow.visible = true;
            newRow.objectText = inFleetUnit.type;
            newRow.hasParentScrollPanel = true;
            newRow.parentScrollPanel = this;
            AddUnitLabel(newRow, iconInfo);

            InterfacePanel newPanel = new InterfacePanel();
            newPanel.Init(interfaceName, "repairCost", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.35, 0, 0.2, 1, "MM\\BlankPanel", newRow, controller);
            newPanel.visible = true;
            newPanel.fontType = 2;
            newPanel.fontSize = 0.9f;
            newPanel.textColor = new Color(50, 100, 200);
            newPanel.objectText = "0";
            newPanel.hasText = true;
            newPanel.textCentered = true;
            newPanel.textCenteredVert = true;
            newPanel.hasParentScrollPanel = true;
            newPanel.parentScrollPanel = this;
            newRow.interfaceObjects.Add(newPanel);

            InterfacePanel healthBack = new InterfacePanel();
            healthBack.Init(interfaceName, "healthBack", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.57, 0.25, 0.41, 0.5, "MM\\MenuPanel3Dark", newRow, controller);
            healthBack.visible = true;
            healthBack.hasParentScrollPanel = true;
            healthBack.parentScrollPanel = this;
            newRow.interfaceObjects.Add(healthBack);

            newPanel = new InterfacePanel();
            newPanel.Init(interfaceName, "repairBarPanel", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, healthShare, 1, "MM\\WhiteBar", healthBack, controller);
            newPanel.visible = true;
            newPanel.objectColor = new Color(50, 100, 200);
            newPanel.hasParentScrollPanel = true;
            newPanel.parentScrollPanel = this;
            healthBack.interfaceObjects.Add(newPanel);

            newPanel = new InterfacePanel();
            newPanel.Init(interfaceName, "healthBarPanel", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, healthShare, 1, "MM\\WhiteBar", healthBack, controller);
            newPanel.visible = true;
            newPanel.objectColor = new Color(0, 200, 0);
            newPanel.hasParentScrollPanel = true;
            newPanel.parentScrollPanel = this;
            healthBack.interfaceObjects.Add(newPanel);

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

            storagePanel.interfaceObjects.Add(newRow);
        }

        /// <summary>
        /// A unit's icon and name, coloured as its type's list entry (GetScrollIconInfo), at the
        /// left of a fleet, store or repair row.
        /// </summary>
        public void AddUnitLabel(InterfaceObject inRow, ScrollIconInfo iconInfo)
        {
            InterfacePanel newPanel = new InterfacePanel();
            newPanel.Init(interfaceName, "unitIcon", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.01, 0.1, 0.035, 0.8, iconInfo.tempIconFile, inRow, controller);
            newPanel.visible = true;
            newPanel.hasParentScrollPanel = true;
            newPanel.parentScrollPanel = this;
            inRow.interfaceObjects.Add(newPanel);

            newPanel = new InterfacePanel();
            newPanel.Init(interfaceName, "unitName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.055, 0, 0.29, 1, "MM\\BlankPanel", inRow, controller);
            newPanel.visible = true;
            newPanel.fontType = 2;
            newPanel.fontSize = 0.9f;
            newPanel.textColor = iconInfo.tempTextColor;
            newPanel.objectText = iconInfo.tempUnitName;
            newPanel.hasText = true;
            newPanel.textCenteredVert = true;
            newPanel.hasParentScrollPanel = true;
            newPanel.parentScrollPanel = this;
            inRow.interfaceObjects.Add(newPanel);
        }
    }
}
