/*
 * Builds the campaign selection screen: a left frame holding two campaign tiles, right-hand panels
 * that show details for the chosen tile, a title bar, and Select and Back buttons along the
 * bottom. Init lays out the fixed frame and calls InitTutorialButton once per campaign. Each call
 * adds a tile and its tab button to levelSelectMenu, a hidden objectives page to MapPanel, and a
 * caption block positioned against MapImagePanel. Those three containers must be initialized
 * before the calls, because the tiles and pages attach to them. In demo builds the second tile is
 * still built but disabled and dimmed, and Update only forwards to the base class.
 */
namespace EmpyreanFrontier {
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

public class InterfaceChooseCampaign : InterfaceObject {
    /// <summary>
    /// Tab group that owns both campaign tiles: InitTutorialButton appends each tile to its
    /// children and each tab button to its tabButtons, and backPanel hosts it.
    /// </summary>
    public InterfaceTabPanel levelSelectMenu = new InterfaceTabPanel();
    public List<InterfacePanel> mapImagePanels = new List<InterfacePanel>();
    public InterfacePanel mapNamePanel = new InterfacePanel();
    public InterfaceScrollPanel mapsScrollPanel = new InterfaceScrollPanel();
    public InterfaceButton mapCancelButton = new InterfaceButton();
    public InterfaceButton mapAcceptButton = new InterfaceButton();
    InterfaceDropDownPanel PlayersPanel = new InterfaceDropDownPanel();
    InterfaceDropDownPanel FactionsPanel = new InterfaceDropDownPanel();
    InterfaceDropDownPanel TeamPanel = new InterfaceDropDownPanel();
    InterfaceDropDownPanel ColorPanel = new InterfaceDropDownPanel();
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

    int previousListSelected = 0;

