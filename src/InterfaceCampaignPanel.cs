/*
 * Builds and runs the campaign selection screen. Init assembles a tree of panels and buttons once,
 * and Update runs each frame to keep their enabled, visible and text state in step with the chosen
 * campaign, the save data and the difficulty toggles. Init hands each campaign choice to one of
 * two helpers. InitCampaignButton builds a tab button in levelSelectMenu plus a hidden detail
 * panel under the map panel. InitCampaignButtonGrey adds a plain image panel to the same menu. The
 * call order in Init fixes the tab indices Update relies on: the empire tab is index 0 and the
 * union tab is index 1. Update writes the chosen difficulty to
 * controller.controllerGame.campaignDifficulty and reads the fleet and save flag from
 * controller.controllerGame.campaignData.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Derives from InterfaceObject and overrides Init and Update. Init calls its base version
    /// first, so base setup comes before the child tree is built. Update calls its base version
    /// last, so this frame's state changes are in place before base handling runs.
    /// </summary>
    public class InterfaceCampaignPanel : InterfaceObject
    {
        /// <summary>
        /// This is the Start/Continue button. Update sets its text and disabled flag on most
        /// frames, so the values Init gives it rarely last past the first Update.
        /// </summary>
        private InterfaceButton ToGame;
        /// <summary>
        /// Tab panel of campaign choices. The helpers fill tabButtons in call order, empire tab
        /// then union tab. Update addresses the tabs both by that index and by name, so reordering
        /// the InitCampaignButton calls changes which grey panel Update shows.
        /// </summary>
        public InterfaceTabPanel levelSelectMenu = new InterfaceTabPanel();
        public List<InterfacePanel> mapImagePanels = new List<InterfacePanel>();
        public InterfacePanel mapNamePanel = new InterfacePanel();
        public InterfaceScrollPanel mapsScrollPanel = new InterfaceScrollPanel();
        public InterfaceButton mapCancelButton = new InterfaceButton();
        public InterfaceButton mapAcceptButton = new InterfaceButton();
        private InterfaceDropDownPanel PlayersPanel = new InterfaceDropDownPanel();
        private InterfaceDropDownPanel FactionsPanel = new InterfaceDropDownPanel();
        private InterfaceDropDownPanel TeamPanel = new InterfaceDropDownPanel();
        private InterfaceDropDownPanel ColorPanel = new InterfaceDropDownPanel();
        public int numPlayers = 2;
        public InterfaceTogglePanel systemModeTogglePanel = new InterfaceTogglePanel();
        public List<MapDataSkirmish> skirmishMaps = new List<MapDataSkirmish>();
        public List<MapDataSkirmish> systemMaps = new List<MapDataSkirmish>();
        private InterfaceScrollPanel skirmishMapsPanel = new InterfaceScrollPanel();
        private InterfaceScrollPanel systemMapsPanel = new InterfaceScrollPanel();
        /// <summary>
        /// Difficulty toggles. Update checks them in easy, normal, hard order, so only the first
        /// one found down sets the difficulty.
        /// </summary>
        private InterfaceToggleButton easyButton = new InterfaceToggleButton();
        private InterfaceToggleButton normalButton = new InterfaceToggleButton();
        private InterfaceToggleButton hardButton = new InterfaceToggleButton();
        
        private InterfacePanel singleSystemBack = new InterfacePanel();
        private InterfacePanel multiSystemBack = new InterfacePanel();
        private InterfaceObject previouslySelected = new InterfaceObject();
        /// <summary>
        /// Kept as a field so Update can read its pressed state and set its disabled flag each
        /// frame.
        /// </summary>
        private InterfaceButton newCampaignButton;
        /// <summary>
        /// Warning dialog. It starts hidden, is shown when newCampaignButton is released and hidden
        /// by unconfirmButton. While it is visible, Update disables every campaign tab on each
        /// frame.
        /// </summary>
        private InterfacePanel confirmationPanel;
        private InterfaceButton confirmButton;
        private InterfaceButton unconfirmButton;
        private int previousListSelected = 0;
        
        
        public override void Init(string currentInterfaceName, string currentName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, 
            double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController interfaceController)
        {
            // Runs base setup before any child is built, since every child below either names this
            // object as parent or is added to its interfaceObjects.
            base.Init(currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, interfaceController);


            // Box for the large campaign titles; InitCampaignButton names it as the parent of each
            // campaign's TutorialImagePanel.
            InterfacePanel MapImagePanel = new InterfacePanel();
            MapImagePanel.Init("InitCampaign", "MapImagePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243 ,0.428, "MM\\MenuPanel3", this, interfaceController);
            interfaceObjects.Add(MapImagePanel);

            // Box that InitCampaignButton names as parent for one hidden detail panel per campaign
            // tab, which it also adds to this box's list.
            InterfacePanel MapPanel = new InterfacePanel();
            MapPanel.Init("InitCampaign", "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3", this, interfaceController);
            interfaceObjects.Add(MapPanel);

            // Left-hand container that collects the level select menu and the confirmation dialog.
            // It is added to this object only after the campaign section below has filled it.
            InterfacePanel backPanel = new InterfacePanel();
            backPanel.Init("InitCampaign", "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.605, "MM\\MenuPanel3", this, interfaceController);
            InterfacePanel extraBackground = new InterfacePanel();
            // A negative offset and a size above 1.0 make this faint tint reach past backPanel's
            // sides. It starts 0.05 to the left and spans 1.1 of the width, so it ends 0.05 beyond
            // the right edge.
            extraBackground.Init("InitCampaign", "extraBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.05, 0.0, 1.1, 1.0, "MM\\WhiteBar", backPanel, interfaceController);
            extraBackground.alpha = 0.1f;
            extraBackground.objectColor = new Color(25,0,0);
            backPanel.interfaceObjects.Add(extraBackground);

            // Bordered frame with exactly the same rectangle as MapPanel (0.746, 0.61, 0.239,
            // 0.2626), added to this object's list after MapPanel.
            InterfacePanel levelSelectBorder = new InterfacePanel();
            levelSelectBorder.usesBorders = true; levelSelectBorder.borderPercentOfSW = 0.0025f;
            levelSelectBorder.Init("InitCampaign", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3Medium", this, interfaceController);
            interfaceObjects.Add(levelSelectBorder);
            // Fills backPanel from 0,0 to 1,1 and names it as parent. It joins backPanel's list
            // only after both campaign helpers have filled its interfaceObjects and tabButtons.
            this.levelSelectMenu.Init("InitCampaign", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", backPanel, interfaceController);

            InterfacePanel CButtonsBack = new InterfacePanel();
            // Names levelSelectMenu as parent but is held in this object's own interfaceObjects,
            // not in the menu's list.
            CButtonsBack.Init("InitCampaign", "CButtonsBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.207945, 0.0, 0.58411, 1.0, "MM\\CampaignBBack", levelSelectMenu, interfaceController);
            interfaceObjects.Add(CButtonsBack);

            // The grey image panels are created first, so levelSelectMenu.interfaceObjects starts
            // with empireGrey and unionGrey, ahead of the tab button containers. Each grey panel
            // shares the offset and size of its matching campaign button (0.04 or 0.248, width
            // 0.7125).
            InitCampaignButtonGrey(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight,
                0.04, 0, 0.7125, 1.0, "empireGrey", "MM\\CampaignBEG", "Imperial Campaign", 
                "Mission Based Campaign", "Mission Based Campaign", "-Classic RTS Campaign.\n-Story Driven Missions", 0.3f, 0.56f);

                InitCampaignButtonGrey(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight,
                    0.248, 0, 0.7125, 1.0, "unionGrey", "MM\\CampaignBUG", "Union Campaign", 
                    "Procedural Campaign", "Procedural Campaign", "-Conquest Campaign in a Randomly Generated Galaxy", 0.3f, 0.56f);

                    // The empire tab is built before the union tab, which makes it tabButtons[0];
                    // Update treats index 0 as the empire tab when choosing a grey panel. Its name
                    // is not unionCampaign, so InitCampaignButton creates it up and disabled.
                    InitCampaignButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight,
                    0.040, 0.00, 0.7125, 1.0,  "empireCampaign", "MM\\CampaignBE", "Imperial Campaign", "Mission Based Campaign", 
                    "Mission Based Campaign", "-Classic RTS Campaign.\n-Story Driven Missions\n\n(Not Implemented yet)\nTry the Union Campaign", 0.3f, 0.56f);

            // The union tab becomes tabButtons[1]. It is the only tab InitCampaignButton creates
            // pressed, so it is the selection when the screen first appears.
            InitCampaignButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight,
                0.248, 0, 0.7125, 1.0,  "unionCampaign", "MM\\CampaignBU", "Union Campaign", "Procedural Campaign", 
                "Rogue Fleet", "-Conquest Campaign in a Randomly Generated Galaxy", 0.3f, 0.56f);
            // Attached here, once both tabs exist, so backPanel receives the finished menu.
            backPanel.interfaceObjects.Add(levelSelectMenu);

            interfaceObjects.Add(backPanel);


            // Holds the Start New Campaign button over a dark tinted bar; the bar and the button
            // use the same inner rectangle (0.05, 0.1, 0.9, 0.8).
            InterfacePanel continuePanel = new InterfacePanel();
            continuePanel.Init(currentInterfaceName, "continuePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5085, 0.7725, 0.2, 0.1, "MM\\MenuPanel2", this, interfaceController);

            InterfacePanel continueBack = new InterfacePanel();
            continueBack.Init(currentInterfaceName, "continueBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.1, 0.9, 0.8, "MM\\WhiteBar", continuePanel, interfaceController);
            continueBack.objectColor = new Color(50,0,0,50);
            continuePanel.interfaceObjects.Add(continueBack);

            // Update disables or enables this each frame. In Update, releasing it has one effect:
            // it shows confirmationPanel.
            newCampaignButton = new InterfaceButton();
            newCampaignButton.Init(currentInterfaceName, "newCampaignButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.1, 0.9, 0.8, "MM\\BlankWideButtonUp", continuePanel, interfaceController);
            newCampaignButton.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            newCampaignButton.fullscreen = false;
            newCampaignButton.hasText = true;
            newCampaignButton.textCentered = true;
            newCampaignButton.textCenteredVert = true;
            newCampaignButton.fontSize = 1.0f;
            newCampaignButton.textColor = new Color(150, 150, 150);
            newCampaignButton.objectText = "Start New Campaign\n(overwrite previous)";
            continuePanel.interfaceObjects.Add(newCampaignButton);

            interfaceObjects.Add(continuePanel);


            // Warning dialog over the left container, tinted dark grey at alpha 0.9. It is added
            // to backPanel after levelSelectMenu, so it follows the menu in that list.
            confirmationPanel = new InterfacePanel();
            confirmationPanel.Init(currentInterfaceName, "confirmationPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.05, 0.5, 0.9, "Map\\white", backPanel, interfaceController);
            confirmationPanel.visible = false;
            confirmationPanel.alpha = 0.9f;
            confirmationPanel.objectColor = new Color(25,25,25);

                // The shadow, outline, title and text panels all share the name confirmText, so
                // that name does not single out one of them.
                InterfacePanel confirmShadow = new InterfacePanel();
                confirmShadow.Init(currentInterfaceName, "confirmText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 1.0, "Map\\black", confirmationPanel, interfaceController);
                confirmShadow.alpha = 0.5f;
                confirmationPanel.interfaceObjects.Add(confirmShadow);

                // Slightly larger than the dialog: offset -0.01 and size 1.02 give a frame that
                // runs 0.01 past each edge.
                InterfacePanel confirmOutline = new InterfacePanel();
                confirmOutline.Init(currentInterfaceName, "confirmText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.01, -0.01, 1.02, 1.02, "MM\\MenuPanel2", confirmationPanel, interfaceController);
                confirmationPanel.interfaceObjects.Add(confirmOutline);
                
                InterfacePanel confirmTitle = new InterfacePanel();
                // Title strip covers 0.1 to 0.2 of the dialog height; the warning text below
                // starts at 0.325 and is not centred vertically.
                confirmTitle.Init(currentInterfaceName, "confirmText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.1, 0.8, 0.1, "MM\\BlankPanel", confirmationPanel, interfaceController);
                confirmTitle.hasText = true;
                confirmTitle.textCentered = true;
                confirmTitle.textCenteredVert = true;
                confirmTitle.fontSize = 2.5f;
                confirmTitle.textColor = new Color(255,32,32);
                confirmTitle.objectText = "Warning";
                confirmationPanel.interfaceObjects.Add(confirmTitle);
                
                InterfacePanel text1 = new InterfacePanel();
                text1.Init(currentInterfaceName, "confirmText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.15, 0.325, 0.7, 0.1, "MM\\BlankPanel", confirmationPanel, interfaceController);
                text1.hasText = true;
                text1.textCentered = true;
                text1.textCenteredVert = false;
                text1.fontType = 2;
                text1.fontSize = 1.1f;
                text1.textColor = new Color(200,200,200);
                text1.objectText = "Starting a new Campaign will overwrite\nthe existing save file.\n\n\nAre you sure you want to continue?";
                confirmationPanel.interfaceObjects.Add(text1);

                confirmButton = new InterfaceButton();
                // Confirm sits at 0.1 and Cancel at 0.6, each 0.3 wide, leaving a 0.2 gap between
                // them (0.4 to 0.6).
                confirmButton.Init(currentInterfaceName, "confirmNewCampaignButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.75, 0.3, 0.15, "MM\\BlankButtonUp", confirmationPanel, interfaceController);
                confirmButton.InitButton("MM\\BlankButtonDown", interfaceContent);
                confirmButton.fullscreen = false;
                confirmButton.hasText = true;
                confirmButton.textCentered = true;
                confirmButton.textCenteredVert = true;
                confirmButton.fontSize = 1.5f;
                confirmButton.textColor = new Color(150, 150, 150);
                confirmButton.objectText = "Confirm";
                confirmButton.alpha = 0.85f;
                confirmationPanel.interfaceObjects.Add(confirmButton);

                // When released, Update hides the dialog and re-enables every campaign tab.
                unconfirmButton = new InterfaceButton();
                unconfirmButton.Init(currentInterfaceName, "unconfirmButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.6, 0.75, 0.3, 0.15, "MM\\BlankButtonUp", confirmationPanel, interfaceController);
                unconfirmButton.InitButton("MM\\BlankButtonDown", interfaceContent);
                unconfirmButton.fullscreen = false;
                unconfirmButton.hasText = true;
                unconfirmButton.textCentered = true;
                unconfirmButton.textCenteredVert = true;
                unconfirmButton.fontSize = 1.5f;
                unconfirmButton.textColor = new Color(150, 150, 150);
                unconfirmButton.objectText = "Cancel";
                unconfirmButton.alpha = 0.85f;
                confirmationPanel.interfaceObjects.Add(unconfirmButton);
            backPanel.interfaceObjects.Add(confirmationPanel);








            // Bottom-left box for the difficulty choice: a title strip over its top 0.3 and the
            // toggle panel over the remaining 0.7.
            InterfaceUnitPanel FleetPanel = new InterfaceUnitPanel();
            FleetPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.7075, 0.43, 0.1845, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel titlePanel = new InterfacePanel();
            titlePanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 0.3, "MM\\MenuPanel3Dark", FleetPanel, interfaceController);
            titlePanel.visible = true;
            titlePanel.hasText = true;
            titlePanel.fontSize = 1.5f;
            titlePanel.objectText = "Campaign Difficulty";
            titlePanel.textCentered = true;
            titlePanel.textCenteredVert = true;
            titlePanel.textColor = new Color(200,200,200,255);
            titlePanel.alpha = 0.75f;
            FleetPanel.interfaceObjects.Add(titlePanel);


            // Replaces the instance from the field initializer. Each of the three buttons below
            // goes into both its interfaceObjects and its toggleButtons.
            systemModeTogglePanel = new InterfaceTogglePanel();
            systemModeTogglePanel.Init("NewProfile", "systemModeTogglePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0.3, 1.0, 0.7, "MM\\MenuPanel3Medium", FleetPanel, interfaceController);
                easyButton = new InterfaceToggleButton();
                // Buttons sit at 0.0666, 0.4 and 0.7333, each 0.2 wide. That leaves about 0.0667
                // at each outer edge and about 0.1333 between neighbours.
                easyButton.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0666, 0.15, 0.2, 0.7, "MM\\BlankButtonUp", systemModeTogglePanel, interfaceController);
                easyButton.InitButton("MM\\BlankButtonDown", interfaceContent);
                easyButton.fullscreen = false;
                easyButton.hasText = true;
                easyButton.textCentered = true;
                easyButton.textCenteredVert = true;
                easyButton.textColor = new Color(100, 100, 100, 100);
                easyButton.fontSize = 0.9f;
                easyButton.fontType = 2;
                easyButton.objectText = "Easy";
                // Easy starts down and the other two up, so the first Update sets
                // campaignDifficulty to easy unless the player has picked another.
                easyButton.buttonDown = true;
                easyButton.alpha = 0.85f;
                easyButton.hasSeparateDownTextColor = true;
                easyButton.buttonTextColor = new Color(200,200,200,255);
                    // Overlay spanning the whole button, with inheritButtonState set and a base
                    // alpha of 0. Red and 0.25 are set as its separate down colour and down alpha.
                    InterfacePanel okayState1 = new InterfacePanel();
                    okayState1.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 1.0, "MM\\BlankButtonWhite", easyButton, interfaceController);
                    okayState1.inheritButtonState = true;
                    okayState1.alpha = 0;
                    okayState1.hasSeparateDownColor = true;
                    okayState1.buttonObjectColor = Color.Red;
                    okayState1.hasSeparateDownAlpha = true;
                    okayState1.downAlpha = 0.25f;
                    easyButton.interfaceObjects.Add(okayState1);
                systemModeTogglePanel.interfaceObjects.Add(easyButton);
                systemModeTogglePanel.toggleButtons.Add(easyButton);

                normalButton = new InterfaceToggleButton();
                normalButton.Init("NewProfile", "normalCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4, 0.15, 0.2, 0.7, "MM\\BlankButtonUp", systemModeTogglePanel, interfaceController);
                normalButton.InitButton("MM\\BlankButtonDown", interfaceContent);
                normalButton.fullscreen = false;
                normalButton.hasText = true;
                normalButton.textCentered = true;
                normalButton.textCenteredVert = true;
                normalButton.textColor = new Color(100, 100, 100, 100);
                normalButton.fontSize = 0.9f;
                normalButton.fontType = 2;
                normalButton.objectText = "Normal";
                normalButton.buttonDown = false;
                normalButton.alpha = 0.85f;
                normalButton.hasSeparateDownTextColor = true;
                normalButton.buttonTextColor = new Color(200,200,200,255);
                    // The same local variable is reused for each button's overlay. Each overlay is
                    // added to its own button before being replaced, and all three keep the name
                    // easyCampaign.
                    okayState1 = new InterfacePanel();
                    okayState1.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 1.0, "MM\\BlankButtonWhite", normalButton, interfaceController);
                    okayState1.inheritButtonState = true;
                    okayState1.alpha = 0;
                    okayState1.hasSeparateDownColor = true;
                    okayState1.buttonObjectColor = Color.Red;
                    okayState1.hasSeparateDownAlpha = true;
                    okayState1.downAlpha = 0.25f;
                    normalButton.interfaceObjects.Add(okayState1);
                systemModeTogglePanel.interfaceObjects.Add(normalButton);
                systemModeTogglePanel.toggleButtons.Add(normalButton);

                hardButton = new InterfaceToggleButton();
                hardButton.Init("NewProfile", "hardCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7333, 0.15, 0.2, 0.7, "MM\\BlankButtonUp", systemModeTogglePanel, interfaceController);
                hardButton.InitButton("MM\\BlankButtonDown", interfaceContent);
                hardButton.fullscreen = false;
                hardButton.hasText = true;
                hardButton.textCentered = true;
                hardButton.textCenteredVert = true;
                hardButton.textColor = new Color(100, 100, 100, 100);
                hardButton.fontSize = 0.9f;
                hardButton.fontType = 2;
                hardButton.objectText = "Hard";
                hardButton.buttonDown = false;
                hardButton.alpha = 0.85f;
                hardButton.hasSeparateDownTextColor = true;
                hardButton.buttonTextColor = new Color(200,200,200,255);
                    okayState1 = new InterfacePanel();
                    okayState1.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 1.0, "MM\\BlankButtonWhite", hardButton, interfaceController);
                    okayState1.inheritButtonState = true;
                    okayState1.alpha = 0;
                    okayState1.hasSeparateDownColor = true;
                    okayState1.buttonObjectColor = Color.Red;
                    okayState1.hasSeparateDownAlpha = true;
                    okayState1.downAlpha = 0.25f;
                    hardButton.interfaceObjects.Add(okayState1);
                systemModeTogglePanel.interfaceObjects.Add(hardButton);
                systemModeTogglePanel.toggleButtons.Add(hardButton);

                FleetPanel.interfaceObjects.Add(systemModeTogglePanel);


            interfaceObjects.Add(FleetPanel);

            InterfacePanel tempPanel3 = new InterfacePanel();
            // Full-screen cover. It is added after the bordered, difficulty and menu panels and
            // before the title and bottom buttons in this object's list.
            tempPanel3.Init("InitCampaign", "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SkirmishBackgroundCover", this, interfaceController);
            tempPanel3.visible = true;
            interfaceObjects.Add(tempPanel3);


            InterfacePanel panel = new InterfacePanel();
            // Title strip along the top 0.075 of this panel.
            panel.Init("InitCampaign", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 0.075, "MM\\BlankPanel", this, interfaceController);
            panel.objectText = "Campaign Menu";
            panel.hasText = true;
            panel.textCentered = true;
            panel.textCenteredVert = true;
            // Scales whatever font size base Init assigned instead of setting an absolute size;
            // the same applies to the 1.66 factor on the two bottom buttons.
            panel.fontSize *= 0.75f;
            panel.fontType = 5;
            panel.textColor = new Color(220, 180, 0,255);
            panel.animateTyping = false;
            interfaceObjects.Add(panel);


            
            InterfacePanel GameBack = new InterfacePanel();
            // Tinted bar with the same rectangle as ToGame, added just before it.
            GameBack.Init(currentInterfaceName, "GameBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            GameBack.objectColor = new Color(50,0,0,50);
            interfaceObjects.Add(GameBack);

            ToGame = new InterfaceButton();
            // Initial text only; Update replaces it with Start or Continue whenever a campaign
            // rule applies.
            ToGame.Init("InitCampaign", "Game", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            ToGame.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            ToGame.visible = true;
            ToGame.fullscreen = false;
            ToGame.hasText = true;
            ToGame.fontSize *= 1.66f;
            ToGame.textCentered = true;
            ToGame.textCenteredVert = true;
            ToGame.objectText = "Start";
            interfaceObjects.Add(ToGame);


            InterfacePanel BackBack = new InterfacePanel();
            // This bar and the Back button mirror the bottom-right pair at offset 0.015, with the
            // same 0.113 by 0.06 size.
            BackBack.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            BackBack.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(BackBack);

            // Not kept in a field, so nothing in this class changes its state after Init.
            InterfaceButton BackToMain = new InterfaceButton();
            BackToMain.Init("InitCampaign", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            BackToMain.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            BackToMain.visible = true;
            BackToMain.fullscreen = false;
            BackToMain.hasText = true;
            BackToMain.fontSize *= 1.66f;
            BackToMain.textCentered = true;
            BackToMain.textCenteredVert = true;
            BackToMain.objectText = "Back";
            interfaceObjects.Add(BackToMain);
        }


        /// <summary>
        /// Adds one campaign tab. It creates a BlankPanel container in levelSelectMenu that holds
        /// an InterfaceTabButton using imageFilename as its face. It also creates a hidden detail
        /// panel in MapPanel with the objectives text and stores that panel on the button.
        /// tutorialName becomes the name of both the container and the button, and Update compares
        /// those names against unionCampaign and empireCampaign.
        /// </summary>
        public void InitCampaignButton(ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, InterfaceController interfaceController, InterfacePanel MapPanel, InterfacePanel MapImagePanel,
            int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string tutorialName, string imageFilename, string tutorialNumber, string subTitle, string subTitle2, string objectivesText, float inReducedScaleX, float inReducedScaleY)
        {
            InterfaceTabButton MapButton = new InterfaceTabButton();
            InterfacePanel TutorialPanel = new InterfacePanel();

            InterfacePanel TutorialButtonPanel = new InterfacePanel();
            TutorialButtonPanel.Init("InitCampaign", tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, "MM\\BlankPanel", levelSelectMenu, interfaceController);
                MapButton = new InterfaceTabButton();
                // The reduced active scales are assigned before Init and InitButton are called on
                // the button.
                MapButton.reducedActiveScaleX = inReducedScaleX; MapButton.reducedActiveScaleY = inReducedScaleY;
                MapButton.Init("InitCampaign", tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", TutorialButtonPanel, interfaceController);
                MapButton.InitButton(imageFilename, interfaceContent);
                MapButton.parentPanel = levelSelectMenu;
                // Only the unionCampaign tab starts pressed. Any other name starts up and
                // disabled, so the empire tab begins unselectable until Cancel in the confirmation
                // dialog clears the flag on every tab.
                if (tutorialName == "unionCampaign")
                {
                    MapButton.buttonDown = true;
                }
                else
                {
                    MapButton.buttonDown = false;
                    MapButton.buttonDisabled = true;
                }
            MapButton.visible = true;
            MapButton.fullscreen = false;

            TutorialPanel = new InterfacePanel();
            // Detail panel inside MapPanel, hidden at first. It holds a Mission Objectives header
            // over the top 0.2 and a scrolling objectives text over the remaining 0.8.
            TutorialPanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 1.0, "MM\\MenuPanel3", MapPanel, interfaceController);
            TutorialPanel.visible = false;
            {
                InterfacePanel Tutorial1MouseOver = new InterfacePanel();
                Tutorial1MouseOver.Init("InitCampaign", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0, 0.9, 0.2, "MM\\BlankPanel", TutorialPanel, interfaceController);
                Tutorial1MouseOver.visible = true;
                Tutorial1MouseOver.hasText = true; Tutorial1MouseOver.fontSize = 1.25f;
                Tutorial1MouseOver.objectText = "Mission Objectives:";
                Tutorial1MouseOver.textCentered = false; Tutorial1MouseOver.textCenteredVert = true;
                Tutorial1MouseOver.textColor = new Color(237, 217, 127,255);
                TutorialPanel.interfaceObjects.Add(Tutorial1MouseOver);


                InterfaceScrollPanel OutlineObjectivesPanel = new InterfaceScrollPanel();
                // Receives objectivesText as given, including any newlines the caller embedded.
                // autoFormat is on and scissoring is off, with rows sized by scrollItemHeight 0.1.
                OutlineObjectivesPanel.Init("", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.2, 1.0, 0.8, "MM\\MenuPanel3Dark", TutorialPanel, interfaceController);
                OutlineObjectivesPanel.arrowScale = 0.075f;
                OutlineObjectivesPanel.objectText = objectivesText;
                OutlineObjectivesPanel.fontType = 2;
                OutlineObjectivesPanel.fontSize = 0.9f;
                OutlineObjectivesPanel.scrollItemHeight = 0.1f;
                OutlineObjectivesPanel.autoFormat = true;
                OutlineObjectivesPanel.useScissors = false;
                TutorialPanel.interfaceObjects.Add(OutlineObjectivesPanel);
            }
               

            InterfacePanel TutorialImagePanel = new InterfacePanel();
            // Large title panel. Its Init parent is MapImagePanel, but it is placed in
            // TutorialPanel's list, so it belongs to that campaign's hidden detail panel rather
            // than to MapImagePanel's own list.
            TutorialImagePanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 1.0, "MM\\MenuPanel3", MapImagePanel, interfaceController);
            TutorialImagePanel.visible = true;
            {
                InterfacePanel Tutorial1MouseOver = new InterfacePanel();
                // The first line shows tutorialNumber at font size 2. The second line, 0.1 lower
                // at the same width, shows subTitle2.
                Tutorial1MouseOver.Init("InitCampaign", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.1, 0.8, 0.2, "MM\\BlankPanel", TutorialImagePanel, interfaceController);
                Tutorial1MouseOver.visible = true;
                Tutorial1MouseOver.hasText = true; Tutorial1MouseOver.fontSize = 2f;
                Tutorial1MouseOver.objectText = tutorialNumber;
                Tutorial1MouseOver.textCentered = true;
                Tutorial1MouseOver.textColor = new Color(237, 217, 127, 255);
                TutorialImagePanel.interfaceObjects.Add(Tutorial1MouseOver);

                Tutorial1MouseOver = new InterfacePanel();
                Tutorial1MouseOver.Init("InitCampaign", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.2, 0.8, 0.2, "MM\\BlankPanel", TutorialImagePanel, interfaceController);
                Tutorial1MouseOver.visible = true;
                Tutorial1MouseOver.hasText = true; Tutorial1MouseOver.fontType = 2; Tutorial1MouseOver.fontSize = 1f;
                Tutorial1MouseOver.objectText = subTitle2;
                Tutorial1MouseOver.textCentered = true; Tutorial1MouseOver.textCenteredVert = true;
                Tutorial1MouseOver.textColor = new Color(200, 200, 200, 255);
                TutorialImagePanel.interfaceObjects.Add(Tutorial1MouseOver);
            }
            TutorialPanel.interfaceObjects.Add(TutorialImagePanel);
            MapPanel.interfaceObjects.Add(TutorialPanel);
            // Stores the detail panel on the button as its tabPanel.
            MapButton.tabPanel = TutorialPanel;

            // The button goes into its container and into the menu's tabButtons, and the container
            // goes into the menu's interfaceObjects. The order of tabButtons is what Update's
            // index check relies on.
            TutorialButtonPanel.interfaceObjects.Add(MapButton);
            this.levelSelectMenu.tabButtons.Add(MapButton);
            levelSelectMenu.interfaceObjects.Add(TutorialButtonPanel);
        }
        /// <summary>
        /// Adds a plain image panel named tutorialName directly to levelSelectMenu, with no button
        /// and no detail panel. Update finds these panels by name (unionGrey, empireGrey) and sets
        /// their visibility every frame.
        /// </summary>
        public void InitCampaignButtonGrey(ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, InterfaceController interfaceController, InterfacePanel MapPanel, InterfacePanel MapImagePanel,
           int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string tutorialName, string imageFilename, string tutorialNumber, string subTitle, string subTitle2, string objectivesText, float inReducedScaleX, float inReducedScaleY)
        {
            InterfacePanel TutorialPanel = new InterfacePanel();

            TutorialPanel.Init("InitCampaign", tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, imageFilename, levelSelectMenu, interfaceController);
            // Starts visible, but the first Update hides it unless its campaign's tab is the one
            // down.
            TutorialPanel.visible = true;
            TutorialPanel.fullscreen = false;

            levelSelectMenu.interfaceObjects.Add(TutorialPanel);
        }

        /// <summary>
        /// Per-frame rules, applied in order: open or close the confirmation dialog, lock the tabs,
        /// read the difficulty, set New Campaign and Start availability, then choose a grey panel.
        /// base.Update runs last.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Fires when the button reports pressed while the left mouse button is not held, so
            // the dialog opens after the click is let go rather than while it is held.
            if (newCampaignButton.pressed && !mL)
            {
                confirmationPanel.visible = true;
            }
            // Cancel hides the dialog and clears buttonDisabled on every tab, including the empire
            // tab that InitCampaignButton created disabled.
            if (unconfirmButton.pressed && !mL)
            {
                confirmationPanel.visible = false;

                for (int i = 0; i < levelSelectMenu.tabButtons.Count; i++)
                {
                    levelSelectMenu.tabButtons[i].buttonDisabled = false;
                }
            }
            // Runs after the Cancel check, so on the frame Cancel hides the dialog the tabs stay
            // enabled. While the dialog is up, every tab is disabled again each frame.
            if (confirmationPanel.visible)
            {
                for (int i = 0; i < levelSelectMenu.tabButtons.Count; i++)
                {
                    levelSelectMenu.tabButtons[i].buttonDisabled = true;
                }
            }

            // The first toggle found down wins, in easy, normal, hard order. If none is down,
            // campaignDifficulty keeps its previous value.
            if (easyButton.buttonDown)
            {
                controller.controllerGame.campaignDifficulty = "easy";
            }
            else if (normalButton.buttonDown)
            {
                controller.controllerGame.campaignDifficulty = "normal";
            }
            else if (hardButton.buttonDown)
            {
                controller.controllerGame.campaignDifficulty = "hard";
            }

            // Disabled by default each frame. It is enabled when the campaign fleet is empty, or
            // when the fleet has units and the tab that is down is the union or empire tab.
            // Example: 4 fleet units with the union tab down gives enabled; 4 units with no tab
            // down leaves it disabled.
            newCampaignButton.buttonDisabled = true;
            if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count > 0)
            {
                for (int i = 0; i < levelSelectMenu.tabButtons.Count; i++)
                {
                    if (levelSelectMenu.tabButtons[i].buttonDown)
                    {
                        if (levelSelectMenu.tabButtons[i].name == "unionCampaign")
                        {
                            newCampaignButton.buttonDisabled = false;
                        }
                        else if (levelSelectMenu.tabButtons[i].name == "empireCampaign")
                        {
                            newCampaignButton.buttonDisabled = false;
                        }
                    }
                }
            }
            else
            {
                newCampaignButton.buttonDisabled = false;
            }

            

            // Same pattern as newCampaignButton. With units in the fleet, the union tab shows
            // Continue when campaignData.activeSaveFile is true and Start otherwise, and the
            // empire tab always shows Start. An empty fleet gives Start and enabled. If the fleet
            // has units but no tab is down, the button stays disabled and keeps last frame's text.
            ToGame.buttonDisabled = true;
            if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count > 0)
            {
                for (int i = 0; i < levelSelectMenu.tabButtons.Count; i++)
                {
                    if (levelSelectMenu.tabButtons[i].buttonDown)
                    {
                        if (levelSelectMenu.tabButtons[i].name == "unionCampaign")
                        {
                            if (controller.controllerGame.campaignData.activeSaveFile)
                            {
                                ToGame.objectText = "Continue";
                            }
                            else
                            {
                                ToGame.objectText = "Start";
                            }
                            ToGame.buttonDisabled = false;
                        }
                        else if (levelSelectMenu.tabButtons[i].name == "empireCampaign")
                        {
                            ToGame.objectText = "Start";
                            ToGame.buttonDisabled = false;
                        }
                    }
                }
            }
            else
            {
                ToGame.objectText = "Start";
                ToGame.buttonDisabled = false;
            }


            // Hides both grey panels first so that, when no tab is down, neither one is shown.
            for (int i = 0; i < levelSelectMenu.interfaceObjects.Count; i++)
            {
                if (levelSelectMenu.interfaceObjects[i].name == "unionGrey")
                {
                    levelSelectMenu.interfaceObjects[i].visible = false;
                }
                if (levelSelectMenu.interfaceObjects[i].name == "empireGrey")
                {
                    levelSelectMenu.interfaceObjects[i].visible = false;
                }
            }

            // Index 0 is the empire tab, per the call order in Init, and shows empireGrey; any
            // other index shows unionGrey. Example: with the union tab (index 1) down, unionGrey
            // becomes visible and empireGrey stays hidden.
            for (int i = 0; i < levelSelectMenu.tabButtons.Count; i++)
            {
                if (levelSelectMenu.tabButtons[i].buttonDown)
                {
                    if (i == 0)
                    {
                        for (int h = 0; h < levelSelectMenu.interfaceObjects.Count; h++)
                        {
                            if (levelSelectMenu.interfaceObjects[h].name == "unionGrey")
                            {
                                levelSelectMenu.interfaceObjects[h].visible = false;
                            }
                            if (levelSelectMenu.interfaceObjects[h].name == "empireGrey")
                            {
                                levelSelectMenu.interfaceObjects[h].visible = true;
                            }
                        }
                    }
                    else
                    {
                        for (int h = 0; h < levelSelectMenu.interfaceObjects.Count; h++)
                        {
                            if (levelSelectMenu.interfaceObjects[h].name == "unionGrey")
                            {
                                levelSelectMenu.interfaceObjects[h].visible = true;
                            }
                            if (levelSelectMenu.interfaceObjects[h].name == "empireGrey")
                            {
                                levelSelectMenu.interfaceObjects[h].visible = false;
                            }
                        }
                    }
                }
            }
            // Runs after every flag and text above has been set for this frame.
            base.Update(mX, mY, mL, mR);
        }
    }
}
