#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;
#endregion


using EmpyreanFrontier;

using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region functions

        /// <summary>
        /// Reapplies every display setting in this order: size, full screen, window border, mouse
        /// clip, multisampling, vsync. It then calls ApplyChanges once, keeps the window on the
        /// primary monitor, and resizes the interface and trigger panels to match.
        /// </summary>
        public void resetGraphics()
        {
            // A full collection, then waiting for finalizers, then a second collection also
            // reclaims objects that were only released by their finalizers. GetTotalMemory(true)
            // forces one more collection before the device is changed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.GetTotalMemory(true);

            #region set dimensions

            //if we are using the gameSettings file (meaning it is not a new instance of the game)...
            if (!gameSettings.isDefault)
            {
                //set the screen size based on the save settings file
                graphics.PreferredBackBufferWidth = gameSettings.screenWidth;
                graphics.PreferredBackBufferHeight = gameSettings.screenHeight;

            }//if
            else //use defaults
            {
                //do default resolution - first graphics setting will not be blank
                graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

            }//else

            #endregion

            #region set fulls creen

            //if we are using the gameSettings file (meaning it is not a new instance of the game)...
            if (!gameSettings.isDefault)
            {
                //if our graphics are currently set to fullscreen
                if (graphics.IsFullScreen)
                {
                    //if the save file does not specify that we should be in fullscreen...
                    if (!gameSettings.fullscreen )
                    {
                        //go windowing mode
                        graphics.IsFullScreen = false;
                    }//if

                }//if
                //we are currently windowed
                else
                {
                    //if the save file specifies that we should be in fullscreen
                    if ( gameSettings.fullscreen)
                    {
                        //go back fullscreen as desired
                        graphics.IsFullScreen = true;
                    }

                }//else

            }//if

            //if this is a default graphics save file,set to fullscreen
            if (gameSettings.isDefault)
            {
                //begin in fullscreen
                if (!graphics.IsFullScreen)
                {
                    graphics.IsFullScreen = true;
                }//if

            }//if

            // When the monitor check fails, the game never stays in full screen. If it was in full
            // screen, it becomes a window the size of the primary desktop with windowed set to
            // false, so the border code below removes the frame and the window fills the screen.
            if (!CheckForValidMonitors())
            {
                if (graphics.IsFullScreen)
                {
                    gameSettings.windowed = false;
                    gameSettings.screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                    gameSettings.screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

                    graphics.PreferredBackBufferWidth = gameSettings.screenWidth;
                    graphics.PreferredBackBufferHeight = gameSettings.screenHeight;
                }


                graphics.IsFullScreen = false;
            }

            // The border style is only touched for a window. A false windowed flag means a
            // borderless window, and a true one means a sizable frame.
            if (!graphics.IsFullScreen)
            {
                //if the player wants this game to be windowed, do not allow the game to resize
                if (!gameSettings.windowed)
                {
                    this.Window.AllowUserResizing = false;
                    this.Window.IsBorderless = true;
                }
                else//player wants window resizable
                {
                    this.Window.IsBorderless = false;
                    this.Window.AllowUserResizing = true;
                }

            }//if

            #endregion

            #region Mouse Clipping/Constraining

            //if we are constricting the mouse cursor to the screen
            if (gameSettings.constrainMouse)
            {
                //clip mouse cursor to the game window only
                ClipCursorToWindow(true);
            }
            else //not constricting the mouse to the screen
            {

                // Releasing the clip lets the cursor move anywhere. This undoes any earlier clip to
                // the game window.
                ClipCursorToWindow(false);
            }//else


            #endregion

            #region set anti-aliasing (not widely supported)

            //if this graphics setting does not have anti-aliasing
            if (gameSettings.aaSetting =="None")
            {
                // Only the exact string "None" turns multisampling off. Any other value, including
                // an empty string or different casing, turns it on.
                graphics.PreferMultiSampling = false;
            }
            else//this graphics setting does have anti-aliasing
            {
                //begin by assuming antialiasing is on
                graphics.PreferMultiSampling = true;

            }//else

            #endregion

            #region vSync

            //if vsync is on
            if (gameSettings.vSync)
            {
                graphics.SynchronizeWithVerticalRetrace = true;

            }//if
            else //vSync is off
            {
                graphics.SynchronizeWithVerticalRetrace = false;

            }//else

            #endregion


            // With a variable time step, Update runs once per drawn frame, and the elapsed game
            // time changes from frame to frame.
            this.IsFixedTimeStep = false;

            // None of the preferred settings above take effect until this call. The window bounds
            // and back buffer read below are only valid after it.
            graphics.ApplyChanges();

            graphicsResetCount += 1;


            // The window is re-read after the mode change, so its size is the new one. The
            // window is moved to (0,0) when any edge falls outside the primary display mode. This
            // includes a negative X from a monitor placed left of the primary.
            GameWindow window = this.Window;

            //make sure the window will be in the bounds of the main monitor
            if (window.Position.X < 0 || window.Position.Y < 0 ||
                window.Position.X + window.ClientBounds.Width > GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width ||
                window.Position.Y + window.ClientBounds.Height > GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height)
            {
                //put the window in the top left of the screen
                window.Position = new Point(0, 0);
            }




            #region Resize Interface

            // The interface is sized from the settings or the desktop mode, not from the back
            // buffer. The two only agree when ApplyChanges got the requested size.
            if (!gameSettings.isDefault)
            {
                mainInterface.screenWidth = gameSettings.screenWidth;
                mainInterface.screenHeight = gameSettings.screenHeight;
            }//if
            else
            {
                mainInterface.screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                mainInterface.screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            }//else

            mainInterface.ResizeInterface();

            #endregion

            #region also resize/reposition interface objects of non-main interface triggers

            //set up render target for ambient effect
            //needed to create a luminescent blur effect
            // MonoGame frees a render target on the game's thread, so one left to the finalizer
            // blocks GC.WaitForPendingFinalizers; the old one is disposed before it is replaced.
            if (renderTarget != null)
            {
                renderTarget.Dispose();
            }
            renderTarget = new RenderTarget2D(GraphicsDevice, GraphicsDevice.PresentationParameters.BackBufferWidth,
                                                GraphicsDevice.PresentationParameters.BackBufferHeight, false,
                                                GraphicsDevice.PresentationParameters.BackBufferFormat,
                                                DepthFormat.Depth24);


            // Only panels of these five result types are resized, and the type strings must match
            // exactly. FindInterfaceWithIndex returns -1 when no panel has the ID, and such
            // results are skipped.
            for (int i = 0; i < level1.triggers.Count; i++)
            {
                for (int j = 0; j < level1.triggers[i].results.Count; j++)
                {
                    if (level1.triggers[i].results[j].type == "displayImage")
                    {
                        TriggerResultDisplayImage displayImage = (TriggerResultDisplayImage)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayImage.imagePanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayImage.imagePanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayMessagePanel")
                    {
                        TriggerResultDisplayMessagePanel displayMessagePanel = (TriggerResultDisplayMessagePanel)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayMessagePanel.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayMessagePanel.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayWaveInfo")
                    {
                        TriggerResultDisplayWaveInfo displayWaveInfo = (TriggerResultDisplayWaveInfo)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayWaveInfo.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayWaveInfo.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayEnemiesEscaped")
                    {
                        TriggerResultDisplayEnemiesEscaped displayEnemiesEscaped = (TriggerResultDisplayEnemiesEscaped)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayEnemiesEscaped.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayEnemiesEscaped.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayEnemyCount")
                    {
                        TriggerResultDisplayEnemyCount displayEnemiesRemaining = (TriggerResultDisplayEnemyCount)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayEnemiesRemaining.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayEnemiesRemaining.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "dDisplayBossHP")
                    {
                        TriggerResultDisplayBossHP displayBossHP = (TriggerResultDisplayBossHP)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayBossHP.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayBossHP.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                }//for each result

            }//for each trigger

            #endregion



        }//resetGraphics

        /// <summary>
        /// This variant ends in full screen whenever the monitor check passes, even when the
        /// settings ask for a window. Unlike resetGraphics, it does not move the window back onto
        /// the primary monitor. It also clears the timed-reset state at the end.
        /// </summary>
        public void resetGraphics2()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.GetTotalMemory(true);

            #region set dimensions

            //if we are using the gameSettings file (meaning it is not a new instance of the game)...
            if (!gameSettings.isDefault)
            {
                //set the screen size based on the save settings file
                graphics.PreferredBackBufferWidth = gameSettings.screenWidth;
                graphics.PreferredBackBufferHeight = gameSettings.screenHeight;

            }//if
            else //use defaults
            {
                //do default resolution - first graphics setting will not be blank
                graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

            }//else

            #endregion

            #region set fulls creen

            //if we are using the gameSettings file (meaning it is not a new instance of the game)...
            if (!gameSettings.isDefault)
            {
                //if the save file specifies that we should be in fullscreen
                if (gameSettings.fullscreen)
                {
                    //go back fullscreen as desired
                    graphics.IsFullScreen = true;
                }

            }//if

            //always begin in fullscreen
            if (!graphics.IsFullScreen)
            {
                // Full screen is forced here, whatever the settings say.
                graphics.IsFullScreen = true;
            }//if

            // The same fallback as in resetGraphics: when the monitor check fails, the game
            // becomes a borderless window sized to the primary desktop.
            if (!CheckForValidMonitors())
            {
                if (graphics.IsFullScreen)
                {
                    gameSettings.windowed = false;
                    gameSettings.screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                    gameSettings.screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

                    graphics.PreferredBackBufferWidth = gameSettings.screenWidth;
                    graphics.PreferredBackBufferHeight = gameSettings.screenHeight;
                }


                graphics.IsFullScreen = false;
            }

            if (!graphics.IsFullScreen)
            {
                //if the player wants this game to be windowed, do not allow the game to resize
                if (!gameSettings.windowed)
                {
                    this.Window.AllowUserResizing = false;
                    this.Window.IsBorderless = true;
                }
                else//player wants window resizable
                {
                    this.Window.IsBorderless = false;
                    this.Window.AllowUserResizing = true;
                }

            }//if

            #endregion

            #region Mouse Clipping/Constraining

            //if we are constricting the mouse cursor to the screen
            if (gameSettings.constrainMouse)
            {
                //clip mouse cursor to the game window only
                ClipCursorToWindow(true);
            }
            else //not constricting the mouse to the screen
            {

                //let the mouse cursor move over all the available screens
                ClipCursorToWindow(false);
            }//else


            #endregion

            #region set anti-aliasing (not widely supported)

            //if this graphics setting does not have anti-aliasing
            if (gameSettings.aaSetting == "None")
            {
                graphics.PreferMultiSampling = false;
            }
            else//this graphics setting does have anti-aliasing
            {
                //begin by assuming antialiasing is on
                graphics.PreferMultiSampling = true;

            }//else

            #endregion

            #region vSync

            //if vsync is on
            if (gameSettings.vSync)
            {
                graphics.SynchronizeWithVerticalRetrace = true;

            }//if
            else //vSync is off
            {
                graphics.SynchronizeWithVerticalRetrace = false;

            }//else

            #endregion


            // The game uses a variable time step here as well.
            this.IsFixedTimeStep = false;

            // The settings above only take effect at this call.
            graphics.ApplyChanges();

            graphicsResetCount += 1;



            #region Resize Interface

            if (!gameSettings.isDefault)
            {
                mainInterface.screenWidth = gameSettings.screenWidth;
                mainInterface.screenHeight = gameSettings.screenHeight;
            }//if
            else
            {
                mainInterface.screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                mainInterface.screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            }//else

            mainInterface.ResizeInterface();

            #endregion

            #region also resize/reposition interface objects of non-main interface triggers

            //set up render target for ambient effect
            //needed to create a luminescent blur effect
            // MonoGame frees a render target on the game's thread, so one left to the finalizer
            // blocks GC.WaitForPendingFinalizers; the old one is disposed before it is replaced.
            if (renderTarget != null)
            {
                renderTarget.Dispose();
            }
            renderTarget = new RenderTarget2D(GraphicsDevice, GraphicsDevice.PresentationParameters.BackBufferWidth,
                                                GraphicsDevice.PresentationParameters.BackBufferHeight, false,
                                                GraphicsDevice.PresentationParameters.BackBufferFormat,
                                                DepthFormat.Depth24);


            // The trigger panels are resized against the new sizes, just as in resetGraphics.
            for (int i = 0; i < level1.triggers.Count; i++)
            {
                for (int j = 0; j < level1.triggers[i].results.Count; j++)
                {
                    if (level1.triggers[i].results[j].type == "displayImage")
                    {
                        TriggerResultDisplayImage displayImage = (TriggerResultDisplayImage)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayImage.imagePanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayImage.imagePanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayMessagePanel")
                    {
                        TriggerResultDisplayMessagePanel displayMessagePanel = (TriggerResultDisplayMessagePanel)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayMessagePanel.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayMessagePanel.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayWaveInfo")
                    {
                        TriggerResultDisplayWaveInfo displayWaveInfo = (TriggerResultDisplayWaveInfo)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayWaveInfo.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayWaveInfo.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayEnemiesEscaped")
                    {
                        TriggerResultDisplayEnemiesEscaped displayEnemiesEscaped = (TriggerResultDisplayEnemiesEscaped)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayEnemiesEscaped.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayEnemiesEscaped.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "displayEnemyCount")
                    {
                        TriggerResultDisplayEnemyCount displayEnemiesRemaining = (TriggerResultDisplayEnemyCount)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayEnemiesRemaining.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayEnemiesRemaining.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                    if (level1.triggers[i].results[j].type == "dDisplayBossHP")
                    {
                        TriggerResultDisplayBossHP displayBossHP = (TriggerResultDisplayBossHP)level1.triggers[i].results[j];
                        if (FindInterfaceWithIndex(displayBossHP.backgroundPanelID) != -1)
                        {
                            TriggerInterfaceObjects[FindInterfaceWithIndex(displayBossHP.backgroundPanelID)].ResizeInterfaceObject();
                        }

                    }//if

                }//for each result

            }//for each trigger

            #endregion

            // This runs after the reset is complete, so the timed reset is cleared only once the
            // new mode is in place.
            hasReachedTimedReset = false;
            initialResetTimer = 0f;

        }//resetGraphics

        public void ReInitGame()
        {
            // This runs the whole Initialize path again, including anything it loads or creates.
            this.Initialize();
        }//ReInitGame

        /// <summary>
        /// This loads the selection and range models, the buff icon list, the box-select sprite,
        /// and the 3D markers. It also builds the mouse cursors used by the game.
        /// </summary>
        public void LoadModels()
        {




            // ContentManager caches assets by name, so loading the same name again returns the
            // same instance rather than a new copy.
            selectionCylinderUp = Content.Load<Model>("M\\selectionCylinderUp1");

            selectionCylinderDown = Content.Load<Model>("M\\selectionCylinderDown1");

            rangeCircle = Content.Load<Model>("M\\rangeCircle");

            dottedCircle = Content.Load<Model>("M\\dottedCircle");

            solidCircle = Content.Load<Model>("M\\solidCircle");



            selectionModel = Content.Load<Model>("M\\selectionCircle");



            #region buff icons



            // A new list is created on every call. Each entry pairs a buff type string with the
            // model drawn for it.
            buffIcons = new List<BuffCircle>();

            BuffCircle buff = new BuffCircle();
            buff.type = "chargeEffect";
            buff.model = Content.Load<Model>("M\\Icons\\chargeEffect");
            buffIcons.Add(buff);

            buff = new BuffCircle();
            buff.type = "armorBuff";
            buff.model = Content.Load<Model>("M\\Icons\\buffArmor");
            buffIcons.Add(buff);

            buff = new BuffCircle();
            buff.type = "damageBuff";
            buff.model = Content.Load<Model>("M\\Icons\\buffDamage");
            buffIcons.Add(buff);

            buff = new BuffCircle();
            buff.type = "damageDebuff";
            buff.model = Content.Load<Model>("M\\Icons\\debuffDamage");
            buffIcons.Add(buff);

            #endregion


            boxSelectSprite = new SpriteBatch(graphics.GraphicsDevice);
            boxSelectTexture = Content.Load<Texture2D>("T\\boxSelect1");

            #region load cursors


            //initialize cursor
            cursor3D = new RallyMarker();
            // The marker starts at the origin and is moved when it is used.
            cursor3D.Initialize(this, Content, GraphicsDevice, Vector3.Zero, Vector3.Zero);

            //initialize cursor
            groundTargetCursor = new GroundTargetMarker();
            groundTargetCursor.Initialize(this, Content, GraphicsDevice, Vector3.Zero, Vector3.Zero);

            //initialize cursor
            towerDefense3DCursor = new TowerDefenseCursor();
            towerDefense3DCursor.Initialize(this, Content, GraphicsDevice, Vector3.Zero, Vector3.Zero);

            //initialize cursor
            moveInFormationArrow = new FormationArrowMarker();
            moveInFormationArrow.owner = "player";
            // This marker takes an extra argument, 0, and its owner is set before Initialize. The
            // size of 60 is assigned after Initialize, so it is the value that remains.
            moveInFormationArrow.Initialize(this, Content, GraphicsDevice, Vector3.Zero, Vector3.Zero, 0);
            moveInFormationArrow.size = 60;


            //create texture
            Texture2D cursorTexture = Content.Load<Texture2D>("Cursors\\Cursor1");

            //create the windows cursor from the texture
            windowsCursor = CreateCursor(cursorTexture, 3, 3);


            //load the normal cursor
            IsMouseVisible = true;
            // The cursor is set on the game window directly.
            windowsForm = new WindowForm();

            //show the normal cursor
            windowsForm.Cursor = windowsCursor;



            //create texture
            Texture2D selectTexture = Content.Load<Texture2D>("Cursors\\Select1");

            // The paths are built from the executable's folder, so the game finds these files
            // from any working directory.
            string gameContentFolder = System.AppContext.BaseDirectory;


            //create battle cursors
            selectionCursor = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Select1A.ani"));
            // Each cursor is read from a file at runtime rather than through the content pipeline.
            moveCursor = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Move1A.ani"));
            attackCursor = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Attack1A.ani"));
            attackMoveCursor = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "AttackMove1A.ani"));
            formationMoveCursor = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "FormationMove1A.ani"));
            // The static .cur files go through the same loader as the .ani files.
            sellCursorS = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Sell1.cur"));
            sellCursorA = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Sell1A.ani"));
            repairCursorS = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Repair1.cur"));
            repairCursorA = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Repair1A.ani"));
            targetCursor = LoadAnimatedCursor(Path.Combine(gameContentFolder, "GameContent", "Cursors", "Target1A.ani"));


            #endregion

        }//LoadModels

        public void AddFlagships()
        {
            // A new list is created on each call. The first two entries cost 0 and 100 and are
            // unlocked, while the rest start locked at costs 200 to 500 in steps of 100.
            flagshipsList = new List<FlagshipData>();

            FlagshipData flag = new FlagshipData();
            flag.type = "Flagship 1";
            flag.cost = 0;
            flag.unlocked = true;

            flag.maxHealth = 100000;
            flag.speed = 25;
            // The turning speed is a small per-unit rate. The Bastion's 0.00025 is half that of
            // every other ship.
            flag.turningSpeed = .0005f;
            flag.maxEnergy = 150;
            flagshipsList.Add(flag);

            flag = new FlagshipData();
            flag.type = "Flagship 2";
            flag.cost = 100;
            flag.unlocked = true;

            flag.maxHealth = 150000;
            flag.speed = 20;
            flag.turningSpeed = .0005f;
            flag.maxEnergy = 175;
            flagshipsList.Add(flag);

            flag = new FlagshipData();
            flag.type = "The Phoenix";
            flag.cost = 200;
            flag.unlocked = false;

            flag.maxHealth = 150000;
            flag.speed = 30;
            flag.turningSpeed = .0005f;
            flag.maxEnergy = 125;
            flagshipsList.Add(flag);

            flag = new FlagshipData();
            flag.type = "The Bastion";
            flag.cost = 300;
            flag.unlocked = false;

            // The Bastion trades speed for durability, with 250000 health, a speed of 15 and the
            // lowest energy, 100.
            flag.maxHealth = 250000;
            flag.speed = 15;
            flag.turningSpeed = .00025f;
            flag.maxEnergy = 100;
            flagshipsList.Add(flag);

            flag = new FlagshipData();
            flag.type = "The Reclaimer";
            flag.cost = 400;
            flag.unlocked = false;

            flag.maxHealth = 150000;
            flag.speed = 20;
            flag.turningSpeed = .0005f;
            flag.maxEnergy = 100;
            flagshipsList.Add(flag);

            flag = new FlagshipData();
            flag.type = "The Regent";
            flag.cost = 500;
            flag.unlocked = false;

            flag.maxHealth = 175000;
            flag.speed = 15;
            flag.turningSpeed = .0005f;
            flag.maxEnergy = 150;
            flagshipsList.Add(flag);

        }//AddFlagships

        #endregion
        

    }//Game1

}//namespace