    /// <summary>
    /// Builds the screen in a fixed order: the right-hand detail panels, then the left frame and
    /// its tab group, then the two campaign tiles, then the full-screen cover, the title and the
    /// bottom buttons. Children join interfaceObjects in that same order.
    /// </summary>
    public override void Init(String currentInterfaceName, String currentName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, String filename, InterfaceObject currentParent, InterfaceController interfaceController)
    {
            // Runs the shared setup for this screen before any child object is created.
            base.Init (currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, interfaceController);

        InterfacePanel MapImagePanel = new InterfacePanel();
        // Receives each campaign's caption block: InitTutorialButton parents a title and subtitle
        // panel to it. It sits at the top right, 0.243 wide by 0.428 high.
        MapImagePanel.Init(currentInterfaceName, "MapImagePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
        interfaceObjects.Add(MapImagePanel);

        InterfacePanel MapPanel = new InterfacePanel();
        // Host for each campaign's objectives page; the pages are added here hidden and are linked
        // to their tab buttons through tabPanel.
        MapPanel.Init(currentInterfaceName, "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3", this, interfaceController);
        interfaceObjects.Add(MapPanel);

        InterfacePanel backPanel = new InterfacePanel();
        InterfacePanel extraBackground = new InterfacePanel();
        backPanel.Init(currentInterfaceName, "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.79, "MM\\MenuPanel3", this, interfaceController);
        // With a -0.05 offset and a 1.1 width, this strip overhangs the 0..1 range used by
        // full-size children such as levelSelectMenu by 0.05 on each side.
        extraBackground.Init(currentInterfaceName, "extraBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.05, 0, 1.1, 1, "MM\\WhiteBar", backPanel, interfaceController);
        // Alpha 0.1 with a dark red colour leaves this overlay as a faint tint over backPanel.
        extraBackground.alpha = 0.1f;
        extraBackground.objectColor = new Color(25,0,0);
        backPanel.interfaceObjects.Add(extraBackground);

        InterfacePanel levelSelectMenuBack = new InterfacePanel();
        // Border settings are assigned before Init, so they are already in place when Init runs.
        levelSelectMenuBack.usesBorders = true;
        levelSelectMenuBack.borderPercentOfSW = 0.0025f;
        // Uses exactly MapPanel's rectangle (0.746, 0.61, 0.239, 0.2626) with a bordered medium
        // texture, and is added after MapPanel, so it follows MapPanel in this screen's child
        // list.
        levelSelectMenuBack.Init(currentInterfaceName, "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3Medium", this, interfaceController);
        interfaceObjects.Add(levelSelectMenuBack);
        // Must be initialized before InitTutorialButton runs, because each tile is parented to
        // levelSelectMenu and appended to its tabButtons. Its 0,0,1,1 box fills backPanel.
        levelSelectMenu.Init(currentInterfaceName, "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", backPanel, interfaceController);
        // The first tile spans 0.05 to 0.475 across and 0.3875 to 0.6125 down. The second tile
        // starts at 0.525 with the same size, which leaves a 0.05 gap between them. The first
        // campaign is always enabled.
        InitTutorialButton(currentInterfaceName, interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.05, 0.3875, 0.425, 0.225, "tutorial1", "UnitP\\UHeavyFighterPortrait", "Tutorial Campaign","For Beginners", "For Beginners", "-Jump into a short campaign.\n-Includes mini tutorial", true);
        // Demo builds still create the second tile so the layout stays the same, but they pass
        // false to disable it. They also add the demo note to the tile subtitle only; the caption
        // under MapImagePanel keeps the plain subtitle.
        if (!controller.controllerGame.isDemo)
            InitTutorialButton(currentInterfaceName, interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.525, 0.3875, 0.425, 0.225, "tutorial2", "UnitP\\UCruiserPortrait", "Full Campaign", "For Experienced Players", "For Experienced Players", "-Full Campaign.\n-Recommended for experienced players", true);
        else
        {
            InitTutorialButton(currentInterfaceName, interfaceContent, interfaceGraphics, interfaceController, MapPanel, MapImagePanel, screenWidth, screenHeight, 0.525, 0.3875, 0.425, 0.225, "tutorial2", "UnitP\\UCruiserPortrait", "Full Campaign", "For Experienced Players\n (Not Available in Demo)", "For Experienced Players", "-Full Campaign.\n-Recommended for experienced players", false);
        }
        // levelSelectMenu joins backPanel after extraBackground, and backPanel is added to this
        // screen only after both tiles have been built into it.
        backPanel.interfaceObjects.Add(levelSelectMenu);
        interfaceObjects.Add(backPanel);


        InterfacePanel tempPanel = new InterfacePanel();
        // Full-screen cover image, added after the main panels and before the title and buttons.
        tempPanel.Init(currentInterfaceName, "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\TutorialBackgroundCover", this, interfaceController);
        tempPanel.visible = true;
        interfaceObjects.Add(tempPanel);

        InterfacePanel PlayersPanelTitle = new InterfacePanel();
        PlayersPanelTitle.Init(currentInterfaceName, "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.075, "MM\\BlankPanel", this, interfaceController);
        PlayersPanelTitle.objectText = "Choose Campaign Type";
        PlayersPanelTitle.hasText = true;
        PlayersPanelTitle.textCentered = true;
        PlayersPanelTitle.textCenteredVert = true;
        // Multiplied after Init, so it scales the size Init gave the panel instead of replacing
        // it.
        PlayersPanelTitle.fontSize *= .75f;
        PlayersPanelTitle.fontType = 5;
        PlayersPanelTitle.textColor = new Color(220, 180, 0, 255);
        PlayersPanelTitle.animateTyping = false;
        interfaceObjects.Add(PlayersPanelTitle);

        InterfacePanel GameBack = new InterfacePanel();
        // GameBack and gameNext share one rectangle, so this translucent dark-red bar sits behind
        // the button as its backing. BackBack and backButton repeat the same pairing at the bottom
        // left.
        GameBack.Init(currentInterfaceName, "GameBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
        GameBack.objectColor = new Color(50, 0, 0, 50);
        interfaceObjects.Add(GameBack);

        InterfaceButton gameNext = new InterfaceButton();
        // No click handling for this button or for backButton appears in this class; Update only
        // forwards to the base class.
        gameNext.Init(currentInterfaceName, "Game", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
        gameNext.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
        gameNext.visible = true;
        gameNext.fullscreen = false;
        gameNext.hasText = true;
        gameNext.fontSize *= 1.66f;
        gameNext.textCentered = true;
        gameNext.textCenteredVert = true;
        gameNext.objectText = "Select";
        interfaceObjects.Add(gameNext);

        InterfacePanel BackBack = new InterfacePanel();
        BackBack.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
        BackBack.objectColor = new Color(50, 0, 0, 50);
        interfaceObjects.Add(BackBack);

        InterfaceButton backButton = new InterfaceButton();
        backButton.Init(currentInterfaceName, "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
        backButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
        backButton.visible = true;
        backButton.fullscreen = false;
        backButton.hasText = true;
        backButton.fontSize *= 1.66f;
        backButton.textCentered = true;
        backButton.textCenteredVert = true;
        backButton.objectText = "Back";
        interfaceObjects.Add(backButton);
    }
    /// <summary>
    /// Builds one campaign entry across three containers. It adds a tile in levelSelectMenu with a
    /// portrait, a title from tutorialNumber and a subtitle, plus a tab button covering that tile.
    /// It adds a hidden objectives page to MapPanel and a caption block laid out against
    /// MapImagePanel. The button's tabPanel is that page, which ties the tile to what MapPanel
    /// shows. Passing false for inButtonEnabled disables the button and lays a dark cover over it.
    /// levelSelectMenu must already be initialized.
    /// </summary>
    public void InitTutorialButton(String currentInterfaceName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, InterfaceController interfaceController, InterfacePanel MapPanel, InterfacePanel MapImagePanel, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, String tutorialName, String imageFilename, String tutorialNumber, String subTitle, String subTitle2, String objectivesText, bool inButtonEnabled)
    {
        InterfaceTabButton levelSelectButton = new InterfaceTabButton();
        InterfacePanel levelSelectPanel = new InterfacePanel();
        InterfacePanel panelTemp = new InterfacePanel();
        // Tile container; only its position and size come from the caller, so both tiles share the
        // same internal layout.
        panelTemp.Init(currentInterfaceName, tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, "MM\\BlankWideBigDarkUp", levelSelectMenu, interfaceController);

        InterfacePanel tutorialImage = new InterfacePanel();
        // The portrait fills the left 0.4 of the tile, and the text columns start at 0.375,
        // slightly overlapping it.
        tutorialImage.Init(currentInterfaceName, "tutorialImage", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.01, 0.005, 0.4, 0.98, imageFilename, panelTemp, interfaceController);
        panelTemp.interfaceObjects.Add(tutorialImage);
        InterfacePanel tutorialText = new InterfacePanel();
        tutorialText.Init(currentInterfaceName, "tutorialText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.375, 0.1, 0.6, 0.3, "MM\\BlankPanel", panelTemp, interfaceController);
        tutorialText.hasText = true;
        tutorialText.fontSize *= 1.25f;
        tutorialText.textCentered = true;
        tutorialText.textCenteredVert = true;
        tutorialText.textColor =new Color(237, 217, 127, 255);
        tutorialText.objectText = tutorialNumber;
        panelTemp.interfaceObjects.Add(tutorialText);

        // The variable is reused for the subtitle panel; the title panel is already in panelTemp's
        // list, so it is kept.
        tutorialText = new InterfacePanel();
        tutorialText.Init(currentInterfaceName, "tutorialText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.375, 0.45, 0.6, 0.3, "MM\\BlankPanel", panelTemp, interfaceController);
        tutorialText.hasText = true;
        tutorialText.fontSize *= 0.85f;
        tutorialText.fontType = 2;
        tutorialText.textCentered = true;
        tutorialText.textCenteredVert = false;
        tutorialText.objectText = subTitle;
        panelTemp.interfaceObjects.Add(tutorialText);

        levelSelectButton = new InterfaceTabButton();
        // The button is a child of the tile and covers all of it (0,0,1,1), so the whole tile acts
        // as the button.
        levelSelectButton.Init(currentInterfaceName, tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\BlankWideBigUp", panelTemp, interfaceController);
        levelSelectButton.InitButton("MM\\BlankWideBigDarkDown", interfaceContent);
        if (!inButtonEnabled)
            levelSelectButton.buttonDisabled = true;
        // parentPanel ties the button to its tab group. The button starts up, and the page below
        // starts hidden, so no campaign's objectives are shown at first.
        levelSelectButton.parentPanel = levelSelectMenu;
        levelSelectButton.buttonDown = false;
        levelSelectButton.visible = true;
        levelSelectButton.fullscreen = false;


        if (!inButtonEnabled)
        {
            // A black bar at 0.75 alpha over the whole button dims a disabled tile. Because it is
            // the button's own child, it covers only that tile.
            InterfacePanel tempCoverPanel = new InterfacePanel();
            tempCoverPanel.Init("Game", "tempCoverPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\BlackBar", levelSelectButton, interfaceController);
            tempCoverPanel.visible = true;
            tempCoverPanel.alpha = .75f;
            levelSelectButton.interfaceObjects.Add(tempCoverPanel);
        }

        levelSelectPanel = new InterfacePanel();
        // The objectives page lives in MapPanel and starts hidden. Every campaign adds one at the
        // same 0,0,1,1 box, so the pages share one area and differ only in which is visible.
        levelSelectPanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", MapPanel, interfaceController);
        levelSelectPanel.visible = false;

        InterfacePanel MouseOverObject = new InterfacePanel();
        MouseOverObject.Init(currentInterfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0, 0.9, 0.2, "MM\\BlankPanel", levelSelectPanel, interfaceController);
        MouseOverObject.visible = true;
        MouseOverObject.hasText = true;
        MouseOverObject.fontSize = 1.25f;
        MouseOverObject.objectText = "Mission Objectives:";
        MouseOverObject.textCentered = false;
        MouseOverObject.textCenteredVert = true;
        MouseOverObject.textColor = new Color(237, 217, 127, 255);
        levelSelectPanel.interfaceObjects.Add(MouseOverObject);

        InterfaceScrollPanel objectiveText = new InterfaceScrollPanel();
        // The objectives scroll fills the page below the 0.2-high header. autoFormat is on, so the
        // panel lays out the newline-separated objective lines itself.
        objectiveText.Init("", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.2, 1.0, 0.8, "MM\\MenuPanel3Dark", levelSelectPanel, interfaceController);
        objectiveText.arrowScale = 0.075f;
        objectiveText.objectText = objectivesText;
        objectiveText.fontType = 2;
        objectiveText.fontSize = 0.9f;
        objectiveText.scrollItemHeight = 0.1f;
        objectiveText.autoFormat = true;
        levelSelectPanel.interfaceObjects.Add(objectiveText);

        InterfacePanel MouseOverImageObject = new InterfacePanel();
        // Initialized with MapImagePanel as its parent, so its 0,0,1,1 box matches MapImagePanel.
        // It is still stored among levelSelectPanel's children further down, which groups the
        // caption with this campaign's page.
        MouseOverImageObject.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", MapImagePanel, interfaceController);
        MouseOverImageObject.visible = true;

        MouseOverObject = new InterfacePanel();
        MouseOverObject.Init(currentInterfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.1, 0.8, 0.2, "MM\\BlankPanel", MouseOverImageObject, interfaceController);
        MouseOverObject.visible = true;
        MouseOverObject.hasText = true;
        MouseOverObject.fontSize = 2f;
        MouseOverObject.objectText = tutorialNumber;
        MouseOverObject.textCentered = true;
        MouseOverObject.textColor = new Color(237, 217, 127, 255);
        MouseOverImageObject.interfaceObjects.Add(MouseOverObject);

        MouseOverObject = new InterfacePanel();
        // The second caption line starts at 0.2 and overlaps the lower half of the title band at
        // 0.1–0.3. It shows subTitle2, which the demo call keeps free of the demo note.
        MouseOverObject.Init(currentInterfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.2, 0.8, 0.2, "MM\\BlankPanel", MouseOverImageObject, interfaceController);
        MouseOverObject.visible = true;
        MouseOverObject.hasText = true;
        MouseOverObject.fontType = 2;
        MouseOverObject.fontSize = 1f;
        MouseOverObject.objectText = subTitle2;
        MouseOverObject.textCentered = true;
        MouseOverObject.textCenteredVert = true;
        MouseOverObject.textColor = new Color(200, 200, 200, 255);
        MouseOverImageObject.interfaceObjects.Add(MouseOverObject);

        levelSelectPanel.interfaceObjects.Add(MouseOverImageObject);


        // Final wiring runs in this order: the page goes into MapPanel, the page becomes the
        // button's tabPanel, the button goes into the tile, the button is registered in
        // tabButtons, and the tile goes into levelSelectMenu. After Init's two calls, the tab
        // group holds two buttons.
        MapPanel.interfaceObjects.Add(levelSelectPanel);
        levelSelectButton.tabPanel = levelSelectPanel;
        panelTemp.interfaceObjects.Add(levelSelectButton);
        levelSelectMenu.tabButtons.Add(levelSelectButton);
        levelSelectMenu.interfaceObjects.Add(panelTemp);

    }

    /// <summary>
    /// Only forwards input to the base class; this screen adds no per-frame logic of its own.
    /// </summary>
    public override void Update(double mX, double mY, bool mL, bool mR)
    {
        base.Update(mX, mY, mL, mR);
    }
}

}
