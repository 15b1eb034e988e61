/*
 * Runs the game's per-frame update and draw cycle and builds the list of saved skirmish files.
 * GetSaveSkirmishList polls an asynchronous storage-device selector across repeated calls, using
 * the shared GameSaveRequested flag and result handle. Once the selector completes, it returns
 * file names ordered newest first by creation time. Update handles a two-frame display-mode toggle
 * after a version change, timed one-off graphics resets, periodic garbage collection, input and
 * interface polling, match start-up, and either the simulation or a frame-rate throttle. Draw
 * renders the scene off-screen through DrawSceneToTexture, copies it to the back buffer
 * (optionally through a desaturation shader), and resets the game when exitToMain is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Storage;

using Steamworks;

namespace EmpyreanFrontier
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Returns an empty list on every call until the selector started by an earlier call has
        /// completed, so callers must keep calling, for example once per frame, to get the names.
        /// It also returns empty if the chosen device is null or disconnected. In both completed
        /// cases the request flag is cleared, so the next call opens a fresh selector.
        /// </summary>
        public List<string> GetSaveSkirmishList(string inContainerName)
        {
            List<string> inNameList = new List<string>();
            // Only the first call of a request starts the selector for player one and keeps its
            // IAsyncResult in the shared result field. Later calls skip this while that request is
            // still pending.
            if (!GameSaveRequested)
            { 
                GameSaveRequested = true; 
                result = StorageDevice.BeginShowSelector((PlayerIndex)0, (AsyncCallback)null, (object)null);
            }

            // This can already be true in the same call that started the selector, if the selector
            // finished at once.
            if (GameSaveRequested && result.IsCompleted)
            {
                StorageDevice inDevice = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);
                if (inDevice != null && inDevice.IsConnected)
                {
                    // Unlike the selector, opening the container blocks this call on the wait
                    // handle. The shared result field is reused here, so afterwards it no longer
                    // refers to the selector.
                    result = inDevice.BeginOpenContainer(inContainerName, (AsyncCallback)null, (object)null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer inContainer = inDevice.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string[] allSaveSkirmishFiles = inContainer.GetFileNames();
                    //detect location of skirmish save files on drive
                    string tempPath = "";
                    string basePath = "";
                    // Only the first file is opened, and only to learn its full on-disk path
                    // through FileStream.Name. Stripping the file name from that path gives the
                    // folder prefix; for example "dir\a.sav" with file "a.sav" gives "dir\". This
                    // relies on Name ending with the container's file name.
                    if (allSaveSkirmishFiles.Length > 0)
                    {
                        Stream fileStream = inContainer.OpenFile(allSaveSkirmishFiles[0], FileMode.Open);
                        FileStream fileStreamHandle = fileStream as System.IO.FileStream;
                        // If the stream is not a FileStream, basePath stays empty and the bare
                        // names are later passed to File.GetCreationTimeUtc as relative paths.
                        if (fileStreamHandle != null)
                        {
                            tempPath = fileStreamHandle.Name;
                            basePath = tempPath.Substring(0, tempPath.Length - allSaveSkirmishFiles[0].Length);
                        }
                        fileStream.Close();
                    }

                    // First pass pairs each name with its creation time, in the order the
                    // container lists them.
                    List<fileTimeStruct> allTempStructs = new List<fileTimeStruct>();
                    List<fileTimeStruct> allSortedStructs = new List<fileTimeStruct>();
                    for (int i = 0; i < allSaveSkirmishFiles.Length; i++)
                    {
                        DateTime tempDateTime = System.IO.File.GetCreationTimeUtc(basePath + allSaveSkirmishFiles[i]);
                        fileTimeStruct tempFileTimeStruct = new fileTimeStruct();
                        tempFileTimeStruct.nameFTS = allSaveSkirmishFiles[i];
                        tempFileTimeStruct.timeFTS = tempDateTime;
                        allTempStructs.Add(tempFileTimeStruct);
                    }

                    // Insertion sort into ascending time order. Each entry goes in front of the
                    // first sorted entry whose time is equal or later, or at the end if none is.
                    // The added flag keeps the inner loop from inserting again after the list has
                    // grown. Example: A and B have equal times, so B is placed before A, giving
                    // [B, A].
                    for (int i = 0; i < allTempStructs.Count; i++)
                    {
                        if (allSortedStructs.Count == 0)
                        {
                            allSortedStructs.Add(allTempStructs[i]);
                        }
                        else
                        {
                            bool added = false;
                            for (int j = 0; j < allSortedStructs.Count; j++)
                            {
                                if (added == false)
                                {
                                    if (DateTime.Compare(allTempStructs[i].timeFTS, allSortedStructs[j].timeFTS) <= 0)
                                    {
                                        allSortedStructs.Insert(j, allTempStructs[i]);
                                        added = true;
                                    }
                                }
                            }
                            if (added == false)
                            {
                                allSortedStructs.Add(allTempStructs[i]);
                            }
                        }
                    }

                    // Walking the ascending list backwards yields newest first. With the tie
                    // example, [B, A] comes out as A, B, so equal times keep the container's
                    // order.
                    for (int i = allSortedStructs.Count - 1; i >= 0; i--)
                    {
                        inNameList.Add(allSortedStructs[i].nameFTS);
                    }

                    // The container is disposed only on this path. The device-missing path never
                    // opens one.
                    inContainer.Dispose();
                }
                GameSaveRequested = false;
            }
            return inNameList;
        }

        /// <summary>
        /// Steps run in a fixed order within each frame: display-mode toggles, timed resets, time
        /// and garbage-collection bookkeeping, input and interface, match start, and finally the
        /// simulation or the idle throttle. base.Update comes last.
        /// </summary>
        protected override void Update(GameTime originalGameTime)
        {
            if (gameSettings != null)
            {
                // Once a mismatch is found, the first stage below writes the current version into
                // the settings and saves them, so this check fires again only if those settings
                // are not kept.
                if (gameVersionString != gameSettings.versionString)
                {
                    isFirstLaunchAfterUpdate = true;
                }
            }

            // Stage two runs on the frame after stage one. It restores the resolution and
            // fullscreen value saved in stage one, saves them, and resets graphics. It sits before
            // the stage-one block so the two stages never run in the same frame.
            if (isFirstLaunchAfterUpdate2 == true)
            {
                gameSettings.screenWidth = previousScreenWidth;
                gameSettings.screenHeight = previousScreenHeight;
                gameSettings.fullscreen = previousFullscreen;
                SaveSettings();
                resetGraphics();
                isFirstLaunchAfterUpdate2 = false;
            }
            // Stage one records the current size and mode, switches to the desktop resolution with
            // the opposite fullscreen value, saves, resets graphics, and arms stage two. Across
            // the two frames the settings end as they began, apart from the updated version
            // string, after two graphics resets.
            if (isFirstLaunchAfterUpdate == true)
            {
                gameSettings.versionString = gameVersionString;

                previousScreenWidth = gameSettings.screenWidth;
                previousScreenHeight = gameSettings.screenHeight;
                previousFullscreen = gameSettings.fullscreen;

                gameSettings.screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                gameSettings.screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
                if (gameSettings.fullscreen == true)
                {
                    gameSettings.fullscreen = false;
                }
                else
                {
                    gameSettings.fullscreen = true;
                }

                SaveSettings();
                resetGraphics();
                isFirstLaunchAfterUpdate2 = true;
                isFirstLaunchAfterUpdate = false;
            }

            // somethingSelected is only ever set true here, never cleared by this method.
            if (selectedObjects.Count > 0)
            {
                somethingSelected = true;
            }

            // Accumulates seconds since start from the raw frame time; for example a 16 ms frame
            // adds 0.016. It is never reset here, so the two checks below are measured from
            // launch.
            initialResetTimer += (float)originalGameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            // After five seconds, if the device is still fullscreen, the fullscreen and windowed
            // settings are both cleared, saved, and applied. hasReachedTimedReset limits this to
            // once per run.
            if (initialResetTimer > 5.0f)
            {
                if (graphics.IsFullScreen == true)
                {
                    if (hasReachedTimedReset == false)
                    {
                        gameSettings.fullscreen = false;
                        gameSettings.windowed = false;
                        SaveSettings();
                        resetGraphics();
                        hasReachedTimedReset = true;
                    }
                }
            }

            // After three seconds, a single graphics reset happens if the viewport size differs
            // from the size the interface expects. hasPerformedInitialReset prevents repeats even
            // if the sizes still differ afterwards.
            if (initialResetTimer > 3.0f)
            {
                Viewport oldViewport = graphics.GraphicsDevice.Viewport;
                if (oldViewport.Width != mainInterface.screenWidth || graphics.GraphicsDevice.Viewport.Height != mainInterface.screenHeight)
                {
                    if (hasPerformedInitialReset == false)
                    {
                        hasPerformedInitialReset = true;
                        resetGraphics();
                    }
                }
            }

            // The raw GameTime is kept for Draw and base.Update. The time wrapper is refreshed
            // from it, and the rest of the frame reads elapsed time from the wrapper.
            originalTime = originalGameTime;
            time.gameTime = originalGameTime;
            time.Update();

            // There are two independent timers running on the wrapper's time. The first forces a
            // plain collection. The second, on its own interval, collects, waits for finalizers,
            // and collects again, so objects freed by those finalizers are reclaimed too.
            garbageCounterTime += (float)time.ElapsedGameTime.TotalMilliseconds / 1000f;
            if (garbageCounterTime >= maxGarbageCounterTime)
            {
                System.GC.Collect();
                garbageCounterTime = 0;
            }
            garbageCounterTime2 += (float)time.ElapsedGameTime.TotalMilliseconds / 1000f;
            if (garbageCounterTime2 >= maxGarbageCounterTime2)
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                garbageCounterTime2 = 0;
            }

            isActiveWindow = false;
            // Input, cursor clipping and interface updates only run while this game's own window
            // is the active window, so clicks in other windows are ignored.
            if (IsActive)
            {
                isActiveWindow = true;
            }

            // Music keeps updating whether or not the window has focus.
            songManager.Update(0);

            //process input
            UpdateInput(time);

            if (isActiveWindow)
            {
                //entire screen constrict
                if (gameSettings.constrainMouse == true)
                {
                    // The cursor is kept inside the game window; otherwise it is freed across
                    // every monitor.
                    ClipCursorToWindow(true);
                }
                else
                {
                    ClipCursorToWindow(false);
                }
                // PC input and the narrator advance only while the window is active.
                inputController.UpdatePCInput(this);

                narratorController.Update(this);
            }
            

            // Starts a match exactly once. When the interface is on the "Game" screen while
            // gamestate is 0 and not paused, gamestate becomes 1, the level is built from the
            // stored level-type values, and the four corner markers are initialised at the origin.
            if (mainInterface.name == "Game" && gamestate == 0 && isPaused == false)
            {
                gamestate = 1;

                level1.Initialize(this, levelType, levelTypeString, levelTypeString2);

                cameraRotation.Y = 0.001f;

                markerBottomLeft.Initialize(this, Content, GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
                markerBottomRight.Initialize(this, Content, GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
                markerTopLeft.Initialize(this, Content, GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
                markerTopRight.Initialize(this, Content, GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0));
            }

            // Polled once per frame. The result decides the interface call below and whether
            // DrawSceneToTexture syncs cursorCenter to the mouse.
            gamePad = GamePad.GetState(PlayerIndex.One);

            // These hover flags are cleared every frame, so they stay true only if something sets
            // them again later in this same update.
            mouseOverInterface = false;
            mouseOverInterfaceRight = false;
            mouseOverMiniMap = false;

            if (gamestate == 1)
            {
                // While a running match is paused, every projectile's rayCountdown is forced to
                // zero on each frame.
                if (isPaused == true)
                {
                    for (int i = 0; i < ActiveProjectiles.Count; i++)
                    {
                        ActiveProjectiles[i].rayCountdown = 0;
                    }
                }
            }

            // DrawSceneToTexture shows the flagship previews only when this flag is set true again
            // after this point in the same update.
            displayFlagships = false;

            if (isActiveWindow)
            {
                //updates user interface
                if (gamePad.IsConnected == false)
                {
                    // Button states are read fresh from Mouse.GetState here, while the position
                    // comes from the stored mousePosition.
                    mainInterface.Update(mousePosition.X, mousePosition.Y, Mouse.GetState().LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed, Mouse.GetState().RightButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed);
                }
                else
                {
                    mainInterface.Update(mousePosition.X, mousePosition.Y, Mouse.GetState().LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed, Mouse.GetState().RightButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed);
                }
            }
            
            // The frustum is built from the view and projection matrices computed in the previous
            // DrawSceneToTexture call, so culling lags the camera by one frame.
            if (gamestate == 1 && isPaused == false)
            {
                frustum = new BoundingFrustum(viewMatrix * projectionMatrix);

                level1.UpdateLevel(this);

                // Checked again because level1.UpdateLevel can change gamestate.
                if (gamestate == 1)
                {
                    UpdateGameStuff(this.time);

                    level1.Update(this);
                }
            }
            else
            {
                // When no simulation runs, the thread sleeps off the rest of a 60 Hz frame.
                // Example: a 10 ms frame sleeps (int)6.67 = 6 ms, and frames of 16.67 ms or more
                // do not sleep.
                float currentElapsedTime = (float)originalTime.ElapsedGameTime.TotalMilliseconds;
                float targetElapsedTime = 16.666666f;

                if (currentElapsedTime < targetElapsedTime)
                {
                    float sleepTime = targetElapsedTime - currentElapsedTime;
                    System.Threading.Thread.Sleep((int)(sleepTime));
                }
            }

            // The base class receives the raw GameTime, not the wrapper.
            base.Update(originalTime);
        }

        /// <summary>
        /// Renders the whole frame into renderTarget and returns that same target as a texture for
        /// Draw to copy out. The back buffer is the active target again when this returns.
        /// </summary>
        protected Texture2D DrawSceneToTexture(RenderTarget2D renderTarget, GameTime originalGameTime)
        {
            GraphicsDevice.SetRenderTarget(renderTarget);

            // A new depth state with depth testing enabled is created on every call.
            GraphicsDevice.DepthStencilState = new DepthStencilState() { DepthBufferEnable = true };
            graphics.GraphicsDevice.Clear(Color.Black);

            // The matrices are rebuilt from the camera before any preview code below moves the
            // camera. Those moves therefore take effect on the next frame, and Update's frustum
            // also uses these matrices.
            viewMatrix = Matrix.CreateLookAt(cameraPosition, lookAtPoint, Vector3.Up);

            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(fieldOfView), aspectRatio, 100f, 1e+09f);

            if (gamestate == 1)
            {
                DrawGameStuff(this.time);
            }

            // New-campaign preview draws both flagships from a fixed camera. Example: look-at
            // (25000, 0, -72500) puts the camera at (25000, 200000, 227500).
            if (currentFlagShip1 != null && currentFlagShip2 != null && displayFlagships == true && mainInterface.name == "NewCampaign")
            {
                
                if (currentMenu == 0)
                {
                    mainInterface.interfaceController.drawingBackObjects = true;
                    mainInterface.DrawBack();
                    mainInterface.interfaceController.drawingBackObjects = false;
                }

                lookAtPoint = new Vector3(25000, 0, -72500);
                cameraPosition = new Vector3(0, 200000, 300000) + lookAtPoint;

                // While sliding, both ships move by 1000 units per millisecond toward ship 1
                // reaching X = 0, which keeps their spacing. A 16 ms frame moves 16000 units.
                // Overshoot snaps ship 1 to exactly 0 and stops the slide.
                if (displayedFlagship == 1)
                {
                    if (displayFlagshipsMoving == true)
                    {
                        if (currentFlagShip1.position.X < 0)
                        {
                            currentFlagShip2.position.X += (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            currentFlagShip1.position.X += (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            if (currentFlagShip1.position.X >= 0)
                            {
                                currentFlagShip1.position.X = 0;
                                displayFlagshipsMoving = false;
                            }
                        }
                        if (currentFlagShip1.position.X > 0)
                        {
                            currentFlagShip2.position.X -= (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            currentFlagShip1.position.X -= (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            if (currentFlagShip1.position.X <= 0)
                            {
                                currentFlagShip1.position.X = 0;
                                displayFlagshipsMoving = false;
                            }
                        }
                    }
                }

                currentFlagShip1.Update(time);
                currentFlagShip1.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                currentFlagShip1.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                // Turn rate is in radians per second, 0.5 by default. When the ship is selected
                // and objectToBuild is not the string "null", the rate is 3 × cursor distance /
                // screen width, clamped to 0.1–0.5. Example: 96 px on a 1920 px screen gives 0.15,
                // and 480 px gives 0.75, which clamps to 0.5.
                float rotatorFlagShip = 0.5f;

                if (currentFlagShip1.isSelected == true && currentFlagShip1.objectToBuild != "null")
                {
                    rotatorFlagShip = 3 * (Vector2.Distance(mousePosition, currentFlagShip1.screenPosition) / mainInterface.screenWidth);
                    if (rotatorFlagShip < 0.1f)
                    {
                        rotatorFlagShip = 0.1f;
                    }
                    if (rotatorFlagShip > 0.5f)
                    {
                        rotatorFlagShip = 0.5f;
                    }
                }

                // Rate times elapsed seconds, for example 0.5 × 0.016 = 0.008 radians per frame.
                currentFlagShip1.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);

                // Same slide for ship 2: both ships move together until ship 2 reaches X = 0.
                if (displayedFlagship == 2)
                {
                    if (displayFlagshipsMoving == true)
                    {
                        if (currentFlagShip2.position.X < 0)
                        {
                            currentFlagShip2.position.X += (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            currentFlagShip1.position.X += (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            if (currentFlagShip2.position.X >= 0)
                            {
                                currentFlagShip2.position.X = 0;
                                displayFlagshipsMoving = false;
                            }
                        }
                        if (currentFlagShip2.position.X > 0)
                        {
                            currentFlagShip2.position.X -= (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            currentFlagShip1.position.X -= (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            if (currentFlagShip2.position.X <= 0)
                            {
                                currentFlagShip2.position.X = 0;
                                displayFlagshipsMoving = false;
                            }
                        }
                    }
                }

                currentFlagShip2.Update(time);
                currentFlagShip2.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                currentFlagShip2.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                rotatorFlagShip = 0.5f;

                if (currentFlagShip2.isSelected == true && currentFlagShip2.objectToBuild != "null")
                {
                    rotatorFlagShip = 3 * (Vector2.Distance(mousePosition, currentFlagShip2.screenPosition) / mainInterface.screenWidth);
                    if (rotatorFlagShip < 0.1f)
                    {
                        rotatorFlagShip = 0.1f;
                    }
                    if (rotatorFlagShip > 0.5f)
                    {
                        rotatorFlagShip = 0.5f;
                    }
                }

                currentFlagShip2.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }

            // The boss-rush screen uses a wider camera. Example: look-at (35000, 0, -72500) gives
            // the camera at (35000, 450000, 477500).
            if (bossRushFlagShip1 != null && mainInterface.name == "ArcadeBossRush")
            {
                if (currentMenu == 0)
                {
                    mainInterface.interfaceController.drawingBackObjects = true;
                    mainInterface.DrawBack();
                    mainInterface.interfaceController.drawingBackObjects = false;
                }

                lookAtPoint = new Vector3(35000, 0, -72500);
                cameraPosition = new Vector3(0, 450000, 550000) + lookAtPoint;
            }
            // Each of the seven boss-rush ships is updated, drawn, and turned at 0.25 rad/s only
            // when it exists and is visible. The ships are handled independently in numeric order.
            if (bossRushFlagShip1 != null && mainInterface.name == "ArcadeBossRush" && bossRushFlagShip1.visible == true)
            {
                bossRushFlagShip1.Update(time);
                bossRushFlagShip1.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                bossRushFlagShip1.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                float rotatorFlagShip = 0.25f;

                bossRushFlagShip1.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }
            if (bossRushFlagShip2 != null && mainInterface.name == "ArcadeBossRush" && bossRushFlagShip2.visible == true)
            {
                bossRushFlagShip2.Update(time);
                bossRushFlagShip2.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                bossRushFlagShip2.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                float rotatorFlagShip = 0.25f;

                bossRushFlagShip2.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }
            if (bossRushFlagShip3 != null && mainInterface.name == "ArcadeBossRush" && bossRushFlagShip3.visible == true)
            {
                bossRushFlagShip3.Update(time);
                bossRushFlagShip3.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                bossRushFlagShip3.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                float rotatorFlagShip = 0.25f;

                bossRushFlagShip3.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }
            if (bossRushFlagShip4 != null && mainInterface.name == "ArcadeBossRush" && bossRushFlagShip4.visible == true)
            {
                bossRushFlagShip4.Update(time);
                bossRushFlagShip4.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                bossRushFlagShip4.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                float rotatorFlagShip = 0.25f;

                bossRushFlagShip4.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }
            if (bossRushFlagShip5 != null && mainInterface.name == "ArcadeBossRush" && bossRushFlagShip5.visible == true)
            {
                bossRushFlagShip5.Update(time);
                bossRushFlagShip5.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                bossRushFlagShip5.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                float rotatorFlagShip = 0.25f;

                bossRushFlagShip5.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }
            if (bossRushFlagShip6 != null && mainInterface.name == "ArcadeBossRush" && bossRushFlagShip6.visible == true)
            {
                bossRushFlagShip6.Update(time);
                bossRushFlagShip6.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                bossRushFlagShip6.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                float rotatorFlagShip = 0.25f;

                bossRushFlagShip6.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }
            if (bossRushFlagShip7 != null && mainInterface.name == "ArcadeBossRush" && bossRushFlagShip7.visible == true)
            {
                bossRushFlagShip7.Update(time);
                bossRushFlagShip7.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                bossRushFlagShip7.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                float rotatorFlagShip = 0.25f;

                bossRushFlagShip7.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
            }

            // Cleared so the interface drawing below is not treated as background drawing.
            mainInterface.interfaceController.drawingBackObjects = false;

            // After the 3D previews comes the 2D pass, in this order: control-group numbers,
            // interface, text, then the watermark and level triggers during a match.
            if (gamestate == 1)
            {
                DrawControlGroupNumbers(this.time);
            }

            if (currentMenu == 0)
            {
                mainInterface.Draw();
            }

            DrawText(originalGameTime);

            if (gamestate == 1)
            {
                DrawWaterMark(this.time);

                level1.DrawTriggers(this, time, viewMatrix, projectionMatrix);
            }

            // Campaign-map preview on screens other than new-campaign draws only ship 1, and only
            // while the campaign flagship has health left. displayedFlagship is forced to 1, so
            // the inner check always passes.
            if (currentFlagShip1 != null && currentFlagShip2 != null && displayFlagships == true && mainInterface.name != "NewCampaign"
                && campaignData.campaignFleetData.flagship.currentHealth > 0)
            {
                
                displayedFlagship = 1;

                //campaign map render backgrounds
                if (currentMenu == 0)
                {
                    mainInterface.interfaceController.drawingBackObjects = true;
                    mainInterface.DrawBack();
                    mainInterface.interfaceController.drawingBackObjects = false;
                }

                lookAtPoint = new Vector3(25000, 0, -72500);
                cameraPosition = new Vector3(0, 200000, 300000) + lookAtPoint;

                if (displayedFlagship == 1)
                {
                    if (displayFlagshipsMoving == true)
                    {
                        if (currentFlagShip1.position.X < 0)
                        {
                            currentFlagShip2.position.X += (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            currentFlagShip1.position.X += (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            if (currentFlagShip1.position.X >= 0)
                            {
                                currentFlagShip1.position.X = 0;
                                displayFlagshipsMoving = false;
                            }
                        }
                        if (currentFlagShip1.position.X > 0)
                        {
                            currentFlagShip2.position.X -= (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            currentFlagShip1.position.X -= (float)(1000 * time.ElapsedGameTime.TotalMilliseconds);
                            if (currentFlagShip1.position.X <= 0)
                            {
                                currentFlagShip1.position.X = 0;
                                displayFlagshipsMoving = false;
                            }
                        }
                    }

                    currentFlagShip1.Update(time);
                    currentFlagShip1.Draw(time, GraphicsDevice, viewMatrix, projectionMatrix);

                    currentFlagShip1.DrawGlass(time, GraphicsDevice, viewMatrix, projectionMatrix);

                    float rotatorFlagShip = 0.5f;

                    if (currentFlagShip1.isSelected == true && currentFlagShip1.objectToBuild != "null")
                    {
                        rotatorFlagShip = 3 * (Vector2.Distance(mousePosition, currentFlagShip1.screenPosition) / mainInterface.screenWidth);
                        if (rotatorFlagShip < 0.1f)
                        {
                            rotatorFlagShip = 0.1f;
                        }
                        if (rotatorFlagShip > 0.5f)
                        {
                            rotatorFlagShip = 0.5f;
                        }
                    }

                    currentFlagShip1.directionRadians.Y -= (float)(rotatorFlagShip * time.ElapsedGameTime.TotalMilliseconds / 1000);
                }
            }

            // cursorCenter follows the mouse only while no gamepad is connected.
            if (gamePad.IsConnected == false)
            {
                cursorCenter.X = (int)(mousePosition.X);
                cursorCenter.Y = (int)(mousePosition.Y);
            }

            // Switching back to the back buffer is required before Draw can sample the target. The
            // returned texture is the render target object itself.
            GraphicsDevice.SetRenderTarget(null);

            return (Texture2D)renderTarget;
        }

        /// <summary>
        /// Everything is drawn off-screen first. The back buffer is then cleared and the scene
        /// texture is stretched over the preferred back-buffer size in one sprite batch.
        /// </summary>
        protected override void Draw(GameTime originalGameTime)
        {
            drawCount1 += (float)originalGameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            //draw scene            
            Texture2D tex = DrawSceneToTexture(renderTarget, originalGameTime);

            graphics.GraphicsDevice.Clear(Color.Black);

            desaturateActive = false;

            // Desaturation applies only on the RogueFleet screen while its node dialogue, battle
            // panel, or quest dialogue is open.
            if (mainInterface.rogueFleetPanel != null && mainInterface.name == "RogueFleet")
            {
                if (mainInterface.rogueFleetPanel.displayNodeDialogue == true || mainInterface.rogueFleetPanel.displayBattlePanel == true ||
                    mainInterface.rogueFleetPanel.displayQuestDialogue == true)
                {
                    desaturateActive = true;
                }
                else
                {
                    desaturateActive = false;
                }
            }

            // If the effect has been disposed, nothing is copied this frame and the effect is
            // reloaded for use on the next frame.
            if (desaturateEffect.IsDisposed == false)
            {
                if (desaturateActive == true)
                {
                    spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp,
                    DepthStencilState.Default, RasterizerState.CullNone, desaturateEffect);
                }
                else
                {
                    spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp,
                    DepthStencilState.Default, RasterizerState.CullNone);
                }
                
                spriteBatch.Draw(tex, new Rectangle(0, 0, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight), Color.White);
                spriteBatch.End();
            }
            else
            {
                desaturateEffect = (Effect)Content.Load<Effect>("Effects\\Desaturate");
            }

            // The base class is given the GameTime stored during Update rather than this call's
            // parameter.
            base.Draw(originalTime);

            // Returning to the main menu resets the game, forces full collections
            // (GetTotalMemory(true) collects once more), re-runs Initialize, resets the interface
            // controller, and switches to screen 6.
            if (exitToMain == true)
            {
                ResetGame();

                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                GC.GetTotalMemory(true);

                Initialize();
                mainInterface.interfaceController.ResetController();
                mainInterface.ChangeScreen(6);
            }
        }

        public void UpdateInput(AdjustedGameTime gameTime)
        {
        }
    }
}
