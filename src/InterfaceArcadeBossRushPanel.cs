/*
 * Builds and runs the Boss Rush selection screen. Init creates seven display flagship models on
 * the shared game object, seven overlapping boss info panels, a text panel for boss details, an
 * Easy/Normal/Hard selector, a scrolling row of seven boss buttons, a map selection dialog, and
 * Fight and Back buttons. Each Update lays out the boss row and the models from
 * controllerGame.bossRushScrollIndex so that four neighbouring bosses show at a time, and uses
 * mapSkirmishToggle to choose between the boss row and the map dialog. It also restores the map
 * list selection after a cancel. When a new boss button goes down, Update stores that boss's data
 * key, marks only its flagship, and shows its info; it writes the difficulty every frame before
 * calling the base update. Init must run before Update, because Update uses the flagships and
 * panels created there without checks.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO.IsolatedStorage;


namespace EmpyreanFrontier
{
    /// <summary>
    /// Screen object whose children are all built in Init and appended to the inherited
    /// interfaceObjects list. Update then sets their visibility, layout and selection state each
    /// frame and finally defers to the base class. Most of the state it reads or writes lives on
    /// controller.controllerGame rather than in this class.
    /// </summary>
    public class InterfaceArcadeBossRushPanel : InterfaceObject
    {
        /// <summary>
        /// Public and given an initial instance here, but Init replaces it with the toggle panel
        /// that holds the Easy, Normal and Hard buttons. Any reference copied before Init runs
        /// points at the discarded instance.
        /// </summary>
        public InterfaceTogglePanel systemModeTogglePanel = new InterfaceTogglePanel();
        /// <summary>
        /// Easy, Normal and Hard buttons; Update checks their buttonDown flags in that order to set
        /// campaignDifficulty. Init replaces each of these initial instances with the configured
        /// button.
        /// </summary>
        InterfaceToggleButton easyButton = new InterfaceToggleButton();
        InterfaceToggleButton normalButton = new InterfaceToggleButton();
        InterfaceToggleButton hardButton = new InterfaceToggleButton();


        /// <summary>
        /// Index of the boss button whose selection has already been applied. The value -1 means
        /// none yet, so the first Update with a button down always applies a selection. Button 0 is
        /// down after Init, which makes that the Fire Hawks selection. Update reapplies only when a
        /// down button's index differs from this value.
        /// </summary>
        int selectedBoss = -1;
        /// <summary>
        /// One info panel per boss, in the same order as the boss buttons. Update matches a panel
        /// to a button by comparing the button's objectText with the panel's name, not by list
        /// index.
        /// </summary>
        public List<InterfacePanel> mapImagePanels = new List<InterfacePanel>();

        /// <summary>
        /// Holds the text panel built in Init. Update replaces its text with the selected boss's
        /// info text stored on the matching info panel.
        /// </summary>
        public InterfaceScrollPanel mapNamePanel = new InterfaceScrollPanel();
        /// <summary>
        /// Points at the map list inside the map selection dialog once Init runs; Update snapshots
        /// and restores its selectedItem around a cancel.
        /// </summary>
        public InterfaceScrollPanel mapsScrollPanel = new InterfaceScrollPanel();//name of available maps
        public InterfaceButton mapCancelButton = new InterfaceButton();
        public InterfaceButton mapAcceptButton = new InterfaceButton();


        //corp towers defense panel
        public InterfacePanel towerDefensePanel = new InterfacePanel();
        /// <summary>
        /// The first toggle panel holds the seven boss buttons; Update reads its toggleButtons list
        /// both for layout and for selection.
        /// </summary>
        InterfaceTogglePanel levelTDTogglePanel1 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelTDTogglePanel2 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelTDTogglePanel3 = new InterfaceTogglePanel();

        //corp waves defense panel
        public InterfacePanel waveDefensePanel = new InterfacePanel();
        InterfaceTogglePanel levelWDTogglePanel1 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelWDTogglePanel2 = new InterfaceTogglePanel();
        InterfaceTogglePanel levelWDTogglePanel3 = new InterfaceTogglePanel();

        public int numPlayers = 2;

        /// <summary>
        /// Arrow buttons at the left and right edges of the boss row, each with a black cover panel
        /// that starts hidden.
        /// </summary>
        InterfaceButton leftFlagshipButton;
        InterfacePanel leftFlagshipButtonCover;
        InterfaceButton rightFlagshipButton;
        InterfacePanel rightFlagshipButtonCover;

        /// <summary>
        /// Builds the whole screen in one pass. Children are appended to interfaceObjects in a
        /// fixed order: background, seven boss info panels, info text panel, difficulty box, boss
        /// row area, map selection dialog, background cover, title, then the Back and Fight buttons
        /// with their backing bars. Update finds the boss row area and the map dialog by scanning
        /// only these direct children for the names TowerDefensePanel and ModeSelectPanel.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController interfaceController)
        {
            // Base initialisation runs first with the same layout arguments. Every child below is
            // created with this object, or a panel under it, as its parent.
            base.Init(currentInterfaceName, currentName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, interfaceController);

            // Seven flagship display models are created on the shared game object in the fields
            // bossRushFlagShip1 to bossRushFlagShip7, one for each boss button in the same order.
            // Each starts with isUnlockedFlagship false, and Update later sets it true on only the
            // model matching the selected boss. The zero vectors passed to Initialize are
            // overwritten, because Update sets every model's position each frame.
            controller.controllerGame.bossRushFlagShip1 = new Flagship();
            controller.controllerGame.bossRushFlagShip1.isDisplayModel = true;
            controller.controllerGame.bossRushFlagShip1.flagshipType = "The Phoenix";
            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = false;
            controller.controllerGame.bossRushFlagShip1.Initialize(controller.controllerGame, interfaceContent, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
            controller.controllerGame.bossRushFlagShip2 = new Flagship();
            controller.controllerGame.bossRushFlagShip2.isDisplayModel = true;
            controller.controllerGame.bossRushFlagShip2.flagshipType = "The Bastion";
            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = false;
            controller.controllerGame.bossRushFlagShip2.Initialize(controller.controllerGame, interfaceContent, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
            controller.controllerGame.bossRushFlagShip3 = new Flagship();
            controller.controllerGame.bossRushFlagShip3.isDisplayModel = true;
            controller.controllerGame.bossRushFlagShip3.flagshipType = "The Reclaimer";
            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = false;
            controller.controllerGame.bossRushFlagShip3.Initialize(controller.controllerGame, interfaceContent, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
            controller.controllerGame.bossRushFlagShip4 = new Flagship();
            controller.controllerGame.bossRushFlagShip4.isDisplayModel = true;
            controller.controllerGame.bossRushFlagShip4.flagshipType = "The Regent";
            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = false;
            controller.controllerGame.bossRushFlagShip4.Initialize(controller.controllerGame, interfaceContent, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
            controller.controllerGame.bossRushFlagShip5 = new Flagship();
            controller.controllerGame.bossRushFlagShip5.isDisplayModel = true;
            // The last three models share the type string CommandCenterBoss, so the code here
            // gives them identical settings. They differ only by the position and flags Update
            // gives them.
            controller.controllerGame.bossRushFlagShip5.flagshipType = "CommandCenterBoss";
            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = false;
            controller.controllerGame.bossRushFlagShip5.Initialize(controller.controllerGame, interfaceContent, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
            controller.controllerGame.bossRushFlagShip6 = new Flagship();
            controller.controllerGame.bossRushFlagShip6.isDisplayModel = true;
            controller.controllerGame.bossRushFlagShip6.flagshipType = "CommandCenterBoss";
            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = false;
            controller.controllerGame.bossRushFlagShip6.Initialize(controller.controllerGame, interfaceContent, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
            controller.controllerGame.bossRushFlagShip7 = new Flagship();
            controller.controllerGame.bossRushFlagShip7.isDisplayModel = true;
            controller.controllerGame.bossRushFlagShip7.flagshipType = "CommandCenterBoss";
            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = false;
            controller.controllerGame.bossRushFlagShip7.Initialize(controller.controllerGame, interfaceContent, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);

            //map image panels
            InterfacePanel tempImagePanel = new InterfacePanel();
            // Full-screen background, flagged isBackObject and added before every other child.
            tempImagePanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0, 1, 1, "MM\\SkirmishBackground", this, controller);
            tempImagePanel.isBackObject = true;
            interfaceObjects.Add(tempImagePanel);

            // Builds one info panel for each boss index from 0 to 6, and exactly one of the seven
            // if checks matches each index. The branches differ only in the panel name, the info
            // text, the portrait texture and the title text. All seven panels share the offset
            // 0.7445, 0.129 and the size 0.243 by 0.428, so they stack in one spot and Update
            // leaves only the selected one visible.
            for (int i = 0; i < 7; i++)
            {
                InterfacePanel mapPanel = new InterfacePanel();
                if (i == 0)
                {
                    // The panel name must equal the objectText given to boss button 0 further
                    // down, because Update pairs them by that string. objectDataType holds the
                    // info text that Update copies into mapNamePanel.
                    mapPanel.Init(currentInterfaceName, "Fire Hawks", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
                    mapPanel.objectDataType = "Boss Info:\n\n-Launches multiple types of fighter groups\n-Rams enemy ships";

                    // Portrait in the middle of the panel, 25% in from the left and 35% down, half
                    // the panel's width and half its height.
                    InterfacePanel shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "TI\\Pirate1", mapPanel, interfaceController);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    // Title bar across the top 20% of the panel, inset 5% on each side (0.05 + 0.9
                    // + 0.05 = 1), with a border and gold text repeating the boss name.
                    shipPanel = new InterfacePanel();
                    shipPanel.usesBorders = true;
                    shipPanel.borderPercentOfSW = 0.0075f;
                    shipPanel.borderFolder = "B2";
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.9, 0.2, "MM\\MenuPanel3", mapPanel, interfaceController);
                    shipPanel.hasText = true;
                    shipPanel.objectText = "Fire Hawks";
                    shipPanel.textCentered = true;
                    shipPanel.textCenteredVert = true;
                    shipPanel.fontSize = 1.5f;
                    shipPanel.textColor = new Color(237, 217, 127);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    // Black bar at 60% alpha with exactly the same offset and size as the
                    // portrait, so it overlaps it completely. It is added to the panel after the
                    // portrait.
                    shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "MM\\BlackBar", mapPanel, interfaceController);
                    shipPanel.alpha = 0.6f;
                    mapPanel.interfaceObjects.Add(shipPanel);
                }
                if (i == 1)
                {
                    // Same layout as index 0; the name Corsair's Bastion must match the text of
                    // boss button 1.
                    mapPanel.Init(currentInterfaceName, "Corsair's Bastion", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
                    mapPanel.objectDataType = "Boss Info:\n\n-Launches cluster missiles\n-Armed with special weapon modules on 3 sides\n-Calls in defense platforms";

                    InterfacePanel shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "TI\\Pirate2", mapPanel, interfaceController);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.usesBorders = true;
                    shipPanel.borderPercentOfSW = 0.0075f;
                    shipPanel.borderFolder = "B2";
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.9, 0.2, "MM\\MenuPanel3", mapPanel, interfaceController);
                    shipPanel.hasText = true;
                    shipPanel.objectText = "Corsair's Bastion";
                    shipPanel.textCentered = true;
                    shipPanel.textCenteredVert = true;
                    shipPanel.fontSize = 1.5f;
                    shipPanel.textColor = new Color(237, 217, 127);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "MM\\BlackBar", mapPanel, interfaceController);
                    shipPanel.alpha = 0.6f;
                    mapPanel.interfaceObjects.Add(shipPanel);
                }
                if (i == 2)
                {
                    // Same layout again; Wreckers League must match the text of boss button 2.
                    mapPanel.Init(currentInterfaceName, "Wreckers League", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
                    mapPanel.objectDataType = "Boss Info:\n\n-Uses tractor beams and shredders to destroy ships\n-Has ship production capability\n-Calls reinforcements";

                    InterfacePanel shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "TI\\Pirate3", mapPanel, interfaceController);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.usesBorders = true;
                    shipPanel.borderPercentOfSW = 0.0075f;
                    shipPanel.borderFolder = "B2";
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.9, 0.2, "MM\\MenuPanel3", mapPanel, interfaceController);
                    shipPanel.hasText = true;
                    shipPanel.objectText = "Wreckers League";
                    shipPanel.textCentered = true;
                    shipPanel.textCenteredVert = true;
                    shipPanel.fontSize = 1.5f;
                    shipPanel.textColor = new Color(237, 217, 127);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "MM\\BlackBar", mapPanel, interfaceController);
                    shipPanel.alpha = 0.6f;
                    mapPanel.interfaceObjects.Add(shipPanel);
                }
                if (i == 3)
                {
                    // Same layout; Alpha Exiles must match the text of boss button 3.
                    mapPanel.Init(currentInterfaceName, "Alpha Exiles", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
                    mapPanel.objectDataType = "Boss Info:\n\n-Launches proximity mines\n-Has limited ship production capability\n-Calls reinforcements";

                    InterfacePanel shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "TI\\Pirate4", mapPanel, interfaceController);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.usesBorders = true;
                    shipPanel.borderPercentOfSW = 0.0075f;
                    shipPanel.borderFolder = "B2";
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.9, 0.2, "MM\\MenuPanel3", mapPanel, interfaceController);
                    shipPanel.hasText = true;
                    shipPanel.objectText = "Alpha Exiles";
                    shipPanel.textCentered = true;
                    shipPanel.textCenteredVert = true;
                    shipPanel.fontSize = 1.5f;
                    shipPanel.textColor = new Color(237, 217, 127);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "MM\\BlackBar", mapPanel, interfaceController);
                    shipPanel.alpha = 0.6f;
                    mapPanel.interfaceObjects.Add(shipPanel);
                }
                if (i == 4)
                {
                    // Same layout with a four-line info text; Robotic Mining Corp must match the
                    // text of boss button 4.
                    mapPanel.Init(currentInterfaceName, "Robotic Mining Corp", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
                    mapPanel.objectDataType = "Boss Info:\n\n-Controls multiple super wave cannons on outposts\n-Has full production capability\n-Builds additional mining bases\n-Calls reinforcements";

                    InterfacePanel shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "TI\\Corp1", mapPanel, interfaceController);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.usesBorders = true;
                    shipPanel.borderPercentOfSW = 0.0075f;
                    shipPanel.borderFolder = "B2";
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.9, 0.2, "MM\\MenuPanel3", mapPanel, interfaceController);
                    shipPanel.hasText = true;
                    shipPanel.objectText = "Robotic Mining Corp";
                    shipPanel.textCentered = true;
                    shipPanel.textCenteredVert = true;
                    shipPanel.fontSize = 1.5f;
                    shipPanel.textColor = new Color(237, 217, 127);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "MM\\BlackBar", mapPanel, interfaceController);
                    shipPanel.alpha = 0.6f;
                    mapPanel.interfaceObjects.Add(shipPanel);
                }
                if (i == 5)
                {
                    // Same layout; Shipyard Corp must match the text of boss button 5.
                    mapPanel.Init(currentInterfaceName, "Shipyard Corp", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
                    mapPanel.objectDataType = "Boss Info:\n\n-Calls artillery strikes from the planet's surface\n-Builds additional production bases\n-Calls reinforcements from under the map";

                    InterfacePanel shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "TI\\Corp2", mapPanel, interfaceController);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.usesBorders = true;
                    shipPanel.borderPercentOfSW = 0.0075f;
                    shipPanel.borderFolder = "B2";
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.9, 0.2, "MM\\MenuPanel3", mapPanel, interfaceController);
                    shipPanel.hasText = true;
                    shipPanel.objectText = "Shipyard Corp";
                    shipPanel.textCentered = true;
                    shipPanel.textCenteredVert = true;
                    shipPanel.fontSize = 1.5f;
                    shipPanel.textColor = new Color(237, 217, 127);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "MM\\BlackBar", mapPanel, interfaceController);
                    shipPanel.alpha = 0.6f;
                    mapPanel.interfaceObjects.Add(shipPanel);
                }
                if (i == 6)
                {
                    // Same layout; Tech Corp must match the text of boss button 6.
                    mapPanel.Init(currentInterfaceName, "Tech Corp", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, interfaceController);
                    mapPanel.objectDataType = "Boss Info:\n\n-Devastating area of effect shockwave\n-Builds additional defensive bases\n-Builds additional units";

                    InterfacePanel shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "TI\\Corp3", mapPanel, interfaceController);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.usesBorders = true;
                    shipPanel.borderPercentOfSW = 0.0075f;
                    shipPanel.borderFolder = "B2";
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.9, 0.2, "MM\\MenuPanel3", mapPanel, interfaceController);
                    shipPanel.hasText = true;
                    shipPanel.objectText = "Tech Corp";
                    shipPanel.textCentered = true;
                    shipPanel.textCenteredVert = true;
                    shipPanel.fontSize = 1.5f;
                    shipPanel.textColor = new Color(237, 217, 127);
                    mapPanel.interfaceObjects.Add(shipPanel);

                    shipPanel = new InterfacePanel();
                    shipPanel.Init(currentInterfaceName, "tempBackgroundPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.35, 0.5, 0.5, "MM\\BlackBar", mapPanel, interfaceController);
                    shipPanel.alpha = 0.6f;
                    mapPanel.interfaceObjects.Add(shipPanel);
                }

                // Each panel goes into mapImagePanels for the name lookup in Update, and into
                // interfaceObjects as a child of this screen.
                mapImagePanels.Add(mapPanel);
                interfaceObjects.Add(mapPanel);
            }
            // Text panel just below the stacked info panels, at x 0.751 and y 0.61. It starts with
            // hasText false and placeholder text, and Update overwrites objectText with the
            // selected boss's info.
            InterfaceScrollPanel nPanel2 = new InterfaceScrollPanel();
            nPanel2.scrollItemHeight = 0.1f;
            nPanel2.Init(currentInterfaceName, "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.751, 0.61, 0.234, 0.2626, "MM\\BlankPanel", this, interfaceController);
            nPanel2.objectText = "map1";
            nPanel2.hasText = false;
            nPanel2.textCentered = true;
            nPanel2.textCenteredVert = true;
            nPanel2.fontSize *= 1.00f;
            nPanel2.fontType = 2;
            // Stored in the public field so Update can write the boss info into it.
            mapNamePanel = nPanel2;
            interfaceObjects.Add(nPanel2);

            // Difficulty box at the lower left. This group is initialised with the interface name
            // NewProfile rather than currentInterfaceName, unlike most other children of this
            // screen.
            InterfaceUnitPanel systemMenuPanel = new InterfaceUnitPanel();
            systemMenuPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, .7075, 0.43, 0.1845, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel titlePanel = new InterfacePanel();
            // The top 30% holds the Boss Difficulty title; the toggle panel below takes the
            // remaining 70% (0.3 + 0.7 = 1).
            titlePanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.3, "MM\\MenuPanel3Dark", systemMenuPanel, interfaceController);
            titlePanel.visible = true;
            titlePanel.hasText = true;
            titlePanel.fontSize = 1.5f;
            titlePanel.objectText = "Boss Difficulty";
            titlePanel.textCentered = true;
            titlePanel.textCenteredVert = true;
            titlePanel.textColor = new Color(200, 200, 200);
            titlePanel.alpha = 0.75f;
            systemMenuPanel.interfaceObjects.Add(titlePanel);

            // Replaces the field's initial instance. The three buttons are added both to its
            // interfaceObjects and to its toggleButtons list.
            systemModeTogglePanel = new InterfaceTogglePanel();
            systemModeTogglePanel.Init("NewProfile", "systemModeTogglePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, .3, 1, 0.7, "MM\\MenuPanel3Medium", systemMenuPanel, interfaceController);

            //easy button
            easyButton = new InterfaceToggleButton();
            // The buttons sit at x 0.0666, 0.4 and 0.7333, each 0.2 wide, so their centres fall at
            // about 1/6, 1/2 and 5/6 of the panel width.
            easyButton.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0666, .15, 0.2, 0.7, "MM\\BlankButtonUp", systemModeTogglePanel, interfaceController);
            easyButton.InitButton("MM\\BlankButtonDown", interfaceContent);
            easyButton.fullscreen = false;
            easyButton.hasText = true;
            easyButton.textCentered = true;
            easyButton.textCenteredVert = true;
            easyButton.textColor = new Color(100, 100, 100, 100);
            easyButton.fontSize = 0.9f;
            easyButton.fontType = 2;
            easyButton.objectText = "Easy";
            // Easy starts down and the other two start up, so the first Update writes easy to
            // campaignDifficulty.
            easyButton.buttonDown = true;
            easyButton.alpha = 0.85f;
            easyButton.hasSeparateDownTextColor = true;
            easyButton.buttonTextColor = new Color(200, 200, 200);
            // Cover over the whole button, at alpha 0 while up. It inherits the button's state and
            // is set to red at 25% alpha for the down state.
            InterfacePanel easyButtonCover = new InterfacePanel();
            easyButtonCover.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\BlankButtonWhite", easyButton, interfaceController);
            easyButtonCover.inheritButtonState = true;
            easyButtonCover.alpha = 0;
            easyButtonCover.hasSeparateDownColor = true;
            easyButtonCover.buttonObjectColor = Color.Red;
            easyButtonCover.hasSeparateDownAlpha = true;
            easyButtonCover.downAlpha = 0.25f;
            easyButton.interfaceObjects.Add(easyButtonCover);
            systemModeTogglePanel.interfaceObjects.Add(easyButton);
            // Registered in toggleButtons as well as in interfaceObjects. The toggle panel keeps
            // its button list separately from its children.
            systemModeTogglePanel.toggleButtons.Add(easyButton);

            //normal button
            normalButton = new InterfaceToggleButton();
            normalButton.Init("NewProfile", "normalCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4, .15, 0.2, 0.7, "MM\\BlankButtonUp", systemModeTogglePanel, interfaceController);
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
            normalButton.buttonTextColor = new Color(200, 200, 200);
            // The easyButtonCover variable is reused, but each assignment creates a new panel
            // parented to the button it is then added to.
            easyButtonCover = new InterfacePanel();
            easyButtonCover.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\BlankButtonWhite", normalButton, interfaceController);
            easyButtonCover.inheritButtonState = true;
            easyButtonCover.alpha = 0;
            easyButtonCover.hasSeparateDownColor = true;
            easyButtonCover.buttonObjectColor = Color.Red;
            easyButtonCover.hasSeparateDownAlpha = true;
            easyButtonCover.downAlpha = 0.25f;
            normalButton.interfaceObjects.Add(easyButtonCover);
            systemModeTogglePanel.interfaceObjects.Add(normalButton);
            systemModeTogglePanel.toggleButtons.Add(normalButton);

            //hard button
            hardButton = new InterfaceToggleButton();
            hardButton.Init("NewProfile", "hardCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7333, .15, 0.2, 0.7, "MM\\BlankButtonUp", systemModeTogglePanel, interfaceController);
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
            hardButton.buttonTextColor = new Color(200, 200, 200);
            easyButtonCover = new InterfacePanel();
            easyButtonCover.Init("NewProfile", "easyCampaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\BlankButtonWhite", hardButton, interfaceController);
            easyButtonCover.inheritButtonState = true;
            easyButtonCover.alpha = 0;
            easyButtonCover.hasSeparateDownColor = true;
            easyButtonCover.buttonObjectColor = Color.Red;
            easyButtonCover.hasSeparateDownAlpha = true;
            easyButtonCover.downAlpha = 0.25f;
            hardButton.interfaceObjects.Add(easyButtonCover);
            systemModeTogglePanel.interfaceObjects.Add(hardButton);
            systemModeTogglePanel.toggleButtons.Add(hardButton);

            // The difficulty box is attached to this screen only after all three buttons sit in
            // its toggle panel.
            systemMenuPanel.interfaceObjects.Add(systemModeTogglePanel);
            interfaceObjects.Add(systemMenuPanel);

            //corp tower defense panel
            towerDefensePanel = new InterfacePanel();
            // Boss row area. Its name TowerDefensePanel is what Update uses to show it while
            // mapSkirmishToggle is false. It occupies the same rectangle as the map selection
            // dialog built later (0.0335, 0.105, 0.665, 0.605), and Update shows only one of the
            // two at a time.
            towerDefensePanel.Init(currentInterfaceName, "TowerDefensePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.605, "MM\\MenuPanel3", this, interfaceController);
            // Set visible here, but Update overwrites this every frame from mapSkirmishToggle.
            towerDefensePanel.visible = true;


            leftFlagshipButton = new InterfaceButton();
            // Left arrow flush with the row's left edge. The right arrow, at x 0.95 with width
            // 0.05, is flush with the right edge. Both sit at y 0.475 with height 0.2.
            leftFlagshipButton.Init(currentInterfaceName, "leftBossRushButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.475, 0.05, 0.2, "MM\\ArrowLeftUp", towerDefensePanel, controller);
            leftFlagshipButton.InitButton("MM\\ArrowLeftDown", interfaceContent);
            leftFlagshipButton.visible = true;
            leftFlagshipButton.alpha = 0.75f;
            towerDefensePanel.interfaceObjects.Add(leftFlagshipButton);
            // Black cover over the whole arrow at 75% alpha, hidden at start.
            leftFlagshipButtonCover = new InterfacePanel();
            leftFlagshipButtonCover.Init(currentInterfaceName, "leftBossRushButtonCover", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlackBar", leftFlagshipButton, controller);
            leftFlagshipButtonCover.visible = false;
            leftFlagshipButtonCover.alpha = 0.75f;
            leftFlagshipButton.interfaceObjects.Add(leftFlagshipButtonCover);

            rightFlagshipButton = new InterfaceButton();
            rightFlagshipButton.Init(currentInterfaceName, "rightBossRushButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.95, 0.475, 0.05, 0.2, "MM\\ArrowRightUp", towerDefensePanel, controller);
            rightFlagshipButton.InitButton("MM\\ArrowRightDown", interfaceContent);
            rightFlagshipButton.visible = true;
            rightFlagshipButton.alpha = 0.75f;
            towerDefensePanel.interfaceObjects.Add(rightFlagshipButton);
            rightFlagshipButtonCover = new InterfacePanel();
            rightFlagshipButtonCover.Init(currentInterfaceName, "rightBossRushButtonCover", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlackBar", rightFlagshipButton, controller);
            rightFlagshipButtonCover.visible = false;
            rightFlagshipButtonCover.alpha = 0.75f;
            rightFlagshipButton.interfaceObjects.Add(rightFlagshipButtonCover);

            // Row of seven boss buttons filling the whole boss area. Its toggleButtons list is
            // what Update scans, in index order, for layout and for the selected boss.
            levelTDTogglePanel1 = new InterfaceTogglePanel();
            levelTDTogglePanel1.Init(currentInterfaceName, "levelTogglePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\BlankPanel", towerDefensePanel, interfaceController);
            for (int i = 0; i < 7; i++)
            {
                InterfaceToggleButton levelButton = new InterfaceToggleButton();
                // The horizontal offset 0.1125 * (2.1 * i + 1) - 0.075 steps by 0.23625 per
                // button. For example, i = 0 gives 0.0375, i = 1 gives 0.27375, i = 3 gives
                // 0.74625, and i = 4 gives 0.9825, almost at the right edge. Update recomputes the
                // same formula every frame with the scroll index subtracted from i, so this is
                // only the starting layout.
                levelButton.Init(currentInterfaceName, "levelButton" + i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1125 * ((double)i * 2.1 + 1) - 0.075, 0.075, 0.205625, 0.7874999791383743, "MM\\BlankPanel", levelTDTogglePanel1, interfaceController);
                levelButton.InitButton("MM\\BlankPanel", interfaceContent);
                levelButton.fullscreen = false;
                levelButton.hasText = false;
                levelButton.fontSize = 1.1f;

                // Hex image on the top half of the button. It inherits the button's state, and
                // InitButton gives it a red texture for the down state.
                InterfaceButton hexPanel1 = new InterfaceButton();
                hexPanel1.Init(currentInterfaceName, "fakeLevelButton" + i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.5, "HexP\\hexBlankUp", levelButton, interfaceController);
                hexPanel1.InitButton("HexP\\hexBlankRedDown", interfaceContent);
                hexPanel1.fullscreen = false;
                hexPanel1.inheritButtonState = true;
                levelButton.interfaceObjects.Add(hexPanel1);

                // Text overlay on the same top half. It is at alpha 0 with grey text while up, and
                // is configured with downAlpha 1, a red down colour and gold down text for when
                // the button is down.
                InterfacePanel hexTextPanel = new InterfacePanel();
                hexTextPanel.Init("NewProfile", "fakeLevelButton2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.5, "HexP\\hexBlankRedDown", levelButton, interfaceController);
                hexTextPanel.inheritButtonState = true;
                hexTextPanel.alpha = 0;
                hexTextPanel.hasSeparateDownColor = true;
                hexTextPanel.buttonObjectColor = Color.Red;
                hexTextPanel.hasSeparateDownAlpha = true;
                hexTextPanel.downAlpha = 1.0f;
                hexTextPanel.hasText = true;
                hexTextPanel.textCentered = true;
                hexTextPanel.textCenteredVert = true;
                hexTextPanel.textColor = new Color(200, 200, 200);
                hexTextPanel.hasSeparateDownTextColor = true;
                hexTextPanel.buttonTextColor = new Color(237, 217, 127);
                hexTextPanel.fontSize = 1.1f;
                // Each index gets a display name and a data key. The display name must match the
                // corresponding info panel's name. The data key is what Update stores in
                // bossRushSelectedBoss, for example FireHawksBoss1 for index 0.
                if (i == 0)
                {
                    hexTextPanel.objectText = "Fire Hawks";
                    hexTextPanel.objectDataType = "FireHawksBoss1";
                }
                if (i == 1)
                {
                    hexTextPanel.objectText = "Corsair's Bastion";
                    hexTextPanel.objectDataType = "CorsairsBastionBoss1";
                }
                if (i == 2)
                {
                    hexTextPanel.objectText = "Wreckers League";
                    hexTextPanel.objectDataType = "WreckersBoss1";
                }
                if (i == 3)
                {
                    hexTextPanel.objectText = "Alpha Exiles";
                    hexTextPanel.objectDataType = "AlphaBoss1";
                }
                if (i == 4)
                {
                    hexTextPanel.objectText = "Robotic Mining Corp";
                    hexTextPanel.objectDataType = "MiningBoss1";
                }
                if (i == 5)
                {
                    hexTextPanel.objectText = "Shipyard Corp";
                    hexTextPanel.objectDataType = "ShipyardBoss1";
                }
                if (i == 6)
                {
                    hexTextPanel.objectText = "Tech Corp";
                    hexTextPanel.objectDataType = "TechBoss1";
                }
                // The toggle button carries the same text and key as its overlay, because Update
                // reads them from the button rather than from the overlay.
                levelButton.objectText = hexTextPanel.objectText;
                levelButton.objectDataType = hexTextPanel.objectDataType;
                levelButton.interfaceObjects.Add(hexTextPanel);

                // Only button 0 starts down, so with selectedBoss at -1 the first Update selects
                // Fire Hawks.
                if (i == 0)
                {
                    levelButton.buttonDown = true;
                }
                else
                {
                    levelButton.buttonDown = false;
                }

                levelTDTogglePanel1.interfaceObjects.Add(levelButton);
                levelTDTogglePanel1.toggleButtons.Add(levelButton);
            }
            towerDefensePanel.interfaceObjects.Add(levelTDTogglePanel1);

            // Full-size panel added after the toggle panel, covering the whole boss area.
            InterfaceUnitPanel arcadePanel1 = new InterfaceUnitPanel();
            arcadePanel1.Init(currentInterfaceName, "TowerDefensePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Clear", towerDefensePanel, interfaceController);
            towerDefensePanel.interfaceObjects.Add(arcadePanel1);

            // Attached as a direct child of this screen, which the name scan in Update relies on
            // to find it.
            interfaceObjects.Add(towerDefensePanel);

            // Map selection dialog, shown by Update only while mapSkirmishToggle is true. Several
            // of its child panels reuse the name ModeSelectPanel, but Update scans only this
            // screen's direct children, so only this panel matches there.
            InterfaceUnitPanel mapSelectPanel = new InterfaceUnitPanel();
            mapSelectPanel.Init(currentInterfaceName, "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.605, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel gameOptionsTitlePanel = new InterfacePanel();
            // Title across the top 12.51% of the dialog; the map list and the right-hand column
            // both start at y 0.125 beneath it.
            gameOptionsTitlePanel.Init(currentInterfaceName, "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.1251, "MM\\MenuPanel3Wide", mapSelectPanel, interfaceController);
            gameOptionsTitlePanel.hasText = true;
            gameOptionsTitlePanel.objectText = "Map Selection";
            gameOptionsTitlePanel.textCentered = true;
            gameOptionsTitlePanel.textCenteredVert = true;
            gameOptionsTitlePanel.fontSize *= 1.5f;
            mapSelectPanel.interfaceObjects.Add(gameOptionsTitlePanel);

            InterfacePanel gameOptionsPanel = new InterfacePanel();
            // Right-hand column, 30% wide, running from y 0.125 to the bottom, with the Accept and
            // Cancel buttons in its lowest 20%.
            gameOptionsPanel.Init(currentInterfaceName, "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7, 0.125, 0.3, .875, "MM\\MenuPanel3", mapSelectPanel, interfaceController);

            InterfacePanel gameOptionsButtonPanel = new InterfacePanel();
            gameOptionsButtonPanel.Init(currentInterfaceName, "ModeSelectPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.8, 1, 0.2, "MM\\MenuPanel3", gameOptionsPanel, interfaceController);

            InterfaceButton ypp = new InterfaceButton();
            // Accept and Cancel are local buttons identified by the names mapAccept and mapCancel.
            // They sit at x 0.1 and 0.55, each 35% wide, leaving equal 10% margins at both ends.
            ypp.Init(currentInterfaceName, "mapAccept", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.2, 0.35, 0.6, "MM\\BlankButtonUp", gameOptionsButtonPanel, interfaceController);
            ypp.InitButton("MM\\BlankButtonDown", interfaceContent);
            ypp.hasText = true;
            ypp.objectText = "Accept";
            ypp.textCentered = true;
            ypp.textCenteredVert = true;
            ypp.fontSize *= 1.1f;
            gameOptionsButtonPanel.interfaceObjects.Add(ypp);

            ypp = new InterfaceButton();
            ypp.Init(currentInterfaceName, "mapCancel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.55, 0.2, 0.35, 0.6, "MM\\BlankButtonUp", gameOptionsButtonPanel, interfaceController);
            ypp.InitButton("MM\\BlankButtonDown", interfaceContent);
            ypp.hasText = true;
            ypp.objectText = "Cancel";
            ypp.textCentered = true;
            ypp.textCenteredVert = true;
            ypp.fontSize *= 1.1f;
            gameOptionsButtonPanel.interfaceObjects.Add(ypp);

            gameOptionsPanel.interfaceObjects.Add(gameOptionsButtonPanel);
            mapSelectPanel.interfaceObjects.Add(gameOptionsPanel);

            InterfaceScrollPanel arcadeModeScroll = new InterfaceScrollPanel();
            arcadeModeScroll.arrowScale = 0.05f;
            // The map list takes the left 70.1% of the dialog below the title, slightly
            // overlapping the right column, which starts at 0.7.
            arcadeModeScroll.Init(currentInterfaceName, "arcadeModeScroll", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0.125, .701, 0.875, "MM\\MenuPanel3", mapSelectPanel, interfaceController);
            // Stored in mapsScrollPanel so Update can snapshot and restore its selection.
            mapsScrollPanel = arcadeModeScroll;
            mapSelectPanel.interfaceObjects.Add(arcadeModeScroll);

            // Added as a direct child of this screen, after the boss area, so both overlapping
            // panels are found by the name scan in Update.
            interfaceObjects.Add(mapSelectPanel);








            //background panel
            InterfacePanel backgroundPanel1 = new InterfacePanel();
            // Full-screen cover texture added after the main panels and before the title and the
            // bottom buttons.
            backgroundPanel1.Init(currentInterfaceName, "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 1, "MM\\SkirmishBackgroundCover", this, interfaceController);
            backgroundPanel1.visible = true;
            interfaceObjects.Add(backgroundPanel1);

            InterfacePanel nextPlayersTitlePanel = new InterfacePanel();
            // Screen title across the top 7.5%, with animateTyping turned off.
            nextPlayersTitlePanel.Init(currentInterfaceName, "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1, 0.075, "MM\\BlankPanel", this, interfaceController);
            nextPlayersTitlePanel.objectText = "Boss Rush";
            nextPlayersTitlePanel.hasText = true;
            nextPlayersTitlePanel.textCentered = true;
            nextPlayersTitlePanel.textCenteredVert = true;
            nextPlayersTitlePanel.fontSize *= 0.75f;
            nextPlayersTitlePanel.fontType = 5;
            nextPlayersTitlePanel.textColor = new Color(220, 180, 0);
            nextPlayersTitlePanel.animateTyping = false;
            interfaceObjects.Add(nextPlayersTitlePanel);

            InterfacePanel nextPlayersPanel2 = new InterfacePanel();
            // Tinted backing bar in exactly the same rectangle as the Fight button that follows.
            // The Back button at the lower left uses the same pattern.
            nextPlayersPanel2.Init(currentInterfaceName, "GameBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            nextPlayersPanel2.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(nextPlayersPanel2);

            InterfaceButton nextPlayers = new InterfaceButton();
            // Fight button at the lower right, created with the name Game.
            nextPlayers.Init(currentInterfaceName, "Game", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            nextPlayers.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            nextPlayers.visible = true;
            nextPlayers.fullscreen = false;
            nextPlayers.hasText = true;
            nextPlayers.fontSize *= 1.66f;
            nextPlayers.textCentered = true;
            nextPlayers.textCenteredVert = true;
            nextPlayers.objectText = "Fight";
            interfaceObjects.Add(nextPlayers);

            InterfacePanel nextPlayersPanel3 = new InterfacePanel();
            nextPlayersPanel3.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            nextPlayersPanel3.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(nextPlayersPanel3);

            InterfaceButton nextPlayers3 = new InterfaceButton();
            // Back button, created with the name BackToMain, mirrored at x 0.015 with the same
            // size as Fight.
            nextPlayers3.Init(currentInterfaceName, "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            nextPlayers3.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            nextPlayers3.visible = true;
            nextPlayers3.fullscreen = false;
            nextPlayers3.hasText = true;
            nextPlayers3.fontSize *= 1.66f;
            nextPlayers3.textCentered = true;
            nextPlayers3.textCenteredVert = true;
            nextPlayers3.objectText = "Back";
            interfaceObjects.Add(nextPlayers3);
        }

        /// <summary>
        /// Runs the per-frame logic in a fixed order. It makes every flagship visible, lays out and
        /// clips the boss row and models from the scroll index, and switches between the boss area
        /// and the map dialog. It then handles a pending map cancel, applies a newly chosen boss,
        /// and sets the difficulty, before calling base.Update with the mouse position and button
        /// states. It assumes Init has created all the flagships and panels it touches.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Set during the panel scan when a map cancel is pending, and acted on after the scan
            // so the restore happens only once.
            bool newlySelected = false;

            // All seven models are made visible first because the loop below only ever hides them.
            // Without this reset, a model hidden at one scroll position would stay hidden after
            // scrolling back.
            controller.controllerGame.bossRushFlagShip1.visible = true;
            controller.controllerGame.bossRushFlagShip2.visible = true;
            controller.controllerGame.bossRushFlagShip3.visible = true;
            controller.controllerGame.bossRushFlagShip4.visible = true;
            controller.controllerGame.bossRushFlagShip5.visible = true;
            controller.controllerGame.bossRushFlagShip6.visible = true;
            controller.controllerGame.bossRushFlagShip7.visible = true;

            //shift arcade boss icons about
            for (int s = 0; s < levelTDTogglePanel1.toggleButtons.Count; s++)
            {
                // Slot of button s relative to the scroll window. With bossRushScrollIndex 2,
                // button 2 gets sS 0 and the first slot offset 0.0375, while button 0 gets sS -2
                // and offset -0.435, off the left side.
                int sS = s - controller.controllerGame.bossRushScrollIndex;
                levelTDTogglePanel1.toggleButtons[s].percentOffset = new Vector2((float)(0.1125 * ((double)sS * 2.1 + 1) - 0.075), .075f);
                levelTDTogglePanel1.posNeedsUpdate = true;
                // Reset to visible before the checks below, so a button hidden at another scroll
                // value reappears.
                levelTDTogglePanel1.toggleButtons[s].visible = true;
                // The six checks below hide everything outside indexes bossRushScrollIndex to
                // bossRushScrollIndex + 3 for scroll values 0 to 3. At 0, buttons 4 to 6 are
                // hidden; at 1, buttons 0, 5 and 6; at 2, buttons 0, 1 and 6; at 3, buttons 0 to
                // 2. Each check also hides its model and the ones further out, so the visible
                // models always match the four visible buttons.
                if (controller.controllerGame.bossRushScrollIndex == 0 && s == 4)
                {
                    levelTDTogglePanel1.toggleButtons[s].visible = false;
                    controller.controllerGame.bossRushFlagShip5.visible = false;
                    controller.controllerGame.bossRushFlagShip6.visible = false;
                    controller.controllerGame.bossRushFlagShip7.visible = false;
                }
                if (controller.controllerGame.bossRushScrollIndex <= 1 && s == 5)
                {
                    levelTDTogglePanel1.toggleButtons[s].visible = false;
                    controller.controllerGame.bossRushFlagShip6.visible = false;
                    controller.controllerGame.bossRushFlagShip7.visible = false;
                }
                if (controller.controllerGame.bossRushScrollIndex <= 2 && s == 6)
                {
                    levelTDTogglePanel1.toggleButtons[s].visible = false;
                    controller.controllerGame.bossRushFlagShip7.visible = false;
                }

                // Model numbers run one above button indexes, so button 0 pairs with
                // bossRushFlagShip1 and button 2 with bossRushFlagShip3.
                if (controller.controllerGame.bossRushScrollIndex >= 1 && s == 0)
                {
                    levelTDTogglePanel1.toggleButtons[s].visible = false;
                    controller.controllerGame.bossRushFlagShip1.visible = false;
                }
                if (controller.controllerGame.bossRushScrollIndex >= 2 && s == 1)
                {
                    levelTDTogglePanel1.toggleButtons[s].visible = false;
                    controller.controllerGame.bossRushFlagShip1.visible = false;
                    controller.controllerGame.bossRushFlagShip2.visible = false;
                }
                if (controller.controllerGame.bossRushScrollIndex >= 3 && s == 2)
                {
                    levelTDTogglePanel1.toggleButtons[s].visible = false;
                    controller.controllerGame.bossRushFlagShip1.visible = false;
                    controller.controllerGame.bossRushFlagShip2.visible = false;
                    controller.controllerGame.bossRushFlagShip3.visible = false;
                }
            }
            // Models are spaced 150000 units apart along x, starting at -325000, and every scroll
            // step shifts all of them 150000 to the left. With scroll 0, models 1 to 4 sit at
            // -325000, -175000, -25000 and 125000. With scroll 3, models 4 to 7 land on those same
            // four x values, so the visible set always fills the same four slots.
            controller.controllerGame.bossRushFlagShip1.position = new Vector3(-325000 - controller.controllerGame.bossRushScrollIndex * 150000, 50000, -50000);
            controller.controllerGame.bossRushFlagShip2.position = new Vector3(-175000 - controller.controllerGame.bossRushScrollIndex * 150000, 50000, -50000);
            controller.controllerGame.bossRushFlagShip3.position = new Vector3(-25000 - controller.controllerGame.bossRushScrollIndex * 150000, 50000, -50000);
            controller.controllerGame.bossRushFlagShip4.position = new Vector3(125000 - controller.controllerGame.bossRushScrollIndex * 150000, 50000, -50000);
            controller.controllerGame.bossRushFlagShip5.position = new Vector3(275000 - controller.controllerGame.bossRushScrollIndex * 150000, 50000, -50000);
            controller.controllerGame.bossRushFlagShip6.position = new Vector3(425000 - controller.controllerGame.bossRushScrollIndex * 150000, 50000, -50000);
            controller.controllerGame.bossRushFlagShip7.position = new Vector3(575000 - controller.controllerGame.bossRushScrollIndex * 150000, 50000, -50000);
            // The two overlapping panels are switched every frame from mapSkirmishToggle: the boss
            // area shows when it is false and the map dialog when it is true.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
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
                // Runs only while the map dialog is hidden, including the frame in which this loop
                // has just hidden it. If a cancel is pending, the restore is flagged. Otherwise
                // the current selection is copied into selectedItemPrevious, so the snapshot stops
                // changing while the dialog is open and keeps the choice from before it opened.
                if (interfaceObjects[i].name == "ModeSelectPanel" && !interfaceObjects[i].visible)
                {
                    if (controller.controllerGame.mapSkirmishCancel)
                    {
                        newlySelected = true;
                    }
                    else
                    {
                        mapsScrollPanel.selectedItemPrevious = mapsScrollPanel.selectedItem;
                    }
                }
            }

            // Clears the cancel flag so the restore happens once, then puts back the selection
            // saved before the dialog opened, dropping any choice made inside it.
            if (newlySelected)
            {
                controller.controllerGame.mapSkirmishCancel = false;
                mapsScrollPanel.selectedItem = mapsScrollPanel.selectedItemPrevious;
            }

            // A boss selection is applied only when checkIfVisible reports the boss row as
            // visible.
            if (levelTDTogglePanel1.checkIfVisible())
            {
                for (int i = 0; i < levelTDTogglePanel1.toggleButtons.Count; i++)
                {
                    // A button enters this block only if it is down and its index differs from
                    // selectedBoss, so an unchanged selection does no work. If two buttons are
                    // down in one frame, both are applied in index order and the higher index ends
                    // up selected.
                    if (levelTDTogglePanel1.toggleButtons[i].buttonDown && selectedBoss != i)
                    {
                        // Stores the button's data key on the shared game object; index 6, for
                        // example, stores TechBoss1.
                        controller.controllerGame.bossRushSelectedBoss = levelTDTogglePanel1.toggleButtons[i].objectDataType;

                        // Exactly one model, number i + 1, gets isUnlockedFlagship true, and each
                        // branch sets the other six false, so the previous selection is always
                        // cleared.
                        if(i==0)
                        {
                            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = true;
                            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = false;
                        }
                        if (i == 1)
                        {
                            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = true;
                            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = false;
                        }
                        if (i == 2)
                        {
                            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = true;
                            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = false;
                        }
                        if (i == 3)
                        {
                            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = true;
                            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = false;
                        }
                        if (i == 4)
                        {
                            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = true;
                            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = false;
                        }
                        if (i == 5)
                        {
                            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = true;
                            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = false;
                        }
                        if (i == 6)
                        {
                            controller.controllerGame.bossRushFlagShip1.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip2.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip3.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip4.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip5.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip6.isUnlockedFlagship = false;
                            controller.controllerGame.bossRushFlagShip7.isUnlockedFlagship = true;
                        }


                        // Shows the info panel whose name equals the button's objectText and hides
                        // all the others. For the match, mapNamePanel's stored child objects are
                        // cleared, the info text is copied in, originalText is set to null, and
                        // autoFormat is switched on. If no name matches, every info panel is
                        // hidden and mapNamePanel keeps its old text.
                        for (int j = 0; j < mapImagePanels.Count; j++)
                        {
                            // Plain string comparison, so renaming a boss in only one of the two
                            // places in Init leaves its info panel hidden.
                            if (levelTDTogglePanel1.toggleButtons[i].objectText == mapImagePanels[j].name)
                            {
                                mapImagePanels[j].visible = true;
                                mapNamePanel.storagePanel.interfaceObjects.Clear();
                                mapNamePanel.objectText = mapImagePanels[j].objectDataType;
                                mapNamePanel.originalText = null;
                                mapNamePanel.autoFormat = true;
                            }
                            else
                            {
                                mapImagePanels[j].visible = false;
                            }
                        }

                        // Recorded after all the side effects above, so later frames skip this
                        // button until a different one goes down.
                        selectedBoss = i;
                    }
                }
            }

            // Easy takes precedence over Normal, and Normal over Hard, if more than one is down.
            // If none is down, campaignDifficulty keeps whatever value it already had; easy,
            // normal and hard are the only values written here.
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

            // The base update runs last, after this frame's visibility, offsets and selections
            // have been set, and receives the mouse position and both button states unchanged.
            base.Update(mX, mY, mL, mR);
        }
    }
}
