using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Refills the rows that callers empty when the content changes. An autoFormat panel whose
        /// objectText is new (originalText nulled or different, or no rows yet) is wrapped with
        /// FormatText and laid out as one text row per line in storagePanel; objectText is kept
        /// unwrapped and originalText holds it, as the callers compare against. The campaign and
        /// quest dialogue option lists get one button per current option when emptied; the fleet
        /// and store lists are filled by RefillFleetUnitRows and RefillStoreRows, the map's quest,
        /// faction and tech tabs by RefillCampaignTabRows, the battle menu's forces lists by
        /// RefillBattleRows, the planet and moon panels' bases and trade route lists by
        /// RefillCelestialRows and the fleet portrait's ship list by RefillFleetInfoRows. "[image]"
        /// tags are not laid out as pictures: imageObjectText is not shown (imageStoragePanel stays
        /// empty) and inline tags are left out of the shown lines.
        /// </summary>
        public void RefillRows()
        {
            if (autoFormat && objectText != null && (originalText != objectText || (storagePanel.interfaceObjects.Count == 0 && objectText.Length > 0)))
            {
                storagePanel.interfaceObjects.Clear();
                scrollPosition = 0;

                // One line width for the whole text: the storage width less a 0.025 indent, the
                // first entry the dialogue callers build for this panel.
                List<Vector3> lineWidths = new List<Vector3>();
                lineWidths.Add(new Vector3(1f - arrowWidth - 0.025f, -1f, 0.025f));
                FormatText(lineWidths);
                string[] lines = objectText.Split('\n');
                objectText = originalText;

                // A line is as tall as Draw advances it: the font's line spacing at the drawn
                // scale (modifiedFontSize from FormatText, times the viewport width over 1920).
                SpriteFont font = controller.controllerGame.textSpriteFont5;
                if (fontType == 1) { font = controller.controllerGame.textSpriteFont; }
                else if (fontType == 2) { font = controller.controllerGame.textSpriteFont2; }
                else if (fontType == 3) { font = controller.controllerGame.textSpriteFont3; }
                else if (fontType == 4) { font = controller.controllerGame.textSpriteFont4; }
                float lineHeight = font.LineSpacing * modifiedFontSize * (controller.controllerGame.graphics.GraphicsDevice.Viewport.Width / 1920.0f) / pixelDimensions.Y;

                for (int i = 0; i < lines.Length; i++)
                {
                    InterfacePanel newPanel = new InterfacePanel();
                    newPanel.Init(interfaceName, "textLine", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, lineIndents[i].Z, 0, 1 - lineIndents[i].Z, lineHeight, "MM\\BlankPanel", storagePanel, controller);
                    newPanel.visible = true;
                    newPanel.fontType = fontType;
                    newPanel.fontSize = fontSize;
                    newPanel.textColor = textColor;
                    // An inline "[image][..][..]" tag is not laid out as a picture; it is left out
                    // of the shown line.
                    newPanel.objectText = Regex.Replace(lines[i], @"\[image\](\[[^\]]*\])*", "");
                    newPanel.hasText = true;
                    newPanel.hasParentScrollPanel = true;
                    newPanel.parentScrollPanel = this;
                    storagePanel.interfaceObjects.Add(newPanel);
                }
            }

            if ((name == "dialogueOptions" || name == "questDialogueOptions") && storagePanel.interfaceObjects.Count == 0)
            {
                // The quest list shows the options of the displayed quest (the last one marked,
                // as the button handler picks it).
                List<string> options = controller.controllerGame.campaignData.currentDialogueOptions;
                if (name == "questDialogueOptions")
                {
                    options = new List<string>();
                    for (int j = 0; j < controller.controllerGame.campaignData.quests.Count; j++)
                    {
                        if (controller.controllerGame.campaignData.quests[j].currentlyDisplayed) { options = controller.controllerGame.campaignData.quests[j].currentDialogueOptions; }
                    }
                }

                scrollPosition = 0;
                // The name carries the choice as the number keys give it (1 for the first option:
                // the option read is dialogueOptions[choice - 1]); objectDataID is the option's
                // index, which the conditions check compares.
                for (int i = 0; i < options.Count; i++)
                {
                    InterfaceButton newButton = new InterfaceButton();
                    newButton.Init(interfaceName, name.Substring(0, name.Length - 1) + (i + 1), controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3", storagePanel, controller);
                    newButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                    newButton.visible = true;
                    newButton.objectDataID = i;
                    newButton.hasParentScrollPanel = true;
                    newButton.parentScrollPanel = this;

                    InterfacePanel newPanel = new InterfacePanel();
                    newPanel.Init(interfaceName, "dialogueOptionText", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.025, 0, 0.975, 1, "MM\\BlankPanel", newButton, controller);
                    newPanel.visible = true;
                    newPanel.fontType = 2;
                    newPanel.fontSize = 1f;
                    newPanel.textColor = new Color(255, 255, 255);
                    newPanel.objectText = options[i];
                    newPanel.hasText = true;
                    newPanel.textCenteredVert = true;
                    newPanel.hasParentScrollPanel = true;
                    newPanel.parentScrollPanel = this;
                    newButton.interfaceObjects.Add(newPanel);

                    storagePanel.interfaceObjects.Add(newButton);
                }
            }

            RefillFleetUnitRows();
            RefillStoreRows();
            RefillCampaignTabRows();
            RefillBattleRows();
            RefillCelestialRows();
            RefillFleetInfoRows();
        }
    }
}
