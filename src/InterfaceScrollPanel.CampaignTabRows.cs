using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Fills the campaign map's Quests, Factions and Techs tabs from campaignData when their
        /// storage is empty; the code that changes a quest, a faction's relationship or the
        /// unlocked techs empties the list so it is built again. A quest row is a
        /// "questListButton" whose objectDataID is the quest's index (the button handler makes it
        /// selectedQuest); quests not shown in the quest list get no row.
        /// </summary>
        public void RefillCampaignTabRows()
        {
            if (storagePanel.interfaceObjects.Count > 0) { return; }

            if (name == "rogueQuestScroll")
            {
                List<CampaignQuest> quests = controller.controllerGame.campaignData.quests;
                scrollItemList.Clear();
                for (int j = 0; j < quests.Count; j++)
                {
                    if (quests[j].showInQuestList) { scrollItemList.Add(j); }
                }

                for (int i = 0; i < scrollItemList.Count; i++)
                {
                    int j = scrollItemList[i];
                    InterfaceButton newButton = AddRowButton("questListButton");
                    newButton.objectDataID = j;

                    // Titled as the quest dialogue titles it.
                    AddRowText(newButton, "questTitle", 0.05, 0, 0.9, 0.3, 1, 1f, new Color(237, 217, 127), "Quest " + (j + 1));

                    InterfacePanel newPanel = AddRowPanel(newButton, "questDescription", 0.05, 0.3, 0.9, 0.7, "MM\\BlankPanel");
                    newPanel.fontType = 2;
                    newPanel.fontSize = 0.8f;
                    newPanel.textColor = new Color(200, 200, 200);
                    newPanel.objectText = quests[j].description;
                    List<Vector3> lineWidths = new List<Vector3>();
                    lineWidths.Add(new Vector3(1f, -1f, 0f));
                    newPanel.FormatText(lineWidths);
                    newPanel.hasText = true;

                    // The selected quest's row stays highlighted, as its map markers do.
                    if (j == controller.controllerGame.campaignData.selectedQuest) { selectedItem = newButton; selectedItemPrevious = newButton; }
                }
            }

            if (name == "rogueFactionScroll")
            {
                List<CampaignCharacter> characters = controller.controllerGame.campaignData.characters;
                for (int i = 0; i < characters.Count; i++)
                {
                    InterfacePanel newItem = AddRowPanel(storagePanel, "factionListItem", 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3");
                    AddRowPanel(newItem, "factionImage", 0.025, 0.1, 0.25, 0.8, characters[i].imagePath);

                    // Name, specialty and relationship in three lines right of the picture.
                    string[] texts = { characters[i].name, characters[i].description, "relationship: " + characters[i].relationship };
                    for (int k = 0; k < texts.Length; k++)
                    {
                        InterfacePanel newPanel = AddRowText(newItem, "factionText", 0.3, 0.05 + k * 0.3, 0.7, 0.3, 2, 0.8f, new Color(200, 200, 200), texts[k]);
                        if (k == 0) { newPanel.fontType = 1; newPanel.fontSize = 1f; newPanel.textColor = new Color(237, 217, 127); }
                    }
                }
            }

            if (name == "rogueTechScroll")
            {
                List<TechData> techs = controller.controllerGame.campaignData.campaignFleetData.unlockedTechs;
                for (int i = 0; i < techs.Count; i++)
                {
                    InterfacePanel newItem = AddRowPanel(storagePanel, "techListItem", 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3");
                    AddRowPanel(newItem, "techImage", 0.025, 0.1, 0.15, 0.8, techs[i].imagePath);
                    AddRowText(newItem, "techName", 0.2, 0, 0.8, 0.5, 1, 1f, new Color(237, 217, 127), techs[i].displayName);
                    AddRowText(newItem, "techDescription", 0.2, 0.5, 0.8, 0.5, 2, 0.8f, new Color(200, 200, 200), techs[i].description);
                }
            }
        }
    }
}
