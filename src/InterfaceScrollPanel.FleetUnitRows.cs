using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Fills the lists whose rows are fleet units. The fleet tab (rogueFleetScroll, on the map
        /// and the setup screen) and the battle panel's left list show the flagship and the
        /// fleet's ships (flagship modules are shown on the flagship); the left list then shows
        /// each allied fleet of the sector under a "Reinforcements:" or "Allies:" title, and the
        /// right list the other fleets of the sector. The rows of these fleets carry a
        /// "purpleCover": they are not the player's to pick, and the battle panel empties a list
        /// holding one when it opens, so the sector's fleets are listed again. On a sector with a
        /// supply or unit limit each of the player's ships gets a "campaignUnitLimitToggle", down
        /// when the ship is in chosenUnits; the battle panel keeps chosenUnits to the toggles.
        /// The battle results list the ships lost and the ships that gained experience.
        /// scrollItemList and scrollTypeList hold the ids and types shown: the rows are built
        /// again when the storage is emptied or when the units to show no longer match them
        /// (nothing empties the setup screen's list while ships are bought).
        /// </summary>
        public void RefillFleetUnitRows()
        {
            if (name != "rogueFleetScroll" && name != "leftCampaignFleetList" && name != "rightCampaignFleetList" && name != "unitsLostFleetList" && name != "unitsExpFleetList")
            {
                return;
            }

            CampaignData campaignData = controller.controllerGame.campaignData;
            List<CampaignFleetUnit> units = new List<CampaignFleetUnit>();
            // The experience rows need each ship's experience from before the battle.
            List<CampaignFleetUnit> unitsBefore = new List<CampaignFleetUnit>();

            if (name == "rogueFleetScroll" || name == "leftCampaignFleetList")
            {
                units.Add(campaignData.campaignFleetData.flagship);
                for (int i = 0; i < campaignData.campaignFleetData.fleetUnits.Count; i++)
                {
                    if (!campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule)
                    {
                        units.Add(campaignData.campaignFleetData.fleetUnits[i]);
                    }
                }
            }
            int firstCovered = units.Count;

            if (name == "leftCampaignFleetList" || name == "rightCampaignFleetList")
            {
                CampaignNodeData node = campaignData.campaignMapData.mapNodes[campaignData.currentNode];
                for (int i = 0; i < node.enemyPlayers.Count; i++)
                {
                    bool isAlly = node.alliesList.Contains(node.enemyPlayers[i].owner);
                    if (isAlly == (name == "leftCampaignFleetList"))
                    {
                        if (isAlly)
                        {
                            // A "player2" fleet joins as the player's own reinforcements.
                            CampaignFleetUnit title = new CampaignFleetUnit();
                            title.type = "allies";
                            if (node.enemyPlayers[i].owner == "player2") { title.type = "reinforcements"; }
                            units.Add(title);
                        }
                        units.AddRange(node.enemyPlayers[i].fleetUnits);
                    }
                }
                if (name == "rightCampaignFleetList") { firstCovered = 0; }
            }

            if (name == "unitsLostFleetList" || name == "unitsExpFleetList")
            {
                // A surviving ship's oldId is its id from before the battle; the lost ships were
                // taken out of fleetUnits when the battle ended.
                for (int i = 0; i < campaignData.campaignFleetData.unitsBeforeBattle.Count; i++)
                {
                    CampaignFleetUnit survivor = null;
                    for (int j = 0; j < campaignData.campaignFleetData.fleetUnits.Count; j++)
                    {
                        if (campaignData.campaignFleetData.fleetUnits[j].oldId == campaignData.campaignFleetData.unitsBeforeBattle[i].id) { survivor = campaignData.campaignFleetData.fleetUnits[j]; }
                    }
                    if (name == "unitsLostFleetList" && survivor == null)
                    {
                        units.Add(campaignData.campaignFleetData.unitsBeforeBattle[i]);
                    }
                    if (name == "unitsExpFleetList" && survivor != null && survivor.veterancyExp > campaignData.campaignFleetData.unitsBeforeBattle[i].veterancyExp)
                    {
                        units.Add(survivor);
                        unitsBefore.Add(campaignData.campaignFleetData.unitsBeforeBattle[i]);
                    }
                }
                firstCovered = units.Count;
            }

            bool changed = (storagePanel.interfaceObjects.Count == 0 && units.Count > 0) || scrollItemList.Count != units.Count;
            for (int i = 0; i < units.Count && !changed; i++)
            {
                changed = scrollItemList[i] != units[i].id || scrollTypeList[i] != units[i].type;
            }
            if (!changed)
            {
                return;
            }

            storagePanel.interfaceObjects.Clear();
            scrollItemList.Clear();
            scrollTypeList.Clear();
            bool hasLimit = name == "leftCampaignFleetList" && (campaignData.campaignMapData.mapNodes[campaignData.currentNode].hasLimitedSupplyAmount || campaignData.campaignMapData.mapNodes[campaignData.currentNode].hasLimitedUnitCount);
            for (int i = 0; i < units.Count; i++)
            {
                scrollItemList.Add(units[i].id);
                scrollTypeList.Add(units[i].type);
                InterfaceButton newButton = AddFleetUnitRow(units[i]);

                // Row 0 of the player's list is the flagship, which always joins the battle.
                if (hasLimit && i > 0 && i < firstCovered)
                {
                    InterfaceToggleButton newToggle = new InterfaceToggleButton();
                    newToggle.Init(interfaceName, "campaignUnitLimitToggle", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.88, 0.1, 0.1, 0.8, "MM\\CheckButtonUp", newButton, controller);
                    newToggle.InitButton("MM\\CheckButtonDown", controller.controllerGame.Content);
                    newToggle.visible = true;
                    newToggle.fixYtoX = true;
                    newToggle.maxPercentDimensions = new Vector2(0.1f, 1f);
                    newToggle.posNeedsUpdate = true;
                    newToggle.isSimpleToggle = true;
                    newToggle.buttonDown = campaignData.chosenUnits.Contains(units[i].id);
                    newToggle.hasParentScrollPanel = true;
                    newToggle.parentScrollPanel = this;
                    newButton.interfaceObjects.Add(newToggle);
                }

                if (i >= firstCovered)
                {
                    InterfacePanel newPanel = AddRowPanel(newButton, "purpleCover", 0, 0, 1, 1, "MM\\WhiteBar");
                    newPanel.objectColor = new Color(128, 0, 128);
                    newPanel.alpha = 0.25f;
                }

                if (name == "unitsExpFleetList")
                {
                    // The battle results animate veterancyBarPanelAnim from the old width to the
                    // new one.
                    float maxExp = controller.controllerGame.LookupUnitTypeInfo(units[i].type).maxExp;
                    float oldWidth = 0;
                    float newWidth = 0;
                    if (maxExp > 0)
                    {
                        oldWidth = Math.Min(1f, unitsBefore[i].veterancyExp / maxExp);
                        newWidth = Math.Min(1f, units[i].veterancyExp / maxExp);
                    }

                    InterfacePanel backPanel = AddRowPanel(newButton, "veterancyBack", 0.6, 0.75, 0.35, 0.15, "MM\\WhiteBar");
                    backPanel.objectColor = new Color(40, 40, 40);

                    string[] barNames = { "veterancyBarPanel", "veterancyBarPanelAnim", "veterancyBarPanelOld" };
                    float[] barWidths = { newWidth, oldWidth, oldWidth };
                    Color[] barColors = { new Color(120, 110, 60), new Color(237, 217, 127), new Color(200, 160, 40) };
                    for (int j = 0; j < barNames.Length; j++)
                    {
                        AddRowPanel(backPanel, barNames[j], 0, 0, barWidths[j], 1, "MM\\WhiteBar").objectColor = barColors[j];
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row for a fleet unit to storagePanel and returns it, for the list to add its
        /// own children: a button named "campaignUnitButton" whose objectDataFloat is the unit's
        /// id and objectDataType its type, holding the unit's icon and name (AddUnitLabel: the
        /// flagship's reads "Flagship", reinforcement and allied titles theirs) and, for a unit
        /// with health, a health bar under the name. It is as tall as scrollItemHeight.
        /// </summary>
        public InterfaceButton AddFleetUnitRow(CampaignFleetUnit inFleetUnit)
        {
            ScrollIconInfo iconInfo = GetScrollIconInfo(inFleetUnit);

            InterfaceButton newButton = AddRowButton("campaignUnitButton");
            newButton.objectDataFloat = inFleetUnit.id;
            newButton.objectDataType = inFleetUnit.type;

            AddUnitLabel(newButton, iconInfo);

            if (iconInfo.tempMaxHealth > 0)
            {
                InterfacePanel backPanel = AddRowPanel(newButton, "healthBarBack", 0.055, 0.8, 0.45, 0.12, "MM\\WhiteBar");
                backPanel.objectColor = new Color(40, 40, 40);
                AddRowPanel(backPanel, "healthBar", 0, 0, Math.Min(1f, inFleetUnit.currentHealth / iconInfo.tempMaxHealth), 1, "MM\\WhiteBar").objectColor = new Color(0, 200, 0);
            }

            return newButton;
        }
    }
}
