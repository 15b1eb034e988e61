/*
 * Builds and runs the skirmish setup screen, which switches between a player-setup view and a
 * map-setup view in the same screen area. Init clears the game's player list and fills three map
 * catalogues. It then builds every panel, drop-down and button once, as a tree of interface
 * objects whose positions and sizes are fractions of their parent. Update runs every frame and
 * works through these steps in order: read the player count from the selected map entry, show that
 * many player rows, pick the active map list from the mode toggles, swap the two views on the
 * controller's mapSkirmishToggle flag, restore or record the map selection, refresh the preview,
 * name and description, and shade the mode columns before calling the base Update. Update finds
 * its parts by the names and list orders that Init creates, so a change to one of the two methods
 * usually needs a matching change to the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Interface for all menus, controlled by controller
    /// </summary>
    public class InterfaceSkirmishPanel:InterfaceObject
    {
        /// <summary>
        /// One preview image for each map in all three catalogues, in the order skirmish,
        /// multi-grid, system. Each preview is named after its map, so Update can show only the one
        /// whose name matches the selected entry's mapDataName text.
        /// </summary>
        public List<InterfacePanel> mapImagePanels = new List<InterfacePanel>();
        /// <summary>
        /// Heading shown above the description. Update copies the selected entry's mapDataName text
        /// into it every frame while a selection exists.
        /// </summary>
        public InterfacePanel mapNamePanel = new InterfacePanel();
        /// <summary>
        /// Scroll panel that shows the selected map's description. Update clears its stored
        /// contents whenever the description text changes.
        /// </summary>
        public InterfaceScrollPanel mapDescriptionPanel = new InterfaceScrollPanel();
        /// <summary>
        /// The map list in use. Update points it at one of the three per-mode lists, and every read
        /// of the current selection in Update goes through this field.
        /// </summary>
        public InterfaceScrollPanel mapsScrollPanel = new InterfaceScrollPanel();
        public InterfaceButton mapCancelButton = new InterfaceButton();
        public InterfaceButton mapAcceptButton = new InterfaceButton();
        /// <summary>
        /// Name column of the player table. Its dropDownList holds the seven computer-player
        /// drop-downs, stored bottom-up, so index 0 is the lowest row.
        /// </summary>
        private InterfaceDropDownPanel PlayersPanel = new InterfaceDropDownPanel();
        /// <summary>
        /// Faction column. Its dropDownList holds eight rows stored bottom-up, so the last entry is
        /// the human's row at the top.
        /// </summary>
        private InterfaceDropDownPanel FactionsPanel = new InterfaceDropDownPanel();
        /// <summary>
        /// Team column. Only the second of the two sets built in Init goes into its dropDownList,
        /// and only that set is shown or hidden by Update.
        /// </summary>
        private InterfaceDropDownPanel TeamPanel = new InterfaceDropDownPanel();
        /// <summary>
        /// Colour column. It is built the same way as the team column: two sets, and Update shows
        /// or hides only the dropDownList set.
        /// </summary>
        private InterfaceDropDownPanel ColorPanel = new InterfaceDropDownPanel();
        /// <summary>
        /// Player count of the selected map, starting at 2. Update sets it from the entry's "2
        /// Players" or "4 Players" text. Any other text leaves the old value in place.
        /// </summary>
        public int numPlayers = 2;

        /// <summary>
        /// Holds the three game-mode toggle buttons. Update scans its toggleButtons list by name to
        /// decide which map list to show.
        /// </summary>
        public InterfaceTogglePanel systemModeTogglePanel = new InterfaceTogglePanel();
        /// <summary>
        /// Catalogues filled in Init. Each entry's mapName also names the preview panel built for
        /// it.
        /// </summary>
        public List<MapDataSkirmish> skirmishMaps = new List<MapDataSkirmish>();
        public List<MapDataSkirmish> multiGridMaps = new List<MapDataSkirmish>();
        public List<MapDataSkirmish> systemMaps = new List<MapDataSkirmish>();
        /// <summary>
        /// One scroll list per game mode. All three share one rectangle, and Update keeps only one
        /// of them visible.
        /// </summary>
        private InterfaceScrollPanel skirmishMapsPanel = new InterfaceScrollPanel();
        private InterfaceScrollPanel multiGridMapsPanel = new InterfaceScrollPanel();
        private InterfaceScrollPanel systemMapsPanel = new InterfaceScrollPanel();
        /// <summary>
        /// Mode toggles. Update reads their buttonDown state to shade the columns. Both the full
        /// and the demo branch of Init assign them.
        /// </summary>
        private InterfaceToggleButton singleSystemButton = new InterfaceToggleButton();
        private InterfaceToggleButton multiGridButton = new InterfaceToggleButton();
        private InterfaceToggleButton multiSystemButton = new InterfaceToggleButton();
        /// <summary>
        /// Dark back panels behind each mode column. Update sets their alpha and the colours of
        /// their children from the matching toggle's state.
        /// </summary>
        private InterfacePanel singleSystemBack = new InterfacePanel();
        private InterfacePanel multiGridBack = new InterfacePanel();
        private InterfacePanel multiSystemBack = new InterfacePanel();
        /// <summary>
        /// Which list held the last recorded selection: 0 for skirmish, 1 for multi-grid, 2 for
        /// system. Update uses it to choose the list to restore when the map setup is cancelled.
        /// </summary>
        private int previousListSelected = 0;
        private InterfaceObject previouslySelected = new InterfaceObject();

        /// <summary>
        /// Sets up interface menu and contents
        /// </summary>
        /// <param name="filename">Name of file containing resources (textures)</param>
        public override void Init(string currentInterfaceName, string currentName, ContentManager interfaceContent, GraphicsDeviceManager interfaceGraphics, int screenWidth, int screenHeight, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController interfaceController)
        {
            // Runs the base set-up before anything below reads controller or adds children to this
            // panel.
            base.Init(currentInterfaceName,currentName,interfaceContent,interfaceGraphics,screenWidth,screenHeight,percentOffsetW,percentOffsetH,percentSizeW,percentSizeH,filename, currentParent, interfaceController);

            // Rebuilds the level's player list from scratch, so opening the screen again does not
            // add a second set of entries. The result has nine entries: index 0 is neutral, index
            // 1 is the human, and indices 2 to 8 are closed slots.
            controller.controllerGame.level1.players.Clear();
            PlayerData neutralPlayer = new PlayerData();
            neutralPlayer.factionName = "neutral";
            // Only the neutral entry gets team -1. The human and closed entries keep PlayerData's
            // default team.
            neutralPlayer.team = -1;
            controller.controllerGame.level1.players.Add(neutralPlayer);
            //human
            PlayerData humanPlayer = new PlayerData();
            humanPlayer.factionName = "player";
            // The human starts green and every closed slot starts red. The colour drop-downs built
            // later are not linked to these values in this class.
            humanPlayer.color = Color.Green;
            controller.controllerGame.level1.players.Add(humanPlayer);
            //closed players
            for (int i = 0; i < 7; i++)
            {
                // humanPlayer is reused as the variable for each closed slot. Each pass creates a
                // new PlayerData, so the entries are separate objects.
                humanPlayer = new PlayerData();
                humanPlayer.factionName = "closed";
                humanPlayer.color = Color.Red;
                controller.controllerGame.level1.players.Add(humanPlayer);
            }
            // Set on entry so that the first Update which finds the map view hidden takes the
            // restore branch instead of recording a selection. The flag is cleared there after one
            // use.
            controller.controllerGame.mapSkirmishCancel = true;

            // Five skirmish maps, numbered from 1 in both name and preview path. For example, i =
            // 2 gives the name "map3" and the preview "MapP\\map3Preview".
            for (int i = 0; i < 5; i++)
            {
                MapDataSkirmish currentMap = new MapDataSkirmish();
                currentMap.mapName = "map" + (i + 1);
                // The switch keys on i + 1, so each case number matches the number in the map's
                // name.
                switch (i + 1)
                {
                    case 1: currentMap.mapDescription = "A large scrap field in the center of the map is surrounded by a ring of asteroids. "; break;
                    case 2: currentMap.mapDescription = "An uninhabitable gas giant sits in the middle of this large map."; break;
                    case 3: currentMap.mapDescription = "Two bases are protected by asteroid rings, with additional scrap fields in the middle."; break;
                    case 4: currentMap.mapDescription = "This 4 player map features 2 moons and scrap fields for each player, with additional resources in the middle."; break;
                    case 5: currentMap.mapDescription = "This 2 player map exists on a planet, where gravity will cause scrap metal from destroyed ships to fall out of reach below the cloud layer. Several large platforms are able to catch falling debris."; break;
                    default: currentMap.mapDescription = " "; break;
                }
                // Every skirmish map is set to two players except map 4, which is changed to four.
                // Update later reads the player count from the list entry's text, not from this
                // field.
                currentMap.numPlayers = 2;
                if (i + 1 == 4) { currentMap.numPlayers = 4; }
                currentMap.previewFilePath = "MapP\\map" + (i + 1) + "Preview";
                skirmishMaps.Add(currentMap);
            }

            // One preview panel for each skirmish map. All previews share one rectangle in the
            // upper right, at (0.7445, 0.129) with size 0.243 × 0.428, so they overlap fully and
            // Update shows at most the matching one.
            for (int i = 0; i < skirmishMaps.Count; i++)
            {
                InterfacePanel currentMapImage = new InterfacePanel();
                // The panel's name is the map name and its texture is the preview path. This name
                // is what Update compares with the selected entry's mapDataName text.
                currentMapImage.Init("NewProfile", skirmishMaps[i].mapName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, skirmishMaps[i].previewFilePath, this, interfaceController);
                mapImagePanels.Add(currentMapImage);
                // Each preview goes into both mapImagePanels, which Update scans, and this panel's
                // own children.
                interfaceObjects.Add(currentMapImage);
            }

            // Two multi-grid maps, "multi1" and "multi2". Each case sets both its description and
            // its player count.
            for (int i = 0; i < 2; i++)
            {
                MapDataSkirmish currentMap = new MapDataSkirmish();
                currentMap.mapName = "multi" + (i + 1);
                switch (i + 1)
                {
                    case 1: currentMap.mapDescription = "This multi-grid map features a starting grid for each player and 2 expansion areas."; currentMap.numPlayers=2; break;
                    case 2: currentMap.mapDescription = "This multi-grid map features 7 grids and includes capturable scrap collectors and a one-way alternate entrance into each starting area."; currentMap.numPlayers = 2; break;
                }
                // Multi-grid previews use a separate path pattern, for example
                // "MapP\\mapMultiGrid2Preview" when i = 1.
                currentMap.previewFilePath = "MapP\\mapMultiGrid" + (i + 1) + "Preview";
                multiGridMaps.Add(currentMap);
            }

            // Multi-grid previews go into the same mapImagePanels list after the skirmish ones, in
            // the same rectangle.
            for (int i = 0; i < multiGridMaps.Count; i++)
            {
                InterfacePanel currentMapImage = new InterfacePanel();
                currentMapImage.Init("NewProfile", multiGridMaps[i].mapName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, multiGridMaps[i].previewFilePath, this, interfaceController);
                mapImagePanels.Add(currentMapImage);
                interfaceObjects.Add(currentMapImage);
            }

            // A single system map, "system1". It is built with a loop so more entries would follow
            // the same naming pattern.
            for (int i = 0; i < 1; i++)
            {
                MapDataSkirmish currentMap = new MapDataSkirmish();
                currentMap.mapName = "system" + (i + 1);
                currentMap.mapDescription = "This solar system map includes 14 planets to fight over.";
                currentMap.numPlayers = 2;
                currentMap.previewFilePath = "MapP\\mapSystem" + (i + 1) + "Preview";
                systemMaps.Add(currentMap);
            }

            // System previews come last in mapImagePanels, still in the shared rectangle.
            for (int i = 0; i < systemMaps.Count; i++)
            {
                InterfacePanel currentMapImage = new InterfacePanel();
                currentMapImage.Init("NewProfile", systemMaps[i].mapName, interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445, 0.129, 0.243, 0.428, systemMaps[i].previewFilePath, this, interfaceController);
                mapImagePanels.Add(currentMapImage);
                interfaceObjects.Add(currentMapImage);
            }

            // Frame below the previews that holds the map name above its description. It is named
            // "MapPanel", not "MapsPanel", so Update's view swap never hides it.
            InterfacePanel mapPanel = new InterfacePanel();
            // The offsets add up to x = 0.746 and y = 0.61, with size 0.239 × 0.2626, placing the
            // frame just under the previews, whose area ends at y ≈ 0.557.
            mapPanel.Init("NewProfile", "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.7445 + 0.0015, 0.6075 + 0.0025-0.0000, 0.239, 0.2526 + 0.0100, "MM\\MenuPanel3", this, interfaceController);
            interfaceObjects.Add(mapPanel);

            // Top quarter of the frame. It shows "map1" until Update copies in the selected
            // entry's name.
            mapNamePanel = new InterfacePanel();
            mapNamePanel.Init("NewProfile", "MapPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.25, "MM\\MenuPanel3", mapPanel, interfaceController);
            mapNamePanel.objectText = "map1";
            mapNamePanel.hasText = true;
            mapNamePanel.textCentered = true;
            mapNamePanel.textCenteredVert = true;
            // Scales the panel's existing font size by 1.1 instead of setting a fixed value.
            mapNamePanel.fontSize *= 1.1f;
            mapPanel.interfaceObjects.Add(mapNamePanel);

            // Lower three quarters of the frame. As with every scroll panel in this method,
            // scroll-bar and layout options are set before Init and font options after.
            mapDescriptionPanel = new InterfaceScrollPanel();
            mapDescriptionPanel.arrowScale = 0.05f;
            mapDescriptionPanel.scrollBarAlpha = 0.75f;
            mapDescriptionPanel.fillWithoutScrollBar = true;
            mapDescriptionPanel.autoFormat = true;
            mapDescriptionPanel.Init("NewProfile", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.25, 1.0, 0.75, "MM\\MenuPanel3", mapPanel, interfaceController);
            mapDescriptionPanel.fontType = 2;
            mapDescriptionPanel.fontSize = 0.85f;
            // Mid grey (150,150,150), the same grey used for option text throughout the table.
            mapDescriptionPanel.textColor = new Color(150, 150, 150, 255);
            mapPanel.interfaceObjects.Add(mapDescriptionPanel);

            // Groups the Player Setup and Map Setup toggles. The group itself is never added to
            // this panel's children. It serves as their layout parent, and both buttons are also
            // added straight to this panel.
            InterfaceTogglePanel togglePanel = new InterfaceTogglePanel();
            togglePanel.Init("NewProfile", "systemTogglePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5085, 0.7725, 0.2, 0.1, "MM\\MenuPanel2", this, interfaceController);

            // Left half of the group. It is the only toggle created pressed, and the Map Setup
            // toggle beside it starts released.
            InterfaceToggleButton interfaceAcceptToggle = new InterfaceToggleButton();
            interfaceAcceptToggle.Init("NewProfile", "playerSetupToggle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.15, 0.425, 0.7, "MM\\BlankButtonUp", togglePanel, interfaceController);
            // InitButton supplies the pressed-state texture that goes with the up texture given to
            // Init.
            interfaceAcceptToggle.InitButton("MM\\BlankButtonDown", interfaceContent);
            interfaceAcceptToggle.fullscreen = false;
            interfaceAcceptToggle.hasText = true;
            interfaceAcceptToggle.textCentered = true;
            interfaceAcceptToggle.textCenteredVert = true;
            interfaceAcceptToggle.fontSize = 1.0f;
            interfaceAcceptToggle.objectText = "Player\n Setup";
            interfaceAcceptToggle.buttonDown = true;
            togglePanel.interfaceObjects.Add(interfaceAcceptToggle);
            interfaceObjects.Add(interfaceAcceptToggle);

            // Right half of the group, at x 0.525. Like its partner, it is added both to the group
            // and to this panel.
            InterfaceToggleButton interfaceCancelToggle = new InterfaceToggleButton();
            interfaceCancelToggle.Init("NewProfile", "mapSetupToggle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.525, 0.15, 0.425, 0.7, "MM\\BlankButtonUp", togglePanel, interfaceController);
            interfaceCancelToggle.InitButton("MM\\BlankButtonDown", interfaceContent);
            interfaceCancelToggle.fullscreen = false;
            interfaceCancelToggle.hasText = true;
            interfaceCancelToggle.textCentered = true;
            interfaceCancelToggle.textCenteredVert = true;
            interfaceCancelToggle.fontSize = 1.0f;
            interfaceCancelToggle.objectText = " Map\nSetup";
            togglePanel.interfaceObjects.Add(interfaceCancelToggle);
            interfaceObjects.Add(interfaceCancelToggle);

            // Player-setup view, named "PlayerPanels" so Update shows it only while
            // mapSkirmishToggle is false. The map-selection view built later uses exactly the same
            // rectangle.
            InterfacePanel interfacePanel = new InterfacePanel();
            interfacePanel.Init("NewProfile", "PlayerPanels", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.605, "MM\\MenuPanel3", this, interfaceController);

            // Title band filling the top 15% of the view.
            InterfaceUnitPanel playerData = new InterfaceUnitPanel();
            playerData.Init("NewProfile", "playerDataTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.00, 0.15, "MM\\BlankPanel", interfacePanel, interfaceController);
            playerData.objectText = "Player Setup";
            playerData.hasText = true;
            playerData.fullscreen = false;
            playerData.textCentered = true;
            playerData.textCenteredVert = true;
            playerData.fontSize = 2.25f;
            playerData.textColor = new Color(128, 128, 128);
            interfacePanel.interfaceObjects.Add(playerData);

            // Table body below the title, 77.5% tall. It is split into four columns: players
            // 0–0.30, factions 0.30–0.651, teams 0.65–0.851 and colours 0.85–1.0, so neighbouring
            // columns overlap by about 0.001.
            InterfaceUnitPanel playerPanels = new InterfaceUnitPanel();
            playerPanels.Init("NewProfile", "PlayerPanels", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0 + 0.15, 1.0, 0.775, "MM\\MenuPanel3", interfacePanel, interfaceController);

            // Border options are set before Init, the same order used for every bordered panel
            // here.
            PlayersPanel = new InterfaceDropDownPanel();
            PlayersPanel.usesBorders = true;
            PlayersPanel.borderPercentOfSW = 0.005f;
            PlayersPanel.Init("NewProfile", "PlayersPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.30, 1.0, "MM\\MenuPanel3Medium", playerPanels, interfaceController);

            // Column heading in the first ninth. Every column uses the same 1/9 row grid, so rows
            // line up across the four columns.
            InterfacePanel playerPanelsLabel = new InterfacePanel();
            playerPanelsLabel.usesBorders = true;
            playerPanelsLabel.borderPercentOfSW = 0.005f;
            playerPanelsLabel.Init("NewProfile", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0 / 9.0, "MM\\MenuPanel3Medium", PlayersPanel, interfaceController);
            playerPanelsLabel.objectText = "Player";
            playerPanelsLabel.hasText = true;
            playerPanelsLabel.textCentered = true;
            playerPanelsLabel.textCenteredVert = true;
            playerPanelsLabel.fontSize *= 1.2f;
            PlayersPanel.interfaceObjects.Add(playerPanelsLabel);

            // The human player's name field, one ninth down and accepting letters only. It sits
            // level with the top faction, team and colour rows.
            InterfaceTextField textField = new InterfaceTextField();
            textField.Init("NewProfile", "NameField", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 1.0 / 9.0, 1.0, 1.0 / 9.0, "MM\\TextField1Up", PlayersPanel, interfaceController);
            textField.InitTextField("MM\\TextField1Down", interfaceContent);
            textField.objectText = "Player";
            textField.hasText = true;
            textField.fullscreen = false;
            textField.textCentered = true;
            textField.textCenteredVert = true;
            textField.lettersOnly = true;
            PlayersPanel.interfaceObjects.Add(textField);

            // dropList and dropDown are reused as working variables for every drop-down and option
            // built in the rest of Init.
            InterfaceDropDown dropList = new InterfaceDropDown();
            InterfaceDropDownButton dropDown = new InterfaceDropDownButton();
            // Seven computer-player rows built from the bottom up, so PlayersPanel.dropDownList[0]
            // is the lowest row (i = 6) and the last entry sits right under the name field.
            // Update's row-hiding rule depends on this order.
            for (int i = 6; i >= 0; i--)
            {
                dropList = new InterfaceDropDown();
                // Row i sits at 2/9 + i/9. For i = 0 that is 0.222, directly below the name field
                // at 0.111.
                dropList.Init("NewProfile", "playerDropDown"+i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 2.0 / 9.0 + ((double)i / 9.0), 1.0, 1.0 / 9.0, "MM\\BlankWideButtonUp", PlayersPanel, interfaceController);
                dropList.InitDropDown("MM\\BlankWideButtonDown", interfaceContent);
                dropList.hasText = true;
                dropList.fontSize = 1.1f;
                // Only the row nearest the name field starts as Easy. The other six start as
                // Closed.
                if (i == 0)
                {
                    dropList.objectText = "Easy";
                }
                else
                {
                    dropList.objectText = "Closed";
                }
                dropList.textCentered = true;
                dropList.textCenteredVert = true;
                dropList.textColor = new Color(150, 150, 150, 255);

                // Black backdrop 0.4 tall, starting at the row's lower edge, so it spans the four
                // 0.1-tall options that follow. It is registered in dropDownButtons too, so that
                // list starts with this backdrop rather than a choice.
                dropDown = new InterfaceDropDownButton();
                dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (2.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0), 0.8, 0.4, "MM\\blackScreen", PlayersPanel, interfaceController);
                dropDown.InitButton("MM\\blackScreen", interfaceContent);
                dropDown.visible = false;
                // parentDropDown links each hidden option back to the drop-down that owns it.
                dropDown.parentDropDown = dropList;
                dropList.dropDownButtons.Add(dropDown);
                dropList.interfaceObjects.Add(dropDown);

                // Options step down from the row's lower edge in 0.1 steps: Closed at +0, Easy at
                // +0.1, Normal at +0.2, Hard at +0.3. Each starts hidden.
                dropDown = new InterfaceDropDownButton();
                dropDown.Init("NewProfile", "dropButtonClosed", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (2.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0), 0.8, 0.1, "MM\\BlankWideButtonUp", PlayersPanel, interfaceController);
                dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                dropDown.visible = false;
                dropDown.hasText = true;
                dropDown.fontSize = 1.1f;
                dropDown.objectText = "Closed";
                dropDown.textCentered = true;
                dropDown.textCenteredVert = true;
                dropDown.textColor = new Color(150, 150, 150, 255);
                dropDown.parentDropDown = dropList;
                dropList.dropDownButtons.Add(dropDown);
                dropList.interfaceObjects.Add(dropDown);

                dropDown = new InterfaceDropDownButton();
                dropDown.Init("NewProfile", "dropButtonEasy", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (2.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0) + 0.1, 0.8, 0.1, "MM\\BlankWideButtonUp", PlayersPanel, interfaceController);
                dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                dropDown.visible = false;
                dropDown.hasText = true;
                dropDown.fontSize = 1.1f;
                dropDown.objectText = "Easy";
                dropDown.textCentered = true;
                dropDown.textCenteredVert = true;
                dropDown.textColor = new Color(150, 150, 150, 255);
                dropDown.parentDropDown = dropList;
                dropList.dropDownButtons.Add(dropDown);
                dropList.interfaceObjects.Add(dropDown);

                dropDown = new InterfaceDropDownButton();
                dropDown.Init("NewProfile", "dropButtonNormal", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (2.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0) + 0.2, 0.8, 0.1, "MM\\BlankWideButtonUp", PlayersPanel, interfaceController);
                dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                dropDown.visible = false;
                dropDown.hasText = true;
                dropDown.fontSize = 1.1f;
                dropDown.objectText = "Normal";
                dropDown.textCentered = true;
                dropDown.textCenteredVert = true;
                dropDown.textColor = new Color(150, 150, 150, 255);
                dropDown.parentDropDown = dropList;
                dropList.dropDownButtons.Add(dropDown);
                dropList.interfaceObjects.Add(dropDown);

                dropDown = new InterfaceDropDownButton();
                dropDown.Init("NewProfile", "dropButtonHard", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (2.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0) + 0.3, 0.8, 0.1, "MM\\BlankWideButtonUp", PlayersPanel, interfaceController);
                dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                dropDown.visible = false;
                dropDown.hasText = true;
                dropDown.fontSize = 1.1f;
                dropDown.objectText = "Hard";
                dropDown.textCentered = true;
                dropDown.textCenteredVert = true;
                dropDown.textColor = new Color(150, 150, 150, 255);
                dropDown.parentDropDown = dropList;
                dropList.dropDownButtons.Add(dropDown);
                dropList.interfaceObjects.Add(dropDown);

                // Each row is registered in dropDownList, which Update indexes, as well as among
                // the panel's children.
                PlayersPanel.dropDownList.Add(dropList);
                PlayersPanel.interfaceObjects.Add(dropList);
            }
            // The finished player column joins the table body.
            playerPanels.interfaceObjects.Add(PlayersPanel);

            FactionsPanel = new InterfaceDropDownPanel();
            FactionsPanel.usesBorders = true;
            FactionsPanel.borderPercentOfSW = 0.005f;
            // Second column, starting at x 0.30 and 0.351 wide.
            FactionsPanel.Init("NewProfile", "FactionsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.30, 0.0, 0.351, 1.0, "MM\\MenuPanel3Medium", playerPanels, interfaceController);

            playerPanelsLabel = new InterfacePanel();
            playerPanelsLabel.usesBorders = true;
            playerPanelsLabel.borderPercentOfSW = 0.005f;
            playerPanelsLabel.Init("NewProfile", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0 / 9.0, "MM\\MenuPanel3Medium", FactionsPanel, interfaceController);
            playerPanelsLabel.objectText = "Faction";
            playerPanelsLabel.hasText = true;
            playerPanelsLabel.textCentered = true;
            playerPanelsLabel.textCenteredVert = true;
            playerPanelsLabel.fontSize *= 1.2f;
            FactionsPanel.interfaceObjects.Add(playerPanelsLabel);

            // Eight faction rows, also built bottom-up. The last entry of
            // FactionsPanel.dropDownList is therefore the top row (i = 0) beside the name field,
            // and Update reads that entry to detect an observer.
            for (int i = 7; i >= 0; i--)
            {
                // The top row belongs to the human and offers Empire, Union and Observer. Computer
                // rows offer Closed, Empire and Union instead.
                if (i == 0)
                {
                    dropList = new InterfaceDropDown();
                    // Row i sits at 1/9 + i/9, one ninth higher than the player rows, because this
                    // column has no name field above its rows.
                    dropList.Init("NewProfile", "factionDropDown" + i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 1.0 / 9.0 + ((double)i / 9.0), 1.0, 1.0 / 9.0, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                    dropList.InitDropDown("MM\\BlankWideButtonDown", interfaceContent);
                    dropList.hasText = true;
                    dropList.fontSize = 1.1f;
                    // The human's row starts as Empire. Update compares this text with "Observer"
                    // every frame.
                    dropList.objectText = "Empire";
                    dropList.textCentered = true;
                    dropList.textCenteredVert = true;
                    dropList.textColor = new Color(150, 150, 150, 255);

                    dropDown = new InterfaceDropDownButton();
                    // Backdrop 0.3 tall, covering the three options of this row.
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (1.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0), 0.8, 0.3, "MM\\blackScreen", FactionsPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    // Empire is the first option, placed right at the row's lower edge.
                    dropDown.Init("NewProfile", "empireFactionButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (1.0 / 9.0 + ((double)i / 9.0)) + (0.0) + (1.0 / 9.0), 0.8, 0.1, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 1.1f;
                    dropDown.objectText = "Empire";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    // In a full build the Union option works. In a demo it is still built with the
                    // same name and slot, but disabled and in red, so the option count and layout
                    // do not change.
                    if (!controller.controllerGame.isDemo)
                    {
                        dropDown = new InterfaceDropDownButton();
                        dropDown.Init("NewProfile", "unionFactionButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (1.0 / 9.0 + ((double)i / 9.0)) + (0.1) + (1.0 / 9.0), 0.8, 0.1, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                        dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                        dropDown.visible = false;
                        dropDown.hasText = true;
                        dropDown.fontSize = 1.1f;
                        dropDown.objectText = "Union";
                        dropDown.textCentered = true;
                        dropDown.textCenteredVert = true;
                        dropDown.textColor = new Color(150, 150, 150, 255);
                        dropDown.parentDropDown = dropList;
                        dropList.dropDownButtons.Add(dropDown);
                        dropList.interfaceObjects.Add(dropDown);
                    }
                    else
                    {
                        InterfaceDropDownButton dropButton = new InterfaceDropDownButton();
                        dropButton.Init("NewProfile", "unionFactionButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (1.0 / 9.0 + ((double)i / 9.0)) + (0.1) + (1.0 / 9.0), 0.8, 0.1, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                        dropButton.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                        // Disabled but still registered in dropDownButtons, at the same index the
                        // working Union option would have.
                        dropButton.buttonDisabled = true;
                        dropButton.visible = false;
                        dropButton.hasText = true;
                        dropButton.fontSize = 0.9f;
                        dropButton.objectText = "Union (Not Available in Demo)";
                        dropButton.textCentered = true;
                        dropButton.textCenteredVert = true;
                        dropButton.textColor = new Color(150, 50, 50, 255);
                        dropButton.parentDropDown = dropList;
                        dropList.dropDownButtons.Add(dropButton);
                        dropList.interfaceObjects.Add(dropButton);
                    }

                    // Observer is the third option, at +0.2. Choosing it makes the row's text
                    // "Observer", which Update uses to open one extra computer slot.
                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "observerFactionButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.2) + (1.0 / 9.0)), 0.8, 0.1, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropDown.hasText = true;
                    dropDown.fontSize = 1.1f;
                    dropDown.objectText = "Observer";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    // Observer uses its own text colour (193,183,139) instead of the grey of the
                    // other options.
                    dropDown.textColor = new Color(193, 183, 139, 255);
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);
                }
                else
                {
                    // Computer rows show Empire until changed, even though Closed is the first
                    // option in their list.
                    dropList = new InterfaceDropDown();
                    dropList.Init("NewProfile", "factionDropDown" + i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 1.0 / 9.0 + ((double)i / 9.0), 1.0, 1.0 / 9.0, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                    dropList.InitDropDown("MM\\BlankWideButtonDown", interfaceContent);
                    dropList.hasText = true;
                    dropList.fontSize = 1.1f;
                    dropList.objectText = "Empire";
                    dropList.textCentered = true;
                    dropList.textCenteredVert = true;
                    dropList.textColor = new Color(150, 150, 150, 255);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (1.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0), 0.8, 0.3, "MM\\blackScreen", FactionsPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    // Closed is the first option at the row's lower edge, followed by Empire at
                    // +0.1 and Union at +0.2.
                    dropDown.Init("NewProfile", "noFactionButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, 1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0), 0.8, 0.1, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropDown.hasText = true;
                    dropDown.fontSize = 1.1f;
                    dropDown.objectText = "Closed";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "empireFactionButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, 1.0 / 9.0 + ((double)i / 9.0) + (0.1) + (1.0 / 9.0), 0.8, 0.1, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 1.1f;
                    dropDown.objectText = "Empire";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "unionFactionButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, 1.0 / 9.0 + ((double)i / 9.0) + (0.2) + (1.0 / 9.0), 0.8, 0.1, "MM\\BlankWideButtonUp", FactionsPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 1.1f;
                    dropDown.objectText = "Union";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);
                }

                // Registered in the order built, bottom row first, which puts the human's row
                // last.
                FactionsPanel.dropDownList.Add(dropList);
                FactionsPanel.interfaceObjects.Add(dropList);
            }
            playerPanels.interfaceObjects.Add(FactionsPanel);

            TeamPanel = new InterfaceDropDownPanel();
            TeamPanel.usesBorders = true;
            TeamPanel.borderPercentOfSW = 0.005f;
            // Third column, starting at x 0.65 and 0.201 wide.
            TeamPanel.Init("NewProfile", "TeamPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.65, 0.0, 0.201, 1.0, "MM\\MenuPanel3Medium", playerPanels, interfaceController);

            playerPanelsLabel = new InterfacePanel();
            playerPanelsLabel.usesBorders = true;
            playerPanelsLabel.borderPercentOfSW = 0.005f;
            playerPanelsLabel.Init("NewProfile", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0 / 9.0, "MM\\MenuPanel3Medium", TeamPanel, interfaceController);
            playerPanelsLabel.objectText = "Team";
            playerPanelsLabel.hasText = true;
            playerPanelsLabel.textCentered = true;
            playerPanelsLabel.textCenteredVert = true;
            playerPanelsLabel.fontSize *= 1.2f;
            TeamPanel.interfaceObjects.Add(playerPanelsLabel);

            // Two full sets of eight team drop-downs are built with the same layout and names. The
            // k = 0 set goes to inactiveButtonList and the k = 1 set to dropDownList, and both
            // sets become children of TeamPanel.
            for (int k = 0; k < 2; k++)
            {
                for (int i = 7; i >= 0; i--)
                {
                    // One vertical offset per option, with six slots of which five are used. Rows
                    // 0–3 keep every offset at zero, so all five options open below the row.
                    List<float> offsets = new List<float>();
                    for (int j = 5; j >= 0; j--)
                    {
                        offsets.Add(0.0f);
                    }
                    // For rows 4–7 the whole list moves up by 0.1·(i−3), and options 0 to i−4 move
                    // up a further row height (1/9). Those options end up above the row and the
                    // rest below it. For i = 5, the row spans 0.667–0.778: "-" lands at 0.467, "1"
                    // at 0.567 (ending at the row's top), and "2" starts at 0.778.
                    if (i >= 4)
                    {
                        for (int j = 5; j >= 0; j--)
                        {
                            offsets[j] += -0.1f * (i - 3);

                            if (j <= i - 4)
                            {
                                offsets[j] += -(1.0f / 9.0f);
                            }
                        }
                    }

                    dropList = new InterfaceDropDown();
                    // Row i at 1/9 + i/9, the same grid as the faction column.
                    dropList.Init("NewProfile", "teamDropDown" + i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 1.0 / 9.0 + ((double)i / 9.0), 1.0, 1.0 / 9.0, "MM\\BlankWideButtonUp", TeamPanel, interfaceController);
                    dropList.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropList.hasText = true;
                    dropList.fontSize = 2.25f;
                    // "-" is the starting text and the first of the five choices -, 1, 2, 3, 4.
                    dropList.objectText = "-";
                    dropList.textCentered = true;
                    dropList.textCenteredVert = true;
                    dropList.textColor = new Color(150, 150, 150, 255);

                    // Each choice follows its own black backdrop of the same position and size.
                    // dropDownButtons therefore alternates backdrop and choice and holds ten
                    // entries.
                    dropDown = new InterfaceDropDownButton();
                    // Option j sits at row top + 1/9 + 0.1·j + offsets[j]. The literal
                    // 0.1111111111111111 is 1/9 written out.
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.1111111111111111) + (offsets[0])), 0.8, 0.1, "MM\\blackScreen", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "-";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "noTeamButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (1.0 / 9.0 + ((double)i / 9.0)) + (0.1111111111111111) + (offsets[0]), 0.8, 0.1, "MM\\BlankWideButtonUp", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "-";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    // The backdrop for choice 1, one 0.1 step below the previous option plus its
                    // own offset.
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.1) + (0.1111111111111111) + (offsets[1])), 0.8, 0.1, "MM\\blackScreen", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "1";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "team1Button", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, 1.0 / 9.0 + ((double)i / 9.0) + (0.1) + (0.1111111111111111) + (offsets[1]), 0.8, 0.1, "MM\\BlankWideButtonUp", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "1";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.2) + (0.1111111111111111) + (offsets[2])), 0.8, 0.1, "MM\\blackScreen", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "2";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "team2Button", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, 1.0 / 9.0 + ((double)i / 9.0) + (0.2) + (0.1111111111111111) + (offsets[2]), 0.8, 0.1, "MM\\BlankWideButtonUp", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "2";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.3) + (0.1111111111111111) + (offsets[3])), 0.8, 0.1, "MM\\blackScreen", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "3";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "team3Button", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, 1.0 / 9.0 + ((double)i / 9.0) + (0.3) + (0.1111111111111111) + (offsets[3]), 0.8, 0.1, "MM\\BlankWideButtonUp", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "3";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.4) + (0.1111111111111111) + (offsets[4])), 0.8, 0.1, "MM\\blackScreen", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "4";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "team4Button", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, 1.0 / 9.0 + ((double)i / 9.0) + (0.4) + (0.1111111111111111) + (offsets[4]), 0.8, 0.1, "MM\\BlankWideButtonUp", TeamPanel, interfaceController);
                    dropDown.InitButton("MM\\BlankWideButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.hasText = true;
                    dropDown.fontSize = 2.25f;
                    dropDown.objectText = "4";
                    dropDown.textCentered = true;
                    dropDown.textCenteredVert = true;
                    dropDown.textColor = new Color(150, 150, 150, 255);
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    // k decides which list the drop-down joins. Both sets are added as children on
                    // the next line regardless.
                    if (k == 0)
                    {
                        TeamPanel.inactiveButtonList.Add(dropList);
                    }
                    else
                    {
                        TeamPanel.dropDownList.Add(dropList);
                    }
                    TeamPanel.interfaceObjects.Add(dropList);
                }
            }
            playerPanels.interfaceObjects.Add(TeamPanel);

            // Fourth column, from x 0.85 to the right edge.
            ColorPanel = new InterfaceDropDownPanel();
            ColorPanel.usesBorders = true;
            ColorPanel.borderPercentOfSW = 0.005f;
            ColorPanel.Init("NewProfile", "ColorPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.85, 0.0, 0.15, 1.0, "MM\\MenuPanel3Medium", playerPanels, interfaceController);

            playerPanelsLabel = new InterfacePanel();
            playerPanelsLabel.usesBorders = true;
            playerPanelsLabel.borderPercentOfSW = 0.005f;
            playerPanelsLabel.Init("NewProfile", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0 / 9.0, "MM\\MenuPanel3Medium", ColorPanel, interfaceController);
            playerPanelsLabel.objectText = "Color";
            playerPanelsLabel.hasText = true;
            playerPanelsLabel.textCentered = true;
            playerPanelsLabel.textCenteredVert = true;
            playerPanelsLabel.fontSize *= 1.2f;
            ColorPanel.interfaceObjects.Add(playerPanelsLabel);

            // As with teams, two sets are built: the k = 0 set goes to inactiveButtonList, the k =
            // 1 set to dropDownList, and both become children.
            for (int k = 0; k < 2; k++)
            {
                for (int i = 7; i >= 0; i--)
                {
                    // Ten offset slots. The nine options (the question-mark choice, then eight
                    // colours) use indices 0–8.
                    List<float> offsets = new List<float>();
                    for (int j = 9; j >= 0; j--)
                    {
                        offsets.Add(0.0f);
                    }

                    // Colour options are 0.75 times the height of team options, so each option
                    // step is 0.1 × 0.75 = 0.075.
                    float heightOfLabel = 0.75f;

                    dropList = new InterfaceDropDown();
                    // The closed drop-down shows the question-mark texture, the same one used by
                    // its first option.
                    dropList.Init("NewProfile", "colorDropDown" + i.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 1.0 / 9.0 + ((double)i / 9.0), 1.0, 1.0 / 9.0, "MM\\QuestionButtonUp", ColorPanel, interfaceController);
                    dropList.InitDropDown("MM\\QuestionButtonDown", interfaceContent);

                    // From row 4 on, the list moves up by 0.075·i and options 0 to i−1 move up a
                    // further 1/9, so i options land above the row. For i = 4, option 0 sits at
                    // 0.556 + 0.111 − 0.3 − 0.111 = 0.256, option 3 ends at 0.556 (the row's top),
                    // and option 4 starts at 0.667 (the row's lower edge).
                    if (i >= 4)
                    {
                        for (int j = 9; j >= 0; j--)
                        {
                            offsets[j] += -0.1f * heightOfLabel * i;

                            if (j <= i - 1)
                            {
                                offsets[j] += -(1.0f / 9.0f);
                            }
                        }
                    }
                    else if (i >= 2)
                    {
                        for (int j = 9; j >= 0; j--)
                        {
                            offsets[j] += -0.1f * heightOfLabel * (i - 1);

                            if (j <= i - 2)
                            {
                                offsets[j] += -(1.0f / 9.0f);
                            }
                        }
                    }

                    // Backdrops are 0.1025 × 0.75 ≈ 0.0769 tall, slightly taller than the 0.075
                    // buttons they sit behind.
                    float buttonSizeRatio = 0.1025f;

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0) + offsets[0]), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    // First choice, at the row's lower edge plus offsets[0].
                    dropDown.Init("NewProfile", "RandomButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (1.0 / 9.0) + offsets[0]), 0.8, 0.1 * heightOfLabel, "MM\\QuestionButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\QuestionButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    // The remaining eight choices follow in 0.075 steps, each after its own
                    // backdrop: green, red, blue, yellow, purple, orange, cyan, pink.
                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("Controls", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.1 * heightOfLabel) + (1.0 / 9.0) + (offsets[1])), 0.8, (buttonSizeRatio * heightOfLabel), "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    // Colour buttons carry no text. Each one's up and down textures show its
                    // colour.
                    dropDown.Init("Controls", "GreenButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0)) + (0.1 * heightOfLabel) + (1.0 / 9.0) + (offsets[1])), 0.8, 0.1 * heightOfLabel, "MM\\ColorGreenButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorGreenButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.2 * heightOfLabel) + offsets[2])), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "RedButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, (1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.2 * heightOfLabel) + offsets[2]), 0.8, 0.1 * heightOfLabel, "MM\\ColorRedButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorRedButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.3 * heightOfLabel) + offsets[3])), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "BlueButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.3 * heightOfLabel) + offsets[3])), 0.8, 0.1 * heightOfLabel, "MM\\ColorBlueButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorBlueButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.4 * heightOfLabel) + offsets[4])), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "YellowButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.4 * heightOfLabel) + offsets[4])), 0.8, 0.1 * heightOfLabel, "MM\\ColorYellowButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorYellowButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.5 * heightOfLabel) + offsets[5])), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "PurpleButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.5 * heightOfLabel) + offsets[5])), 0.8, 0.1 * heightOfLabel, "MM\\ColorPurpleButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorPurpleButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.6 * heightOfLabel) + offsets[6])), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "OrangeButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.6 * heightOfLabel) + offsets[6])), 0.8, 0.1 * heightOfLabel, "MM\\ColorOrangeButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorOrangeButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.7 * heightOfLabel) + offsets[7])), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "CyanButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.7 * heightOfLabel) + offsets[7])), 0.8, 0.1 * heightOfLabel, "MM\\ColorCyanButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorCyanButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.8 * heightOfLabel) + offsets[8])), 0.8, buttonSizeRatio * heightOfLabel, "MM\\blackScreen", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\blackScreen", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    dropDown = new InterfaceDropDownButton();
                    dropDown.Init("NewProfile", "PinkButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.2, ((1.0 / 9.0 + ((double)i / 9.0) + (1.0 / 9.0) + (0.8 * heightOfLabel) + offsets[8])), 0.8, 0.1 * heightOfLabel, "MM\\ColorPinkButtonUp", ColorPanel, interfaceController);
                    dropDown.InitButton("MM\\ColorPinkButtonDown", interfaceContent);
                    dropDown.visible = false;
                    dropDown.parentDropDown = dropList;
                    dropList.dropDownButtons.Add(dropDown);
                    dropList.interfaceObjects.Add(dropDown);

                    // Same split as the team column: only the k = 1 set is shown or hidden by
                    // Update.
                    if (k == 0)
                    {
                        ColorPanel.inactiveButtonList.Add(dropList);
                    }
                    else
                    {
                        ColorPanel.dropDownList.Add(dropList);
                    }
                    ColorPanel.interfaceObjects.Add(dropList);
                }
            }
            playerPanels.interfaceObjects.Add(ColorPanel);

            // Full-size red tint at alpha 0.1 over the player view's area. It is added before the
            // table body, so it comes first in the child list.
            InterfacePanel tempPanel = new InterfacePanel();
            tempPanel.Init("NewProfile", "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 0, 1.0, 1.0, "MM\\WhiteBar", interfacePanel, interfaceController);
            tempPanel.visible = true;
            tempPanel.objectColor = Color.Red;
            tempPanel.alpha = 0.1f;
            interfacePanel.interfaceObjects.Add(tempPanel);
            interfacePanel.interfaceObjects.Add(playerPanels);
            // The player view is added after the preview images and view toggles in this panel's
            // children.
            interfaceObjects.Add(interfacePanel);

            // Map-selection view, named "MapsPanel" so Update shows it only while
            // mapSkirmishToggle is true. It uses the same rectangle as the player view.
            InterfaceUnitPanel mapPanels = new InterfaceUnitPanel();
            mapPanels.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.105, 0.665, 0.605, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel mapSelection = new InterfacePanel();
            // Title band in the top 15% of the map view. Its font is 1.5 times the default.
            mapSelection.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.00, 0.15, "MM\\MenuPanel3Wide", mapPanels, interfaceController);
            mapSelection.hasText = true;
            mapSelection.objectText = "Map Selection";
            mapSelection.textCentered = true;
            mapSelection.textCenteredVert = true;
            mapSelection.fontSize *= 1.5f;
            mapPanels.interfaceObjects.Add(mapSelection);

            // Three scroll lists, one per game mode, all stacked in the area under the title.
            // mapsScrollPanel is pointed at each one in turn, so after Init it refers to
            // systemMapsPanel until Update's mode check reassigns it.
            skirmishMapsPanel = new InterfaceScrollPanel();
            skirmishMapsPanel.arrowScale = 0.05f;
            skirmishMapsPanel.scrollBarAlpha = 0.75f;
            skirmishMapsPanel.fillWithoutScrollBar = true;
            skirmishMapsPanel.Init("NewProfile", "skirmishMapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.15, 1.0, 0.85, "MM\\MenuPanel3", mapPanels, interfaceController);
            // The first of three assignments to mapsScrollPanel in this block.
            mapsScrollPanel = skirmishMapsPanel;
            mapPanels.interfaceObjects.Add(skirmishMapsPanel);

            multiGridMapsPanel = new InterfaceScrollPanel();
            multiGridMapsPanel.arrowScale = 0.05f;
            multiGridMapsPanel.scrollBarAlpha = 0.75f;
            multiGridMapsPanel.fillWithoutScrollBar = true;
            multiGridMapsPanel.Init("NewProfile", "multiGridMapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.15, 1.0, 0.85, "MM\\MenuPanel3", mapPanels, interfaceController);
            mapsScrollPanel = multiGridMapsPanel;
            mapPanels.interfaceObjects.Add(multiGridMapsPanel);

            systemMapsPanel = new InterfaceScrollPanel();
            systemMapsPanel.arrowScale = 0.05f;
            systemMapsPanel.scrollBarAlpha = 0.75f;
            systemMapsPanel.fillWithoutScrollBar = true;
            systemMapsPanel.Init("NewProfile", "systemMapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.15, 1.0, 0.85, "MM\\MenuPanel3", mapPanels, interfaceController);
            mapsScrollPanel = systemMapsPanel;
            mapPanels.interfaceObjects.Add(systemMapsPanel);

            interfaceObjects.Add(mapPanels);

            // Mode selector below both views, at y 0.7075. It is also named "MapsPanel", so Update
            // shows and hides it together with the map view.
            InterfaceUnitPanel mapModePanel = new InterfaceUnitPanel();
            mapModePanel.usesBorders = true;
            mapModePanel.borderPercentOfSW = 0.005f;
            mapModePanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0335, 0.7075, 0.43, 0.1845, "MM\\MenuPanel3", this, interfaceController);

            InterfacePanel mapModeLabelPanel = new InterfacePanel();
            mapModeLabelPanel.usesBorders = true;
            mapModeLabelPanel.borderPercentOfSW = 0.005f;
            // Label across the left 75.1% of the top quarter. The Accept/Cancel strip fills the
            // remaining top-right corner.
            mapModeLabelPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.751, 0.2535, "MM\\MenuPanel3Dark", mapModePanel, interfaceController);
            mapModeLabelPanel.visible = true;
            mapModeLabelPanel.hasText = true;
            mapModeLabelPanel.fontSize = 1.5f;
            mapModeLabelPanel.objectText = "Select Game Mode";
            mapModeLabelPanel.textCentered = true;
            mapModeLabelPanel.textCenteredVert = true;
            mapModeLabelPanel.textColor = new Color(200, 200, 200, 255);
            mapModeLabelPanel.alpha = 0.75f;
            mapModePanel.interfaceObjects.Add(mapModeLabelPanel);

            // Lower three quarters of the mode panel. Only the three toggle buttons go into its
            // toggleButtons list.
            systemModeTogglePanel = new InterfaceTogglePanel();
            systemModeTogglePanel.usesBorders = true;
            systemModeTogglePanel.borderPercentOfSW = 0.005f;
            systemModeTogglePanel.Init("NewProfile", "systemModeTogglePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.25, 1.0, 0.75, "MM\\MenuPanel3", mapModePanel, interfaceController);

            // Each mode column is built from the same layers in order: an icon, a dark back panel
            // holding a description, the toggle button with a label child, then a translucent
            // mouse-over button with the same rectangle.
            InterfaceButton systemButtonPic = new InterfaceButton();
            systemButtonPic.Init("NewProfile", "singleSystemButtonPic", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.09, 0.1, 0.15, 0.8, "IB\\SingleSystemButtonUp", systemModeTogglePanel, interfaceController);
            systemButtonPic.InitButton("IB\\SingleSystemButtonDown", interfaceContent);
            systemButtonPic.fullscreen = false;
            systemButtonPic.hasText = true;
            systemButtonPic.textCentered = true;
            systemButtonPic.textCenteredVert = true;
            systemButtonPic.textColor = new Color(200, 200, 200, 255);
            systemButtonPic.fontSize = 0.9f;
            systemButtonPic.fontType=2;
            systemButtonPic.objectText = " ";
            systemButtonPic.alpha = 0.5f;
            systemModeTogglePanel.interfaceObjects.Add(systemButtonPic);

            // Column 1 covers x 0–0.33. Update adjusts its alpha and its children's colours every
            // frame.
            singleSystemBack = new InterfacePanel();
            singleSystemBack.usesBorders = true;
            singleSystemBack.borderPercentOfSW = 0.005f;
            singleSystemBack.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.33, 1.0, "MM\\MenuPanel3Dark", systemModeTogglePanel, interfaceController);
            singleSystemBack.visible = true;
            singleSystemBack.alpha = 0.5f;
            InterfaceScrollPanel singleSystemDesc = new InterfaceScrollPanel();
            singleSystemDesc.fillWithoutScrollBar = true;
            // Description inset at (0.05, 0.25) with size 0.95 × 0.75 inside the back panel. It is
            // named "text", the name Update looks for when recolouring.
            singleSystemDesc.Init("NewProfile", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.25, 0.95, 0.75, "MM\\BlankPanel", singleSystemBack, interfaceController);
            singleSystemDesc.visible = true;
            singleSystemDesc.hasText = false;
            singleSystemDesc.fontSize = 0.75f;
            singleSystemDesc.objectText = "-Standard skirmish game on a single map";
            singleSystemDesc.textCentered = true;
            singleSystemDesc.textCenteredVert = true;
            singleSystemDesc.fontType = 2;
            singleSystemDesc.alpha = 0.5f;
            singleSystemDesc.arrowScale = 0.05f;
            singleSystemDesc.scrollBarAlpha = 0.75f;
            singleSystemDesc.scrollItemHeight = 0.2f;
            singleSystemDesc.autoFormat = true;
            // Starting grey (150,150,150). Update clears this panel's stored contents only on
            // frames where its colour changes.
            singleSystemDesc.textColor = new Color(150, 150, 150, 255);
            singleSystemDesc.useScissorsInherited = false;
            singleSystemBack.interfaceObjects.Add(singleSystemDesc);
            systemModeTogglePanel.interfaceObjects.Add(singleSystemBack);

            // Named "systemMode1", the name Update matches to show the skirmish list. It starts
            // pressed, so Single Map is the first mode selected.
            singleSystemButton = new InterfaceToggleButton();
            singleSystemButton.Init("NewProfile", "systemMode1", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.33, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
            singleSystemButton.InitButton("MM\\BlankWideBigDown", interfaceContent);
            singleSystemButton.fullscreen = false;
            singleSystemButton.hasText = true;
            singleSystemButton.textCentered = true;
            singleSystemButton.textCenteredVert = true;
            singleSystemButton.textColor = new Color(200, 200, 200, 255);
            singleSystemButton.fontSize = 0.9f;
            singleSystemButton.fontType = 2;
            singleSystemButton.objectText = " ";
            singleSystemButton.buttonDown = true;
            singleSystemButton.alpha = 1.0f;
            systemModeTogglePanel.interfaceObjects.Add(singleSystemButton);
            // Only the toggle goes into toggleButtons. The icon, back panel and overlay are not
            // scanned by Update.
            systemModeTogglePanel.toggleButtons.Add(singleSystemButton);

            InterfacePanel singleSystemLabelPanel = new InterfacePanel();
            singleSystemLabelPanel.usesBorders = true;
            singleSystemLabelPanel.borderPercentOfSW = 0.005f;
            // Label in the top quarter of the toggle, as its child.
            singleSystemLabelPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.25, "MM\\MenuPanel3", singleSystemButton, interfaceController);
            singleSystemLabelPanel.visible = true;
            singleSystemLabelPanel.hasText = true;
            singleSystemLabelPanel.fontSize = 1.0f;
            singleSystemLabelPanel.objectText = "Single Map";
            singleSystemLabelPanel.textCentered = true;
            singleSystemLabelPanel.textCenteredVert = true;
            singleSystemLabelPanel.alpha = 0.5f;
            singleSystemLabelPanel.textColor = new Color(237, 217, 127, 255);
            // The label is set to follow the toggle's state, with buttonTextColor (220,180,0) as
            // its separate pressed-state text colour.
            singleSystemLabelPanel.inheritButtonState = true;
            singleSystemLabelPanel.hasSeparateDownTextColor = true;
            singleSystemLabelPanel.buttonTextColor = new Color(220, 180, 0, 255);
            singleSystemButton.interfaceObjects.Add(singleSystemLabelPanel);

            // Overlay with the same rectangle as the toggle. Its pressed state uses the WhiteBar
            // texture tinted (255,127,127) at alpha 0.25. It is a plain button, so Update's mode
            // scan ignores it.
            InterfaceButton singleSystemMouseOver = new InterfaceButton();
            singleSystemMouseOver.Init("NewProfile", "singleSystemButtonMO", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.33, 1.0, "MM\\BlankWideBigUp",  systemModeTogglePanel, interfaceController);
            singleSystemMouseOver.InitButton("MM\\WhiteBar",interfaceContent);
            singleSystemMouseOver.fullscreen = false;
            singleSystemMouseOver.hasText = true;
            singleSystemMouseOver.textCentered = true;
            singleSystemMouseOver.textCenteredVert = true;
            singleSystemMouseOver.textColor = new Color(200, 200, 200, 255);
            singleSystemMouseOver.fontSize = 0.9f;
            singleSystemMouseOver.fontType = 2;
            singleSystemMouseOver.objectText = " ";
            singleSystemMouseOver.alpha = 0.5f;
            singleSystemMouseOver.hasSeparateDownColor = true;
            singleSystemMouseOver.buttonObjectColor = new Color(255, 127, 127);
            singleSystemMouseOver.hasSeparateDownAlpha = true;
            singleSystemMouseOver.downAlpha = 0.25f;
            systemModeTogglePanel.interfaceObjects.Add(singleSystemMouseOver);

            // The full build makes the multi-grid and fleet columns usable. The demo branch builds
            // the same objects, with the same names and rectangles, but disables their toggles and
            // overlays, colours their labels (175,100,100) and notes the demo in their
            // descriptions. Both branches assign multiGridBack, multiGridButton, multiSystemBack
            // and multiSystemButton, which Update reads.
            if (!controller.controllerGame.isDemo)
            {
                InterfaceButton multiGridButtonPic = new InterfaceButton();
                // Column 2 icon at x 0.42. Icons sit at 0.09, 0.42 and 0.75, each 0.15 wide.
                multiGridButtonPic.Init("NewProfile", "multiGridButtonPic", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.42, 0.1, 0.15, 0.8, "IB\\MultiSystemButtonUp", systemModeTogglePanel, interfaceController);
                multiGridButtonPic.InitButton("IB\\MultiSystemButtonDown", interfaceContent);
                multiGridButtonPic.fullscreen = false;
                multiGridButtonPic.hasText = true;
                multiGridButtonPic.textCentered = true;
                multiGridButtonPic.textCenteredVert = true;
                multiGridButtonPic.textColor = new Color(200, 200, 200, 255);
                multiGridButtonPic.fontSize = 0.9f;
                multiGridButtonPic.fontType = 2;
                multiGridButtonPic.objectText = " ";
                multiGridButtonPic.alpha = 0.5f;
                systemModeTogglePanel.interfaceObjects.Add(multiGridButtonPic);

                // Column 2 covers x 0.33–0.67.
                multiGridBack = new InterfacePanel();
                multiGridBack.usesBorders = true;
                multiGridBack.borderPercentOfSW = 0.005f;
                multiGridBack.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.33, 0.0, 0.34, 1.0, "MM\\MenuPanel3Dark", systemModeTogglePanel, interfaceController);
                multiGridBack.visible = true;
                multiGridBack.alpha = 0.5f;
                // singleSystemDesc is reused for this column's description, which is a new object
                // parented to multiGridBack.
                singleSystemDesc = new InterfaceScrollPanel();
                singleSystemDesc.fillWithoutScrollBar = true;
                singleSystemDesc.Init("NewProfile", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.25, 0.95, 0.75, "MM\\MenuPanel3", multiGridBack, interfaceController);
                singleSystemDesc.visible = true;
                singleSystemDesc.hasText = false;
                singleSystemDesc.fontSize = 0.75f;
                singleSystemDesc.objectText = "-Skirmish with multiple playable grids connected by wormholes";
                singleSystemDesc.textCentered = true;
                singleSystemDesc.textCenteredVert = true;
                singleSystemDesc.fontType = 2;
                singleSystemDesc.alpha = 0.5f;
                singleSystemDesc.arrowScale = 0.05f;
                singleSystemDesc.scrollBarAlpha = 0.75f;
                singleSystemDesc.scrollItemHeight = 0.2f;
                singleSystemDesc.autoFormat = true;
                singleSystemDesc.textColor = new Color(150, 150, 150, 255);
                singleSystemDesc.useScissorsInherited = false;
                multiGridBack.interfaceObjects.Add(singleSystemDesc);
                systemModeTogglePanel.interfaceObjects.Add(multiGridBack);

                multiGridButton = new InterfaceToggleButton();
                // Named "systemMode2", which makes Update show the multi-grid list. It starts
                // released.
                multiGridButton.Init("NewProfile", "systemMode2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.33, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiGridButton.InitButton("MM\\BlankWideBigDown", interfaceContent);
                multiGridButton.fullscreen = false;
                multiGridButton.hasText = true;
                multiGridButton.textCentered = true;
                multiGridButton.textCenteredVert = true;
                multiGridButton.textColor = new Color(200, 200, 200, 255);
                multiGridButton.fontSize = 0.9f;
                multiGridButton.fontType = 2;
                multiGridButton.objectText = " ";
                multiGridButton.buttonDown = false;
                multiGridButton.alpha = 1.0f;
                systemModeTogglePanel.interfaceObjects.Add(multiGridButton);
                systemModeTogglePanel.toggleButtons.Add(multiGridButton);

                InterfacePanel multiGridLabelPanel = new InterfacePanel();
                multiGridLabelPanel.usesBorders = true;
                multiGridLabelPanel.borderPercentOfSW = 0.005f;
                multiGridLabelPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.25, "MM\\MenuPanel3", multiGridButton, interfaceController);
                multiGridLabelPanel.visible = true;
                multiGridLabelPanel.hasText = true;
                multiGridLabelPanel.fontSize = 1.0f;
                multiGridLabelPanel.objectText = "Multi Grid Map";
                multiGridLabelPanel.textCentered = true;
                multiGridLabelPanel.textCenteredVert = true;
                multiGridLabelPanel.alpha = 0.5f;
                multiGridLabelPanel.textColor = new Color(237, 217, 127, 255);
                multiGridLabelPanel.inheritButtonState = true;
                multiGridLabelPanel.hasSeparateDownTextColor = true;
                multiGridLabelPanel.buttonTextColor = new Color(220, 180, 0, 255);
                multiGridButton.interfaceObjects.Add(multiGridLabelPanel);

                InterfaceButton multiGridMouseOver = new InterfaceButton();
                multiGridMouseOver.Init("NewProfile", "multiGridButtonMO", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.33, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiGridMouseOver.InitButton("MM\\WhiteBar", interfaceContent);
                multiGridMouseOver.fullscreen = false;
                multiGridMouseOver.hasText = true;
                multiGridMouseOver.textCentered = true;
                multiGridMouseOver.textCenteredVert = true;
                multiGridMouseOver.textColor = new Color(200, 200, 200, 255);
                multiGridMouseOver.fontSize = 0.9f;
                multiGridMouseOver.fontType = 2;
                multiGridMouseOver.objectText = " ";
                multiGridMouseOver.alpha = 0.5f;
                multiGridMouseOver.hasSeparateDownColor = true;
                multiGridMouseOver.buttonObjectColor = new Color(255, 127, 127);
                multiGridMouseOver.hasSeparateDownAlpha = true;
                multiGridMouseOver.downAlpha = 0.25f;
                systemModeTogglePanel.interfaceObjects.Add(multiGridMouseOver);

                InterfaceButton multiSystemButtonPic = new InterfaceButton();
                // The fleet icon is given the same texture for its up and down states.
                multiSystemButtonPic.Init("NewProfile", "multiSystemButtonPic", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.75, 0.1, 0.15, 0.8, "IB\\FleetSystemButtonUp", systemModeTogglePanel, interfaceController);
                multiSystemButtonPic.InitButton("IB\\FleetSystemButtonUp", interfaceContent);
                multiSystemButtonPic.fullscreen = false;
                multiSystemButtonPic.hasText = true;
                multiSystemButtonPic.textCentered = true;
                multiSystemButtonPic.textCenteredVert = true;
                multiSystemButtonPic.textColor = new Color(200, 200, 200, 255);
                multiSystemButtonPic.fontSize = 0.9f;
                multiSystemButtonPic.fontType = 2;
                multiSystemButtonPic.objectText = " ";
                multiSystemButtonPic.alpha = 0.5f;
                systemModeTogglePanel.interfaceObjects.Add(multiSystemButtonPic);

                multiSystemBack = new InterfacePanel();
                multiSystemBack.usesBorders = true;
                multiSystemBack.borderPercentOfSW = 0.005f;
                // Column 3 covers x 0.66 to the right edge.
                multiSystemBack.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.66, 0.0, 0.34, 1.0, "MM\\MenuPanel3Dark", systemModeTogglePanel, interfaceController);
                multiSystemBack.visible = true;
                multiSystemBack.alpha = 0.5f;
                singleSystemDesc = new InterfaceScrollPanel();
                singleSystemDesc.fillWithoutScrollBar = true;
                singleSystemDesc.Init("NewProfile", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.25, 0.95, 0.75, "MM\\MenuPanel3", multiSystemBack, interfaceController);
                singleSystemDesc.visible = true;
                singleSystemDesc.hasText = false;
                singleSystemDesc.fontSize = 0.75f;
                singleSystemDesc.objectText = "-Command fleets to fight an extended campaign across multiple maps";
                singleSystemDesc.textCentered = true;
                singleSystemDesc.textCenteredVert = true;
                singleSystemDesc.fontType = 2;
                singleSystemDesc.alpha = 0.5f;
                singleSystemDesc.arrowScale = 0.05f;
                singleSystemDesc.scrollBarAlpha = 0.75f;
                singleSystemDesc.scrollItemHeight = 0.2f;
                singleSystemDesc.autoFormat = true;
                singleSystemDesc.textColor = new Color(150, 150, 150, 255);
                singleSystemDesc.useScissorsInherited = false;
                multiSystemBack.interfaceObjects.Add(singleSystemDesc);
                systemModeTogglePanel.interfaceObjects.Add(multiSystemBack);

                multiSystemButton = new InterfaceToggleButton();
                // Named "systemMode3", which makes Update show the system list.
                multiSystemButton.Init("NewProfile", "systemMode3", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.66, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiSystemButton.InitButton("MM\\BlankWideBigDown", interfaceContent);
                multiSystemButton.fullscreen = false;
                multiSystemButton.hasText = true;
                multiSystemButton.textCentered = true;
                multiSystemButton.textCenteredVert = true;
                multiSystemButton.textColor = new Color(200, 200, 200, 255);
                multiSystemButton.fontSize = 0.9f;
                multiSystemButton.fontType = 2;
                multiSystemButton.objectText = " ";
                multiSystemButton.buttonDown = false;
                multiSystemButton.alpha = 1.0f;
                systemModeTogglePanel.interfaceObjects.Add(multiSystemButton);
                systemModeTogglePanel.toggleButtons.Add(multiSystemButton);

                InterfacePanel multiSystemLabelPanel = new InterfacePanel();
                multiSystemLabelPanel.usesBorders = true;
                multiSystemLabelPanel.borderPercentOfSW = 0.005f;
                multiSystemLabelPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.25, "MM\\MenuPanel3", multiSystemButton, interfaceController);
                multiSystemLabelPanel.visible = true;
                multiSystemLabelPanel.hasText = true;
                multiSystemLabelPanel.fontSize = 1.0f;
                multiSystemLabelPanel.objectText = "Fleet Conquest";
                multiSystemLabelPanel.textCentered = true;
                multiSystemLabelPanel.textCenteredVert = true;
                multiSystemLabelPanel.alpha = 0.5f;
                multiSystemLabelPanel.textColor = new Color(237, 217, 127, 255);
                multiSystemLabelPanel.inheritButtonState = true;
                multiSystemLabelPanel.hasSeparateDownTextColor = true;
                multiSystemLabelPanel.buttonTextColor = new Color(220, 180, 0, 255);
                multiSystemButton.interfaceObjects.Add(multiSystemLabelPanel);


                InterfaceButton multiSystemMouseOver = new InterfaceButton();
                multiSystemMouseOver.Init("NewProfile", "multiSystemButtonMO", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.66, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiSystemMouseOver.InitButton("MM\\WhiteBar", interfaceContent);
                multiSystemMouseOver.fullscreen = false;
                multiSystemMouseOver.hasText = true;
                multiSystemMouseOver.textCentered = true;
                multiSystemMouseOver.textCenteredVert = true;
                multiSystemMouseOver.textColor = new Color(200, 200, 200, 255);
                multiSystemMouseOver.fontSize = 0.9f;
                multiSystemMouseOver.fontType = 2;
                multiSystemMouseOver.objectText = " ";
                multiSystemMouseOver.alpha = 0.5f;
                multiSystemMouseOver.hasSeparateDownColor = true;
                multiSystemMouseOver.buttonObjectColor = new Color(255, 127, 127);
                multiSystemMouseOver.hasSeparateDownAlpha = true;
                multiSystemMouseOver.downAlpha = 0.25f;
                systemModeTogglePanel.interfaceObjects.Add(multiSystemMouseOver);
            }
            else
            {
                // Demo build: same layout and names as the full build above.
                InterfaceButton multiGridButtonPic = new InterfaceButton();
                multiGridButtonPic.Init("NewProfile", "multiGridButtonPic", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.42, 0.1, 0.15, 0.8, "IB\\MultiSystemButtonUp", systemModeTogglePanel, interfaceController);
                multiGridButtonPic.InitButton("IB\\MultiSystemButtonDown", interfaceContent);
                multiGridButtonPic.fullscreen = false;
                multiGridButtonPic.hasText = true;
                multiGridButtonPic.textCentered = true;
                multiGridButtonPic.textCenteredVert = true;
                multiGridButtonPic.textColor = new Color(200, 200, 200, 255);
                multiGridButtonPic.fontSize = 0.9f;
                multiGridButtonPic.fontType = 2;
                multiGridButtonPic.objectText = " ";
                multiGridButtonPic.alpha = 0.5f;
                systemModeTogglePanel.interfaceObjects.Add(multiGridButtonPic);

                multiGridBack = new InterfacePanel();
                multiGridBack.usesBorders = true;
                multiGridBack.borderPercentOfSW = 0.005f;
                multiGridBack.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.33, 0.0, 0.34, 1.0, "MM\\MenuPanel3Dark", systemModeTogglePanel, interfaceController);
                multiGridBack.visible = true;
                multiGridBack.alpha = 0.5f;
                singleSystemDesc = new InterfaceScrollPanel();
                singleSystemDesc.fillWithoutScrollBar = true;
                singleSystemDesc.Init("NewProfile", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.25, 0.95, 0.75, "MM\\MenuPanel3", multiGridBack, interfaceController);
                singleSystemDesc.visible = true;
                singleSystemDesc.hasText = false;
                singleSystemDesc.fontSize = 0.75f;
                singleSystemDesc.objectText = "-Multiple playable grids connected by wormholes\n-Not available in demo";
                singleSystemDesc.textCentered = true;
                singleSystemDesc.textCenteredVert = true;
                singleSystemDesc.fontType = 2;
                singleSystemDesc.alpha = 0.5f;
                singleSystemDesc.arrowScale = 0.05f;
                singleSystemDesc.scrollBarAlpha = 0.75f;
                singleSystemDesc.scrollItemHeight = 0.2f;
                singleSystemDesc.autoFormat = true;
                singleSystemDesc.textColor = new Color(150, 150, 150, 255);
                singleSystemDesc.useScissorsInherited = false;
                multiGridBack.interfaceObjects.Add(singleSystemDesc);
                systemModeTogglePanel.interfaceObjects.Add(multiGridBack);

                multiGridButton = new InterfaceToggleButton();
                multiGridButton.Init("NewProfile", "systemMode2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.33, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiGridButton.InitButton("MM\\BlankWideBigDown", interfaceContent);
                multiGridButton.fullscreen = false;
                multiGridButton.hasText = true;
                multiGridButton.textCentered = true;
                multiGridButton.textCenteredVert = true;
                multiGridButton.textColor = new Color(200, 200, 200, 255);
                multiGridButton.fontSize = 0.9f;
                multiGridButton.fontType = 2;
                multiGridButton.objectText = " ";
                multiGridButton.buttonDown = false;
                multiGridButton.alpha = 1.0f;
                // The toggle is disabled but stays in toggleButtons. Update still checks it by
                // name and takes the multi-grid branch only if its buttonDown becomes true.
                multiGridButton.buttonDisabled = true;
                systemModeTogglePanel.interfaceObjects.Add(multiGridButton);
                systemModeTogglePanel.toggleButtons.Add(multiGridButton);

                InterfacePanel multiGridLabelPanel = new InterfacePanel();
                multiGridLabelPanel.usesBorders = true;
                multiGridLabelPanel.borderPercentOfSW = 0.005f;
                multiGridLabelPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.25, "MM\\MenuPanel3", multiGridButton, interfaceController);
                multiGridLabelPanel.visible = true;
                multiGridLabelPanel.hasText = true;
                multiGridLabelPanel.fontSize = 1.0f;
                multiGridLabelPanel.objectText = "Multi Grid Map";
                multiGridLabelPanel.textCentered = true;
                multiGridLabelPanel.textCenteredVert = true;
                multiGridLabelPanel.alpha = 0.5f;
                // Reddish label text marks the column as unavailable, in place of the gold used in
                // the full build.
                multiGridLabelPanel.textColor = new Color(175, 100, 100, 255);
                multiGridLabelPanel.inheritButtonState = true;
                multiGridLabelPanel.hasSeparateDownTextColor = true;
                multiGridLabelPanel.buttonTextColor = new Color(220, 180, 0, 255);
                multiGridButton.interfaceObjects.Add(multiGridLabelPanel);

                InterfaceButton multiGridMouseOver = new InterfaceButton();
                multiGridMouseOver.Init("NewProfile", "multiGridButtonMO", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.33, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiGridMouseOver.InitButton("MM\\WhiteBar", interfaceContent);
                multiGridMouseOver.fullscreen = false;
                multiGridMouseOver.hasText = true;
                multiGridMouseOver.textCentered = true;
                multiGridMouseOver.textCenteredVert = true;
                multiGridMouseOver.textColor = new Color(200, 200, 200, 255);
                multiGridMouseOver.fontSize = 0.9f;
                multiGridMouseOver.fontType = 2;
                multiGridMouseOver.objectText = " ";
                multiGridMouseOver.alpha = 0.5f;
                multiGridMouseOver.hasSeparateDownColor = true;
                multiGridMouseOver.buttonObjectColor = new Color(255, 127, 127);
                multiGridMouseOver.hasSeparateDownAlpha = true;
                multiGridMouseOver.downAlpha = 0.25f;
                // The overlay is disabled as well, matching the toggle under it.
                multiGridMouseOver.buttonDisabled = true;
                systemModeTogglePanel.interfaceObjects.Add(multiGridMouseOver);

                InterfaceButton multiSystemButtonPic = new InterfaceButton();
                multiSystemButtonPic.Init("NewProfile", "multiSystemButtonPic", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.75, 0.1, 0.15, 0.8, "IB\\FleetSystemButtonUp", systemModeTogglePanel, interfaceController);
                multiSystemButtonPic.InitButton("IB\\FleetSystemButtonUp", interfaceContent);
                multiSystemButtonPic.fullscreen = false;
                multiSystemButtonPic.hasText = true;
                multiSystemButtonPic.textCentered = true;
                multiSystemButtonPic.textCenteredVert = true;
                multiSystemButtonPic.textColor = new Color(200, 200, 200, 255);
                multiSystemButtonPic.fontSize = 0.9f;
                multiSystemButtonPic.fontType = 2;
                multiSystemButtonPic.objectText = " ";
                multiSystemButtonPic.alpha = 0.5f;
                systemModeTogglePanel.interfaceObjects.Add(multiSystemButtonPic);

                multiSystemBack = new InterfacePanel();
                multiSystemBack.usesBorders = true;
                multiSystemBack.borderPercentOfSW = 0.005f;
                multiSystemBack.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.66, 0.0, 0.34, 1.0, "MM\\MenuPanel3Dark", systemModeTogglePanel, interfaceController);
                multiSystemBack.visible = true;
                multiSystemBack.alpha = 0.5f;
                singleSystemDesc = new InterfaceScrollPanel();
                singleSystemDesc.fillWithoutScrollBar = true;
                singleSystemDesc.Init("NewProfile", "text", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.25, 0.95, 0.75, "MM\\MenuPanel3", multiSystemBack, interfaceController);
                singleSystemDesc.visible = true;
                singleSystemDesc.hasText = false;
                singleSystemDesc.fontSize = 0.75f;
                singleSystemDesc.objectText = "-Extended campaign across multiple maps\n-Not available in demo";
                singleSystemDesc.textCentered = true;
                singleSystemDesc.textCenteredVert = true;
                singleSystemDesc.fontType = 2;
                singleSystemDesc.alpha = 0.5f;
                singleSystemDesc.arrowScale = 0.05f;
                singleSystemDesc.scrollBarAlpha = 0.75f;
                singleSystemDesc.scrollItemHeight = 0.2f;
                singleSystemDesc.autoFormat = true;
                singleSystemDesc.textColor = new Color(150, 150, 150, 255);
                singleSystemDesc.useScissorsInherited = false;
                multiSystemBack.interfaceObjects.Add(singleSystemDesc);
                systemModeTogglePanel.interfaceObjects.Add(multiSystemBack);

                multiSystemButton = new InterfaceToggleButton();
                multiSystemButton.Init("NewProfile", "systemMode3", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.66, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiSystemButton.InitButton("MM\\BlankWideBigDown", interfaceContent);
                multiSystemButton.fullscreen = false;
                multiSystemButton.hasText = true;
                multiSystemButton.textCentered = true;
                multiSystemButton.textCenteredVert = true;
                multiSystemButton.textColor = new Color(200, 200, 200, 255);
                multiSystemButton.fontSize = 0.9f;
                multiSystemButton.fontType = 2;
                multiSystemButton.objectText = " ";
                multiSystemButton.buttonDown = false;
                multiSystemButton.alpha = 1.0f;
                // The fleet toggle is disabled in the same way as the multi-grid one.
                multiSystemButton.buttonDisabled = true;
                systemModeTogglePanel.interfaceObjects.Add(multiSystemButton);
                systemModeTogglePanel.toggleButtons.Add(multiSystemButton);

                InterfacePanel multiSystemLabelPanel = new InterfacePanel();
                multiSystemLabelPanel.usesBorders = true;
                multiSystemLabelPanel.borderPercentOfSW = 0.005f;
                multiSystemLabelPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.25, "MM\\MenuPanel3", multiSystemButton, interfaceController);
                multiSystemLabelPanel.visible = true;
                multiSystemLabelPanel.hasText = true;
                multiSystemLabelPanel.fontSize = 1.0f;
                multiSystemLabelPanel.objectText = "Fleet Conquest";
                multiSystemLabelPanel.textCentered = true;
                multiSystemLabelPanel.textCenteredVert = true;
                multiSystemLabelPanel.alpha = 0.5f;
                multiSystemLabelPanel.textColor = new Color(175, 100, 100, 255);
                multiSystemLabelPanel.inheritButtonState = true;
                multiSystemLabelPanel.hasSeparateDownTextColor = true;
                multiSystemLabelPanel.buttonTextColor = new Color(220, 180, 0, 255);
                multiSystemButton.interfaceObjects.Add(multiSystemLabelPanel);


                InterfaceButton multiSystemMouseOver = new InterfaceButton();
                multiSystemMouseOver.Init("NewProfile", "multiSystemButtonMO", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.66, 0.0, 0.34, 1.0, "MM\\BlankWideBigUp", systemModeTogglePanel, interfaceController);
                multiSystemMouseOver.InitButton("MM\\WhiteBar", interfaceContent);
                multiSystemMouseOver.fullscreen = false;
                multiSystemMouseOver.hasText = true;
                multiSystemMouseOver.textCentered = true;
                multiSystemMouseOver.textCenteredVert = true;
                multiSystemMouseOver.textColor = new Color(200, 200, 200, 255);
                multiSystemMouseOver.fontSize = 0.9f;
                multiSystemMouseOver.fontType = 2;
                multiSystemMouseOver.objectText = " ";
                multiSystemMouseOver.alpha = 0.5f;
                multiSystemMouseOver.hasSeparateDownColor = true;
                multiSystemMouseOver.buttonObjectColor = new Color(255, 127, 127);
                multiSystemMouseOver.hasSeparateDownAlpha = true;
                multiSystemMouseOver.downAlpha = 0.25f;
                multiSystemMouseOver.buttonDisabled = true;
                systemModeTogglePanel.interfaceObjects.Add(multiSystemMouseOver);
            }

            mapModePanel.interfaceObjects.Add(systemModeTogglePanel);

            // Accept/Cancel strip in the top-right quarter of the mode panel. It is named
            // "MapsPanel" too, but it is a child of the mode panel, not of this panel, so Update's
            // name scan does not reach it.
            InterfacePanel mapModePanelLabelPanel = new InterfacePanel();
            mapModePanelLabelPanel.Init("NewProfile", "MapsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.75, 0.0, 0.25, 0.25, "MM\\MenuPanel3Dark", mapModePanel, interfaceController);
            mapModePanelLabelPanel.alpha = 0.5f;

            // Buttons named "mapAccept" and "mapCancel", each 40% of the strip's width. This class
            // lays them out but does not read their state.
            InterfaceButton mapPanelAccept = new InterfaceButton();
            mapPanelAccept.Init("NewProfile", "mapAccept", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.15, 0.40, 0.7, "MM\\BlankButtonUp", mapModePanelLabelPanel, interfaceController);
            mapPanelAccept.InitButton("MM\\BlankButtonDown", interfaceContent);
            mapPanelAccept.hasText = true;
            mapPanelAccept.objectText = "Accept";
            mapPanelAccept.textCentered = true;
            mapPanelAccept.textCenteredVert = true;
            mapPanelAccept.fontSize *= 0.9f;
            mapModePanelLabelPanel.interfaceObjects.Add(mapPanelAccept);

            InterfaceButton mapPanelCancel = new InterfaceButton();
            mapPanelCancel.Init("NewProfile", "mapCancel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.50, 0.15, 0.40, 0.7, "MM\\BlankButtonUp", mapModePanelLabelPanel, interfaceController);
            mapPanelCancel.InitButton("MM\\BlankButtonDown", interfaceContent);
            mapPanelCancel.hasText = true;
            mapPanelCancel.objectText = "Cancel";
            mapPanelCancel.textCentered = true;
            mapPanelCancel.textCenteredVert = true;
            mapPanelCancel.fontSize *= 0.9f;
            mapModePanelLabelPanel.interfaceObjects.Add(mapPanelCancel);

            mapModePanel.interfaceObjects.Add(mapModePanelLabelPanel);

            interfaceObjects.Add(mapModePanel);

            // Full-screen background cover added after both views and the mode panel. It reuses
            // the name "tempPanel".
            InterfacePanel unionPanel = new InterfacePanel();
            unionPanel.Init("NewProfile", "tempPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SkirmishBackgroundCover", this, interfaceController);
            unionPanel.visible = true;
            interfaceObjects.Add(unionPanel);

            // Title strip over the top 7.5% of the screen, using font type 5 and gold text
            // (220,180,0).
            InterfacePanel skirmishTitle = new InterfacePanel();
            skirmishTitle.Init("NewProfile", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.075, "MM\\BlankPanel", this, interfaceController);
            skirmishTitle.objectText = "Skirmish Menu";
            skirmishTitle.hasText = true;
            skirmishTitle.textCentered = true;
            skirmishTitle.textCenteredVert = true;
            skirmishTitle.fontSize *= 0.75f;
            skirmishTitle.fontType = 5;
            skirmishTitle.textColor = new Color(220,180,0,255);
            skirmishTitle.animateTyping = false;
            interfaceObjects.Add(skirmishTitle);

            //start button background
            InterfacePanel gameBack = new InterfacePanel();
            // Dark translucent backdrop (50,0,0,50) with exactly the Start button's rectangle,
            // added just before the button.
            gameBack.Init(currentInterfaceName, "GameBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.862 + 0.01, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            gameBack.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(gameBack);

            //start button
            InterfaceButton backButton = new InterfaceButton();
            // Start button named "Game" in the bottom-right corner, at x 0.872 and y 0.9275.
            backButton.Init("NewProfile", "Game", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.862+0.01, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            backButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            backButton.visible = true;
            backButton.fullscreen = false;
            backButton.hasText = true;
            backButton.fontSize *= 1.66f;
            backButton.textCentered = true;
            backButton.textCenteredVert = true;
            backButton.objectText = "Start";
            interfaceObjects.Add(backButton);

            //back button background
            InterfacePanel buttonBack = new InterfacePanel();
            // Matching backdrop for the Back button in the bottom-left corner.
            buttonBack.Init(currentInterfaceName, "BackBack", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, interfaceController);
            buttonBack.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(buttonBack);

            //back button
            InterfaceButton backButtons = new InterfaceButton();
            // Back button named "BackToMain", mirroring the Start button on the left.
            backButtons.Init("NewProfile", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, interfaceController);
            backButtons.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            backButtons.visible = true;
            backButtons.fullscreen = false;
            backButtons.hasText = true;
            backButtons.fontSize *= 1.66f;
            backButtons.textCentered = true;
            backButtons.textCenteredVert = true;
            backButtons.objectText = "Back";
            interfaceObjects.Add(backButtons);
        }

        /// <summary>
        /// Updates interface and moves to next menu when selection made
        /// </summary>
        /// <param name="mX">Mouse's x position</param>
        /// <param name="mY">Mouse's y position</param>
        /// <param name="mL">Left mouse button pressed this frame</param>
        /// <param name="mR">Right mouse button pressed this frame</param>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Set when the map view is found hidden while mapSkirmishCancel is on. The restore it
            // triggers runs after the child scan.
            bool backOut = false;
 
            //change visible of filled drop downs
            if (mapsScrollPanel.selectedItem != null)
            {
                // Reads the player count from the selected entry's child named "mapDataType". "2
                // Players" gives 2, "4 Players" gives 4, and any other text or a missing child
                // keeps the current value. This read uses mapsScrollPanel as it stands at the
                // start of the frame, before the mode check may repoint it.
                for (int i = 0; i < mapsScrollPanel.selectedItem.interfaceObjects.Count; i++)
                {
                    if (mapsScrollPanel.selectedItem.interfaceObjects[i].name == "mapDataType")
                    {
                        if (mapsScrollPanel.selectedItem.interfaceObjects[i].objectText == "2 Players") { numPlayers = 2; }
                        else if (mapsScrollPanel.selectedItem.interfaceObjects[i].objectText == "4 Players") { numPlayers = 4; }
                    }
                }
            }
            
            // Hides the lowest rows in each column so that numPlayers + inc rows stay in play.
            // Because rows are stored bottom-up, indices below 8 − numPlayers − inc are hidden.
            // With 2 players and no observer the cutoff is 6: PlayersPanel keeps index 6 (the
            // first computer slot) and FactionsPanel keeps indices 6 and 7 (that slot and the
            // human's).
            for (int i = 0; i < PlayersPanel.dropDownList.Count; i++)
            {
                int inc = 0;
                // inc is 1 when the human's faction row, the last entry, reads "Observer". That
                // opens one extra computer slot: with 2 players the cutoff drops to 5, showing two
                // computer rows beside the observing human.
                if (FactionsPanel.dropDownList[FactionsPanel.dropDownList.Count - 1].objectText == "Observer")
                {
                    inc = 1;
                }

                // PlayersPanel has seven rows and no row for the human, so it shows numPlayers +
                // inc − 1 rows, one fewer than the other columns. With 4 players, rows i = 0..2
                // show here and rows 0..3 in the other columns.
                if (i < 8 - numPlayers - inc)
                {
                    PlayersPanel.dropDownList[i].visible = false;
                }
                else
                {
                    PlayersPanel.dropDownList[i].visible = true;
                }
            }
            // The faction column uses the same cutoff over its eight rows, which include the
            // human's.
            for (int i = 0; i < FactionsPanel.dropDownList.Count; i++)
            {
                int inc = 0;
                if (FactionsPanel.dropDownList[FactionsPanel.dropDownList.Count - 1].objectText == "Observer")
                {
                    inc = 1;
                }

                if (i < 8 - numPlayers - inc)
                {
                    FactionsPanel.dropDownList[i].visible = false;
                }
                else
                {
                    FactionsPanel.dropDownList[i].visible = true;
                }
            }
            // Only the dropDownList set is shown or hidden. The inactiveButtonList set keeps
            // whatever visibility it already has.
            for (int i = 0; i < TeamPanel.dropDownList.Count; i++)
            {
                int inc = 0;
                if (FactionsPanel.dropDownList[FactionsPanel.dropDownList.Count - 1].objectText == "Observer")
                {
                    inc = 1;
                }

                if (i < 8 - numPlayers - inc)
                {
                    TeamPanel.dropDownList[i].visible = false;
                }
                else
                {
                    TeamPanel.dropDownList[i].visible = true;
                }
            }
            // The colour column uses the same cutoff as the faction and team columns.
            for (int i = 0; i < ColorPanel.dropDownList.Count; i++)
            {
                int inc = 0;
                if (FactionsPanel.dropDownList[FactionsPanel.dropDownList.Count - 1].objectText == "Observer")
                {
                    inc = 1;
                }

                if (i < 8 - numPlayers - inc)
                {
                    ColorPanel.dropDownList[i].visible = false;
                }
                else
                {
                    ColorPanel.dropDownList[i].visible = true;
                }
            }

            //set selected systemMode
            if (controller.controllerGame.mapSkirmishToggle)
            {
                // In map view, the pressed mode toggle chooses which list is visible and which one
                // mapsScrollPanel refers to. If no toggle is pressed, the previous list stays. In
                // player view this block is skipped, so mapsScrollPanel keeps its last list.
                for (int i = 0; i < systemModeTogglePanel.toggleButtons.Count; i++)
                {
                    if (systemModeTogglePanel.toggleButtons[i].buttonDown && systemModeTogglePanel.toggleButtons[i].name == "systemMode1")
                    {
                        skirmishMapsPanel.visible = true;
                        multiGridMapsPanel.visible = false;
                        systemMapsPanel.visible = false;
                        mapsScrollPanel = skirmishMapsPanel;
                    }
                    if (systemModeTogglePanel.toggleButtons[i].buttonDown && systemModeTogglePanel.toggleButtons[i].name == "systemMode2")
                    {
                        skirmishMapsPanel.visible = false;
                        multiGridMapsPanel.visible = true;
                        systemMapsPanel.visible = false;
                        mapsScrollPanel = multiGridMapsPanel;
                    }
                    if (systemModeTogglePanel.toggleButtons[i].buttonDown && systemModeTogglePanel.toggleButtons[i].name == "systemMode3")
                    {
                        skirmishMapsPanel.visible = false;
                        multiGridMapsPanel.visible = false;
                        systemMapsPanel.visible = true;
                        mapsScrollPanel = systemMapsPanel;
                    }
                }
            }

            //set up panels
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "PlayerPanels")
                {
                    interfaceObjects[i].visible = false;
                    if (!controller.controllerGame.mapSkirmishToggle)
                    {
                        interfaceObjects[i].visible = true;
                    }
                }
                if (interfaceObjects[i].name == "MapsPanel")
                {
                    interfaceObjects[i].visible = false;
                    if (controller.controllerGame.mapSkirmishToggle)
                    {
                        interfaceObjects[i].visible = true;
                    }
                }
                // Runs after the MapsPanel visibility was set in the same pass, so it acts
                // whenever player view is showing, once for each of the two MapsPanel children.
                if (interfaceObjects[i].name == "MapsPanel" && !interfaceObjects[i].visible)
                {
                    // Without the flag, every frame in player view records the current list and
                    // its selected item, so coming back from map view normally keeps the new
                    // choice. With the flag on, the last such record is restored instead.
                    if (controller.controllerGame.mapSkirmishCancel)
                    {
                        backOut = true;
                    }
                    else
                    {
                        // The list's own selectedItemPrevious stores the item to restore, and
                        // previousListSelected stores which list it belongs to.
                        mapsScrollPanel.selectedItemPrevious = mapsScrollPanel.selectedItem;
                        previouslySelected = mapsScrollPanel.selectedItem;
                        // Maps the active list to 0, 1 or 2 by the panel names given in Init.
                        if (mapsScrollPanel.name == "skirmishMapsPanel")
                        {
                            previousListSelected = 0;
                        }
                        if (mapsScrollPanel.name == "multiGridMapsPanel")
                        {
                            previousListSelected = 1;
                        }
                        if (mapsScrollPanel.name == "systemMapsPanel")
                        {
                            previousListSelected = 2;
                        }
                    }
                }
            }
            if (backOut) //change to previously selected map
            {
                // Clears the flag so the restore happens only once. Any recorded value other than
                // 0 or 1 selects the system list. On the first restore after Init, nothing has
                // been recorded yet, so the skirmish list gets back whatever its
                // selectedItemPrevious already holds.
                controller.controllerGame.mapSkirmishCancel = false;
                if (previousListSelected == 0)
                {
                    mapsScrollPanel = skirmishMapsPanel;
                }
                else if (previousListSelected == 1)
                {
                    mapsScrollPanel = multiGridMapsPanel;
                }
                else
                {
                    mapsScrollPanel = systemMapsPanel;
                }
                // Puts the recorded item back as the list's selection, possibly null.
                mapsScrollPanel.selectedItem = mapsScrollPanel.selectedItemPrevious;
            }

            //set up map images
            if (mapsScrollPanel.selectedItem != null)
            {
                // Each preview is shown only when its name equals the selected entry's mapDataName
                // text, and hidden otherwise. With no selection, or an entry without that child,
                // the previews keep their last state.
                for (int i = 0; i < mapImagePanels.Count; i++)
                {
                    for (int j = 0; j < mapsScrollPanel.selectedItem.interfaceObjects.Count; j++)
                    {
                        if (mapsScrollPanel.selectedItem.interfaceObjects[j].name == "mapDataName")
                        {
                            if (mapsScrollPanel.selectedItem.interfaceObjects[j].objectText == mapImagePanels[i].name)
                            {
                                mapImagePanels[i].visible = true;
                            }
                            else
                            {
                                mapImagePanels[i].visible = false;
                            }
                        }
                    }
                }
            }


            if (mapsScrollPanel.selectedItem != null)
            {
                for (int i = 0; i < mapsScrollPanel.selectedItem.interfaceObjects.Count; i++)
                {
                    if (mapsScrollPanel.selectedItem.interfaceObjects[i].name == "mapDataName")
                    {
                        // Copies the selected entry's name into the heading every frame.
                        mapNamePanel.objectText = mapsScrollPanel.selectedItem.interfaceObjects[i].objectText;
                    }
                    if (mapsScrollPanel.selectedItem.interfaceObjects[i].name == "mapDescription")
                    {
                        // Only when the description text changes are originalText reset to null
                        // and the stored child objects cleared. An unchanged description keeps
                        // what the scroll panel already holds.
                        if (mapDescriptionPanel.originalText != mapsScrollPanel.selectedItem.interfaceObjects[i].objectText)
                        {
                            mapDescriptionPanel.originalText = null;
                            mapDescriptionPanel.storagePanel.interfaceObjects.Clear();
                        }
                        mapDescriptionPanel.objectText = mapsScrollPanel.selectedItem.interfaceObjects[i].objectText;
                    }
                }
            }

            //Single System Colors
            if (singleSystemButton.buttonDown)
            {
                singleSystemBack.alpha = 0.6f;
                singleSystemButton.alpha = 0.75f;

                for (int i = 0; i < singleSystemBack.interfaceObjects.Count; i++)
                {
                    // In the pressed Single Map column every child of the back panel gets alpha
                    // 0.5. The other two columns use 0.1 in both states.
                    singleSystemBack.interfaceObjects[i].alpha = 0.5f;
                    if (singleSystemBack.interfaceObjects[i].name == "MapsPanel")
                    {
                        singleSystemBack.interfaceObjects[i].textColor = new Color(237, 217, 127, 255);
                    }
                    if (singleSystemBack.interfaceObjects[i].name == "text")
                    {
                        // A child named "text" must be an InterfaceScrollPanel, or the cast
                        // throws. Its storage is cleared only on the frame its colour actually
                        // changes, not every frame.
                        if (singleSystemBack.interfaceObjects[i].textColor != new Color(150, 150, 150, 255))
                        {
                            InterfaceScrollPanel temp = (InterfaceScrollPanel)singleSystemBack.interfaceObjects[i];
                            temp.storagePanel.interfaceObjects.Clear();
                        }
                        singleSystemBack.interfaceObjects[i].textColor = new Color(150, 150, 150, 255);
                    }
                }
            }
            else
            {
                singleSystemBack.alpha = 0.1f;
                singleSystemButton.alpha = 0.5f;

                for (int i = 0; i < singleSystemBack.interfaceObjects.Count; i++)
                {
                    singleSystemBack.interfaceObjects[i].alpha = 0.1f;
                    // Released columns use half-strength colours. The gold label (237,217,127,255)
                    // becomes (118,108,63,127) after the int casts truncate, and the description
                    // grey becomes (75,75,75,127).
                    float ratio = 0.5f;
                    if (singleSystemBack.interfaceObjects[i].name == "MapsPanel")
                    {
                        singleSystemBack.interfaceObjects[i].textColor = new Color((int)(237.0f * ratio), (int)(217.0f * ratio), (int)(127.0f * ratio), (int)(255.0f * ratio));
                    }
                    if (singleSystemBack.interfaceObjects[i].name == "text")
                    {
                        // The clear-on-change test compares against the half-strength grey, so
                        // storage is cleared on the first frame after the column is released.
                        if (singleSystemBack.interfaceObjects[i].textColor != new Color((int)(150.0f * ratio), (int)(150.0f * ratio), (int)(150.0f * ratio), (int)(255.0f * ratio)))
                        {
                            InterfaceScrollPanel temp = (InterfaceScrollPanel)singleSystemBack.interfaceObjects[i];
                            temp.storagePanel.interfaceObjects.Clear();
                        }
                        singleSystemBack.interfaceObjects[i].textColor = new Color((int)(150.0f * ratio), (int)(150.0f * ratio), (int)(150.0f * ratio), (int)(255.0f * ratio));
                    }
                }
            }

            //Multiple Grid Colors
            if (multiGridButton.buttonDown)
            {
                // Pressed multi-grid column: the same colour rules as Single Map, with children at
                // alpha 0.1.
                multiGridBack.alpha = 0.6f;
                multiGridButton.alpha = 0.75f;

                for (int i = 0; i < multiGridBack.interfaceObjects.Count; i++)
                {
                    multiGridBack.interfaceObjects[i].alpha = 0.1f;
                    if (multiGridBack.interfaceObjects[i].name == "MapsPanel")
                    {
                        multiGridBack.interfaceObjects[i].textColor = new Color(237, 217, 127, 255);
                    }
                    if (multiGridBack.interfaceObjects[i].name == "text")
                    {
                        if (multiGridBack.interfaceObjects[i].textColor != new Color(150, 150, 150, 255))
                        {
                            InterfaceScrollPanel temp = (InterfaceScrollPanel)multiGridBack.interfaceObjects[i];
                            temp.storagePanel.interfaceObjects.Clear();
                        }
                        multiGridBack.interfaceObjects[i].textColor = new Color(150, 150, 150, 255);
                    }
                }
            }
            else
            {
                // Released multi-grid column, using the same half-strength colours and
                // clear-on-change test as above.
                multiGridBack.alpha = 0.1f;
                multiGridButton.alpha = 0.5f;

                for (int i = 0; i < multiGridBack.interfaceObjects.Count; i++)
                {
                    multiGridBack.interfaceObjects[i].alpha = 0.1f;
                    float ratio=0.5f;
                    if (multiGridBack.interfaceObjects[i].name == "MapsPanel")
                    {
                        multiGridBack.interfaceObjects[i].textColor = new Color((int)(237.0f * ratio), (int)(217.0f * ratio), (int)(127.0f * ratio), (int)(255.0f * ratio));
                    }
                    if (multiGridBack.interfaceObjects[i].name == "text")
                    {
                        if (multiGridBack.interfaceObjects[i].textColor != new Color((int)(150.0f * ratio), (int)(150.0f * ratio), (int)(150.0f * ratio), (int)(255.0f * ratio)))
                        {
                            InterfaceScrollPanel temp = (InterfaceScrollPanel)multiGridBack.interfaceObjects[i];
                            temp.storagePanel.interfaceObjects.Clear();
                        }
                        multiGridBack.interfaceObjects[i].textColor = new Color((int)(150.0f * ratio), (int)(150.0f * ratio), (int)(150.0f * ratio), (int)(255.0f * ratio));
                    }
                }
            }

            //Multiple System Colors
            if (multiSystemButton.buttonDown)
            {
                // Pressed fleet column: the same rules as the multi-grid column.
                multiSystemBack.alpha = 0.6f;
                multiSystemButton.alpha = 0.75f;

                for (int i = 0; i < multiSystemBack.interfaceObjects.Count; i++)
                {
                    multiSystemBack.interfaceObjects[i].alpha = 0.1f;
                    if (multiSystemBack.interfaceObjects[i].name == "MapsPanel")
                    {
                        multiSystemBack.interfaceObjects[i].textColor = new Color(237, 217, 127, 255);
                    }
                    if (multiSystemBack.interfaceObjects[i].name == "text")
                    {
                        if (multiSystemBack.interfaceObjects[i].textColor != new Color(150, 150, 150, 255))
                        {
                            InterfaceScrollPanel temp = (InterfaceScrollPanel)multiSystemBack.interfaceObjects[i];
                            temp.storagePanel.interfaceObjects.Clear();
                        }
                        multiSystemBack.interfaceObjects[i].textColor = new Color(150, 150, 150, 255);
                    }
                }
            }
            else
            {
                // Released fleet column, using the same half-strength colours.
                multiSystemBack.alpha = 0.1f;
                multiSystemButton.alpha = 0.5f;

                for (int i = 0; i < multiSystemBack.interfaceObjects.Count; i++)
                {
                    multiSystemBack.interfaceObjects[i].alpha = 0.1f;
                    float ratio = 0.5f;
                    if (multiSystemBack.interfaceObjects[i].name == "MapsPanel")
                    {
                        multiSystemBack.interfaceObjects[i].textColor = new Color((int)(237.0f * ratio), (int)(217.0f * ratio), (int)(127.0f * ratio), (int)(255.0f * ratio));
                    }
                    if (multiSystemBack.interfaceObjects[i].name == "text")
                    {
                        if (multiSystemBack.interfaceObjects[i].textColor != new Color((int)(150.0f * ratio), (int)(150.0f * ratio), (int)(150.0f * ratio), (int)(255.0f * ratio)))
                        {
                            InterfaceScrollPanel temp = (InterfaceScrollPanel)multiSystemBack.interfaceObjects[i];
                            temp.storagePanel.interfaceObjects.Clear();
                        }
                        multiSystemBack.interfaceObjects[i].textColor = new Color((int)(150.0f * ratio), (int)(150.0f * ratio), (int)(150.0f * ratio), (int)(255.0f * ratio));
                    }
                }
            }

            // The base update runs last, after every visibility, selection and colour change for
            // this frame is in place.
            base.Update(mX, mY, mL, mR);
        }
    }
}
