using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
#if !NETFX_CORE && !WINDOWS_PHONE
using Steamworks;
#endif
#if WINDOWS_PHONE
using GestureSample = Microsoft.Xna.Framework.Input.GestureSample;
#endif

namespace EmpyreanFrontier
{
    public class InterfaceArcadeTDPanel : InterfaceObject
    {
        public List<InterfacePanel> mapImagePanels = new List<InterfacePanel>(); //need to load them on Init
        public InterfacePanel mapNamePanel = new InterfacePanel();
        public InterfaceScrollPanel mapsScrollPanel = new InterfaceScrollPanel();

        public InterfaceButton mapCancelButton = new InterfaceButton();
        public InterfaceButton mapAcceptButton = new InterfaceButton();

        public InterfacePanel towerDefensePanel = new InterfacePanel();
        InterfaceTogglePanel levelTDTogglePanel1 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelTDTogglePanel2 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelTDTogglePanel3 = new InterfaceTogglePanel();
        

        public InterfacePanel waveDefensePanel = new InterfacePanel();
        InterfaceTogglePanel levelWDTogglePanel1 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelWDTogglePanel2 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelWDTogglePanel3 = new InterfaceTogglePanel();
        
        public int numPlayers = 2;

        public override void Init(string currentInterfaceName, string currentName, ContentManager interfaceContent,
            GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH,
            double percentSizeW, double percentSizeH, String filename, InterfaceObject currentParent, InterfaceController interfaceController)
        {
            base.Init(currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW,
                percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, interfaceController);

            for (int i = 0; i < 4; i++)
            {
                InterfacePanel tempPanel = new InterfacePanel();
                if (i == 0)
                    tempPanel.Init("ArcadeTD", "Level 1", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                           0.7445, 0.129, 0.243, 0.428, "MapP\\mapTD1Preview", this, interfaceController);
                else if (i == 1)
                    tempPanel.Init("ArcadeTD", "Level 2", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                           0.7445, 0.129, 0.243, 0.428, "MapP\\mapTD2Preview", this, interfaceController);
                else if (i == 2)
                   tempPanel.Init("ArcadeTD", "Level 3", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                          0.7445, 0.129, 0.243, 0.428, "MapP\\mapTD3Preview", this, interfaceController);
                else
                    tempPanel.Init("ArcadeTD", "Level 4", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                           0.7445, 0.129, 0.243, 0.428, "MapP\\mapTD3Preview", this, interfaceController);
                mapImagePanels.Add(tempPanel);
                interfaceObjects.Add(tempPanel);
            }
            InterfacePanel tempNamePanel = new InterfacePanel();
            tempNamePanel.Init("ArcadeTD", "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                   0.765, 0.61, 0.2, 0.075, "MM\\BlankPanel", this, interfaceController);
            tempNamePanel.objectText = "map1";
            tempNamePanel.hasText = true;
            tempNamePanel.textCentered = true;
            tempNamePanel.textCenteredVert = true;
            tempNamePanel.fontSize *= 1.1f;
            mapNamePanel = tempNamePanel;
            interfaceObjects.Add(tempNamePanel);
            
            towerDefensePanel = new InterfacePanel();
            towerDefensePanel.Init("ArcadeTD", "TowerDefensePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.0335, 0.105, 0.665, 0.605, "MM\\MenuPanel3", this, interfaceController);
            towerDefensePanel.visible = true;

            InterfaceTabPanel tdTabPanel = new InterfaceTabPanel();
            tdTabPanel.Init("ArcadeTD", "TowerDefensePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0, 1, 1, "MM\\MenuPanel3", towerDefensePanel, interfaceController);
            tdTabPanel.visible = true;

            InterfacePanel difficultyTitlePanelTD = new InterfacePanel();
            difficultyTitlePanelTD.Init("ArcadeTD", "difficultyTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 
                0, 0, 1, 0.2, "MM\\MenuPanel3", tdTabPanel, interfaceController);
            difficultyTitlePanelTD.fullscreen = false;
            tdTabPanel.interfaceObjects.Add(difficultyTitlePanelTD);

            difficultyTitlePanelTD = new InterfacePanel();
            difficultyTitlePanelTD.Init("ArcadeTD", "difficultyTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0, 0.25, 0.1, "MM\\MenuPanel2WideDark", tdTabPanel, interfaceController);
            difficultyTitlePanelTD.fullscreen = false;
            difficultyTitlePanelTD.hasText = true;
            difficultyTitlePanelTD.textCentered = true;
            difficultyTitlePanelTD.textCenteredVert = true;
            difficultyTitlePanelTD.textColor = new Color(200, 200, 200, 255);
            difficultyTitlePanelTD.fontType = 1;
            difficultyTitlePanelTD.fontSize = 1.35f;
            difficultyTitlePanelTD.objectText = "Difficulty Select:";
            tdTabPanel.interfaceObjects.Add(difficultyTitlePanelTD);
            

            InterfaceTabButton tdeasyTierButton = new InterfaceTabButton();
            tdeasyTierButton.Init("ArcadeTD", "tier1Tab", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.25, 0, 0.25, 0.1, "MM\\BlankWideButtonUp", tdTabPanel, interfaceController);
            tdeasyTierButton.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            tdeasyTierButton.parentPanel = tdTabPanel;
            tdeasyTierButton.visible = true;
            tdeasyTierButton.buttonDown = true;
            tdeasyTierButton.hasText = true;
            tdeasyTierButton.fontSize = 1.25f;
            tdeasyTierButton.objectText = "Easy";
            tdeasyTierButton.textCentered = true;
            tdeasyTierButton.textCenteredVert = true;
            tdeasyTierButton.textColor = new Color(150, 150, 150, 255);
            tdTabPanel.interfaceObjects.Add(tdeasyTierButton);

            InterfacePanel tdEasyPanel = new InterfacePanel();
            tdEasyPanel.Init("ArcadeTD", "buildingCommands", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0.1, 1, 0.9, "MM\\TDBackground1", tdTabPanel, interfaceController);
            tdEasyPanel.visible = false;
            
            //----------------------Normal Level Pack--------------------------
            levelTDTogglePanel1 = new InterfaceTogglePanel();
            levelTDTogglePanel1.Init("ArcadeTD", "levelTogglePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0, 1, 1, "MM\\BlankPanel", tdEasyPanel, interfaceController);

            for (int i = 0; i < 4; i++)
            {
                InterfaceToggleButton levelToggleButton = new InterfaceToggleButton();
                levelToggleButton.Init("ArcadeTD", "levelButton" + i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                    0.0805 * ((i * 2) + 1), 0.075, 0.1175, 0.25, "HexP\\hexBlankBlueUp", levelTDTogglePanel1, interfaceController);
                levelToggleButton.InitButton("HexP\\hexBlankBlueDown", interfaceContent);
                levelToggleButton.fullscreen = false;
                levelToggleButton.hasText = true;
                levelToggleButton.textCentered = true;
                levelToggleButton.textCenteredVert = true;
                levelToggleButton.textColor = new Color(200, 200, 200, 255);
                levelToggleButton.fontSize = 1.1f;
                levelToggleButton.objectText = "Level " + (i + 1).ToString();
                if (i == 0)
                    levelToggleButton.buttonDown = true;
                else
                    levelToggleButton.buttonDown = false;
                levelTDTogglePanel1.interfaceObjects.Add(levelToggleButton);
                levelTDTogglePanel1.toggleButtons.Add(levelToggleButton);
            }
            tdEasyPanel.interfaceObjects.Add(levelTDTogglePanel1);

            tdTabPanel.interfaceObjects.Add(tdEasyPanel);
            tdeasyTierButton.tabPanel = tdEasyPanel;

            //Normal Tier, Tier 2
            InterfaceTabButton tdnormalTierButton = new InterfaceTabButton();
            tdnormalTierButton.Init("ArcadeTD", "tier2Tab", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.5, 0, 0.25, 0.1, "MM\\BlankWideButtonUp", tdTabPanel, interfaceController);
            tdnormalTierButton.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            tdnormalTierButton.parentPanel = tdTabPanel;
            tdnormalTierButton.visible = true;
            tdnormalTierButton.buttonDown = false;
            tdnormalTierButton.hasText = true;
            tdnormalTierButton.fontSize = 1.25f;
            tdnormalTierButton.objectText = "Normal";
            tdnormalTierButton.textCentered = true;
            tdnormalTierButton.textCenteredVert = true;
            tdnormalTierButton.textColor = new Color(150, 150, 150, 255);
            tdTabPanel.interfaceObjects.Add(tdnormalTierButton);

            InterfacePanel normalPanel = new InterfacePanel();
            normalPanel.Init("ArcadeTD", "buildingCommands", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0.1, 1, 0.9, "MM\\TDBackground2", tdTabPanel, interfaceController);
            normalPanel.visible = false;

            tdTabPanel.interfaceObjects.Add(normalPanel);
            tdnormalTierButton.tabPanel = normalPanel;

            //Hard Tier, Tier 3
            InterfaceTabButton tdHardTierButton = new InterfaceTabButton();
            tdHardTierButton.Init("ArcadeTD", "tier3Tab", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.75, 0, 0.25, 0.1, "MM\\BlankWideButtonUp", tdTabPanel, interfaceController);
            tdHardTierButton.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            tdHardTierButton.parentPanel = tdTabPanel;
            tdHardTierButton.visible = true;
            tdHardTierButton.buttonDown = false;
            tdHardTierButton.hasText = true;
            tdHardTierButton.fontSize = 1.25f;
            tdHardTierButton.objectText = "Hard";
            tdHardTierButton.textCentered = true;
            tdHardTierButton.textCenteredVert = true;
            tdHardTierButton.textColor = new Color(150, 150, 150, 255);
            tdTabPanel.interfaceObjects.Add(tdHardTierButton);

            InterfacePanel hardPanel = new InterfacePanel();
            hardPanel.Init("ArcadeTD", "buildingCommands", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0.1, 1, 0.9, "MM\\TDBackground3", tdTabPanel, interfaceController);
            hardPanel.visible = false;

            tdTabPanel.interfaceObjects.Add(hardPanel);
            tdHardTierButton.tabPanel = hardPanel;

            //-------------------------------------------------------------------

            tdTabPanel.tabButtons.Add(tdeasyTierButton);
            tdTabPanel.tabButtons.Add(tdnormalTierButton);
            tdTabPanel.tabButtons.Add(tdHardTierButton);

            //--------------------

            towerDefensePanel.interfaceObjects.Add(tdTabPanel);

            InterfaceUnitPanel towerDefenseButtonClear = new InterfaceUnitPanel();
            towerDefenseButtonClear.Init("ArcadeTD", "TowerDefensePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0, 1, 1, "MM\\MenuPanel3Clear", towerDefensePanel, interfaceController);
            towerDefensePanel.interfaceObjects.Add(towerDefenseButtonClear);

            interfaceObjects.Add(towerDefensePanel);
            //--------

            InterfaceUnitPanel skirmishPanel = new InterfaceUnitPanel();
            skirmishPanel.Init("ArcadeTD", "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.0335, 0.105, 0.665, 0.605, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel playersPanelTitle = new InterfacePanel();
            playersPanelTitle.Init("ArcadeTD", "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0d, 1, 0.1251, "MM\\MenuPanel3Wide", skirmishPanel, interfaceController);
            playersPanelTitle.hasText = true;
            playersPanelTitle.objectText = "Map Selection";
            playersPanelTitle.textCentered = true;
            playersPanelTitle.textCenteredVert = true;
            playersPanelTitle.fontSize *= 1.5f;

            skirmishPanel.interfaceObjects.Add(playersPanelTitle);

            InterfacePanel playersPanel = new InterfacePanel();
            playersPanel.Init("ArcadeTD", "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.7, 0.125, 0.3, 0.875, "MM\\MenuPanel3", skirmishPanel, interfaceController);
            InterfacePanel columnHeaders = new InterfacePanel();
            columnHeaders.Init("ArcadeTD", "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0.8, 1, 0.2, "MM\\MenuPanel3", playersPanel, interfaceController);
            
            InterfaceButton acceptButton = new InterfaceButton();
            acceptButton.Init("ArcadeTD", "mapAccept", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.1, 0.2, 0.35, 0.6, "MM\\BlankButtonUp", columnHeaders, interfaceController);
            acceptButton.InitButton("MM\\BlankButtonDown", interfaceContent);
            acceptButton.hasText = true;
            acceptButton.objectText = "Accept";
            acceptButton.textCentered = true;
            acceptButton.textCenteredVert = true;
            acceptButton.fontSize *= 1.1f;
            columnHeaders.interfaceObjects.Add(acceptButton);

            acceptButton = new InterfaceButton();
            acceptButton.Init("ArcadeTD", "mapCancel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.55, 0.2, 0.35, 0.6, "MM\\BlankButtonUp", columnHeaders, interfaceController);
            acceptButton.InitButton("MM\\BlankButtonDown", interfaceContent);
            acceptButton.hasText = true;
            acceptButton.objectText = "Cancel";
            acceptButton.textCentered = true;
            acceptButton.textCenteredVert = true;
            acceptButton.fontSize *= 1.1f;
            columnHeaders.interfaceObjects.Add(acceptButton);
            
            playersPanel.interfaceObjects.Add(columnHeaders);

            skirmishPanel.interfaceObjects.Add(playersPanel);

            //--------

            InterfaceScrollPanel gameMapsScrollPanel = new InterfaceScrollPanel();
            gameMapsScrollPanel.arrowScale = 0.05f;
            gameMapsScrollPanel.Init("ArcadeTD", "arcadeModeScroll", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0.125, 0.701, 0.875, "MM\\MenuPanel3", skirmishPanel, interfaceController);
            mapsScrollPanel = gameMapsScrollPanel;
            
            skirmishPanel.interfaceObjects.Add(gameMapsScrollPanel);

            interfaceObjects.Add(skirmishPanel);
            //---------

            InterfacePanel tempBG = new InterfacePanel();
            tempBG.Init("ArcadeTD", "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0, 0, 1, 1, "MM\\SkirmishBackgroundCover", this, interfaceController);
            tempBG.visible = true;
            interfaceObjects.Add(tempBG);

            InterfacePanel menuTitle = new InterfacePanel();
            menuTitle.Init("ArcadeTD", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
               0, 0, 1, 0.075, "MM\\BlankPanel", this, interfaceController);
            menuTitle.objectText = "Arcade Menu";
            menuTitle.hasText = true;
            menuTitle.textCentered = true;
            menuTitle.textCenteredVert = true;
            menuTitle.fontSize *= 0.75f;
            menuTitle.fontType = 5;
            menuTitle.textColor = new Color(220, 180, 0, 255);
            interfaceObjects.Add(menuTitle);

            InterfacePanel bgRectGameP = new InterfacePanel();
            bgRectGameP.Init(currentInterfaceName, "GameBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            bgRectGameP.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(bgRectGameP);
            InterfaceButton someButton = new InterfaceButton();
            someButton.Init("ArcadeTD", "Game", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            someButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            someButton.visible = true;
            someButton.fullscreen = false;
            someButton.hasText = true;
            someButton.fontSize *= 1.66f;
            someButton.textCentered = true;
            someButton.textCenteredVert = true;
            someButton.objectText = "Start";
            interfaceObjects.Add(someButton);

            InterfacePanel bgRectGameP2 = new InterfacePanel();
            bgRectGameP2.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            bgRectGameP2.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(bgRectGameP2);
            someButton = new InterfaceButton();
            someButton.Init("ArcadeTD", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            someButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            someButton.visible = true;
            someButton.fullscreen = false;
            someButton.hasText = true;
            someButton.fontSize *= 1.66f;
            someButton.textCentered = true;
            someButton.textCenteredVert = true;
            someButton.objectText = "Back";
            interfaceObjects.Add(someButton);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            bool resetMapSelect = false;
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "TowerDefensePanel")
                {
                    interfaceObjects[i].visible = false;
                    if (!controller.controllerGame.mapSkirmishToggle)
                        interfaceObjects[i].visible = true;
                }
                if (interfaceObjects[i].name == "ModeSelectPanel")
                {
                    interfaceObjects[i].visible = false;
                    if (controller.controllerGame.mapSkirmishToggle)
                        interfaceObjects[i].visible = true;
                    
                }
                if (interfaceObjects[i].name == "ModeSelectPanel" && interfaceObjects[i].visible == false)
                {
                    if (controller.controllerGame.mapSkirmishCancel)
                        resetMapSelect = true;
                    else
                        mapsScrollPanel.selectedItemPrevious = mapsScrollPanel.selectedItem;
                }
            }

            if (resetMapSelect)
            {
                controller.controllerGame.mapSkirmishCancel = false;
                mapsScrollPanel.selectedItem = mapsScrollPanel.selectedItemPrevious;
            }

            if (levelTDTogglePanel1.checkIfVisible() == true)
            {
                for (int i = 0; i < levelTDTogglePanel1.toggleButtons.Count; i++)
                {
                    if (levelTDTogglePanel1.toggleButtons[i].buttonDown == true)
                    {
                        for (int j = 0; j < mapImagePanels.Count; j++)
                        {
                            if (levelTDTogglePanel1.toggleButtons[i].objectText == mapImagePanels[j].name)
                            {
                                mapImagePanels[j].visible = true;
                                mapNamePanel.objectText = levelTDTogglePanel1.toggleButtons[i].objectText;
                            }
                            else
                                mapImagePanels[j].visible = false;
                        }
                    }
                }
            }

            base.Update(mX, mY, mL, mR);
            //update regardless of visible
        }
    }
}
