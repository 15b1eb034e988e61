/*
 * Builds the arcade menu screen and keeps its mode preview in step with the player's choice. Init
 * creates the children once: one preview image per arcade mode in mapImagePanels, a caption panel
 * kept in mapNamePanel, the mode scroll list, a full-screen cover, a title, and Start and Back
 * buttons, each over a tinted bar. Each frame, Update first sets the visibility of children found
 * by name from the game's mapSkirmishToggle. It then saves or restores the maps list selection
 * around a cancel, shows the previews whose name matches the selected mode, and finally calls
 * base.Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;
using System.Net.Sockets;

namespace EmpyreanFrontier
{
    public class InterfaceArcadePanel : InterfaceObject
    {
        /// <summary>
        /// Number of previews Init builds. Index 0 is Boss Rush, and indices 1, 2 and higher pick
        /// the Tower Defense, Wave Defense and Level 4 branches of the loop.
        /// </summary>
        private int numArcadeModes = 1;

        public InterfaceScrollPanel arcadeModeScroll = new InterfaceScrollPanel();
        /// <summary>
        /// Preview images, one per mode. They are also in interfaceObjects, and Update shows only
        /// those whose name matches the current selection.
        /// </summary>
        public List<InterfacePanel> mapImagePanels = new List<InterfacePanel>();
        /// <summary>
        /// Replaced in Init by the caption panel it creates; Update writes the selected mode's map
        /// text into it.
        /// </summary>
        public InterfacePanel mapNamePanel = new InterfacePanel();

        /// <summary>
        /// Only its selectedItem and selectedItemPrevious are used here, to undo a selection change
        /// when the game reports a cancel.
        /// </summary>
        public InterfaceScrollPanel mapsScrollPanel = new InterfaceScrollPanel();

        public InterfacePanel towerDefensePanel = new InterfacePanel();
        InterfaceTogglePanel levelTDTogglePanel1 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelTDTogglePanel2 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelTDTogglePanel3 = new InterfaceTogglePanel();

        public InterfacePanel waveDefensePanel = new InterfacePanel();
        InterfaceTogglePanel levelWDTogglePanel1 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelWDTogglePanel2 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelWDTogglePanel3 = new InterfaceTogglePanel();

        public int numPlayers = 2;


        public InterfaceArcadePanel()
            : base()
        {

        }

        public override void  Init(string currentInterfaceName, string currentName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController interfaceController)
        {
 	        base.Init(currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, interfaceController);

            for (int i = 0; i < numArcadeModes; i++)
            {
                InterfacePanel imagePanel = new InterfacePanel();
                // All previews share one rectangle at the right of the screen; only the name and
                // image differ. The name must equal a scroll item's objectDataType for Update to
                // reveal it.
                if (i == 0)
                {
                    imagePanel.Init("Arcade", "Boss Rush", interfaceContent,   interfaceGraphics,   screenWidth,   screenHeight,   0.7445,   0.129,   0.243,   0.428, "ModeP\\bossRush", this, interfaceController);
                }
                else if (i == 1)
                {
                    imagePanel.Init("Arcade", "Tower Defense", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MapP\\mapTD2Preview", this, interfaceController);
                }
                else if (i == 2)
                {
                    imagePanel.Init("Arcade", "Wave Defense", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MapP\\mapTD3Preview", this, interfaceController);
                }
                else
                {
                    imagePanel.Init("Arcade", "Level 4", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MapP\\mapTD3Preview", this, interfaceController);
                }

                mapImagePanels.Add(imagePanel);
                // Kept in both lists: mapImagePanels so Update can look it up, and
                // interfaceObjects so it is one of this panel's children.
                interfaceObjects.Add(imagePanel);
            }

            InterfacePanel MapPanel = new InterfacePanel();
            MapPanel.Init("Arcade", "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.765, 0.61, 0.2, 0.075, "MM\\BlankPanel", this, interfaceController);
            MapPanel.objectText = "map1";
            MapPanel.hasText = true;
            MapPanel.textCentered = true;
            MapPanel.textCenteredVert = true;
            // Scales whatever fontSize the panel holds after Init, making the caption 10% larger.
            MapPanel.fontSize *= 1.1f;
            mapNamePanel = MapPanel;
            interfaceObjects.Add(MapPanel);

            // A fresh scroll panel replaces the field's initial one. Its border, arrow and fill
            // settings are assigned before Init is called.
            arcadeModeScroll = new InterfaceScrollPanel();
            arcadeModeScroll.usesBorders = true;
            arcadeModeScroll.borderPercentOfSW = 0.005f;
            arcadeModeScroll.arrowScale = 0.05f;
            arcadeModeScroll.fillWithoutScrollBar = true;
            arcadeModeScroll.Init("Game", "arcadeModeScroll", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.79, "MM\\BlankPanel", this, interfaceController);
            arcadeModeScroll.visible = true;

            interfaceObjects.Add(arcadeModeScroll);

            InterfacePanel tempPanel = new InterfacePanel();
            // Covers the whole area, with offset 0,0 and size 1 by 1.
            tempPanel.Init("Arcade", "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1, 1, "MM\\TutorialBackgroundCover", this, interfaceController);
            tempPanel.visible = true;
            interfaceObjects.Add(tempPanel);

            InterfacePanel TitlePanel = new InterfacePanel();
            TitlePanel.Init("Arcade", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1, 0.075, "MM\\BlankPanel", this, interfaceController);
            TitlePanel.objectText = "Arcade Menu";
            TitlePanel.hasText = true;
            TitlePanel.textCentered = true;
            TitlePanel.textCenteredVert = true;
            TitlePanel.fontSize *= 0.75f;
            TitlePanel.fontType = 5;
            TitlePanel.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            TitlePanel.animateTyping = false;
            interfaceObjects.Add(TitlePanel);


            // back button    
            InterfacePanel backPanel = new InterfacePanel();
            // Tinted bar with the same rectangle as the Start button, added just before it. Its
            // color (50,0,0,50) is a dark red with low alpha.
            backPanel.Init(currentInterfaceName, "GameBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            backPanel.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(backPanel);

            InterfaceButton button = new InterfaceButton();
            // The Up texture goes to Init and the DarkDown texture to InitButton, which is called
            // after Init.
            button.Init("Arcade", "Game", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            button.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button.visible = true;
            button.fullscreen = false;
            button.hasText = true;
            button.fontSize *= 1.66f;
            button.textCentered = true;
            button.textCenteredVert = true;
            button.objectText = "Start";
            interfaceObjects.Add(button);


            // back button    
            backPanel = new InterfacePanel();
            // Mirrors the Start bar. 0.872 + 0.113 puts that bar's right edge at 0.985, so both
            // bars sit 0.015 from their side.
            backPanel.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            backPanel.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(backPanel);

            button = new InterfaceButton();
            button.Init("Arcade", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            button.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button.visible = true;
            button.fullscreen = false;
            button.hasText = true;
            button.fontSize *= 1.66f;
            button.textCentered = true;
            button.textCenteredVert = true;
            button.objectText = "Back";
            interfaceObjects.Add(button);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Set when the maps selection must be rolled back. The restore waits until the loop
            // has visited every child.
            bool createNewPlayer = false;

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                // TowerDefensePanel is shown only while mapSkirmishToggle is false, and
                // ModeSelectPanel only while it is true, so each frame at most one of the two is
                // visible.
                if (interfaceObjects[i].name == "TowerDefensePanel")
                {
                    interfaceObjects[i].visible = false;
                    if (!controller.controllerGame.mapSkirmishToggle)
                    {
                        interfaceObjects[i].visible = true;
                    }
                }

                if (interfaceObjects[i].name == "ModeSelectPanel")
                {
                    interfaceObjects[i].visible = false;
                    if (controller.controllerGame.mapSkirmishToggle)
                    {
                        interfaceObjects[i].visible = true;
                    }
                }

                // Visibility was set just above in the same iteration, so this branch runs exactly
                // when mapSkirmishToggle is false. With a pending cancel it flags a rollback;
                // otherwise it records the current maps selection as the one to fall back to.
                if (interfaceObjects[i].name == "ModeSelectPanel" && !interfaceObjects[i].visible)
                {
                    if (controller.controllerGame.mapSkirmishCancel)
                    {
                        createNewPlayer = true;
                    }
                    else
                    {
                        mapsScrollPanel.selectedItemPrevious = mapsScrollPanel.selectedItem;
                    }
                }
            }

            if (createNewPlayer)
            {
                // Clearing the flag makes the rollback happen once per cancel rather than on every
                // later frame.
                controller.controllerGame.mapSkirmishCancel = false;
                mapsScrollPanel.selectedItem = mapsScrollPanel.selectedItemPrevious;
            }


            // Example: if the selected item's objectDataType is "Boss Rush", that preview is shown
            // and every other preview is hidden. The caption then takes the text of the item's
            // child named mapDataType; if no such child exists, the caption keeps its old text.
            if (arcadeModeScroll.selectedItem != null)
            {
                for (int i = 0; i < mapImagePanels.Count; i++)
                {
                    if (arcadeModeScroll.selectedItem.objectDataType == mapImagePanels[i].name)
                    {
                        mapImagePanels[i].visible = true;
                        for (int j = 0; j < arcadeModeScroll.selectedItem.interfaceObjects.Count; j++)
                        {
                            if (arcadeModeScroll.selectedItem.interfaceObjects[j].name == "mapDataType")
                            {
                                mapNamePanel.objectText = arcadeModeScroll.selectedItem.interfaceObjects[j].objectText; ;
                            }
                        }
                    }
                    else
                    {
                        mapImagePanels[i].visible = false;
                    }
                }

            }

            // A pressed toggle button selects the preview whose name equals the button text. Each
            // pressed button hides every non-matching preview, so when several are pressed, the
            // last one in toggleButtons wins.
            if (levelTDTogglePanel1.checkIfVisible())
            {
                for (int i = 0; i < levelTDTogglePanel1.toggleButtons.Count; i++)
                {
                    if (levelTDTogglePanel1.toggleButtons[i].buttonDown)
                    {
                        for (int j = 0; j < mapImagePanels.Count; j++)
                        {
                            if (levelTDTogglePanel1.toggleButtons[i].objectText == mapImagePanels[j].name)
                            {
                                mapImagePanels[j].visible = true;
                                mapNamePanel.objectText = levelTDTogglePanel1.toggleButtons[i].objectText; ;
                            }
                            else
                            {
                                mapImagePanels[j].visible = false;
                            }
                        }
                    }
                }
            }

            // Runs after all visibility changes, so the children are updated with this frame's
            // state.
            base.Update(mX, mY, mL, mR);
        }

    }
}
