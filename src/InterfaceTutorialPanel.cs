/*
 * Builds the tutorial menu: a tab panel of tutorial cards on the left and, on the right, a preview
 * area and a details area whose contents belong to the tutorial buttons. Init creates the fixed
 * frame: preview and details backgrounds, a framed back panel holding levelSelectMenu, a
 * full-screen cover, a title, and Start and Back buttons. It then calls InitTutorialButton once
 * per tutorial. Each such call adds one card with a tab button to levelSelectMenu and one hidden
 * details panel under MapPanel, and links the two through the button's tabPanel. Update only
 * forwards to base.Update.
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
    public class InterfaceTutorialPanel : InterfaceObject
    {
        private int previousListSelected;

        /// <summary>
        /// Tab panel holding every tutorial button. InitTutorialButton parents cards to it and adds
        /// buttons to its tabButtons, so it must be initialized before the first such call.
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
        InterfaceScrollPanel skirmishMapsPanel = new InterfaceScrollPanel();
        InterfaceScrollPanel systemMapsPanel = new InterfaceScrollPanel();

        InterfaceToggleButton singleSystemButton = new InterfaceToggleButton();
        InterfaceToggleButton multiSystemButton = new InterfaceToggleButton();
        InterfacePanel singleSystemBack = new InterfacePanel();
        InterfacePanel multiSystemBack = new InterfacePanel();

        InterfaceObject previouslySelected = new InterfaceObject();

        public InterfaceTutorialPanel()
            : base()
        {

        }

        public override void Init(string currentInterfaceName, string currentName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController interfaceController)
        {
            base.Init(currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, interfaceController);

            
            InterfacePanel MapImagePanel = new InterfacePanel();
            // Background for the large preview; each tutorial's preview panel is created with this
            // as its parent.
            MapImagePanel.Init("InitTutorial", "MapImagePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
            interfaceObjects.Add(MapImagePanel);

            InterfacePanel MapPanel = new InterfacePanel();
            // Details area; each tutorial adds one hidden child panel here that its tab button
            // points to.
            MapPanel.Init("InitTutorial", "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3", this, interfaceController);
            interfaceObjects.Add(MapPanel);

            InterfacePanel backPanel = new InterfacePanel();
            // Frame for the card grid. It is not added to interfaceObjects until after the cards
            // are built.
            backPanel.Init("InitTutorial", "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.79, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel extraBackground = new InterfacePanel();
            // Offset -0.05 with width 1.1 spans -0.05 to 1.05, reaching 0.05 beyond 0 and 1 on
            // each side. Its alpha is set to 0.1.
            extraBackground.Init("InitTutorial", "extraBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.05, 0.0, 1.1, 1, "MM\\WhiteBar", backPanel, interfaceController);
            extraBackground.alpha = 0.1f;
            extraBackground.objectColor = new Color(25, 0, 0);
            backPanel.interfaceObjects.Add(extraBackground);

            InterfacePanel levelMenu = new InterfacePanel();
            // Uses MapPanel's exact rectangle with a different texture, and is added right after
            // MapPanel.
            levelMenu.Init("InitTutorial", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3Medium", this, interfaceController);
            interfaceObjects.Add(levelMenu);

            // Full size at offset 0,0, with backPanel as parent. It joins backPanel's children
            // only after every card is added.
            levelSelectMenu.Init("InitTutorial", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", backPanel, interfaceController);

            // Arguments after the screen size are the card's offset and size under
            // levelSelectMenu, its name, portrait, label, two subtitles and objectives. Tutorial 1
            // spans 0.05 to 0.27 across and 0.075 to 0.195 down; the campaign entry is larger, at
            // 0.33 by 0.18.
            InitTutorialButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.05, 0.075, 0.22000000000000003, 0.12, "tutorial1", "UnitP\\FighterPortrait", "Tutorial 1", "Movement and \nCombat", "Movement and Combat", "-Learn the basics of unit movement and combat.\n-Learn about camera controls");
            InitTutorialButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.125, 0.375, 0.22000000000000003, 0.12, "tutorial2", "HexP\\hexCommandCenterUp", "Tutorial 2", "Base Building and \nResource Collection", "Base Building, Resource Collection", "-Learn the basics of base building and resource collection.");
            InitTutorialButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.475, 0.26, 0.22000000000000003, 0.12, "tutorial3", "UnitP\\FlyingSaucerPortrait", "Tutorial 3", "Advanced Combat", "Advanced Combat", "-Learn about advanced combat tactics.\n-Learn about formation move orders.\n-Learn about unit abilities.");
            InitTutorialButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.7, 0.53, 0.22000000000000003, 0.12, "tutorial4", "HexP\\hexCommandShipUp", "Tutorial 4", "Cruisers and \nCommand Ships", "Cruisers and Command Ships", "-Learn about upgrading cruisers.\n-Learn about Union Command Ships.");
            InitTutorialButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.575, 0.82, 0.22000000000000003, 0.12, "tutorial5", "UnitP\\FleetPortrait", "Tutorial 5", "Fleets and \nSolar Systems", "Fleets and Solar Systems", "-Learn about fleet conquest games.\n-Learn how to create and use fleets.\n-Learn how to capture and upgrade planets.");
            InitTutorialButton(interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.035, 0.765, 0.33, 0.18, "campaignTutorial", "UnitP\\FlagshipPortrait", "Intro Campaign", "Tutorial for the \nRogue Fleet Campaign", "Intro to the Rogue Fleet Campaign", "-Intro to the procedural campaign\n-Condensed movement and unit control tutorial\n-Learn about flagships");

            // Added here, after the cards, so backPanel's children hold extraBackground first and
            // levelSelectMenu second.
            backPanel.interfaceObjects.Add(levelSelectMenu);
            interfaceObjects.Add(backPanel);


            InterfacePanel tempPanel = new InterfacePanel();
            // Full-screen cover with offset 0,0 and size 1 by 1, added after the back panel.
            tempPanel.Init("InitTutorial", "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1, 1, "MM\\TutorialBackgroundCover", this, interfaceController);
            tempPanel.visible = true;
            interfaceObjects.Add(tempPanel);

            InterfacePanel TitlePanel = new InterfacePanel();
            // Title strip across the full width and the top 0.075 of the height. Its font size is
            // scaled to 75% of its value after Init, and typing animation is turned off.
            TitlePanel.Init("InitTutorial", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1, 0.075, "MM\\BlankPanel", this, interfaceController);
            TitlePanel.objectText = "Tutorial Menu";
            TitlePanel.hasText = true;
            TitlePanel.textCentered = true;
            TitlePanel.textCenteredVert = true;
            TitlePanel.fontSize *= 0.75f;
            TitlePanel.fontType = 5;
            TitlePanel.textColor = new Microsoft.Xna.Framework.Color(220, 180, 0, 255);
            TitlePanel.animateTyping = false;
            interfaceObjects.Add(TitlePanel);


            // back button    
            InterfacePanel backBack = new InterfacePanel();
            // Dark red bar with low alpha, sharing the Start button's rectangle and added just
            // before it.
            backBack.Init(currentInterfaceName, "GameBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            backBack.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(backBack);

            InterfaceButton button = new InterfaceButton();
            // Right edge at 0.872 + 0.113 = 0.985. The Back button at 0.015 leaves the same margin
            // on the left.
            button.Init("InitTutorial", "Game", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            // InitButton runs after Init and receives the DarkDown texture; Init receives the Up
            // texture.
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
            backBack = new InterfacePanel();
            backBack.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            backBack.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(backBack);

            // Same layout as Start, moved to offset 0.015, with the name BackToMain and the label
            // Back.
            button = new InterfaceButton();
            button.Init("InitTutorial", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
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

        /// <summary>
        /// Builds one tutorial entry from its arguments: a clickable card inside levelSelectMenu
        /// and a matching details panel under MapPanel. The offset and size place only the card;
        /// every other child uses fixed values. tutorialName names both the card and its tab
        /// button. tutorialNumber appears on the card and in the preview, subTitle on the card,
        /// subTitle2 in the preview, and objectivesText in the scrolling list.
        /// </summary>
        public void InitTutorialButton(ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, InterfaceController interfaceController, InterfacePanel MapPanel, InterfacePanel MapImagePanel, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string tutorialName, string imageFilename, string tutorialNumber, string subTitle, string subTitle2, string objectivesText)
        {
            InterfaceTabButton button = new InterfaceTabButton();
            InterfacePanel mapPanel = new InterfacePanel();

            InterfacePanel buttonPanel = new InterfacePanel();
            // Card background parented to levelSelectMenu. It is added to levelSelectMenu's
            // children at the end, after its own children and tab button are built.
            buttonPanel.Init("InitTutorial", tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, "MM\\BlankWideBigDarkUp", levelSelectMenu, interfaceController);
            
            InterfacePanel tutorialImage = new InterfacePanel();
            // Portrait fills the left 40% of the card, starting 0.01 across and 0.005 down.
            tutorialImage.Init("InitTutorial", "tutorialImage", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.01, 0.005, 0.40, 0.98, imageFilename, buttonPanel, interfaceController);
            buttonPanel.interfaceObjects.Add(tutorialImage);

            InterfacePanel tutorialNumberText = new InterfacePanel();
            // Label over the right part, from 0.375 to 0.975 across and 0.10 to 0.40 down; the
            // subtitle below it starts at 0.45.
            tutorialNumberText.Init("InitTutorial", "tutorialText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.375, 0.10, 0.6, 0.3, "MM\\BlankPanel", buttonPanel, interfaceController);
            tutorialNumberText.hasText = true;
            tutorialNumberText.fontSize *= 1.25f;
            tutorialNumberText.textCentered = true;
            tutorialNumberText.textCenteredVert = true;
            tutorialNumberText.textColor = new Color(237, 217, 127, 255);
            tutorialNumberText.objectText = tutorialNumber;
            buttonPanel.interfaceObjects.Add(tutorialNumberText);

            tutorialNumberText = new InterfacePanel();
            tutorialNumberText.Init("InitTutorial", "tutorialText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.375, 0.45, 0.6, 0.3, "MM\\BlankPanel", buttonPanel, interfaceController);
            tutorialNumberText.hasText = true;
            tutorialNumberText.fontSize *= 0.65f;
            tutorialNumberText.fontType = 2;
            tutorialNumberText.textCentered = true;
            tutorialNumberText.textCenteredVert = false;
            tutorialNumberText.objectText = subTitle;
            buttonPanel.interfaceObjects.Add(tutorialNumberText);


            button = new InterfaceTabButton();
            // Tab button covering the whole card with offset 0,0 and size 1 by 1. It is created
            // after the portrait and texts and added to the card last.
            button.Init("InitTutorial", tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1, 1, "MM\\BlankWideBigUp", buttonPanel, interfaceController);
            button.InitButton("MM\\BlankWideBigDarkDown", interfaceContent);
            // parentPanel links the button back to levelSelectMenu; the button starts not pressed.
            button.parentPanel = levelSelectMenu;
            button.buttonDown = false;
            button.visible = true;
            button.fullscreen = false;

            mapPanel = new InterfacePanel();
            // Details panel for this tutorial, parented to MapPanel and hidden at first;
            // button.tabPanel is later set to point to it.
            mapPanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1, 1, "MM\\MenuPanel3", MapPanel, interfaceController);
            mapPanel.visible = false;

            InterfacePanel tutTitle = new InterfacePanel();
            tutTitle.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.0, 0.9, 0.2, "MM\\BlankPanel", mapPanel, interfaceController);
            tutTitle.visible = true;
            tutTitle.hasText = true;
            // Assigned outright rather than scaled, unlike the card texts.
            tutTitle.fontSize = 1.25f;
            tutTitle.objectText = "Mission Objectives:";
            tutTitle.textCentered = false;
            tutTitle.textCenteredVert = true;
            tutTitle.textColor = new Color(237, 217, 127, 255);
            mapPanel.interfaceObjects.Add(tutTitle);

            InterfaceScrollPanel tutText = new InterfaceScrollPanel();
            // Objectives list fills the details panel below the 0.2-high heading, from 0.2 to 1.0
            // down.
            tutText.Init("", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0.2, 1, 0.8, "MM\\MenuPanel3Dark", mapPanel, interfaceController);
            tutText.arrowScale = 0.075f;
            tutText.objectText = objectivesText;
            tutText.fontType = 2;
            tutText.fontSize = 0.9f;
            tutText.scrollItemHeight = 0.1f;
            tutText.autoFormat = true;
            mapPanel.interfaceObjects.Add(tutText);

            InterfacePanel imagePanel = new InterfacePanel();
            // Preview created with MapImagePanel as parent but stored among mapPanel's children,
            // so it is reached through the same panel the tab button refers to.
            imagePanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1, 1, "MM\\MenuPanel3", MapImagePanel, interfaceController);
            imagePanel.visible = true;

            tutTitle = new InterfacePanel();
            // Large tutorial label from 0.1 to 0.3 down. The subTitle2 line below starts at 0.2,
            // so the two overlap by 0.1.
            tutTitle.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.1, 0.8, 0.2, "MM\\BlankPanel", imagePanel, interfaceController);
            tutTitle.visible = true;
            tutTitle.hasText = true;
            tutTitle.fontSize = 2.0f;
            tutTitle.objectText = tutorialNumber;
            tutTitle.textCentered = true;
            tutTitle.textColor = new Color(237, 217, 127, 255);
            imagePanel.interfaceObjects.Add(tutTitle);
            tutTitle = new InterfacePanel();
            tutTitle.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.2, 0.8, 0.2, "MM\\BlankPanel", imagePanel, interfaceController);
            tutTitle.visible = true;
            tutTitle.hasText = true;
            tutTitle.fontType = 2;
            tutTitle.fontSize = 1.0f;
            tutTitle.objectText = subTitle2;
            tutTitle.textCentered = true;
            tutTitle.textCenteredVert = true;
            tutTitle.textColor = new Color(200, 200, 200, 255);
            imagePanel.interfaceObjects.Add(tutTitle);

            mapPanel.interfaceObjects.Add(imagePanel);

            MapPanel.interfaceObjects.Add(mapPanel);
            

            // Links the button to its details panel; this is how a card is tied to the text shown
            // on the right.
            button.tabPanel = mapPanel;

            buttonPanel.interfaceObjects.Add(button);
            // The button goes both into tabButtons and, through the card, into levelSelectMenu's
            // children.
            levelSelectMenu.tabButtons.Add(button);
            levelSelectMenu.interfaceObjects.Add(buttonPanel);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {

            // Adds nothing beyond base.Update.
            base.Update(mX, mY, mL, mR);
        }

    }
}
