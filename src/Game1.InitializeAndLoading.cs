using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

using Steamworks;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml;
using System.Xml.Serialization;


using Vector3 = Microsoft.Xna.Framework.Vector3;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Color = Microsoft.Xna.Framework.Color;


namespace EmpyreanFrontier
{
	/// <summary>
	/// This is the main type for your game
	/// </summary>
	public partial class Game1 : Game
	{
        /// <summary>
        /// Stands where the Windows Forms form behind the game window was: setting its Cursor
        /// shows that cursor on the game window.
        /// </summary>
        public class WindowForm
        {
            public MouseCursor Cursor
            {
                set { Mouse.SetCursor(value); }
            }
        }

        public WindowForm windowsForm;

        // The plain arrow, and the battle cursors read from GameContent/Cursors.
        public MouseCursor windowsCursor;
        public MouseCursor selectionCursor;
        public MouseCursor moveCursor;
        public MouseCursor attackCursor;
        public MouseCursor attackMoveCursor;
        public MouseCursor formationMoveCursor;
        public MouseCursor sellCursorS;
        public MouseCursor sellCursorA;
        public MouseCursor repairCursorS;
        public MouseCursor repairCursorA;
        public MouseCursor targetCursor;

        // The SDL library MonoGame runs its window on; a grabbed window keeps the pointer inside it.
        [DllImport("libSDL2-2.0.so.0")]
        private static extern void SDL_SetWindowGrab(IntPtr window, int grabbed);

