/*
 * Builds and runs every screen of the game's user interface as a tree of InterfaceObject instances
 * whose roots sit in interfaceObjects. Initialize stores the game, graphics manager and content
 * manager, loads the shared fonts and texture table, creates the InterfaceController and builds
 * the first screen. After that, ChangeScreen tears the whole tree down with DeleteInterface and
 * calls one builder chosen by a numeric screen type. Each frame, Update passes the mouse state to
 * every root, animates the main-menu starfield, keeps pause-menu and HUD text in step with the
 * game, and then asks the controller whether a screen switch is due. Draw and DrawBack render the
 * tree, while BuildHarvester, BuildUpgrade, BuildStructure, Repair and UnitSelected act on the
 * game's current selection.
 */
using System;
using System.Collections.Generic;

using System.Security.Cryptography;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Steamworks;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One instance holds one screen at a time. The name and type fields say which screen it is,
    /// and interfaceObjects holds that screen's root objects. Fields such as techPanel, battleMenu,
    /// confirmButtons or SavingButton keep direct handles to objects deep inside the tree, so
    /// Update and other classes can reach them without a name search. Each is assigned by the
    /// builder that creates it. Because DeleteInterface does not clear them, each keeps pointing at
    /// its last object until a later build replaces it.
    /// </summary>
    public class Interface
    {
        /// <summary>
        /// Draw and DrawBack check this together with type. Drawing is skipped only when this is
        /// true and type is 5. Screens 8 and 9 build the same game HUD through InitGameMenu, yet
        /// they still draw while this is set.
        /// </summary>
        public bool hideInterface = false;

        /// <summary>
        /// Screen name, written by almost every builder, for example "MainMenu", "Pause" or "Game".
        /// Update compares it against those exact literals to decide whether to run the starfield
        /// animation, the pause-menu logic and the tech-panel display, so a renamed screen silently
        /// loses that behaviour. InitDataBase does not set it, so that screen keeps the previous
        /// name.
        /// </summary>
        public string name;

        /// <summary>
        /// Numeric id of the current screen, as last passed to Initialize or ChangeScreen.
        /// ChangeScreen understands many more values than the four listed below. ResizeInterface
        /// rebuilds whatever screen this names, and Draw tests it against 5 for hideInterface.
        /// </summary>
        public int type = 0;
        //number mapping:
        //0: Editor
        //1: Main Menu
        //2: Create New Profile
        //3: Controls

        public List<InterfaceObject> interfaceObjects = new List<InterfaceObject>();

        /// <summary>
        /// Created new in Initialize and given the game. Every object built here receives it in
        /// Init. Update asks it for the next screen and steps its resetScrollPanels counter.
        /// ResizeInterface and screen changes call ResetController before rebuilding, so the
        /// controller's per-screen state is cleared before the new tree exists.
        /// </summary>
        public InterfaceController interfaceController;

        /// <summary>
        /// Stored by Initialize and passed to every object's Init call. InitTextureDataList reads
        /// this field, not its own argument, for the texture batches, which is why Initialize
        /// assigns it before calling that method.
        /// </summary>
        private GraphicsDeviceManager interfaceGraphics;

        /// <summary>
        /// Content manager used for every texture load and every Init call. As with
        /// interfaceGraphics, it must be set before InitTextureDataList runs.
        /// </summary>
        private ContentManager interfaceContent;
        /// <summary>
        /// Read once from the preferred back-buffer size in Initialize and passed to every Init
        /// call. The ratio screenWidth / screenHeight also keeps starfield sprites square in
        /// pixels. For example, 1920 / 1080 is about 1.78, so a star 0.001 wide in percent units is
        /// made 0.00178 tall. ResizeInterface does not re-read these values.
        /// </summary>
        public int screenWidth;
        public int screenHeight;

        /// <summary>
        /// Mouse position from the last Update call, stored as given and forwarded unchanged to
        /// every root object's Update.
        /// </summary>
        private double mouseX;
        private double mouseY;

        /// <summary>
        /// Button states from the last Update call. The pause-menu toggles read the parameter mL
        /// directly rather than this field, but the two are equal at that point.
        /// </summary>
        private bool mouseLeft;
        private bool mouseRight;

        /// <summary>
        /// The game passed to Initialize. BuildHarvester, BuildUpgrade, BuildStructure, Repair and
        /// UnitSelected read selectedObjects and ActiveObjects through it. ChangeScreen sets
        /// isPaused and campaignData on it, InitTextureDataList fills its textureData, and Draw
        /// reads level1 to find the visible solar system.
        /// </summary>
        public Game1 interfaceGame;

        /// <summary>
        /// Created here so that Update can set its visibility on any screen without a null check.
        /// InitGameMenu replaces it with the panel actually placed above the bottom bar.
        /// </summary>
        public InterfaceTechPanel techPanel = new InterfaceTechPanel();

        /// <summary>
        /// HUD button whose text Update sets to the player's tech level. The default instance lets
        /// that loop run on screens built before InitGameMenu, where the text change simply goes
        /// nowhere visible.
        /// </summary>
        private InterfaceButton currentTechLevelNumber = new InterfaceButton();

        /// <summary>
        /// Value half of the game-speed tooltip. Update rewrites it whenever the game's timeFactor
        /// text changes. The default instance keeps that code valid on every screen.
        /// </summary>
        private InterfacePanel gameSpeedMouseOver = new InterfacePanel();
        /// <summary>
        /// The two halves of the campaign pause menu. Update shows confirmButtons and hides
        /// regularButtons when Retreat is released, and does the reverse when Cancel is released.
        /// InitCampaignPauseMenu assigns the real containers.
        /// </summary>
        private InterfacePanel confirmButtons = new InterfacePanel();
        private InterfacePanel regularButtons = new InterfacePanel();
        /// <summary>
        /// Retreat and Cancel buttons of the campaign pause menu. Update reads their pressed state
        /// every frame on the Pause screen, and the default instances keep those reads valid when
        /// the standard or boss-rush layout was built instead.
        /// </summary>
        private InterfaceButton EndMissionButton = new InterfaceButton();
        private InterfaceButton unconfirmButton = new InterfaceButton();

        private InterfaceToggleButton system1Button;
        public InterfaceCampaignSSaving campaignSSavingMenu;
        public InterfaceBattleMenu battleMenu;
        public InterfacePanel switchSystemPauseTimer;
        public UnitsTowerDefensePanel unitsTowerDefensePanel;
        public UnitsFleetPortalPanel unitsFleetPortalPanel;
        public UnitsBaseOptionsPanel unitsBaseOptionsPanel;
        public UnitsPanel unitsPanel;
        public UnitsActionPanel unitsActionPanel;
        public bool battleMenuHidden;
        private bool lastSelectedEmpty;

        /// <summary>
        /// Creates the shared text sprite batch, loads the five sprite fonts into game1, and
        /// rebuilds interfaceGame.textureData from scratch. Fonts and the text batch come from the
        /// content and gM arguments. Every texture entry, however, uses the interfaceContent and
        /// interfaceGraphics fields, and the list lives on interfaceGame. Those three fields must
        /// therefore be set before the call, which Initialize does. Each entry pairs a lookup name
        /// with the loaded Texture2D and a SpriteBatch of its own.
        /// </summary>
        public void InitTextureDataList(Game1 game1, ContentManager content, GraphicsDeviceManager gM)
        {

            // One batch is reserved for all text drawing, separate from the per-texture batches
            // created below.
            game1.textSpriteBatch = new SpriteBatch(gM.GraphicsDevice);



            // Five fonts are loaded in order. Objects in this file choose among them with
            // fontType; the values 1, 2 and 5 appear below, and the rest use whatever default Init
            // sets.
            game1.textSpriteFont = content.Load<SpriteFont>("Fonts\\SpriteFont1");
            game1.textSpriteFont2 = content.Load<SpriteFont>("Fonts\\SpriteFont2");
            game1.textSpriteFont3 = content.Load<SpriteFont>("Fonts\\SpriteFont3");
            game1.textSpriteFont4 = content.Load<SpriteFont>("Fonts\\SpriteFont4");
            game1.textSpriteFont5 = content.Load<SpriteFont>("Fonts\\SpriteFont5");

            // Clearing first means a second call does not leave duplicate names in the list. It
            // also drops any entries other code may have added since the last call.
            interfaceGame.textureData.Clear();

            InterfaceTextureData add = new InterfaceTextureData();

            // Every block below follows the same four steps. The name is the key other code passes
            // to Init and InitButton; at run time it has single backslashes, as in MM\BlankPanel.
            // The asset path literal escapes each backslash twice, so its run-time value has
            // doubled separators, for example T\\IT\\MM\\BlankPanel. Each entry also allocates its
            // own SpriteBatch on the graphics device.
            add = new InterfaceTextureData();
            add.name = "MM\\BlankPanel";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankPanel");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\MenuPanel3";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuPanel3");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\MenuPanel3Dark";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuPanel3Dark");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\MenuPanel3Wide";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuPanel3Wide");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\MenuPanel3ExtraWide";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuPanel3ExtraWide");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\MenuPanel3ExtraWideDark";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuPanel3ExtraWideDark");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);
            
            add = new InterfaceTextureData();
            add.name = "MM\\MenuPanel2";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuPanel2");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);


            add = new InterfaceTextureData();
            add.name = "MM\\MenuMouseOverPanelLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuMouseOverPanelLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\MenuMouseOverPanelRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\MenuMouseOverPanelRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\WhiteBar";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\WhiteBar");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\SolidPanel1";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\SolidPanel1");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\SliderPanel";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\SliderPanel");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            // Arrow, scroll and button textures come in Up/Down pairs, one image per button state.
            // They match the pairs passed to Init and InitButton elsewhere, such as
            // BlankWideButtonDarkUp for the resting look and BlankWideButtonDarkDown for the
            // pressed look.
            add = new InterfaceTextureData();
            add.name = "MM\\UpArrowButtonUp";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\UpArrowButtonUp");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\UpArrowButtonDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\UpArrowButtonDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\DownArrowButtonUp";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\DownArrowButtonUp");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\DownArrowButtonDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\DownArrowButtonDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);
            
            add = new InterfaceTextureData();
            add.name = "MM\\ScrollButtonUp";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\ScrollButtonUp");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\ScrollButtonDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\ScrollButtonDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankButtonUp";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankButtonUp");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankButtonDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankButtonDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankWideButtonUp";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankWideButtonUp");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankWideButtonDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankWideButtonDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankWideButtonDarkUp";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankWideButtonDarkUp");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankWideButtonDarkDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankWideButtonDarkDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankExtraWideButtonUp";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankExtraWideButtonUp");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "MM\\BlankExtraWideButtonDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\MM\\\\BlankExtraWideButtonDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);
            

            // PortraitButtonDown is also the pressed image of the main menu's website button.
            add = new InterfaceTextureData();
            add.name = "UnitP\\PortraitButtonDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\UnitP\\\\PortraitButtonDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "UnitP\\BlankPortrait";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\UnitP\\\\BlankPortrait");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);


            // A single entry for the HexP folder.
            add = new InterfaceTextureData();
            add.name = "HexP\\hexBlankDown";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\HexP\\\\hexBlankDown");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

        
            // Four border sets follow: B1, B2, B3 and B2W. Each has eight pieces: four edges and
            // four corners. The pause menus set usesBorders and borderFolder = "B2" on bordered
            // panels, which names one of these sets. The eight names per set must stay in step
            // across all four folders.
            add = new InterfaceTextureData();
            add.name = "B\\B1\\Top";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\Top");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B1\\Bottom";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\Bottom");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B1\\Left";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\Left");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B1\\Right";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\Right");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B1\\TopLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\TopLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B1\\TopRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\TopRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B1\\BottomLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\BottomLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B1\\BottomRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B1\\\\BottomRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\Top";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\Top");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\Bottom";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\Bottom");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\Left";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\Left");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\Right";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\Right");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\TopLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\TopLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\TopRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\TopRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\BottomLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\BottomLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2\\BottomRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2\\\\BottomRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\Top";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\Top");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\Bottom";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\Bottom");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\Left";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\Left");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\Right";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\Right");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\TopLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\TopLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\TopRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\TopRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\BottomLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\BottomLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B3\\BottomRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B3\\\\BottomRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\Top";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\Top");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\Bottom";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\Bottom");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\Left";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\Left");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\Right";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\Right");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\TopLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\TopLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\TopRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\TopRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\BottomLeft";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\BottomLeft");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);

            add = new InterfaceTextureData();
            add.name = "B\\B2W\\BottomRight";
            add.texture = interfaceContent.Load<Texture2D>("T\\\\IT\\\\B\\\\B2W\\\\BottomRight");
            add.sprite = new SpriteBatch(interfaceGraphics.GraphicsDevice);
            interfaceGame.textureData.Add(add);
        }

        /// <summary>
        /// Prepares the interface for first use and builds the screen for t. The game, graphics
        /// manager and content manager are stored before InitTextureDataList runs, because that
        /// method reads the fields. The controller is created after the textures, so every object
        /// built by the screen builder can receive it. Only t values 0, 1 and 2 build anything
        /// here; any other value leaves interfaceObjects empty until ChangeScreen is called. nC
        /// becomes name, but the main-menu and game builders overwrite it with their own literals.
        /// </summary>
        public void Initialize(Game1 game1, ContentManager content, GraphicsDeviceManager gM, string nC, int t )
        {
            interfaceGame = game1;
            interfaceGraphics = gM;

            interfaceContent = content;

            InitTextureDataList(game1, content, gM);

            interfaceController = new InterfaceController();
            interfaceController.Initialize(interfaceGame);

            name = nC;
            type = t;

            // Preferred sizes are the values requested from the manager, not necessarily the
            // window's current size. They are read only here and then passed to every
            // percent-based Init call, in this screen and in all later ones.
            screenWidth = interfaceGraphics.PreferredBackBufferWidth;
            screenHeight = interfaceGraphics.PreferredBackBufferHeight;
            if (type == 0)
            {
                InitEditorInterface();
            }
            if (type == 1)
            {
                InitMainMenuInterface();
            }
            // Unlike ChangeScreen, where 2 builds the new-profile screen, here 2 builds the
            // in-game HUD.
            if (type == 2)
            {
                InitGameMenu();
            }
        }

        /// <summary>
        /// Rebuilds the current screen in place. The controller is reset, then ChangeScreen deletes
        /// every object and recreates the screen for the same type. screenWidth and screenHeight
        /// are not refreshed here, so a caller that wants the new size must store it in those
        /// public fields before calling. Any state held only by the old objects is lost with them.
        /// </summary>
        public void ResizeInterface()
        {
            interfaceController.ResetController();
            ChangeScreen(type);
        }

        /// <summary>
        /// Builds nothing, so screen type 0 is an empty tree.
        /// </summary>
        public void InitEditorInterface()
        {
        }

        /// <summary>
        /// Starfield layers for the main menu. Every object in these lists is also a root in
        /// interfaceObjects, so the same instance is drawn by the normal tree walk and moved by the
        /// animation loops in Update. DeleteInterface empties interfaceObjects but not these lists,
        /// and InitMainMenuInterface clears each one before refilling it.
        /// </summary>
        public List<InterfaceObject> mainMenuStars = new List<InterfaceObject>();
        public List<InterfaceObject> mainMenuStars2 = new List<InterfaceObject>();
        public List<InterfaceObject> mainMenuClouds = new List<InterfaceObject>();
        public List<InterfaceObject> mainMenuRings = new List<InterfaceObject>();
        public List<InterfaceObject> mainMenuRings2 = new List<InterfaceObject>();
        /// <summary>
        /// Created once per main-menu build, seeded from the game's RandomSeed. Both the initial
        /// placement and every respawn in Update draw from it, so the sequence of star positions
        /// continues across frames.
        /// </summary>
        private System.Random starsRand;

        /// <summary>
        /// Three ship layers held in ip2. Update animates them independently with the shipMovement
        /// vectors below.
        /// </summary>
        private InterfacePanel mainMenuShipL;
        private InterfacePanel mainMenuShipR;
        private InterfacePanel mainMenuShipM;

        /// <summary>
        /// Each shipMovement vector holds the time left on the current drift, per axis. The
        /// matching Dir vector holds the drift's direction and speed factor. Both start at zero, so
        /// the first main-menu Update picks a fresh drift for every axis.
        /// </summary>
        private Color mainMenuShipsColor = Color.White;
        private Vector2 shipMovementL = new Vector2(0, 0);
        private Vector2 shipMovementLDir = new Vector2(0, 0);
        private Vector2 shipMovementR = new Vector2(0, 0);
        private Vector2 shipMovementRDir = new Vector2(0, 0);
        private Vector2 shipMovementM = new Vector2(0, 0);
        private Vector2 shipMovementMDir = new Vector2(0, 0);

        /// <summary>
        /// Builds the title screen from back to front: background, five starfield layers, the ship
        /// container, then the menu column with its buttons and labels. Draw walks interfaceObjects
        /// in list order, so later roots are drawn after earlier ones. Star placement uses
        /// starsRand, which Update keeps drawing on for respawns.
        /// </summary>
        public void InitMainMenuInterface()
        {
            name = "MainMenu";

            InterfacePanel ip1 = new InterfacePanel();
            ip1.Init("MainMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\TitleScreen2", null, interfaceController);
            interfaceObjects.Add(ip1);
    
            // A new generator is made for each build. Whenever RandomSeed returns the same value,
            // the main menu starts with the same starfield layout.
            starsRand = new System.Random(interfaceController.controllerGame.RandomSeed());
            mainMenuStars.Clear();
            // Fifty small stars spread over the whole screen. Next(-50, 50) returns -50 to 49, and
            // scaling by 0.01 gives an offset of -0.5 to 0.49, so 0.5 + offset runs from 0 to
            // 0.99. Width is 0.001 to 0.002 of the screen, and height is the width times the
            // aspect ratio so each star is square in pixels.
            for (int p = 0; p < 50; p += 1)
            {
                float rand = 0.001f + (float)(starsRand.NextDouble() * 0.001f);
                Vector2 offset = new Vector2(0, 0);
                offset.X = starsRand.Next(-50, 50);
                offset.Y = starsRand.Next(-50, 50);
                offset *= 0.01f;
                InterfacePanel tempStar = new InterfacePanel();
                tempStar.Init("MainMenu", "tempStar", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5 + offset.X, 0.5 + offset.Y, rand, rand * ((float)screenWidth / (float)screenHeight), "MM\\StarfieldStar", null, interfaceController);
                mainMenuStars.Add(tempStar);
                interfaceObjects.Add(tempStar);
            }
            mainMenuStars2.Clear();
            // A second layer of 75 stars, placed the same way. Update moves this layer at 0.75
            // times the speed of the first layer and fades it in faster.
            for (int p = 0; p < 75; p += 1)
            {
                float rand = 0.001f + (float)(starsRand.NextDouble() * 0.001f);
                Vector2 offset = new Vector2(0, 0);
                offset.X = starsRand.Next(-50, 50);
                offset.Y = starsRand.Next(-50, 50);
                offset *= 0.01f;
                InterfacePanel tempStar = new InterfacePanel();
                tempStar.Init("MainMenu", "tempStar", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5 + offset.X, 0.5 + offset.Y, rand, rand * ((float)screenWidth / (float)screenHeight), "MM\\StarfieldStar", null, interfaceController);
                mainMenuStars2.Add(tempStar);
                interfaceObjects.Add(tempStar);
            }
            mainMenuClouds.Clear();
            // Twenty-five cloud sprites, ten times the size of the stars (0.01 to 0.02 wide).
            // Alpha starts at the distance from the screen centre to the sprite's percentOffset. A
            // cloud placed at (0.8, 0.9) starts at sqrt(0.09 + 0.16) = 0.5, while one near the
            // centre starts almost invisible.
            for (int p = 0; p < 25; p += 1)
            {
                float rand = 0.01f + (float)(starsRand.NextDouble() * 0.01f);
                Vector2 offset = new Vector2(0, 0);
                offset.X = starsRand.Next(-50, 50);
                offset.Y = starsRand.Next(-50, 50);
                offset *= 0.01f;
                InterfacePanel tempStar = new InterfacePanel();
                tempStar.Init("MainMenu", "tempStar", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5 + offset.X, 0.5 + offset.Y, rand, rand * ((float)screenWidth / (float)screenHeight), "MM\\StarfieldClouds", null, interfaceController);
                tempStar.alpha = (new Vector2(0.5f, 0.5f) - tempStar.percentOffset).Length();
                mainMenuClouds.Add(tempStar);
                interfaceObjects.Add(tempStar);
            }
             mainMenuRings.Clear();
            // Twenty rings of increasing size. rand = p² / 400 × 8, so p = 0 gives 0, p = 10 gives
            // 2.0 and p = 19 gives about 7.22 screen widths. Subtracting half the size from 0.5 on
            // each axis centres every ring on the screen. The 0.0001 scale keeps the random jitter
            // to at most 0.005.
            for (int p = 0; p < 20; p += 1)
            {
                float rand = (p * p) / (20 * 20.0f) * 8;
                Vector2 offset = new Vector2(0, 0);
                offset.X = starsRand.Next(-50, 50);
                offset.Y = starsRand.Next(-50, 50);
                offset *= 0.0001f;
                InterfacePanel tempStar = new InterfacePanel();
                tempStar.Init("MainMenu", "tempStar", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5 + offset.X - rand * 0.5f, 0.5 + offset.Y - rand * ((float)screenWidth / (float)screenHeight) * 0.5f, rand, rand * ((float)screenWidth / (float)screenHeight), "MM\\StarfieldRing", null, interfaceController);
                tempStar.alpha = 0.05f;
                mainMenuRings.Add(tempStar);
                interfaceObjects.Add(tempStar);
            }
            mainMenuRings2.Clear();
            // Ten fainter rings use the same size formula but only the first ten p values, so the
            // largest is 81 / 400 × 8 = 1.62 wide. Their alpha starts at 0.01.
            for (int p = 0; p < 10; p += 1)
            {
                float rand = (p * p) / (20 * 20.0f) * 8;
                Vector2 offset = new Vector2(0, 0);
                offset.X = starsRand.Next(-50, 50);
                offset.Y = starsRand.Next(-50, 50);
                offset *= 0.0001f;
                InterfacePanel tempStar = new InterfacePanel();
                tempStar.Init("MainMenu", "tempStar", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5 + offset.X - rand * 0.5f, 0.5 + offset.Y - rand * ((float)screenWidth / (float)screenHeight) * 0.5f, rand, rand * ((float)screenWidth / (float)screenHeight), "MM\\StarfieldRing", null, interfaceController);
                tempStar.alpha = 0.01f;
                mainMenuRings2.Add(tempStar);
                interfaceObjects.Add(tempStar);
            }


            InterfacePanel ip2 = new InterfacePanel();
            // Container for the three ship layers, set 0.025 down from the top. The ships start at
            // zero offset inside it, and Update keeps each one within a band a few thousandths
            // wide.
            ip2.Init("MainMenu", "mainMenuShipsContainer", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.025, 1.0, 1.0, "MM\\BlankPanel", null, interfaceController);

            // One light-grey tint is shared by all three ship layers.
            mainMenuShipsColor = new Color(200, 200, 200);
            mainMenuShipL = new InterfacePanel();
            mainMenuShipL.Init("MainMenu", "mainMenuShipL", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.00, 1.0, 1.0, "MM\\TitleScreenShipsL", ip2, interfaceController);
            mainMenuShipL.objectColor = mainMenuShipsColor;
            ip2.interfaceObjects.Add(mainMenuShipL);
            mainMenuShipR = new InterfacePanel();
            mainMenuShipR.Init("MainMenu", "mainMenuShipR", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.00, 1.0, 1.0, "MM\\TitleScreenShipsR", ip2, interfaceController);
            mainMenuShipR.objectColor = mainMenuShipsColor;
            ip2.interfaceObjects.Add(mainMenuShipR);
            mainMenuShipM = new InterfacePanel();
            mainMenuShipM.Init("MainMenu", "mainMenuShipM", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.00, 1.0, 1.0, "MM\\TitleScreenShipsM", ip2, interfaceController);
            mainMenuShipM.objectColor = mainMenuShipsColor;
            ip2.interfaceObjects.Add(mainMenuShipM);

            interfaceObjects.Add(ip2);


            // Holds the whole menu column. Its children get ip1 or whiteBarPanel as the parent
            // argument to Init but are stored in backPanel's own list. The parent passed to Init
            // and the list that owns an object are separate choices throughout this file.
            InterfacePanel backPanel = new InterfacePanel();
            backPanel.Init("MainMenu", "OptionsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", ip1, interfaceController);

            InterfacePanel whiteBarLeft = new InterfacePanel();
            // Dark red translucent strip behind the button column, spanning x 0 to 0.22 and y 0.1
            // to 0.87.
            whiteBarLeft.Init("MainMenu", "OptionsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.1, 0.22, 0.77, "MM\\WhiteBar", ip1, interfaceController);
            whiteBarLeft.objectColor = new Color(0.2f, 0.01f, 0.01f); 
            whiteBarLeft.alpha = 0.4f;
            backPanel.interfaceObjects.Add(whiteBarLeft);

            InterfacePanel title = new InterfacePanel();
            // Title artwork across the right 60% of the top, from y 0 to 0.3.
            title.Init("MainMenu", "menuPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4, -0.0, 0.6, 0.3, "MM\\TitleText", ip1, interfaceController);
            backPanel.interfaceObjects.Add(title);

            InterfacePanel mainMenuPanel = new InterfacePanel();
            mainMenuPanel.Init("MainMenu", "OptionsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.09, 0.235, 0.82, "MM\\TitleMenu", ip1, interfaceController);
            backPanel.interfaceObjects.Add(mainMenuPanel);

            InterfacePanel whiteBarPanel = new InterfacePanel();
            // Blank panel from x 0.0125 to 0.2225 and y 0.1 to 0.9. It is used only as the parent
            // for the seven menu buttons, so their 0.1 x offset and 0.8 width are taken against
            // it.
            whiteBarPanel.Init("MainMenu", "OptionsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0125, 0.1, 0.21, 0.8, "MM\\BlankPanel", ip1, interfaceController);
            backPanel.interfaceObjects.Add(whiteBarPanel);

            // Buttons are stacked by count: y = 0.04 + count × 0.1366. This gives 0.04, 0.1766,
            // 0.3132, 0.4498, 0.5864, 0.7230 and 0.8596 for the seven buttons. Each is 0.1 high,
            // so the last ends at 0.9596. Adding a button means lowering dist to keep it inside
            // whiteBarPanel.
            int count = 0;
            
            float dist = 0.1366f;
            float posYStart = 0.04f;
            
            InterfaceButton tutorialMenuButton = new InterfaceButton();
            // The first Init argument is the screen name. The second is the object's own name,
            // which setVisible and Update's loading-screen search compare against. InitButton then
            // supplies the pressed texture. fullscreen is assigned twice with the same value,
            // which has no extra effect.
            tutorialMenuButton.Init("MainMenu", "Tutorial", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, posYStart + count * dist, 0.8, 0.1, "MM\\BlankWideButtonDarkUp", whiteBarPanel, interfaceController);
            tutorialMenuButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            tutorialMenuButton.fullscreen = false;
            tutorialMenuButton.visible = true;
            tutorialMenuButton.fullscreen = false;
            tutorialMenuButton.hasText = true;
            // Scales the default size Init gave the button, so all seven labels stay the same size
            // relative to that default.
            tutorialMenuButton.fontSize *= 1.66f;
            tutorialMenuButton.textCentered = true;
            tutorialMenuButton.textCenteredVert = true;
            tutorialMenuButton.objectText = "Tutorial";
            backPanel.interfaceObjects.Add(tutorialMenuButton);
            count += 1;

            InterfaceButton campaignMenuButton = new InterfaceButton();
            campaignMenuButton.Init("MainMenu", "Campaign", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, posYStart + count * dist, 0.8, 0.1, "MM\\BlankWideButtonDarkUp", whiteBarPanel, interfaceController);
            campaignMenuButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            campaignMenuButton.fullscreen = false;
            campaignMenuButton.visible = true;
            campaignMenuButton.fullscreen = false;
            campaignMenuButton.hasText = true;
            campaignMenuButton.fontSize *= 1.66f;
            campaignMenuButton.textCentered = true;
            campaignMenuButton.textCenteredVert = true;
            campaignMenuButton.objectText = "Campaign";
            backPanel.interfaceObjects.Add(campaignMenuButton);
            count += 1;

            InterfaceButton skirmishMenuButton = new InterfaceButton();
            skirmishMenuButton.Init("MainMenu", "Skirmish", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, posYStart + count * dist, 0.8, 0.1, "MM\\BlankWideButtonDarkUp", whiteBarPanel, interfaceController);
            skirmishMenuButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            skirmishMenuButton.fullscreen = false;
            skirmishMenuButton.visible = true;
            skirmishMenuButton.fullscreen = false;
            skirmishMenuButton.hasText = true;
            skirmishMenuButton.fontSize *= 1.66f;
            skirmishMenuButton.textCentered = true;
            skirmishMenuButton.textCenteredVert = true;
            skirmishMenuButton.objectText = "Skirmish";
            backPanel.interfaceObjects.Add(skirmishMenuButton);
            count += 1;
            
            InterfaceButton arcadeMenuButton = new InterfaceButton();
            arcadeMenuButton.Init("MainMenu", "Arcade", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, posYStart + count * dist, 0.8, 0.1, "MM\\BlankWideButtonDarkUp", whiteBarPanel, interfaceController);
            arcadeMenuButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            arcadeMenuButton.fullscreen = false;
            arcadeMenuButton.visible = true;
            arcadeMenuButton.fullscreen = false;
            arcadeMenuButton.hasText = true;
            arcadeMenuButton.fontSize *= 1.66f;
            arcadeMenuButton.textCentered = true;
            arcadeMenuButton.textCenteredVert = true;
            arcadeMenuButton.objectText = "Arcade";
            backPanel.interfaceObjects.Add(arcadeMenuButton);
            count += 1;

            InterfaceButton loadMenuButton = new InterfaceButton();
            loadMenuButton.Init("MainMenu", "LoadGame", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, posYStart + count * dist, 0.8, 0.1, "MM\\BlankWideButtonDarkUp", whiteBarPanel, interfaceController);
            loadMenuButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            loadMenuButton.fullscreen = false;
            loadMenuButton.visible = true;
            loadMenuButton.fullscreen = false;
            loadMenuButton.hasText = true;
            loadMenuButton.fontSize *= 1.66f;
            loadMenuButton.textCentered = true;
            loadMenuButton.textCenteredVert = true;
            loadMenuButton.objectText = "Load";
            backPanel.interfaceObjects.Add(loadMenuButton);
            count += 1;

            InterfaceButton optionsMenuButton = new InterfaceButton();
            optionsMenuButton.Init("MainMenu", "Options", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, posYStart + count * dist, 0.8, 0.1, "MM\\BlankWideButtonDarkUp", whiteBarPanel, interfaceController);
            optionsMenuButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            optionsMenuButton.fullscreen = false;
            optionsMenuButton.visible = true;
            optionsMenuButton.fullscreen = false;
            optionsMenuButton.hasText = true;
            optionsMenuButton.fontSize *= 1.66f;
            optionsMenuButton.textCentered = true;
            optionsMenuButton.textCenteredVert = true;
            optionsMenuButton.objectText = "Options";
            backPanel.interfaceObjects.Add(optionsMenuButton);
            count += 1;

            InterfaceButton quitMenuButton = new InterfaceButton();
            quitMenuButton.Init("MainMenu", "Quit", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, posYStart + count * dist, 0.8, 0.1, "MM\\BlankWideButtonDarkUp", whiteBarPanel, interfaceController);
            quitMenuButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            quitMenuButton.fullscreen = false;
            quitMenuButton.visible = true;
            quitMenuButton.fullscreen = false;
            quitMenuButton.hasText = true;
            quitMenuButton.fontSize *= 1.66f;
            quitMenuButton.textCentered = true;
            quitMenuButton.textCenteredVert = true;
            quitMenuButton.objectText = "Exit";
            backPanel.interfaceObjects.Add(quitMenuButton);

            // Either branch adds one small grey label named "updateNumber" at y 0.65. In the
            // non-demo build it carries a version label and is centred. The demo label sits
            // further right at x 0.77, is left-aligned, uses a slightly larger size factor (0.80
            // against 0.75) and reads "Demo".
            if (!interfaceController.controllerGame.isDemo)
            {
                InterfacePanel dlcText = new InterfacePanel();
                dlcText.Init("MainMenu", "updateNumber", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.65, 0.65, 0.25, 0.10, "MM\\BlankPanel", backPanel, interfaceController);
                dlcText.fullscreen = false;
                dlcText.visible = true;
                dlcText.fullscreen = false;
                dlcText.hasText = true;
                dlcText.fontType = 5;
                dlcText.fontSize *= 0.75f;
                // The text colour has alpha 127 in its own fourth component, and the panel alpha
                // is 0.5 as well.
                dlcText.textColor = new Color(127, 127, 127, 127);
                dlcText.textCentered = true;
                dlcText.textCenteredVert = true;
                dlcText.objectText = "Version 1.1";
                dlcText.alpha = 0.50f;
                backPanel.interfaceObjects.Add(dlcText);
            } else
            {
                InterfacePanel dlcText = new InterfacePanel();
                dlcText.Init("MainMenu", "updateNumber", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.77, 0.65, 0.25, 0.10, "MM\\BlankPanel", backPanel, interfaceController);
                dlcText.fullscreen = false;
                dlcText.visible = true;
                dlcText.fullscreen = false;
                dlcText.hasText = true;
                dlcText.fontType = 5;
                dlcText.fontSize *= 0.80f;
                dlcText.textColor = new Color(127, 127, 127, 127);
                dlcText.textCentered =  false;
                dlcText.textCenteredVert = true;
                dlcText.objectText = "Demo";
                dlcText.alpha = 0.50f;
                backPanel.interfaceObjects.Add(dlcText);
            }

              //VisitWebsite
            InterfaceButton visitWebsiteButton = new InterfaceButton();
            // x = (1.0 - 0.24) × 0.0 + 0.7525, which is 0.7525. This button and
            // visitWebsiteButton2 share the same rectangle, 0.15 wide and 0.20 high from y 0.7366.
            // The button carries the large two-line caption and the portrait pressed image.
            visitWebsiteButton.Init("MainMenu", "VisitWebsite", interfaceContent, interfaceGraphics, screenWidth, screenHeight, (1.0 - 0.24) * 0.0 + 0.7525, 0.7366, 0.15, 0.20, "MM\\BlankPanel", backPanel, interfaceController);
            visitWebsiteButton.InitButton("UnitP\\PortraitButtonDown", interfaceContent);
            visitWebsiteButton.fullscreen = false;
            visitWebsiteButton.visible = true;
            visitWebsiteButton.fullscreen = false;
            visitWebsiteButton.hasText = true;
            visitWebsiteButton.fontSize *= 1.50f;
            visitWebsiteButton.textColor = new Color(110, 100, 10, 33);
            visitWebsiteButton.textCentered = true;
            visitWebsiteButton.textCenteredVert = true;
            visitWebsiteButton.objectText = "Visit game\n  website\n";
            visitWebsiteButton.alpha = 0.50f;
            backPanel.interfaceObjects.Add(visitWebsiteButton);

            InterfacePanel visitWebsiteButton2 = new InterfacePanel();
            // Panel laid over the same rectangle as the button above. Its four leading newlines
            // push its smaller, font-2 line below the button's caption.
            visitWebsiteButton2.Init("MainMenu", "visitWebsite2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, (1.0 - 0.24) * 0.0 + 0.7525, 0.7366, 0.15, 0.20, "MM\\BlankPanel", backPanel, interfaceController);
            visitWebsiteButton2.fullscreen = false;
            visitWebsiteButton2.visible = true;
            visitWebsiteButton2.fullscreen = false;
            visitWebsiteButton2.hasText = true;
            visitWebsiteButton2.fontSize *= 0.825f;
            visitWebsiteButton2.fontType = 2;
            visitWebsiteButton2.textColor = new Color(110, 100, 40, 33);
            visitWebsiteButton2.textCentered = true;
            visitWebsiteButton2.textCenteredVert = true;
            visitWebsiteButton2.objectText = "\n\n\n\nwww.gamestudio.example";
            visitWebsiteButton2.alpha = 0.50f;
            backPanel.interfaceObjects.Add(visitWebsiteButton2);

            // backPanel is added after the starfield and ships, so it is the last root of the
            // screen.
            interfaceObjects.Add(backPanel);
        }

        
       

        /// <summary>
        /// The single-panel screens below share one pattern. Each sets name, creates one
        /// full-screen panel class that builds its own contents, keeps it in a public field for
        /// outside code, and adds it as the only root.
        /// </summary>
        public void InitChooseCampaign()
        {
            name = "ChooseCampaign";
            InterfaceChooseCampaign ip1 = new InterfaceChooseCampaign();
            ip1.Init("ChooseCampaign", "CampaignMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\CampaignBackground", null, interfaceController);
            ip1.visible = true;
            chooseCampaignPanel = ip1;
            interfaceObjects.Add(ip1);
        }

        /// <summary>
        /// Set by InitChooseCampaign. Like the other panel fields nearby, it still points at the
        /// last panel built after the screen changes.
        /// </summary>
        public InterfaceChooseCampaign chooseCampaignPanel;

        public void InitCampaign()
        {
            name = "Campaign";
            InterfaceCampaignPanel ip1 = new InterfaceCampaignPanel();
            ip1.Init("InitCampaign", "CampaignMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SkirmishBackground", null, interfaceController);
            ip1.visible = true;
            campaignPanel = ip1;
            interfaceObjects.Add(ip1);
        }

        public InterfaceCampaignPanel campaignPanel;

        /// <summary>
        /// Builds the campaign setup panel on a blank background. ChangeScreen 11 sets
        /// campaignData.zoneType around this call.
        /// </summary>
        public void InitNewCampaignU()
        {
            name = "NewCampaign";
            InterfaceCampaignSetupU ip1 = new InterfaceCampaignSetupU();
            ip1.Init("NewCampaign", "CampaignSetupU", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", null, interfaceController);
            ip1.visible = true;
            campaignSetupU = ip1;
            interfaceObjects.Add(ip1);
        }

        public InterfaceCampaignSetupU campaignSetupU;

        /// <summary>
        /// Filled by InitRogueFleet, which ChangeScreen reaches for both type 19 and type 12. Only
        /// type 19 creates new campaign data first.
        /// </summary>
        public InterfaceRogueFleet rogueFleetPanel;

        public void InitRogueFleet()
        {
            name = "RogueFleet";
            InterfaceRogueFleet ip1 = new InterfaceRogueFleet();
            ip1.Init("RogueFleet", "RogueFleet", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\CampaignBackground", null, interfaceController);
            ip1.visible = true;
            rogueFleetPanel = ip1;
            interfaceObjects.Add(ip1);
        }

        /// <summary>
        /// Builds the same panel class as InitCampaign and stores it in the same campaignPanel
        /// field. The differences are the screen name and the first Init argument, "InitTutorial",
        /// which the panel receives.
        /// </summary>
        public void InitLoadCampaign()
        {
            name = "LoadCampaign";
            InterfaceCampaignPanel ip1 = new InterfaceCampaignPanel();
            ip1.Init("InitTutorial", "CampaignMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SkirmishBackground", null, interfaceController);
            ip1.visible = true;
            campaignPanel = ip1;
            interfaceObjects.Add(ip1);
        }

        public InterfaceTutorialPanel tutorialPanel;

        /// <summary>
        /// ChangeScreen 13 leads here. The tutorial panel class builds its own contents on the
        /// tutorial background.
        /// </summary>
        public void InitTutorial()
        {
            name = "InitTutorial";
            InterfaceTutorialPanel ip1 = new InterfaceTutorialPanel();
            ip1.Init("InitTutorial", "TutorialMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\TutorialBackground", null, interfaceController);
            ip1.visible = true;
            tutorialPanel = ip1;
            interfaceObjects.Add(ip1);
        }
        /// <summary>
        /// Builds a tutorial picker by hand: a left column of five tutorial buttons and a right
        /// area where each button's description panel appears. Every description is created hidden
        /// and stored as the button's mouseOverInfo. Revealing it on hover is left to
        /// InterfaceUnitButton.
        /// </summary>
        public void InitTutorial2()
        {
            name = "InitTutorial";
            InterfacePanel ip1 = new InterfacePanel();
            ip1.Init("InitTutorial", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SpaceMenuBackground1", null, interfaceController);
            interfaceObjects.Add(ip1);

            InterfacePanel bgFill = new InterfacePanel();
            // Slightly larger than the screen: x from -0.05 to 1.05 and y from -0.05 to 1.0. It is
            // added to the root list last, after ip1.
            bgFill.Init("InitTutorial", "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.05, -0.05, 1.10, 1.05, "MM\\ProductionPanel3Clear", null, interfaceController);

            InterfacePanel backPanel = new InterfacePanel();
            // Main framed area, x 0.075 to 0.922 and y 0.1466 to 0.9566. It is initialised against
            // bgFill but stored in ip1's list at the end.
            backPanel.Init("InitTutorial", "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.1466, 0.847, 0.81, "MM\\MenuPanelFullScreen1", bgFill, interfaceController);

            // Three panels on the left: a full-height backing (0.45 wide), a header strip 0.1
            // high, and a footer from 0.85 that holds the Back button.
            InterfacePanel levelSelectMenu = new InterfacePanel();
            levelSelectMenu.Init("Campaign", "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.45, 1.0, "MM\\MenuPanel3Medium", backPanel, interfaceController);
            backPanel.interfaceObjects.Add(levelSelectMenu);
            
            levelSelectMenu = new InterfacePanel();
            levelSelectMenu.Init("Campaign", "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.45, 0.1, "MM\\MenuPanel3", backPanel, interfaceController);
            backPanel.interfaceObjects.Add(levelSelectMenu);

            levelSelectMenu = new InterfacePanel();
            levelSelectMenu.Init("Campaign", "backPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.85, 0.45, 0.15, "MM\\MenuPanel3", backPanel, interfaceController);
            backPanel.interfaceObjects.Add(levelSelectMenu);

            InterfaceButton button4 = new InterfaceButton();
            // Named BackToMain like the other back buttons in this file. It sits in the footer at
            // y 0.8875.
            button4.Init("InitTutorial", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.025, 0.8875, 0.1, 0.075, "MM\\BlankWideButtonDarkUp", backPanel, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button4.fullscreen = false;
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Back";
            backPanel.interfaceObjects.Add(button4);

            // Right area, x 0.45 to 1.0. Every tutorial description is initialised with this as
            // its parent, although each description is stored in levelSelectMenu3's list.
            InterfacePanel levelSelectMenu2 = new InterfacePanel();
            levelSelectMenu2.Init("Campaign", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.45, 0.0, 0.55, 1.0, "MM\\MenuPanel3Medium", backPanel, interfaceController);
            backPanel.interfaceObjects.Add(levelSelectMenu2);

            InterfacePanel levelSelectMenu3 = new InterfacePanel();
            levelSelectMenu3.Init("Campaign", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.1, 0.45, 0.75, "MM\\MenuPanel3", backPanel, interfaceController);

            // button3 and panel are reused for all five entries. Each entry is fully built and
            // added before the variables are reassigned, so no object is shared between entries.
            InterfaceUnitButton button3 = new InterfaceUnitButton();
            InterfacePanel panel = new InterfacePanel();
            button3 = new InterfaceUnitButton();
            // Buttons sit at y 0.10, 0.30, 0.50, 0.70 and 0.90 inside levelSelectMenu3, each 0.1
            // high, so the last one reaches that panel's bottom edge.
            button3.Init("InitTutorial", "Tutorial1", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.10, 0.4, 0.1, "MM\\BlankWideButtonDarkUp", levelSelectMenu3, interfaceController);
            button3.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button3.visible = true;
            button3.fullscreen = false;
            button3.hasText = true;
            button3.fontSize *= 1.66f;
            button3.textCentered = true;
            button3.textCenteredVert = true;
            button3.objectText = "Tutorial 1";
            // Each description is a hidden container filling the right area, holding three text
            // panels: a title at y 0.05 (size 2.0), a subtitle at 0.125 (size 1.5) and an
            // objective block from 0.3 that is not centred.
            button3.mouseOverInfo = new InterfacePanel();
            button3.mouseOverInfo.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel4Corners", levelSelectMenu2, interfaceController);
            button3.mouseOverInfo.visible = false;
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 2.0f;
            panel.objectText = "Tutorial 1";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.5f;
            panel.objectText = "Movement and Combat";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.3, 0.8, 0.7, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.2f;
            panel.objectText = "Mission Objective:\n\n       Learn the basics of unit movement and combat.";
            panel.textCentered = false;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            // The description is added to the list before its button, so the button comes after it
            // in list order.
            levelSelectMenu3.interfaceObjects.Add(button3.mouseOverInfo);
            levelSelectMenu3.interfaceObjects.Add(button3);

            button3 = new InterfaceUnitButton();
            button3.Init("InitTutorial", "Tutorial2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.30, 0.4, 0.1, "MM\\BlankWideButtonDarkUp", levelSelectMenu3, interfaceController);
            button3.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button3.visible = true;
            button3.fullscreen = false;
            button3.hasText = true;
            button3.fontSize *= 1.66f;
            button3.textCentered = true;
            button3.textCenteredVert = true;
            button3.objectText = "Tutorial 2";
            button3.mouseOverInfo = new InterfacePanel();
            button3.mouseOverInfo.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel4Corners", levelSelectMenu2, interfaceController);
            button3.mouseOverInfo.visible = false;
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 2.0f;
            panel.objectText = "Tutorial 2";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.5f;
            panel.objectText = "Base Building and Resource Collection";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.3, 0.8, 0.7, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.2f;
            panel.objectText = "Mission Objective:\n\n       Learn the basics of base building and resource collection.";
            panel.textCentered = false;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            levelSelectMenu3.interfaceObjects.Add(button3.mouseOverInfo);
            levelSelectMenu3.interfaceObjects.Add(button3);

            button3 = new InterfaceUnitButton();
            button3.Init("InitTutorial", "Tutorial3", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.50, 0.4, 0.1, "MM\\BlankWideButtonDarkUp", levelSelectMenu3, interfaceController);
            button3.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button3.visible = true;
            button3.fullscreen = false;
            button3.hasText = true;
            button3.fontSize *= 1.66f;
            button3.textCentered = true;
            button3.textCenteredVert = true;
            button3.objectText = "Tutorial 3";
            button3.mouseOverInfo = new InterfacePanel();
            button3.mouseOverInfo.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel4Corners", levelSelectMenu2, interfaceController);
            button3.mouseOverInfo.visible = false;
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 2.0f;
            panel.objectText = "Tutorial 3";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.5f;
            panel.objectText = "Advanced Combat";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.3, 0.8, 0.7, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.2f;
            panel.objectText = "Mission Objective:\n\n       Learn about advanced combat tactics.";
            panel.textCentered = false;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            levelSelectMenu3.interfaceObjects.Add(button3.mouseOverInfo);
            levelSelectMenu3.interfaceObjects.Add(button3);

            button3 = new InterfaceUnitButton();
            button3.Init("InitTutorial", "Tutorial4", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.70, 0.4, 0.1, "MM\\BlankWideButtonDarkUp", levelSelectMenu3, interfaceController);
            button3.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button3.visible = true;
            button3.fullscreen = false;
            button3.hasText = true;
            button3.fontSize *= 1.66f;
            button3.textCentered = true;
            button3.textCenteredVert = true;
            button3.objectText = "Tutorial 4";
            button3.mouseOverInfo = new InterfacePanel();
            button3.mouseOverInfo.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel4Corners", levelSelectMenu2, interfaceController);
            button3.mouseOverInfo.visible = false;
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 2.0f;
            panel.objectText = "Tutorial 4";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.5f;
            panel.objectText = "Advanced Combat";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.3, 0.8, 0.7, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.2f;
            panel.objectText = "Mission Objective:\n\n       Learn about advanced combat tactics.";
            panel.textCentered = false;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            levelSelectMenu3.interfaceObjects.Add(button3.mouseOverInfo);
            levelSelectMenu3.interfaceObjects.Add(button3);

            button3 = new InterfaceUnitButton();
            button3.Init("InitTutorial", "Tutorial5", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.90, 0.4, 0.1, "MM\\BlankWideButtonDarkUp", levelSelectMenu3, interfaceController);
            button3.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button3.visible = true;
            button3.fullscreen = false;
            button3.hasText = true;
            button3.fontSize *= 1.66f;
            button3.textCentered = true;
            button3.textCenteredVert = true;
            button3.objectText = "Tutorial 5";
            button3.mouseOverInfo = new InterfacePanel();
            button3.mouseOverInfo.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel4Corners", levelSelectMenu2, interfaceController);
            button3.mouseOverInfo.visible = false;
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 2.0f;
            panel.objectText = "Tutorial 5";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.5f;
            panel.objectText = "Test";
            panel.textCentered = true;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            panel = new InterfacePanel();
            panel.Init("InitTutorial", "Tutorial1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.3, 0.8, 0.7, "MM\\BlankPanel", button3.mouseOverInfo, interfaceController);
            panel.visible = true;
            panel.hasText = true;
            panel.fontSize = 1.2f;
            panel.objectText = "Mission Objective:\n\n       Learn about advanced combat tactics.";
            panel.textCentered = false;
            button3.mouseOverInfo.interfaceObjects.Add(panel);
            levelSelectMenu3.interfaceObjects.Add(button3.mouseOverInfo);
            levelSelectMenu3.interfaceObjects.Add(button3);

            // levelSelectMenu3 with its buttons and descriptions is attached last, after the right
            // area.
            backPanel.interfaceObjects.Add(levelSelectMenu3);

            ip1.interfaceObjects.Add(backPanel);

            interfaceObjects.Add(bgFill);
        }

        /// <summary>
        /// Only a background, an inner panel and a Back button named BackToMain.
        /// </summary>
        public void InitFederationCampaign()
        {
            name = "InitFederationCampaign";
            InterfacePanel ip1 = new InterfacePanel();
            ip1.Init("InitFederationCampaign", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SpaceMenuBackground1", null, interfaceController);
            interfaceObjects.Add(ip1);

            InterfacePanel background = new InterfacePanel();
            // Inner panel inset 0.025 from each screen edge. The Back button in its bottom-left
            // corner is the only child.
            background.Init("InitFederationCampaign", "DungeonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.025, 0.025, 0.95, 0.95, "MM\\MenuPanel2", ip1, interfaceController);

            InterfaceButton button4 = new InterfaceButton();
            button4.Init("InitFederationCampaign", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.025, 0.875, 0.2, 0.1, "MM\\BlankWideButtonUp", background, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Back";
            background.interfaceObjects.Add(button4);

            ip1.interfaceObjects.Add(background);
        }

        /// <summary>
        /// Builds three mission buttons across the top of a left panel, at x 0.1, 0.35 and 0.6.
        /// Each has a hidden description container parented to the right panel button3. The right
        /// panel is added to background before the left one, and the Back button last.
        /// </summary>
        public void InitEmpireCampaign()
        {
            name = "InitEmpireCampaign";
            InterfacePanel ip1 = new InterfacePanel();
            ip1.Init("InitEmpireCampaign", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SpaceMenuBackground1", null, interfaceController);
            interfaceObjects.Add(ip1);

            InterfacePanel background = new InterfacePanel();
            background.Init("InitEmpireCampaign", "DungeonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.025, 0.025, 0.95, 0.95, "MM\\MenuPanel2", ip1, interfaceController);
            
            // Despite the variable name, this is a plain panel on the right (x 0.55, 0.40 wide).
            // It serves as the parent for every mission description.
            InterfacePanel button3 = new InterfacePanel();
            button3.Init("Campaign", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.55, 0.05, 0.40, 0.75, "MM\\MenuPanel2", background, interfaceController);
            background.interfaceObjects.Add(button3);

            InterfacePanel button3b = new InterfacePanel();
            button3b.Init("Campaign", "levelSelectMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, 0.05, 0.45, 0.75, "MM\\MenuPanel2", background, interfaceController);
            // button3c and panelb are reused for each mission in the same way as in InitTutorial2,
            // with each mission finished before the next starts.
            InterfaceUnitButton button3c = new InterfaceUnitButton();
            InterfacePanel panelb = new InterfacePanel();

            button3c = new InterfaceUnitButton();
            button3c.Init("InitEmpireCampaign", "Mission1", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.075, 0.2, 0.1, "MM\\BlankWideButtonUp", button3b, interfaceController);
            button3c.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            button3c.visible = true;
            button3c.fullscreen = false;
            button3c.hasText = true;
            button3c.fontSize *= 1.66f;
            button3c.textCentered = true;
            button3c.textCenteredVert = true;
            button3c.objectText = "Back";
            button3c.mouseOverInfo = new InterfacePanel();
            // The description fills the right panel. Its title, subtitle and text blocks are
            // stacked at y 0.05, 0.125 and 0.3, and missions 2 and 3 add a fourth block at 0.5.
            button3c.mouseOverInfo.Init("InitEmpireCampaign", "Empire1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel2", button3, interfaceController);
            button3c.mouseOverInfo.visible = false;
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\MenuPanel2", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 1.25f;
            panelb.objectText = "Empire Mission 1";
            panelb.textCentered = true;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 1.1f;
            panelb.objectText = "Ambush";
            panelb.textCentered = true;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire1MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.3, 0.8, 0.7, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 0.9f;
            panelb.objectText = "Mission Objective:\n\n       Guide the fleet safely through the asteroid field.";
            panelb.textCentered = false;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            button3b.interfaceObjects.Add(button3c.mouseOverInfo);
            button3b.interfaceObjects.Add(button3c);



            button3c = new InterfaceUnitButton();
            button3c.Init("InitEmpireCampaign", "Mission2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.35, 0.075, 0.2, 0.1, "MM\\BlankWideButtonUp", button3b, interfaceController);
            button3c.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            button3c.visible = true;
            button3c.fullscreen = false;
            button3c.hasText = true;
            button3c.fontSize *= 1.66f;
            button3c.textCentered = true;
            button3c.textCenteredVert = true;
            button3c.objectText = "Back";
            button3c.mouseOverInfo = new InterfacePanel();
            button3c.mouseOverInfo.Init("InitEmpireCampaign", "Empire2MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel2", button3, interfaceController);
            button3c.mouseOverInfo.visible = false;
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire2MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\MenuPanel2", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 1.25f;
            panelb.objectText = "Empire Mission 2";
            panelb.textCentered = true;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire2MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 1.1f;
            panelb.objectText = "Foothold";
            panelb.textCentered = true;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire2MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.30, 0.8, 0.7, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 0.9f;
            panelb.objectText = "Overview::\n\n   The derelict mining base on outskirts of the __ System has \n   the potential to be our gateway to the system. Find the base \n   and resume mining operations.";
            panelb.textCentered = false;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire2MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.50, 0.8, 0.7, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 0.9f;
            panelb.objectText = "Mission Objective:\n\n       1) Find the lost outpost.\n       2) Resume mining operations.";
            panelb.textCentered = false;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            button3b.interfaceObjects.Add(button3c.mouseOverInfo);
            button3b.interfaceObjects.Add(button3c);



            button3c = new InterfaceUnitButton();
            button3c.Init("InitEmpireCampaign", "Mission3", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.6, 0.075, 0.2, 0.1, "MM\\BlankWideButtonUp", button3b, interfaceController);
            button3c.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            button3c.visible = true;
            button3c.fullscreen = false;
            button3c.hasText = true;
            button3c.fontSize *= 1.66f;
            button3c.textCentered = true;
            button3c.textCenteredVert = true;
            button3c.objectText = "Back";
            button3c.mouseOverInfo = new InterfacePanel();
            button3c.mouseOverInfo.Init("InitEmpireCampaign", "Empire3MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel2", button3, interfaceController);
            button3c.mouseOverInfo.visible = false;
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire3MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.05, 0.8, 0.2, "MM\\MenuPanel2", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 1.25f;
            panelb.objectText = "Empire Mission 3";
            panelb.textCentered = true;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire3MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.125, 0.8, 0.2, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 1.1f;
            panelb.objectText = "Foothold";
            panelb.textCentered = true;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire3MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.30, 0.8, 0.7, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 0.9f;
            panelb.objectText = "Overview::\n\n   The derelict mining base on outskirts of the __ System has \n   the potential to be our gateway to the system. Find the base \n   and resume mining operations.";
            panelb.textCentered = false;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            panelb = new InterfacePanel();
            panelb.Init("InitEmpireCampaign", "Empire3MouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.50, 0.8, 0.7, "MM\\BlankPanel", button3c.mouseOverInfo, interfaceController);
            panelb.visible = true;
            panelb.hasText = true;
            panelb.fontSize *= 0.9f;
            panelb.objectText = "Mission Objective:\n\n       1) Find the lost outpost.\n       2) Resume mining operations.";
            panelb.textCentered = false;
            button3c.mouseOverInfo.interfaceObjects.Add(panelb);
            button3b.interfaceObjects.Add(button3c.mouseOverInfo);
            button3b.interfaceObjects.Add(button3c);

            // The left mission panel goes into background after the right description panel.
            background.interfaceObjects.Add(button3b);

            InterfaceButton button4 = new InterfaceButton();
            button4.Init("InitEmpireCampaign", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.025, 0.875, 0.2, 0.1, "MM\\BlankWideButtonUp", background, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Back";
            background.interfaceObjects.Add(button4);

            ip1.interfaceObjects.Add(background);
        }

        /// <summary>
        /// Builds the skirmish panel class under the screen name "NewProfile". ChangeScreen type 2
        /// leads here.
        /// </summary>
        public void InitNewProfile()
        {
            name = "NewProfile";
            InterfaceSkirmishPanel ip1 = new InterfaceSkirmishPanel();
            ip1.Init("NewProfile", "SkirmishMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SkirmishBackground", null, interfaceController);
            ip1.visible = true;
            skirmishPanel = ip1;
            interfaceObjects.Add(ip1);
        }

        public InterfaceSkirmishPanel skirmishPanel;

        /// <summary>
        /// Arcade menu, reached by ChangeScreen 17. Its panel is kept in arcadePanel.
        /// </summary>
        public void InitArcade()
        {
            name = "Arcade";
            InterfaceArcadePanel ip1 = new InterfaceArcadePanel();
            ip1.Init("Arcade", "ArcadeMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\CampaignBackground", null, interfaceController);
            ip1.visible = true;
            arcadePanel = ip1;
            interfaceObjects.Add(ip1);
        }

        public InterfaceArcadePanel arcadePanel;

        public InterfaceArcadeBossRushPanel arcadeBossRushPanel;

        /// <summary>
        /// Boss-rush arcade setup, reached by ChangeScreen 30. Unlike the other arcade panels, it
        /// uses a blank background texture.
        /// </summary>
        public void InitArcadeBossRush()
        {
            name = "ArcadeBossRush";
            InterfaceArcadeBossRushPanel ip1 = new InterfaceArcadeBossRushPanel();
            ip1.Init("ArcadeBossRush", "ArcadeMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", null, interfaceController);
            ip1.visible = true;
            arcadeBossRushPanel = ip1;
            interfaceObjects.Add(ip1);
        }

        public InterfaceArcadeTDPanel arcadeTDPanel;

        /// <summary>
        /// Arcade setup reached by ChangeScreen 31, on the skirmish background.
        /// </summary>
        public void InitArcadeTD()
        {
            name = "ArcadeTD";
            InterfaceArcadeTDPanel ip1 = new InterfaceArcadeTDPanel();
            ip1.Init("ArcadeTD", "ArcadeMenuPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\SkirmishBackground", null, interfaceController);
            ip1.visible = true;
            arcadeTDPanel = ip1;
            interfaceObjects.Add(ip1);
        }

        /// <summary>
        /// Shared by InitControls and InitGameControls. Each replaces it with a new options panel.
        /// </summary>
        public InterfaceOptionsMenu optionsMenu;

        /// <summary>
        /// Shared by the six loading and saving builders below. Each replaces it with a new black
        /// full-screen InterfaceLoadingMenu. They differ only in the screen name stored in name and
        /// passed to the panel's Init.
        /// </summary>
        public InterfaceLoadingMenu loadingMenu;

        /// <summary>
        /// ChangeScreen 20.
        /// </summary>
        public void InitLoadingMenu()
        {
            name = "LoadingMenu";
            loadingMenu = new InterfaceLoadingMenu();
            loadingMenu.Init("LoadingMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\blackScreen", null, interfaceController);
            interfaceObjects.Add(loadingMenu);
        }

        /// <summary>
        /// ChangeScreen 21.
        /// </summary>
        public void InitGameLoadingMenu()
        {
            name = "GameLoadingMenu";
            loadingMenu = new InterfaceLoadingMenu();
            loadingMenu.Init("GameLoadingMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\blackScreen", null, interfaceController);
            interfaceObjects.Add(loadingMenu);
        }
        /// <summary>
        /// ChangeScreen 26.
        /// </summary>
        public void InitMainLoadingMenu()
        {
            name = "MainLoadingMenu";
            loadingMenu = new InterfaceLoadingMenu();
            loadingMenu.Init("MainLoadingMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\blackScreen", null, interfaceController);
            interfaceObjects.Add(loadingMenu);
        }
        /// <summary>
        /// ChangeScreen 22.
        /// </summary>
        public void InitGameSavingMenu()
        {
            name = "GameSavingMenu";
            loadingMenu = new InterfaceLoadingMenu();
            loadingMenu.Init("GameSavingMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\blackScreen", null, interfaceController);
            interfaceObjects.Add(loadingMenu);
        }

        /// <summary>
        /// ChangeScreen 23.
        /// </summary>
        public void InitCampaignLoadingMenu()
        {
            name = "CampaignLoadingMenu";
            loadingMenu = new InterfaceLoadingMenu();
            loadingMenu.Init("CampaignLoadingMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\blackScreen", null, interfaceController);
            interfaceObjects.Add(loadingMenu);   
        }

        /// <summary>
        /// ChangeScreen 24.
        /// </summary>
        public void InitCampaignSavingMenu()
        {
            name = "CampaignSavingMenu";
            loadingMenu = new InterfaceLoadingMenu();
            loadingMenu.Init("CampaignSavingMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\blackScreen", null, interfaceController);
            interfaceObjects.Add(loadingMenu);
        }

        /// <summary>
        /// ChangeScreen 25.
        /// </summary>
        public void InitCampaignSkirmishSavingMenu()
        {
            name = "CampaignSkirmishSavingMenu";
            loadingMenu = new InterfaceLoadingMenu();
            loadingMenu.Init("CampaignSkirmishSavingMenu", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\blackScreen", null, interfaceController);
            interfaceObjects.Add(loadingMenu);
        }
     
        /// <summary>
        /// Options screen for ChangeScreen 3. InitGameControls, used by type 16, builds the same
        /// panel class and differs only in the name "GameControls".
        /// </summary>
        public void InitControls()
        {
            name = "Controls";
            optionsMenu = new InterfaceOptionsMenu();
            optionsMenu.Init("Controls", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\OptionsBackground", null, interfaceController);
            interfaceObjects.Add(optionsMenu);
        }
        

        public void InitGameControls()
        {
            name = "GameControls";
            optionsMenu = new InterfaceOptionsMenu();
            optionsMenu.Init("GameControls", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\OptionsBackground", null, interfaceController);
            interfaceObjects.Add(optionsMenu);
        }

        /// <summary>
        /// Only a dark full-screen backdrop and a small top-centre panel (x 0.425 to 0.575, y 0.005
        /// to 0.155). That panel holds a Back button named BackToMain that fills most of it.
        /// </summary>
        public void InitCredits()
        {
            name = "Credits";
            InterfacePanel backdrop = new InterfacePanel();
            backdrop.Init("Credits", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", null, interfaceController);
            interfaceObjects.Add(backdrop);

            InterfacePanel levelSelectMenu = new InterfacePanel();
            levelSelectMenu.Init("Credits", "DungeonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.425, 0.005, 0.15, 0.15, "MM\\MenuPanel3Dark", backdrop, interfaceController);

            InterfaceButton button4 = new InterfaceButton();
            button4.Init("Credits", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.10, 0.8, 0.8, "MM\\BlankWideButtonUp", levelSelectMenu, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Back";
            levelSelectMenu.interfaceObjects.Add(button4);

            backdrop.interfaceObjects.Add(levelSelectMenu);
        }
        
        /// <summary>
        /// Builds a player list panel: a title row, a name text field and seven difficulty
        /// drop-downs. It does not set name, and ChangeScreen has no branch for it.
        /// </summary>
        public void InitDataBase()
        {
            InterfacePanel backdrop = new InterfacePanel();
            backdrop.Init("Credits", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel2", null, interfaceController);
            interfaceObjects.Add(backdrop);

            InterfacePanel backdrop2 = new InterfacePanel();
            backdrop2.Init("Credits", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel2", backdrop, interfaceController);
            backdrop.interfaceObjects.Add(backdrop2);


            InterfaceDropDownPanel levelSelectMenu = new InterfaceDropDownPanel();
            // The list panel is 0.2 wide and 0.475 high at (0.03, 0.125). It is divided into
            // ninths: the title takes the first ninth and the text field the second.
            levelSelectMenu.Init("Controls", "PlayersPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.03, 0.125, 0.2, 0.475, "MM\\MenuPanel2", backdrop2, interfaceController);
            InterfacePanel panel1 = new InterfacePanel();
            panel1.Init("Controls", "PlayersPanelTitle", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0 / 9.0, "MM\\MenuPanel2", levelSelectMenu, interfaceController);
            panel1.objectText = "Player";
            panel1.hasText = true;
            panel1.textCentered = true;
            panel1.fontSize *= 1.2f;
            levelSelectMenu.interfaceObjects.Add(panel1);

            //PlayersUsernames
            InterfaceTextField playersTextField = new InterfaceTextField();
            // Text field with separate up and down textures. InitTextField supplies the down one,
            // mirroring InitButton.
            playersTextField.Init("Controls", "NameField", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 1.0 / 9.0, 1.0, 1.0 / 9.0, "MM\\TextField1Up", levelSelectMenu, interfaceController);
            playersTextField.InitTextField("MM\\TextField1Down", interfaceContent);
            playersTextField.objectText = "Player";
            playersTextField.hasText = true;
            playersTextField.fullscreen = false;
            levelSelectMenu.interfaceObjects.Add(playersTextField);

            InterfaceDropDown tempDD2;
            InterfaceDropDownButton tempDDB1;
            // Rows are built from j = 6 down to 0. Row j sits at y = 2/9 + j/9, so j = 0 starts at
            // 0.222 under the title and text field, and j = 6 starts at 0.889 and ends exactly at
            // 1.0. The lowest row is added first and the top row last, so every drop-down comes
            // later in the list than the rows its options hang over.
            for (int j = 6; j >= 0; j--)
            {
                tempDD2 = new InterfaceDropDown();
                tempDD2.Init("Controls", "playerDropDown" + j.ToString(), interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0, 2.0 / 9.0 + j * (1.0 / 9.0), 1.0, 1.0 / 9.0, "MM\\blackScreen", levelSelectMenu, interfaceController);
                tempDD2.InitDropDown("MM\\blackScreen", interfaceContent);
                // Each drop-down gets five hidden buttons, each linked back through parentDropDown
                // and held both in dropDownButtons and in the child list. The first is a 0.4-high
                // background, followed by four 0.1-high rows named Closed, Easy, Normal and Hard,
                // starting one row-height below the drop-down. For j = 0, the rows start at 0.333,
                // 0.433, 0.533 and 0.633.
                tempDDB1 = new InterfaceDropDownButton();
                tempDDB1.Init("Controls", "dropBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.20, 2.0 / 9.0 + j * (1.0 / 9.0) + (1.0 / 9.0), 0.8, 0.4, "MM\\blackScreen", levelSelectMenu, interfaceController);
                tempDDB1.InitButton("MM\\blackScreen", interfaceContent);
                tempDDB1.visible = false;
                tempDDB1.parentDropDown = tempDD2;
                tempDD2.dropDownButtons.Add(tempDDB1);
                tempDD2.interfaceObjects.Add(tempDDB1);

                tempDDB1 = new InterfaceDropDownButton();
                tempDDB1.Init("Controls", "dropButtonClosed", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.20, 2.0 / 9.0 + j * (1.0 / 9.0) + (1.0 / 9.0), 0.8, 0.1, "MM\\blackScreen", levelSelectMenu, interfaceController);
                tempDDB1.InitButton("MM\\blackScreen", interfaceContent);
                tempDDB1.visible = false;
                tempDDB1.parentDropDown = tempDD2;
                tempDD2.dropDownButtons.Add(tempDDB1);
                tempDD2.interfaceObjects.Add(tempDDB1);

                tempDDB1 = new InterfaceDropDownButton();
                tempDDB1.Init("Controls", "dropButtonEasy", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.20, 2.0 / 9.0 + j * (1.0 / 9.0) + 0.1 + (1.0 / 9.0), 0.8, 0.1, "MM\\blackScreen", levelSelectMenu, interfaceController);
                tempDDB1.InitButton("MM\\blackScreen", interfaceContent);
                tempDDB1.visible = false;
                tempDDB1.parentDropDown = tempDD2;
                tempDD2.dropDownButtons.Add(tempDDB1);
                tempDD2.interfaceObjects.Add(tempDDB1);

                tempDDB1 = new InterfaceDropDownButton();
                tempDDB1.Init("Controls", "dropButtonNormal", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.20, 2.0 / 9.0 + j * (1.0 / 9.0) + 0.2 + (1.0 / 9.0), 0.8, 0.1, "MM\\blackScreen", levelSelectMenu, interfaceController);
                tempDDB1.InitButton("MM\\blackScreen", interfaceContent);
                tempDDB1.visible = false;
                tempDDB1.parentDropDown = tempDD2;
                tempDD2.dropDownButtons.Add(tempDDB1);
                tempDD2.interfaceObjects.Add(tempDDB1);

                tempDDB1 = new InterfaceDropDownButton();
                tempDDB1.Init("Controls", "dropButtonHard", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.20, 2.0 / 9.0 + j * (1.0 / 9.0) + 0.3 + (1.0 / 9.0), 0.8, 0.1, "MM\\blackScreen", levelSelectMenu, interfaceController);
                tempDDB1.InitButton("MM\\blackScreen", interfaceContent);
                tempDDB1.visible = false;
                tempDDB1.parentDropDown = tempDD2;
                tempDD2.dropDownButtons.Add(tempDDB1);
                tempDD2.interfaceObjects.Add(tempDDB1);

                // The drop-down is registered in the panel's dropDownList as well as its child
                // list.
                levelSelectMenu.dropDownList.Add(tempDD2);
                levelSelectMenu.interfaceObjects.Add(tempDD2);
            }
            backdrop2.interfaceObjects.Add(levelSelectMenu);

        }

        /// <summary>
        /// Shows the first loading-screen image with a small top-centre panel whose Continue button
        /// is named BackToMain, the same name the other screens use for their back buttons.
        /// </summary>
        public void InitGameOver()
        {
            name = "GameOver";
            InterfacePanel backdrop = new InterfacePanel();
            backdrop.Init("GameOver", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "LS\\LoadingScreen1", null, interfaceController);
            interfaceObjects.Add(backdrop);

            InterfacePanel levelSelectMenu = new InterfacePanel();
            levelSelectMenu.Init("GameOver", "DungeonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.425, 0.025, 0.15, 0.125, "MM\\MenuPanel2", backdrop, interfaceController);
            
            InterfaceButton button4 = new InterfaceButton();
            button4.Init("GameOver", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.10, 0.8, 0.8, "MM\\BlankWideButtonDarkUp", levelSelectMenu, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Continue";
            levelSelectMenu.interfaceObjects.Add(button4);

            backdrop.interfaceObjects.Add(levelSelectMenu);
        }

        /// <summary>
        /// Chooses a pause layout from the type of the solar system being viewed, scanning every
        /// system whose systemID equals visibleSystem. A boss-rush system gets the three-button
        /// layout. A campaign skirmish or campaign base gets the campaign layout with Retreat.
        /// Anything else gets the standard layout with Save and Load, including a visibleSystem
        /// that matches no system. If both flags were set, boss rush is checked first.
        /// </summary>
        public void InitPauseMenu()
        {
            bool isCampaign = false;
            bool isBossRush = false;
            for (int i = 0; i < interfaceController.controllerGame.level1.solarSystems.Count; i++)
            {
                if (interfaceController.controllerGame.level1.solarSystems[i].systemID == interfaceController.controllerGame.level1.visibleSystem)
                {
                    // The type tests compare exact strings, so a system type spelled any other way
                    // falls through to the standard layout.
                    if (interfaceController.controllerGame.level1.solarSystems[i].systemTypeString == "campaignSkirmish" || interfaceController.controllerGame.level1.solarSystems[i].systemTypeString == "campaignSkirmishBase")
                    {
                        isCampaign = true;
                    }
                    if (interfaceController.controllerGame.level1.solarSystems[i].systemTypeString == "bossRushSkirmish")
                    {
                        isBossRush = true;
                    }
                }
            }
            if (isBossRush)
            {
                InitStandardPauseMenuOld();
            } else if (isCampaign)
            {
                InitCampaignPauseMenu();
            } else
            {
                InitStandardPauseMenu();
            }
        }

        /// <summary>
        /// Three buttons, 0.15 high: Quit at 0.315, Options at 0.465 and Resume at 0.615, so Resume
        /// is lowest on screen. The Quit button carries a hover panel reading "Quit to Main Menu".
        /// The frame and title are the same as in the other two layouts.
        /// </summary>
        public void InitStandardPauseMenuOld()
        {
            name = "Pause";
            InterfacePanel backdrop = new InterfacePanel();
            backdrop.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanelFullScreen1", null, interfaceController);
            interfaceObjects.Add(backdrop);
            
            InterfacePanel backdrop2 = new InterfacePanel();
            // The border fields are assigned before Init, here and for every bordered panel in
            // this file. backdrop2 uses the B2 set loaded in InitTextureDataList.
            backdrop2.usesBorders = true;
            backdrop2.borderPercentOfSW = 0.01f;
            backdrop2.borderFolder = "B2";
            backdrop2.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.40, 0.20, 0.20, 0.60, "MM\\BlankPanel", null, interfaceController);
            interfaceObjects.Add(backdrop2);


            InterfacePanel backdrop3 = new InterfacePanel();
            // Inner dark fill inset 0.0025 on each side of backdrop2's rectangle (x 0.40 to 0.60,
            // y 0.20 to 0.80), drawn at 70% alpha.
            backdrop3.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4025, 0.2025, 0.195, 0.595, "MM\\MenuPanel3Dark", backdrop, interfaceController);
            backdrop3.alpha = 0.7f;
            backdrop.interfaceObjects.Add(backdrop3);

            // Title label in font 5 and a gold colour at the top of the centre column. The same
            // label appears in all three pause layouts.
            InterfacePanel dlcText = new InterfacePanel();
            dlcText.Init("Pause", "tempPauseText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.20, 0.15, 0.115, "MM\\BlankPanel", backdrop, interfaceController);
            dlcText.visible = true;
            dlcText.fullscreen = false;
            dlcText.hasText = true;
            dlcText.fontSize *= 0.75f;
            dlcText.fontType = 5;
            dlcText.textCentered = true;
            dlcText.textCenteredVert = true;
            dlcText.objectText = "Pause";
            dlcText.textColor = new Color(237, 217, 127, 255);
            backdrop.interfaceObjects.Add(dlcText);


            InterfacePanel backdrop4 = new InterfacePanel();
            // Every pause row is a MenuPanel4 strip holding one button that covers x 0.1 to 0.9
            // and y 0.2 to 0.8 of the strip.
            backdrop4.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.615, 0.15, 0.15, "MM\\MenuPanel4", backdrop, interfaceController);

            InterfaceButton button4 = new InterfaceButton();
            button4.Init("Pause", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop4, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Resume";
            backdrop4.interfaceObjects.Add(button4);
            backdrop.interfaceObjects.Add(backdrop4);

            InterfacePanel backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.465, 0.15, 0.15, "MM\\MenuPanel4", backdrop, interfaceController);

            InterfaceButton button5 = new InterfaceButton();
            button5.Init("Pause", "OptionsButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button5.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button5.visible = true;
            button5.fullscreen = false;
            button5.hasText = true;
            button5.fontSize *= 1.66f;
            button5.textCentered = true;
            button5.textCenteredVert = true;
            button5.objectText = "Options";
            backdrop5.interfaceObjects.Add(button5);
            backdrop.interfaceObjects.Add(backdrop5);
            // backdrop5 is reused for the next row only after the previous one has been added to
            // backdrop.
            backdrop5 = new InterfacePanel();

            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.315, 0.15, 0.15, "MM\\MenuPanel4", backdrop, interfaceController);

            InterfaceButton button6 = new InterfaceButton();
            button6.Init("Pause", "Quit", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button6.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button6.visible = true;
            button6.fullscreen = false;
            button6.hasText = true;
            button6.fontSize *= 1.66f;
            button6.textCentered = true;
            button6.textCenteredVert = true;
            button6.objectText = "Quit";
            // The Quit hover panel is an InterfaceUnitInfoPanel placed under the button: y from
            // 1.0 with a height of 1.5, and 0.125 wider than the button on each side in the values
            // passed to Init. It holds one bordered font-2 text panel, and both start hidden.
            button6.mouseOverInfo = new InterfaceUnitInfoPanel();
            button6.mouseOverInfo.usesBorders = true;
            button6.mouseOverInfo.borderPercentOfSW = 0.01f;
            button6.mouseOverInfo.Init("Game", "mouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.125, 1.00, 1.25, 1.5, "MM\\MenuPanel3Dark", button6, interfaceController);
            button6.mouseOverInfo.visible = false;
            InterfaceInfoPanel backdrop7 = new InterfaceInfoPanel();
            backdrop7.usesBorders = true;
            backdrop7.borderPercentOfSW = 0.0025f;
            backdrop7.Init("Game", "mouseOver2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", button6.mouseOverInfo, interfaceController);

            backdrop7.visible = false;
            backdrop7.hasText = true;
            backdrop7.objectText = "Quit to Main Menu";
            backdrop7.fontSize = 0.9f;
            backdrop7.fontType = 2;
            backdrop7.textCentered = true;
            backdrop7.textCenteredVert = true;
            button6.mouseOverInfo.interfaceObjects.Add(backdrop7);
            // The hover panel is added to the row before the button.
            backdrop5.interfaceObjects.Add(button6.mouseOverInfo);
            backdrop5.interfaceObjects.Add(button6);

            backdrop.interfaceObjects.Add(backdrop5);
        }

        /// <summary>
        /// Five rows, each 0.10 high: Quit at 0.29, Load at 0.39, Save at 0.49, Options at 0.59 and
        /// Resume at 0.69. The Save row holds two overlapping buttons, SavingButton and
        /// SavingDisabledButton. Both are kept in fields so Update can swap which one is visible
        /// while a battle is in progress.
        /// </summary>
        public void InitStandardPauseMenu()
        {
            name = "Pause";
            InterfacePanel backdrop = new InterfacePanel();
            backdrop.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanelFullScreen1", null, interfaceController);
            interfaceObjects.Add(backdrop);

            InterfacePanel backdrop2 = new InterfacePanel();
            backdrop2.usesBorders = true;
            backdrop2.borderPercentOfSW = 0.01f;
            backdrop2.borderFolder = "B2";
            backdrop2.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.40, 0.20, 0.20, 0.60, "MM\\BlankPanel", null, interfaceController);
            interfaceObjects.Add(backdrop2);


            InterfacePanel backdrop3 = new InterfacePanel();
            backdrop3.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4025, 0.2025, 0.195, 0.595, "MM\\MenuPanel3Dark", backdrop, interfaceController);
            backdrop3.alpha = 0.7f;
            backdrop.interfaceObjects.Add(backdrop3);

            InterfacePanel dlcText = new InterfacePanel();
            dlcText.Init("Pause", "tempPauseText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.20, 0.15, 0.115, "MM\\BlankPanel", backdrop, interfaceController);
            dlcText.visible = true;
            dlcText.fullscreen = false;
            dlcText.hasText = true;
            dlcText.fontSize *= 0.75f;
            dlcText.fontType = 5;
            dlcText.textCentered = true;
            dlcText.textCenteredVert = true;
            dlcText.objectText = "Pause";
            dlcText.textColor = new Color(237, 217, 127, 255);
            backdrop.interfaceObjects.Add(dlcText);


            InterfacePanel backdrop4 = new InterfacePanel();
            backdrop4.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.69, 0.15, 0.10, "MM\\MenuPanel4", backdrop, interfaceController);

            InterfaceButton button4 = new InterfaceButton();
            button4.Init("Pause", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop4, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Resume";
            backdrop4.interfaceObjects.Add(button4);
            backdrop.interfaceObjects.Add(backdrop4);

            InterfacePanel backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.59, 0.15, 0.10, "MM\\MenuPanel4", backdrop, interfaceController);

            InterfaceButton button5 = new InterfaceButton();
            button5.Init("Pause", "OptionsButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button5.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button5.visible = true;
            button5.fullscreen = false;
            button5.hasText = true;
            button5.fontSize *= 1.66f;
            button5.textCentered = true;
            button5.textCenteredVert = true;
            button5.objectText = "Options";
            backdrop5.interfaceObjects.Add(button5);
            backdrop.interfaceObjects.Add(backdrop5);

            backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.49, 0.15, 0.10, "MM\\MenuPanel4", backdrop, interfaceController);

            // Assigning the field lets Update reach this instance. It replaces the default, or the
            // instance from an earlier pause build.
            SavingButton = new InterfaceButton();
            SavingButton.Init("Pause", "SavingButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            SavingButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            SavingButton.visible = true;
            SavingButton.fullscreen = false;
            SavingButton.hasText = true;
            SavingButton.fontSize *= 1.66f;
            SavingButton.textCentered = true;
            SavingButton.textCenteredVert = true;
            SavingButton.objectText = "Save";
            backdrop5.interfaceObjects.Add(SavingButton);
            
            // A blank, faded copy drawn in the same place as Save while saving is blocked: its
            // text is a single space and its alpha 0.25. It starts hidden.
            SavingDisabledButton = new InterfaceButton();
            SavingDisabledButton.Init("Pause", "SavingDisabledButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            SavingDisabledButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            SavingDisabledButton.visible = false;
            SavingDisabledButton.fullscreen = false;
            SavingDisabledButton.hasText = true;
            SavingDisabledButton.fontSize *= 1.66f;
            SavingDisabledButton.textCentered = true;
            SavingDisabledButton.textCenteredVert = true;
            SavingDisabledButton.objectText = " ";
            SavingDisabledButton.alpha = 0.25f;
            backdrop5.interfaceObjects.Add(SavingDisabledButton);
            backdrop.interfaceObjects.Add(backdrop5);
            backdrop5 = new InterfacePanel();

            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.39, 0.15, 0.10, "MM\\MenuPanel4", backdrop, interfaceController);

            InterfaceButton button52 = new InterfaceButton();
            button52.Init("Pause", "LoadingButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button52.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button52.visible = true;
            button52.fullscreen = false;
            button52.hasText = true;
            button52.fontSize *= 1.66f;
            button52.textCentered = true;
            button52.textCenteredVert = true;
            button52.objectText = "Load";
            backdrop5.interfaceObjects.Add(button52);
            backdrop.interfaceObjects.Add(backdrop5);

            backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.29, 0.15, 0.10, "MM\\MenuPanel4", backdrop, interfaceController);

            InterfaceButton button6 = new InterfaceButton();
            button6.Init("Pause", "Quit", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button6.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button6.visible = true;
            button6.fullscreen = false;
            button6.hasText = true;
            button6.fontSize *= 1.66f;
            button6.textCentered = true;
            button6.textCenteredVert = true;
            button6.objectText = "Quit";
            button6.mouseOverInfo = new InterfaceUnitInfoPanel();
            button6.mouseOverInfo.usesBorders = true;
            button6.mouseOverInfo.borderPercentOfSW = 0.01f;
            button6.mouseOverInfo.Init("Game", "mouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.125, 1.00, 1.25, 1.5, "MM\\MenuPanel3Dark", button6, interfaceController);
            button6.mouseOverInfo.visible = false;
            InterfaceInfoPanel backdrop7 = new InterfaceInfoPanel();
            backdrop7.usesBorders = true;
            backdrop7.borderPercentOfSW = 0.0025f;
            backdrop7.Init("Game", "mouseOver2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", button6.mouseOverInfo, interfaceController);

            backdrop7.visible = false;
            backdrop7.hasText = true;
            backdrop7.objectText = "Quit to Main Menu";
            backdrop7.fontSize = 0.9f;
            backdrop7.fontType = 2;
            backdrop7.textCentered = true;
            backdrop7.textCenteredVert = true;
            button6.mouseOverInfo.interfaceObjects.Add(backdrop7);
            backdrop5.interfaceObjects.Add(button6.mouseOverInfo);
            backdrop5.interfaceObjects.Add(button6);

            backdrop.interfaceObjects.Add(backdrop5);
        }

        /// <summary>
        /// Uses the same frame as the standard layout, but the buttons live in regularButtons, a
        /// full-size container, so Update can hide them as a group. Rows are 0.075 high: Save at
        /// 0.34, Retreat at 0.415, Quit at 0.49, Options at 0.565 and Resume at 0.64. A second
        /// container, confirmButtons, holds the retreat warning with Confirm and Cancel and starts
        /// hidden.
        /// </summary>
        public void InitCampaignPauseMenu()
        {
            name = "Pause";
            InterfacePanel backdrop = new InterfacePanel();
            backdrop.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanelFullScreen1", null, interfaceController);
            interfaceObjects.Add(backdrop);

            InterfacePanel backdrop2 = new InterfacePanel();
            backdrop2.usesBorders = true;
            backdrop2.borderPercentOfSW = 0.01f;
            backdrop2.borderFolder = "B2";
            backdrop2.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.40, 0.20, 0.20, 0.60, "MM\\BlankPanel", null, interfaceController);
            interfaceObjects.Add(backdrop2);


            InterfacePanel backdrop3 = new InterfacePanel();
            backdrop3.Init("Pause", "background", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4025, 0.2025, 0.195, 0.595, "MM\\MenuPanel3Dark", backdrop, interfaceController);
            backdrop3.alpha = 0.7f;
            backdrop.interfaceObjects.Add(backdrop3);

            InterfacePanel dlcText = new InterfacePanel();
            dlcText.Init("Pause", "tempPauseText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.20, 0.15, 0.115, "MM\\BlankPanel", backdrop, interfaceController);
            dlcText.visible = true;
            dlcText.fullscreen = false;
            dlcText.hasText = true;
            dlcText.fontSize *= 0.75f;
            dlcText.fontType = 5;
            dlcText.textCentered = true;
            dlcText.textCenteredVert = true;
            dlcText.objectText = "Pause";
            dlcText.textColor = new Color(237, 217, 127, 255);
            backdrop.interfaceObjects.Add(dlcText);

            // A new container for this build, assigned to the field Update toggles. It covers
            // backdrop fully.
            regularButtons = new InterfacePanel();
            regularButtons.Init("Pause", "regularButtons", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", backdrop, interfaceController);
            backdrop.interfaceObjects.Add(regularButtons);

            InterfacePanel backdrop4 = new InterfacePanel();
            backdrop4.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.64, 0.15, 0.075, "MM\\MenuPanel4", regularButtons, interfaceController);

            InterfaceButton button4 = new InterfaceButton();
            button4.Init("Pause", "BackToMain", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop4, interfaceController);
            button4.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button4.visible = true;
            button4.fullscreen = false;
            button4.hasText = true;
            button4.fontSize *= 1.66f;
            button4.textCentered = true;
            button4.textCenteredVert = true;
            button4.objectText = "Resume";
            backdrop4.interfaceObjects.Add(button4);
            regularButtons.interfaceObjects.Add(backdrop4);

            InterfacePanel backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.565, 0.15, 0.075, "MM\\MenuPanel4", regularButtons, interfaceController);

            InterfaceButton button5 = new InterfaceButton();
            button5.Init("Pause", "OptionsButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button5.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button5.visible = true;
            button5.fullscreen = false;
            button5.hasText = true;
            button5.fontSize *= 1.66f;
            button5.textCentered = true;
            button5.textCenteredVert = true;
            button5.objectText = "Options";
            backdrop5.interfaceObjects.Add(button5);
            regularButtons.interfaceObjects.Add(backdrop5);

            backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.49, 0.15, 0.075, "MM\\MenuPanel4", regularButtons, interfaceController);

            InterfaceButton button6 = new InterfaceButton();
            button6.Init("Pause", "Quit", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button6.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button6.visible = true;
            button6.fullscreen = false;
            button6.hasText = true;
            button6.fontSize *= 1.66f;
            button6.textCentered = true;
            button6.textCenteredVert = true;
            button6.objectText = "Quit";
            button6.mouseOverInfo = new InterfaceUnitInfoPanel();
            button6.mouseOverInfo.usesBorders = true;
            button6.mouseOverInfo.borderPercentOfSW = 0.01f;
            button6.mouseOverInfo.Init("Game", "mouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.125, 1.00, 1.25, 1.5, "MM\\MenuPanel3Dark", button6, interfaceController);
            button6.mouseOverInfo.visible = false;
            InterfaceInfoPanel backdrop7 = new InterfaceInfoPanel();
            backdrop7.usesBorders = true;
            backdrop7.borderPercentOfSW = 0.0025f;
            backdrop7.Init("Game", "mouseOver2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", button6.mouseOverInfo, interfaceController);

            backdrop7.visible = false;
            backdrop7.hasText = true;
            backdrop7.objectText = "Quit to Main Menu";
            backdrop7.fontSize = 0.9f;
            backdrop7.fontType = 2;
            backdrop7.textCentered = true;
            backdrop7.textCenteredVert = true;
            button6.mouseOverInfo.interfaceObjects.Add(backdrop7);
            backdrop5.interfaceObjects.Add(button6.mouseOverInfo);
            backdrop5.interfaceObjects.Add(button6);

            regularButtons.interfaceObjects.Add(backdrop5);

            backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.415, 0.15, 0.075, "MM\\MenuPanel4", regularButtons, interfaceController);

            // Field assignment so Update can see when Retreat is pressed and then released. Its
            // hover text says deployed ships will be lost.
            EndMissionButton = new InterfaceButton();
            EndMissionButton.Init("Pause", "ForfeitMission", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            EndMissionButton.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            EndMissionButton.visible = true;
            EndMissionButton.fullscreen = false;
            EndMissionButton.hasText = true;
            EndMissionButton.fontSize *= 1.66f;
            EndMissionButton.textCentered = true;
            EndMissionButton.textCenteredVert = true;
            EndMissionButton.objectText = "Retreat";
            EndMissionButton.mouseOverInfo = new InterfaceUnitInfoPanel();
            EndMissionButton.mouseOverInfo.usesBorders = true;
            EndMissionButton.mouseOverInfo.borderPercentOfSW = 0.01f;
            EndMissionButton.mouseOverInfo.Init("Game", "mouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.125, 1.00, 1.25, 1.5, "MM\\MenuPanel3Dark", EndMissionButton, interfaceController);
            EndMissionButton.mouseOverInfo.visible = false;
            InterfaceInfoPanel backdrop8 = new InterfaceInfoPanel();
            backdrop8.usesBorders = true;
            backdrop8.borderPercentOfSW = 0.0025f;
            backdrop8.Init("Game", "mouseOver2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", EndMissionButton.mouseOverInfo, interfaceController);

            backdrop8.visible = false;
            backdrop8.hasText = true;
            backdrop8.objectText = "Forfeit this mission\n(will lose deployed ships)";
            backdrop8.fontSize = 0.9f;
            backdrop8.fontType = 2;
            backdrop8.textCentered = true;
            backdrop8.textCenteredVert = true;
            EndMissionButton.mouseOverInfo.interfaceObjects.Add(backdrop8);
            backdrop5.interfaceObjects.Add(EndMissionButton.mouseOverInfo);
            backdrop5.interfaceObjects.Add(EndMissionButton);

            regularButtons.interfaceObjects.Add(backdrop5);



            // Covers the same rectangle as backdrop2 (x 0.40 to 0.60, y 0.20 to 0.80). It is added
            // to backdrop after regularButtons, and starts hidden.
            confirmButtons = new InterfacePanel();
            confirmButtons.Init("Pause", "confirmButtons", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.40, 0.20, 0.20, 0.60, "MM\\BlankPanel", backdrop, interfaceController);
            confirmButtons.visible = false;

            InterfacePanel confirmButtons2 = new InterfacePanel();
            // Red "Warning" heading at y 0.25, then the grey font-2 explanation at 0.45.
            confirmButtons2.Init("Pause", "confirmText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.25, 0.80, 0.10, "MM\\BlankPanel", confirmButtons, interfaceController);
            confirmButtons2.hasText = true;
            confirmButtons2.textCentered = true;
            confirmButtons2.textCenteredVert = true;
            confirmButtons2.fontSize = 2.50f;
            confirmButtons2.textColor = new Color(255, 32, 32);
            confirmButtons2.objectText = "Warning";
            confirmButtons.interfaceObjects.Add(confirmButtons2);
            confirmButtons2 = new InterfacePanel();
            confirmButtons2.Init("Pause", "confirmText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.15, 0.45, 0.70, 0.10, "MM\\BlankPanel", confirmButtons, interfaceController);
            confirmButtons2.hasText = true;
            confirmButtons2.textCentered = true;
            confirmButtons2.textCenteredVert = false;
            confirmButtons2.fontType = 2;
            confirmButtons2.fontSize = 0.85f;
            confirmButtons2.textColor = new Color(200, 200, 200);
            confirmButtons2.objectText = "Retreating now will leave behind \nany fleet units still in the sector.\n\n\nAre you sure you want to continue?";
            confirmButtons2.textCentered = true;
            confirmButtons.interfaceObjects.Add(confirmButtons2);

            // Confirm is not kept in a field; Update reacts only to Retreat and Cancel. Confirm
            // sits at x 0.075 and Cancel at 0.525, each 0.40 wide, at y 0.75.
            InterfaceButton confirmNewCampaignButton = new InterfaceButton();
            confirmNewCampaignButton.Init("Pause", "confirmNewCampaignButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.075, 0.75, 0.40, 0.15, "MM\\BlankButtonUp", confirmButtons, interfaceController);
            confirmNewCampaignButton.InitButton("MM\\BlankButtonDown", interfaceContent);
            confirmNewCampaignButton.fullscreen = false;
            confirmNewCampaignButton.hasText = true;
            confirmNewCampaignButton.textCentered = true;
            confirmNewCampaignButton.textCenteredVert = true;
            confirmNewCampaignButton.fontSize = 1.40f;
            confirmNewCampaignButton.textColor = new Color(150, 150, 150);
            confirmNewCampaignButton.objectText = "Confirm";
            confirmNewCampaignButton.alpha = 0.85f;
            confirmButtons.interfaceObjects.Add(confirmNewCampaignButton);

            // Field assignment so Update can restore the regular buttons when Cancel is released.
            unconfirmButton = new InterfaceButton();
            unconfirmButton.Init("Pause", "unconfirmButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.525, 0.75, 0.40, 0.15, "MM\\BlankButtonUp", confirmButtons, interfaceController);
            unconfirmButton.InitButton("MM\\BlankButtonDown", interfaceContent);
            unconfirmButton.fullscreen = false;
            unconfirmButton.hasText = true;
            unconfirmButton.textCentered = true;
            unconfirmButton.textCenteredVert = true;
            unconfirmButton.fontSize = 1.40f;
            unconfirmButton.textColor = new Color(150, 150, 150);
            unconfirmButton.objectText = "Cancel";
            unconfirmButton.alpha = 0.85f;
            confirmButtons.interfaceObjects.Add(unconfirmButton);
            backdrop.interfaceObjects.Add(confirmButtons);

            backdrop5 = new InterfacePanel();
            backdrop5.Init("Pause", "PauseButtonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4250, 0.34, 0.15, 0.075, "MM\\MenuPanel4", regularButtons, interfaceController);

            InterfaceButton button7 = new InterfaceButton();
            // Named "SaveCampaignSkirmish", unlike the standard layout's "SavingButton". This
            // button is not kept in a field, so the unfinished-battle check in Update does not
            // affect it.
            button7.Init("Pause", "SaveCampaignSkirmish", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.1, 0.20, 0.8, 0.6, "MM\\BlankWideButtonDarkUp", backdrop5, interfaceController);
            button7.InitButton("MM\\BlankWideButtonDarkDown", interfaceContent);
            button7.visible = true;
            button7.fullscreen = false;
            button7.hasText = true;
            button7.fontSize *= 1.66f;
            button7.textCentered = true;
            button7.textCenteredVert = true;
            button7.objectText = "Save";
            button7.mouseOverInfo = new InterfaceUnitInfoPanel();
            button7.mouseOverInfo.usesBorders = true;
            button7.mouseOverInfo.borderPercentOfSW = 0.01f;
            button7.mouseOverInfo.Init("Game", "mouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, -0.125, 1.00, 1.25, 1.5, "MM\\MenuPanel3Dark", button7, interfaceController);
            button7.mouseOverInfo.visible = false;
            InterfaceInfoPanel backdrop9 = new InterfaceInfoPanel();
            backdrop9.usesBorders = true;
            backdrop9.borderPercentOfSW = 0.0025f;
            backdrop9.Init("Game", "mouseOver2", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", button7.mouseOverInfo, interfaceController);
            backdrop9.visible = false;
            backdrop9.hasText = true;
            backdrop9.objectText = "Save Campaign Progress";
            backdrop9.fontSize = 0.9f;
            backdrop9.fontType = 2;
            backdrop9.textCentered = true;
            backdrop9.textCenteredVert = true;
            button7.mouseOverInfo.interfaceObjects.Add(backdrop9);
            backdrop5.interfaceObjects.Add(button7.mouseOverInfo);
            backdrop5.interfaceObjects.Add(button7);
            regularButtons.interfaceObjects.Add(backdrop5);
        }

        /// <summary>
        /// Default instances give Update's pause logic something to touch when the standard layout
        /// was not built. InitStandardPauseMenu replaces both.
        /// </summary>
        private InterfaceButton SavingButton = new InterfaceButton();
        private InterfaceButton SavingDisabledButton = new InterfaceButton();

        /// <summary>
        /// Builds the in-game HUD. It creates a centred bottom bar holding the stack of unit and
        /// building panels, and two equal side panels: the left for resources and selection, the
        /// right for the minimap, tech and time. It also adds the hidden victory, defeat, battle
        /// and countdown overlays, the flagship column, and finally a loading screen that the next
        /// Update removes. Several panels are kept in public fields for other classes. It ends by
        /// calling the controller's Update with the screen name.
        /// </summary>
        public void InitGameMenu()
        {
            name = "Game";

            // The bottom bar is centred: x = 0.5 - 0.56105614 / 2 ≈ 0.2195 and y = 1 - 0.1818 =
            // 0.8182. Both side panels use bottomBarLeftWidth as their width and
            // bottomBarRightWidth as their height, so they are the same size. They are mirrored at
            // x = 0 and x = 1 - 0.2318 ≈ 0.7682, each starting at y ≈ 0.75.
            float bottomBarWidth = 0.56105614f;
            float bottomBarHeight = 0.1818f;
            float bottomBarLeftWidth = 0.23179498f;
            float bottomBarRightWidth = 0.249975f;

            InterfacePanel bottomBar = new InterfacePanel();
            bottomBar.Init("Game", "bottomBar", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.5f - bottomBarWidth / 2f, 1 - bottomBarHeight, bottomBarWidth, bottomBarHeight, "MM\\MenuPanel3", null, interfaceController);
            interfaceObjects.Add(bottomBar);

            InterfacePanel bottomBarLeft = new InterfacePanel();
            bottomBarLeft.Init("Game", "menuBottomBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 1.0 - bottomBarRightWidth, bottomBarLeftWidth, bottomBarRightWidth, "MM\\BlankPanel", null, interfaceController);
            interfaceObjects.Add(bottomBarLeft);
            InterfacePanel bottomBarRight = new InterfacePanel();
            bottomBarRight.Init("Game", "menuBottomBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 1.0 - bottomBarLeftWidth, 1.0 - bottomBarRightWidth, bottomBarLeftWidth, bottomBarRightWidth, "MM\\BlankPanel", null, interfaceController);
            interfaceObjects.Add(bottomBarRight);

            // Right half of the bar, starting at 0.4995 with width 0.5005, so it meets panels that
            // end at 0.5005. Every units panel here gets the same red tint at one-third alpha.
            unitsPanel = new UnitsPanel();
            unitsPanel.Init("Game", "unitsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4995, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsPanel.alpha = 0.333f;
            unitsPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsPanel);

            // The next panels share the left-half rectangle (0 to 0.5005 or 0.5, full height) or
            // the whole bar, so they overlap one another. This file sets only their tint and
            // alpha. Those given menuBottomBackgroundLeft receive the left side panel before Init
            // runs.
            UnitsConstructionPanel unitsConstructionPanel = new UnitsConstructionPanel();
            unitsConstructionPanel.Init("Game", "unitsConstructionPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsConstructionPanel.alpha = 0.333f;
            unitsConstructionPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsConstructionPanel);

            unitsActionPanel = new UnitsActionPanel();
            unitsActionPanel.Init("Game", "unitsActionPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsActionPanel.alpha = 0.333f;
            unitsActionPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsActionPanel);

            unitsFleetPortalPanel = new UnitsFleetPortalPanel();
            unitsFleetPortalPanel.Init("Game", "unitsFleetPortalPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsFleetPortalPanel.alpha = 0.333f;
            unitsFleetPortalPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsFleetPortalPanel);

            UnitsProductionPanel unitsProductionPanel = new UnitsProductionPanel();
            unitsProductionPanel.menuBottomBackgroundLeft = bottomBarLeft;
            unitsProductionPanel.Init("Game", "unitsProductionPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsProductionPanel.alpha = 0.333f;
            unitsProductionPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsProductionPanel);

            UnitsCCPanel unitsCCPanel = new UnitsCCPanel();
            unitsCCPanel.menuBottomBackgroundLeft = bottomBarLeft;
            unitsCCPanel.Init("Game", "unitsCCPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsCCPanel.alpha = 0.333f;
            unitsCCPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsCCPanel);

            UnitsCSPanel unitsCSPanel = new UnitsCSPanel();
            unitsCSPanel.menuBottomBackgroundLeft = bottomBarLeft;
            unitsCSPanel.Init("Game", "unitsCSPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsCSPanel.alpha = 0.333f;
            unitsCSPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsCSPanel);

            UnitsCOPanel unitsCOPanel = new UnitsCOPanel();
            unitsCOPanel.menuBottomBackgroundLeft = bottomBarLeft;
            unitsCOPanel.Init("Game", "unitsCOPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsCOPanel.alpha = 0.333f;
            unitsCOPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsCOPanel);

            // The tower-defence panel spans the whole bar rather than its left half, and is kept
            // in a public field.
            unitsTowerDefensePanel = new UnitsTowerDefensePanel();
            unitsTowerDefensePanel.Init("Game", "unitsTowerDefensePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsTowerDefensePanel.alpha = 0.333f;
            unitsTowerDefensePanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsTowerDefensePanel);

            UnitsSuperWeaponPanel unitsSuperWeaponPanel = new UnitsSuperWeaponPanel();
            // Named "unitsProductionPanel", the same name as the production panel above, so a
            // setVisible call with that name reaches both.
            unitsSuperWeaponPanel.Init("Game", "unitsProductionPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsSuperWeaponPanel.alpha = 0.333f;
            unitsSuperWeaponPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsSuperWeaponPanel);

            UnitsCelestialBasePanel unitsCelBasePanel = new UnitsCelestialBasePanel();
            unitsCelBasePanel.menuBottomBackgroundLeft = bottomBarLeft;
            unitsCelBasePanel.Init("Game", "unitsCelestialBasePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsCelBasePanel.alpha = 0.333f;
            unitsCelBasePanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsCelBasePanel);

            UnitsCBBlankPanel unitsCBBlank = new UnitsCBBlankPanel();
            unitsCBBlank.menuBottomBackgroundLeft = bottomBarLeft;
            unitsCBBlank.Init("Game", "unitsCBBlankPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.5005, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsCBBlank.alpha = 0.333f;
            unitsCBBlank.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsCBBlank);

            UnitsMoonPanel unitsMoonPanel = new UnitsMoonPanel();
            // The moon and planet panels also cover the whole bar. Only the planet panel gets the
            // left side panel handle.
            unitsMoonPanel.Init("Game", "unitsMoonPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsMoonPanel.alpha = 0.333f;
            unitsMoonPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsMoonPanel);

            UnitsPlanetPanel unitsPlanetPanel = new UnitsPlanetPanel();
            unitsPlanetPanel.menuBottomBackgroundLeft = bottomBarLeft;
            unitsPlanetPanel.Init("Game", "unitsPlanetPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\WhiteBar", bottomBar, interfaceController);
            unitsPlanetPanel.alpha = 0.333f;
            unitsPlanetPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBar.interfaceObjects.Add(unitsPlanetPanel);

            UnitsChangeSystemPanel unitsChangeSystemPanel = new UnitsChangeSystemPanel();
            // Placed above the right side panel: y from -1.425 with a height of 1.5, so it reaches
            // 0.075 into its parent's own area.
            unitsChangeSystemPanel.Init("Game", "unitsChangeSystemPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, -1.425, 0.95, 1.5, "MM\\BlankPanel", bottomBarRight, interfaceController);
            unitsChangeSystemPanel.alpha = 0.333f;
            unitsChangeSystemPanel.objectColor = new Color(0.6f, 0.1f, 0.1f);
            bottomBarRight.interfaceObjects.Add(unitsChangeSystemPanel);

            InterfacePanel atPanel = new InterfacePanel();
            InterfacePanel defPanel = new InterfacePanel();

            // Victory, defeat and battle menus are roots added hidden. The battle menu spans y
            // 0.175 to 0.6 of the centre column, and the countdown sits directly above it from 0
            // to 0.175.
            InterfaceVictoryPanel victoryPanel = new InterfaceVictoryPanel();
            victoryPanel.Init("Game", "victoryPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.25, 0.5, 0.3, "MM\\MenuPanel2WideDark", null, interfaceController);
            victoryPanel.visible = false;
            interfaceObjects.Add(victoryPanel);
            InterfaceDefeatPanel defeatPanel = new InterfaceDefeatPanel();
            defeatPanel.Init("Game", "defeatPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.25, 0.5, 0.3, "MM\\MenuPanel2WideDark", null, interfaceController);
            defeatPanel.visible = false;
            interfaceObjects.Add(defeatPanel);
            battleMenu = new InterfaceBattleMenu();
            battleMenu.Init("Game", "battleMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.175, 0.5, 0.425, "MM\\BlankPanel", null, interfaceController);
            battleMenu.visible = false;
            interfaceObjects.Add(battleMenu);
            InterfaceBattleCountdown battleCountdown = new InterfaceBattleCountdown();
            battleCountdown.Init("Game", "battleCountdown", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.0, 0.5, 0.175, "MM\\BattleCountdown", null, interfaceController);
            battleCountdown.visible = false;
            interfaceObjects.Add(battleCountdown);

            // Hidden box whose text starts at "3". Only its construction is here; other code shows
            // it and changes the text through the public field.
            switchSystemPauseTimer = new InterfacePanel();
            switchSystemPauseTimer.Init("Game", "switchSystemPauseTimer", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.4, 0.2, 0.2, 0.10, "MM\\MetalPanel1", null, interfaceController);
            switchSystemPauseTimer.visible = false;
            switchSystemPauseTimer.objectText = "3";
            switchSystemPauseTimer.hasText = true;
            switchSystemPauseTimer.textCentered = true;
            switchSystemPauseTimer.textCenteredVert = true;
            switchSystemPauseTimer.fontSize = 1.5f;
            interfaceObjects.Add(switchSystemPauseTimer);

            InterfacePanel ip3 = new InterfacePanel();
            // ip3 and ip4 are the artwork for the two side panels and are the first entries in
            // each side panel's list. ip2 is a further cover layer added to the left panel after
            // ip3.
            ip3.Init("Game", "menuBottomBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BottomBarLeft", bottomBarLeft, interfaceController);
            bottomBarLeft.interfaceObjects.Add(ip3);

            InterfacePanel ip4 = new InterfacePanel();
            ip4.Init("Game", "menuBottomBackground", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BottomBarRight", bottomBarRight, interfaceController);
            bottomBarRight.interfaceObjects.Add(ip4);

            InterfaceUnitPanel ip2 = new InterfaceUnitPanel();
            ip2.Init("Game", "menuBottomBackgroundLeftCoverS", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BottomBarLeftOverS", bottomBarLeft, interfaceController);
            bottomBarLeft.interfaceObjects.Add(ip2);

            InterfaceUnitInfoPanel unitsInfo = new InterfaceUnitInfoPanel();

            InterfaceUnitPanel unitPortrait = new InterfaceUnitPanel();

            InterfacePanel unitName = new InterfacePanel();

            InterfacePanel unitHealth = new InterfacePanel();

            InterfaceUnitButton unitTypeButton = new InterfaceUnitButton();

            InterfacePanel unitType2 = new InterfacePanel();

            InterfacePanel minimapContainer = new InterfacePanel();
            // Takes most of the right panel. minimapContainer2 and minimapContainer3 cover its
            // left part (0.58 and 0.575 wide), but both are stored in bottomBarRight's list rather
            // than in minimapContainer's.
            minimapContainer.Init("Game", "minimapContainer", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0666, 0.109, 0.888, 0.809, "MM\\BlankPanel", bottomBarRight, interfaceController);
            bottomBarRight.interfaceObjects.Add(minimapContainer);

            InterfacePanel minimapContainer2 = new InterfacePanel();
            minimapContainer2.Init("Game", "minimapContainer", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.58, 1.0, "MM\\BlankPanel", minimapContainer, interfaceController);
            bottomBarRight.interfaceObjects.Add(minimapContainer2);

            InterfacePanel minimapContainer3 = new InterfacePanel();
            minimapContainer3.Init("Game", "minimapContainer", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 0.575, 1.0, "MM\\MenuPanel4", minimapContainer, interfaceController);
            bottomBarRight.interfaceObjects.Add(minimapContainer3);

            MiniMap minimap = new MiniMap();
            // The minimap sits 0.1 in from each edge of minimapContainer2.
            minimap.Init("Game", "minimap", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.100, 0.100, 0.800, 0.800, "Map\\MapBackground2", minimapContainer2, interfaceController);
            minimapContainer2.interfaceObjects.Add(minimap);

            InterfaceUnitPanel minimapContainer4 = new InterfaceUnitPanel();
            // Right column of the right panel, x 0.615 and 0.3825 wide. From top to bottom it
            // holds the Pause Menu button (through minimapContainer5), the tech and tech-level
            // buttons side by side at y 0.275, and the time readout from 0.675.
            minimapContainer4.Init("Game", "unitPortrait", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.615, 0.095, 0.3825, 0.82, "MM\\BlankPanel", minimapContainer, interfaceController);

            InterfaceUnitPanel minimapContainer5 = new InterfaceUnitPanel();
            // y = 0.18 - 0.17 = 0.01. It is added to the root list directly rather than to
            // minimapContainer4.
            minimapContainer5.Init("Game", "file", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.18-0.17, 1.0, 0.25, "MM\\BlankPanel", minimapContainer4, interfaceController);


            InterfaceButton button3D = new InterfaceButton();
            // Named "FileMenu"; only its label says Pause Menu.
            button3D.Init("Game", "FileMenu", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.025, 0.100, 0.95, 0.90, "MM\\BlankWideButtonUp", minimapContainer5, interfaceController);
            button3D.InitButton("MM\\BlankWideButtonDown", interfaceContent);
            button3D.visible = true;
            button3D.hasText = true;
            button3D.fontSize *= 0.9f;
            button3D.objectText = "Pause Menu";
            button3D.textCentered = true;
            button3D.textCenteredVert = true;
            button3D.fullscreen = false;
            minimapContainer5.interfaceObjects.Add(button3D);
            this.interfaceObjects.Add(minimapContainer5);

            InterfaceButton techButton = new InterfaceButton();
            // Its hover panel is parented to bottomBarRight at y -0.2, above the side panel, but
            // stored in minimapContainer4's list. The tech-level and time hover panels follow the
            // same arrangement.
            techButton.Init("Game", "techButton", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.025, 0.275, 0.475, 0.375, "MM\\TechButtonUp", minimapContainer4, interfaceController);
            techButton.InitButton("MM\\TechButtonDown", interfaceContent);
            techButton.fullscreen = false;
            techButton.hasText = true;
            techButton.fontSize *= 1.5f;
            techButton.fontType = 1;
            techButton.objectText = " ";
            techButton.textCentered = true;
            techButton.textCenteredVert = true;
            techButton.mouseOverInfo = new InterfacePanel();
            techButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, -0.2, 0.95, 0.25, "MM\\MenuMouseOverPanelRight", bottomBarRight, interfaceController);

            techButton.mouseOverInfo.visible = false;

            InterfacePanel mouseOver2;
            mouseOver2 = new InterfacePanel();
            mouseOver2.Init("Game", "UpgradeButtonMouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.0, 0.75, 0.5, "MM\\BlankPanel", techButton.mouseOverInfo, interfaceController);
            mouseOver2.visible = true;
            mouseOver2.hasText = true;
            mouseOver2.fontSize *= 1.1f;
            mouseOver2.objectText = "Open Research Menu";
            mouseOver2.textCentered = false;
            mouseOver2.textCenteredVert = true;
            techButton.mouseOverInfo.interfaceObjects.Add(mouseOver2);

            minimapContainer4.interfaceObjects.Add(techButton.mouseOverInfo);
            minimapContainer4.interfaceObjects.Add(techButton);

            currentTechLevelNumber = new InterfaceButton();
            // Replaces the field default. Its resting texture is a square button, its pressed
            // texture the blank panel, and its text starts at "1" until Update reads the player's
            // tech level.
            currentTechLevelNumber.Init("Game", "currentTechLevelNumber", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.505, 0.275, 0.475, 0.375, "IB\\ButtonSquareUp", minimapContainer4, interfaceController);
            currentTechLevelNumber.InitButton("MM\\BlankPanel", interfaceContent);
            currentTechLevelNumber.fullscreen = false;
            currentTechLevelNumber.hasText = true;
            currentTechLevelNumber.fontSize *= 1.5f;
            currentTechLevelNumber.fontType = 2;
            currentTechLevelNumber.objectText = "1";
            currentTechLevelNumber.textColor = new Color(237, 217, 127, 255);
            currentTechLevelNumber.textCentered = true;
            currentTechLevelNumber.textCenteredVert = true;
            currentTechLevelNumber.alpha = 0.5f;
            currentTechLevelNumber.mouseOverInfo = new InterfacePanel();
            currentTechLevelNumber.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, -0.2, 0.95, 0.25, "MM\\MenuMouseOverPanelRight", bottomBarRight, interfaceController);

            currentTechLevelNumber.mouseOverInfo.visible = false;

            mouseOver2 = new InterfacePanel();
            mouseOver2.Init("Game", "UpgradeButtonMouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.0, 0.75, 0.5, "MM\\BlankPanel", currentTechLevelNumber.mouseOverInfo, interfaceController);
            mouseOver2.visible = true;
            mouseOver2.hasText = true;
            mouseOver2.fontSize *= 1.1f;
            mouseOver2.objectText = "Current Tech Level";
            mouseOver2.textCentered = false;
            mouseOver2.textCenteredVert = true;
            currentTechLevelNumber.mouseOverInfo.interfaceObjects.Add(mouseOver2);

            minimapContainer4.interfaceObjects.Add(currentTechLevelNumber.mouseOverInfo);
            minimapContainer4.interfaceObjects.Add(currentTechLevelNumber);

            techPanel = new InterfaceTechPanel();
            // Replaces the default techPanel and is placed well above the bar (y -4.0, height 3.7,
            // with bottomBar as parent). Update shows it only while the controller's
            // techScreenActive is true on the Game screen.
            techPanel.Init("Game", "techPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, -4.0, 1.0, 3.7f, "MM\\BlankPanel", bottomBar, interfaceController);
            bottomBar.interfaceObjects.Add(techPanel);

            InterfaceButton timeButton = new InterfaceButton();
            // Time readout: a "System Time" caption in its top half and the systemTime info panel
            // in its bottom half, which starts blank. It has no pressed texture; it is an
            // InterfaceButton here only to carry a hover panel.
            timeButton.Init("Game", "timePanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.675, 1.0, 0.25, "MM\\BlankPanel", minimapContainer4, interfaceController);
            timeButton.visible = true;

            timeButton.mouseOverInfo = new InterfacePanel();
            timeButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.05, -0.2, 0.95, 0.25, "MM\\MenuMouseOverPanelRight", bottomBarRight, interfaceController);

            timeButton.mouseOverInfo.visible = false;

            mouseOver2 = new InterfacePanel();
            mouseOver2.Init("Game", "UpgradeButtonMouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.0, 0.75, 0.5, "MM\\BlankPanel", timeButton.mouseOverInfo, interfaceController);
            mouseOver2.visible = true;
            mouseOver2.hasText = true;
            mouseOver2.fontSize *= 1.1f;
            mouseOver2.objectText = "Total Game Time";
            mouseOver2.textCentered = false;
            mouseOver2.textCenteredVert = true;
            timeButton.mouseOverInfo.interfaceObjects.Add(mouseOver2);

            mouseOver2 = new InterfacePanel();
            mouseOver2.Init("Game", "gameSpeedMouseOverText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.25, 0.4, 0.75, 0.5, "MM\\BlankPanel", timeButton.mouseOverInfo, interfaceController);
            mouseOver2.visible = true;
            mouseOver2.hasText = true;
            mouseOver2.fontSize *= 1.1f;
            mouseOver2.objectText = "Game Speed:";
            mouseOver2.textCentered = false;
            mouseOver2.textCenteredVert = true;
            mouseOver2.textColor = new Color(237, 217, 127, 255);
            timeButton.mouseOverInfo.interfaceObjects.Add(mouseOver2);

            gameSpeedMouseOver = new InterfacePanel();
            // Value half of the game-speed line, kept in the field Update rewrites. Its initial
            // "1.5x" lasts only until the first Update.
            gameSpeedMouseOver.Init("Game", "gameSpeedMouseOver", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.65, 0.4, 0.75, 0.5, "MM\\BlankPanel", timeButton.mouseOverInfo, interfaceController);
            gameSpeedMouseOver.visible = true;
            gameSpeedMouseOver.hasText = true;
            gameSpeedMouseOver.fontSize *= 1.1f;
            gameSpeedMouseOver.objectText = "1.5x";
            gameSpeedMouseOver.textCentered = false;
            gameSpeedMouseOver.textCenteredVert = true;
            gameSpeedMouseOver.textColor = new Color(237, 217, 127, 255);
            timeButton.mouseOverInfo.interfaceObjects.Add(gameSpeedMouseOver);

            // The time hover panel enters minimapContainer4's list before ip5, the glass overlay,
            // and timeButton comes after both.
            minimapContainer4.interfaceObjects.Add(timeButton.mouseOverInfo);

            InterfacePanel panel4 = new InterfacePanel();
            panel4.Init("Game", "timePanelText", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.5, "MM\\BlankPanel", timeButton, interfaceController);
            panel4.visible = true;
            panel4.hasText = true;
            panel4.fontSize *= 1f;
            panel4.fontType = 1;
            panel4.objectText = "System Time";
            panel4.textCentered = true;
            panel4.textCenteredVert = true;
            timeButton.interfaceObjects.Add(panel4);

            InterfaceInfoPanel panel5 = new InterfaceInfoPanel();
            panel5.Init("Game", "systemTime", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.175, 0.5, 0.825, 0.5, "MM\\BlankPanel", timeButton, interfaceController);
            panel5.visible = true;
            panel5.hasText = true;
            panel5.fontSize *= 1.45f;
            panel5.fontType = 1;
            panel5.objectText = " ";
            panel5.textColor = new Color(237, 217, 127, 255);
            panel5.textCentered = false;
            panel5.textCenteredVert = true;
            timeButton.interfaceObjects.Add(panel5);

            InterfacePanel ip5 = new InterfacePanel();
            ip5.Init("Game", "unitPortrait", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\GlassPanel2", minimapContainer4, interfaceController);
            minimapContainer4.interfaceObjects.Add(ip5);

            minimapContainer4.interfaceObjects.Add(timeButton);

            minimapContainer.interfaceObjects.Add(minimapContainer4);

            InterfaceUnitPanel unitsPanel2 = new InterfaceUnitPanel();
            // Full-size layer over the left side panel carrying the three resource readouts, the
            // base options area and the selection area. It is added to the root list, not to
            // bottomBarLeft.
            unitsPanel2.Init("Game", "unitPortrait", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", bottomBarLeft, interfaceController);

            InterfaceUnitPanel unitsPanel3 = new InterfaceUnitPanel();
            // Metal, credits and IP readouts, each with a glass overlay child and text that starts
            // as a single space. moneyCredits and moneyIP are given the same rectangle (0.225,
            // 0.31, 0.25 × 0.13).
            unitsPanel3.Init("Game", "moneyMetal", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.225, 0.135, 0.25, 0.13, "MM\\BlankPanel", unitsPanel2, interfaceController);
            unitsPanel3.visible = true;
            unitsPanel3.hasText = true;
            unitsPanel3.fontSize *= 0.9f;
            unitsPanel3.objectText = " ";
            unitsPanel3.textCentered = false;
            unitsPanel3.textCenteredVert = true;

            InterfacePanel glasspanel = new InterfacePanel();
            glasspanel.Init("Game", "moneyMetalGlass", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\GlassPanel1", unitsPanel3, interfaceController);
            unitsPanel3.interfaceObjects.Add(glasspanel);

            unitsPanel2.interfaceObjects.Add(unitsPanel3);

            InterfaceUnitPanel unitsPanel4 = new InterfaceUnitPanel();
            unitsPanel4.Init("Game", "moneyCredits", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.225, 0.31, 0.25, 0.13, "MM\\BlankPanel", unitsPanel2, interfaceController);
            unitsPanel4.visible = true;
            unitsPanel4.hasText = true;
            unitsPanel4.fontSize *= 0.9f;
            unitsPanel4.objectText = " ";
            unitsPanel4.textCentered = false;
            unitsPanel4.textCenteredVert = true;

            InterfaceUnitPanel glassCreditPanel = new InterfaceUnitPanel();
            glassCreditPanel.Init("Game", "moneyCreditsGlass", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\GlassPanel1", unitsPanel4, interfaceController);
            unitsPanel4.interfaceObjects.Add(glassCreditPanel);

            unitsPanel2.interfaceObjects.Add(unitsPanel4);

            InterfaceUnitPanel unitsPanel5 = new InterfaceUnitPanel();
            unitsPanel5.Init("Game", "moneyIP", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.225, 0.31, 0.25, 0.13, "MM\\BlankPanel", unitsPanel2, interfaceController);
            unitsPanel5.visible = true;
            unitsPanel5.hasText = true;
            unitsPanel5.fontSize *= 0.9f;
            unitsPanel5.objectText = " ";
            unitsPanel5.textCentered = false;
            unitsPanel5.textCenteredVert = true;

            InterfaceUnitPanel glassIPPanel = new InterfaceUnitPanel();
            glassIPPanel.Init("Game", "moneyIPGlass", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\GlassPanel1", unitsPanel4, interfaceController);
            unitsPanel5.interfaceObjects.Add(glassIPPanel);

            unitsPanel2.interfaceObjects.Add(unitsPanel5);

            InterfaceUnitPanel unitsPanel6 = new InterfaceUnitPanel();
            // Base options area on the right of the left panel. The glass overlay ip6 is added
            // after the options panel.
            unitsPanel6.Init("Game", "unitPortrait", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.565, 0.1425, 0.355, 0.295, "MM\\MenuPanel3", unitsPanel2, interfaceController);

            unitsBaseOptionsPanel = new UnitsBaseOptionsPanel();
            unitsBaseOptionsPanel.menuBottomBackground = bottomBar;
            unitsBaseOptionsPanel.Init("Game", "unitsBaseOptionsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", unitsPanel6, interfaceController);
            unitsPanel6.interfaceObjects.Add(unitsBaseOptionsPanel);

            InterfaceUnitPanel ip6 = new InterfaceUnitPanel();
            ip6.Init("Game", "unitPortrait", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\GlassPanel2", unitsPanel6, interfaceController);
            unitsPanel6.interfaceObjects.Add(ip6);

            unitsPanel2.interfaceObjects.Add(unitsPanel6);

            InterfaceUnitPanel unitsPanel7 = new InterfaceUnitPanel();
            // x = 0.05 - 0.0025 = 0.0475. The selection, movement and solar-system panels share
            // its top 60%, and the control-groups panel fills the remaining 40%. unitsSSPanel is
            // also named "unitsControlGroupsPanel", so setVisible with that name reaches both it
            // and unitscgPanel.
            unitsPanel7.Init("Game", "unitPortrait", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0500 - 0.0025, 0.549, 0.885, 0.3750, "MM\\MenuPanel3", unitsPanel2, interfaceController);

            UnitsPSelectionPanel unitsPSelectionPanel = new UnitsPSelectionPanel();
            unitsPSelectionPanel.menuBottomBackground = bottomBar;
            unitsPSelectionPanel.Init("Game", "unitsPSelectionPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.60, "MM\\MenuPanel3", unitsPanel7, interfaceController);
            unitsPanel7.interfaceObjects.Add(unitsPSelectionPanel);

            UnitsMovementPanel unitsMovementPanel = new UnitsMovementPanel();
            unitsMovementPanel.menuBottomBackground = bottomBar;
            unitsMovementPanel.Init("Game", "unitsMovementPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.60, "MM\\MenuPanel3", unitsPanel7, interfaceController);
            unitsPanel7.interfaceObjects.Add(unitsMovementPanel);

            UnitsControlGroupsPanel unitscgPanel = new UnitsControlGroupsPanel();
            unitscgPanel.Init("Game", "unitsControlGroupsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.600, 1.0, 0.40, "MM\\MenuPanel3", unitsPanel7, interfaceController);
            unitsPanel7.interfaceObjects.Add(unitscgPanel);

            UnitsSolarSystemPanel unitsSSPanel = new UnitsSolarSystemPanel();
            unitsSSPanel.menuBottomBackground = bottomBar;
            unitsSSPanel.Init("Game", "unitsControlGroupsPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 0.60, "MM\\MenuPanel3", unitsPanel7, interfaceController);
            unitsPanel7.interfaceObjects.Add(unitsSSPanel);

            InterfaceUnitPanel ip7 = new InterfaceUnitPanel();
            ip7.Init("Game", "unitPortrait", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "MM\\GlassPanel2", unitsPanel7, interfaceController);
            unitsPanel7.interfaceObjects.Add(ip7);

            unitsPanel2.interfaceObjects.Add(unitsPanel7);

            this.interfaceObjects.Add(unitsPanel2);

            UnitsFlagshipPanel unitFS = new UnitsFlagshipPanel();
            // allowsClickThrough is set before Init. The height is 1 - 0.249975 + 0.0115 - 0.135 =
            // 0.626525, so starting at y 0.135 the column reaches 0.761525, which is 0.0115 below
            // the top edge of the side panels at 0.750025.
            unitFS.allowsClickThrough = true;
            unitFS.Init("Game", "flagshipPanel", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.86, 0.135, 0.14, 1.0 - bottomBarRightWidth + 0.0115 - 0.135, "MM\\BlankPanel", null, interfaceController);
            interfaceObjects.Add(unitFS);
        


            // Added last, so it is the final root and covers the whole HUD. Update removes every
            // root with this name at the start of its next call, so it lasts only until the first
            // Update after the build.
            InterfacePanel loadingScreen = new InterfacePanel();
            loadingScreen.Init("Game", "loadingScreen", interfaceContent, interfaceGraphics, screenWidth, screenHeight, 0.0, 0.0, 1.0, 1.0, "LS\\LoadingScreen1", null, interfaceController);
            interfaceObjects.Add(loadingScreen);
            

            // Calls the controller's Update with the screen name, the literal "NULL" and 0. The
            // battle and planetary builders below do only this.
            interfaceController.Update(name, "NULL", 0);
        }

        /// <summary>
        /// Sets only name and notifies the controller. It adds no objects, so the current tree
        /// stays as it is.
        /// </summary>
        public void InitBattleMenu()
        {
            name = "BattleMenu";
            interfaceController.Update(name, "NULL", 0);
        }

        /// <summary>
        /// Same as InitBattleMenu under the name "PlanetMenu".
        /// </summary>
        public void InitPlanetaryMenu()
        {
            name = "PlanetMenu";
            interfaceController.Update(name, "NULL", 0);
        }

        /// <summary>
        /// Runs once per frame. It stores the mouse state, drops any loading screen, runs the
        /// screen logic keyed on name, and refreshes HUD text and selection-dependent flags on the
        /// controller and game. It then updates every root with the stored mouse state, and only
        /// after that asks the controller for a screen change, so ChangeScreen never runs while the
        /// object loop is walking the list. The resetScrollPanels counter is stepped last.
        /// </summary>
        public void Update(double mX, double mY, bool mL, bool mR)
        {
            mouseX = mX;
            mouseY = mY;

            mouseLeft = mL;
            mouseRight = mR;

            // The loop below walks backwards, so RemoveAt never shifts an index it has yet to
            // visit. Every root named loadingScreen is removed, not only the first.
            int i;
            //Remove loading screen in the game if there is one.
            for (i = interfaceObjects.Count - 1; i >= 0; i--)
            {
                if (interfaceObjects[i].name == "loadingScreen")
                {
                    interfaceObjects.RemoveAt(i);
                }
            }

            //Animate Main Menu Stars
            float rand;
            // These temporaries are shared by all five layer loops, so each loop fully reassigns
            // them before use.
            Vector2 offset;
            Vector2 distToCent;
            Vector2 distToCentDim;
            // The five starfield layers and three ships move only while the main menu is current.
            // Their lists and fields are filled only by InitMainMenuInterface, so mainMenuShipL
            // and the other ships are non-null under this check.
            if (name == "MainMenu")
            {
                for (i = 0; i < mainMenuStars.Count; i++)
                {
                    // A star is respawned once its box is wholly off screen on either axis. For
                    // example, percentOffset.X = 1.003 with width 0.002 gives 1.001 > 1. It comes
                    // back near the centre: Next(-100, 100) × 0.001 gives -0.1 to 0.099, with
                    // alpha 0 and a warm colour whose green is 200 to 254 and blue 150 to 254.
                    if (mainMenuStars[i].percentOffset.X + mainMenuStars[i].percentDimensions.X < 0 || mainMenuStars[i].percentOffset.X - mainMenuStars[i].percentDimensions.X > 1 || mainMenuStars[i].percentOffset.Y + mainMenuStars[i].percentDimensions.Y < 0 || mainMenuStars[i].percentOffset.Y - mainMenuStars[i].percentDimensions.Y > 1)
                    {
                        rand = 0.001f + (float)(starsRand.NextDouble() * 0.001f);
                        mainMenuStars[i].percentDimensions.X = rand;
                        mainMenuStars[i].percentDimensions.Y = rand * ((float)screenWidth / (float)screenHeight);
                        offset = new Vector2(0, 0);
                        offset.X = starsRand.Next(-100, 100);
                        offset.Y = starsRand.Next(-100, 100);
                        offset *= 0.001f;
                        mainMenuStars[i].percentOffset.X = 0.5f + offset.X;
                        mainMenuStars[i].percentOffset.Y = 0.5f + offset.Y;
                        mainMenuStars[i].alpha = 0;
                        mainMenuStars[i].objectColor = new Color(255, starsRand.Next(200, 255), starsRand.Next(150, 255));
                    }
                    // distToCent points from the star toward the centre, so subtracting it moves
                    // the star outward, with speed proportional to its distance; stars accelerate
                    // as they leave. At 60 fps, a star at (0.6, 0.5) gets (-0.1, 0) × 0.75 / 60 =
                    // (-0.00125, 0) and moves to 0.60125. Its size grows by 0.00125 × 0.005 and
                    // its alpha by 0.00125 × 1.5. A star exactly at the centre has zero distance
                    // and does not move.
                    distToCent = new Vector2(0.5f, 0.5f) - mainMenuStars[i].percentOffset;
                    distToCent *= 0.75f;
                    // Scaling by ElapsedGameTime makes the speed independent of frame rate. A long
                    // frame moves every star further in one step.
                    distToCent *= (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalSeconds);
                    distToCentDim = new Vector2(distToCent.Length(), distToCent.Length() * ((float)screenWidth / (float)screenHeight));
                    distToCentDim *= 0.005f;
                    mainMenuStars[i].percentOffset -= distToCent;
                    mainMenuStars[i].percentDimensions += distToCentDim;
                    // posNeedsUpdate tells the panel its percent values changed, since they are
                    // written directly here rather than through Init.
                    mainMenuStars[i].posNeedsUpdate = true;
                    mainMenuStars[i].alpha += distToCent.Length() * 1.5f;
                }
                // Same as the first layer, but with a speed factor of 0.5625 (0.75 applied twice),
                // a wider respawn zone (×0.004, giving -0.4 to 0.396) and a faster fade-in (×2).
                for (i = 0; i < mainMenuStars2.Count; i++)
                {
                    if (mainMenuStars2[i].percentOffset.X + mainMenuStars2[i].percentDimensions.X < 0 || mainMenuStars2[i].percentOffset.X - mainMenuStars2[i].percentDimensions.X > 1 || mainMenuStars2[i].percentOffset.Y + mainMenuStars2[i].percentDimensions.Y < 0 || mainMenuStars2[i].percentOffset.Y - mainMenuStars2[i].percentDimensions.Y > 1)
                    {
                        rand = 0.001f + (float)(starsRand.NextDouble() * 0.001f);
                        mainMenuStars2[i].percentDimensions.X = rand;
                        mainMenuStars2[i].percentDimensions.Y = rand * ((float)screenWidth / (float)screenHeight);
                        offset = new Vector2(0, 0);
                        offset.X = starsRand.Next(-100, 100);
                        offset.Y = starsRand.Next(-100, 100);
                        offset *= 0.004f;
                        mainMenuStars2[i].percentOffset.X = 0.5f + offset.X;
                        mainMenuStars2[i].percentOffset.Y = 0.5f + offset.Y;
                        mainMenuStars2[i].alpha = 0;
                        mainMenuStars2[i].objectColor = new Color(255, starsRand.Next(200, 255), starsRand.Next(150, 255));
                    }
                    distToCent = new Vector2(0.5f, 0.5f) - mainMenuStars2[i].percentOffset;
                    distToCent *= 0.75f;
                    distToCent *= 0.75f;
                    distToCent *= (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalSeconds);
                    distToCentDim = new Vector2(distToCent.Length(), distToCent.Length() * ((float)screenWidth / (float)screenHeight));
                    distToCentDim *= 0.005f;
                    mainMenuStars2[i].percentOffset -= distToCent;
                    mainMenuStars2[i].percentDimensions += distToCentDim;
                    mainMenuStars2[i].posNeedsUpdate = true;
                    mainMenuStars2[i].alpha += distToCent.Length() * 2f;
                }

                // Clouds use a speed factor of 1.5, twice the first star layer's. They grow by
                // half the step length rather than 0.005 of it, and their colour is not changed on
                // respawn.
                for (i = 0; i < mainMenuClouds.Count; i++)
                {
                    if (mainMenuClouds[i].percentOffset.X + mainMenuClouds[i].percentDimensions.X < 0 || mainMenuClouds[i].percentOffset.X - mainMenuClouds[i].percentDimensions.X > 1 || mainMenuClouds[i].percentOffset.Y + mainMenuClouds[i].percentDimensions.Y < 0 || mainMenuClouds[i].percentOffset.Y - mainMenuClouds[i].percentDimensions.Y > 1)
                    {
                        rand = 0.010f + (float)(starsRand.NextDouble() * 0.01f);
                        mainMenuClouds[i].percentDimensions.X = rand;
                        mainMenuClouds[i].percentDimensions.Y = rand * ((float)screenWidth / (float)screenHeight);
                        offset = new Vector2(0, 0);
                        offset.X = starsRand.Next(-100, 100);
                        offset.Y = starsRand.Next(-100, 100);
                        offset *= 0.001f;
                        mainMenuClouds[i].percentOffset.X = 0.5f + offset.X;
                        mainMenuClouds[i].percentOffset.Y = 0.5f + offset.Y;
                        mainMenuClouds[i].alpha = 0;
                    }
                    distToCent = new Vector2(0.5f, 0.5f) - mainMenuClouds[i].percentOffset;
                    distToCent *= 1.5f;
                    distToCent *= (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalSeconds);
                    distToCentDim = new Vector2(distToCent.Length(), distToCent.Length() * ((float)screenWidth / (float)screenHeight));
                    distToCentDim *= 0.5f;
                    mainMenuClouds[i].percentOffset -= distToCent;
                    mainMenuClouds[i].percentDimensions += distToCentDim;
                    mainMenuClouds[i].posNeedsUpdate = true;
                    mainMenuClouds[i].alpha += distToCent.Length() * 1.25f;
                }
                // Rings respawn once wider than 8, coming back 0.01 to 0.02 wide with jitter of at
                // most ±0.01. Each frame, cent is half the distance from the ring's percentOffset
                // to the centre times the frame time. The ring grows by 2 × cent across and shifts
                // by half that growth, so its centre stays put. At 60 fps, a ring whose offset is
                // 1.0 from the centre grows by 2 × 0.5 / 60 ≈ 0.0167 per frame.
                for (i = 0; i < mainMenuRings.Count; i++)
                {
                    if (mainMenuRings[i].percentDimensions.X > 8)
                    {
                        rand = 0.010f + (float)(starsRand.NextDouble() * 0.01f);
                        mainMenuRings[i].percentDimensions.X = rand;
                        mainMenuRings[i].percentDimensions.Y = rand * ((float)screenWidth / (float)screenHeight);
                        offset = new Vector2(0, 0);
                        offset.X = starsRand.Next(-100, 100);
                        offset.Y = starsRand.Next(-100, 100);
                        offset *= 0.0001f;
                        mainMenuRings[i].percentOffset.X = 0.5f + offset.X;
                        mainMenuRings[i].percentOffset.Y = 0.5f + offset.Y;
                        mainMenuRings[i].alpha = 0;
                    }
                    distToCent = new Vector2(0.5f, 0.5f) - mainMenuRings[i].percentOffset;
                    float cent = distToCent.Length();
                    cent *= 0.5f;
                    cent *= (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalSeconds);
                    distToCentDim = new Vector2(cent, cent * ((float)screenWidth / (float)screenHeight));
                    distToCentDim *= 2f;
                    mainMenuRings[i].percentOffset -= distToCentDim * 0.5f;
                    mainMenuRings[i].percentDimensions += distToCentDim;
                    mainMenuRings[i].posNeedsUpdate = true;
                    mainMenuRings[i].alpha += cent * 0.1f * 2.0f;
                    // The cap holds rings at 0.075 alpha however long they grow.
                    if (mainMenuRings[i].alpha > 0.075)
                    {
                        mainMenuRings[i].alpha = 0.075f;
                    }
                }
                // The second ring set respawns with alpha 0.1 and a tenth of the jitter. It grows
                // 1.5 times as fast as the first set and fades out instead of brightening: alpha
                // drops by a quarter of cent each frame.
                for (i = 0; i < mainMenuRings2.Count; i++)
                {
                    if (mainMenuRings2[i].percentDimensions.X > 8)
                    {
                        rand = 0.010f + (float)(starsRand.NextDouble() * 0.01f);
                        mainMenuRings2[i].percentDimensions.X = rand;
                        mainMenuRings2[i].percentDimensions.Y = rand * ((float)screenWidth / (float)screenHeight);
                        offset = new Vector2(0, 0);
                        offset.X = starsRand.Next(-100, 100);
                        offset.Y = starsRand.Next(-100, 100);
                        offset *= 0.0001f * 0.10f;
                        mainMenuRings2[i].percentOffset.X = 0.5f + offset.X;
                        mainMenuRings2[i].percentOffset.Y = 0.5f + offset.Y;
                        mainMenuRings2[i].alpha = 0.100f;
                    }
                    distToCent = new Vector2(0.5f, 0.5f) - mainMenuRings2[i].percentOffset;
                    float cent = distToCent.Length();
                    cent *= 0.5f;
                    cent *= (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalSeconds);
                    distToCentDim = new Vector2(cent, cent * ((float)screenWidth / (float)screenHeight));
                    distToCentDim *= 3f;
                    mainMenuRings2[i].percentOffset -= distToCentDim * 0.5f;
                    mainMenuRings2[i].percentDimensions += distToCentDim;
                    mainMenuRings2[i].posNeedsUpdate = true;
                    mainMenuRings2[i].alpha -= cent * 0.25f;
                }
                // Each ship axis runs a drift timer. When the time left in shipMovement is spent,
                // a new timer of up to just over 0.1 is drawn, along with a direction factor from
                // -0.5 to 0.5. Otherwise the step is elapsed milliseconds / 100000 (about 0.000167
                // at 60 fps). It is taken off the timer and applied times the direction, so a
                // timer of 0.05 lasts five seconds of game time. A frame that picks a new timer
                // does not move the ship.
                float randX, randY;
                
                //Animate the main menu ships
                if (shipMovementL.Y <= 0)
                {
                    shipMovementL.Y = (float)(starsRand.NextDouble() * 0.10000000149011612);
                    shipMovementLDir.Y = (float)(starsRand.NextDouble() - 0.5);
                } else
                {
                    // The ship reverses only when it is at the edge of its band and still heading
                    // outward, so vertical offsets stay roughly between 0.005 and 0.025 inside the
                    // container.
                    if (mainMenuShipL.percentOffset.Y <= 0.005 && shipMovementLDir.Y < 0)
                    {
                        shipMovementLDir.Y *= -1;
                    }
                    if (mainMenuShipL.percentOffset.Y >= 0.025 && shipMovementLDir.Y > 0)
                    {
                        shipMovementLDir.Y *= -1;
                    }
                    randY = (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 100000);
                    shipMovementL.Y -= randY;
                    mainMenuShipL.percentOffset.Y += randY * shipMovementLDir.Y;
                    mainMenuShipL.posNeedsUpdate = true;
                }
                if (shipMovementL.X <= 0)
                {
                    shipMovementL.X = (float)(starsRand.NextDouble() * 0.10000000149011612);
                    shipMovementLDir.X = (float)(starsRand.NextDouble() - 0.5);
                }
                else
                {
                    // The horizontal band is -0.005 to 0.005 for the left and middle ships. The
                    // right ship's lower edge is 0.
                    if (mainMenuShipL.percentOffset.X <= -0.005 && shipMovementLDir.X < 0)
                    {
                        shipMovementLDir.X *= -1;
                    }
                    if (mainMenuShipL.percentOffset.X >= 0.005 && shipMovementLDir.X > 0)
                    {
                        shipMovementLDir.X *= -1;
                    }
                    randX = (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 100000);
                    shipMovementL.X -= randX;
                    mainMenuShipL.percentOffset.X += randX * shipMovementLDir.X;
                    mainMenuShipL.posNeedsUpdate = true;
                }
                
                if (shipMovementR.Y <= 0)
                {
                    shipMovementR.Y = (float)(starsRand.NextDouble() * 0.10000000149011612);
                    shipMovementRDir.Y = (float)(starsRand.NextDouble() - 0.5);
                }
                else
                {
                    if (mainMenuShipR.percentOffset.Y <= 0.005 && shipMovementRDir.Y < 0)
                    {
                        shipMovementRDir.Y *= -1;
                    }
                    if (mainMenuShipR.percentOffset.Y >= 0.025 && shipMovementRDir.Y > 0)
                    {
                        shipMovementRDir.Y *= -1;
                    }
                    randY = (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 100000);
                    shipMovementR.Y -= randY;
                    mainMenuShipR.percentOffset.Y += randY * shipMovementRDir.Y;
                    mainMenuShipR.posNeedsUpdate = true;
                }
                if (shipMovementR.X <= 0)
                {
                    shipMovementR.X = (float)(starsRand.NextDouble() * 0.10000000149011612);
                    shipMovementRDir.X = (float)(starsRand.NextDouble() - 0.5);
                }
                else
                {
                    if (mainMenuShipR.percentOffset.X <= 0.000 && shipMovementRDir.X < 0)
                    {
                        shipMovementRDir.X *= -1;
                    }
                    if (mainMenuShipR.percentOffset.X >= 0.005 && shipMovementRDir.X > 0)
                    {
                        shipMovementRDir.X *= -1;
                    }
                    randX = (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 100000);
                    shipMovementR.X -= randX;
                    mainMenuShipR.percentOffset.X += randX * shipMovementRDir.X;
                    mainMenuShipR.posNeedsUpdate = true;
                }
                if (shipMovementM.Y <= 0)
                {
                    shipMovementM.Y = (float)(starsRand.NextDouble() * 0.10000000149011612);
                    shipMovementMDir.Y = (float)(starsRand.NextDouble() - 0.5);
                }
                else
                {
                    if (mainMenuShipM.percentOffset.Y <= 0.005 && shipMovementMDir.Y < 0)
                    {
                        shipMovementMDir.Y *= -1;
                    }
                    if (mainMenuShipM.percentOffset.Y >= 0.025 && shipMovementMDir.Y > 0)
                    {
                        shipMovementMDir.Y *= -1;
                    }
                    randY = (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 100000);
                    shipMovementM.Y -= randY;
                    mainMenuShipM.percentOffset.Y += randY * shipMovementMDir.Y;
                    mainMenuShipM.posNeedsUpdate = true;
                }
                if (shipMovementM.X <= 0)
                {
                    shipMovementM.X = (float)(starsRand.NextDouble() * 0.10000000149011612);
                    shipMovementMDir.X = (float)(starsRand.NextDouble() - 0.5);
                }
                else
                {
                    if (mainMenuShipM.percentOffset.X <= -0.005 && shipMovementMDir.X < 0)
                    {
                        shipMovementMDir.X *= -1;
                    }
                    if (mainMenuShipM.percentOffset.X >= 0.005 && shipMovementMDir.X > 0)
                    {
                        shipMovementMDir.X *= -1;
                    }
                    randX = (float)(interfaceController.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 100000);
                    shipMovementM.X -= randX;
                    mainMenuShipM.percentOffset.X += randX * shipMovementMDir.X;
                    mainMenuShipM.posNeedsUpdate = true;
                }
            }

			//Pause Menu Buttons.
			if (name == "Pause")
			{
                // Save is first enabled and shown every frame. With more than two solar systems,
                // any battle event in any system whose battleFinished is false hides Save and
                // shows the faded copy. With two or fewer systems, the check is skipped and the
                // faded copy keeps whatever visibility it had. For example, three systems with one
                // unfinished battle between them give the disabled state.
                SavingButton.buttonDisabled = false;
                SavingButton.visible = true;
				if (interfaceController.controllerGame.level1.solarSystems.Count > 2 && SavingButton != null)
				{
					bool theSystemIsBeingAttEd = false;
					for (int sysIndex = 0; sysIndex < interfaceController.controllerGame.level1.solarSystems.Count; sysIndex++)
					{
						for (int eventIndex = 0; eventIndex < interfaceController.controllerGame.level1.solarSystems[sysIndex].battleEvents.Count; eventIndex++)
						{
							if (!interfaceController.controllerGame.level1.solarSystems[sysIndex].battleEvents[eventIndex].battleFinished)
							{
								theSystemIsBeingAttEd = true;
							}
						}
					}
					if (theSystemIsBeingAttEd)
					{
                        SavingButton.buttonDisabled = true;
                        SavingButton.visible = false;
                        SavingDisabledButton.visible = true;
					} else
					{
                        SavingButton.buttonDisabled = false;
                        SavingButton.visible = true;
                        SavingDisabledButton.visible = false;
					}
				}
				
				// Both toggles act on a pressed button once the left mouse button is up, that is,
				// on release. Retreat hides the regular buttons and shows the warning; Cancel
				// restores them. On the standard and boss-rush layouts these fields hold objects
				// that are not part of the visible tree.
				if (EndMissionButton.pressed && !mL)
				{
					confirmButtons.visible = true;
					regularButtons.visible = false;
				}
				if (unconfirmButton.pressed && !mL)
				{
					confirmButtons.visible = false;
					regularButtons.visible = true;
				}
			}



            // The research panel is shown only on the Game screen while the controller's
            // techScreenActive is true. On every other screen it is forced hidden.
            if (interfaceController.techScreenActive && name == "Game")
            {
                techPanel.visible = true;
            }
            else
            {
                techPanel.visible = false;
            }

            int j1;
            // For each player whose factionName is "player", the label is set to match techLevel 1
            // to 4. Any other level leaves the text unchanged. The inequality checks mean the
            // string is assigned only when it differs.
            for (j1 = 0; j1 < interfaceController.controllerGame.level1.players.Count; j1++)
            {
                if (interfaceController.controllerGame.level1.players[j1].factionName == "player")
                {
                    if (interfaceController.controllerGame.level1.players[j1].techLevel == 1 && currentTechLevelNumber.objectText != "1")
                    {
                        currentTechLevelNumber.objectText = "1";
                    }
                    if (interfaceController.controllerGame.level1.players[j1].techLevel == 2 && currentTechLevelNumber.objectText != "2")
                    {
                        currentTechLevelNumber.objectText = "2";
                    }
                    if (interfaceController.controllerGame.level1.players[j1].techLevel == 3 && currentTechLevelNumber.objectText != "3")
                    {
                        currentTechLevelNumber.objectText = "3";
                    }
                    if (interfaceController.controllerGame.level1.players[j1].techLevel == 4 && currentTechLevelNumber.objectText != "4")
                    {
                        currentTechLevelNumber.objectText = "4";
                    }
                }
            }

            // timeFactor is formatted with ToString and an "x" suffix, so a factor of 2 gives
            // "2x". The first assignment is always overwritten. The label is reassigned only when
            // the text changes.
            string gameSpeedText = "1x";
            gameSpeedText = interfaceController.controllerGame.time.timeFactor.ToString() + "x";
            if (gameSpeedMouseOver.objectText != gameSpeedText)
            {
                gameSpeedMouseOver.objectText = gameSpeedText;
            }

            // If no selected object is one of the five listed cruiser or platform types, the
            // game's shipUpgradeType is reset to -1. Selected ids that FindObjectWithIndex cannot
            // resolve (-1) are skipped.
            bool hasCruiser = false;
            int k1;
            int index;
            for (k1 = 0; k1 < interfaceController.controllerGame.selectedObjects.Count; k1++)
            {
                index = interfaceController.controllerGame.FindObjectWithIndex(interfaceController.controllerGame.selectedObjects[k1]);
                if (index != -1)
                {
                    if (interfaceController.controllerGame.ActiveObjects[index].typeOfObject == "cruiser1" || interfaceController.controllerGame.ActiveObjects[index].typeOfObject == "uCruiser1" || interfaceController.controllerGame.ActiveObjects[index].typeOfObject == "uArtilleryCruiser" || interfaceController.controllerGame.ActiveObjects[index].typeOfObject == "uAssaultCruiser" || interfaceController.controllerGame.ActiveObjects[index].typeOfObject == "defensePlatform1" )
                    {
                        hasCruiser = true;
                    }
                }
            }
            if (!hasCruiser)
            {
                interfaceController.controllerGame.shipUpgradeType = -1;
            }
            
            // The controller's researchScreenActiveE flag is cleared when no selected object is a
            // CommandCenter, and researchScreenActiveU below is cleared when none is a
            // CommandShip. These loops only ever clear the flags, never set them.
            bool researchScreenActive = false;
            
            int k;
            int l;
            for (k = 0; k < interfaceController.controllerGame.selectedObjects.Count; k++)
            {
                l = interfaceController.controllerGame.FindObjectWithIndex(interfaceController.controllerGame.selectedObjects[k]);
                if (l != -1)
                {
                    if (interfaceController.controllerGame.ActiveObjects[l].typeOfObject == "CommandCenter")
                    {
                        researchScreenActive = true;
                    }
                }
            }
            if (!researchScreenActive)
            {
                interfaceController.researchScreenActiveE = false;
            }

            bool researchScreenActive2 = false;

            int k3;
            int l3;
            for (k3 = 0; k3 < interfaceController.controllerGame.selectedObjects.Count; k3++)
            {
                l3 = interfaceController.controllerGame.FindObjectWithIndex(interfaceController.controllerGame.selectedObjects[k3]);
                if (l3 != -1)
                {
                    if (interfaceController.controllerGame.ActiveObjects[l3].typeOfObject == "CommandShip")
                    {
                        researchScreenActive2 = true;
                    }
                }
            }
            if (!researchScreenActive2)
            {
                interfaceController.researchScreenActiveU = false;
            }

            // Roots update in list order, each receiving the same stored mouse values.
            int j;
            for (j = 0; j < interfaceObjects.Count; j++)
            {
                interfaceObjects[j].Update(mouseX, mouseY, mouseLeft, mouseRight);
            }

            // A nextScreen of -1 means stay. Otherwise the controller is reset first and then the
            // whole tree is rebuilt. The new objects are not updated until the next call.
            InterfaceAction nextScreen = interfaceController.CheckScreenController();
            if (nextScreen.nextScreen != -1)
            {
                interfaceController.ResetController();
                
                ChangeScreen(nextScreen.nextScreen);
            }
            
            // A value set to 1 is raised to 2 at the end of this call and cleared to 0 at the end
            // of the next. The objects therefore see it as nonzero during at most two consecutive
            // object passes. Zero stays zero.
            if (interfaceController.resetScrollPanels > 1)
            {
                interfaceController.resetScrollPanels = 0;
            }
            else if (interfaceController.resetScrollPanels > 0)
            {
                interfaceController.resetScrollPanels += 1;
            }
        }

        /// <summary>
        /// Forwards to every root, visible or not, with the visible system's width and length as mW
        /// and mH.
        /// </summary>
        public virtual void DrawMiniMap(Game1 game, int mW, int mH)
        {
            for (int i = 0; i < interfaceObjects.Count; i++ )
            {
                interfaceObjects[i].DrawMiniMap(game, mW, mH);
            }
        }

        /// <summary>
        /// Same forwarding pattern as DrawMiniMap, for the units panel pass.
        /// </summary>
        public virtual void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].DrawUnitsPanel(game, mW, mH);
            }
        }

        /// <summary>
        /// Sets visible on every root whose name equals itemName, then passes the call on to every
        /// root, matched or not, so each can apply it to its own children. All matches change, not
        /// just the first. A name used by several panels, such as unitsProductionPanel, changes all
        /// of them.
        /// </summary>
        public void setVisible(bool vis, string itemName)
        {
            for (int i = 0; i < interfaceObjects.Count; i++ )
            {
                if (interfaceObjects[i].name == itemName )
                {
                    interfaceObjects[i].visible = vis;
                }
                interfaceObjects[i].setVisible(vis, itemName);
            }
        }

        /// <summary>
        /// Asks each selected refinery to spawn a unit of shipType and ignores other selected
        /// objects. The cast to ModuleRefinery relies on typeOfObject being "refinery" only for
        /// objects of that class.
        /// </summary>
        public void BuildHarvester(int shipType)
        {
            if (interfaceController.controllerGame.selectedObjects.Count > 0)
            {
                for (int k = 0; k < interfaceGame.selectedObjects.Count; k++)
                {
                    // The index from FindObjectWithIndex goes straight into ActiveObjects, here
                    // and in the three methods below, so each selected id must resolve to an
                    // active object.
                    GameObject movingUnit = interfaceGame.ActiveObjects[interfaceGame.FindObjectWithIndex(interfaceGame.selectedObjects[k])];
                    if (movingUnit.typeOfObject == "refinery")
                    {
                        ModuleRefinery movingUnit2 = (ModuleRefinery)movingUnit;
                        movingUnit2.SpawnUnit(shipType);
                    }
                }
            }
        }

        /// <summary>
        /// Calls UpgradeUnit on each selected object that is not an mcs, planet or battleMarker and
        /// not a building. Every such object is cast to Unit, so any other selectable type that can
        /// pass this filter must be a Unit.
        /// </summary>
        public void BuildUpgrade(int shipType)
        {
            if (interfaceController.controllerGame.selectedObjects.Count > 0)
            {
                for (int k = 0; k < interfaceGame.selectedObjects.Count; k++)
                {
                    GameObject go = interfaceGame.ActiveObjects[interfaceGame.FindObjectWithIndex(interfaceGame.selectedObjects[k])];
                    if (go.typeOfObject != "mcs" && go.typeOfObject != "planet" && go.typeOfObject != "battleMarker" && !go.isBuilding)
                    {
                        Unit movingUnit = (Unit)go;
                        movingUnit.UpgradeUnit(shipType);
                    }
                }
            }
        }

        /// <summary>
        /// Asks each selected mcs to spawn building shipType. The cast to MCS relies on the "mcs"
        /// type string.
        /// </summary>
        public void BuildStructure(int shipType)
        {
            if (interfaceController.controllerGame.selectedObjects.Count > 0)
            {
                for (int k = 0; k < interfaceGame.selectedObjects.Count; k++)
                {
                    GameObject movingUnit = interfaceGame.ActiveObjects[interfaceGame.FindObjectWithIndex(interfaceGame.selectedObjects[k])];
                    if (movingUnit.typeOfObject == "mcs")
                    {
                        MCS movingUnit2 = (MCS)movingUnit;
                        movingUnit2.SpawnBuilding(shipType);
                    }
                }
            }
        }

        /// <summary>
        /// Calls RepairUnit on every selected object, with no type filter. The shipType argument is
        /// not passed on.
        /// </summary>
        public void Repair(int shipType)
        {
            if (interfaceController.controllerGame.selectedObjects.Count > 0)
            {
                for (int k = 0; k < interfaceGame.selectedObjects.Count; k++)
                {
                    GameObject movingUnit = interfaceGame.ActiveObjects[interfaceGame.FindObjectWithIndex(interfaceGame.selectedObjects[k])];
                    movingUnit.RepairUnit();
                }
            }
        }

        /// <summary>
        /// Ids UnitSelected has already examined since the selection was last empty. An id stays
        /// here until an empty or hidden call clears the whole list.
        /// </summary>
        public List<int> alreadySelectedList = new List<int>();

        /// <summary>
        /// Shows the command button groups that match the current selection, and hides them all
        /// when the selection is empty or displayThis is false. Each group is shown at most once:
        /// the ButtonsVisible flags record that it is on, and alreadySelectedList stops an id being
        /// examined twice. Deselecting one object while others stay selected therefore does not
        /// hide its group. For example, select a shipyard and its commands appear; add an mcs and
        /// construction commands appear; drop the shipyard and both stay until the selection
        /// empties.
        /// </summary>
        public void UnitSelected(bool displayThis)
        {
            if (interfaceGame.selectedObjects.Count == 0 || !displayThis)
            {
                alreadySelectedList.Clear();

                // lastSelectedEmpty makes the hide run once per stretch of empty calls. It starts
                // false, so the very first empty call also hides. Each Display call sets its last
                // flag to true, which is why the last flags are cleared after the calls.
                if (!lastSelectedEmpty)
                {
                    DisplayShipyardButtons(false);
                    DisplayRefineryButtons(false);
                    DisplayMCSButtons(false);
                    DisplayTechButtons(false);
                    DisplayPlanetButtons(false);

                    shipyardButtonsVisible = false;
                    refineryButtonsVisible = false;
                    mcsButtonsVisible = false;
                    upgradeButtonsVisible = false;
                    planetButtonsVisible = false;
                    lastShipyardButtonsVisible = false;
                    lastRefineryButtonsVisible = false;
                    lastMcsButtonsVisible = false;
                    lastUpgradeButtonsVisible = false;
                    lastPlanetButtonsVisible = false;
                    lastBuildingButtonsVisible = false;
                    lastSelectedEmpty = true;
                }
                

                return;
            }
            
            // Clearing this here means the next empty call will hide the groups again.
            lastSelectedEmpty = false;

            int i;
            for (i = 0; i < interfaceGame.selectedObjects.Count; i++)
            {
                bool notAlready = true;
                int j;
                for (j = 0; j < alreadySelectedList.Count; j++)
                {
                    if (interfaceGame.selectedObjects[i] == alreadySelectedList[j])
                    {
                        notAlready = false;
                    }
                }
                if (notAlready)
                {
                    int k;
                    k = interfaceGame.FindObjectWithIndex(interfaceGame.selectedObjects[i]);
                    // An id that no longer resolves is skipped without being recorded, so it is
                    // looked up again on the next call.
                    if (k == -1)
                    {
                        continue;
                    }
                    if (!shipyardButtonsVisible && interfaceGame.ActiveObjects[k].typeOfObject == "shipyard")
                    {
                        DisplayShipyardButtons(displayThis);
                        shipyardButtonsVisible = true;
                        lastShipyardButtonsVisible = true;
                    }
                    if (!refineryButtonsVisible && interfaceGame.ActiveObjects[k].typeOfObject == "refinery")
                    {
                        DisplayRefineryButtons(displayThis);
                        refineryButtonsVisible = true;
                        lastRefineryButtonsVisible = true;
                    }
                    if (!mcsButtonsVisible && interfaceGame.ActiveObjects[k].typeOfObject == "mcs")
                    {
                        DisplayMCSButtons(displayThis);
                        mcsButtonsVisible = true;
                        lastMcsButtonsVisible = true;
                    }
                    // The upgrade group follows any object that is not a planet, moon,
                    // battleMarker or building, so a single selected ship is enough to show it.
                    if (!upgradeButtonsVisible && interfaceGame.ActiveObjects[k].typeOfObject != "planet" && interfaceGame.ActiveObjects[k].typeOfObject != "moon" && interfaceGame.ActiveObjects[k].typeOfObject != "battleMarker" && !interfaceGame.ActiveObjects[k].isBuilding)
                    {
                        DisplayTechButtons(displayThis);
                        upgradeButtonsVisible = true;
                        lastUpgradeButtonsVisible = true;
                    }
                    // The planet group covers planets, moons and battle markers, the three types
                    // the upgrade test above excludes by name.
                    if (!planetButtonsVisible)
                    {
                        if (interfaceGame.ActiveObjects[k].typeOfObject == "planet" || interfaceGame.ActiveObjects[k].typeOfObject == "moon" || interfaceGame.ActiveObjects[k].typeOfObject == "battleMarker")
                        {
                            DisplayPlanetButtons(displayThis);
                            planetButtonsVisible = true;
                            lastPlanetButtonsVisible = true;
                        }
                    }
                    // Only ids that resolved are recorded.
                    alreadySelectedList.Add(interfaceGame.selectedObjects[i]);
                }
            }
            // Hides any group whose visible flag is off while its last flag is on, passing the
            // flag itself (false) to the Display call.
            if (!shipyardButtonsVisible && lastShipyardButtonsVisible)
            {
                DisplayShipyardButtons(shipyardButtonsVisible);
            }
            if (!refineryButtonsVisible && lastRefineryButtonsVisible)
            {
                DisplayRefineryButtons(refineryButtonsVisible);
            }
            if (!mcsButtonsVisible && lastMcsButtonsVisible)
            {
                DisplayMCSButtons(mcsButtonsVisible);
            }
            if (!upgradeButtonsVisible && lastUpgradeButtonsVisible)
            {
                DisplayTechButtons(upgradeButtonsVisible);
            }
            if (!planetButtonsVisible && lastPlanetButtonsVisible)
            {
                DisplayPlanetButtons(planetButtonsVisible);
            }
        }

        /// <summary>
        /// Which command groups are currently shown. UnitSelected sets each one when it shows its
        /// group and clears them all in its empty branch. The last flags mirror them and are also
        /// set by every Display call.
        /// </summary>
        public bool shipyardButtonsVisible = false;
        public bool refineryButtonsVisible = false;
        public bool mcsButtonsVisible = false;
        public bool upgradeButtonsVisible = false;
        public bool planetButtonsVisible = false;
        public bool buildingButtonsVisible = false;
        public bool lastShipyardButtonsVisible = false;
        public bool lastRefineryButtonsVisible = false;
        public bool lastMcsButtonsVisible = false;
        public bool lastUpgradeButtonsVisible = false;
        public bool lastPlanetButtonsVisible = false;
        public bool lastBuildingButtonsVisible = false;
        
        /// <summary>
        /// Each Display method marks its group as last shown, even when hiding it, and sets
        /// visibility through setVisible on every object with that group's name anywhere in the
        /// tree.
        /// </summary>
        public void DisplayShipyardButtons(bool displayThis)
        {
            lastShipyardButtonsVisible = true;
            setVisible(displayThis, "shipyardCommands");
        }

        public void DisplayRefineryButtons(bool displayThis)
        {
            lastRefineryButtonsVisible = true;
            setVisible(displayThis, "refineryCommands");
        }

        public void DisplayMCSButtons(bool displayThis)
        {
            lastMcsButtonsVisible = true;
            setVisible(displayThis, "constructionCommands");
        }

        public void DisplayTechButtons(bool displayThis)
        {
            lastUpgradeButtonsVisible = true;
            setVisible(displayThis, "upgradeCommands");
        }

        /// <summary>
        /// The planet group spans four names: the commands, the name label and the two data panels.
        /// </summary>
        public void DisplayPlanetButtons(bool displayThis)
        {
            lastPlanetButtonsVisible = true;
            setVisible(displayThis, "planetCommands");
            setVisible(displayThis, "planetName");
            setVisible(displayThis, "planetData");
            setVisible(displayThis, "planetDataRight");
        }

        /// <summary>
        /// Has no body; unit info visibility is not changed here.
        /// </summary>
        public void DisplayUnitInfo(bool displayThis)
        {

        }

        /// <summary>
        /// Deletes the current tree, records t as type and builds the matching screen. Values with
        /// no branch, such as 27 to 29 or anything above 31, leave an empty screen. Types 5, 8 and
        /// 9 all build the game HUD and unpause the game, and 7 pauses and builds the pause menu.
        /// The other types build menus without touching isPaused.
        /// </summary>
        public void ChangeScreen(int t)
        {
            // Deletion comes first, so the builders always start from an empty interfaceObjects.
            DeleteInterface();
            type = t;
            if (type == 0)
            {
                InitEditorInterface();
            }
            if (type == 1)
            {
                InitMainMenuInterface();
            }
            if (type == 2)
            {
                InitNewProfile();
            }
            if (type == 3)
            {
                InitControls();
            }
            if (type == 4)
            {
                InitCredits();
            }
            if (type == 5)
            {
                interfaceGame.isPaused = false;
                InitGameMenu();
            }
            if (type == 6)
            {
                InitGameOver();
            }
            if (type == 7)
            {
                // Pausing is set before InitPauseMenu reads level1 to choose a layout.
                interfaceGame.isPaused = true;
                InitPauseMenu();
            }
            if (type == 8)
            {
                interfaceGame.isPaused = false;
                InitGameMenu();
            }
            if (type == 9)
            {
                interfaceGame.isPaused = false;
                InitGameMenu();
            }
            if (type == 18)
            {
                InitChooseCampaign();
            }
            if (type == 19)
            {
                // Creates new campaign data with no active save file. zoneType is set to
                // "tutorial" both before and after InitRogueFleet, so it holds that value while
                // the panel builds and afterwards, whatever the panel's Init does to it.
                interfaceGame.campaignData = new CampaignData();
                interfaceGame.campaignData.activeSaveFile = false;
                interfaceGame.campaignData.zoneType = "tutorial";
                InitRogueFleet();
                interfaceGame.campaignData.zoneType = "tutorial";
            }
            if (type == 10)
            {
                InitCampaign();
            }
            if (type == 11)
            {

                // Reuses the existing campaignData without creating a new one, so it must already
                // exist when type 11 is chosen. zoneType reads "frontier" during the build and
                // after it.
                interfaceGame.campaignData.zoneType = "frontier";
                InitNewCampaignU();
                interfaceGame.campaignData.zoneType = "frontier";
            }
            if (type == 12)
            {
                InitRogueFleet();
            }
            if (type == 13)
            {
                InitTutorial();
            }
            if (type == 14)
            {
                InitFederationCampaign();
            }
            if (type == 15)
            {
                InitEmpireCampaign();
            }
            if (type == 16)
            {
                InitGameControls();
            }
            if (type == 17)
            {
                InitArcade();
            }
            if (type == 20)
            {
                InitLoadingMenu();
            }
            if (type == 21)
            {
                InitGameLoadingMenu();
            }
            if (type == 22)
            {
                InitGameSavingMenu();
            }
            if (type == 23)
            {
                InitCampaignLoadingMenu();
            }
            if (type == 24)
            {
                InitCampaignSavingMenu();
            }
            if (type == 25)
            {
                InitCampaignSkirmishSavingMenu();
            }
            if (type == 26)
            {
                InitMainLoadingMenu();
            }
            if (type == 30)
            {
                InitArcadeBossRush();
            }
            if (type == 31)
            {
                InitArcadeTD();
            }
        }
        
        /// <summary>
        /// Skipped only when hideInterface is set on screen type 5. SetupDrawnVisibility runs on
        /// every root before anything draws, so each object's drawn state is settled for the whole
        /// frame first. Then visible roots that are not back objects draw in list order. If the
        /// level has any solar system, the minimap and units-panel passes follow with the visible
        /// system's width and length.
        /// </summary>
        public void Draw()
        {
            if ((!hideInterface || type != 5))
            {
                int i;
                for (i = 0; i < interfaceObjects.Count; i++)
                {
                    interfaceObjects[i].SetupDrawnVisibility();
                }
                for (i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].visible && !interfaceObjects[i].isBackObject)
                    {
                        interfaceObjects[i].Draw();
                    }
                }
                // The count check only confirms that systems exist; the index
                // FindSolarSystemWithIndex returns for visibleSystem is used directly.
                if (interfaceGame.level1.solarSystems.Count > 0)
                {
                    DrawMiniMap(interfaceGame, interfaceGame.level1.solarSystems[interfaceGame.FindSolarSystemWithIndex(interfaceGame.level1.visibleSystem)].systemWidth, interfaceGame.level1.solarSystems[interfaceGame.FindSolarSystemWithIndex(interfaceGame.level1.visibleSystem)].systemLength);
                    DrawUnitsPanel(interfaceGame, interfaceGame.level1.solarSystems[interfaceGame.FindSolarSystemWithIndex(interfaceGame.level1.visibleSystem)].systemWidth, interfaceGame.level1.solarSystems[interfaceGame.FindSolarSystemWithIndex(interfaceGame.level1.visibleSystem)].systemLength);
                }
            }
        }

        /// <summary>
        /// Draws every visible root, back objects included, without the SetupDrawnVisibility pass
        /// or the minimap and units-panel passes. The same hideInterface and type 5 rule applies.
        /// </summary>
        public void DrawBack()
        {
            if ((!hideInterface || type != 5))
            {
                int i;
                for (i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].visible )
                    {
                        interfaceObjects[i].Draw();
                    }
                }
            }
        }

        /// <summary>
        /// Calls DeleteObject on every root, empties the list, then forces a full collection, waits
        /// for pending finalizers and collects again, so objects released by those finalizers are
        /// freed too. Public fields such as techPanel, battleMenu or the pause-menu buttons are not
        /// cleared and keep their references until the next builder replaces them. The main-menu
        /// star lists keep theirs until InitMainMenuInterface clears them.
        /// </summary>
        public void DeleteInterface()
        {
            int i;
            for (i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].DeleteObject();
            }
            interfaceObjects.Clear();
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }
    }
}
