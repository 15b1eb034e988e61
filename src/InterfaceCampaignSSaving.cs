/*
 * Builds and runs the save-game screen, with a name field over a scrollable list of existing
 * saves, a tabbed mission list, map panels, a title, and Save, Load and Cancel buttons. Init
 * creates the panel tree by parenting each piece through Init and adding it to its parent's
 * interfaceObjects, then gives the name field to the controller as its active object.
 * InitTutorialButton adds one mission card to the tab panel, along with the objectives panel tied
 * to it. Each Update passes the typed name to the game, marks list rows that match it, copies a
 * newly selected row's name into the field, then calls the base update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Xml.Serialization;


namespace EmpyreanFrontier
{
    public class InterfaceCampaignSSaving : InterfaceObject
    {
        /// <summary>
        /// Holds the objectDataID of the row whose name was last copied into NameField. It starts
        /// at -1, so the first selected row is copied unless its own ID is -1.
        /// </summary>
        private int lastSelectedIndex = -1;

        /// <summary>
        /// Holds the typed save name; Update reads it on every call and overwrites it only when a
        /// different row is selected.
        /// </summary>
        private InterfaceTextField NameField = new InterfaceTextField();

        /// <summary>
        /// Its storagePanel holds one child per save row, and Update searches each row's children
        /// by name.
        /// </summary>
        public InterfaceScrollPanel loadGameScrollPanel = new InterfaceScrollPanel();
        /// <summary>
        /// Tab panel that holds the mission cards built by InitTutorialButton; each card's button
        /// is registered in its tabButtons.
        /// </summary>
        public InterfaceTabPanel levelSelectMenu = new InterfaceTabPanel();

        public override void Init(string currentInterfaceName, string currentName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController interfaceController)
        {
            // Base Init runs first so this object's own settings are in place before the children
            // below name it as their parent.
            base.Init(currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, interfaceController);


            InterfacePanel MapImagePanel = new InterfacePanel();

            // The four numbers go to Init's percentOffset and percentSize parameters; they put the
            // map image on the right, ending at 0.129 + 0.428 = 0.557, just above MapPanel at
            // 0.61.
            MapImagePanel.Init(currentInterfaceName, "MapImagePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
            this.interfaceObjects.Add(MapImagePanel);


            InterfacePanel MapPanel = new InterfacePanel();

            MapPanel.Init(currentInterfaceName, "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3", this, interfaceController);
            this.interfaceObjects.Add(MapPanel);


            InterfacePanel backPanel = new InterfacePanel();

            // Left-hand container for the name field, save list and tab panel; it is added to this
            // object's list only further down, after those children.
            backPanel.Init(currentInterfaceName, "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.79, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel backCover = new InterfacePanel();
            // A faint dark red tint (alpha 0.1, colour 25, 0, 0) that starts at -0.05 and spans
            // 1.1 of backPanel's width, so it reaches a little past both sides.
            backCover.Init(currentInterfaceName, "extraBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.05, 0, 1.1, 1, "MM\\WhiteBar", backPanel, interfaceController);
            backCover.alpha = 0.1f;
            backCover.objectColor = new Color(25, 0, 0);
            backPanel.interfaceObjects.Add(backCover);


            InterfacePanel levelSelectMenuBack = new InterfacePanel();

            // This backing uses the same rectangle as MapPanel and is listed after it.
            levelSelectMenuBack.Init(currentInterfaceName, "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3Medium", this, interfaceController);
            this.interfaceObjects.Add(levelSelectMenuBack);

            // Fills all of backPanel (0, 0, 1, 1) and is the parent that InitTutorialButton places
            // cards into.
            levelSelectMenu.Init(currentInterfaceName, "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", backPanel, interfaceController);
            backPanel.interfaceObjects.Add(levelSelectMenu);




            // Save Game Buttons

            InterfaceButton buttonSaveGame = new InterfaceButton();
            // The Save button sits to the lower right, at offset 0.572, 0.7275, and is named
            // "SaveGame".
            buttonSaveGame.Init(currentInterfaceName, "SaveGame", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5720, 0.7275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);

            // Init supplies the released-state texture and InitButton the pressed-state one.
            buttonSaveGame.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);

            buttonSaveGame.visible = true;

            buttonSaveGame.fullscreen = false;
            buttonSaveGame.hasText = true;
            buttonSaveGame.fontSize *= 1.66f;
            buttonSaveGame.textCentered = true;
            buttonSaveGame.textCenteredVert = true;

            buttonSaveGame.objectText = "Save";
            this.interfaceObjects.Add(buttonSaveGame);


            // scrollItemHeight is set both before and after Init, so 0.05 stays in place whatever
            // Init does with it.
            loadGameScrollPanel = new InterfaceScrollPanel();
            loadGameScrollPanel.arrowScale = 0.05f;
            loadGameScrollPanel.scrollItemHeight = 0.05f;
            // Spans backPanel from 0.10 to 0.10 + 0.9 = 1.0 of its height, directly below the name
            // field's top tenth.
            loadGameScrollPanel.Init(currentInterfaceName, "loadCampaignSkirmishScrollPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0.10, 1, 0.9, "MM\\MenuPanel3", backPanel, interfaceController);
            loadGameScrollPanel.visible = true;
            loadGameScrollPanel.scrollItemHeight = 0.05f;
            loadGameScrollPanel.fillWithoutScrollBar = true;

            backPanel.interfaceObjects.Add(loadGameScrollPanel);



            // The field fills the top tenth of backPanel and defaults to "SaveGame1", which Update
            // passes on as the save filename until the text changes.
            NameField = new InterfaceTextField();
            NameField.Init(currentInterfaceName, "NameField", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.1, "MM\\TextField1Up", backPanel, interfaceController);
            NameField.InitTextField("MM\\TextField1Down", interfaceContent);
            NameField.objectText = "SaveGame1";
            NameField.fontType = 2;
            NameField.fontSize = 1.5f;
            NameField.hasText = true;
            NameField.fullscreen = false;
            NameField.textCentered = true;
            NameField.textCenteredVert = true;
            NameField.lettersOnly = false;
            // Allows up to 35 characters, and lettersOnly is off, so characters other than letters
            // are accepted too.
            NameField.maxCharacters = 35;

            backPanel.interfaceObjects.Add(NameField);

            // The field becomes the controller's active object as soon as the screen is built.
            interfaceController.activeObject = NameField;


            // backPanel joins this object's list only now, once its tint, tab panel, save list and
            // name field are attached.
            this.interfaceObjects.Add(backPanel);


            InterfacePanel backgroundPanel;

            backgroundPanel = new InterfacePanel();
            // A full-size cover named "tempPanel", listed after backPanel.
            backgroundPanel.Init(currentInterfaceName, "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\TutorialBackgroundCover", this, interfaceController);
            backgroundPanel.visible = true;
            interfaceObjects.Add(backgroundPanel);










            // PANELS
            InterfacePanel PlayersPanelTitle;


            PlayersPanelTitle = new InterfacePanel();
            // Title strip across the top 7.5% of the screen, in gold text.
            PlayersPanelTitle.Init(currentInterfaceName, "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.075, "MM\\BlankPanel", this, interfaceController);
            PlayersPanelTitle.objectText = "Loading Menu";
            PlayersPanelTitle.hasText = true;
            PlayersPanelTitle.textCentered = true;
            PlayersPanelTitle.textCenteredVert = true;
            PlayersPanelTitle.fontSize *= 0.75f;
            PlayersPanelTitle.fontType = 5;
            PlayersPanelTitle.textColor = new Color(220, 180, 0, 255);

            interfaceObjects.Add(PlayersPanelTitle);




            // Load Campaign Buttons
            InterfacePanel buttonLoadGameBack;

            buttonLoadGameBack = new InterfacePanel();
            // Translucent dark red plate (50, 0, 0, 50) with the same rectangle and the name
            // "LoadGame" as the Load button; it is listed just before that button.
            buttonLoadGameBack.Init(currentInterfaceName, "LoadGame", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.8720, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            buttonLoadGameBack.objectColor = new Color(50, 0, 0, 50);
            this.interfaceObjects.Add(buttonLoadGameBack);

            InterfaceButton buttonLoadGame = new InterfaceButton();
            // The Load button sits at the bottom right, at 0.872, 0.9275, with the same size as
            // the Save button.
            buttonLoadGame.Init(currentInterfaceName, "LoadGame", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.8720, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);

            buttonLoadGame.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);

            buttonLoadGame.visible = true;

            buttonLoadGame.fullscreen = false;
            buttonLoadGame.hasText = true;
            buttonLoadGame.fontSize *= 1.66f;
            buttonLoadGame.textCentered = true;
            buttonLoadGame.textCenteredVert = true;

            buttonLoadGame.objectText = "Load";
            this.interfaceObjects.Add(buttonLoadGame);




            InterfacePanel buttonCancelLoadBack;

            buttonCancelLoadBack = new InterfacePanel();
            // A matching backing plate for the Cancel button at the bottom left, at 0.015.
            buttonCancelLoadBack.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0150, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            buttonCancelLoadBack.objectColor = new Color(50, 0, 0, 50);
            this.interfaceObjects.Add(buttonCancelLoadBack);



            InterfaceButton buttonCancelLoad = new InterfaceButton();
            // The Cancel button is named "CancelLoad" and shares its backing plate's rectangle.
            buttonCancelLoad.Init(currentInterfaceName, "CancelLoad", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0150, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);

            buttonCancelLoad.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);

            buttonCancelLoad.visible = true;

            buttonCancelLoad.fullscreen = false;
            buttonCancelLoad.hasText = true;
            buttonCancelLoad.fontSize *= 1.66f;
            buttonCancelLoad.textCentered = true;
            buttonCancelLoad.textCenteredVert = true;

            buttonCancelLoad.objectText = "Cancel";
            this.interfaceObjects.Add(buttonCancelLoad);
        }


        /// <summary>
        /// Adds one mission card to levelSelectMenu. The caller passes in the card's rectangle and
        /// texts, plus the MapPanel and MapImagePanel that its objectives panel and overlay are
        /// attached to.
        /// </summary>
        public void InitTutorialButton(ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, InterfaceController interfaceController, InterfacePanel MapPanel, InterfacePanel MapImagePanel,  int screenWidth, int screenHeight,
                               double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string tutorialName, string imageFilename, string tutorialNumber, string subTitle, string subTitle2, string objectivesText)
        {
            InterfaceTabButton buttonTutorial = new InterfaceTabButton();
            InterfacePanel tutorialMapOverPanel = new InterfacePanel();




            InterfacePanel tutorialPanelBackMission = new InterfacePanel();

            // The card is named tutorialName and placed at the given rectangle inside
            // levelSelectMenu; every other piece below is nested under it or tied to it.
            tutorialPanelBackMission.Init(this.interfaceName, tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, "MM\\BlankWideBigDarkUp", levelSelectMenu, interfaceController);


            InterfacePanel panelTutorialImage = new InterfacePanel();

            // The mission image takes the card's left 40%, from 0.01 to 0.41 of its width.
            panelTutorialImage.Init(this.interfaceName, "tutorialImage", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0100, 0.0050, 0.4000, 0.9800, imageFilename, tutorialPanelBackMission, interfaceController);

            tutorialPanelBackMission.interfaceObjects.Add(panelTutorialImage);


            InterfacePanel panelTutorialNumber = new InterfacePanel();

            // The mission number is shown in gold on the right, in the upper 0.1..0.4 band.
            panelTutorialNumber.Init(this.interfaceName, "tutorialText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.3750, 0.1000, 0.6000, 0.3000, "MM\\BlankPanel", tutorialPanelBackMission, interfaceController);

            panelTutorialNumber.hasText = true;
            panelTutorialNumber.fontSize *= 1.25f;
            panelTutorialNumber.textCentered = true;
            panelTutorialNumber.textCenteredVert = true;
            panelTutorialNumber.textColor = new Color(237, 217, 127, 255);
            panelTutorialNumber.objectText = tutorialNumber;

            tutorialPanelBackMission.interfaceObjects.Add(panelTutorialNumber);


            // The variable is reused for the subtitle, which sits lower at 0.45; the number panel
            // was already added, so both stay in the card.
            panelTutorialNumber = new InterfacePanel();

            panelTutorialNumber.Init(this.interfaceName, "tutorialText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.3750, 0.4500, 0.6000, 0.3000, "MM\\BlankPanel", tutorialPanelBackMission, interfaceController);

            panelTutorialNumber.hasText = true;
            panelTutorialNumber.fontSize *= 0.65f;
            panelTutorialNumber.fontType = 2;
            panelTutorialNumber.textCentered = true;
            panelTutorialNumber.textCenteredVert = false;
            panelTutorialNumber.objectText = subTitle;

            tutorialPanelBackMission.interfaceObjects.Add(panelTutorialNumber);


            buttonTutorial = new InterfaceTabButton();
            // The tab button covers the whole card, is named like the card, and is added last,
            // after the image and text.
            buttonTutorial.Init(this.interfaceName, tutorialName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0000, 0.0000, 1.0000, 1.0000, "MM\\BlankWideBigUp", tutorialPanelBackMission, interfaceController);

            buttonTutorial.InitButton("MM\\BlankWideBigDarkDown", interfaceContent);

            // parentPanel links the button back to the tab panel that also lists it in tabButtons
            // below.
            buttonTutorial.parentPanel = levelSelectMenu;
            buttonTutorial.buttonDown = false;
            buttonTutorial.visible = true;
            buttonTutorial.fullscreen = false;





            tutorialMapOverPanel = new InterfacePanel();
            // The objectives panel fills MapPanel and starts hidden; it becomes the button's
            // tabPanel further down.
            tutorialMapOverPanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", MapPanel, interfaceController);
            tutorialMapOverPanel.visible = false;



            InterfacePanel tutorial1MouseOver = new InterfacePanel();
            tutorial1MouseOver.Init(this.interfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.0, 0.9, 0.2, "MM\\BlankPanel", tutorialMapOverPanel, interfaceController);
            tutorial1MouseOver.visible = true;
            tutorial1MouseOver.hasText = true;
            tutorial1MouseOver.fontSize = 1.25f;
            tutorial1MouseOver.objectText = "Mission Objectives:";
            tutorial1MouseOver.textCentered = false;
            tutorial1MouseOver.textCenteredVert = true;
            tutorial1MouseOver.textColor = new Color(237, 217, 127, 255);

            tutorialMapOverPanel.interfaceObjects.Add(tutorial1MouseOver);




            

            InterfaceScrollPanel tutorial1Text = new InterfaceScrollPanel();
            // The objectives text fills the lower 80% under the "Mission Objectives:" header, with
            // autoFormat on.
            tutorial1Text.Init("", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.00, 0.2, 1, 0.8, "MM\\MenuPanel3Dark", tutorialMapOverPanel, interfaceController);
            tutorial1Text.arrowScale = 0.075f;
            
            
            

            tutorial1Text.objectText = objectivesText;
            tutorial1Text.fontType = 2;
            tutorial1Text.fontSize = 0.9f;
            tutorial1Text.scrollItemHeight = 0.1f;
            tutorial1Text.autoFormat = true;

            

            tutorialMapOverPanel.interfaceObjects.Add(tutorial1Text);
            






            InterfacePanel tutorial1MapOverPanel = new InterfacePanel();
            // Init gives this overlay MapImagePanel as its parent, but it is stored among
            // tutorialMapOverPanel's children, not MapImagePanel's.
            tutorial1MapOverPanel.Init("Game", "tutorial1Panel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\MenuPanel3", MapImagePanel, interfaceController);
            tutorial1MapOverPanel.visible = true;



            tutorial1MouseOver = new InterfacePanel();
            tutorial1MouseOver.Init(this.interfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.1, 0.8, 0.2, "MM\\BlankPanel", tutorial1MapOverPanel, interfaceController);
            
            
            
            tutorial1MouseOver.visible = true;
            tutorial1MouseOver.hasText = true;
            tutorial1MouseOver.fontSize = 2f;
            // The overlay repeats the mission number at a larger size.
            tutorial1MouseOver.objectText = tutorialNumber;
            tutorial1MouseOver.textCentered = true;
            tutorial1MouseOver.textColor = new Color(237, 217, 127, 255);

            tutorial1MapOverPanel.interfaceObjects.Add(tutorial1MouseOver);


            tutorial1MouseOver = new InterfacePanel();
            tutorial1MouseOver.Init(this.interfaceName, "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.2, 0.8, 0.2, "MM\\BlankPanel", tutorial1MapOverPanel, interfaceController);
            tutorial1MouseOver.visible = true;
            tutorial1MouseOver.hasText = true;
            tutorial1MouseOver.fontType = 2;
            tutorial1MouseOver.fontSize = 1f;
            // subTitle2 appears only in this overlay, not on the card.
            tutorial1MouseOver.objectText = subTitle2;
            tutorial1MouseOver.textCentered = true;
            tutorial1MouseOver.textCenteredVert = true;
            tutorial1MouseOver.textColor = new Color(200, 200, 200, 255);

            tutorial1MapOverPanel.interfaceObjects.Add(tutorial1MouseOver);

            tutorialMapOverPanel.interfaceObjects.Add(tutorial1MapOverPanel);

            // The objectives panel is stored in MapPanel's children, so MapPanel holds one such
            // panel per card added.
            MapPanel.interfaceObjects.Add(tutorialMapOverPanel);

            // Links this button to the objectives panel built above.
            buttonTutorial.tabPanel = tutorialMapOverPanel;

            tutorialPanelBackMission.interfaceObjects.Add(buttonTutorial);

            // The button is listed in both tabButtons and the card's children, and the card is
            // listed in levelSelectMenu's children.
            levelSelectMenu.tabButtons.Add(buttonTutorial);
            this.levelSelectMenu.interfaceObjects.Add(tutorialPanelBackMission);
        }


        public override void Update(double mX, double mY, Boolean mL, Boolean mR)
        {
            // The typed name becomes the game's saveSkirmishFilename on every call while the field
            // text is not null.
            if (NameField.objectText != null)
                controller.controllerGame.saveSkirmishFilename = NameField.objectText;


            bool alreadySaved = false;

            // For each save row, its "redBar" child is shown only when the row's "saveFileName"
            // child has the same text as NameField. For example, typing "Fleet" shows the bar on a
            // row named "Fleet", and changing it to "Fleet2" hides that bar on the next call.
            for (int i = 0; i < loadGameScrollPanel.storagePanel.interfaceObjects.Count; i++)
            {
                bool safeToLoad = false;
                // The first pass over a row's children only looks for a name match; the second
                // pass then sets the bar, so child order within the row does not matter.
                for (int j = 0; j < loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects.Count; j++)
                {
                    if (loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].name == "saveFileName" && loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].objectText == NameField.objectText)
                    {
                        safeToLoad = true;
                        alreadySaved = true;

                    }
                }

                for (int j = 0; j < loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects.Count; j++)
                {
                    if (loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].name == "redBar")
                    {
                        if (safeToLoad)
                        {
                            loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].visible = true;
                        }
                        else
                        {
                            loadGameScrollPanel.storagePanel.interfaceObjects[i].interfaceObjects[j].visible = false;
                        }
                    }
                }
            }



            if (loadGameScrollPanel.selectedItem != null)
            {
                // While a row is selected, its objectDataType is passed on as the game's
                // loadSkirmishFilename on every call.
                controller.controllerGame.loadSkirmishFilename = loadGameScrollPanel.selectedItem.objectDataType;

                if (loadGameScrollPanel.selectedItem.interfaceObjects.Count > 0)
                {
                    // The row's first child text is copied only when the selected ID changes, so
                    // edits typed after picking a row are not overwritten on the next call.
                    if (loadGameScrollPanel.selectedItem.objectDataID != lastSelectedIndex)
                    {
                        NameField.objectText = loadGameScrollPanel.selectedItem.interfaceObjects[0].objectText;
                        lastSelectedIndex = loadGameScrollPanel.selectedItem.objectDataID;
                    }
                }


            }

            // The base update runs after the filenames and the field text are settled.
            base.Update(mX, mY, mL, mR);
        }
    }
}
