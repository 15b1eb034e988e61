/*
 * Builds a combined load and save screen and then runs it frame by frame. Init lays out a
 * left-hand container holding a skirmish/campaign toggle strip, a save-name text field and a
 * scrolling list of saves. Init also places two map panels at the right, two titles, three action
 * buttons sharing one rectangle and a Cancel button. Update picks the visible title and the live
 * action button from the exact interfaceName string, and re-initialises the save list when the
 * campaign list is needed. Each frame it also copies the typed name into the game's skirmish save
 * filename, marks list rows whose file name equals the typed name, and picks the game's load
 * filename from that match or from the selected row. InitTutorialButton separately adds a tab tile
 * to levelSelectMenu, whose content panel is attached under a MapPanel the caller supplies.
 */
#region

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace EmpyreanFrontier {
    /// <summary>
    /// Every mode uses the same widget tree, so a change that applies to one mode belongs in
    /// Update's interfaceName branches rather than in Init, which leaves all three action buttons
    /// visible.
    /// </summary>
    public class InterfaceLoadingMenu : InterfaceObject {
        /// <summary>
        /// LoadGameButton, LoadCampaignButton and SaveGameButton share one rectangle at the bottom
        /// right. Each recognised mode branch in Update makes one of them live and hides and
        /// disables the others. The exception is MainLoadingMenu, where the choice between the two
        /// load buttons follows the toggle buttons.
        /// </summary>
        private InterfaceButton LoadGameButton = new InterfaceButton();
        private InterfaceButton LoadCampaignButton = new InterfaceButton();
        private InterfaceButton SaveGameButton = new InterfaceButton();
        /// <summary>
        /// Strip across the top of the container that holds both mode toggles and both list titles.
        /// Among the recognised modes, only the MainLoadingMenu branch of Update makes it visible,
        /// and its visibility gates the toggle handling in Update.
        /// </summary>
        public InterfaceTogglePanel loadModeTogglePanel = new InterfaceTogglePanel();
        private InterfaceToggleButton ToggleSkirmishButton = new InterfaceToggleButton();
        private InterfaceToggleButton ToggleCampaignButton = new InterfaceToggleButton();
        /// <summary>
        /// Both list titles sit in the same middle slot between the toggles; Update shows only the
        /// one that matches the pressed toggle.
        /// </summary>
        private InterfaceObject loadSkirmishTitle = new InterfaceObject();
        private InterfaceObject loadCampaignTitle = new InterfaceObject();
        /// <summary>
        /// Screen titles for loading and saving; Init hides savingTitle explicitly, and Update
        /// swaps the two per mode.
        /// </summary>
        private InterfacePanel loadingTitle = new InterfacePanel();
        private InterfacePanel savingTitle = new InterfacePanel();
        /// <summary>
        /// Which list the scroll panel was last initialised for: 0 for skirmish saves, 1 for
        /// campaign saves. Update compares it with the pressed toggle, so the list is
        /// re-initialised only when the toggle changes, not every frame.
        /// </summary>
        private int lastLoadToggleActive;
        /// <summary>
        /// objectDataID of the row whose name was last copied into NameField. The value -1 means
        /// none yet, so the first selected row is copied, provided its ID is not -1.
        /// </summary>
        private int lastSelectedIndex = -1;
        private InterfaceTextField NameField = new InterfaceTextField();
        /// <summary>
        /// Save list. Update looks inside each row for children named saveFileName and redBar, and
        /// uses a row's objectDataType as the game's load filename.
        /// </summary>
        public InterfaceScrollPanel loadGameScrollPanel = new InterfaceScrollPanel();
        /// <summary>
        /// Tab menu that InitTutorialButton fills with tiles and tab buttons; Init sizes it to fill
        /// its parent.
        /// </summary>
        public InterfaceTabPanel levelSelectMenu = new InterfaceTabPanel();
        /// <summary>
        /// Set once a campaign mode has re-initialised the scroll panel. Nothing in this class
        /// clears it, so the campaign branches of Update run only on the first frame, and their
        /// button and title settings are not reapplied later.
        /// </summary>
        private bool hasSetInitialScrollPanel;

        /// <summary>
        /// Builds the whole widget tree once. Each child is passed its parent in Init and then
        /// added to that parent's interfaceObjects. The left-hand levelSelectBackingPanel is filled
        /// completely before it is added to this object.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager interfaceContent,
                                  GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight,
                                  double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH,
                                  string filename, InterfaceObject currentParent, InterfaceController interfaceController) {
            base.Init(currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                      percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent,
                      interfaceController);

            // Right-hand panels: MapImagePanel spans heights 0.129 to 0.557 (0.129 + 0.428), and
            // MapPanel spans 0.61 to 0.8726. Both are locals here and are not kept in fields.
            var MapImagePanel = new InterfacePanel();
            MapImagePanel.Init(currentInterfaceName, "MapImagePanel", interfaceContent, interfaceGraphics, screenWidth,
                               screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
            interfaceObjects.Add(MapImagePanel);

            var MapPanel = new InterfacePanel();
            MapPanel.Init(currentInterfaceName, "MapPanel", interfaceContent, interfaceGraphics, screenWidth,
                          screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3", this, interfaceController);
            interfaceObjects.Add(MapPanel);

            // Left-hand container, 0.0335 to 0.6985 across and 0.105 to 0.895 down. It holds the
            // tab menu, the save list, the toggle strip and the name field, and it joins this
            // object only after all of them are attached.
            var levelSelectBackingPanel = new InterfacePanel();
            levelSelectBackingPanel.Init(currentInterfaceName, "backPanel", interfaceContent, interfaceGraphics,
                                         screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.79, "MM\\MenuPanel3", this,
                                         interfaceController);
            // Faint underlay for the container: offset -0.05 with width 1.1 spans -0.05 to 1.05 of
            // the parent, so it overhangs by 0.05 on each side. Alpha 0.1 and a dark red colour
            // keep it faint.
            var backingPanel = new InterfacePanel();
            backingPanel.Init(currentInterfaceName, "extraBackground", interfaceContent, interfaceGraphics, screenWidth,
                              screenHeight, -0.05, 0f, 1.1, 1d, "MM\\WhiteBar", levelSelectBackingPanel,
                              interfaceController);
            backingPanel.alpha = 0.1f;
            backingPanel.objectColor = new Color(25, 0, 0);
            levelSelectBackingPanel.interfaceObjects.Add(backingPanel);

            // Uses exactly MapPanel's rectangle (0.746, 0.61, 0.239, 0.2626) with a different
            // texture. Despite the shared name string, it is a separate panel from the
            // levelSelectMenu field.
            var levelSelectMenuDisplay = new InterfacePanel();
            levelSelectMenuDisplay.Init(currentInterfaceName, "levelSelectMenu", interfaceContent, interfaceGraphics,
                                        screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3Medium",
                                        this, interfaceController);
            interfaceObjects.Add(levelSelectMenuDisplay);

            // The tab menu takes the full rectangle (0, 0, 1, 1) of the container, the same area
            // that the toggle strip, name field and list split between them.
            levelSelectMenu.Init(currentInterfaceName, "levelSelectMenu", interfaceContent, interfaceGraphics,
                                 screenWidth, screenHeight, 0d, 0d, 1d, 1d, "MM\\MenuPanel3", levelSelectBackingPanel,
                                 interfaceController);
            levelSelectBackingPanel.interfaceObjects.Add(levelSelectMenu);

            // Replaces the field's initial instance. scrollItemHeight is set both before and after
            // Init, so the 0.05 value holds even if Init resets it.
            loadGameScrollPanel = new InterfaceScrollPanel();
            loadGameScrollPanel.arrowScale = 0.05f;
            loadGameScrollPanel.scrollItemHeight = 0.05f;
            // Three bands tile the container's height: the toggle strip from 0 to 0.075, NameField
            // from 0.075 to 0.175, and this list from 0.175 to 1.0 (0.175 + 0.825). Update
            // re-initialises the list with the same numbers, so a layout change here must be
            // repeated in every Init call in Update.
            loadGameScrollPanel.Init(currentInterfaceName, "loadGameScrollPanel", interfaceContent, interfaceGraphics,
                                     screenWidth, screenHeight, 0d, 0.175, 1d, 0.825, "MM\\MenuPanel3",
                                     levelSelectBackingPanel, interfaceController);
            loadGameScrollPanel.visible = true;
            loadGameScrollPanel.scrollItemHeight = 0.05f;
            loadGameScrollPanel.fillWithoutScrollBar = true;
            levelSelectBackingPanel.interfaceObjects.Add(loadGameScrollPanel);

            // Border settings are assigned before Init. The strip receives both titles and both
            // buttons as children, but only the two buttons are registered in toggleButtons.
            loadModeTogglePanel = new InterfaceTogglePanel();
            loadModeTogglePanel.usesBorders = true;
            loadModeTogglePanel.borderPercentOfSW = 0.005f;
            loadModeTogglePanel.Init(currentInterfaceName, "loadModeTogglePanel", interfaceContent, interfaceGraphics,
                                     screenWidth, screenHeight, 0d, 0d, 1d, 0.075, "MM\\MenuPanel3",
                                     levelSelectBackingPanel, interfaceController);

            // Titles span 0.25 to 0.75 across, filling the gap between the skirmish toggle (0 to
            // 0.25) and the campaign toggle (0.75 to 1.0). Both start hidden.
            loadSkirmishTitle = new InterfaceObject();
            loadSkirmishTitle.Init(currentInterfaceName, "loadSkirmishTitle", interfaceContent, interfaceGraphics,
                                   screenWidth, screenHeight, 0.25, 0d, 0.5, 0.85, "MM\\BlankPanel", loadModeTogglePanel,
                                   interfaceController);
            loadSkirmishTitle.objectText = "Skirmish Saves";
            loadSkirmishTitle.visible = false;
            loadSkirmishTitle.fontType = 5;
            loadSkirmishTitle.fontSize = 0.6f;
            loadSkirmishTitle.hasText = true;
            loadSkirmishTitle.fullscreen = false;
            loadSkirmishTitle.textCentered = true;
            loadSkirmishTitle.textCenteredVert = true;
            loadSkirmishTitle.textColor = new Color(200, 200, 200);
            loadModeTogglePanel.interfaceObjects.Add(loadSkirmishTitle);

            loadCampaignTitle = new InterfaceObject();
            loadCampaignTitle.Init(currentInterfaceName, "loadCampaignTitle", interfaceContent, interfaceGraphics,
                                   screenWidth, screenHeight, 0.25, 0d, 0.5, 0.85, "MM\\BlankPanel", loadModeTogglePanel,
                                   interfaceController);
            loadCampaignTitle.objectText = "Campaign Saves";
            loadCampaignTitle.visible = false;
            loadCampaignTitle.fontType = 5;
            loadCampaignTitle.fontSize = 0.6f;
            loadCampaignTitle.hasText = true;
            loadCampaignTitle.fullscreen = false;
            loadCampaignTitle.textCentered = true;
            loadCampaignTitle.textCenteredVert = true;
            loadCampaignTitle.textColor = new Color(200, 200, 200);
            loadModeTogglePanel.interfaceObjects.Add(loadCampaignTitle);

            // Skirmish toggle on the left quarter. It starts pressed, and lastLoadToggleActive is
            // set to 0 right after, so Update's first pass sees no change and keeps the list as
            // initialised above.
            ToggleSkirmishButton = new InterfaceToggleButton();
            ToggleSkirmishButton.Init(currentInterfaceName, "ToggleSkirmishButton", interfaceContent, interfaceGraphics,
                                      screenWidth, screenHeight, 0d, 0d, 0.25, 1d, "MM\\BlankWideButtonUp",
                                      loadModeTogglePanel, interfaceController);
            ToggleSkirmishButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            ToggleSkirmishButton.objectText = "Load Skirmish";
            ToggleSkirmishButton.fontType = 2;
            ToggleSkirmishButton.fontSize = 1.5f;
            ToggleSkirmishButton.hasText = true;
            ToggleSkirmishButton.fullscreen = false;
            ToggleSkirmishButton.textCentered = true;
            ToggleSkirmishButton.textCenteredVert = true;
            ToggleSkirmishButton.buttonDown = true;
            lastLoadToggleActive = 0;
            // Unpressed, the toggle draws at alpha 0.5 with reddish text. The separate down alpha
            // and down text colour make the pressed toggle opaque with green text.
            ToggleSkirmishButton.alpha = 0.5f;
            ToggleSkirmishButton.textColor = new Color(200, 128, 128);
            ToggleSkirmishButton.hasSeparateDownTextColor = true;
            ToggleSkirmishButton.buttonTextColor = new Color(200, 255, 200);
            ToggleSkirmishButton.hasSeparateDownAlpha = true;
            ToggleSkirmishButton.downAlpha = 1f;
            loadModeTogglePanel.interfaceObjects.Add(ToggleSkirmishButton);
            loadModeTogglePanel.toggleButtons.Add(ToggleSkirmishButton);

            // Campaign toggle on the right quarter, styled like the skirmish one but starting
            // unpressed.
            ToggleCampaignButton = new InterfaceToggleButton();
            ToggleCampaignButton.Init(currentInterfaceName, "ToggleCampaignButton", interfaceContent,
                                      interfaceGraphics,
                                      screenWidth, screenHeight, 0.75, 0d, 0.25, 1d, "MM\\BlankWideButtonUp",
                                      loadModeTogglePanel, interfaceController);
            ToggleCampaignButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            ToggleCampaignButton.objectText = "Load Campaign";
            ToggleCampaignButton.fontType = 2;
            ToggleCampaignButton.fontSize = 1.5f;
            ToggleCampaignButton.hasText = true;
            ToggleCampaignButton.fullscreen = false;
            ToggleCampaignButton.textCentered = true;
            ToggleCampaignButton.textCenteredVert = true;
            ToggleCampaignButton.buttonDown = false;
            ToggleCampaignButton.alpha = 0.5f;
            ToggleCampaignButton.textColor = new Color(200, 128, 128);
            ToggleCampaignButton.hasSeparateDownTextColor = true;
            ToggleCampaignButton.buttonTextColor = new Color(200, 255, 200);
            ToggleCampaignButton.hasSeparateDownAlpha = true;
            ToggleCampaignButton.downAlpha = 1f;
            loadModeTogglePanel.interfaceObjects.Add(ToggleCampaignButton);
            loadModeTogglePanel.toggleButtons.Add(ToggleCampaignButton);

            levelSelectBackingPanel.interfaceObjects.Add(loadModeTogglePanel);

            // Save-name field between the toggle strip and the list, accepting up to 35 characters
            // of any kind. Its default text SaveGame1 reaches the game's skirmish save filename on
            // the first Update.
            NameField = new InterfaceTextField();
            NameField.Init(currentInterfaceName, "NameField", interfaceContent, interfaceGraphics, screenWidth,
                           screenHeight, 0.0, 0.075, 1d, 0.1, "MM\\TextField1Up", levelSelectBackingPanel,
                           interfaceController);
            NameField.InitTextField("MM\\TextField1Down", interfaceContent);
            NameField.objectText = "SaveGame1";
            NameField.fontType = 2;
            NameField.fontSize = 1.5f;
            NameField.hasText = true;
            NameField.fullscreen = false;
            NameField.textCentered = true;
            NameField.textCenteredVert = true;
            NameField.lettersOnly = false;
            NameField.maxCharacters = 35;
            levelSelectBackingPanel.interfaceObjects.Add(NameField);
            interfaceController.activeObject = NameField;

            interfaceObjects.Add(levelSelectBackingPanel);

            var panel = new InterfacePanel();
            panel.Init(currentInterfaceName, "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                       0d, 0d, 1d, 1d, "MM\\TutorialBackgroundCover", this, interfaceController);
            panel.visible = true;
            interfaceObjects.Add(panel);

            // Both titles fill the top 0.075 of this object, with gold text at three quarters of
            // the font size set by Init. savingTitle starts hidden.
            loadingTitle = new InterfacePanel();
            loadingTitle.Init(currentInterfaceName, "loadingTitle", interfaceContent, interfaceGraphics, screenWidth,
                              screenHeight, 0d, 0d, 1d, 0.075, "MM\\BlankPanel", this, interfaceController);
            loadingTitle.objectText = "Loading Menu";
            loadingTitle.hasText = true;
            loadingTitle.textCentered = true;
            loadingTitle.textCenteredVert = true;
            loadingTitle.fontSize *= 0.75f;
            loadingTitle.fontType = 5;
            loadingTitle.textColor = new Color(220, 180, 0, 255);
            loadingTitle.animateTyping = false;
            interfaceObjects.Add(loadingTitle);

            savingTitle = new InterfacePanel();
            savingTitle.Init(currentInterfaceName, "savingTitle", interfaceContent, interfaceGraphics, screenWidth,
                             screenHeight, 0d, 0d, 1d, 0.075, "MM\\BlankPanel", this, interfaceController);
            savingTitle.objectText = "Saving Menu";
            savingTitle.hasText = true;
            savingTitle.textCentered = true;
            savingTitle.textCenteredVert = true;
            savingTitle.fontSize *= 0.75f;
            savingTitle.fontType = 5;
            savingTitle.textColor = new Color(220, 180, 0, 255);
            savingTitle.visible = false;
            savingTitle.animateTyping = false;
            interfaceObjects.Add(savingTitle);

            // Faint dark-red backing with the same rectangle as the Load button. Load spans 0.872
            // to 0.985 across and Cancel 0.015 to 0.128, which leaves equal 0.015 margins at both
            // edges.
            var LoadGameButtonBack = new InterfacePanel();
            LoadGameButtonBack.Init(currentInterfaceName, "LoadGame", interfaceContent, interfaceGraphics, screenWidth,
                          screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            LoadGameButtonBack.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(LoadGameButtonBack);
            LoadGameButton = new InterfaceButton();
            LoadGameButton.Init(currentInterfaceName, "LoadGame", interfaceContent, interfaceGraphics, screenWidth,
                                screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this,
                                interfaceController);
            LoadGameButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            LoadGameButton.visible = true;
            LoadGameButton.fullscreen = false;
            LoadGameButton.hasText = true;
            LoadGameButton.fontSize *= 1.66f;
            LoadGameButton.textCentered = true;
            LoadGameButton.textCenteredVert = true;
            LoadGameButton.objectText = "Load";
            interfaceObjects.Add(LoadGameButton);

            // LoadCampaignButton and SaveGameButton reuse Load's rectangle without backings of
            // their own, so they sit over LoadGameButtonBack.
            LoadCampaignButton = new InterfaceButton();
            LoadCampaignButton.Init(currentInterfaceName, "LoadCampaign", interfaceContent, interfaceGraphics,
                                    screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this,
                                    interfaceController);
            LoadCampaignButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            LoadCampaignButton.visible = true;
            LoadCampaignButton.fullscreen = false;
            LoadCampaignButton.hasText = true;
            LoadCampaignButton.fontSize *= 1.66f;
            LoadCampaignButton.textCentered = true;
            LoadCampaignButton.textCenteredVert = true;
            LoadCampaignButton.objectText = "Load.";
            interfaceObjects.Add(LoadCampaignButton);

            SaveGameButton = new InterfaceButton();
            SaveGameButton.Init(currentInterfaceName, "SaveGame", interfaceContent, interfaceGraphics, screenWidth,
                                screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this,
                                interfaceController);
            SaveGameButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            SaveGameButton.visible = true;
            SaveGameButton.fullscreen = false;
            SaveGameButton.hasText = true;
            SaveGameButton.fontSize *= 1.66f;
            SaveGameButton.textCentered = true;
            SaveGameButton.textCenteredVert = true;
            SaveGameButton.objectText = "Save";
            interfaceObjects.Add(SaveGameButton);

            // Cancel gets its own backing with the same rectangle, matching the Load side.
            var CancelLoadButtonBack = new InterfacePanel();
            CancelLoadButtonBack.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth,
                          screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            CancelLoadButtonBack.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(CancelLoadButtonBack);
            // Cancel is kept only in a local and in interfaceObjects. Update never changes it, so
            // it stays as configured here in every mode.
            var CancelLoadButton = new InterfaceButton();
            CancelLoadButton.Init(currentInterfaceName, "CancelLoad", interfaceContent, interfaceGraphics, screenWidth,
                                  screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this,
                                  interfaceController);
            CancelLoadButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            CancelLoadButton.visible = true;
            CancelLoadButton.fullscreen = false;
            CancelLoadButton.hasText = true;
            CancelLoadButton.fontSize *= 1.66f;
            CancelLoadButton.textCentered = true;
            CancelLoadButton.textCenteredVert = true;
            CancelLoadButton.objectText = "Cancel";
            interfaceObjects.Add(CancelLoadButton);
        }

        /// <summary>
        /// Adds one tab to levelSelectMenu on each call, and nothing checks for repeated names. The
        /// tile at the given rectangle carries an image, the tutorialNumber text and subTitle, with
        /// a full-size tab button on top. The button's tabPanel is a content panel under the
        /// caller's MapPanel, holding an objectives heading, the scrolling objectivesText and an
        /// image caption panel.
        /// </summary>
        public void InitTutorialButton(ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics,
                                       InterfaceController interfaceController, InterfacePanel MapPanel,
                                       InterfacePanel MapImagePanel, int screenWidth, int screenHeight,
                                       double percentOffsetW, double percentOffsetH, double percentSizeW,
                                       double percentSizeH, string tutorialName, string imageFilename,
                                       string tutorialNumber, string subTitle, string subTitle2, string objectivesText) {
            InterfaceTabButton tempTutorialButton = new InterfaceTabButton();
            InterfacePanel tutorialPanel = new InterfacePanel();
            InterfacePanel tempPanel = new InterfacePanel();
            // The tile goes inside levelSelectMenu at the caller's rectangle and uses this
            // object's interfaceName rather than a parameter.
            tempPanel.Init(interfaceName, tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                           percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, "MM\\BlankWideBigDarkUp",
                           levelSelectMenu, interfaceController);

            // The image covers 0.01 to 0.41 across the tile, while both text bands start at 0.375,
            // so they overlap the image edge by 0.035.
            var TutorialImagePanel = new InterfacePanel();
            TutorialImagePanel.Init(interfaceName, "tutorialImage", interfaceContent, interfaceGraphics, screenWidth,
                                    screenHeight, 0.01, 0.005, 0.4, 0.98, imageFilename, tempPanel, interfaceController);
            tempPanel.interfaceObjects.Add(TutorialImagePanel);

            // tutorialNumber fills the upper band (0.1 to 0.4 down) at 1.25 times its starting
            // font size. The variable is then reused for the top-aligned subTitle band from 0.45
            // to 0.75.
            var TutorialNumberPanel = new InterfacePanel();
            TutorialNumberPanel.Init(interfaceName, "tutorialText", interfaceContent, interfaceGraphics, screenWidth,
                                     screenHeight, 0.375, 0.1, 0.6, 0.3, "MM\\BlankPanel", tempPanel,
                                     interfaceController);
            TutorialNumberPanel.hasText = true;
            TutorialNumberPanel.fontSize *= 1.25f;
            TutorialNumberPanel.textCentered = true;
            TutorialNumberPanel.textCenteredVert = true;
            TutorialNumberPanel.textColor = new Color(237, 217, 127, 255);
            TutorialNumberPanel.objectText = tutorialNumber;
            tempPanel.interfaceObjects.Add(TutorialNumberPanel);

            TutorialNumberPanel = new InterfacePanel();
            TutorialNumberPanel.Init(interfaceName, "tutorialText", interfaceContent, interfaceGraphics, screenWidth,
                                     screenHeight, 0.375, 0.45, 0.6, 0.3, "MM\\BlankPanel", tempPanel,
                                     interfaceController);
            TutorialNumberPanel.hasText = true;
            TutorialNumberPanel.fontSize *= 0.65f;
            TutorialNumberPanel.fontType = 2;
            TutorialNumberPanel.textCentered = true;
            TutorialNumberPanel.textCenteredVert = false;
            TutorialNumberPanel.objectText = subTitle;
            tempPanel.interfaceObjects.Add(TutorialNumberPanel);

            // The tab button covers the whole tile and is added to tempPanel after the image and
            // texts. parentPanel links it back to levelSelectMenu, and it starts unpressed.
            tempTutorialButton = new InterfaceTabButton();
            tempTutorialButton.Init(interfaceName, tutorialName, interfaceContent, interfaceGraphics, screenWidth,
                                    screenHeight, 0d, 0d, 1d, 1d, "MM\\BlankWideBigUp", tempPanel, interfaceController);
            tempTutorialButton.InitButton("MM\\BlankWideBigDarkDown", interfaceContent);
            tempTutorialButton.parentPanel = levelSelectMenu;
            tempTutorialButton.buttonDown = false;
            tempTutorialButton.visible = true;
            tempTutorialButton.fullscreen = false;

            // Content panel for this tab. It is created with interface name Game and parent
            // MapPanel, starts hidden, and is assigned as the button's tabPanel further down.
            tutorialPanel = new InterfacePanel();
            tutorialPanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                               0d, 0d, 1d, 1d, "MM\\MenuPanel3", MapPanel, interfaceController);
            tutorialPanel.visible = false;

            // The heading takes the top 0.2 of the content panel, and the objectives scroll fills
            // 0.2 to 1.0 below it.
            InterfacePanel HoverDescriptionPanel = new InterfacePanel();
            HoverDescriptionPanel.Init(interfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics,
                                       screenWidth, screenHeight, 0.05, 0d, 0.9, 0.2, "MM\\BlankPanel", tutorialPanel,
                                       interfaceController);
            HoverDescriptionPanel.visible = true;
            HoverDescriptionPanel.hasText = true;
            HoverDescriptionPanel.fontSize = 1.25f;
            HoverDescriptionPanel.objectText = "Mission Objectives:";
            HoverDescriptionPanel.textCentered = false;
            HoverDescriptionPanel.textCenteredVert = true;
            HoverDescriptionPanel.textColor = new Color(237, 217, 127, 255);
            tutorialPanel.interfaceObjects.Add(HoverDescriptionPanel);
            // objectivesText is given to the scroll panel as a whole string with autoFormat on,
            // rather than being split into items here.
            InterfaceScrollPanel descriptionScroll = new InterfaceScrollPanel();
            descriptionScroll.Init("", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.2,
                                   1, 0.8, "MM\\MenuPanel3Dark", tutorialPanel, interfaceController);
            descriptionScroll.arrowScale = .075f;
            descriptionScroll.objectText = objectivesText;
            descriptionScroll.fontType = 2;
            descriptionScroll.fontSize = .9f;
            descriptionScroll.scrollItemHeight = .1f;
            descriptionScroll.autoFormat = true;
            tutorialPanel.interfaceObjects.Add(descriptionScroll);

            // Init gets MapImagePanel as its parent argument, but the panel is stored among
            // tutorialPanel's children. It shows tutorialNumber at size 2 in the band from 0.1 to
            // 0.3, and subTitle2 in the band from 0.2 to 0.4.
            InterfacePanel imageTutorialPanel = new InterfacePanel();
            imageTutorialPanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight,
                                    0d, 0d, 1d, 1d, "MM\\MenuPanel3", MapImagePanel, interfaceController);
            imageTutorialPanel.visible = true;

            HoverDescriptionPanel = new InterfacePanel();
            HoverDescriptionPanel.Init(interfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics,
                                       screenWidth, screenHeight, 0.1, 0.1, 0.8, 0.2, "MM\\BlankPanel", imageTutorialPanel,
                                       interfaceController);
            HoverDescriptionPanel.visible = true;
            HoverDescriptionPanel.hasText = true;
            HoverDescriptionPanel.fontSize = 2f;
            HoverDescriptionPanel.objectText = tutorialNumber;
            HoverDescriptionPanel.textCentered = true;
            HoverDescriptionPanel.textColor = new Color(237, 217, 127, 255);
            imageTutorialPanel.interfaceObjects.Add(HoverDescriptionPanel);

            HoverDescriptionPanel = new InterfacePanel();
            HoverDescriptionPanel.Init(interfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics,
                                       screenWidth, screenHeight, 0.1, 0.2, 0.8, 0.2, "MM\\BlankPanel", imageTutorialPanel,
                                       interfaceController);
            HoverDescriptionPanel.visible = true;
            HoverDescriptionPanel.hasText = true;
            HoverDescriptionPanel.fontType = 2;
            HoverDescriptionPanel.fontSize = 1f;
            HoverDescriptionPanel.objectText = subTitle2;
            HoverDescriptionPanel.textCentered = true;
            HoverDescriptionPanel.textCenteredVert = true;
            HoverDescriptionPanel.textColor = new Color(200, 200, 200, 255);
            imageTutorialPanel.interfaceObjects.Add(HoverDescriptionPanel);

            // Wiring order: the image panel joins the content panel, the content panel joins
            // MapPanel, and the button is linked to it and placed on the tile. The button is then
            // registered in levelSelectMenu.tabButtons, and the tile is finally added to
            // levelSelectMenu.
            tutorialPanel.interfaceObjects.Add(imageTutorialPanel);
            MapPanel.interfaceObjects.Add(tutorialPanel);
            tempTutorialButton.tabPanel = tutorialPanel;
            tempPanel.interfaceObjects.Add(tempTutorialButton);
            levelSelectMenu.tabButtons.Add(tempTutorialButton);
            levelSelectMenu.interfaceObjects.Add(tempPanel);
        }

        /// <summary>
        /// Runs every frame in three stages: apply the mode chosen by interfaceName, sync the
        /// toggle strip with the save list, then derive the game's save and load filenames from
        /// NameField and the list. An interfaceName matching none of the five modes leaves the
        /// action buttons as Init left them, all visible.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR) {
            // Reapplied every frame: only Load is live, the loading title shows, and the toggle
            // strip is hidden, so the list stays as Init built it.
            if (interfaceName == "GameLoadingMenu") {
                LoadGameButton.visible = true;
                LoadGameButton.buttonDisabled = false;
                LoadCampaignButton.visible = false;
                LoadCampaignButton.buttonDisabled = true;
                SaveGameButton.visible = false;
                SaveGameButton.buttonDisabled = true;
                savingTitle.visible = false;
                loadingTitle.visible = true;
                loadModeTogglePanel.visible = false;
            }
            // Runs once: it re-initialises the list under the name loadCampaignScrollPanel with
            // the same rectangle and parent, casting screenWidth and screenHeight to int. It then
            // sets the flag so later frames skip this block.
            if (interfaceName == "CampaignLoadingMenu" && !hasSetInitialScrollPanel) {
                LoadGameButton.visible = false;
                LoadGameButton.buttonDisabled = true;
                LoadCampaignButton.visible = true;
                LoadCampaignButton.buttonDisabled = false;
                SaveGameButton.visible = false;
                SaveGameButton.buttonDisabled = true;
                savingTitle.visible = false;
                loadingTitle.visible = true;
                loadModeTogglePanel.visible = false;
                loadGameScrollPanel.Init(interfaceName, "loadCampaignScrollPanel", controller.controllerGame.Content,
                                         controller.controllerGame.graphics, (int) screenWidth, (int) screenHeight, 0d,
                                         0.175, 1d, 0.825, "MM\\MenuPanel3", loadGameScrollPanel.parent, controller);
                hasSetInitialScrollPanel = true;
            }
            // Same one-time list re-initialisation, but with Save live and the saving title shown.
            if (interfaceName == "CampaignSkirmishSavingMenu" && !hasSetInitialScrollPanel) {
                LoadGameButton.visible = false;
                LoadGameButton.buttonDisabled = true;
                LoadCampaignButton.visible = false;
                LoadCampaignButton.buttonDisabled = true;
                SaveGameButton.visible = true;
                SaveGameButton.buttonDisabled = false;
                savingTitle.visible = true;
                loadingTitle.visible = false;
                loadModeTogglePanel.visible = false;
                loadGameScrollPanel.Init(interfaceName, "loadCampaignScrollPanel", controller.controllerGame.Content,
                                         controller.controllerGame.graphics, (int) screenWidth, (int) screenHeight, 0d,
                                         0.175, 1d, 0.825, "MM\\MenuPanel3", loadGameScrollPanel.parent, controller);
                hasSetInitialScrollPanel = true;
            }
            // The only mode that shows the toggle strip. The pressed toggle picks Load or
            // LoadCampaign. If both report buttonDown, the campaign check runs second and its
            // settings stand; if neither does, the two load buttons keep their previous state.
            if (interfaceName == "MainLoadingMenu") {
                if (ToggleSkirmishButton.buttonDown) {
                    LoadGameButton.visible = true;
                    LoadGameButton.buttonDisabled = false;
                    LoadCampaignButton.visible = false;
                    LoadCampaignButton.buttonDisabled = true;
                }
                if (ToggleCampaignButton.buttonDown) {
                    LoadGameButton.visible = false;
                    LoadGameButton.buttonDisabled = true;
                    LoadCampaignButton.visible = true;
                    LoadCampaignButton.buttonDisabled = false;
                }
                SaveGameButton.visible = false;
                SaveGameButton.buttonDisabled = true;
                savingTitle.visible = false;
                loadingTitle.visible = true;
                loadModeTogglePanel.visible = true;
            }
            // Reapplied every frame with only Save live, and the list is left as it is.
            if (interfaceName == "GameSavingMenu") {
                LoadGameButton.visible = false;
                LoadGameButton.buttonDisabled = true;
                LoadCampaignButton.visible = false;
                LoadCampaignButton.buttonDisabled = true;
                SaveGameButton.visible = true;
                SaveGameButton.buttonDisabled = false;
                savingTitle.visible = true;
                loadingTitle.visible = false;
                loadModeTogglePanel.visible = false;
            }
            // Re-initialises the list once under the campaign name, then shows the saving title
            // and hides the loading title.
            if (interfaceName == "CampaignSavingMenu" && !hasSetInitialScrollPanel) {
                LoadGameButton.visible = false;
                LoadGameButton.buttonDisabled = true;
                LoadCampaignButton.visible = false;
                LoadCampaignButton.buttonDisabled = true;
                SaveGameButton.visible = true;
                SaveGameButton.buttonDisabled = false;
                loadModeTogglePanel.visible = false;
                loadGameScrollPanel.Init(interfaceName, "loadCampaignScrollPanel", controller.controllerGame.Content,
                                         controller.controllerGame.graphics, (int) screenWidth, (int) screenHeight, 0d,
                                         0.175, 1d, 0.825, "MM\\MenuPanel3", loadGameScrollPanel.parent, controller);
                hasSetInitialScrollPanel = true;
                savingTitle.visible = true;
                loadingTitle.visible = false;
                loadModeTogglePanel.visible = false;
            }
            // Toggle sync runs only while the strip is visible. The list is re-initialised only on
            // a change: with lastLoadToggleActive at 0 and the campaign toggle pressed, the list
            // is re-initialised as loadCampaignScrollPanel and 1 is stored. Pressing skirmish
            // again re-initialises it as loadGameScrollPanel and stores 0.
            if (loadModeTogglePanel.visible) {
                if (ToggleSkirmishButton.buttonDown) {
                    loadSkirmishTitle.visible = true;
                    loadCampaignTitle.visible = false;
                    if (lastLoadToggleActive == 1) {
                        loadGameScrollPanel.Init(interfaceName, "loadGameScrollPanel", controller.controllerGame.Content,
                                                 controller.controllerGame.graphics, (int) screenWidth, (int) screenHeight,
                                                 0d, 0.175, 1d, 0.825, "MM\\MenuPanel3", loadGameScrollPanel.parent,
                                                 controller);
                        lastLoadToggleActive = 0;
                    }
                }
                if (ToggleCampaignButton.buttonDown) {
                    loadSkirmishTitle.visible = false;
                    loadCampaignTitle.visible = true;
                    if (lastLoadToggleActive == 0) {
                        loadGameScrollPanel.Init(interfaceName, "loadCampaignScrollPanel", controller.controllerGame.Content,
                                                 controller.controllerGame.graphics, (int) screenWidth, (int) screenHeight,
                                                 0d, 0.175, 1d, 0.825, "MM\\MenuPanel3", loadGameScrollPanel.parent,
                                                 controller);
                        lastLoadToggleActive = 1;
                    }
                }
            }
            // Copies the typed name into the game's skirmish save filename every frame; null text
            // leaves the previous filename in place. This runs before the selection step below, so
            // a name copied from a selected row reaches saveSkirmishFilename on the following
            // frame.
            if (NameField.objectText != null) {
                controller.controllerGame.saveSkirmishFilename = NameField.objectText;
            }

            // Marks each list row whose saveFileName child has exactly the typed text by showing
            // its redBar child, and hides redBar on every other row. nameMatch records that some
            // row matched, and tempLoadName keeps that row's objectDataType; if several rows
            // match, the last one scanned wins.
            bool nameMatch = false;
            string tempLoadName = "";
            for (int i = 0; i < loadGameScrollPanel.storagePanel.interfaceObjects.Count; i++) {
                bool redBar = false;
                // The first pass over a row's children decides the match, and the second pass sets
                // redBar. This way the result does not depend on whether redBar comes before or
                // after saveFileName.
                for (int j = 0; j < loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects.Count; j++) {
                    if (loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].name == "saveFileName" && loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].objectText == NameField.objectText) {
                        redBar = true;
                        nameMatch = true;
                        tempLoadName = loadGameScrollPanel.storagePanel.interfaceObjects[i].objectDataType;
                    }
                }
                for (int j = 0; j < loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects.Count; j++) {
                    if (loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].name == "redBar") {
                        if (redBar) {
                            loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].visible = true;
                        } else {
                            loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].visible = false;
                        }
                    }
                }

            }

            // A selected row supplies the load filename from its objectDataType. Its first child's
            // text is copied into NameField only when the row's objectDataID differs from
            // lastSelectedIndex, so an edited name is not overwritten each frame while the same
            // row stays selected.
            if (loadGameScrollPanel.selectedItem != null) {
                controller.controllerGame.loadSkirmishFilename = loadGameScrollPanel.selectedItem.objectDataType;
                if (loadGameScrollPanel.selectedItem.interfaceObjects.Count > 0 && loadGameScrollPanel.selectedItem.objectDataID != lastSelectedIndex) {
                    NameField.objectText = loadGameScrollPanel.selectedItem.interfaceObjects[0].objectText;
                    lastSelectedIndex = loadGameScrollPanel.selectedItem.objectDataID;
                }

            } else {
                controller.controllerGame.loadSkirmishFilename = "";
            }
            // Decides the final load filename: a row matching the typed name takes precedence over
            // the selected row, and with neither the filename is the empty string. For example,
            // with row A selected and a typed name equal to row B's saveFileName text, the game
            // gets row B's objectDataType.
            if (nameMatch) {
                controller.controllerGame.loadSkirmishFilename = tempLoadName;
            } else {
                if (loadGameScrollPanel.selectedItem != null) {
                    controller.controllerGame.loadSkirmishFilename = loadGameScrollPanel.selectedItem.objectDataType;


                } else {
                    controller.controllerGame.loadSkirmishFilename = "";
                }
            }

            // The base update runs last, after this frame's visibility flags, disabled flags and
            // filenames are already set.
            base.Update(mX, mY, mL, mR);
        }
    }
}
