/*
 * Holds the game's shared state as public fields and builds the object they belong to. The
 * constructor creates the graphics manager, points content loading at GameContent and gathers the
 * trigger classes for save serialization. It then allocates the save-data objects, the controllers
 * and the empty object lists of a match, and sets the starting selection, level and collection
 * limits. Only after that does it check for Steam and load settings, key bindings, the flagship
 * list and unlocks, ending with OnEnable. Fields not set here keep their type defaults until other
 * code assigns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Steamworks;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The game's state: the graphics device, the object lists of the running match, camera,
    /// input and selection state, the interface, the controllers and the loaded save data.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Graphics
        /// <summary>
        /// Only graphics is assigned by the constructor in this group; the others stay null, false
        /// or 0 until other code sets them.
        /// </summary>
        public GraphicsDeviceManager graphics;
        public SpriteBatch spriteBatch;
        public RenderTarget2D renderTarget;
        public Effect desaturateEffect;
        public bool desaturateActive;
        public RasterizerState textRasterizer;
        public RasterizerState regularRasterizer;
        public BlendState testBlendState;
        public DepthStencilState testDepthState;
        public float aspectRatio;
        public float fieldOfView;
        public Matrix viewMatrix;
        public Matrix projectionMatrix;
        public BoundingFrustum frustum;
        public int graphicsResetCount;
        public bool hasPerformedInitialReset;
        public bool hasReachedTimedReset;
        public float initialResetTimer;
        public int previousScreenWidth;
        public int previousScreenHeight;
        public bool previousFullscreen;
        public bool isActiveWindow;
        public float drawCount1;
        public int sizeOfObjects;
        public int OGQTCounter;
        public int tempNumChecks;
        #endregion

        #region Text and fonts
        /// <summary>
        /// InterfaceObject chooses among the five text fonts by its fontType number, as FontType
        /// describes.
        /// </summary>
        public SpriteBatch textSpriteBatch;
        public SpriteFont textSpriteFont;
        public SpriteFont textSpriteFont2;
        public SpriteFont textSpriteFont3;
        public SpriteFont textSpriteFont4;
        public SpriteFont textSpriteFont5;
        public SpriteBatch fpsSpriteBatch;
        public SpriteFont fpsSpriteFont;
        public bool showFPS;
        public int frameRate;
        public int frameCounter;
        public TimeSpan elapsedTime;
        public List<InterfaceTextureData> textureData;
        /// <summary>
        /// The debug strings start as empty strings, not null.
        /// </summary>
        public string debugString = "";
        public string debugString2 = "";
        public string debugString3 = "";
        public string debugString4 = "";
        public string debugStringCenter = "";
        public string debugStringCursorPos = "";
        public string debugStringGridID = "";
        public bool displayDebugPosString;
        public bool displayObjectCylinders;
        #endregion

        #region Models and markers
        /// <summary>
        /// None of the models and markers in this group are created by the constructor except
        /// Star1.
        /// </summary>
        public Model selectionCylinderUp;
        public Model selectionCylinderDown;
        public Model rangeCircle;
        public Model dottedCircle;
        public Model solidCircle;
        public Model selectionModel;
        public List<BuffCircle> buffIcons;
        public RallyMarker cursor3D;
        public GroundTargetMarker groundTargetCursor;
        public bool groundTargetVisible;
        public TowerDefenseCursor towerDefense3DCursor;
        public bool towerDefense3DCursorVisible;
        public FormationArrowMarker moveInFormationArrow;
        public ScreenMarker markerBottomLeft;
        public ScreenMarker markerBottomRight;
        public ScreenMarker markerTopLeft;
        public ScreenMarker markerTopRight;
        public BackgroundPlane BackgroundPlane1;
        public BackgroundPlane BackgroundPlane2;
        public Star Star1;
        public SkySphere skySphereC1;
        public SkySphere skySphereC2;
        public SkySphere skySphereC3;
        public SkySphere skySphereC4;
        public SkySphere skySphereP1;
        public SkySphere skySphereP2;
        public SkySphere skySphereP3;
        public SkySphere skySphereP4;
        public SkySphere skyCloudSphere;
        public SkySphere skyCloudSphereP;
        #endregion

        #region Objects of the match
        /// <summary>
        /// The constructor creates every one of these lists empty, so a fresh game holds no
        /// objects, projectiles, effects or IDs.
        /// </summary>
        public List<GameObject> ActiveObjects;
        public List<GameObject> ActiveMarkers;
        public List<GameObject> ActiveMoveInFormationNodes;
        public List<Projectile> ActiveProjectiles;
        public List<Projectile> CurrentlyVisibleProjectiles;
        public List<Projectile> explosionProjectiles;
        public List<ParticleEffect> ActiveParticles;
        public List<SpriteEffect> ActiveSpriteEffects;
        public List<SpriteEffect> CurrentlyVisibleSpriteEffects;
        public List<SpriteEffect> ActiveSoundEffects;
        public List<RandomCrate> RandomCrates;
        public List<DestroyedObjectData> DestroyedObjects;
        public List<InterfaceObject> TriggerInterfaceObjects;
        public List<int> IDMap;
        public List<int> BurnedIDs;
        public List<int> MarkerBurnedIDs;
        public List<int> InterfaceBurnedIDs;
        public List<int> CShipNodesTemp;
        public CollisionDetector collisionDetector;
        public Formation testFormation;
        public float defaultVSFightersMultiplier = 1.0f;
        public float defaultVSFrigatesMultiplier = 1.0f;
        public int numProjectilesShot;
        public int numProjectilesHit;
        public int garbageCounter;
        public int maxGarbageCounter;
        public float garbageCounterTime;
        public float garbageCounterTime2;
        public float maxGarbageCounterTime;
        public float maxGarbageCounterTime2;
        public float powerCheckTimer;
        #endregion

        #region Level
        /// <summary>
        /// The constructor sets activeLevel to 1 and creates level1 as a Level1.
        /// </summary>
        public int activeLevel;
        public int gamestate;
        public int levelType;
        public string levelTypeString = "";
        public string levelTypeString2 = "";
        public int levelSystemWidth;
        public int levelSystemLength;
        public int levelQuadWidth;
        public int levelQuadLength;
        public bool solarSystemSkirmish;
        public bool mapSkirmishToggle;
        public bool mapSkirmishCancel;
        public bool fogOfWarOn;
        public float playerMoney;
        public float enemyMoney;
        public float playerScore;
        /// <summary>
        /// time has the AdjustedGameTime type that the game objects' Update and Draw methods take,
        /// while originalTime holds the framework's plain GameTime.
        /// </summary>
        public AdjustedGameTime time;
        public GameTime originalTime;
        public Random gameRand;
        public bool isPaused;
        public bool MainPaused;
        public int systemNotPaused;
        public bool activePauseActive;
        public float activePauseLastSpeed;
        public bool switchSystemPauseActive;
        public float switchSystemPauseTime;
        public int lastSystemViewed;
        public bool skipBattleMenus;
        public bool exitToMain;
        public bool exitToDesktop;
        public bool isDemo;
        public bool specialTestBool;
        public bool specialTestBoolKeyDown;
        #endregion

        #region Camera
        public Vector3 modelPosition;
        public Vector3 lookAtPoint;
        public Vector3 cameraPosition;
        public Vector3 cameraZoom;
        public Vector3 cameraZoomFactor;
        public Vector3 cameraRotation;
        public Quaternion cameraRotationQuaternion;
        public Vector3 cameraMovementBuffer;
        public Vector3 nearsourceC;
        public Vector3 farsourceC;
        public Vector3 nearPointC;
        public Vector3 farPointC;
        #endregion

        #region Input and selection
        /// <summary>
        /// Of the input and selection fields, the constructor sets only inputController,
        /// keyBindings, the two selection lists, controlGroups and objectSelected.
        /// </summary>
        public InputController inputController;
        public KeyRebindings keyBindings;
        public GamePadState gamePad;
        public bool allowInput;
        public Vector2 mousePosition;
        public Vector2 cursorCenter;
        public int LastMouseX;
        public int LastMouseY;
        public float scrollCount;
        public int baseScrollCount;
        public bool mouseDown;
        public bool leftMouseDown;
        public bool rightMouseDown;
        public bool lastLeftMouseDown;
        public bool lastRightMouseDown;
        public Vector3 rightMouseDownStart;
        public bool leftTriggerDown;
        public bool padDownX;
        public bool padDownY;
        public bool padDownA;
        public bool padDownB;
        public bool RBumperDown;
        public bool LBumperDown;
        public bool keyDownK;
        public bool keyDownP;
        public bool keyDownPause;
        public bool keyDownTilde;
        public bool mouseOverInterface;
        public bool mouseOverInterfaceRight;
        public bool mouseOverMiniMap;
        public InterfaceObject gameMiniMap;
        public SpriteBatch boxSelectSprite;
        public Texture2D boxSelectTexture;
        public Rectangle boxSelectRectangle;
        public Vector2 boxSelectPosition;
        public Vector2 boxSelectSize;
        /// <summary>
        /// Both selection lists start empty and hold ints rather than object references.
        /// </summary>
        public List<int> selectedObjects;
        public List<int> selectedEnemyObjects;
        /// <summary>
        /// Starts at -1, set by the constructor rather than left at 0.
        /// </summary>
        public int objectSelected;
        public bool somethingSelected;
        public List<ControlGroup> controlGroups;
        public int shipUpgradeType;
        public bool lineFormationActive;
        public bool concaveFormationActive;
        public bool convexFormationActive;
        public bool clusterFormationActive;
        public bool smallSpacing;
        public bool mediumSpacing;
        public bool largeSpacing;
        #endregion

        #region Interface
        public Interface mainInterface;
        public int currentMenu;
        public List<FlagshipData> flagshipsList;
        public Flagship currentFlagShip1;
        public Flagship currentFlagShip2;
        public int currentFlagshipIndex;
        /// <summary>
        /// Starts at 1, while currentFlagshipIndex starts at 0.
        /// </summary>
        public int displayedFlagship = 1;
        public bool displayFlagships;
        public bool displayFlagshipsMoving;
        public Flagship bossRushFlagShip1;
        public Flagship bossRushFlagShip2;
        public Flagship bossRushFlagShip3;
        public Flagship bossRushFlagShip4;
        public Flagship bossRushFlagShip5;
        public Flagship bossRushFlagShip6;
        public Flagship bossRushFlagShip7;
        public int bossRushScrollIndex;
        public string bossRushSelectedBoss = "";
        public string campaignDifficulty = "";
        public string loadSkirmishFilename = "";
        public string saveSkirmishFilename = "";
        #endregion

        #region Sound
        /// <summary>
        /// songManager and narratorController are created by the constructor; soundController and
        /// the volumes stay null and 0.
        /// </summary>
        public SongManager songManager;
        public SoundController soundController;
        public NarratorController narratorController;
        public float masterVolume;
        public float effectsVolume;
        public float musicVolume;
        public float voiceUnitsVolume;
        public float voiceNotificationsVolume;
        #endregion

        #region Saved data
        /// <summary>
        /// gameSettings and the four campaign data objects are created empty by the constructor
        /// before LoadSettingsInitial and LoadUnlocksInitial run.
        /// </summary>
        public SaveSettingsData gameSettings;
        public string gameVersionString = "1.1";
        public bool isFirstLaunchAfterUpdate;
        public bool isFirstLaunchAfterUpdate2;
        public CampaignData campaignData;
        public MetaCampaignData metaCampaignData;
        public CampaignUnlockData campaignUnlockData;
        public CampaignSaveData campaignSaveData;
        /// <summary>
        /// The extra types every campaign and skirmish XmlSerializer is given, so the trigger
        /// objects those saves hold can be written and read back.
        /// </summary>
        public Type[] triggerTypes;
        public bool GameSaveRequested;
        public IAsyncResult result;
        public bool saveThreadStarted;
        public Thread saveThread;
        public int threadedInType;
        #endregion

        /// <summary>
        /// Creates everything Initialize, LoadContent and the first Update and Draw read before
        /// they assign it, then reads the settings, key bindings and unlocks from the storage
        /// container and hooks up the Steam stats.
        /// </summary>
        public Game1()
        {
            // XNA's GraphicsDeviceManager has to be created in the Game constructor, because it
            // registers itself with the game as its graphics service. The device itself is only
            // created once the game starts running.
            graphics = new GraphicsDeviceManager(this);
            // Every content.Load path resolves under this folder. For example,
            // "M\Ships\clusterMissile" is looked up as the built asset clusterMissile in
            // GameContent\M\Ships.
            Content.RootDirectory = "GameContent";

            // Every trigger condition and result class the saves can hold, so the XmlSerializer
            // of a campaign or skirmish save can write and read the triggers polymorphically.
            triggerTypes = typeof(Game1).Assembly.GetTypes().Where(t => !t.IsAbstract &&
                (t.IsSubclassOf(typeof(TriggerCondition)) || t.IsSubclassOf(typeof(TriggerContinuingCondition)) ||
                 t.IsSubclassOf(typeof(TriggerResult)) || t.IsSubclassOf(typeof(TriggerContinuingResult)))).ToArray();

            // The save-data objects exist before the load calls at the end of the constructor run.
            textureData = new List<InterfaceTextureData>();
            gameSettings = new SaveSettingsData();
            campaignData = new CampaignData();
            metaCampaignData = new MetaCampaignData();
            campaignUnlockData = new CampaignUnlockData();
            campaignSaveData = new CampaignSaveData();
            controlGroups = new List<ControlGroup>();
            // No fixed seed is given, so the sequence differs from run to run.
            gameRand = new Random();

            // level1, the interface and the controllers are created before keyBindings.Init is
            // handed this game, so they already exist when Init runs.
            level1 = new Level1();
            mainInterface = new Interface();
            songManager = new SongManager();
            inputController = new InputController();
            narratorController = new NarratorController();
            keyBindings = new KeyRebindings();
            // Init receives this game while the constructor is still running. The object lists,
            // selection state and loaded settings further down are not yet assigned at that point,
            // so anything Init needs from them would have to be set above this line.
            keyBindings.Init(this);
            Star1 = new Star();

            ActiveObjects = new List<GameObject>();
            ActiveMarkers = new List<GameObject>();
            ActiveMoveInFormationNodes = new List<GameObject>();
            ActiveProjectiles = new List<Projectile>();
            CurrentlyVisibleProjectiles = new List<Projectile>();
            explosionProjectiles = new List<Projectile>();
            ActiveParticles = new List<ParticleEffect>();
            ActiveSpriteEffects = new List<SpriteEffect>();
            CurrentlyVisibleSpriteEffects = new List<SpriteEffect>();
            ActiveSoundEffects = new List<SpriteEffect>();
            RandomCrates = new List<RandomCrate>();
            DestroyedObjects = new List<DestroyedObjectData>();
            TriggerInterfaceObjects = new List<InterfaceObject>();
            IDMap = new List<int>();
            BurnedIDs = new List<int>();
            MarkerBurnedIDs = new List<int>();
            InterfaceBurnedIDs = new List<int>();
            CShipNodesTemp = new List<int>();
            selectedObjects = new List<int>();
            selectedEnemyObjects = new List<int>();
            // -1 here rather than the default 0, and activeLevel starts at 1 instead of 0.
            objectSelected = -1;
            activeLevel = 1;

            // The limits of the forced collections in Update and UpdateGameStuff (the source holds
            // no values for them; left at 0 a collection would run every frame): a plain one once a
            // minute and a full one every five minutes of game time, and one per hundred kills.
            maxGarbageCounter = 100;
            maxGarbageCounterTime = 60f;
            maxGarbageCounterTime2 = 300f;

            // SteamAPI.IsSteamRunning reports whether the Steam client is running. The result is
            // stored before the settings, bindings and unlocks are loaded and before OnEnable.
            isSteamRunning = SteamAPI.IsSteamRunning();

            // All of this loading happens in the constructor, before the framework calls
            // Initialize and LoadContent. So these steps run before any asset is loaded through
            // Content and before the graphics device exists.
            LoadSettingsInitial();
            // Key bindings are loaded after the settings and after keyBindings.Init above.
            LoadKeyBindingsInitial();
            // The unlocks mark entries of the flagship list, so the list is built first.
            AddFlagships();
            LoadUnlocksInitial();
            // OnEnable runs last, once every list, setting and unlock is in place.
            OnEnable();
        }
    }
}
