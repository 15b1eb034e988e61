/*
 * Handles the per-frame drawing and the resets for the game class. It checks tech prerequisites,
 * draws the 3D scene pass (level, always-drawn beam modules, box selection and the 3D cursors) and
 * overlays 2D text: control-group numbers, a watermark, the FPS counter and debug strings. It also
 * resets game state, shuts Steam down on exit, checks the adapter count and registers Steam stats
 * callbacks. The draw methods share per-frame state. DrawGameStuff raises frameCounter, which
 * DrawText turns into frameRate once a second. The isSelected flags that DrawGameStuff sets are
 * read by DrawControlGroupNumbers, so the scene pass must run first for the labels to match the
 * current selection.
 */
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
using Microsoft.Win32;
using System.IO;
using Steamworks;

#endregion

namespace EmpyreanFrontier
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Finds every tech entry named inTechName. For each of its prerequisite names it scans the
        /// whole tech list and fails as soon as a matching entry is unresearched. For example, tech
        /// "B" with prereqs ["A"] and "A" unresearched returns false. A tech with no prereqs, a
        /// prereq name missing from the list, or an inTechName that matches nothing all fall
        /// through to true.
        /// </summary>
        public bool CheckTechPrereqsMet(PlayerData inPlayerData, String inTechName)
        {
            for (int i = 0; i < inPlayerData.playerTechs.Count; i++)
            {
                if(inPlayerData.playerTechs[i].name == inTechName)
                {
                    for(int j = 0; j < inPlayerData.playerTechs[i].prereqs.Count; j++)
                    {
                        for(int k = 0; k < inPlayerData.playerTechs.Count; k++)
                        {
                            if(inPlayerData.playerTechs[k].name == inPlayerData.playerTechs[i].prereqs[j])
                            {
                                if (!inPlayerData.playerTechs[k].isResearched)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no matched prerequisite was unresearched, including when the tech name
            // itself was never found.
            return true;
        }

        /// <summary>
        /// Draws the world for one frame, then the weapon modules that are drawn even while hidden,
        /// the box-selection rectangle, the 3D cursor and the ground-target and tower-defense
        /// cursors on top.
        /// </summary>
        public void DrawGameStuff(AdjustedGameTime gameTime)
        {
            level1.Draw(this, gameTime, viewMatrix, projectionMatrix);

            for (int i = 0; i < ActiveObjects.Count; i++)
            {
                // The flag is cleared on every object each frame before being set again from both
                // selection lists, so an object dropped from selection loses it. An id in either
                // the player or the enemy selection list counts as selected.
                ActiveObjects[i].isSelected = false;

                if (selectedObjects.Contains(ActiveObjects[i].id))
                {
                    ActiveObjects[i].isSelected = true;
                }

                if (selectedEnemyObjects.Contains(ActiveObjects[i].id))
                {
                    ActiveObjects[i].isSelected = true;
                }

                 // Only objects marked alwaysDraws in the currently viewed system qualify. The
                 // three type checks below apply when the object's own visible flag is false, so
                 // those modules still render their weapon and beam while the body is hidden.
                 if (ActiveObjects[i].alwaysDraws && ActiveObjects[i].currentSystem.systemID == level1.visibleSystem)
                {
                    if (ActiveObjects[i].typeOfObject == "superLaser" && !ActiveObjects[i].visible)
                    {
                        ModuleSuperLaser vObj = (ModuleSuperLaser)ActiveObjects[i];

                        for (int j = 0; j < ActiveObjects[i].Weapons.Count; j++)
                        {
                            ActiveObjects[i].Weapons[j].Draw(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                            ActiveObjects[i].Weapons[j].DrawBeam(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                        }
                    }

                    if (ActiveObjects[i].typeOfObject == "SSuperMissile" && !ActiveObjects[i].visible)
                    {
                        SModuleSuperMissile vObj = (SModuleSuperMissile)ActiveObjects[i];

                        for (int j = 0; j < ActiveObjects[i].Weapons.Count; j++)
                        {
                            ActiveObjects[i].Weapons[j].Draw(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                            ActiveObjects[i].Weapons[j].DrawBeam(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                        }
                    }

                    if (ActiveObjects[i].typeOfObject == "microwaveTransmitter" && !ActiveObjects[i].visible)
                    {
                        ModuleMicrowaveTransmitter vObj = (ModuleMicrowaveTransmitter)ActiveObjects[i];

                        for (int j = 0; j < ActiveObjects[i].Weapons.Count; j++)
                        {
                            ActiveObjects[i].Weapons[j].Draw(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                            ActiveObjects[i].Weapons[j].DrawBeam(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                        }
                    }
                }
            }

            // Level weapons are drawn after the per-object pass above.
            level1.DrawWeapons(this, gameTime, viewMatrix, projectionMatrix);

            // Counts calls to this method; DrawText copies the count into frameRate once per
            // second and zeroes it.
            frameCounter++;

            boxSelectSprite.Begin();
            boxSelectSprite.Draw(boxSelectTexture, boxSelectRectangle, Color.White);

            boxSelectSprite.End();

            cursor3D.currentTime = 0f;

            // Size grows linearly with camera distance so the cursor keeps a similar on-screen
            // size. At 250000 units it is 4; at 125000 units it is 2.
            cursor3D.size = 4f * (Vector3.Distance(cameraPosition, cursor3D.position) / 250000);

            // Hiding the interface also hides the 3D cursor and its cylinder.
            if (!mainInterface.hideInterface)
            {
                cursor3D.Draw(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                cursor3D.DrawCylinder(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
            }

            
            // Recomputed each frame: true when any selected object has ground targeting switched
            // on.
            groundTargetVisible = false;

            for (int i = 0; i < selectedObjects.Count; i++)
            {
                // A result of -1 is treated as "id not in ActiveObjects" and the entry is skipped.
                int idToFindIndex = FindObjectWithIndex(selectedObjects[i]);

                if (idToFindIndex != -1)
                {
                    UnitTypeInfo unitTypeInfo = LookupUnitTypeInfo(ActiveObjects[idToFindIndex].typeOfObject);

                    if (ActiveObjects[idToFindIndex].groundTargetActivated)
                    {
                        groundTargetVisible = true;
                    }

                    if (ActiveObjects[idToFindIndex].typeOfObject == "wormholeGenerator" && ActiveObjects[idToFindIndex].groundTargetActivated)
                    {
                        groundTargetVisible = true;
                    }
                    
                }
            }

            
            // While targeting, the ground-target cursor follows the 3D cursor. Otherwise, once
            // placed, it keeps updating and drawing at its own stored position.
            if (groundTargetVisible)
            {
                groundTargetCursor.position = cursor3D.position;
                groundTargetCursor.currentTime = 0f;
                groundTargetCursor.Draw(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
            }
            else
            {
                if (groundTargetCursor.hasBeenPlaced)
                {
                    groundTargetCursor.Update(this);
                    groundTargetCursor.Draw(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
                }
            }

            // The tower-defense cursor is snapped to the 3D cursor position on each frame it is
            // shown.
            if (towerDefense3DCursorVisible)
            {
                towerDefense3DCursor.position = cursor3D.position;
                towerDefense3DCursor.currentTime = 0f;
                towerDefense3DCursor.Draw(gameTime, GraphicsDevice, viewMatrix, projectionMatrix);
            }
        }

        /// <summary>
        /// Only in the "Game" interface with the display setting on does this write the
        /// control-group index at the screen position of each unit that is selected, visible and
        /// visibleToPlayer. A unit in several groups gets one label per group, each padded further
        /// right so later labels do not overlap earlier ones.
        /// </summary>
        public void DrawControlGroupNumbers(AdjustedGameTime gameTime)
        {
            String fps;
            fps = string.Format("fps: {0}", frameRate);

            float fpsSpriteFontScale = 1.5f;
            fpsSpriteFontScale = 0.00034375f * graphics.GraphicsDevice.Viewport.Width;

            if (mainInterface.name == "Game" && gameSettings.displayControlGroups)
            {
                // Holds the ids already labelled during this call. The number of earlier
                // occurrences of an id sets how far its next label is padded.
                List<int> idsAlreadyFound = new List<int>();

                fpsSpriteFontScale = 0.00052083333f * graphics.GraphicsDevice.Viewport.Width;

                for (int j = 0; j < controlGroups.Count; j++)
                {
                    for (int k = 0; k < controlGroups[j].units.Count; k++)
                    {
                        int cgUnitToWorkOn = controlGroups[j].units[k];

                        // Ids that are no longer in ActiveObjects return -1 and get no label.
                        int idToFindIndex = FindObjectWithIndex(cgUnitToWorkOn);
                        

                        if (idToFindIndex != -1)
                        {
                            if (ActiveObjects[idToFindIndex].visibleToPlayer && ActiveObjects[idToFindIndex].isSelected && ActiveObjects[idToFindIndex].visible)
                            {
                                GameObject gameObject1 = ActiveObjects[idToFindIndex];

                                fpsSpriteFontScale = 1f;
                                Color cgIndexColor = Color.WhiteSmoke;

                                // Scale works out to 0.33 / (sqrt(distance) / 750), so labels
                                // shrink with the square root of distance. At 562500 units, sqrt
                                // is 750 and the scale is 0.33. At 140625 units, sqrt is 375 and
                                // the scale is 0.66.
                                double distanceDouble = Vector3.Distance(cameraPosition, gameObject1.position);

                                double distBuffer = 0;

                                distBuffer = distBuffer + Math.Sqrt(distanceDouble);

                                fpsSpriteFontScale = (float)(distBuffer / 750);

                                // At zero distance the divisor is 0, so the division is skipped
                                // and the label is drawn at scale 0.
                                if (fpsSpriteFontScale != 0)
                                {
                                    fpsSpriteFontScale = 0.33f / fpsSpriteFontScale;
                                }

                                fps = "";

                                int timesFound = 0;

                                for (int h = 0; h < idsAlreadyFound.Count; h++)
                                {
                                    if (cgUnitToWorkOn == idsAlreadyFound[h])
                                    {
                                        timesFound += 1;
                                    }
                                }

                                // Padding trace for group index 3. With timesFound 0 the text is
                                // "3". With 1 it is " ,3". With 2 it is "   ,3", since one extra
                                // double space is added before " ,".
                                for (int h = 0; h < (timesFound - 1); h++)
                                {
                                    fps += "  ";
                                }

                                if (timesFound > 0)
                                {
                                    fps += " ,";
                                }

                                fps += controlGroups[j].index.ToString();

                                fpsSpriteBatch.Begin();
                                fpsSpriteBatch.DrawString(fpsSpriteFont, fps, gameObject1.screenPosition, Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
                                fpsSpriteBatch.DrawString(fpsSpriteFont, fps, gameObject1.screenPosition, cgIndexColor, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);

                                fpsSpriteBatch.End();

                                // The id is added only after drawing, so timesFound counts the
                                // labels already placed before this one.
                                idsAlreadyFound.Add(cgUnitToWorkOn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a short string near the top right of the screen: a black copy one pixel down and
        /// right, then a DimGray copy over it, giving a drop shadow.
        /// </summary>
        public void DrawWaterMark(AdjustedGameTime gameTime)
        {
            float fpsSpriteFontScale = 1.5f;

            fpsSpriteFontScale = 0.000286458333f * graphics.GraphicsDevice.Viewport.Width;

            String fps;
            fps = string.Format("fps: {0}", frameRate);

            fps = "Empyrean Frontier\n  Pre-Alpha Demo";
            fps = "Empyrean Frontier\n  ";
            fps = "Empyrean Frontier\n      Alpha Demo";
            fps = " ";
            // Scale is proportional to viewport width; at 1920 pixels wide it is 0.75.
            fpsSpriteFontScale = 0.000390625f * graphics.GraphicsDevice.Viewport.Width;

            {
                // Positions are fractions of the viewport, truncated by the int cast. At 1920x1080
                // the text starts at (1574, 10).
                int fpsPosX = (int)(graphics.GraphicsDevice.Viewport.Width * 0.82);
                int fpsPosY = (int)(graphics.GraphicsDevice.Viewport.Height * 0.01);

                fpsSpriteBatch.Begin();
                fpsSpriteBatch.DrawString(fpsSpriteFont, fps, new Vector2(fpsPosX + 1, fpsPosY + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
                fpsSpriteBatch.DrawString(fpsSpriteFont, fps, new Vector2(fpsPosX, fpsPosY), Color.DimGray, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
                fpsSpriteBatch.End();
            }
        }

        /// <summary>
        /// Updates the frame-rate sample, then draws the FPS counter and a fixed layout of debug
        /// strings. Each string is drawn in black one pixel down and right, then in white on top.
        /// </summary>
        public void DrawText(GameTime gameTime)
        {
            float fpsSpriteFontScale = 1.5f;

            fpsSpriteFontScale = 0.000286458333f * graphics.GraphicsDevice.Viewport.Width;

            // Time accumulates across calls. Once it passes one second, exactly one second is
            // removed and the remainder kept, so windows do not drift. For example, 1.016 s leaves
            // 0.016 s, and the frames counted by DrawGameStuff become frameRate.
            elapsedTime += gameTime.ElapsedGameTime;

            if (elapsedTime > TimeSpan.FromSeconds(1))
            {
                elapsedTime -= TimeSpan.FromSeconds(1);
                frameRate = frameCounter;
                frameCounter = 0;
            }

            String fps;
            fps = string.Format("fps: {0}", frameRate);

            // At 1920 pixels wide this scale is 0.66; every text block below uses it.
            fpsSpriteFontScale = 0.00034375f * graphics.GraphicsDevice.Viewport.Width;

            // The FPS line needs both the interface shown and showFPS on. The debug strings below
            // are drawn regardless of either.
            if (!mainInterface.hideInterface)
            {
                if (showFPS)
                {
                    int fpsPosX = (int)(graphics.GraphicsDevice.Viewport.Width * 0.025);
                    int fpsPosY = (int)(graphics.GraphicsDevice.Viewport.Height * 0.025);

                    fpsSpriteBatch.Begin();
                    fpsSpriteBatch.DrawString(fpsSpriteFont, fps, new Vector2(fpsPosX + 1, fpsPosY + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
                    fpsSpriteBatch.DrawString(fpsSpriteFont, fps, new Vector2(fpsPosX, fpsPosY), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
                    fpsSpriteBatch.End();
                }
            }


            // Left column of debug strings, each starting at 2.5% of the width. Vertical positions
            // are 12.5%, 17.5%, 22.5% and 37.5% of the height.
            int debugPosX = (int)(graphics.GraphicsDevice.Viewport.Width * 0.025);
            int debugPosY = (int)(graphics.GraphicsDevice.Viewport.Height * 0.125);

            fpsSpriteBatch.Begin();
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString, new Vector2(debugPosX + 1, debugPosY + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString, new Vector2(debugPosX, debugPosY), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.End();


            int debugPosX2 = (int)(graphics.GraphicsDevice.Viewport.Width * 0.025);
            int debugPosY2 = (int)(graphics.GraphicsDevice.Viewport.Height * 0.175);

            fpsSpriteBatch.Begin();
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString2, new Vector2(debugPosX2 + 1, debugPosY2 + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString2, new Vector2(debugPosX2, debugPosY2), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.End();

            int debugPosX3 = (int)(graphics.GraphicsDevice.Viewport.Width * 0.025);
            int debugPosY3 = (int)(graphics.GraphicsDevice.Viewport.Height * 0.225);

            fpsSpriteBatch.Begin();
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString3, new Vector2(debugPosX3 + 1, debugPosY3 + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString3, new Vector2(debugPosX3, debugPosY3), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.End();

            int debugPosX4 = (int)(graphics.GraphicsDevice.Viewport.Width * 0.025);
            int debugPosY4 = (int)(graphics.GraphicsDevice.Viewport.Height * 0.375);

            fpsSpriteBatch.Begin();
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString4, new Vector2(debugPosX4 + 1, debugPosY4 + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugString4, new Vector2(debugPosX4, debugPosY4), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.End();


            // The text's top-left corner sits at the screen centre, because the origin is
            // Vector2.Zero; the string itself is not centred.
            int debugPosX6 = (int)(graphics.GraphicsDevice.Viewport.Width * 0.5);
            int debugPosY6 = (int)(graphics.GraphicsDevice.Viewport.Height * 0.5);

            fpsSpriteBatch.Begin();
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugStringCenter, new Vector2(debugPosX6 + 1, debugPosY6 + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugStringCenter, new Vector2(debugPosX6, debugPosY6), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.End();
            

            // Right column: cursor-position text at 10% height and grid-id text at 20% height,
            // both at 70% of the width.
            int debugPosX7 = (int)(graphics.GraphicsDevice.Viewport.Width * 0.7);
            int debugPosY7 = (int)(graphics.GraphicsDevice.Viewport.Height * 0.1);

            fpsSpriteBatch.Begin();
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugStringCursorPos, new Vector2(debugPosX7 + 1, debugPosY7 + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugStringCursorPos, new Vector2(debugPosX7, debugPosY7), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.End();

            int debugPosX8 = (int)(graphics.GraphicsDevice.Viewport.Width * 0.7);
            int debugPosY8 = (int)(graphics.GraphicsDevice.Viewport.Height * 0.2);

            fpsSpriteBatch.Begin();
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugStringGridID, new Vector2(debugPosX8 + 1, debugPosY8 + 1), Color.Black, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.DrawString(fpsSpriteFont, debugStringGridID, new Vector2(debugPosX8, debugPosY8), Color.White, 0, Vector2.Zero, fpsSpriteFontScale, SpriteEffects.None, 0);
            fpsSpriteBatch.End();

            // At 1920 pixels wide this scale is 1.0.
            fpsSpriteFontScale = 0.00052083333f * graphics.GraphicsDevice.Viewport.Width;

            for (int i = 0; i < selectedObjects.Count; i++)
            {
                int idToFindIndex = FindObjectWithIndex(selectedObjects[i]);

                if (idToFindIndex != -1)
                {
                    if (ActiveObjects[idToFindIndex].currentSystem.systemID == level1.visibleSystem && ActiveObjects[idToFindIndex].visible)
                    {
                        if (ActiveObjects[idToFindIndex].typeOfObject == "fleet")
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full reset to a fresh match. It rebuilds the controllers, collision detector, camera
        /// values, money, every object list, the level, the FPS counters and selection. Unlike
        /// ResetGamePartial, it also replaces the interface, resets currentMenu and takes a new
        /// gamepad snapshot.
        /// </summary>
        public void ResetGame()
        {
            inputController = new InputController();
            narratorController = new NarratorController();

            exitToDesktop = false;
            exitToMain = false;

            gamestate = 0;



            keyDownK = false;
            cursorCenter = new Vector2();

            playerScore = 0;

            // Snapshot of the first gamepad's state at reset time.
            gamePad = GamePad.GetState(0);

            collisionDetector = new CollisionDetector();
            // The detector gets a reference back to this game object.
            collisionDetector.game = this;

            // Both sides start with the same 1000000.
            playerMoney = 1000000;
            enemyMoney = 1000000;

            modelPosition = Vector3.Zero;
            lookAtPoint = new Vector3(0, -5000, 0);

            // Equal y and negative z place the camera offset above and behind at 45 degrees.
            cameraZoom = new Vector3(0, 200000, -200000);
            cameraZoomFactor = new Vector3(0, 100, 100);
            cameraMovementBuffer = new Vector3(0, 0, 0);

            cameraRotation = new Vector3(0, 0, 0);

            mousePosition = new Vector2();

            scrollCount = 0f;
            LastMouseX = 0;
            LastMouseY = 0;

            testFormation = new Formation();

            InterfaceBurnedIDs = new List<int>();
            TriggerInterfaceObjects = new List<InterfaceObject>();

            MarkerBurnedIDs = new List<int>();
            ActiveMarkers = new List<GameObject>();

            // The object, projectile, particle and effect lists are replaced, not cleared, so any
            // other holder of the old list objects keeps the old contents.
            ActiveObjects = new List<GameObject>();
            DestroyedObjects = new List<DestroyedObjectData>();
            ActiveProjectiles = new List<Projectile>();
            ActiveParticles = new List<ParticleEffect>();
            ActiveSpriteEffects = new List<SpriteEffect>();
            ActiveMoveInFormationNodes = new List<GameObject>();

            // Called after the lists above are replaced. Anything it puts into those lists
            // therefore survives; called earlier, the new empty lists would discard it.
            AddFlagships();

            BackgroundPlane1 = new BackgroundPlane();
            BackgroundPlane2 = new BackgroundPlane();

            Star1 = new Star();

            level1 = new Level1();

            //FPS Initialization
            frameRate = 0;
            frameCounter = 0;
            // Zeroing these restarts the one-second FPS window from scratch.
            elapsedTime = TimeSpan.Zero;

            activeLevel = 1;

            mouseDown = false;
            leftTriggerDown = false;

            selectedObjects = new List<int>();
            // -1 stands for "no single object selected", matching the empty selection list.
            objectSelected = -1;

            somethingSelected = false;

            // A new Interface also resets hideInterface and the interface name that the draw
            // methods check.
            mainInterface = new Interface();

            currentMenu = 0;
        }

        /// <summary>
        /// Same reset as ResetGame, except it leaves mainInterface, currentMenu and the gamepad
        /// snapshot as they are. Current menu and interface state therefore survive the reset.
        /// </summary>
        public void ResetGamePartial()
        {
            inputController = new InputController();
            narratorController = new NarratorController();

            exitToDesktop = false;
            exitToMain = false;

            gamestate = 0;



            keyDownK = false;
            cursorCenter = new Vector2();

            playerScore = 0;

            collisionDetector = new CollisionDetector();
            collisionDetector.game = this;

            playerMoney = 1000000;
            enemyMoney = 1000000;

            modelPosition = Vector3.Zero;
            lookAtPoint = new Vector3(0, -5000, 0);

            cameraZoom = new Vector3(0, 200000, -200000);
            cameraZoomFactor = new Vector3(0, 100, 100);
            cameraMovementBuffer = new Vector3(0, 0, 0);

            cameraRotation = new Vector3(0, 0, 0);

            mousePosition = new Vector2();

            scrollCount = 0f;
            LastMouseX = 0;
            LastMouseY = 0;

            testFormation = new Formation();

            InterfaceBurnedIDs = new List<int>();
            TriggerInterfaceObjects = new List<InterfaceObject>();

            MarkerBurnedIDs = new List<int>();
            ActiveMarkers = new List<GameObject>();

            ActiveObjects = new List<GameObject>();
            DestroyedObjects = new List<DestroyedObjectData>();
            ActiveProjectiles = new List<Projectile>();
            ActiveParticles = new List<ParticleEffect>();
            ActiveSpriteEffects = new List<SpriteEffect>();
            ActiveMoveInFormationNodes = new List<GameObject>();

            AddFlagships();

            BackgroundPlane1 = new BackgroundPlane();
            BackgroundPlane2 = new BackgroundPlane();

            Star1 = new Star();

            // A new Level1 replaces the old one, including the visibleSystem that the draw methods
            // compare objects against.
            level1 = new Level1();

            //FPS Initialization
            frameRate = 0;
            frameCounter = 0;
            elapsedTime = TimeSpan.Zero;

            activeLevel = 1;

            mouseDown = false;
            leftTriggerDown = false;

            selectedObjects = new List<int>();
            objectSelected = -1;

            somethingSelected = false;
        }

        /// <summary>
        /// Shuts down the Steam API before the base class runs its own exit handling. This happens
        /// on every exit, whether or not Steam was started.
        /// </summary>
        protected override void OnExiting(object sender, ExitingEventArgs args)
		{
			SteamAPI.Shutdown();

			base.OnExiting(sender, args);
		}

        public bool CheckForValidMonitors()
        {
            // Both counters below end up counting the same adapter collection, once by enumeration
            // and once through Count.
            int intGFX = 0;
            int monitorCount = 0;

            foreach (GraphicsAdapter adapter in GraphicsAdapter.Adapters)
            {
                monitorCount++;
            }

            // The monitors are counted as the displays MonoGame reports, one graphics adapter
            // each.
            intGFX = GraphicsAdapter.Adapters.Count;
            // Writes the adapter count to the console for diagnostics.
            Console.WriteLine("Number of Monitors = " + intGFX);

            // Fails only when more than two monitors are reported and also more than the adapter
            // count.
            if (intGFX > 2 && intGFX > monitorCount)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Does nothing without Steam. Otherwise it stores the game's app id and registers handlers
        /// for stats received, stats stored and achievement stored. It then feeds
        /// OnUserStatsReceived a locally built OK result so that handler runs at once, without
        /// waiting for Steam.
        /// </summary>
        private void OnEnable()
        {
            if (!isSteamRunning)
                return;
            m_GameID = new CGameID(SteamUtils.GetAppID());

            // In Steamworks.NET a callback stops firing once its Callback object is
            // garbage-collected, so each handle is kept in a field.
            m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
            m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
            m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

            // Both flags are cleared before the synthetic result is delivered below.
            m_bRequestedStats = false;
            m_bStatsValid = false;

            // The synthetic result carries an OK status and this game's id, so it matches the
            // current game.
            UserStatsReceived_t userStatsTest = new UserStatsReceived_t();
            userStatsTest.m_eResult = EResult.k_EResultOK;
            userStatsTest.m_nGameID = (ulong)m_GameID;

            OnUserStatsReceived(userStatsTest);
        }
    }
}