        /// <summary>
        /// Keeps the pointer inside the game window (true) or lets it leave again (false). Where
        /// the SDL library can't be found the pointer is simply left free.
        /// </summary>
        public void ClipCursorToWindow(bool inClip)
        {
            try
            {
                SDL_SetWindowGrab(this.Window.Handle, inClip ? 1 : 0);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }

		/// <summary>
		/// Rebuilds the content pipeline before anything loads. The texture cache is cleared first
		/// so it holds no entries for assets the old manager is about to unload. A disposed
		/// ContentManager cannot load again, so a new one is made with the same service provider
		/// and root directory.
		/// </summary>
		protected override void Initialize()
		{
			this.textureData.Clear();
			Content.Unload();
			Content.Dispose();

			// Collect, wait for finalizers, then collect again. The second pass reclaims objects
			// that only became unreachable once their finalizers ran, such as graphics resources
			// released by the unloaded content.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
            Content = new ContentManager(Content.ServiceProvider, Content.RootDirectory);

            desaturateEffect = Content.Load<Effect>("Effects\\Desaturate");

			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			GC.GetTotalMemory(true);

            // An empty map node list means no campaign has been set up yet, so campaign 1 and its
            // meta layer are loaded. A tutorial zone loads campaign 0 only, without the meta
            // campaign. Every other case reloads campaign 1 with its meta layer.
            if (campaignData.campaignMapData.mapNodes.Count == 0)
            {
                LoadCampaign(1);
                LoadMetaCampaign(1);
            }
            else if (campaignData.zoneType == "tutorial")
            {
                LoadCampaign(0);
            }
            else
            {
              LoadCampaign(1);
              LoadMetaCampaign(1);
            }

            selectionCylinderUp = Content.Load<Model>(@"M\selectionCylinderUp1");
            selectionCylinderDown = Content.Load<Model>(@"M\selectionCylinderDown1");
            rangeCircle = Content.Load<Model>(@"M\rangeCircle");
            dottedCircle = Content.Load<Model>(@"M\dottedCircle");
            solidCircle = Content.Load<Model>(@"M\solidCircle");

            selectionModel = Content.Load<Model>(@"M\selectionCircle");

            buffIcons = new List<BuffCircle>();
            BuffCircle b = new BuffCircle();
            b.type = "chargeEffect";
            b.model = Content.Load<Model>(@"M\Icons\chargeEffect");
            buffIcons.Add(b);
            b = new BuffCircle();
            b.type = "armorBuff";
            b.model = Content.Load<Model>(@"M\Icons\buffArmor");
            buffIcons.Add(b);
            b = new BuffCircle();
            b.type = "damageBuff";
            b.model = Content.Load<Model>(@"M\Icons\buffDamage");            
            buffIcons.Add(b);
            b = new BuffCircle();
            b.type = "damageDebuff";
            b.model = Content.Load<Model>(@"M\Icons\debuffDamage");
            buffIcons.Add(b);

            textRasterizer = new RasterizerState();
            textRasterizer.CullMode = CullMode.None;
            textRasterizer.ScissorTestEnable = true;
            testBlendState = BlendState.Additive;
            testDepthState = DepthStencilState.Default;

            // Initialize control groups
            controlGroups.Clear();
            // Ten control groups, indexed 0 to 9, one for each number key. Each group's index
            // matches its position in the list.
            for (int e = 0; e < 10; e++)
            {
                ControlGroup v = new ControlGroup();
                v.index = e;
                controlGroups.Add(v);
            }

            //Initialize Marker Crap
            markerBottomLeft = new ScreenMarker();
            markerBottomRight = new ScreenMarker();
            markerTopLeft = new ScreenMarker();
            markerTopRight = new ScreenMarker();


			solarSystemSkirmish = false;
			mapSkirmishToggle = false;
            shipUpgradeType = -1;

			// With constrainMouse on, the pointer is kept inside the game window. Otherwise it is
			// let free over every monitor. This releases any clip left over from an earlier
			// setting.
			if (gameSettings.constrainMouse)
			{
				ClipCursorToWindow(true);
			}
			else
			{
				ClipCursorToWindow(false);
			}

			allowInput = true; // Initialize input

			fogOfWarOn = true;

            collisionDetector = new CollisionDetector();
            collisionDetector.game = this;

            levelSystemWidth = 0;
            levelSystemLength = 0;

            lineFormationActive = false;
            concaveFormationActive = false;
            convexFormationActive = false;
            clusterFormationActive = false;

			smallSpacing = false;
			mediumSpacing = true;
			largeSpacing = false;

			// camera setup
            lookAtPoint = new Vector3(0, 0, 0);
			// At zero rotation the camera sits 200000 up and 200000 back from the look-at point.
			// That places it at 45 degrees above the plane, looking down at the origin.
			cameraZoom = new Vector3(0, 200000, -200000);
            cameraZoomFactor = new Vector3(0, 200, 200);
			cameraRotation = Vector3.Zero; 
			cameraMovementBuffer = new Vector3(0, 0, 0); // an offset to give a surrounding view

            // Yaw comes from cameraRotation.Y and pitch from cameraRotation.Z, with no roll. Any
            // code that changes the rotation must rebuild the quaternion the same way, or the
            // camera position will not match.
            cameraRotationQuaternion = Quaternion.CreateFromYawPitchRoll(cameraRotation.Y, cameraRotation.Z, 0);
			cameraPosition = lookAtPoint + Vector3.Transform(cameraZoom, cameraRotationQuaternion);

			time = new AdjustedGameTime();
            originalTime = new GameTime();
            time.gameTime = originalTime;

			switchSystemPauseActive = false;
			switchSystemPauseTime = 0.0f;
			lastSystemViewed = -1;

			scrollCount = 0;
			// The scroll wheel value is cumulative since startup. It is stored as a baseline so
			// later scroll amounts are measured relative to it.
			baseScrollCount = Mouse.GetState().ScrollWheelValue;

            cursor3D = new RallyMarker();
			cursor3D.Initialize(this, Content, graphics.GraphicsDevice, Vector3.Zero, Vector3.Zero);

			groundTargetCursor = new GroundTargetMarker();
			groundTargetCursor.Initialize(this, Content, graphics.GraphicsDevice, Vector3.Zero, Vector3.Zero);

			towerDefense3DCursor = new TowerDefenseCursor();
			towerDefense3DCursor.Initialize(this, Content, graphics.GraphicsDevice, Vector3.Zero, Vector3.Zero);
			
			levelType = 0; // set the level type
			fieldOfView = 45;

			// Init Sound Controller
			soundController = new SoundController();
			soundController.Init(this);

			mouseOverInterface = false;
            mouseOverInterfaceRight = false;
			mouseOverMiniMap = false;

			gameMiniMap = null;


			// Pausing
			isPaused = false;
			MainPaused = false;
			// systemNotPaused records which system failed to pause or unpause; 0 means none has
			// failed.
			systemNotPaused = 0; // Tells us which system failed a pause or an unpause

            playerMoney = 25000000f;
            enemyMoney = 4000000f;

            showFPS = false;

			// Input handling
			// GamePad Buffers
			padDownX = false;
			padDownY = false;
			padDownA = false;
			padDownB = false;
			RBumperDown = false;
			LBumperDown = false;

            boxSelectSprite = new SpriteBatch(graphics.GraphicsDevice);
            boxSelectTexture = Content.Load<Texture2D>(@"T\boxSelect1");
            boxSelectRectangle = new Rectangle();
            boxSelectPosition = new Vector2();
            boxSelectSize = new Vector2();


			// Integer division, so an odd viewport width drops the half pixel. For example, 1921
			// wide gives 960.
			cursorCenter = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, (graphics.GraphicsDevice.Viewport.Height / 2));

			// Menu 0 rebuilds the main interface and reads settings. The volume lines below depend
			// on the settings loaded here.
			if (currentMenu == 0)
			{
				mainInterface.DeleteInterface();
                mainInterface.Initialize(this, Content, graphics, "string", 1);
				LoadSettings();
			}

			// Sliders run from 0 to 100 and are scaled to the 0 to 1 range audio expects. For
			// example, a slider at 75 gives 0.75.
			masterVolume = (float)gameSettings.masterVolumeSlider * 0.01f;
			effectsVolume = (float)gameSettings.effectsVolumeSlider * 0.01f;
			musicVolume = (float)gameSettings.musicVolumeSlider * 0.01f;
			voiceUnitsVolume = (float)gameSettings.voiceUnitVolumeSlider * 0.01f;
			voiceNotificationsVolume = (float)gameSettings.voiceNotificationsVolumeSlider * 0.01f;
			

			// Team assignments before they get added in UpdateMenus below
			PlayerData p = new PlayerData();
			p.factionName = "neutral";
			p.team = -1; // means it's not really a player.
			level1.players.Add(p);

			p = new PlayerData();
			p.factionName = "player";
			p.color = Color.Green;
			level1.players.Add(p);

			for (int e = 0; e < 7; e++)
			{
				p = new PlayerData();
				p.factionName = "closed";
				p.color = Color.Red;
				level1.players.Add(p);
			}

            songManager.Init(this);

            currentFlagshipIndex = 0;
            // The flagship list must be filled before unlocks are applied. SetUnlocks reads
            // flagshipsList[0] and flagshipsList[1], so it needs at least two entries.
            AddFlagships();

            // These calls go through the shared storage-selector flag. If the selector has not
            // finished by this point, LoadUnlocks returns without reading the file. SetUnlocks
            // then builds the display ships from whatever unlock data is already in memory.
            LoadUnlocks();
            SetUnlocks();

            // The content texture becomes the cursor image. The cursor's hotspot is placed 3 pixels
            // in from the top-left corner.
            Texture2D aTexture = Content.Load<Texture2D>(@"Cursors\Cursor1");
            // Create the screen cursor
            windowsCursor = CreateCursor(aTexture, 3, 3);

            // Switch to the native cursor
            IsMouseVisible = true;

            // The cursor is set on the game window. This only has an effect while IsMouseVisible
            // is true.
            windowsForm = new WindowForm();
            windowsForm.Cursor = this.windowsCursor;

            //Load Animated Cursors

            Texture2D aTexture2 = Content.Load<Texture2D>(@"Cursors\Select1");

            string currentDir = AppContext.BaseDirectory;
            
            // Cursor files are read from GameContent in the game's folder. If a file is missing,
            // these loads throw.
            selectionCursor = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Select1A.ani"));
            moveCursor = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Move1A.ani"));
            attackCursor = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Attack1A.ani"));
            attackMoveCursor = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "AttackMove1A.ani"));
            formationMoveCursor = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "FormationMove1A.ani"));
			sellCursorS = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Sell1.cur"));
			sellCursorA = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Sell1A.ani"));
			repairCursorS = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Repair1.cur"));
			repairCursorA = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Repair1A.ani"));
			targetCursor = LoadAnimatedCursor(Path.Combine(currentDir, "GameContent", "Cursors", "Target1A.ani"));
            

			inputController.InitInput(this);

			narratorController.Initialize(this);

            // The off-screen target matches the back buffer's size and format, with no mipmaps and
            // a 24-bit depth buffer. It must be recreated if the back buffer is resized.
            // MonoGame frees a render target on the game's thread, so one left to the finalizer
            // blocks GC.WaitForPendingFinalizers; the old one is disposed before it is replaced.
            if (renderTarget != null)
            {
                renderTarget.Dispose();
            }
            renderTarget = new RenderTarget2D(base.GraphicsDevice, 
                graphics.GraphicsDevice.PresentationParameters.BackBufferWidth,
                graphics.GraphicsDevice.PresentationParameters.BackBufferHeight,
                false, graphics.GraphicsDevice.PresentationParameters.BackBufferFormat,
                DepthFormat.Depth24);
			
			
			
            base.Initialize();
		}

        /// <summary>
        /// Loads a .cur or .ani file as a cursor with the file's own hotspot; an .ani shows its
        /// first frame. The image is a 32-bit BGRA bitmap with alpha, or a PNG, as Windows cursor
        /// files hold them. A file of any other form raises an InvalidDataException.
        /// </summary>
        public MouseCursor LoadAnimatedCursor(string filepath)
        {
            byte[] data = File.ReadAllBytes(filepath);
            int start = 0;

            // An animated cursor is a RIFF "ACON" file whose "fram" list holds one .cur file per
            // frame, each in an "icon" chunk.
            if (System.Text.Encoding.ASCII.GetString(data, 0, 4) == "RIFF")
            {
                start = FindCursorFrame(data, 12, data.Length);
            }

            // A cursor file is a directory (type 2) of images with their hotspots; the first is
            // used.
            if (start < 0 || BitConverter.ToUInt16(data, start + 2) != 2)
                throw new InvalidDataException(filepath);

            int hotX = BitConverter.ToUInt16(data, start + 10);
            int hotY = BitConverter.ToUInt16(data, start + 12);
            int imageSize = BitConverter.ToInt32(data, start + 14);
            int image = start + BitConverter.ToInt32(data, start + 18);

            Texture2D texture;
            if (data[image] == 0x89 && data[image + 1] == (byte)'P')
            {
                using (MemoryStream pngStream = new MemoryStream(data, image, imageSize))
                {
                    texture = Texture2D.FromStream(GraphicsDevice, pngStream);
                }
            }
            else
            {
                // A bitmap header, then the colour rows bottom-up; the height counts the mask rows
                // after them too.
                int width = BitConverter.ToInt32(data, image + 4);
                int height = BitConverter.ToInt32(data, image + 8) / 2;
                if (BitConverter.ToUInt16(data, image + 14) != 32)
                    throw new InvalidDataException(filepath);

                int pixelStart = image + BitConverter.ToInt32(data, image);
                Color[] pixels = new Color[width * height];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int p = pixelStart + ((height - 1 - y) * width + x) * 4;
                        pixels[y * width + x] = new Color(data[p + 2], data[p + 1], data[p], data[p + 3]);
                    }
                }
                texture = new Texture2D(GraphicsDevice, width, height);
                texture.SetData(pixels);
            }

            return MouseCursor.FromTexture2D(texture, hotX, hotY);
        }

        /// <summary>
        /// Offset of the first "icon" chunk's data among the RIFF chunks from offset to end,
        /// looking into LIST chunks; -1 when there is none.
        /// </summary>
        private static int FindCursorFrame(byte[] data, int offset, int end)
        {
            while (offset + 8 <= end)
            {
                string id = System.Text.Encoding.ASCII.GetString(data, offset, 4);
                int size = BitConverter.ToInt32(data, offset + 4);
                if (id == "icon")
                {
                    return offset + 8;
                }
                if (id == "LIST")
                {
                    int found = FindCursorFrame(data, offset + 12, offset + 8 + size);
                    if (found >= 0)
                    {
                        return found;
                    }
                }
                // Chunks start on even offsets.
                offset += 8 + size + (size & 1);
            }
            return -1;
        }


        /// <summary>
        /// Turns a texture into a cursor with a chosen hotspot.
        /// </summary>
        public static MouseCursor CreateCursor(Texture2D texture, int xHotSpot, int yHotSpot)
        {
            return MouseCursor.FromTexture2D(texture, xHotSpot, yHotSpot);
        }

		/// <summary>
		/// LoadContent will be called once per game and is the place to load
		/// all of your content.
		/// </summary>
		protected override void LoadContent()
		{
			// Create a new SpriteBatch, which can be used to draw textures.
			spriteBatch = new SpriteBatch(GraphicsDevice);
			// The casts keep this a floating-point division. For example, 1920 / 1080 gives 1.777
			// rather than the integer 1.
			aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
			
			// fps
			this.fpsSpriteBatch = new SpriteBatch(GraphicsDevice);
			this.fpsSpriteFont = Content.Load<SpriteFont>(@"Fonts\SpriteFont1");
		}

		/// <summary>
		/// UnloadContent will be called once per game and is the place to unload
		/// all content.
		/// </summary>
		protected override void UnloadContent()
		{
            // Shutdown forces a full collection, including finalizers, and then blocks the thread
            // for one second.
            this.songManager.UnloadContent();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.GetTotalMemory(true);
            Thread.Sleep(1000);
		}


		/// <summary>
		/// Makes sure an empty demobinary.sav exists in the container. An existing file is left
		/// untouched. Disposing the container is what commits the new file.
		/// </summary>
		static void DoCreate(StorageDevice device)
		{
			// Open a storage container.
			IAsyncResult result =
				device.BeginOpenContainer("EmpyreanFrontier", null, null);

			// Wait for the WaitHandle to become signaled.
			result.AsyncWaitHandle.WaitOne();

			StorageContainer container = device.EndOpenContainer(result);

			// Close the wait handle.
			result.AsyncWaitHandle.Close();

			string filename = "demobinary.sav";

			if (!container.FileExists(filename))
			{
				// Create the file.
				Stream stream = container.CreateFile(filename);

				// Close the file.
				stream.Close();
			}

			// Dispose the container, to commit changes.
			container.Dispose();
		}

        /// <summary>
        /// Loads asteroids from the save shipped in the title storage. A missing file is ignored
        /// and leaves the scene as it was. Any other exception propagates to the caller.
        /// </summary>
        public void LoadTitleGame()
        {
            try
            {
                Stream file = TitleContainer.OpenStream("Saves\\savegame.sav");
                // Convert the XML data to an object.
                StreamReader read = new StreamReader(file);
                XmlSerializer serializer2 = new XmlSerializer(typeof(SaveGameData));
                SaveGameData data;

                try
                {
                    // XML that fails to parse is replaced by an empty SaveGameData, which then
                    // loads no asteroids. That still clears the quad tree below.
                    data = (SaveGameData)serializer2.Deserialize(XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                }
                catch (Exception f)
                {
                    data = new SaveGameData();
                }

                Asteroid randomAsteroid = new Asteroid();

                // The box dimensions are kept, and the visible system's quad tree is replaced by
                // an empty one. Every object in it is dropped, not only asteroids, before the
                // saved asteroids are inserted.
                int tempBoxWidth = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.boxWidth;
                int tempBoxHeight = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.boxHeight;

                level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree = new ObjectQuadTree();
                level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.Init(Content, tempBoxWidth, tempBoxHeight, new Vector3(0.0f, 0.0f, 0.0f), null);

                for (int g = 0; g < data.asteroidData.Count; g++)
                {
                    randomAsteroid = new Asteroid();
                    randomAsteroid.currentHealth = data.asteroidData[g].currentHealth;
                    randomAsteroid.maxHealth = data.asteroidData[g].maxHealth;
                    randomAsteroid.size = data.asteroidData[g].size;
                    randomAsteroid.Initialize(this, Content, this.GraphicsDevice, data.asteroidData[g].initPosition, data.asteroidData[g].initRotation, data.asteroidData[g].asteroidType);

                    level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.insert(randomAsteroid);
                }

                file.Close();
            }
            catch (FileNotFoundException f)
            {

            }
        }

		/// <summary>
		/// This follows the same polling pattern as the other storage methods. The first call opens
		/// the device selector and sets GameSaveRequested. The work only happens on a later call
		/// that finds the result completed, so the caller must keep calling until it does.
		/// GameSaveRequested and result are shared by every save and load method, so only one of
		/// them can be in flight at a time.
		/// </summary>
		public void LoadGame()
		{
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(
                    PlayerIndex.One, null, null);
           
            }
        
		    if (GameSaveRequested && result.IsCompleted)
		    {
				// Get the selected storage device and close drawer.
				StorageDevice device = StorageDevice.EndShowSelector(result);
				// If no device was chosen or it was disconnected, the flag is still cleared below,
				// so the next call shows the selector again.
				if ((device != null) && (device.IsConnected))
				{
					result = device.BeginOpenContainer("EmpyreanFrontier", null, null);

					// Wait for the WaitHandle to become signaled.
					result.AsyncWaitHandle.WaitOne();

					StorageContainer container = device.EndOpenContainer(result);

					// Close the wait handle.
					result.AsyncWaitHandle.Close();

					string filename = "savegame.sav";

					// Check to see whether the save exists.
					if (!container.FileExists(filename))
					{
						// Dispose the container.
						container.Dispose();

						GameSaveRequested = false;
						return;
					}

					// Open the file.
					Stream stream = container.OpenFile(filename, FileMode.Open);

					// Convert the XML data to an object.
					XmlSerializer serializer2 = new XmlSerializer(typeof(SaveGameData));
					SaveGameData data;

					try
					{
						data = (SaveGameData)serializer2.Deserialize(XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
					}
					catch (Exception f)
					{
						data = new SaveGameData();
					}

					Asteroid randomAsteroid = new Asteroid();


					// As in LoadTitleGame, the visible system's quad tree is rebuilt with the same
					// box size and filled only with the saved asteroids.
					int tempBoxWidth = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.boxWidth;
					int tempBoxHeight = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.boxHeight;

					level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree = new ObjectQuadTree();
					level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.Init(Content, tempBoxWidth, tempBoxHeight, new Vector3(0.0f, 0.0f, 0.0f), null);
					


					for (int g = 0; g < data.asteroidData.Count; g++)
					{
						randomAsteroid = new Asteroid();
						randomAsteroid.currentHealth = data.asteroidData[g].currentHealth;
						randomAsteroid.maxHealth = data.asteroidData[g].maxHealth;
						randomAsteroid.size = data.asteroidData[g].size;
						randomAsteroid.Initialize(this, Content, this.GraphicsDevice, data.asteroidData[g].initPosition, data.asteroidData[g].initRotation, data.asteroidData[g].asteroidType);

						level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.insert(randomAsteroid);
					}
					
										
				    // Close the file.
				    stream.Close();

					// Dispose the container, to commit changes.
					container.Dispose();
				}

				GameSaveRequested = false;
		    }
		}

		/// <summary>
		/// Overwrites savegame.sav with the burned IDs and every object in the visible system's
		/// quad tree, using the same polling pattern as LoadGame.
		/// </summary>
		public void SaveGame()
		{
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(
                    PlayerIndex.One, null, null);
            }

            if (GameSaveRequested && result.IsCompleted)
            {
				// Get the selected storage device and close drawer.
				StorageDevice device = StorageDevice.EndShowSelector(result);
				if ((device != null) && (device.IsConnected))
				{
					result = device.BeginOpenContainer("EmpyreanFrontier", null, null);

					// Wait for the WaitHandle to become signaled.
					result.AsyncWaitHandle.WaitOne();

					StorageContainer container = device.EndOpenContainer(result);

					// Close the wait handle.
					result.AsyncWaitHandle.Close();

					string filename = "savegame.sav";

					// Check to see whether the save exists.
					if (container.FileExists(filename))
					{
						// Delete it so that we can create one fresh.
						container.DeleteFile(filename);
					}

					// Create the file.
					Stream stream = container.CreateFile(filename);

					// Convert the object to XML data and put it in the stream.
					XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
					SaveGameData data = new SaveGameData();
                    data.BurnedIDs = BurnedIDs;

					List<GameObject> randomAsteroids = new List<GameObject>();
					// The query box spans plus or minus 10,000,000 on X and Z and plus or minus
					// 1,000,000 on Y. Objects outside it are not saved.
					BoundingBox tempBox = new BoundingBox(new Vector3(-10000000, -1000000, -10000000), new Vector3(10000000, 1000000, 10000000));
					randomAsteroids = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.QueryRange(tempBox);

					// Every object returned is stored as an AsteroidData, whatever its type. Its
					// id goes into asteroidType, which LoadGame passes back to
					// Asteroid.Initialize.
					for (int g = 0; g < randomAsteroids.Count; g++)
					{
						AsteroidData tempData = new AsteroidData();
						tempData.initPosition = randomAsteroids[g].position;
						tempData.initRotation = randomAsteroids[g].directionRadians;
						tempData.asteroidType = randomAsteroids[g].id;
						tempData.size = randomAsteroids[g].size;
						tempData.currentHealth = randomAsteroids[g].currentHealth;
						tempData.maxHealth = randomAsteroids[g].maxHealth;
						data.asteroidData.Add(tempData);
					}

					serializer.Serialize(stream, data);

					// Close the file.
					stream.Close();

					// Dispose the container, to commit changes.
					container.Dispose();
				}

				GameSaveRequested = false;
            }
		}

		public void SaveUnlocks()
		{
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(
                    PlayerIndex.One, null, null);
            }

            if (GameSaveRequested && result.IsCompleted)
            {
				// Get the selected storage device and close drawer.
				StorageDevice device = StorageDevice.EndShowSelector(result);
				if ((device != null) && (device.IsConnected))
				{
					result =
						device.BeginOpenContainer("EmpyreanFrontier", null, null);

					// Wait for the WaitHandle to become signaled.
					result.AsyncWaitHandle.WaitOne();

					StorageContainer container = device.EndOpenContainer(result);

					// Close the wait handle.
					result.AsyncWaitHandle.Close();

					string filename = "unlocks.ini";

					// Check to see whether the save exists.
					if (container.FileExists(filename))
					{
						// Delete it so that we can create one fresh.
						container.DeleteFile(filename);
					}

					// Create the file.
					Stream stream = container.CreateFile(filename);

					// Convert the object to XML data and put it in the stream.
					XmlSerializer serializer = new XmlSerializer(typeof(CampaignUnlockData));
					CampaignUnlockData data = new CampaignUnlockData();
					
					// This serializes the live campaignUnlockData object; the new instance on the
					// line above is discarded.
					data = campaignUnlockData;

					serializer.Serialize(stream, data);

					// Close the file.
					stream.Close();

					// Dispose the container, to commit changes.
					container.Dispose();
				}

				GameSaveRequested = false;
			}

			// Add ships to menu list
			for (int e = 0; e < flagshipsList.Count; e++)
			{
				for (int j = 0; j < campaignUnlockData.unlocks.Count; j++)
				{
					if (flagshipsList[e].type == campaignUnlockData.unlocks[j])
					{
						flagshipsList[e].unlocked = true;
					}
				}
			}
		}

		/// <summary>
		/// Marks flagships whose type appears in the unlock list, then builds the two menu display
		/// ships. The first is placed at the origin and the second 200000 along X.
		/// </summary>
		public void SetUnlocks()
		{
			// Add ships to menu list
			for (int e = 0; e < flagshipsList.Count; e++)
			{
				for (int j = 0; j < campaignUnlockData.unlocks.Count; j++)
				{
					if (flagshipsList[e].type == campaignUnlockData.unlocks[j])
					{
						flagshipsList[e].unlocked = true;
					}
				}
			}

            currentFlagShip1 = new Flagship();
			currentFlagShip1.isDisplayModel = true;
			currentFlagShip1.flagshipType = flagshipsList[0].type;
            currentFlagShip1.isUnlockedFlagship = flagshipsList[0].unlocked;
			currentFlagShip1.Initialize(this, Content, graphics.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);

            currentFlagShip2 = new Flagship();
			currentFlagShip2.isDisplayModel = true;
			currentFlagShip2.flagshipType = flagshipsList[1].type;
            currentFlagShip2.isUnlockedFlagship = flagshipsList[1].unlocked;
			currentFlagShip2.Initialize(this, Content, graphics.GraphicsDevice, new Vector3(200000, 0, 0), new Vector3(0, 0, 0), -1);
		}



		public void LoadUnlocks()
		{
			if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(
                    PlayerIndex.One, null, null);
            }

            if (GameSaveRequested && result.IsCompleted)
            {
				// Get the selected storage device and close drawer.
				StorageDevice device = StorageDevice.EndShowSelector(result);
				if ((device != null) && (device.IsConnected))
				{
					result = device.BeginOpenContainer("EmpyreanFrontier", null, null);

					// Wait for the WaitHandle to become signaled.
					result.AsyncWaitHandle.WaitOne();

					StorageContainer container = device.EndOpenContainer(result);

					// Close the wait handle.
					result.AsyncWaitHandle.Close();

					string filename = "unlocks.ini";

					// Check to see whether the save exists.
					if (!container.FileExists(filename))
					{
                        // Dispose the container.
                        container.Dispose();

                        GameSaveRequested = false;

						// Make it and save it
						SaveUnlocks();

                        return;
					}


					// Open the file.
					Stream stream = container.OpenFile(filename, FileMode.Open);

					// Convert the XML data to an object.
					XmlSerializer serializer2 = new XmlSerializer(typeof(CampaignUnlockData));
					CampaignUnlockData data;

					try
					{
						// An unreadable unlock file becomes an empty unlock list, so no flagship
						// is marked as unlocked from it.
						data = (CampaignUnlockData)serializer2.Deserialize(XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
					}
					catch (Exception f)
					{
						data = new CampaignUnlockData();
					}

					campaignUnlockData = data;


					// Close the file.
					stream.Close();

					// Dispose the container, to commit changes.
					container.Dispose();
				}

				GameSaveRequested = false;
            }

			// Add ships to menu list
			for (int e = 0; e < flagshipsList.Count; e++)
			{
				for (int j = 0; j < campaignUnlockData.unlocks.Count; j++)
				{
					if (flagshipsList[e].type == campaignUnlockData.unlocks[j])
					{
						flagshipsList[e].unlocked = true;
					}
				}
			}
		}

		/// <summary>
		/// This has the same body as LoadUnlocks.
		/// </summary>
		public void LoadUnlocksInitial()
		{
			if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(
                    PlayerIndex.One, null, null);
            }

            if (GameSaveRequested && result.IsCompleted)
            {
				// Get the selected storage device and close drawer.
				StorageDevice device = StorageDevice.EndShowSelector(result);
				if ((device != null) && (device.IsConnected))
				{
					result = device.BeginOpenContainer("EmpyreanFrontier", null, null);

					// Wait for the WaitHandle to become signaled.
					result.AsyncWaitHandle.WaitOne();

					StorageContainer container = device.EndOpenContainer(result);

					// Close the wait handle.
					result.AsyncWaitHandle.Close();

					string filename = "unlocks.ini";

					// Check to see whether the save exists.
					if (!container.FileExists(filename))
					{
                        // Dispose the container.
                        container.Dispose();

                        GameSaveRequested = false;

						// Make it and save it
						SaveUnlocks();

                        return;
					}


					// Open the file.
					Stream stream = container.OpenFile(filename, FileMode.Open);

					// Convert the XML data to an object.
					XmlSerializer serializer2 = new XmlSerializer(typeof(CampaignUnlockData));
					CampaignUnlockData data;

					try
					{
						data = (CampaignUnlockData)serializer2.Deserialize(XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
					}
					catch (Exception f)
					{
						data = new CampaignUnlockData();
					}

					campaignUnlockData = data;


					// Close the file.
					stream.Close();

					

					// Dispose the container, to commit changes.
					container.Dispose();
				}

				GameSaveRequested = false;
            }

			// Add ships to menu list
			for (int e = 0; e < flagshipsList.Count; e++)
			{
				for (int j = 0; j < campaignUnlockData.unlocks.Count; j++)
				{
					if (flagshipsList[e].type == campaignUnlockData.unlocks[j])
					{
						flagshipsList[e].unlocked = true;
					}
				}
			}
		}

		public void SaveKeyBindings()
		{
            if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(
                    PlayerIndex.One, null, null);
            }

            if (GameSaveRequested && result.IsCompleted)
            {
				// Get the selected storage device and close drawer.
				StorageDevice device = StorageDevice.EndShowSelector(result);
				if ((device != null) && (device.IsConnected))
				{
					result = device.BeginOpenContainer("EmpyreanFrontier", null, null);

					// Wait for the WaitHandle to become signaled.
					result.AsyncWaitHandle.WaitOne();

					StorageContainer container = device.EndOpenContainer(result);

					// Close the wait handle.
					result.AsyncWaitHandle.Close();

					string filename = "keyBindings.ini";

					// Check to see whether the save exists.
					if (container.FileExists(filename))
					{
						// Delete it so that we can create one fresh.
						container.DeleteFile(filename);
					}

					// Create the file.
					Stream stream = container.CreateFile(filename);

					// Convert the object to XML data and put it in the stream.
					XmlSerializer serializer = new XmlSerializer(typeof(SavedKeyBindings));
					SavedKeyBindings data = new SavedKeyBindings();
					
					// This serializes the live savedKeyBindings object; the new instance on the
					// line above is discarded.
					data = keyBindings.savedKeyBindings;

					serializer.Serialize(stream, data);

					// Close the file.
					stream.Close();

					// Dispose the container, to commit changes.
					container.Dispose();
				}

				GameSaveRequested = false;
            }
		}

		public void LoadKeyBindings()
		{
			if (!GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(
                    PlayerIndex.One, null, null);
            }

            if (GameSaveRequested && result.IsCompleted)
            {
				// Get the selected storage device and close drawer.
				StorageDevice device = StorageDevice.EndShowSelector(result);
				if ((device != null) && (device.IsConnected))
				{
					result = device.BeginOpenContainer("EmpyreanFrontier", null, null);

					// Wait for the WaitHandle to become signaled.
					result.AsyncWaitHandle.WaitOne();

					StorageContainer container = device.EndOpenContainer(result);

					// Close the wait handle.
					result.AsyncWaitHandle.Close();

					string filename = "keyBindings.ini";

					// Check to see whether the save exists.
					if (!container.FileExists(filename))
					{
                        // Dispose the container.
                        container.Dispose();

                        GameSaveRequested = false;

						// Make it and save it
						keyBindings.SetDefaultValues();
						SaveKeyBindings();

                        return;
					}


					// Open the file.
					Stream stream = container.OpenFile(filename, FileMode.Open);

					// Convert the XML data to an object.
					XmlSerializer serializer2 = new XmlSerializer(typeof(SavedKeyBindings));
					SavedKeyBindings data;

					try
					{
						// An unreadable bindings file is replaced by a freshly constructed
						// SavedKeyBindings, not by SetDefaultValues. It is not written back to the
						// file.
						data = (SavedKeyBindings)serializer2.Deserialize(XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
					}
					catch (Exception f)
					{
						data = new SavedKeyBindings();
					}

					keyBindings.savedKeyBindings = data;


					// Close the file.
					stream.Close();

					// Dispose the container, to commit changes.
					container.Dispose();
				}

				GameSaveRequested = false;
            }
		}
	}
}
