/*
 * Polls the mouse and keyboard once per frame and turns them into camera motion, selection changes
 * and unit orders on the game passed in. Its latches, timers and modes live in InputController
 * fields between calls. It first tidies the selection lists and builds a pick ray from the cursor,
 * and returns early unless game.gamestate is 1. It then handles keys, scrolling, control groups,
 * formation drawing, ability and superweapon placement, move orders, building and tower placement,
 * and box or double-click selection. Button edges come from comparing the live mouse with
 * game.leftMouseDown and game.rightMouseDown, which keep last frame's state until rewritten at the
 * end.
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
    public partial class InputController
    {
        /// <summary>
        /// Each Mouse.GetState() and Keyboard.GetState() call below polls the device again instead
        /// of reusing one snapshot. Nearly every timer converts game.originalTime.ElapsedGameTime
        /// from milliseconds to seconds by dividing by 1000.
        /// </summary>
        public void UpdatePCInput(Game1 game)
        {
            // Adds this frame's seconds to the voice-effect timer, for example 0.016 after a 16 ms
            // frame. The clamp at 10 keeps the value bounded however long it goes without being
            // reset.
            timeSinceLastVoiceEffect += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            if (timeSinceLastVoiceEffect > 10)
            {
                timeSinceLastVoiceEffect = 10;
            }
            
            // Ids put on exemptFromMoveOrderAdd come from units whose ability is cancelled by the
            // opposite mouse button. They skip only the move orders built later in this same call,
            // so clearing the list here limits each exemption to one frame.
            exemptFromMoveOrderAdd.Clear();
            // On the very first call, the stored and last mouse positions are seeded from the real
            // cursor. Without this, the sensitivity scaling below would measure the first movement
            // from positions never taken from the mouse and could jump the cursor.
            if (firstMouseSetup == false)
            {
                game.mousePosition.X = Mouse.GetState().X;
                game.mousePosition.Y = Mouse.GetState().Y;
                game.LastMouseX = Mouse.GetState().X;
                game.LastMouseY = Mouse.GetState().Y;
                firstMouseSetup = true;
            }

            #region ProcessSelectedObjects
            // Removes duplicate ids from game.selectedObjects while keeping the first occurrence
            // of each in order; for example [5, 3, 5, 7, 3] becomes [5, 3, 7]. Later code appends
            // to the selection without always checking for repeats (the left-click handling uses
            // AddRange), so this pass runs at the start of every call and merges those repeats.
            List<int> tempSelectedObjects = new List<int>();
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                bool alreadyHas = false;
                for (int j = 0; j < tempSelectedObjects.Count; j++)
                {
                    if (game.selectedObjects[i] == tempSelectedObjects[j])
                    {
                        alreadyHas = true;
                    }
                }
                if (alreadyHas == false)
                {
                    tempSelectedObjects.Add(game.selectedObjects[i]);
                }
            }
            // The deduplicated ids are copied back into the same List instance rather than
            // assigning a new list, so any other reference to game.selectedObjects sees the
            // cleaned contents.
            game.selectedObjects.Clear();
            for (int i = 0; i < tempSelectedObjects.Count; i++)
            {
                game.selectedObjects.Add(tempSelectedObjects[i]);
            }

            // The enemy selection gets the same order-preserving duplicate removal. The nested
            // scan costs about n squared comparisons for n entries.
            List<int> tempSelectedEnemyObjects = new List<int>();
            for (int i = 0; i < game.selectedEnemyObjects.Count; i++)
            {
                bool alreadyHas = false;
                for (int j = 0; j < tempSelectedEnemyObjects.Count; j++)
                {
                    if (game.selectedEnemyObjects[i] == tempSelectedEnemyObjects[j])
                    {
                        alreadyHas = true;
                    }
                }
                if (alreadyHas == false)
                {
                    tempSelectedEnemyObjects.Add(game.selectedEnemyObjects[i]);
                }
            }
            game.selectedEnemyObjects.Clear();
            for (int i = 0; i < tempSelectedEnemyObjects.Count; i++)
            {
                game.selectedEnemyObjects.Add(tempSelectedEnemyObjects[i]);
            }
            #endregion

            // M flips game.specialTestBool once per press. The flip happens only when
            // specialTestBoolKeyDown shows the key was up last frame, and holding M keeps the
            // latch set so the value does not flip every frame.
            if (Keyboard.GetState().IsKeyDown(Keys.M))
            {
                if (game.specialTestBoolKeyDown == false)
                {
                    game.specialTestBool = !game.specialTestBool;
                }
                game.specialTestBoolKeyDown = true;
            }
            else
            {
                game.specialTestBoolKeyDown = false;
            }

            #region MouseControl
            // When the cursor lies outside the back buffer, the raw position is used unscaled, so
            // the cursor can leave the window normally. Inside it, the movement since last frame
            // is scaled by the sensitivity slider.
            if (Mouse.GetState().X < 0 || Mouse.GetState().X >= game.graphics.PreferredBackBufferWidth ||
                Mouse.GetState().Y < 0 || Mouse.GetState().Y >= game.graphics.PreferredBackBufferHeight)
            {
                game.mousePosition.X = Mouse.GetState().X;
                game.mousePosition.Y = Mouse.GetState().Y;
            }
            else
            {
                // Scales the movement since last frame by mouseSensitivitySlider percent. With
                // LastMouseX 500, a raw X of 510 and slider 50, the result is 500 - (-10 * 0.5) =
                // 505. A slider of 100 leaves the motion unchanged, and lower values slow it.
                game.mousePosition.X = game.LastMouseX - ((game.LastMouseX - Mouse.GetState().X) * (0.01f * game.gameSettings.mouseSensitivitySlider));
                game.mousePosition.Y = game.LastMouseY - ((game.LastMouseY - Mouse.GetState().Y) * (0.01f * game.gameSettings.mouseSensitivitySlider));
                // Moves the system cursor to the scaled position so the scaled motion becomes the
                // real cursor position; the float is truncated to whole pixels here.
                Mouse.SetPosition((int)game.mousePosition.X, (int)game.mousePosition.Y);
            }

            
            // cursorCenter mirrors mousePosition and is the screen point the pick ray is cast
            // from.
            game.cursorCenter.X = game.mousePosition.X;
            game.cursorCenter.Y = game.mousePosition.Y;

            // An identity translation serves as the world matrix for every Unproject call in this
            // method, so unprojected points come out directly in world coordinates.
            Matrix translationC = Matrix.CreateTranslation(0f, 0f, 0f);
            // The view matrix is rebuilt from cameraPosition and lookAtPoint as they stand at this
            // point, which is the camera computed at the end of the previous call. Camera changes
            // made later in this call affect picking only from the next frame.
            game.viewMatrix = Matrix.CreateLookAt(game.cameraPosition, game.lookAtPoint, Vector3.Up);// when looking straight down the y axis, there's no "up".
            // Perspective projection uses the fieldOfView setting, converted from degrees, with
            // near and far planes at 1000 and 10000000 world units.
            game.projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(game.fieldOfView), game.aspectRatio, 1000f, 10000000f);

            // Two screen points at the cursor with depths 0 and 1000. After unprojection both lie
            // on the same line through the cursor, and only the direction between them is kept.
            game.nearsourceC = new Vector3(game.cursorCenter.X, game.cursorCenter.Y, 0.0f);
            game.farsourceC = new Vector3(game.cursorCenter.X, game.cursorCenter.Y, 1000.0f);

            game.nearPointC = game.GraphicsDevice.Viewport.Unproject(game.nearsourceC,
                game.projectionMatrix, game.viewMatrix, translationC);

            game.farPointC = game.GraphicsDevice.Viewport.Unproject(game.farsourceC,
                game.projectionMatrix, game.viewMatrix, translationC);

            // Normalised so that the parameter of the ground-plane intersection near the end of
            // the method is a world distance along the ray.
            Vector3 rayDirectionC = game.farPointC - game.nearPointC;
            rayDirectionC.Normalize();

            // pickRayC is reused for object picking through pickGameObject and for the
            // intersection with the y = 0 plane that sets cursor3D.
            Ray pickRayC = new Ray(game.nearPointC, rayDirectionC);
            

            

            // Starts at the origin. It later receives the ground point under the cursor, and over
            // the minimap its X and Z are replaced by the mapped world point, so orders given
            // there target the mapped spot.
            Vector3 cursorPositionTemp = new Vector3(0f,0f,0f);
            #endregion

            // Any frame with the right button held sets both setSellButtonUp and
            // setRepairButtonUp.
            if (Mouse.GetState().RightButton == ButtonState.Pressed)
            {
                setSellButtonUp = true;
                setRepairButtonUp = true;
            }

            #region KeyboardControls
            // keysPressed holds every key down this frame. lastKeysPressed keeps the previous
            // frame's array, and both are handed to TypeInTextField so the two frames can be
            // compared.
            currentKeyState = Keyboard.GetState();
            keysPressed = currentKeyState.GetPressedKeys();

            // typing is false only on frames with no key held at all.
            if (keysPressed.Length == 0)
            {
                typing = false;
            }

            // Any held key, including camera and command bindings, marks typing and is passed to
            // the text field.
            if (keysPressed.Length > 0)
            {
                typing = true;
                game.mainInterface.interfaceController.TypeInTextField(keysPressed, lastKeysPressed);
            }

            // Stored after the call, so the next frame's comparison sees this frame's keys.
            lastKeysPressed = keysPressed;
            #endregion

            #region EscapeMenu

            // Outside game state 1 the rest of the method is skipped. LastMouseX and LastMouseY
            // are still refreshed so the sensitivity scaling does not see one large jump when
            // input resumes. The mouse button latches at the end are not updated on these frames.
            if (game.gamestate != 1)
            {
                game.LastMouseX = Mouse.GetState().X;
                game.LastMouseY = Mouse.GetState().Y;
                return;
            }
                
                // queueMoveActive and setQueueMoveButtonUp simply mirror whether the QueueMove
                // binding is held this frame.
                if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true)
                {
                    queueMoveActive = true;
                    setQueueMoveButtonUp = true;
                }
                if (game.keyBindings.GetKeyState("QueueMove", "IsKeyUp") == true)
                {
                    queueMoveActive = false;
                    setQueueMoveButtonUp = false;
                }

                // ShowFramerate toggles game.showFPS once per press. keyDownP stays true while the
                // binding is held, so only the first frame of a press flips the flag, and the
                // key-up branch clears the latch.
                if (game.keyBindings.GetKeyState("ShowFramerate", "IsKeyDown") == true)
                {
                    if (game.keyDownP == false)
                    {
                        if (game.showFPS == false)
                        {
                            game.showFPS = true;
                        }
                        else if (game.showFPS == true)
                        {
                            game.showFPS = false;
                        }
                    }
                    game.keyDownP = true;
                }
                if (game.keyBindings.GetKeyState("ShowFramerate", "IsKeyUp") == true)
                {
                    game.keyDownP = false;
                }

                // Builds the debug text: the cursor's X and Z, plus the extraIndex of an extra
                // object grid whose bounding box contains the cursor, or a dash when none does.
                if (game.displayDebugPosString == true)
                {
                    // cursor3D still holds the ground point found in the previous call, because it
                    // is reassigned only later in this method.
                    game.debugStringCursorPos = "(" + game.cursor3D.position.X.ToString() + ", " + game.cursor3D.position.Z.ToString() + ")";
                    game.debugStringGridID = "-";
                    // FindSolarSystemWithIndex turns the visible system id into a position in
                    // game.level1.solarSystems; the same lookup recurs wherever the visible
                    // system's data is needed.
                    int tempindex = game.FindSolarSystemWithIndex(game.level1.visibleSystem);
                    // If several extra grids contain the cursor, the last one in the list wins,
                    // because each match overwrites the string.
                    for (int i = 0; i < game.level1.solarSystems[tempindex].extraObjectGrids.Count; i++)
                    {
                        if (game.level1.solarSystems[tempindex].extraObjectGrids[i].boundingBox.Contains(game.cursor3D.position) == ContainmentType.Contains)
                        {
                            game.debugStringGridID = game.level1.solarSystems[tempindex].extraObjectGrids[i].extraIndex.ToString();
                        }
                    }
                    // When the cursor is over a platform, "true" is appended to whatever grid text
                    // was produced, giving for example "3true" or "-true".
                    if (game.level1.solarSystems[tempindex].isOverPlatform(game.cursor3D.position) == true)
                    {
                        game.debugStringGridID += "true";
                    }
                }
                else
                {
                    // Single spaces rather than empty strings are written when the debug display
                    // is off.
                    game.debugStringCursorPos = " ";
                    game.debugStringGridID = " ";
                }
                

                float yaw;
                float pitch;

                // yaw and pitch here are per-frame zoom steps for the keyboard zoom bindings:
                // elapsed milliseconds times the Y and Z parts of cameraZoomFactor. They are
                // recomputed with an extra 0.1 times zoomSpeedSlider factor before the mouse wheel
                // uses them.
                yaw = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * game.cameraZoomFactor.Y;
                pitch = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * game.cameraZoomFactor.Z;

                float cursorScreenEdge;
                #region CameraControl
                // The edge-scroll band is a fraction of the back buffer width. The same
                // width-based band is also used for the top and bottom edges.
                cursorScreenEdge = game.graphics.PreferredBackBufferWidth * 0.02f;

                // Acts on escapePressed as set in the previous call, so the switch to screen 7
                // happens one frame after Escape goes down. It happens only while the main
                // interface is named "Game", after the interface controller is reset.
                if (escapePressed)
                {
                    if (game.mainInterface.name == "Game")
                    {
                        game.mainInterface.interfaceController.ResetController();
                        game.mainInterface.ChangeScreen(7);
                    }
                }

                // escapePressed is true only on the first frame Escape is down, because escapeUp
                // still holds whether the key was up last frame; holding Escape does not repeat
                // the action.
                if (Keyboard.GetState().IsKeyDown(Keys.Escape) && escapeUp == true)
                {
                    escapePressed = true;
                }
                else
                {
                    escapePressed = false;
                }
                // Updated after the check above, so the next frame's check compares against this
                // frame.
                if (Keyboard.GetState().IsKeyUp(Keys.Escape))
                {
                    escapeUp = true;
                }
                else
                {
                    escapeUp = false;
                }

                // Everything from here through the middle-mouse camera handling runs only while
                // game.allowInput is true.
                if (game.allowInput == true)
                {
                    // While the left button is up, mouseLeftPrimedOverInterface tracks whether the
                    // cursor is over the interface. Once the button goes down the value freezes
                    // and records where the press started; the minimap drag below requires it.
                    if (Mouse.GetState().LeftButton == ButtonState.Released)
                    {
                        mouseLeftPrimedOverInterface = game.mouseOverInterface;//mouse down already over the interface
                    }

                    // edgeScrolling makes updateBoxSelectEdgeScrollFactor run at most once per
                    // frame, however many bands the cursor is in. It also tells the code after the
                    // bands whether any band was hit.
                    bool edgeScrolling = false;

                    if (game.gameSettings.enableEdgeScroll == true)
                    {
                        // Multi-band mode stacks three bands of decreasing width, so the nearer
                        // the cursor is to an edge, the more bands apply at once and the faster
                        // the view moves.
                        if (game.gameSettings.enableMultiEdgeScroll == true)
                        {
                            #region MultiEdgeScroll
                            // Outer band: 2 percent of the width with speed factor 100. On a 1920
                            // pixel buffer the three bands are 38.4, 28.8 and 19.2 pixels wide, so
                            // a cursor at X = 5 falls in all three and scrolls with a combined
                            // factor of 100 + 200 + 300 = 600.
                            cursorScreenEdge = game.graphics.PreferredBackBufferWidth * 0.02f;
                            // The left band requires X >= 0, so a cursor outside the window to the
                            // left does not scroll.
                            if (Mouse.GetState().X <= cursorScreenEdge && Mouse.GetState().X >= 0)
                            {
                                if (edgeScrolling == false)
                                {
                                    // Only the first band hit in a frame calls
                                    // updateBoxSelectEdgeScrollFactor. boxSelectionEdgeScrollSpeed
                                    // then multiplies every band.
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                // The cross product of the viewing direction with world up gives
                                // the camera's sideways axis; the left edge subtracts it and the
                                // right edge adds it. With 16 ms, factor 100 and speed 1, the
                                // vector has length up to 1600 before the slider.
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                    (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 100 * this.boxSelectionEdgeScrollSpeed;

                                // Zeroing Y keeps scrolling on the horizontal plane. The vector is
                                // not renormalised afterwards, so the step is whatever horizontal
                                // length remains.
                                game.cameraMovementBuffer.Y = 0;
                                // edgeScrollSlider is a percentage: a slider of 50 halves the
                                // step, so the 1600-unit example moves lookAtPoint by up to 800.
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().X >= game.graphics.PreferredBackBufferWidth - cursorScreenEdge &&
                                Mouse.GetState().X <= game.graphics.PreferredBackBufferWidth)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 100 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            // The top band accepts Y from minus the band width to plus the band
                            // width, unlike the left band, so a cursor slightly above the window
                            // still scrolls forward.
                            if (Mouse.GetState().Y <= cursorScreenEdge && Mouse.GetState().Y >= -cursorScreenEdge)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                // Moves lookAtPoint along the flattened viewing direction. After Y
                                // is zeroed, its length is the horizontal part of the unit view
                                // vector, so a camera looking more steeply down scrolls forward
                                // and back more slowly.
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 100 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            // The bottom band pulls lookAtPoint back along the same flattened
                            // direction, for Y up to and including the buffer height.
                            if (Mouse.GetState().Y >= game.graphics.PreferredBackBufferHeight - cursorScreenEdge &&
                                Mouse.GetState().Y <= game.graphics.PreferredBackBufferHeight)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 100 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }

                            // Middle band: 1.5 percent of the width with speed factor 200, applied
                            // in addition to the outer band when the cursor is in both.
                            cursorScreenEdge = game.graphics.PreferredBackBufferWidth * 0.015f;
                            if (Mouse.GetState().X <= cursorScreenEdge && Mouse.GetState().X >= 0)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 200 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            // The right band accepts X up to and including the buffer width, one
                            // pixel beyond the last column.
                            if (Mouse.GetState().X >= game.graphics.PreferredBackBufferWidth - cursorScreenEdge &&
                                Mouse.GetState().X <= game.graphics.PreferredBackBufferWidth)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 200 * this.boxSelectionEdgeScrollSpeed;
                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().Y <= cursorScreenEdge && Mouse.GetState().Y >= -cursorScreenEdge)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 200 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().Y >= game.graphics.PreferredBackBufferHeight - cursorScreenEdge &&
                                Mouse.GetState().Y <= game.graphics.PreferredBackBufferHeight)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 200 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            // Inner band: 1 percent of the width with speed factor 300, added on
                            // top of the outer two.
                            cursorScreenEdge = game.graphics.PreferredBackBufferWidth * 0.01f;

                            if (Mouse.GetState().X <= cursorScreenEdge && Mouse.GetState().X >= 0)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 300 * this.boxSelectionEdgeScrollSpeed;
                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().X >= game.graphics.PreferredBackBufferWidth - cursorScreenEdge &&
                                Mouse.GetState().X <= game.graphics.PreferredBackBufferWidth)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 300 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().Y <= cursorScreenEdge && Mouse.GetState().Y >= -cursorScreenEdge)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 300 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().Y >= game.graphics.PreferredBackBufferHeight - cursorScreenEdge &&
                                Mouse.GetState().Y <= game.graphics.PreferredBackBufferHeight)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 300 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }

                            // When the cursor is in no band this frame, the edge-scroll timer and
                            // speed multiplier return to 0 and 1, so the next scroll starts from
                            // base speed.
                            if (edgeScrolling == false)
                            {
                                this.timeEdgeScrolling = 0;
                                this.boxSelectionEdgeScrollSpeed = 1.0f;
                            }
                            #endregion
                        }
                        else
                        {
                            #region SingleEdgeScroll
                            // Single-edge mode uses a band of 0 pixels. The left and top tests
                            // then require the cursor to sit exactly at 0, and the right and
                            // bottom tests require the last pixel or one beyond.
                            cursorScreenEdge = 0;
                            if (Mouse.GetState().X <= cursorScreenEdge && Mouse.GetState().X >= 0)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                // Speed factor 600 equals the sum of the three multi-band factors,
                                // so touching the single edge pixel scrolls as fast as all stacked
                                // bands together.
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 600 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().X >= game.graphics.PreferredBackBufferWidth - 1 &&
                                Mouse.GetState().X <= game.graphics.PreferredBackBufferWidth)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Cross(Vector3.Normalize(game.lookAtPoint - game.cameraPosition), Vector3.Up) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 600 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().Y <= cursorScreenEdge && Mouse.GetState().Y >= -cursorScreenEdge)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 600 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint += game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }
                            if (Mouse.GetState().Y >= game.graphics.PreferredBackBufferHeight - 1 &&
                                Mouse.GetState().Y <= game.graphics.PreferredBackBufferHeight)
                            {
                                if (edgeScrolling == false)
                                {
                                    updateBoxSelectEdgeScrollFactor(game);
                                    edgeScrolling = true;
                                }
                                game.cameraMovementBuffer = Vector3.Normalize(game.lookAtPoint - game.cameraPosition) *
                                (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 600 * this.boxSelectionEdgeScrollSpeed;

                                game.cameraMovementBuffer.Y = 0;
                                game.lookAtPoint -= game.cameraMovementBuffer * (0.01f * game.gameSettings.edgeScrollSlider);
                            }

                            // Same reset as in multi-band mode when no edge is touched this frame.
                            if (edgeScrolling == false)
                            {
                                this.timeEdgeScrolling = 0;
                                this.boxSelectionEdgeScrollSpeed = 1.0f;
                            }
                            #endregion
                        }
                        
                    }

                    // Stop acts on every frame the binding is held. Each selected unit's
                    // destination becomes its current position, and its rally path, move orders,
                    // formation check orders, attack timers, attacker and rotation order are
                    // cleared.
                    if (game.keyBindings.GetKeyState("Stop", "IsKeyDown") == true)
                    {
                        for (int i = 0; i < game.selectedObjects.Count; i++)
                        {
                            // Setting destination to position leaves the unit with its own
                            // location as its target.
                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].destination =
                                game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].position;

                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].rallyLines.path.Clear();
                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].moveOrders.Clear();
                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].formationCheckMoveOrders.Clear();
                            // attacker is set to -1, the same "none" value this method uses for
                            // unresolved ids.
                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].attackedTimer = 0;
                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].neighborAttackedTimer = 0;
                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].attacker = -1;
                            game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].rotationOrderActive = false;
                        }
                        

                    }

                    // attackMoveActive and setAttackMoveButtonUp follow the AttackMove binding
                    // each frame. The order code below also accepts attackMoveButtonDown as an
                    // alternative source.
                    if (game.keyBindings.GetKeyState("AttackMove", "IsKeyDown") == true)
                    {
                        attackMoveActive = true;
                        setAttackMoveButtonUp = true;
                    }
                    else
                    {
                        attackMoveActive = false;
                        setAttackMoveButtonUp = false;
                    }

                    #region KeyboardMotions
                    // Keyboard camera rotation, zoom, panning and tilt run only when the main
                    // interface type is 5.
                    if (game.mainInterface.type == 5)
                    {
                        if (game.keyBindings.GetKeyState("RotateCCW", "IsKeyDown") == true)
                        {
                            // Yaw changes by elapsed ms × 0.0005 × rotationSpeedSlider percent: 16
                            // ms at slider 100 turns the camera by 0.008 radians.
                            game.cameraRotation.Y += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 0.0005f * (0.01f * game.gameSettings.rotationSpeedSlider);
                        }
                        if (game.keyBindings.GetKeyState("RotateCW", "IsKeyDown") == true)
                        {
                            game.cameraRotation.Y -= (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 0.0005f * (0.01f * game.gameSettings.rotationSpeedSlider);
                        }

                        // Zooming in is allowed only while cameraZoom.Y plus the step stays above
                        // 10000 and cameraZoom.Z plus the step stays below -10000.
                        if (game.keyBindings.GetKeyState("ZoomIn", "IsKeyDown") == true &&
                            game.cameraZoom.Y + yaw > 10000 && game.cameraZoom.Z + pitch < -10000)
                        {
                            // Zoom in lowers the height (Y) and brings the negative Z offset
                            // toward zero by zoomSpeedSlider percent of the step; zoom out does
                            // the reverse.
                            game.cameraZoom.Y -= yaw * (0.01f * game.gameSettings.zoomSpeedSlider);
                            game.cameraZoom.Z += pitch * (0.01f * game.gameSettings.zoomSpeedSlider);
                        }
                        // Zooming out has no upper limit in this branch.
                        if (game.keyBindings.GetKeyState("ZoomOut", "IsKeyDown") == true)
                        {
                            game.cameraZoom.Y += yaw * (0.01f * game.gameSettings.zoomSpeedSlider);
                            game.cameraZoom.Z -= pitch * (0.01f * game.gameSettings.zoomSpeedSlider);
                        }

                        // Keyboard panning sets a 10-unit step along local +Z, -Z, +X or -X,
                        // scales it, and then rotates it by the camera orientation into world
                        // space.
                        if (game.keyBindings.GetKeyState("MoveCameraForward", "IsKeyDown") == true)
                        {

                            game.cameraMovementBuffer.X = 0;
                            game.cameraMovementBuffer.Y = 0;
                            game.cameraMovementBuffer.Z = 10;

                            // The step scales with the square root of the zoom height: at
                            // cameraZoom.Y 500000 the factor is about 707 / 200 ≈ 3.54, so the
                            // 10-unit step becomes about 35.4.
                            game.cameraMovementBuffer *= (float)Math.Sqrt((double)game.cameraZoom.Y) / 200;
                            game.cameraMovementBuffer.Y = 0;
                            float time = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds;
                            // Elapsed time is capped at 10 ms, so a slow frame moves no further
                            // than a 10 ms one. With 10 ms and dragScrollSlider 100, the 35.4 step
                            // becomes 35.4 × 10 × 15, about 5300 world units.
                            if (time > 10)
                            {
                                time = 10;
                            }
                            // invert is fixed at 1 here, so keyboard panning ignores the
                            // invertDrag setting that the middle-button drag uses.
                            int invert = 1;
                            game.cameraMovementBuffer *= time * 15 * (0.01f * game.gameSettings.dragScrollSlider) * invert;
                            // cameraRotationQuaternion still holds the orientation from the
                            // previous recompute, since it is rebuilt only after these bindings. A
                            // rotation key pressed this frame changes the panning direction from
                            // the next frame on.
                            game.lookAtPoint += Vector3.Transform(game.cameraMovementBuffer, game.cameraRotationQuaternion);
                        }
                        // MoveCameraBack is the same computation with -10 on Z.
                        if (game.keyBindings.GetKeyState("MoveCameraBack", "IsKeyDown") == true)
                        {
                            game.cameraMovementBuffer.X = 0;
                            game.cameraMovementBuffer.Y = 0;
                            game.cameraMovementBuffer.Z = -10;

                            game.cameraMovementBuffer *= (float)Math.Sqrt((double)game.cameraZoom.Y) / 200;
                            game.cameraMovementBuffer.Y = 0;
                            float time = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds;
                            if (time > 10)
                            {
                                time = 10;
                            }
                            int invert = 1;
                            game.cameraMovementBuffer *= time * 15 * (0.01f * game.gameSettings.dragScrollSlider) * invert;
                            game.lookAtPoint += Vector3.Transform(game.cameraMovementBuffer, game.cameraRotationQuaternion);
                        }
                        // MoveCameraLeft steps +10 along local X and MoveCameraRight -10, before
                        // the same scaling, time cap and rotation.
                        if (game.keyBindings.GetKeyState("MoveCameraLeft", "IsKeyDown") == true)
                        {
                            game.cameraMovementBuffer.X = 10;
                            game.cameraMovementBuffer.Y = 0;
                            game.cameraMovementBuffer.Z = 0;

                            game.cameraMovementBuffer *= (float)Math.Sqrt((double)game.cameraZoom.Y) / 200;
                            game.cameraMovementBuffer.Y = 0;
                            float time = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds;
                            if (time > 10)
                            {
                                time = 10;
                            }
                            int invert = 1;
                            game.cameraMovementBuffer *= time * 15 * (0.01f * game.gameSettings.dragScrollSlider) * invert;
                            game.lookAtPoint += Vector3.Transform(game.cameraMovementBuffer, game.cameraRotationQuaternion);
                        }
                        if (game.keyBindings.GetKeyState("MoveCameraRight", "IsKeyDown") == true)
                        {
                            game.cameraMovementBuffer.X = -10;
                            game.cameraMovementBuffer.Y = 0;
                            game.cameraMovementBuffer.Z = 0;

                            game.cameraMovementBuffer *= (float)Math.Sqrt((double)game.cameraZoom.Y) / 200;
                            game.cameraMovementBuffer.Y = 0;
                            float time = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds;
                            if (time > 10)
                            {
                                time = 10;
                            }
                            int invert = 1;
                            game.cameraMovementBuffer *= time * 15 * (0.01f * game.gameSettings.dragScrollSlider) * invert;
                            game.lookAtPoint += Vector3.Transform(game.cameraMovementBuffer, game.cameraRotationQuaternion);
                        }
                        // Tilt changes cameraRotation.Z, the pitch later passed to
                        // CreateFromYawPitchRoll, by ms × 0.001 × rotationSpeedSlider percent. The
                        // limit is checked before the step is added, so the value can pass 0.6 by
                        // one step.
                        if (game.keyBindings.GetKeyState("PanDown", "IsKeyDown") == true &&
                            game.cameraRotation.Z <= 0.6)
                        {
                            game.cameraRotation.Z += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 0.001f * (0.01f * game.gameSettings.rotationSpeedSlider);
                        }
                        // Tilting the other way stops once the pitch falls below -0.95, again
                        // checked before the step.
                        if (game.keyBindings.GetKeyState("PanUp", "IsKeyDown") == true &&
                            game.cameraRotation.Z >= -0.95)
                        {
                            game.cameraRotation.Z -= (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 0.001f * (0.01f * game.gameSettings.rotationSpeedSlider);
                        }


                    }// end menu type if




                    // FollowUnit centres lookAtPoint on the mean position of the selection on
                    // every frame it is held, so the camera keeps tracking the units as they move.
                    if (game.keyBindings.GetKeyState("FollowUnit", "IsKeyDown") == true)
                    {
                        if (game.selectedObjects.Count > 0)
                        {
                            Vector3 followTemp = new Vector3(0, 0, 0);
                            for (int i = 0; i < game.selectedObjects.Count; i++)
                            {
                                followTemp += game.ActiveObjects[game.FindObjectWithIndex(
                                    game.selectedObjects[i])].position;
                            }
                            // Divides by the selection count: units at (0,0,0) and (1000,0,2000)
                            // give (500,0,1000).
                            followTemp /= (float)game.selectedObjects.Count;
                            game.lookAtPoint = followTemp;
                        }

                        // keyDownK records that the binding is held and is cleared on key up.
                        game.keyDownK = true;
                    }
                    if (game.keyBindings.GetKeyState("FollowUnit", "IsKeyUp") == true)
                    {
                        game.keyDownK = false;
                    }

                    #endregion
                    #endregion

                    // ResetCamera puts the look-at point at the origin, sets the zoom offset to
                    // (0, 500000, -500000) and clears yaw and pitch.
                    if (game.keyBindings.GetKeyState("ResetCamera", "IsKeyDown") == true)
                    {
                        game.lookAtPoint = new Vector3(0, 0, 0);
                        game.cameraZoom = new Vector3(0, 500000, -500000);
                        game.cameraRotation = Vector3.Zero;
                    }

                    #region CameraCalculate
                    // Rebuilds orientation and camera position from this frame's keyboard changes,
                    // so the panning and drag code below uses current values. It is computed again
                    // at the end, after the mouse changes.
                    game.cameraRotationQuaternion = Quaternion.CreateFromYawPitchRoll(game.cameraRotation.Y, game.cameraRotation.Z, 0);
                    // The camera sits at lookAtPoint plus the zoom offset rotated by yaw and
                    // pitch. With zero rotation and zoom (0, 500000, -500000), it is 500000 above
                    // the look-at point and 500000 along -Z.
                    game.cameraPosition = game.lookAtPoint + Vector3.Transform(game.cameraZoom, game.cameraRotationQuaternion);
                    #endregion

                    // ShowInterface toggles hideInterface once per press, latched by keyDownTilde,
                    // and only on the "Game" interface.
                    if (game.mainInterface.name == "Game")
                    {
                        if (game.keyBindings.GetKeyState("ShowInterface", "IsKeyDown") == true)//hide the interface
                        {
                            if (game.mainInterface.hideInterface == false && game.keyDownTilde == false)
                            {
                                game.mainInterface.hideInterface = true;
                            }
                            else if (game.keyDownTilde == false)
                            {
                                game.mainInterface.hideInterface = false;
                            }
                            game.keyDownTilde = true;
                        }
                        if (game.keyBindings.GetKeyState("ShowInterface", "IsKeyUp") == true)
                        {
                            game.keyDownTilde = false;
                        }
                    }
                    

                    // ActivePause toggles on each press and is latched by keyDownPause so holding
                    // the binding does not flicker.
                    if (game.mainInterface.name == "Game")
                    {
                        if (game.keyBindings.GetKeyState("ActivePause", "IsKeyDown") == true)
                        {
                            if (game.activePauseActive == false && game.keyDownPause == false)
                            {
                                game.activePauseActive = true;
                                // The running speed is saved only when it is not already 0. If
                                // time was already stopped, activePauseLastSpeed keeps its older
                                // value, and that value is what resuming restores.
                                if (game.time.timeFactor != 0)
                                {
                                    game.activePauseLastSpeed = game.time.timeFactor;
                                    game.time.timeFactor = 0;
                                }
                            }
                            else if (game.keyDownPause == false)
                            {
                                game.activePauseActive = false;
                                // Resuming restores the saved speed only if time is still stopped,
                                // so a nonzero speed set during the pause is left in place.
                                if (game.time.timeFactor == 0)
                                {
                                    game.time.timeFactor = game.activePauseLastSpeed;
                                }
                            }
                            game.keyDownPause = true;
                        }
                        if (game.keyBindings.GetKeyState("ActivePause", "IsKeyUp") == true)
                        {
                            game.keyDownPause = false;
                        }
                    }
                    



                    if (game.mainInterface.name == "Game")
                    {
                        // SelectAllOfType fires once per press: SelectAllOfTypeActive blocks
                        // repeats until the binding reads up again.
                        if (game.keyBindings.GetKeyState("SelectAllOfType", "IsKeyDown") == true && SelectAllOfTypeActive == false)
                        {
                            // Collects the distinct typeOfObject strings among the current
                            // selection, skipping ids that no longer resolve.
                            List<string> tempTypes = new List<string>();

                            for (int i = 0; i < game.selectedObjects.Count; i++)
                            {
                                int objTemp = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (objTemp != -1)
                                {
                                    bool hasType = false;
                                    for (int j = 0; j < tempTypes.Count; j++)
                                    {
                                        if (tempTypes[j] == game.ActiveObjects[objTemp].typeOfObject)
                                        {
                                            hasType = true;
                                        }
                                    }
                                    if (hasType == false)
                                    {
                                        tempTypes.Add(game.ActiveObjects[objTemp].typeOfObject);
                                    }
                                }
                            }
                            bool somethingNew = false;
                            // Adds every selectable player object in the visible system whose type
                            // is in that list and that is not already selected; already selected
                            // objects are recognised by id.
                            for (int i = 0; i < tempTypes.Count; i++)
                            {  
                                for (int j = 0; j < game.ActiveObjects.Count; j++)
                                {
                                    if (game.ActiveObjects[j].currentSystem.systemID == game.level1.visibleSystem &&
                                        game.ActiveObjects[j].typeOfObject == tempTypes[i] &&
                                        game.ActiveObjects[j].owner == "player")
                                    {
                                        bool alreadyHas = false;
                                        for (int k = 0; k < game.selectedObjects.Count; k++)
                                        {
                                            if (game.ActiveObjects[j].id == game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[k])].id)
                                            {
                                                alreadyHas = true;
                                            }
                                        }
                                        if (alreadyHas == false && game.ActiveObjects[j].isSelectable == true)
                                        {
                                            game.selectedObjects.Add(game.ActiveObjects[j].id);
                                            somethingNew = true;
                                        }
                                    }
                                }
                            }

                            SelectAllOfTypeActive = true;

                            // The select voice plays only if at least one object was added.
                            if (somethingNew == true)
                            {
                                this.PlayVoiceEffectSelect(game, "select");
                            }
                        }
                        if (game.keyBindings.GetKeyState("SelectAllOfType", "IsKeyDown") == false)
                        {
                            SelectAllOfTypeActive = false;
                        }

                        // SelectAllCombatUnits adds selectable player objects in the visible
                        // system that are movable and not flagged non-combat, once per press.
                        if (game.keyBindings.GetKeyState("SelectAllCombatUnits", "IsKeyDown") == true && SelectAllCombatUnitsActive == false)
                        {
                            bool somethingNew = false;
                            for (int j = 0; j < game.ActiveObjects.Count; j++)
                            {
                                if (game.ActiveObjects[j].currentSystem.systemID == game.level1.visibleSystem &&
                                    game.ActiveObjects[j].isNonCombat == false &&
                                    game.ActiveObjects[j].movable == true && game.ActiveObjects[j].owner == "player")
                                {
                                    bool alreadyHas = false;
                                    for (int k = 0; k < game.selectedObjects.Count; k++)
                                    {
                                        if (game.ActiveObjects[j].id == game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[k])].id)
                                        {
                                            alreadyHas = true;
                                        }
                                    }
                                    if (alreadyHas == false && game.ActiveObjects[j].isSelectable == true)
                                    {
                                        game.selectedObjects.Add(game.ActiveObjects[j].id);
                                        somethingNew = true;
                                    }
                                }
                            }

                            SelectAllCombatUnitsActive = true;

                            if (somethingNew == true)
                            {
                                this.PlayVoiceEffectSelect(game, "select");
                            }
                        }
                        if (game.keyBindings.GetKeyState("SelectAllCombatUnits", "IsKeyDown") == false)
                        {
                            SelectAllCombatUnitsActive = false;
                        }

                        // SelectAllUnits adds every selectable player object in the visible
                        // system, once per press.
                        if (game.keyBindings.GetKeyState("SelectAllUnits", "IsKeyDown") == true && SelectAllUnitsActive == false)
                        {
                            bool somethingNew = false;
                            for (int j = 0; j < game.ActiveObjects.Count; j++)
                            {
                                if (game.ActiveObjects[j].currentSystem.systemID == game.level1.visibleSystem &&
                                    game.ActiveObjects[j].owner == "player")
                                {
                                    bool alreadyHas = false;
                                    for (int k = 0; k < game.selectedObjects.Count; k++)
                                    {
                                        if (game.ActiveObjects[j].id == game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[k])].id)
                                        {
                                            alreadyHas = true;
                                        }
                                    }
                                    if (alreadyHas == false && game.ActiveObjects[j].isSelectable == true)
                                    {
                                        game.selectedObjects.Add(game.ActiveObjects[j].id);
                                        somethingNew = true;
                                    }
                                }
                            }

                            SelectAllUnitsActive = true;

                            if (somethingNew == true)
                            {
                                this.PlayVoiceEffectSelect(game, "select");
                            }
                        }
                        if (game.keyBindings.GetKeyState("SelectAllUnits", "IsKeyDown") == false)
                        {
                            SelectAllUnitsActive = false;
                        }

                    }

            #endregion

            #region MouseComplicatedActions

            // Decides which mouse button performs the current action by setting actionIsLeftClick
            // and actionIsRightClick. Every assignment here leaves at most one of them true. A
            // placeAbilities or placeModules value other than the two strings tested leaves both
            // as they were.
            if (game.selectedObjects.Count == 0)
            {
                // With nothing selected, the sell or repair button makes the left button the
                // action button; otherwise no action button is set.
                if (repairButtonDown == true || sellButtonDown == true)
                {
                    actionIsLeftClick = true;
                    actionIsRightClick = false;
                }
                else
                {
                    actionIsLeftClick = false;
                    actionIsRightClick = false;
                }
            }
            else if (repairButtonDown == true || sellButtonDown == true)
            {
                // Sell or repair mode takes priority over ability targeting and module placement
                // and uses the left button.
                actionIsLeftClick = true;
                actionIsRightClick = false;
            }
            else if (targetingAbilityActive == true || game.groundTargetVisible == true)
            {
                // While an ability is being targeted or the ground-target cursor is shown, the
                // placeAbilities setting picks the button.
                if (game.gameSettings.placeAbilities == "Right Click")
                {
                    actionIsLeftClick = false;
                    actionIsRightClick = true;
                }
                if (game.gameSettings.placeAbilities == "Left Click")
                {
                    actionIsLeftClick = true;
                    actionIsRightClick = false;
                }
            }
            else
            {
                // Otherwise the code checks for placement modes: a toggled tower-defence button, a
                // selected unit with upgradeWith set, or a selected unit placing a building.
                int tempIndex = -1;
                bool placingTD = false;
                if (game.mainInterface.unitsTowerDefensePanel != null)
                {
                    if (game.mainInterface.unitsTowerDefensePanel.visible == true)
                    {
                        
                        for (int i = 0; i < game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons.Count; i++)
                        {
                            if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].buttonDown == true)
                            {
                                placingTD = true;
                            }
                        }
                    }
                }
                

                // containsCommandShip is set by any selected unit with a nonzero upgradeWith,
                // whatever its type.
                bool containsCommandShip = false;
                for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                {
                    int tempI = game.FindObjectWithIndex(game.selectedObjects[i]);
                    if (tempI != -1)
                    {
                        if (game.ActiveObjects[tempI].upgradeWith != 0)//upgrading with something
                        {
                            containsCommandShip = true;
                        }
                    }
                }

                bool usingModule = false;

                for (int i = 0; i < game.selectedObjects.Count; i++)
                {
                    tempIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                    if (tempIndex != -1)
                    {
                        if (game.ActiveObjects[tempIndex].placingBuilding == true)
                        {
                            usingModule = true;
                        }
                    }
                }// end for loop through selected objects

                // Any placement mode uses the placeModules setting; ordinary orders use the right
                // button.
                if (usingModule || placingTD || containsCommandShip)
                {
                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        actionIsLeftClick = false;
                        actionIsRightClick = true;
                    }
                    if (game.gameSettings.placeModules == "Left Click")
                    {
                        actionIsLeftClick = true;
                        actionIsRightClick = false;
                    }
                }
                else
                {
                    actionIsLeftClick = false;
                    actionIsRightClick = true;
                }
            }

            #endregion
            #region MouseActionButtons

            #region FormationMove
            // formationMoveActive follows the FormationMove binding and can also be switched on
            // further down by a right-button drag.
            if (game.keyBindings.GetKeyState("FormationMove", "IsKeyUp") == true)
            {
                formationMoveActive = false;
                setFormationMoveButtonUp = false;
            }
            else
            {
                formationMoveActive = true;
                setFormationMoveButtonUp = true;
            }

            // On the first frame of a right press, the ground point and screen point are recorded
            // as the start of a possible formation drag. cursor3D here is still last frame's
            // ground point.
            if (Mouse.GetState().RightButton == ButtonState.Pressed && game.rightMouseDown == false)
            {
                formationMove2Start = game.cursor3D.position;
                formationMove2StartMouse = game.mousePosition;
            }

            // With something selected, dragging the right button more than 1 percent of the screen
            // width from the press point turns formation mode on; on a 1920-wide screen that is
            // more than 19.2 pixels.
            if (game.rightMouseDown == true && game.somethingSelected == true)
            {
                if (Vector2.Distance(game.mousePosition, formationMove2StartMouse) >
                    game.mainInterface.screenWidth * 0.01f)
                {
                    formationMoveActive = true;
                    setFormationMoveButtonUp = true;
                }
            }
            else
            {
                // When no selected right-drag is in progress, the temporary list of queued
                // destinations is emptied.
                if (this.queueFormationListTemp.Count > 0)
                {
                    this.queueFormationListTemp.Clear();
                }
            }

            // The formation expiry timer stays at 0 while formation mode and its button are both
            // off.
            if (formationMoveActive == false && formationMoveButtonDown == false)
            {
                setFormationMoveButtonTimer = 0;
                setFormationMoveButtonTimerStarted = false;
            }
            else
            {
                // Reads the pooled node count of the player entry named "player"; if several
                // match, the last one's count is used.
                int countTemp = 0;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player")
                    {
                        countTemp = game.level1.players[i].formationNodesPool.Count;
                    }
                }
                if (countTemp > 0)
                {
                    // Once the right button is up with pooled nodes present, the expiry timer
                    // starts.
                    if (Mouse.GetState().RightButton != ButtonState.Pressed)
                    {
                        setFormationMoveButtonTimerStarted = true;
                    }
                }
            }
            if (setFormationMoveButtonTimerStarted == true)
            {
                setFormationMoveButtonTimer += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            // When the timer reaches setFormationMoveButtonTimerMax seconds, the player's pooled
            // and raw formation nodes are discarded. Adding a node while drawing resets the timer
            // to 0, so nodes expire only after drawing stops.
            if (setFormationMoveButtonTimer >= setFormationMoveButtonTimerMax)
            {
                setFormationMoveButtonTimerStarted = false;
                setFormationMoveButtonTimer = 0;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player")
                    {
                        game.level1.players[i].formationNodesPool.Clear();
                        game.level1.players[i].formationNodesRaw.Clear();
                    }
                }
            }

            // With formation mode off, leftover nodes are cleared when formationMoveActiveLast is
            // also false.
            if (formationMoveActive == false && formationMoveButtonDown == false)
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].formationNodesPool.Count > 0 && game.level1.players[i].factionName == "player")
                    {
                        if (this.formationMoveActiveLast == false)
                        {
                            game.level1.players[i].formationNodesPool.Clear();
                            game.level1.players[i].formationNodesRaw.Clear();
                        }
                    }
                }
            }


            #region FormationMove1
            // On release of the right button while formation mode is on, each selected unit that
            // has a raw node is sent to that node in formation.
            if (this.formationMoveActive == true)
            {
                // Release edge: the button is up now, but game.rightMouseDown still says it was
                // down last frame.
                if (Mouse.GetState().RightButton != ButtonState.Pressed &&
                game.rightMouseDown == true)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == "player")
                        {
                            // Finds the slowest baseSpeed among movable selected units with a
                            // positive speed, with -1 meaning none found yet. Speeds 12, 8 and an
                            // immovable 0 give 8.
                            float tempSpeed = -1;
                            for (int j = 0; j < game.selectedObjects.Count; j++)
                            {
                                int objIndexTemp = game.FindObjectWithIndex(game.selectedObjects[j]);
                                if (objIndexTemp != -1)
                                {
                                    if (game.ActiveObjects[objIndexTemp].baseSpeed < tempSpeed || tempSpeed < 0)
                                    {
                                        if (game.ActiveObjects[objIndexTemp].movable == true && game.ActiveObjects[objIndexTemp].baseSpeed > 0)
                                        {
                                            tempSpeed = game.ActiveObjects[objIndexTemp].baseSpeed;
                                        }
                                    }
                                }
                            }
                            // A result under 5, including -1 when no unit qualified, becomes 5, so
                            // moveInFormationSpeed is at least 5.
                            if (tempSpeed < 5)
                            {
                                tempSpeed = 5;
                            }

                            // Nodes are paired with units through tempOldIndex, which holds a unit
                            // id; nodes with no matching selected id are ignored.
                            for (int j = 0; j < game.level1.players[i].formationNodesRaw.Count; j++)
                            {
                                for (int k = 0; k < game.selectedObjects.Count; k++)
                                {
                                    if (game.selectedObjects[k] == game.level1.players[i].formationNodesRaw[j].tempOldIndex)
                                    {
                                        int objTemp = game.FindObjectWithIndex(game.selectedObjects[k]);
                                        if (objTemp != -1)
                                        {
                                            //declare test order
                                            MoveOrder testOrder = new MoveOrder();
                                            //set destination
                                            testOrder.destination = game.level1.players[i].formationNodesRaw[j].position;
                                            // The order is marked as a formation move at the
                                            // shared speed. It lists every other selected id as a
                                            // formation member and leaves out the unit's own id.
                                            testOrder.isFormationOrder = true;
                                            testOrder.isMoveInFormationOrder = true;
                                            testOrder.moveInFormationSpeed = tempSpeed;
                                            testOrder.moveInFormationMembers = new List<int>();
                                            for (int l = 0; l < game.selectedObjects.Count; l++)
                                            {
                                                if (l != k)
                                                {
                                                    testOrder.moveInFormationMembers.Add(game.selectedObjects[l]);
                                                }
                                            }

                                            //are we setting the order for an attack move?
                                            if (attackMoveActive == true || attackMoveButtonDown == true)
                                            {
                                                // The attack-move state at the moment of release is
                                                // copied into the order.
                                                testOrder.isAttackMove = true;
                                            }
                                            // Units cancelled from an ability earlier in this call
                                            // are exempt and receive no formation orders.
                                            bool exempt = false;
                                            for (int k2 = 0; k2 < exemptFromMoveOrderAdd.Count; k2++)
                                            {
                                                if (game.ActiveObjects[objTemp].id == exemptFromMoveOrderAdd[k2])
                                                {
                                                    exempt = true;
                                                }
                                            }
                                            if (exempt == false)
                                            {
                                                // Attack timers and the attacker id are reset before
                                                // the new orders are added.
                                                game.ActiveObjects[objTemp].attackedTimer = 0;
                                                game.ActiveObjects[objTemp].neighborAttackedTimer = 0;
                                                game.ActiveObjects[objTemp].attacker = -1;
                                                //clear the destination if not in queue
                                                if (!(game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true))
                                                {
                                                    // Without QueueMove, the unit's existing orders and
                                                    // rotation order are dropped, so the formation order
                                                    // replaces them; with QueueMove it is appended.
                                                    game.ActiveObjects[objTemp].moveOrders.Clear();
                                                    game.ActiveObjects[objTemp].rotationOrderActive = false;
                                                }

                                                //add the move order
                                                game.ActiveObjects[objTemp].moveOrders.Add(testOrder);
                                                // Formation check orders are cleared. After the
                                                // formation move, ten wait orders at the same
                                                // destination are appended, each with waitTimer 1
                                                // and the same attack-move flag.
                                                game.ActiveObjects[objTemp].formationCheckMoveOrders.Clear();
                                                for (int i2 = 0; i2 < 10; i2++)
                                                {
                                                    MoveOrder test2 = new MoveOrder();
                                                    test2.destination = testOrder.destination;
                                                    test2.isFormationOrder = true;
                                                    test2.isAttackMove = testOrder.isAttackMove;
                                                    test2.isWaitOrder = true;
                                                    test2.waitTimer = 1f;
                                                    game.ActiveObjects[objTemp].moveOrders.Add(test2);
                                                }
                                            }

                                        }

                                    }

                                }

                            }
                            // The rotate-drag mode is switched off once the orders are given.
                            this.formationMove2Active = false;
                        }

                    }

                }
            }
            #endregion
            #region FormationMove2
            // FormationMove2 is the rotate-drag mode. With its binding and formation mode held, a
            // right press records the start point and activates it; releasing the binding or
            // leaving formation mode turns it off.
            if (game.keyBindings.GetKeyState("FormationMove2", "IsKeyUp") == true)
            {
                formationMove2Active = false;
            }
            else
            {
                if (formationMoveActive == true)
                {
                    if (formationMove2Active == false)
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed)
                        {
                            formationMove2Start = game.cursor3D.position;
                            formationMove2StartMouse = game.mousePosition;

                            formationMove2Active = true;
                        }
                    }
                }
                else
                {
                    formationMove2Active = false;
                }
            }
            // While the mode is active and the right button is held, the nodes are rebuilt or
            // rotated around the start point every frame.
            if (this.formationMove2Active == true)
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed)
                        {
                            // The group centre uses each unit's last player-issued order
                            // destination if it has one, or else its position, so a queued group
                            // is measured from where it will end up.
                            Vector3 average = new Vector3(0, 0, 0);
                            for (int j = 0; j < game.selectedObjects.Count; j++)
                            {
                                int objTemp = game.FindObjectWithIndex(game.selectedObjects[j]);
                                if (objTemp != -1)
                                {
                                    bool setRaw = true;
                                    if (game.ActiveObjects[objTemp].moveOrders.Count > 0 &&
                                        game.ActiveObjects[objTemp].moveOrders.Last().isPlayerOrder == true)
                                    {
                                        setRaw = false;
                                        average += game.ActiveObjects[objTemp].moveOrders.Last().destination;
                                    }
                                    if (setRaw == true)
                                    {
                                        average += game.ActiveObjects[objTemp].position;
                                    }
                                }
                            }
                            // The summed positions are divided by the number of selected ids.
                            if (game.selectedObjects.Count > 0)
                            {
                                average /= (float)game.selectedObjects.Count;
                            }
                            // Nodes are rebuilt when their count differs from the selection, or
                            // when any selected id has no node with that tempOldIndex.
                            bool resetNodes = false;
                            if (game.selectedObjects.Count == game.level1.players[i].formationNodesRaw.Count)
                            {
                                for (int j = 0; j < game.selectedObjects.Count; j++)
                                {
                                    bool foundTemp = false;
                                    for (int k = 0; k < game.level1.players[i].formationNodesRaw.Count; k++)
                                    {
                                        if (game.selectedObjects[j] == game.level1.players[i].formationNodesRaw[k].tempOldIndex)
                                        {
                                            foundTemp = true;
                                            // Setting the loop variable to the count ends the scan
                                            // at the first match.
                                            k = game.level1.players[i].formationNodesRaw.Count;//exit loop
                                        }
                                    }
                                    if (foundTemp == false)
                                    {
                                        resetNodes = true;
                                        j = game.selectedObjects.Count;//exit loop
                                    }
                                }
                            }
                            else
                            {
                                resetNodes = true;
                            }
                            // A fresh layout keeps each unit's offset from the group centre and
                            // places it around the start point. Centre (100,0,100), unit
                            // (120,0,90) and start (1000,0,1000) give a node at (1020,0,990).
                            if (resetNodes == true)
                            {
                                game.level1.players[i].formationNodesRaw.Clear();
                                for (int j = 0; j < game.selectedObjects.Count; j++)
                                {
                                    int objTemp = game.FindObjectWithIndex(game.selectedObjects[j]);
                                    if (objTemp != -1)
                                    {
                                        FormationVector tempNode = new FormationVector();
                                        tempNode.position = (formationMove2Start) - (average - game.ActiveObjects[objTemp].position);
                                        tempNode.tempOldIndex = game.selectedObjects[j];

                                        if (game.ActiveObjects[objTemp].moveOrders.Count > 0 &&
                                            game.ActiveObjects[objTemp].moveOrders.Last().isPlayerOrder == true)
                                        {
                                            tempNode.position = formationMove2Start - (average - game.ActiveObjects[objTemp].moveOrders.Last().destination);
                                        }
                                        game.level1.players[i].formationNodesRaw.Add(tempNode);
                                    }
                                }
                            }
                            else
                            {

                                // Existing nodes are rotated around the start point by the angle
                                // between the drag and the group's travel direction.
                                for (int j = 0; j < game.level1.players[i].formationNodesRaw.Count; j++)
                                {
                                    for (int k = 0; k < game.selectedObjects.Count; k++)
                                    {
                                        if (game.selectedObjects[k] == game.level1.players[i].formationNodesRaw[j].tempOldIndex)
                                        {
                                            int objTemp = game.FindObjectWithIndex(game.selectedObjects[k]);
                                            if (objTemp != -1)
                                            {
                                                // target points from the start toward the old group
                                                // centre. targetOffset is the negated heading of
                                                // that direction, using the Atan2(z, -x) heading
                                                // convention used throughout this method.
                                                Vector3 target = average - formationMove2Start;
                                                Vector3 target2 = target;
                                                target2.Normalize();
                                                float targetOffset = -(float)Math.Atan2(target2.Z, -target2.X);
                                                // axis points from the cursor back to the start.
                                                // Adding targetOffset to its heading leaves the
                                                // difference between the drag heading and the
                                                // heading from centre toward start, so dragging
                                                // straight along that travel direction gives 0.
                                                Vector3 axis = formationMove2Start - game.cursor3D.position;
                                                Vector3 axis2 = axis;
                                                axis2.Normalize();

                                                float angle = (float)Math.Atan2(axis2.Z, -axis2.X);
                                                angle += targetOffset;
                                                // A drag shorter than 2 percent of the screen width
                                                // keeps the angle at 0, so a short right-drag leaves
                                                // the layout unrotated.
                                                if (Vector2.Distance(game.mousePosition, formationMove2StartMouse) <
                                                    game.mainInterface.screenWidth * 0.02f)
                                                {
                                                    angle = 0;
                                                }

                                                Matrix playerRotation = new Matrix();
                                                // Rotation is about world Y. Each unit's offset from
                                                // the centre is rotated and subtracted from the
                                                // start point; the offset is taken from its last
                                                // player order's destination when it has one,
                                                // otherwise from its position. With angle 0 this
                                                // reproduces the fresh layout.
                                                playerRotation = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), angle);
                                                Vector3 direction = average - game.ActiveObjects[objTemp].position;
                                                if (game.ActiveObjects[objTemp].moveOrders.Count > 0 &&
                                                    game.ActiveObjects[objTemp].moveOrders.Last().isPlayerOrder == true)
                                                {
                                                    direction = average - game.ActiveObjects[objTemp].moveOrders.Last().destination;
                                                }
                                                Vector3 finalPosition = Vector3.Transform(direction, playerRotation);

                                                game.level1.players[i].formationNodesRaw[j].position = (formationMove2Start) - finalPosition;
                                                // Ends the inner search once the node's unit has
                                                // been handled.
                                                k = game.selectedObjects.Count;
                                            }
                                        }
                                    }
                                }
                            }
                            // newAverage is the centre of the nodes, used to place and aim the
                            // arrow.
                            Vector3 newAverage = Vector3.Zero;
                            for (int j = 0; j < game.level1.players[i].formationNodesRaw.Count; j++)
                            {
                                newAverage += game.level1.players[i].formationNodesRaw[j].position;
                            }
                            if (game.level1.players[i].formationNodesRaw.Count > 0)
                            {
                                newAverage /= (float)game.selectedObjects.Count;
                            }

                            // The arrow points from the start toward the cursor. For a short drag
                            // it points from the old centre to the node centre instead.
                            Vector3 direction2 = game.cursor3D.position;
                            Vector3 origin2 = formationMove2Start;
                            if (Vector2.Distance(game.mousePosition, formationMove2StartMouse) <
                                            game.mainInterface.screenWidth * 0.02f)
                            {
                                direction2 = newAverage;
                                origin2 = average;
                            }
                            Vector3 target3 = direction2 - origin2;
                            Vector3 target4 = target3;
                            float angle2 = 0.0f;
                            // The heading is computed only for a nonzero vector and stays 0
                            // otherwise.
                            if (target3.Length() > 0)
                            {
                                target4.Normalize();
                                angle2 = (float)Math.Atan2(target4.Z, -target4.X);
                            }

                            // A new arrow is created if none exists or the current one belongs to
                            // another owner; otherwise the existing arrow is moved and turned.
                            bool newArrow = false;

                            if (game.moveInFormationArrow == null)
                            {
                                newArrow = true;
                            }
                            else if (game.moveInFormationArrow.owner != "player")
                            {
                                newArrow = true;
                            }
                            if (newArrow == true)
                            {
                                // A new arrow starts at the old group centre with heading angle2
                                // and size 60. An existing arrow is moved to newAverage instead.
                                game.moveInFormationArrow = new FormationArrowMarker();
                                game.moveInFormationArrow.owner = "player";
                                game.moveInFormationArrow.Initialize(game,
                                    game.Content, game.GraphicsDevice, average, new Vector3(0, angle2, 0),
                                    game.FindNextNewMarkerIndex());
                                game.moveInFormationArrow.size = 60;
                            }
                            else
                            {
                                game.moveInFormationArrow.position = newAverage;
                                game.moveInFormationArrow.directionRadians.Y = angle2;
                            }
                        }
                    }

                }

                // Keeps game.ActiveMoveInFormationNodes in step with the player's raw nodes by
                // matching each circle's id to a node's tempOldIndex.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player")
                    {
                        for (int j = 0; j < game.level1.players[i].formationNodesRaw.Count; j++)
                        {
                            bool exists = false;
                            for (int k = 0; k < game.ActiveMoveInFormationNodes.Count; k++)
                            {
                                if (game.ActiveMoveInFormationNodes[k].id == game.level1.players[i].formationNodesRaw[j].tempOldIndex)
                                {
                                    exists = true;
                                    // Existing circles follow their node's new position.
                                    game.ActiveMoveInFormationNodes[k].position = game.level1.players[i].formationNodesRaw[j].position;
                                }
                            }
                            if (exists == false)
                            {
                                // A node without a circle gets a new AreaTargetCircle of size 10.
                                // The circle is initialised with the node's position and its
                                // tempOldIndex as the last argument.
                                AreaTargetCircle newCircle = new AreaTargetCircle();
                                newCircle.Initialize(game, game.Content, game.GraphicsDevice,
                                    game.level1.players[i].formationNodesRaw[j].position,
                                    Vector3.Zero, game.level1.players[i].formationNodesRaw[j].tempOldIndex);
                                newCircle.size = 10;
                                game.ActiveMoveInFormationNodes.Add(newCircle);
                            }

                        }
                        // Circles whose id matches no node are removed, walking backwards so
                        // RemoveAt does not skip entries.
                        for (int j = game.ActiveMoveInFormationNodes.Count - 1; j >= 0; j--)
                        {
                            bool exists = false;
                            for (int k = 0; k < game.level1.players[i].formationNodesRaw.Count; k++)
                            {
                                if (game.ActiveMoveInFormationNodes[j].id == game.level1.players[i].formationNodesRaw[k].tempOldIndex)
                                {
                                    exists = true;
                                }
                            }
                            if (exists == false)
                            {
                                game.ActiveMoveInFormationNodes.RemoveAt(j);
                            }
                        }
                    }
                }

            }
            else
            {
                // Outside rotate-drag mode, no node circles are kept.
                game.ActiveMoveInFormationNodes.Clear();
            }
            #endregion
            #endregion
            #endregion

            #region ControlGroups
            // Drops ids that no longer resolve from every control group, iterating backwards so
            // removals do not skip entries.
            for (int j = 0; j < game.controlGroups.Count; j++)
            {
                for (int i = game.controlGroups[j].units.Count - 1; i >= 0; i--)
                {
                    if (game.FindObjectWithIndex(game.controlGroups[j].units[i]) == -1)
                    {
                        game.controlGroups[j].units.RemoveAt(i);
                    }
                }
            }
            #endregion
            #region KeyboardStuff
            // Handles keys D0 to D9, one pass per digit. keyDown is the state of digit i in that
            // pass and is used again after the per-digit blocks to store or recall group i.
            for (int i = 0; i < 10; i++)
            {
                bool keyDown = false;
                // countCG0 is a small double-tap state machine: 0 means idle, 1 means the key is
                // held, and 2 means released and waiting for a second tap while timeCG0 counts
                // seconds.
                if (i == 0)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D0);
                    // In state 2, a second press centres the camera on group 0; more than 0.5
                    // seconds without one returns to idle.
                    if (countCG0 == 2)
                    { 
                        if (keyDown == true)
                        {
                            // Averages the positions of group 0's units that still resolve, taken
                            // from every control group whose index is 0.
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            // With no surviving units, count stays 0 and the camera does not move.
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            // After centring, the state returns to 0, but the press check just
                            // below sets it straight back to 1. The second tap therefore also
                            // starts a new pair, and a third quick tap centres again.
                            countCG0 = 0;
                            timeCG0 = 0;
                        }
                        else
                        {
                            if (timeCG0 > 0.5)
                            {
                                countCG0 = 0;
                                timeCG0 = 0;
                            }
                        }
                        
                    }
                    // Any frame with the key held puts the state at 1.
                    if (keyDown == true)
                    {
                        countCG0 = 1;
                    }
                    // Time accumulates only in state 2, starting the frame after the release is
                    // seen.
                    if (countCG0 == 2)
                    {
                        timeCG0 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds/1000;
                    }
                    // A release while in state 1 moves to state 2 and opens the 0.5 second window.
                    if (countCG0 == 1 && keyDown == false)
                    {
                        countCG0 = 2;
                    }
                    

                    // Pressing D0 clears the double-tap counters and timers of digits 1 to 9, so
                    // tapping a different digit between two taps breaks the pair.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        countCG3 = 0;
                        countCG4 = 0;
                        countCG5 = 0;
                        countCG6 = 0;
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG9 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        timeCG3 = 0;
                        timeCG4 = 0;
                        timeCG5 = 0;
                        timeCG6 = 0;
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG9 = 0;
                    }
                    
                }
                // Digit 1 runs the same double-tap scheme with its own countCG1 and timeCG1.
                if (i == 1)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D1);
                    // A second tap within 0.5 seconds of releasing D1 centres the camera on group
                    // 1's surviving units.
                    if (countCG1 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG1 = 0;
                            timeCG1 = 0;
                        }
                        else
                        {
                            if (timeCG1 > 0.5)
                            {
                                countCG1 = 0;
                                timeCG1 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG1 = 1;
                    }
                    if (countCG1 == 2)
                    {
                        timeCG1 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG1 == 1 && keyDown == false)
                    {
                        countCG1 = 2;
                    }


                    // Pressing D1 clears every other digit's counter and timer, including those of
                    // digit 0.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        
                        countCG2 = 0;
                        countCG3 = 0;
                        countCG4 = 0;
                        countCG5 = 0;
                        countCG6 = 0;
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG9 = 0;
                        countCG0 = 0;

                        
                        timeCG2 = 0;
                        timeCG3 = 0;
                        timeCG4 = 0;
                        timeCG5 = 0;
                        timeCG6 = 0;
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 2 repeats the scheme with countCG2 and timeCG2.
                if (i == 2)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D2);
                    if (countCG2 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            // Two surviving units at (0,0,0) and (400,0,-200) put lookAtPoint at
                            // (200,0,-100).
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG2 = 0;
                            timeCG2 = 0;
                        }
                        else
                        {
                            if (timeCG2 > 0.5)
                            {
                                countCG2 = 0;
                                timeCG2 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG2 = 1;
                    }
                    if (countCG2 == 2)
                    {
                        timeCG2 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG2 == 1 && keyDown == false)
                    {
                        countCG2 = 2;
                    }


                    // D2 clears the pair state of digits 0, 1 and 3 to 9.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                   
                        countCG3 = 0;
                        countCG4 = 0;
                        countCG5 = 0;
                        countCG6 = 0;
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG9 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        
                        timeCG3 = 0;
                        timeCG4 = 0;
                        timeCG5 = 0;
                        timeCG6 = 0;
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 3 uses the same double-tap centring with countCG3 and timeCG3.
                if (i == 3)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D3);
                    if (countCG3 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG3 = 0;
                            timeCG3 = 0;
                        }
                        else
                        {
                            // Without a second tap, state 2 returns to idle once timeCG3 passes
                            // 0.5 seconds.
                            if (timeCG3 > 0.5)
                            {
                                countCG3 = 0;
                                timeCG3 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG3 = 1;
                    }
                    if (countCG3 == 2)
                    {
                        timeCG3 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG3 == 1 && keyDown == false)
                    {
                        countCG3 = 2;
                    }


                    // D3 clears the pair state of every other digit.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        
                        countCG4 = 0;
                        countCG5 = 0;
                        countCG6 = 0;
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG9 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        
                        timeCG4 = 0;
                        timeCG5 = 0;
                        timeCG6 = 0;
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 4 uses countCG4 and timeCG4 in the same way.
                if (i == 4)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D4);
                    if (countCG4 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG4 = 0;
                            timeCG4 = 0;
                        }
                        else
                        {
                            if (timeCG4 > 0.5)
                            {
                                countCG4 = 0;
                                timeCG4 = 0;
                            }
                        }

                    }
                    // Holding D4 keeps countCG4 at 1 on each frame, so it is the release that
                    // starts the wait for a second tap.
                    if (keyDown == true)
                    {
                        countCG4 = 1;
                    }
                    if (countCG4 == 2)
                    {
                        timeCG4 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG4 == 1 && keyDown == false)
                    {
                        countCG4 = 2;
                    }


                    // D4 clears the pair state of every other digit.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        countCG3 = 0;
                       
                        countCG5 = 0;
                        countCG6 = 0;
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG9 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        timeCG3 = 0;
                       
                        timeCG5 = 0;
                        timeCG6 = 0;
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 5 uses countCG5 and timeCG5.
                if (i == 5)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D5);
                    if (countCG5 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG5 = 0;
                            timeCG5 = 0;
                        }
                        else
                        {
                            // A wait longer than 0.5 seconds after releasing D5 abandons the pair.
                            if (timeCG5 > 0.5)
                            {
                                countCG5 = 0;
                                timeCG5 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG5 = 1;
                    }
                    if (countCG5 == 2)
                    {
                        timeCG5 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG5 == 1 && keyDown == false)
                    {
                        countCG5 = 2;
                    }


                    // D5 clears the pair state of every other digit.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        countCG3 = 0;
                        countCG4 = 0;
                        
                        countCG6 = 0;
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG9 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        timeCG3 = 0;
                        timeCG4 = 0;
                        
                        timeCG6 = 0;
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 6 uses countCG6 and timeCG6.
                if (i == 6)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D6);
                    if (countCG6 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG6 = 0;
                            timeCG6 = 0;
                        }
                        else
                        {
                            if (timeCG6 > 0.5)
                            {
                                countCG6 = 0;
                                timeCG6 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG6 = 1;
                    }
                    // timeCG6 grows only while D6 is released and waiting in state 2.
                    if (countCG6 == 2)
                    {
                        timeCG6 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG6 == 1 && keyDown == false)
                    {
                        countCG6 = 2;
                    }


                    // D6 clears the pair state of every other digit.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        countCG3 = 0;
                        countCG4 = 0;
                        countCG5 = 0;
                       
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG9 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        timeCG3 = 0;
                        timeCG4 = 0;
                        timeCG5 = 0;
                        
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 7 uses countCG7 and timeCG7.
                if (i == 7)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D7);
                    if (countCG7 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            // After centring on group 7, its counter and timer restart from 0.
                            countCG7 = 0;
                            timeCG7 = 0;
                        }
                        else
                        {
                            if (timeCG7 > 0.5)
                            {
                                countCG7 = 0;
                                timeCG7 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG7 = 1;
                    }
                    if (countCG7 == 2)
                    {
                        timeCG7 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG7 == 1 && keyDown == false)
                    {
                        countCG7 = 2;
                    }


                    // D7 clears the pair state of every other digit.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        countCG3 = 0;
                        countCG4 = 0;
                        countCG5 = 0;
                        countCG6 = 0;
                        
                        countCG8 = 0;
                        countCG9 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        timeCG3 = 0;
                        timeCG4 = 0;
                        timeCG5 = 0;
                        timeCG6 = 0;
                        
                        timeCG8 = 0;
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 8 uses countCG8 and timeCG8.
                if (i == 8)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D8);
                    if (countCG8 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            // Centring only happens when at least one unit of group 8 still
                            // resolves.
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG8 = 0;
                            timeCG8 = 0;
                        }
                        else
                        {
                            if (timeCG8 > 0.5)
                            {
                                countCG8 = 0;
                                timeCG8 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG8 = 1;
                    }
                    if (countCG8 == 2)
                    {
                        timeCG8 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    if (countCG8 == 1 && keyDown == false)
                    {
                        countCG8 = 2;
                    }


                    // D8 clears the pair state of every other digit.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        countCG3 = 0;
                        countCG4 = 0;
                        countCG5 = 0;
                        countCG6 = 0;
                        countCG7 = 0;
                        
                        countCG9 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        timeCG3 = 0;
                        timeCG4 = 0;
                        timeCG5 = 0;
                        timeCG6 = 0;
                        timeCG7 = 0;
                        
                        timeCG9 = 0;
                        timeCG0 = 0;
                    }
                    
                }
                // Digit 9 uses countCG9 and timeCG9.
                if (i == 9)
                {
                    keyDown = Keyboard.GetState().IsKeyDown(Keys.D9);
                    if (countCG9 == 2)
                    {
                        if (keyDown == true)
                        {
                            Vector3 average = new Vector3(0, 0, 0);
                            int count = 0;
                            for (int j = 0; j < game.controlGroups.Count; j++)
                            {
                                if (game.controlGroups[j].index == i)
                                {
                                    for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                    {
                                        if (game.FindObjectWithIndex(game.controlGroups[j].units[k]) != -1)
                                        {
                                            average += game.ActiveObjects[game.FindObjectWithIndex(
                                                game.controlGroups[j].units[k])].position;
                                            count++;
                                        }
                                    }
                                }
                            }
                            if (count > 0)
                            {
                                average /= (float)count;
                                game.lookAtPoint = average;
                            }
                            countCG9 = 0;
                            timeCG9 = 0;
                        }
                        else
                        {
                            if (timeCG9 > 0.5)
                            {
                                countCG9 = 0;
                                timeCG9 = 0;
                            }
                        }

                    }
                    if (keyDown == true)
                    {
                        countCG9 = 1;
                    }
                    if (countCG9 == 2)
                    {
                        timeCG9 += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }
                    // Release after a press moves D9 into the waiting state.
                    if (countCG9 == 1 && keyDown == false)
                    {
                        countCG9 = 2;
                    }


                    // D9 clears the pair state of every other digit.
                    if (keyDown == true)
                    {
                        //reset other controlgroups
                        countCG1 = 0;
                        countCG2 = 0;
                        countCG3 = 0;
                        countCG4 = 0;
                        countCG5 = 0;
                        countCG6 = 0;
                        countCG7 = 0;
                        countCG8 = 0;
                        countCG0 = 0;

                        timeCG1 = 0;
                        timeCG2 = 0;
                        timeCG3 = 0;
                        timeCG4 = 0;
                        timeCG5 = 0;
                        timeCG6 = 0;
                        timeCG7 = 0;
                        timeCG8 = 0;
                        timeCG0 = 0;
                    }
                    
                }

                // After the per-digit block, a held digit i either stores or recalls control group
                // i. This runs on every frame the digit is held, not only on the press.
                if (keyDown == true)
                {
                    // With either Control key held, every control group whose index is i is
                    // overwritten with the current selection.
                    if (Keyboard.GetState().IsKeyDown(Keys.LeftControl) || Keyboard.GetState().IsKeyDown(Keys.RightControl))
                    {
                        for (int j = 0; j < game.controlGroups.Count; j++)
                        {
                            if (game.controlGroups[j].index == i)
                            {
                                game.controlGroups[j].units.Clear();
                                for (int k = 0; k < game.selectedObjects.Count; k++)
                                {
                                    game.controlGroups[j].units.Add(game.selectedObjects[k]);
                                }
                            }
                        }

                    }
                    else
                    {
                        // Without Control, the selection is replaced by group i's units that still
                        // resolve and are in the visible system; with QueueMove held, they are
                        // added to it instead.
                        bool foundObject = false;
                        for (int j = 0; j < game.controlGroups.Count; j++)
                        {
                            if (game.controlGroups[j].index == i)
                            {
                                if (game.controlGroups.Count > 0)
                                {
                                    // somethingSelected becomes true whenever a group with index i
                                    // exists, even if none of its units end up selected.
                                    game.somethingSelected = true;
                                }
                                if (!(game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true))
                                {
                                    game.selectedObjects.Clear();
                                }
                                for (int k = 0; k < game.controlGroups[j].units.Count; k++)
                                {
                                    int temp = game.FindObjectWithIndex(game.controlGroups[j].units[k]);
                                    if (temp != -1)
                                    {
                                        // Units of the group that are in another system stay in
                                        // the group but are not selected.
                                        if (game.ActiveObjects[temp].currentSystem.systemID == game.level1.visibleSystem)
                                        {
                                            game.selectedObjects.Add(game.controlGroups[j].units[k]);
                                            foundObject = true;
                                        }
                                        
                                    }
                                }
                            }
                        }
                        // PlayVoiceEffectSelect is called on each frame at least one unit was
                        // added, which includes every frame the digit is held.
                        if (foundObject)
                        {
                            PlayVoiceEffectSelect(game, "select");
                        }

                        

                    }
                }

                

            }
            // F1 replaces the selection with the player's objects of type "CommandCenter" or
            // "CommandShip" in the visible system, on every frame it is held.
            if (Keyboard.GetState().IsKeyDown(Keys.F1))
            {
                game.selectedObjects.Clear();
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].currentSystem.systemID == game.level1.visibleSystem && game.ActiveObjects[i].owner == "player")
                    {
                        
                        if (game.ActiveObjects[i].typeOfObject == "CommandCenter" || game.ActiveObjects[i].typeOfObject == "CommandShip")
                        {
                            game.selectedObjects.Add(game.ActiveObjects[i].id);

                            game.somethingSelected = true;
                        }
                        
                    }
                }
            }
            // F2 replaces the selection with the player's objects of the three shipyard type
            // strings tested here, in the visible system.
            if (Keyboard.GetState().IsKeyDown(Keys.F2))
            {
                game.selectedObjects.Clear();
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].currentSystem.systemID == game.level1.visibleSystem && game.ActiveObjects[i].owner == "player")
                    {

                        if (game.ActiveObjects[i].typeOfObject == "fighterShipyard" || game.ActiveObjects[i].typeOfObject == "SFighterShipyard" || game.ActiveObjects[i].typeOfObject == "FFighterShipyard1")
                        {
                            game.selectedObjects.Add(game.ActiveObjects[i].id);

                            game.somethingSelected = true;
                        }

                    }
                }
            }
            // F3 does the same for the three type strings tested here.
            if (Keyboard.GetState().IsKeyDown(Keys.F3))
            {
                game.selectedObjects.Clear();
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].currentSystem.systemID == game.level1.visibleSystem && game.ActiveObjects[i].owner == "player")
                    {

                        if (game.ActiveObjects[i].typeOfObject == "frigateShipyard" || game.ActiveObjects[i].typeOfObject == "SFrigateShipyard" || game.ActiveObjects[i].typeOfObject == "FFrigateShipyard1")
                        {
                            game.selectedObjects.Add(game.ActiveObjects[i].id);

                            game.somethingSelected = true;
                        }

                    }
                }
            }
            // F4 selects the player's objects of the two type strings tested here.
            if (Keyboard.GetState().IsKeyDown(Keys.F4))
            {
                game.selectedObjects.Clear();
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].currentSystem.systemID == game.level1.visibleSystem && game.ActiveObjects[i].owner == "player")
                    {

                        if (game.ActiveObjects[i].typeOfObject == "cruiserShipyard" || game.ActiveObjects[i].typeOfObject == "SCruiserShipyard")
                        {
                            game.selectedObjects.Add(game.ActiveObjects[i].id);

                            game.somethingSelected = true;
                        }

                    }
                }
            }
            // F5 selects the player's objects of type "refinery" or "SRefinery".
            if (Keyboard.GetState().IsKeyDown(Keys.F5))
            {
                game.selectedObjects.Clear();
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].currentSystem.systemID == game.level1.visibleSystem && game.ActiveObjects[i].owner == "player")
                    {

                        if (game.ActiveObjects[i].typeOfObject == "refinery" || game.ActiveObjects[i].typeOfObject == "SRefinery")
                        {
                            game.selectedObjects.Add(game.ActiveObjects[i].id);

                            game.somethingSelected = true;
                        }

                    }
                }
            }
            // F6 selects the player's objects of type "colonyStation" or "SColonyStation".
            if (Keyboard.GetState().IsKeyDown(Keys.F6))
            {
                game.selectedObjects.Clear();
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].currentSystem.systemID == game.level1.visibleSystem && game.ActiveObjects[i].owner == "player")
                    {

                        if (game.ActiveObjects[i].typeOfObject == "colonyStation" || game.ActiveObjects[i].typeOfObject == "SColonyStation")
                        {
                            game.selectedObjects.Add(game.ActiveObjects[i].id);

                            game.somethingSelected = true;
                        }

                    }
                }
            }


            #endregion


            #region MouseStuff

            // Mouse-wheel zoom step: elapsed ms × cameraZoomFactor × 0.1 × zoomSpeedSlider. With
            // 16 ms, a factor of 100 and slider 100, the step is 16 × 100 × 0.1 × 100 = 16000.
            yaw = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * game.cameraZoomFactor.Y * 0.1f * game.gameSettings.zoomSpeedSlider;
            pitch = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * game.cameraZoomFactor.Z * 0.1f * game.gameSettings.zoomSpeedSlider;

            // The wheel zooms only while the cursor is off the interface. scrollCount holds the
            // wheel value already consumed, relative to baseScrollCount, and any difference
            // triggers one fixed step whatever its size.
            if (game.mouseOverInterface == false)
            {
                // A wheel value below the consumed count zooms out: the height grows and the Z
                // offset becomes more negative.
                if (Mouse.GetState().ScrollWheelValue - game.baseScrollCount - game.scrollCount < 0)
                {
                    game.cameraZoom.Y += yaw;
                    game.cameraZoom.Z -= pitch;
                    // scrollCount is resynced to the current wheel value, so several notches in
                    // one frame still give one step.
                    game.scrollCount = Mouse.GetState().ScrollWheelValue - game.baseScrollCount;
                }

                // A wheel value above the consumed count zooms in while the bounds test passes.
                // Otherwise the offset is set to 10000 and -10000, the bound used by the test.
                if (Mouse.GetState().ScrollWheelValue - game.baseScrollCount - game.scrollCount > 0)
                {
                    if (game.cameraZoom.Y + yaw > 10000 && game.cameraZoom.Z + pitch < -10000)
                    {
                        game.cameraZoom.Y -= yaw;
                        game.cameraZoom.Z += pitch;
                    }
                    else
                    {
                        game.cameraZoom.Y = 10000f;
                        game.cameraZoom.Z = -10000f;
                    }
                    game.scrollCount = Mouse.GetState().ScrollWheelValue - game.baseScrollCount;
                }
            }

            // Middle-button camera control runs only on interface type 5. It has three variants
            // chosen by the QueueMove and RotateToFace bindings, and holding both selects none of
            // them.
            if (game.mainInterface.type == 5)
            {
                // Middle button with QueueMove only turns the yaw by the horizontal mouse
                // movement.
                if (Mouse.GetState().MiddleButton == ButtonState.Pressed &&
                    !(game.keyBindings.GetKeyState("RotateToFace", "IsKeyDown") == true) &&
                    game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true)
                {
                    // middleMouseCounter times how long the middle button has been held in any
                    // variant; the release branch below uses it to tell a tap from a drag.
                    this.middleMouseCounter += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;

                    // The yaw change is the horizontal movement as a fraction of the viewport
                    // width × ms × 2 × slider percent. Moving 96 pixels on a 1920 viewport over 16
                    // ms at slider 100 gives 0.05 × 16 × 2 = 1.6 radians.
                    game.cameraRotation.Y += (((float)(Mouse.GetState().X - game.LastMouseX)) /
                        game.graphics.GraphicsDevice.Viewport.Width) *
                        (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 2f * (0.01f * game.gameSettings.rotationSpeedSlider);
                }
                // Middle button with RotateToFace only turns both yaw and pitch.
                if (Mouse.GetState().MiddleButton == ButtonState.Pressed &&
                    (game.keyBindings.GetKeyState("RotateToFace", "IsKeyDown") == true) &&
                    !(game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true))
                {
                    this.middleMouseCounter += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;

                    game.cameraRotation.Y += (((float)(Mouse.GetState().X - game.LastMouseX)) /
                        game.graphics.GraphicsDevice.Viewport.Width) *
                        (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 2f * (0.01f * game.gameSettings.rotationSpeedSlider);

                    // Pitch also divides by the viewport width, with factor 0.5 instead of 2.
                    game.cameraRotation.Z += (((float)(Mouse.GetState().Y - game.LastMouseY)) /
                        game.graphics.GraphicsDevice.Viewport.Width) *
                        (float)game.originalTime.ElapsedGameTime.TotalMilliseconds * 0.5f * (0.01f * game.gameSettings.rotationSpeedSlider);

                    // Pitch is clamped to the range -0.5 to 0.6 after each change.
                    if (game.cameraRotation.Z > 0.6)
                    {
                        game.cameraRotation.Z = 0.6f;
                    }
                    if (game.cameraRotation.Z < -0.5)
                    {
                        game.cameraRotation.Z = -0.5f;
                    }
                }
                // Middle button with neither binding drags the view: the mouse movement becomes a
                // pan of lookAtPoint.
                if (Mouse.GetState().MiddleButton == ButtonState.Pressed &&
                    !(game.keyBindings.GetKeyState("RotateToFace", "IsKeyDown") == true) &&
                    !(game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true))
                {
                    this.middleMouseCounter += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;

                    // Screen X movement maps to local X, and screen Y movement to local Z.
                    game.cameraMovementBuffer.X = Mouse.GetState().X - game.LastMouseX;
                    game.cameraMovementBuffer.Y = 0;
                    game.cameraMovementBuffer.Z = Mouse.GetState().Y - game.LastMouseY;

                    // The movement is scaled by the square root of the zoom height over 200, so a
                    // zoomed-out camera pans farther per pixel.
                    game.cameraMovementBuffer *= (float)Math.Sqrt((double)game.cameraZoom.Y) / 200;
                    game.cameraMovementBuffer.Y = 0;

                    float MouseX = Mouse.GetState().X;
                    // At or past the viewport edges, a fixed component of ±150 replaces the
                    // measured movement, so holding the cursor there keeps panning.
                    if (MouseX >= game.graphics.GraphicsDevice.Viewport.Width)
                    {
                        game.cameraMovementBuffer.X = 150;
                    }
                    if (Mouse.GetState().X <= 0)
                    {
                        game.cameraMovementBuffer.X = -150;
                    }
                    float MouseY = Mouse.GetState().Y;
                    if (MouseY >= game.graphics.GraphicsDevice.Viewport.Height)
                    {
                        game.cameraMovementBuffer.Z = 150;
                    }
                    if (Mouse.GetState().Y <= 0)
                    {
                        game.cameraMovementBuffer.Z = -150;
                    }

                    // Same 10 ms cap as keyboard panning.
                    float time = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds;
                    if (time > 10)
                    {
                        time = 10;
                    }
                    // With invertDrag false, invert is -1 and the pan runs opposite to the mouse
                    // movement; with true, it follows the movement.
                    int invert = 1;
                    if (game.gameSettings.invertDrag == false)
                    {
                        invert = -1;
                    }
                    

                    game.cameraMovementBuffer *= time * 15 * (0.01f * game.gameSettings.dragScrollSlider) * invert;
                    game.lookAtPoint += Vector3.Transform(game.cameraMovementBuffer, game.cameraRotationQuaternion);
                }
                // On release, a hold shorter than 0.2 seconds counts as a tap and resets the view:
                // look-at height 0, zoom offset (0, 200000, -200000) and no rotation. The counter
                // is then cleared.
                if (Mouse.GetState().MiddleButton == ButtonState.Released)
                {
                    if (middleMouseCounter > 0f && middleMouseCounter < 0.2f)
                    {
                        game.lookAtPoint.Y = 0;
                        game.cameraZoom = new Vector3(0, 200000, -200000);
                        game.cameraRotation = Vector3.Zero;
                        
                    }
                    
                    middleMouseCounter = 0;
                }
            }
                }

            #endregion





            #region InputStuffThatNeedsDelta
            // Intersects the pick ray with the plane y = 0. The normal is (0,-1,0) with D 0, so t
            // = -(n·origin)/(n·direction) = -(origin.Y / direction.Y).
            Plane p = new Plane(new Vector3(0, -1f, 0), 0);
            double denominator = Vector3.Dot(p.Normal, pickRayC.Direction);
            double numerator = Vector3.Dot(p.Normal, pickRayC.Position) + p.D;
            // A ray starting at height 400000 with direction Y of -0.8 gives t = 500000, and the
            // point reached has Y = 400000 - 0.8 × 500000 = 0.
            double t2 = -(numerator / denominator);

            // pickedPosition is the ground point under the cursor. It becomes cursor3D and is the
            // target of superweapon fire and of drawn formation nodes.
            Vector3 pickedPosition = game.nearPointC + rayDirectionC * (float)t2;
            cursorPositionTemp = pickedPosition;

                Random seed = new Random(game.RandomSeed());


            // cursor3D is assigned here, after earlier parts of this call have read it; those
            // earlier reads see last frame's point.
            game.cursor3D.position = cursorPositionTemp;

            // The same unprojection and plane intersection is repeated for the four screen
            // corners, placing the corner markers where the view meets y = 0. Screen Y grows
            // downward, so the buffer height is the bottom row and (0, height) is the bottom-left
            // corner.
            Vector3 projectModeVector = new Vector3(0, game.graphics.PreferredBackBufferHeight, 0);
            Vector3 projectModeVector2 = new Vector3(0, game.graphics.PreferredBackBufferHeight, 1000);
            Vector3 projectPosition = game.GraphicsDevice.Viewport.Unproject(projectModeVector,
                game.projectionMatrix, game.viewMatrix, translationC);
            Vector3 projectPosition2 = game.GraphicsDevice.Viewport.Unproject(projectModeVector2,
                    game.projectionMatrix, game.viewMatrix, translationC);

                Vector3 rayDirectionC2 = projectPosition2 - projectPosition;
                rayDirectionC2.Normalize();

                Ray pickRayC2 = new Ray(projectPosition, rayDirectionC2);

                double tDenominator = Vector3.Dot(p.Normal, pickRayC2.Direction);
                double tNumerator = Vector3.Dot(p.Normal, pickRayC2.Position) + p.D;
                double tempT = -(tNumerator / tDenominator);

                // tempScore is the ground point reached by the current corner ray.
                Vector3 tempScore = projectPosition + (pickRayC2.Direction * (float)tempT);

            game.markerBottomLeft.position = tempScore;

            // Bottom-right corner: screen point (width, height).
            projectModeVector = new Vector3(game.graphics.PreferredBackBufferWidth, game.graphics.PreferredBackBufferHeight, 0);
            projectModeVector2 = new Vector3(game.graphics.PreferredBackBufferWidth, game.graphics.PreferredBackBufferHeight, 1000);
            projectPosition = game.GraphicsDevice.Viewport.Unproject(projectModeVector,
                game.projectionMatrix, game.viewMatrix, translationC);
            projectPosition2 = game.GraphicsDevice.Viewport.Unproject(projectModeVector2,
                    game.projectionMatrix, game.viewMatrix, translationC);

                rayDirectionC2 = projectPosition2 - projectPosition;
                rayDirectionC2.Normalize();

                pickRayC2 = new Ray(projectPosition, rayDirectionC2);

                 tDenominator = Vector3.Dot(p.Normal, pickRayC2.Direction);
                 tNumerator = Vector3.Dot(p.Normal, pickRayC2.Position) + p.D;
                 tempT = -(tNumerator / tDenominator);

                tempScore = projectPosition + (pickRayC2.Direction * (float)tempT);

            game.markerBottomRight.position = tempScore;

            // Top-left corner: screen point (0, 0).
            projectModeVector = new Vector3(0, 0, 0);
            projectModeVector2 = new Vector3(0, 0, 1000);
            projectPosition = game.GraphicsDevice.Viewport.Unproject(projectModeVector,
                game.projectionMatrix, game.viewMatrix, translationC);
            projectPosition2 = game.GraphicsDevice.Viewport.Unproject(projectModeVector2,
                    game.projectionMatrix, game.viewMatrix, translationC);

                rayDirectionC2 = projectPosition2 - projectPosition;
                rayDirectionC2.Normalize();

                pickRayC2 = new Ray(projectPosition, rayDirectionC2);

                 tDenominator = Vector3.Dot(p.Normal, pickRayC2.Direction);
                 tNumerator = Vector3.Dot(p.Normal, pickRayC2.Position) + p.D;
                 tempT = -(tNumerator / tDenominator);

                tempScore = projectPosition + (pickRayC2.Direction * (float)tempT);

            game.markerTopLeft.position = tempScore;

                // Top-right corner: screen point (width, 0).
                projectModeVector = new Vector3(game.graphics.PreferredBackBufferWidth, 0, 0);
                projectModeVector2 = new Vector3(game.graphics.PreferredBackBufferWidth, 0, 1000);
                projectPosition = game.GraphicsDevice.Viewport.Unproject(projectModeVector,
                    game.projectionMatrix, game.viewMatrix, translationC);
                projectPosition2 = game.GraphicsDevice.Viewport.Unproject(projectModeVector2,
                        game.projectionMatrix, game.viewMatrix, translationC);

                rayDirectionC2 = projectPosition2 - projectPosition;
                rayDirectionC2.Normalize();

                pickRayC2 = new Ray(projectPosition, rayDirectionC2);

                 tDenominator = Vector3.Dot(p.Normal, pickRayC2.Direction);
                 tNumerator = Vector3.Dot(p.Normal, pickRayC2.Position) + p.D;
                 tempT = -(tNumerator / tDenominator);

                tempScore = projectPosition + (pickRayC2.Direction * (float)tempT);

            game.markerTopRight.position = tempScore;



            #region minimap
            // Holding the left button over the minimap moves the camera, but only if the press
            // started over the interface.
            if (game.mouseOverMiniMap == true && game.allowInput == true && game.gameMiniMap != null)
            {
                if (Mouse.GetState().LeftButton == ButtonState.Pressed &&
                    mouseLeftPrimedOverInterface == true)
                {
                    

                    // Converts the cursor to a 0 to 1 fraction across the minimap, then to world X
                    // and Z with both axes mirrored: fraction 0 maps to plus half the system size
                    // and 1 to minus half. With systemWidth 200000, a fraction of 0.25 gives
                    // -50000 + 100000 = 50000.
                    float tempX = (Mouse.GetState().X - game.gameMiniMap.pixelOffset.X)/ game.gameMiniMap.pixelDimensions.X;
                    float tempY = (Mouse.GetState().Y - game.gameMiniMap.pixelOffset.Y) / game.gameMiniMap.pixelDimensions.Y;
                    tempX *= -game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemWidth;
                    tempX += game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemWidth / 2;

                    tempY *= -game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemLength;
                    tempY += game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemLength / 2;
                    // The camera then looks at that point on the y = 0 plane.
                    game.lookAtPoint = new Vector3(tempX, 0, tempY);
                }
            }
            #endregion

            #region Mouse2Dinputs
            // While the cursor is over the interface with the left button up and not held last
            // frame, the box anchor follows the cursor and the box size is zero.
            if (game.mouseOverInterface == true)
            {
                if (Mouse.GetState().LeftButton != ButtonState.Pressed && game.leftMouseDown == false)
                {
                    game.boxSelectPosition.X = Mouse.GetState().X;
                    game.boxSelectPosition.Y = Mouse.GetState().Y;
                    game.boxSelectSize = new Vector2(0.0f, 0.0f);
                }
            }
                // Box dragging is tracked only on the "Game" interface with input allowed.
                if (game.allowInput == true && game.mainInterface.name == "Game")
                {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                {
                    // The first frame of a press sets the anchor and mouseDown. Later frames
                    // measure the size from the anchor, which can be negative in either axis.
                    if (game.mouseDown == false)
                    {
                        game.boxSelectPosition.X = Mouse.GetState().X;
                        game.boxSelectPosition.Y = Mouse.GetState().Y;
                        game.boxSelectSize = new Vector2(0.0f, 0.0f);
                        game.mouseDown = true;
                    }
                    else
                    {
                        game.boxSelectSize.X = Mouse.GetState().X - game.boxSelectPosition.X;
                        game.boxSelectSize.Y = Mouse.GetState().Y - game.boxSelectPosition.Y;
                    }

                    // When the two size components have opposite signs, X is shifted by size.X and
                    // the width set to -size.X. Anchor (100,100) and cursor (60,150) give size
                    // (-40,50) and rectangle X 60, Y 100, width 40, height 50. Negative widths or
                    // heights left over are resolved later by bounds taken from Center.
                    if (game.boxSelectSize.X * game.boxSelectSize.Y < 0)
                    {
                        game.boxSelectRectangle.X = (int)game.boxSelectPosition.X + (int)game.boxSelectSize.X;
                        game.boxSelectRectangle.Y = (int)game.boxSelectPosition.Y;
                        game.boxSelectRectangle.Width = -1 * (int)game.boxSelectSize.X;
                        game.boxSelectRectangle.Height = (int)game.boxSelectSize.Y;
                    }
                    else
                    {
                        // When both components have the same sign the anchor is used directly, so
                        // a drag up and to the left yields a negative width and height.
                        game.boxSelectRectangle.X = (int)game.boxSelectPosition.X;
                        game.boxSelectRectangle.Y = (int)game.boxSelectPosition.Y;
                        game.boxSelectRectangle.Width = (int)game.boxSelectSize.X;
                        game.boxSelectRectangle.Height = (int)game.boxSelectSize.Y;
                    }
                }

            }
            #endregion
                // countTemp1 is the player's pooled formation node count. Pending nodes keep the
                // world-click handling below active even over the interface.
                int countTemp1 = 0;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player")
                    {
                        countTemp1 = game.level1.players[i].formationNodesPool.Count;
                    }
                }
            // World clicks are processed when the cursor is off the main interface or off its
            // right part, when it is over the minimap, or while formation nodes are pooled.
            if (game.mouseOverInterface == false || game.mouseOverInterfaceRight == false || 
                (game.mouseOverMiniMap == true && game.gameMiniMap != null) || countTemp1 > 0)
            {
                if (game.allowInput == true)
                {
                    // pickGameObject is called here with mode 2, and its result is not used.
                    pickGameObject(game, pickRayC, 2);
                    // Over the minimap, cursorPositionTemp's X and Z are replaced with the mapped
                    // world point, so move and ability orders below go to the spot under the
                    // minimap cursor rather than to the ground under it.
                    if (game.mouseOverMiniMap == true && game.allowInput == true && game.gameMiniMap != null)
                    {
                        float tempX = (Mouse.GetState().X - game.gameMiniMap.pixelOffset.X) / game.gameMiniMap.pixelDimensions.X;
                        float tempY = (Mouse.GetState().Y - game.gameMiniMap.pixelOffset.Y) / game.gameMiniMap.pixelDimensions.Y;
                        tempX *= -game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemWidth;
                        tempX += game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemWidth / 2;

                        tempY *= -game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemLength;
                        tempY += game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemLength / 2;
                        cursorPositionTemp.X = tempX;
                        cursorPositionTemp.Z = tempY;
                    }

                    #region ClickActions

                    // justPlacedAbilityTimer counts down in seconds; while it is above 0, a left
                    // press in left-click placement mode keeps the selection.
                    if (justPlacedAbilityTimer > 0)
                    {
                        justPlacedAbilityTimer -= (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    }

                    // With abilities placed by left click, a right press off the minimap cancels
                    // ability use. Armed units of ground-target types leave the selection, while
                    // other armed units are disarmed and exempted from this frame's move orders.
                    if (game.gameSettings.placeAbilities == "Left Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed && game.mouseOverMiniMap == false)
                        {
                            // Walks the selection backwards because entries may be removed.
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    UnitTypeInfo tempUnit = game.LookupUnitTypeInfo(game.ActiveObjects[tempInt].typeOfObject);
                                    if (tempUnit.usesGroundTarget == true)
                                    {
                                        if (game.ActiveObjects[tempInt].groundTargetActivated == true)
                                        {
                                            game.selectedObjects.RemoveAt(i);
                                        }
                                    }
                                    else
                                    {
                                        if (game.ActiveObjects[tempInt].groundTargetActivated == true)
                                        {
                                            game.ActiveObjects[tempInt].groundTargetActivated = false;
                                            this.exemptFromMoveOrderAdd.Add(game.ActiveObjects[tempInt].id);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The same cancel for right-click placement, where the left button cancels.
                    if (game.gameSettings.placeAbilities == "Right Click")
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed && game.mouseOverMiniMap == false)
                        {
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    UnitTypeInfo tempUnit = game.LookupUnitTypeInfo(game.ActiveObjects[tempInt].typeOfObject);
                                    if (tempUnit.usesGroundTarget == true)
                                    {
                                        if (game.ActiveObjects[tempInt].groundTargetActivated == true)
                                        {
                                            game.selectedObjects.RemoveAt(i);
                                        }
                                    }
                                    else
                                    {
                                        if (game.ActiveObjects[tempInt].groundTargetActivated == true)
                                        {
                                            game.ActiveObjects[tempInt].groundTargetActivated = false;
                                            this.exemptFromMoveOrderAdd.Add(game.ActiveObjects[tempInt].id);
                                        }
                                    }
                                }
                            }
                        }
                        }
                        // An empty selection ends both targeting modes.
                        if(game.selectedObjects.Count == 0)
                        {
                            targetingAbilityActive = false;
                            groundTargetingAbilityActive = false;
                        }
                    
                   
                    // Releasing the right button in left-click placement mode ends both targeting
                    // modes.
                    if (Mouse.GetState().RightButton == ButtonState.Released && game.rightMouseDown == true &&
                        game.gameSettings.placeAbilities == "Left Click")
                    {
                        targetingAbilityActive = false;
                        groundTargetingAbilityActive = false;
                    }

                    // In right-click mode a left release does the same, unless QueueMove is held
                    // so that further targets can be queued.
                    if (Mouse.GetState().LeftButton == ButtonState.Released && game.leftMouseDown == true &&
                        game.gameSettings.placeAbilities == "Right Click" &&
                        !(game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true))
                    {
                        targetingAbilityActive = false;
                        groundTargetingAbilityActive = false;
                    }

                    // The rest of this block runs on release of the placement button: right in
                    // right-click mode, left in left-click mode.
                    if ((Mouse.GetState().RightButton == ButtonState.Released && game.rightMouseDown == true &&
                        game.gameSettings.placeAbilities == "Right Click") ||
                        (Mouse.GetState().LeftButton == ButtonState.Released && game.leftMouseDown == true &&
                        game.gameSettings.placeAbilities == "Left Click"))
                    {
                    

                    // Targeted abilities: one selected unit is chosen to use the ability on the
                    // object under the cursor, and only that unit gets the order.
                    if (targetingAbilityActive == true)
                    {
                        // The target is picked with mode 1, and -1 means no object.
                        int tempTargetInt = pickGameObject(game, pickRayC, 1);
                        int tempIndex = -1;
                        float tempDistance = -1;
                        float tempEnergy = 0;
                        float tempRange = 0;
                        float tempCost = 0;
                        for (int i = 0; i < game.selectedObjects.Count; i++)
                        {
                            int tempSelectedInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                            if (tempSelectedInt != -1)
                            {
                                // A unit that lacks the ability keeps maxRange and cost 0 here,
                                // but checkAbilityTrue excludes it below.
                                float tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange;
                                float tempCheckCost = 0;
                                bool checkAbilityTrue = false;
                                if (game.ActiveObjects[tempSelectedInt].CheckAbility(targetingAbilityType))
                                {
                                    checkAbilityTrue = true;
                                    // The default ability range is 1.5 × maxRange minus the model
                                    // radius, and the default cost is 50; maxRange 1000 and radius
                                    // 100 give 1400.
                                    tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * 1.5f - game.ActiveObjects[tempSelectedInt].modelRadius;
                                    tempCheckCost = 50;
                                    // A buff whose type equals the ability overrides cost and
                                    // range. The range becomes either maxRange times its
                                    // multiplier or its own fixed range, minus the model radius,
                                    // and if several buffs match, the last one wins.
                                    for (int j = 0; j < game.ActiveObjects[tempSelectedInt].buffs.Count; j++)
                                    {
                                        if (game.ActiveObjects[tempSelectedInt].buffs[j].type == targetingAbilityType)
                                        {
                                            tempCheckCost = game.ActiveObjects[tempSelectedInt].buffs[j].abilityEnergyCost;
                                            if (game.ActiveObjects[tempSelectedInt].buffs[j].useUnitMaxRange == true)
                                            {
                                                tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * game.ActiveObjects[tempSelectedInt].buffs[j].
                                                    abilityMaxRangeMultiplier - game.ActiveObjects[tempSelectedInt].modelRadius;
                                            }
                                            else
                                            {
                                                tempCheckRange = game.ActiveObjects[tempSelectedInt].buffs[j].abilityRange -
                                                    game.ActiveObjects[tempSelectedInt].modelRadius;
                                            }
                                        }

                                    }
                                }

                                if (checkAbilityTrue == true)
                                {

                                    // A unit qualifies only if the picked target resolves to an
                                    // object.
                                    int tempTargetIndex = game.FindObjectWithIndex(tempTargetInt);
                                    if (tempTargetIndex != -1)
                                    {
                                        string checkTargetType = game.ActiveObjects[tempSelectedInt].CheckAbilityTargetType(targetingAbilityType);
                                        bool typeOK = true;
                                        // Target type "enemies" rejects allied targets, and
                                        // "allies" rejects enemy targets; any other type, or any
                                        // other relationship, is accepted.
                                        if (checkTargetType == "enemies" &&
                                            game.level1.getPlayersRelationship(
                                            game.ActiveObjects[tempSelectedInt].owner,
                                            game.ActiveObjects[tempTargetIndex].owner) == "allies")
                                        {
                                            typeOK = false;
                                        }
                                        if (checkTargetType == "allies" &&
                                            game.level1.getPlayersRelationship(
                                            game.ActiveObjects[tempSelectedInt].owner,
                                            game.ActiveObjects[tempTargetIndex].owner) == "enemies")
                                        {
                                            typeOK = false;
                                        }
                                        if (typeOK)
                                        {
                                            float distance = Vector3.Distance(game.ActiveObjects[tempSelectedInt].position,
                                                game.ActiveObjects[tempTargetIndex].position);
                                            // First pass: only units within range whose current
                                            // energy covers the cost are considered.
                                            if (distance < tempCheckRange && game.ActiveObjects[tempSelectedInt].currentEnergy >= tempCheckCost)
                                            {
                                                // While queueing, the energy already committed to
                                                // queued ability orders is subtracted, giving the
                                                // energy left after the queue.
                                                float queueMovePredictEnergyCost = 0;
                                                if (queueMoveActive == true || queueMoveButtonDown == true)
                                                {
                                                    for (int j = 0; j < game.ActiveObjects[tempSelectedInt].moveOrders.Count; j++)
                                                    {
                                                        if (game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityActive == true)
                                                        {
                                                            queueMovePredictEnergyCost += game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityEnergy;
                                                        }
                                                    }
                                                }
                                                // The unit with the most energy left wins, and ties
                                                // go to the closer one. A has 100 left at distance
                                                // 500; B has 150 with 60 queued, so 90 left, at
                                                // distance 200; A is chosen.
                                                if (tempIndex == -1)
                                                {
                                                    tempIndex = game.selectedObjects[i];
                                                    tempDistance = distance;
                                                    tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                    tempRange = tempCheckRange;
                                                    tempCost = tempCheckCost;
                                                }
                                                else
                                                {
                                                    if (game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost > tempEnergy)
                                                    {
                                                        tempIndex = game.selectedObjects[i];
                                                        tempDistance = distance;
                                                        tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                        tempRange = tempCheckRange;
                                                        tempCost = tempCheckCost;
                                                    }
                                                    else if (distance < tempDistance &&
                                                        game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost == tempEnergy)
                                                    {
                                                        tempIndex = game.selectedObjects[i];
                                                        tempDistance = distance;
                                                        tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                        tempRange = tempCheckRange;
                                                        tempCost = tempCheckCost;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // If no unit qualified, a second pass ignores range and the energy gate
                        // and chooses among all units with the ability and an acceptable target.
                        if (tempIndex == -1)//if none are within range that can make the ability work anyway
                        {
                            tempIndex = -1;
                            tempDistance = -1;
                            tempEnergy = 0;
                            for (int i = 0; i < game.selectedObjects.Count; i++)
                            {
                                int tempSelectedInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempSelectedInt != -1)
                                {
                                    float tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange;
                                    float tempCheckCost = 0;
                                    bool checkAbilityTrue = false;
                                    if (game.ActiveObjects[tempSelectedInt].CheckAbility(targetingAbilityType))
                                    {
                                        checkAbilityTrue = true;
                                        tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * 1.5f - game.ActiveObjects[tempSelectedInt].modelRadius;
                                        tempCheckCost = 50;
                                        for (int j = 0; j < game.ActiveObjects[tempSelectedInt].buffs.Count; j++)
                                        {
                                            if (game.ActiveObjects[tempSelectedInt].buffs[j].type == targetingAbilityType)
                                            {
                                                tempCheckCost = game.ActiveObjects[tempSelectedInt].buffs[j].abilityEnergyCost;
                                                if (game.ActiveObjects[tempSelectedInt].buffs[j].useUnitMaxRange == true)
                                                {
                                                    tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * game.ActiveObjects[tempSelectedInt].buffs[j].
                                                        abilityMaxRangeMultiplier - game.ActiveObjects[tempSelectedInt].modelRadius;
                                                }
                                                else
                                                {
                                                    tempCheckRange = game.ActiveObjects[tempSelectedInt].buffs[j].abilityRange -
                                                        game.ActiveObjects[tempSelectedInt].modelRadius;
                                                }
                                            }

                                        }
                                    }

                                    if (checkAbilityTrue == true)
                                    {
                                        

                                        int tempTargetIndex = game.FindObjectWithIndex(tempTargetInt);
                                        if (tempTargetIndex != -1)
                                        {
                                            string checkTargetType = game.ActiveObjects[tempSelectedInt].CheckAbilityTargetType(targetingAbilityType);
                                            bool typeOK = true;
                                            if (checkTargetType == "enemies" &&
                                                game.level1.getPlayersRelationship(
                                                game.ActiveObjects[tempSelectedInt].owner,
                                                game.ActiveObjects[tempTargetIndex].owner) == "allies")
                                            {
                                                typeOK = false;
                                            }
                                            if (checkTargetType == "allies" &&
                                                game.level1.getPlayersRelationship(
                                                game.ActiveObjects[tempSelectedInt].owner,
                                                game.ActiveObjects[tempTargetIndex].owner) == "enemies")
                                            {
                                                typeOK = false;
                                            }
                                            if (typeOK == true)
                                            {
                                                float queueMovePredictEnergyCost = 0;
                                                if (queueMoveActive == true || queueMoveButtonDown == true)
                                                {
                                                    for (int j = 0; j < game.ActiveObjects[tempSelectedInt].moveOrders.Count; j++)
                                                    {
                                                        if (game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityActive == true)
                                                        {
                                                            queueMovePredictEnergyCost += game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityEnergy;
                                                        }
                                                    }
                                                }
                                                // Distance is measured from the unit to the target
                                                // object, just as in the first pass.
                                                float distance = Vector3.Distance(game.ActiveObjects[tempSelectedInt].position,
                                                    game.ActiveObjects[tempTargetIndex].position);
                                                if (tempIndex == -1)
                                                {
                                                    tempIndex = game.selectedObjects[i];
                                                    tempDistance = distance;
                                                    tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                    tempRange = tempCheckRange;
                                                    tempCost = tempCheckCost;
                                                }
                                                else
                                                {
                                                    // A closer unit replaces the current choice if its
                                                    // remaining energy covers its cost, or if the
                                                    // current choice's energy is below that cost. A
                                                    // farther unit replaces it only when the current
                                                    // choice is below this unit's cost and this unit is
                                                    // not. Example: current 50 energy at distance 300,
                                                    // cost 100; a unit with 120 energy at distance 800
                                                    // takes over.
                                                    if (distance < tempDistance)
                                                    {
                                                        if ((game.ActiveObjects[tempSelectedInt].currentEnergy - 
                                                            queueMovePredictEnergyCost >= tempCheckCost) || tempEnergy < tempCheckCost)
                                                        {
                                                            tempIndex = game.selectedObjects[i];
                                                            tempDistance = distance;
                                                            tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                            tempRange = tempCheckRange;
                                                            tempCost = tempCheckCost;
                                                        }
                                                    }
                                                    else if (tempEnergy < tempCheckCost &&
                                                        game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost >= tempCheckCost)
                                                    {
                                                        tempIndex = game.selectedObjects[i];
                                                        tempDistance = distance;
                                                        tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                        tempRange = tempCheckRange;
                                                        tempCost = tempCheckCost;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The chosen id is resolved again and rechecked for the ability before the
                        // order is built.
                        bool doAction = false;
                        if (tempIndex != -1)
                        {
                            int tempFinalIndex = game.FindObjectWithIndex(tempIndex);
                            if (tempFinalIndex != -1)
                            {
                                bool checkAbilityTrue = false;
                                if (game.ActiveObjects[tempFinalIndex].CheckAbility(targetingAbilityType))
                                {
                                    checkAbilityTrue = true;
                                }
                                if (checkAbilityTrue == true)
                                {
                                    if (!doAction)
                                    {//if passed checks
                                        bool shift = false;
                                        if (shift == false)
                                        {
                                            // Without queueing, the unit's orders, formation check
                                            // orders and rotation order are cleared first.
                                            if (queueMoveActive == false && queueMoveButtonDown == false)
                                            {
                                                game.ActiveObjects[tempFinalIndex].moveOrders.Clear();
                                                game.ActiveObjects[tempFinalIndex].formationCheckMoveOrders.Clear();
                                                game.ActiveObjects[tempFinalIndex].rotationOrderActive = false;
                                            }

                                            // A unit placing a building gets no order.
                                            if (!game.ActiveObjects[tempFinalIndex].placingBuilding)
                                            {
                                                // A rally marker is dropped at the destination in
                                                // the visible system.
                                                RallyMarker newRally = new RallyMarker();
                                                newRally.Initialize(game, game.Content,
                                                    game.GraphicsDevice, cursorPositionTemp, Vector3.Zero);
                                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].markers.Add(newRally);
                                                //declare test order
                                                MoveOrder testOrder = new MoveOrder();
                                                //set destination
                                                testOrder.destination = cursorPositionTemp;

                                                // The order goes to cursorPositionTemp and carries
                                                // the target id when the target resolves.
                                                if (tempTargetInt != -1)
                                                {
                                                    if (game.FindObjectWithIndex(tempTargetInt) != -1)
                                                    {
                                                        testOrder.hasTarget = true;
                                                        testOrder.targetID = tempTargetInt;
                                                    }
                                                }

                                                if (attackMoveActive == true || attackMoveButtonDown == true)
                                                {
                                                    testOrder.isAttackMove = true;
                                                }

                                                // The ability type, the chosen range and the cost
                                                // are stored on the order; the energy prediction
                                                // above sums these costs from queued orders.
                                                testOrder.targetingMoveAbilityActive = true;
                                                testOrder.targetingMoveAbilityType = targetingAbilityType;
                                                testOrder.targetingMoveAbilityRange = tempRange;
                                                testOrder.targetingMoveAbilityEnergy = tempCost;

                                                // An exempt unit receives nothing. Otherwise the
                                                // order is appended, after any remaining orders when
                                                // queueing.
                                                bool exempt = false;
                                                for (int k = 0; k < this.exemptFromMoveOrderAdd.Count; k++)
                                                {
                                                    if (game.ActiveObjects[tempFinalIndex].id == this.exemptFromMoveOrderAdd[k])
                                                    {
                                                        exempt = true;
                                                    }
                                                }
                                                if (exempt == false)
                                                {
                                                    if (game.ActiveObjects[tempFinalIndex].moveOrders.Count > 0)
                                                    {
                                                        game.ActiveObjects[tempFinalIndex].moveOrders.Add(testOrder);
                                                    }
                                                    else
                                                    {
                                                        game.ActiveObjects[tempFinalIndex].moveOrders.Add(testOrder);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Ground-targeted abilities use the same two-pass choice, but distance is
                    // measured from each unit to the ground point under the cursor instead of to a
                    // target object.
                    if (groundTargetingAbilityActive == true)
                    {
                        int tempIndex = -1;
                        float tempDistance = -1;
                        float tempEnergy = 0;
                        float tempRange = 0;
                        float tempCost = 0;
                        for (int i = 0; i < game.selectedObjects.Count; i++)
                        {
                            int tempSelectedInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                            if (tempSelectedInt != -1)
                            {
                                float tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange;
                                float tempCheckCost = 0;
                                bool checkAbilityTrue = false;
                                if (game.ActiveObjects[tempSelectedInt].CheckAbility(groundTargetingAbilityType))
                                {
                                    checkAbilityTrue = true;
                                    tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * 1.5f - game.ActiveObjects[tempSelectedInt].modelRadius;
                                    tempCheckCost = 50;
                                    for (int j = 0; j < game.ActiveObjects[tempSelectedInt].buffs.Count; j++)
                                    {
                                        if (game.ActiveObjects[tempSelectedInt].buffs[j].type == groundTargetingAbilityType)
                                        {
                                            tempCheckCost = game.ActiveObjects[tempSelectedInt].buffs[j].abilityEnergyCost;
                                            if (game.ActiveObjects[tempSelectedInt].buffs[j].useUnitMaxRange == true)
                                            {
                                                tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * game.ActiveObjects[tempSelectedInt].buffs[j].
                                                    abilityMaxRangeMultiplier - game.ActiveObjects[tempSelectedInt].modelRadius;
                                            }
                                            else
                                            {
                                                tempCheckRange = game.ActiveObjects[tempSelectedInt].buffs[j].abilityRange -
                                                    game.ActiveObjects[tempSelectedInt].modelRadius;
                                            }
                                        }

                                    }
                                }

                                if (checkAbilityTrue == true)
                                {
                                        // cursor3D was assigned earlier in this call, so this is
                                        // the current ground point.
                                        float distance = Vector3.Distance(game.ActiveObjects[tempSelectedInt].position,
                                            game.cursor3D.position);
                                        if (distance < tempCheckRange && game.ActiveObjects[tempSelectedInt].currentEnergy >= tempCheckCost)
                                        {
                                            float queueMovePredictEnergyCost = 0;
                                            if (queueMoveActive == true || queueMoveButtonDown == true)
                                            {
                                                for (int j = 0; j < game.ActiveObjects[tempSelectedInt].moveOrders.Count; j++)
                                                {
                                                    if (game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityActive == true)
                                                    {
                                                        queueMovePredictEnergyCost += game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityEnergy;
                                                    }
                                                }
                                            }
                                            if (tempIndex == -1)
                                            {
                                                tempIndex = game.selectedObjects[i];
                                                tempDistance = distance;
                                                tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                tempRange = tempCheckRange;
                                                tempCost = tempCheckCost;
                                            }
                                            else
                                            {
                                                if (game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost > tempEnergy)
                                                {
                                                    tempIndex = game.selectedObjects[i];
                                                    tempDistance = distance;
                                                    tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                    tempRange = tempCheckRange;
                                                    tempCost = tempCheckCost;
                                                }
                                                else if (distance < tempDistance &&
                                                    game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost == tempEnergy)
                                                {
                                                    tempIndex = game.selectedObjects[i];
                                                    tempDistance = distance;
                                                    tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                    tempRange = tempCheckRange;
                                                    tempCost = tempCheckCost;
                                                }
                                            }
                                        }
                                }
                            }
                        }
                        // The fallback pass ignores range and energy and uses the same
                        // closer-and-affordable rule as for targeted abilities.
                        if (tempIndex == -1)//if none are within range that can make the ability work anyway
                        {
                            tempIndex = -1;
                            tempDistance = -1;
                            tempEnergy = 0;
                            for (int i = 0; i < game.selectedObjects.Count; i++)
                            {
                                int tempSelectedInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempSelectedInt != -1)
                                {
                                    float tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange;
                                    float tempCheckCost = 0;
                                    bool checkAbilityTrue = false;
                                    if (game.ActiveObjects[tempSelectedInt].CheckAbility(groundTargetingAbilityType))
                                    {
                                        checkAbilityTrue = true;
                                        tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * 1.5f - game.ActiveObjects[tempSelectedInt].modelRadius;
                                        tempCheckCost = 50;
                                        for (int j = 0; j < game.ActiveObjects[tempSelectedInt].buffs.Count; j++)
                                        {
                                            if (game.ActiveObjects[tempSelectedInt].buffs[j].type == groundTargetingAbilityType)
                                            {
                                                tempCheckCost = game.ActiveObjects[tempSelectedInt].buffs[j].abilityEnergyCost;
                                                if (game.ActiveObjects[tempSelectedInt].buffs[j].useUnitMaxRange == true)
                                                {
                                                    tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * game.ActiveObjects[tempSelectedInt].buffs[j].
                                                        abilityMaxRangeMultiplier - game.ActiveObjects[tempSelectedInt].modelRadius;
                                                }
                                                else
                                                {
                                                    tempCheckRange = game.ActiveObjects[tempSelectedInt].buffs[j].abilityRange -
                                                        game.ActiveObjects[tempSelectedInt].modelRadius;
                                                }
                                            }

                                        }
                                    }

                                    if (checkAbilityTrue == true)
                                    {
                                        
                                            float queueMovePredictEnergyCost = 0;
                                            if (queueMoveActive == true || queueMoveButtonDown == true)
                                            {
                                                for (int j = 0; j < game.ActiveObjects[tempSelectedInt].moveOrders.Count; j++)
                                                {
                                                    if (game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityActive == true)
                                                    {
                                                        queueMovePredictEnergyCost += game.ActiveObjects[tempSelectedInt].moveOrders[j].targetingMoveAbilityEnergy;
                                                    }
                                                }
                                            }
                                            // No relationship check applies here, since there is
                                            // no target object.
                                            float distance = Vector3.Distance(game.ActiveObjects[tempSelectedInt].position,
                                                game.cursor3D.position);
                                            if (tempIndex == -1)
                                            {
                                                tempIndex = game.selectedObjects[i];
                                                tempDistance = distance;
                                                tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                tempRange = tempCheckRange;
                                                tempCost = tempCheckCost;
                                            }
                                            else
                                            {
                                                if (distance < tempDistance)
                                                {
                                                    if ((game.ActiveObjects[tempSelectedInt].currentEnergy - 
                                                        queueMovePredictEnergyCost >= tempCheckCost) || tempEnergy < tempCheckCost)
                                                    {
                                                        tempIndex = game.selectedObjects[i];
                                                        tempDistance = distance;
                                                        tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                        tempRange = tempCheckRange;
                                                        tempCost = tempCheckCost;
                                                    }
                                                }
                                                else if (tempEnergy < tempCheckCost && 
                                                    game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost >= tempCheckCost)
                                                {
                                                    tempIndex = game.selectedObjects[i];
                                                    tempDistance = distance;
                                                    tempEnergy = game.ActiveObjects[tempSelectedInt].currentEnergy - queueMovePredictEnergyCost;
                                                    tempRange = tempCheckRange;
                                                    tempCost = tempCheckCost;
                                                }
                                            }
                                    }
                                }
                            }
                        }
                        // Order building mirrors the targeted case, except that the order never
                        // has a target.
                        bool doAction = false;
                        if (tempIndex != -1)
                        {
                            int tempFinalIndex = game.FindObjectWithIndex(tempIndex);
                            if (tempFinalIndex != -1)
                            {
                                bool checkAbilityTrue = false;
                                if (game.ActiveObjects[tempFinalIndex].CheckAbility(groundTargetingAbilityType))
                                {
                                    checkAbilityTrue = true;
                                }
                                if (checkAbilityTrue == true)
                                {
                                    if (!doAction)
                                    {//if passed checks
                                        bool shift = false;
                                        if (shift == false)
                                        {
                                            if (queueMoveActive == false && queueMoveButtonDown == false)
                                            {
                                                game.ActiveObjects[tempFinalIndex].moveOrders.Clear();
                                                game.ActiveObjects[tempFinalIndex].formationCheckMoveOrders.Clear();
                                                game.ActiveObjects[tempFinalIndex].rotationOrderActive = false;
                                            }

                                            if (!game.ActiveObjects[tempFinalIndex].placingBuilding)
                                            {
                                                RallyMarker newRally = new RallyMarker();
                                                newRally.Initialize(game, game.Content,
                                                    game.GraphicsDevice, cursorPositionTemp, Vector3.Zero);
                                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].markers.Add(newRally);
                                                //declare test order
                                                MoveOrder testOrder = new MoveOrder();
                                                //set destination
                                                testOrder.destination = cursorPositionTemp;
                                                // hasTarget is false: the destination point itself
                                                // is what the ability aims at.
                                                testOrder.hasTarget = false;
                                                if (attackMoveActive == true || attackMoveButtonDown == true)
                                                {
                                                    testOrder.isAttackMove = true;
                                                }

                                                testOrder.targetingMoveAbilityActive = true;
                                                testOrder.targetingMoveAbilityType = groundTargetingAbilityType;
                                                testOrder.targetingMoveAbilityRange = tempRange;
                                                testOrder.targetingMoveAbilityEnergy = tempCost;

                                                bool exempt = false;
                                                for (int k = 0; k < this.exemptFromMoveOrderAdd.Count; k++)
                                                {
                                                    if (game.ActiveObjects[tempFinalIndex].id == this.exemptFromMoveOrderAdd[k])
                                                    {
                                                        exempt = true;
                                                    }
                                                }
                                                if (exempt == false)
                                                {
                                                    if (game.ActiveObjects[tempFinalIndex].moveOrders.Count > 0)
                                                    {
                                                        game.ActiveObjects[tempFinalIndex].moveOrders.Add(testOrder);
                                                    }
                                                    else
                                                    {
                                                        game.ActiveObjects[tempFinalIndex].moveOrders.Add(testOrder);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                        
                        
                    }//end left click deactivate ability
                    // While the ground-target cursor is shown, its heading is reset to 0. For the
                    // listed cursor types it is then aimed from a selected superweapon's weapon
                    // toward the cursor.
                    if (game.groundTargetVisible == true)
                    {
                        game.groundTargetCursor.directionRadians.Y = 0;
                        if (game.groundTargetCursor.cursorType == "superLaser" || game.groundTargetCursor.cursorType == "superLaser2" ||
                            game.groundTargetCursor.cursorType == "clusterMissileT" || game.groundTargetCursor.cursorType == "FTLMissileT")
                        {
                            for (int i = 0; i < game.selectedObjects.Count; i++)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    
                                    if (game.ActiveObjects[tempInt].typeOfObject == "superLaser")
                                    {
                                        if (game.groundTargetCursor.cursorType == "superLaser" || game.groundTargetCursor.cursorType == "superLaser2")
                                        {
                                            // Setting justPlacedAbilityTimer to 0.5 on every frame
                                            // while aiming keeps it above 0, so in left-click
                                            // placement mode a left press keeps these units
                                            // selected.
                                            justPlacedAbilityTimer = 0.5f;
                                            // The cast requires objects typed "superLaser" to be
                                            // ModuleSuperLaser instances; otherwise it throws.
                                            ModuleSuperLaser temp = (ModuleSuperLaser)game.ActiveObjects[tempInt];
                                            for (int j = 0; j < temp.Weapons.Count; j++)
                                            {
                                                if (temp.Weapons[j].typeOfObject == "superLaserWeapon")
                                                {
                                                    // direction points from the cursor to the weapon;
                                                    // adding π to its heading turns it to face from the
                                                    // weapon toward the cursor.
                                                    Vector3 direction = Vector3.Subtract(temp.Weapons[j].worldPosition,
                                                        game.groundTargetCursor.position);
                                                    direction.Normalize();
                                                    float angle = (float)Math.Atan2(direction.Z, -direction.X) + (float)Math.PI;

                                                    // The loops wrap the heading into the range 0 to 2π;
                                                    // 7.0, for example, becomes about 0.717.
                                                    while (angle >= MathHelper.TwoPi)
                                                    {
                                                        angle -= MathHelper.TwoPi;
                                                    }
                                                    while (angle < 0)
                                                    {
                                                        angle += MathHelper.TwoPi;
                                                    }
                                                    // A quarter turn is subtracted before the heading is
                                                    // stored on the cursor. When several weapons match,
                                                    // the last one's heading remains.
                                                    game.groundTargetCursor.directionRadians.Y = angle - (float)Math.PI / 2;
                                                }
                                            }
                                        }

                                    }
                                    // SSuperMissile does the same for the missile cursor types,
                                    // requiring SModuleSuperMissile instances.
                                    if (game.ActiveObjects[tempInt].typeOfObject == "SSuperMissile")
                                    {
                                        if (game.groundTargetCursor.cursorType == "clusterMissileT" || game.groundTargetCursor.cursorType == "FTLMissileT")
                                        {
                                            justPlacedAbilityTimer = 0.5f;
                                            SModuleSuperMissile temp = (SModuleSuperMissile)game.ActiveObjects[tempInt];
                                            for (int j = 0; j < temp.Weapons.Count; j++)
                                            {
                                                if (temp.Weapons[j].typeOfObject == "superMissileWeapon")
                                                {
                                                    Vector3 direction = Vector3.Subtract(temp.Weapons[j].worldPosition,
                                                        game.groundTargetCursor.position);
                                                    direction.Normalize();
                                                    float angle = (float)Math.Atan2(direction.Z, -direction.X) + (float)Math.PI;

                                                    while (angle >= MathHelper.TwoPi)
                                                    {
                                                        angle -= MathHelper.TwoPi;
                                                    }
                                                    while (angle < 0)
                                                    {
                                                        angle += MathHelper.TwoPi;
                                                    }
                                                    game.groundTargetCursor.directionRadians.Y = angle - (float)Math.PI / 2;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                    // On the press of the placement button, armed superweapons fire at the ground
                    // point, provided no targeted or ground-targeted ability mode is active.
                    if ((Mouse.GetState().RightButton == ButtonState.Pressed && game.rightMouseDown == false &&
                        game.gameSettings.placeAbilities == "Right Click") ||
                        (Mouse.GetState().LeftButton == ButtonState.Pressed && game.leftMouseDown == false &&
                        game.gameSettings.placeAbilities == "Left Click"))
                    {
                        if (game.groundTargetVisible == true && targetingAbilityActive == false && groundTargetingAbilityActive == false)
                        {
                            for (int i = 0; i < game.selectedObjects.Count; i++)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    UnitTypeInfo tempUnit = game.LookupUnitTypeInfo(game.ActiveObjects[tempInt].typeOfObject);
                                    // superLaser fires when its countdown has run out or it is a
                                    // rotating laser, and only for the three listed cursor types.
                                    if (game.ActiveObjects[tempInt].typeOfObject == "superLaser")
                                    {
                                        if (game.groundTargetCursor.cursorType == "superLaser" || 
                                            game.groundTargetCursor.cursorType == "superLaser2" ||
                                            game.groundTargetCursor.cursorType == "superLaserR")
                                        {
                                            justPlacedAbilityTimer = 0.5f;
                                            ModuleSuperLaser temp = (ModuleSuperLaser)game.ActiveObjects[tempInt];
                                            if (game.ActiveObjects[tempInt].superWeaponCountdown <= 0 || temp.rotatingLaser == true)
                                            {
                                                for (int j = 0; j < game.ActiveObjects[tempInt].Weapons.Count; j++)
                                                {
                                                    // Firing sets every weapon firing at pickedPosition,
                                                    // disarms the ground target, flags the object as
                                                    // told to fire, restarts the cursor's timer and
                                                    // marks the cursor as placed.
                                                    game.ActiveObjects[tempInt].Weapons[j].superWeaponFiring = true;
                                                    game.ActiveObjects[tempInt].Weapons[j].groundTargetPosition = pickedPosition;
                                                }
                                                game.ActiveObjects[tempInt].groundTargetActivated = false;
                                                game.ActiveObjects[tempInt].superWeaponToldToFire = true;
                                                game.ActiveObjects[tempInt].groundTargetPosition = pickedPosition;
                                                game.groundTargetCursor.currentTime = 0;
                                                game.groundTargetCursor.hasBeenPlaced = true;
                                            }
                                        }

                                    }
                                    // SSuperMissile follows the superLaser rules with its own
                                    // cursor types.
                                    if (game.ActiveObjects[tempInt].typeOfObject == "SSuperMissile")
                                    {
                                        if (game.groundTargetCursor.cursorType == "clusterMissileT" || 
                                            game.groundTargetCursor.cursorType == "FTLMissileT" ||
                                            game.groundTargetCursor.cursorType == "superLaserR")
                                        {
                                            justPlacedAbilityTimer = 0.5f;
                                            SModuleSuperMissile temp = (SModuleSuperMissile)game.ActiveObjects[tempInt];
                                            if (game.ActiveObjects[tempInt].superWeaponCountdown <= 0 || temp.rotatingLaser == true)
                                            {
                                                for (int j = 0; j < game.ActiveObjects[tempInt].Weapons.Count; j++)
                                                {
                                                    game.ActiveObjects[tempInt].Weapons[j].superWeaponFiring = true;
                                                    game.ActiveObjects[tempInt].Weapons[j].groundTargetPosition = pickedPosition;
                                                }
                                                game.ActiveObjects[tempInt].groundTargetActivated = false;
                                                game.ActiveObjects[tempInt].superWeaponToldToFire = true;
                                                game.ActiveObjects[tempInt].groundTargetPosition = pickedPosition;
                                                game.groundTargetCursor.currentTime = 0;
                                                game.groundTargetCursor.hasBeenPlaced = true;
                                            }
                                        }

                                    }
                                    // microwaveTransmitter fires whenever its countdown has run
                                    // out, whatever the cursor type.
                                    if (game.ActiveObjects[tempInt].typeOfObject == "microwaveTransmitter")
                                    {
                                        if (game.ActiveObjects[tempInt].superWeaponCountdown <= 0)
                                        {
                                            justPlacedAbilityTimer = 0.5f;
                                            for (int j = 0; j < game.ActiveObjects[tempInt].Weapons.Count; j++)
                                            {
                                                game.ActiveObjects[tempInt].Weapons[j].superWeaponFiring = true;
                                                game.ActiveObjects[tempInt].Weapons[j].groundTargetPosition = pickedPosition;
                                            }
                                            game.ActiveObjects[tempInt].groundTargetActivated = false;
                                            game.ActiveObjects[tempInt].superWeaponToldToFire = true;
                                            game.ActiveObjects[tempInt].groundTargetPosition = pickedPosition;
                                            game.groundTargetCursor.currentTime = 0;
                                            game.groundTargetCursor.hasBeenPlaced = true;
                                        }

                                    }
                                    // wormholeGenerator follows the same countdown-only rule.
                                    if (game.ActiveObjects[tempInt].typeOfObject == "wormholeGenerator")
                                    {
                                        if (game.ActiveObjects[tempInt].superWeaponCountdown <= 0)
                                        {
                                            justPlacedAbilityTimer = 0.5f;
                                            for (int j = 0; j < game.ActiveObjects[tempInt].Weapons.Count; j++)
                                            {
                                                game.ActiveObjects[tempInt].Weapons[j].superWeaponFiring = true;
                                                game.ActiveObjects[tempInt].Weapons[j].groundTargetPosition = pickedPosition;
                                            }
                                            game.ActiveObjects[tempInt].groundTargetActivated = false;
                                            game.ActiveObjects[tempInt].superWeaponToldToFire = true;
                                            game.ActiveObjects[tempInt].groundTargetPosition = pickedPosition;
                                            game.groundTargetCursor.currentTime = 0;
                                            game.groundTargetCursor.hasBeenPlaced = true;
                                        }

                                    }
                                    // Flagship modules with ground targets draw energy from the
                                    // owning command ship and also require the cursor to be off
                                    // the interface.
                                    if (tempUnit.usesGroundTarget == true && tempUnit.isFlagshipModule == true)
                                    {
                                        if (game.ActiveObjects[tempInt].superWeaponCountdown <= 0 && game.mouseOverInterface == false)
                                        {
                                            ShipBuildingModule temp = (ShipBuildingModule)game.ActiveObjects[tempInt];
                                            if (temp.ownerCommandShip != null)
                                            {
                                                if (temp.ownerCommandShip.currentEnergy >= temp.abilityModuleEnergyCost)
                                                {
                                                    // The command ship's energy must cover the cost, but
                                                    // the first firing is free: the cost is deducted
                                                    // only when timesAbilityModuleFired is already
                                                    // nonzero. With cost 200 and 250 energy, the first
                                                    // shot leaves 250 and the second leaves 50.
                                                    if(temp.timesAbilityModuleFired != 0)
                                                    {
                                                        temp.ownerCommandShip.currentEnergy -= temp.abilityModuleEnergyCost;
                                                    }
                                                    temp.timesAbilityModuleFired++;
                                                    justPlacedAbilityTimer = 0.5f;
                                                    for (int j = 0; j < game.ActiveObjects[tempInt].Weapons.Count; j++)
                                                    {
                                                        game.ActiveObjects[tempInt].Weapons[j].superWeaponFiring = true;
                                                        game.ActiveObjects[tempInt].Weapons[j].groundTargetPosition = pickedPosition;
                                                    }
                                                    game.ActiveObjects[tempInt].groundTargetActivated = false;
                                                    game.ActiveObjects[tempInt].superWeaponToldToFire = true;
                                                    game.ActiveObjects[tempInt].groundTargetPosition = pickedPosition;
                                                    game.groundTargetCursor.currentTime = 0;
                                                    game.groundTargetCursor.hasBeenPlaced = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }


                    #region RemoveModuleFromUpgrade
                    // In left-click placement mode, a right press off the minimap cancels ship
                    // upgrades. Every selected unit's upgradeWith becomes 0 and shipUpgradeType
                    // -1, and the upgrade tabs are flagged for reset if an upgrade type had been
                    // chosen.
                    if (game.gameSettings.placeModules == "Left Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed && game.mouseOverMiniMap == false)
                        {
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    if (game.shipUpgradeType != -1)
                                    {
                                        game.mainInterface.unitsPanel.resetUpgradeTabs = true;
                                    }
                                    game.ActiveObjects[tempInt].upgradeWith = 0;
                                    game.shipUpgradeType = -1;
                                    if (game.ActiveObjects[tempInt].upgradeWith != 0)
                                    {
                                        game.selectedObjects.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region ShipUpgradeStuff
                    // In left-click mode, a left release applies the pending upgrade of each
                    // selected unit with upgradeWith set.
                    if (game.gameSettings.placeModules == "Left Click")
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Released && game.leftMouseDown == true)
                        {
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    if (game.ActiveObjects[tempInt].upgradeWith != 0)
                                    {
                                        game.ActiveObjects[tempInt].UpgradeWeaponNode();
                                    }
                                }
                            }

                        }
                    }

                    // In right-click placement mode, ships with a pending upgrade are taken out of
                    // the selection and put back after the move-order code, so they receive no
                    // move order.
                    List<int> tempUpgradingShips = new List<int>();


                    // On right release, the upgrade is applied and the ship set aside; while the
                    // right button is held, it is set aside without applying.
                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Released && game.rightMouseDown == true)
                        {
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                
                                if (tempInt != -1)
                                {
                                    if (game.ActiveObjects[tempInt].upgradeWith != 0)
                                    {
                                        game.ActiveObjects[tempInt].UpgradeWeaponNode();
                                        tempUpgradingShips.Add(game.selectedObjects[i]);
                                        game.selectedObjects.RemoveAt(i);
                                    }
                                }

                            }
                        }
                        if (Mouse.GetState().RightButton == ButtonState.Pressed)
                        {
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);

                                if (tempInt != -1)
                                {
                                    if (game.ActiveObjects[tempInt].upgradeWith != 0)
                                    {
                                        tempUpgradingShips.Add(game.selectedObjects[i]);
                                        game.selectedObjects.RemoveAt(i);
                                    }
                                }

                            }
                        }
                    }
                    // The right button held, or the left button held during attack-move with
                    // attackMove set to "Left Click", starts world actions: drag panning,
                    // formation drawing and move orders.
                    if (Mouse.GetState().RightButton == ButtonState.Pressed || ((attackMoveActive == true || attackMoveButtonDown == true) && Mouse.GetState().LeftButton == ButtonState.Pressed && game.gameSettings.attackMove == "Left Click"))
                    {
                        if (game.rightMouseDown == false)
                        {
                            // rightMouseDownStart records the ground point on the first frame of
                            // the press.
                            game.rightMouseDownStart = pickedPosition;
                        }
                        // The mouse movement is scaled as for the middle-button drag, but it is
                        // applied to the camera only when nothing is selected.
                        game.cameraMovementBuffer.X = Mouse.GetState().X - game.LastMouseX;
                        game.cameraMovementBuffer.Y = 0;
                        game.cameraMovementBuffer.Z = Mouse.GetState().Y - game.LastMouseY;

                        game.cameraMovementBuffer *= (float)Math.Sqrt((double)game.cameraZoom.Y) / 200;
                        game.cameraMovementBuffer.Y = 0;

                        // With an empty selection, the right drag pans the view with the same edge
                        // push, time cap and invertDrag handling as the middle button.
                        if (game.selectedObjects.Count == 0)
                        {
                            float MouseX = Mouse.GetState().X;
                            if (MouseX >= game.graphics.GraphicsDevice.Viewport.Width)
                            {
                                game.cameraMovementBuffer.X = 150;
                            }
                            if (Mouse.GetState().X <= 0)
                            {
                                game.cameraMovementBuffer.X = -150;
                            }
                            float MouseY = Mouse.GetState().Y;
                            if (MouseY >= game.graphics.GraphicsDevice.Viewport.Height)
                            {
                                game.cameraMovementBuffer.Z = 150;
                            }
                            if (Mouse.GetState().Y <= 0)
                            {
                                game.cameraMovementBuffer.Z = -150;
                            }
                            float time = (float)game.originalTime.ElapsedGameTime.TotalMilliseconds;
                            if (time > 10)
                            {
                                time = 10;
                            }
                            int invert = 1;
                            if (game.gameSettings.invertDrag == false)
                            {
                                invert = -1;
                            }
                            

                            game.cameraMovementBuffer *= time * 15 * (0.01f * game.gameSettings.dragScrollSlider) * invert;
                            game.lookAtPoint += Vector3.Transform(game.cameraMovementBuffer, game.cameraRotationQuaternion);
                        }
                        if (game.somethingSelected == true)
                        {
                            // Formation mode outside rotate-drag records the path drawn under the
                            // cursor as pooled and raw nodes.
                            if (formationMoveActive == true || formationMoveButtonDown == true)
                            {
                                if (this.formationMove2Active == false)
                                {
                                    for (int i = 0; i < game.level1.players.Count; i++)
                                    {
                                        if (game.level1.players[i].factionName == "player")
                                        {
                                            FormationVector tempNodeAdd = new FormationVector();
                                            tempNodeAdd.position = pickedPosition;
                                            if (game.level1.players[i].formationNodesPool.Count > 0)
                                            {
                                                // A new node is added only when it is more than 100
                                                // units from the last one; the first node is always
                                                // added, and each addition resets the expiry timer.
                                                if (Vector3.Distance(FindLastFormationNode(game, game.level1.players[i]).position,
                                                    pickedPosition) > 100)
                                                {
                                                    AddToFormationNodesPool(game, i, tempNodeAdd);
                                                    this.setFormationMoveButtonTimer = 0;
                                                }
                                            }
                                            else
                                            {
                                                AddToFormationNodesPool(game, i, tempNodeAdd);
                                                this.setFormationMoveButtonTimer = 0;
                                            }

                                        }
                                        // The raw list follows the same spacing rule against its
                                        // own last entry.
                                        if (game.level1.players[i].factionName == "player")
                                        {
                                            FormationVector tempNodeAddRaw = new FormationVector();
                                            tempNodeAddRaw.position = pickedPosition;
                                            if (game.level1.players[i].formationNodesRaw.Count > 0)
                                            {
                                                if (Vector3.Distance(game.level1.players[i].
                                                    formationNodesRaw.Last().position,
                                                    pickedPosition) > 100)
                                                {
                                                    game.level1.players[i].formationNodesRaw.Add(tempNodeAddRaw);
                                                    this.setFormationMoveButtonTimer = 0;
                                                }
                                            }
                                            else
                                            {
                                                game.level1.players[i].formationNodesRaw.Add(tempNodeAddRaw);
                                                this.setFormationMoveButtonTimer = 0;
                                            }

                                        }
                                    }
                                }

                            }





                            // The object under the cursor becomes the order target; -1 means none.
                            int tempTargetInt = pickGameObject(game, pickRayC, 1);
                            // Move orders are not given while either targeting mode is active,
                            // since those clicks are handled by the ability code above.
                            if (targetingAbilityActive == false && groundTargetingAbilityActive == false)
                            {
                                // Orders are skipped while the upgrade tabs are flagged for reset,
                                // a flag the upgrade cancel above sets.
                                if (game.mainInterface.unitsPanel.resetUpgradeTabs == false)
                                {

                                    // commandsGiven and attackMovingAnyone decide whether a voice
                                    // line plays after the loop and which one.
                                    bool commandsGiven = false;
                                    bool attackMovingAnyone = false;

                                    foreach (int i in game.selectedObjects)
                                    {
                                        int objTemp = game.FindObjectWithIndex(i);

                                        // Orders require a nonzero activeLevel and a resolving
                                        // object.
                                        if (game.somethingSelected == true && (game.activeLevel != 0) && objTemp != -1) 
                                        {
                                            // A "harvester" ordered anywhere except onto a
                                            // "refinery" has fullLoad cleared when its ore is
                                            // below maximum.
                                            if (game.ActiveObjects[objTemp].typeOfObject == "harvester")
                                            {
                                                bool setLoadToFull = false;
                                                if (tempTargetInt != -1)
                                                {
                                                    int targetIndex = game.FindObjectWithIndex(tempTargetInt);
                                                    if (targetIndex != -1)
                                                    {
                                                        if (game.ActiveObjects[targetIndex].typeOfObject == "refinery")
                                                        {
                                                            setLoadToFull = true;
                                                        }
                                                    }
                                                }
                                                if (setLoadToFull == false)
                                                {
                                                    Harvester temp = (Harvester)game.ActiveObjects[objTemp];
                                                    if (temp.remainingLoadOre < temp.maxLoadOre)
                                                    {
                                                        temp.fullLoad = false;
                                                    }
                                                }
                                                
                                            }
                                            // "UHarvester" follows the same rule with "SRefinery".
                                            if (game.ActiveObjects[objTemp].typeOfObject == "UHarvester")
                                            {
                                                bool setLoadToFull = false;
                                                if (tempTargetInt != -1)
                                                {
                                                    int targetIndex = game.FindObjectWithIndex(tempTargetInt);
                                                    if (targetIndex != -1)
                                                    {
                                                        if (game.ActiveObjects[targetIndex].typeOfObject == "SRefinery")
                                                        {
                                                            setLoadToFull = true;
                                                        }
                                                    }
                                                }
                                                if (setLoadToFull == false)
                                                {
                                                    UnionHarvester temp = (UnionHarvester)game.ActiveObjects[objTemp];
                                                    if (temp.remainingLoadOre < temp.maxLoadOre)
                                                    {
                                                        temp.fullLoad = false;
                                                    }
                                                }
                                                
                                            }
                                            if (objTemp != -1)
                                            {
                                                // Move and rotation orders are issued only on the
                                                // first frame of the press, and not in formation
                                                // mode.
                                                if (game.rightMouseDown == false && formationMoveActive == false && formationMoveButtonDown == false)
                                                {
                                                    // With RotateToFace held, two rotation-only orders
                                                    // toward the cursor point are appended at the unit's
                                                    // own position, and the rotation order is set;
                                                    // existing orders stay.
                                                    if ((game.keyBindings.GetKeyState("RotateToFace", "IsKeyDown") == true))
                                                    {
                                                        game.ActiveObjects[objTemp].rotationOrderActive = true;
                                                        game.ActiveObjects[objTemp].rotationOrder = cursorPositionTemp;

                                                        RallyMarker newRally = new RallyMarker();
                                                        newRally.Initialize(game, game.Content,
                                                            game.GraphicsDevice, cursorPositionTemp, Vector3.Zero);
                                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].markers.Add(newRally);

                                                        for (int repeat = 0; repeat < 2; repeat++)
                                                        {
                                                            MoveOrder testOrder = new MoveOrder();
                                                            testOrder.isPlayerOrder = true;
                                                            testOrder.hasRotationTarget = true;
                                                            testOrder.isRotationOrderOnly = true;
                                                            testOrder.rotationTarget = cursorPositionTemp;
                                                            testOrder.destination = game.ActiveObjects[objTemp].position;

                                                            game.ActiveObjects[objTemp].moveOrders.Add(testOrder);
                                                            commandsGiven = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //clear the destination if not in queue
                                                        if (queueMoveActive == false && queueMoveButtonDown == false)
                                                        {
                                                            // Without queueing, existing orders are replaced.
                                                            game.ActiveObjects[objTemp].moveOrders.Clear();
                                                            game.ActiveObjects[objTemp].formationCheckMoveOrders.Clear();
                                                            game.ActiveObjects[objTemp].rotationOrderActive = false;
                                                        }

                                                        if (!game.ActiveObjects[objTemp].placingBuilding)
                                                        {
                                                            RallyMarker newRally = new RallyMarker();
                                                            newRally.Initialize(game, game.Content,
                                                            game.GraphicsDevice, cursorPositionTemp, Vector3.Zero);
                                                            game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].markers.Add(newRally);


                                                            //declare test order
                                                            MoveOrder testOrder = new MoveOrder();
                                                            //set destination
                                                            testOrder.destination = cursorPositionTemp;

                                                            // A resolving target is attached. If the player's
                                                            // relationship to the target's owner is "enemies",
                                                            // the move counts as an attack for the voice line.
                                                            if (tempTargetInt != -1)
                                                            {
                                                                int tempTargetTempIndex = game.FindObjectWithIndex(tempTargetInt);
                                                                if (tempTargetTempIndex != -1)
                                                                {
                                                                    testOrder.hasTarget = true;
                                                                    testOrder.targetID = tempTargetInt;
                                                                    if (tempTargetTempIndex < game.ActiveObjects.Count)
                                                                    {
                                                                        if (game.level1.getPlayersRelationship("player",
                                                                            game.ActiveObjects[tempTargetTempIndex].owner) == "enemies")
                                                                        {
                                                                            attackMovingAnyone = true;
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // Attack-move turns every order into an attack move
                                                            // and selects the attack voice.
                                                            if (attackMoveActive == true || attackMoveButtonDown == true)
                                                            {
                                                                testOrder.isAttackMove = true;
                                                                attackMovingAnyone = true;
                                                            }

                                                            // Attack timers and the attacker are reset on every
                                                            // unit reached here, even if no order is then added.
                                                            GameObject temp = game.ActiveObjects[objTemp];
                                                            temp.attackedTimer = 0;
                                                            temp.neighborAttackedTimer = 0;
                                                            temp.attacker = -1;
                                                            bool exempt = false;
                                                            for (int k = 0; k < this.exemptFromMoveOrderAdd.Count; k++)
                                                            {
                                                                if (game.ActiveObjects[objTemp].id == this.exemptFromMoveOrderAdd[k])
                                                                {
                                                                    exempt = true;
                                                                }
                                                            }

                                                            // Exempt units, and any order given while the
                                                            // ground-target cursor is shown, add nothing.
                                                            if (exempt == false && !game.groundTargetVisible)
                                                            {
                                                                if (game.ActiveObjects[objTemp].moveOrders.Count > 0)
                                                                {
                                                                    
                                                                    // With orders already present, a new order is
                                                                    // appended only if its destination is more than 1000
                                                                    // units from the last one's; a click 800 units from
                                                                    // the last queued point adds nothing.
                                                                    if (Vector3.Distance(temp.
                                                                        moveOrders.Last().destination, testOrder.destination) > 1000)
                                                                    {
                                                                        game.ActiveObjects[objTemp].moveOrders.Add(testOrder);
                                                                        if (queueMoveActive == true && formationMoveActive == false)
                                                                        {
                                                                            // With QueueMove held outside formation mode,
                                                                            // destinations are also collected in
                                                                            // queueFormationListTemp, which is emptied when no
                                                                            // selected right drag is in progress.
                                                                            queueFormationListTemp.Add(testOrder.destination);
                                                                        }
                                                                        commandsGiven = true;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    game.ActiveObjects[objTemp].moveOrders.Add(testOrder);
                                                                    if (queueMoveActive == true && formationMoveActive == false)
                                                                    {
                                                                        queueFormationListTemp.Add(testOrder.destination);
                                                                    }
                                                                    
                                                                    commandsGiven = true;
                                                                }

                                                            }
                                                            // Harvesters of either type that reach here are
                                                            // switched to the "holdPosition" stance.
                                                            if (temp.typeOfObject == "harvester" || temp.typeOfObject == "UHarvester")
                                                            {
                                                                if (temp.unitStance != "holdPosition")
                                                                {
                                                                    temp.unitStance = "holdPosition";
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // With several units selected, a unit whose height
                                            // lies within 10000 of 0, -20000 or -40000 has its
                                            // destination height snapped to that level; a unit at
                                            // Y -18000 gets destination Y -20000. This runs on
                                            // every frame of the press.
                                            if (game.selectedObjects.Count > 1)
                                            {
                                                for (int si = 0; si < 3; si++)
                                                {
                                                    float spacingCheck = 20000f;
                                                    float warpParallelDistance = si * (-spacingCheck);
                                                    if (MathHelper.Distance(warpParallelDistance, game.ActiveObjects[objTemp].position.Y) < (spacingCheck / 2))
                                                    {
                                                        game.ActiveObjects[objTemp].destination.Y = warpParallelDistance;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // One voice line per press: "attack" if any order was an
                                    // attack, otherwise "move".
                                    if (commandsGiven == true)
                                    {
                                        if (attackMovingAnyone == true)
                                        {
                                            PlayVoiceEffectMove(game, "attack");
                                        }
                                        else
                                        {
                                            PlayVoiceEffectMove(game, "move");
                                        }
                                    }
                                }
                                    
                            }
                        }
                    }

                    // Upgrading ships set aside above return to the selection.
                    for (int i = 0; i < tempUpgradingShips.Count; i++)
                    {
                        game.selectedObjects.Add(tempUpgradingShips[i]);
                    }
                    #endregion

                    // With the remove modifier held, releasing the left button removes the object
                    // under the cursor from the selection, including any duplicate entries of it.
                    if (game.keyBindings.GetKeyState("RemoveFromSelectionModifier", "IsKeyDown") == true)
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Released && game.leftMouseDown == true)
                        {
                            int tempObj = pickGameObject(game, pickRayC, 2);
                            int foundIndex = -1;
                            for (int i = 0; i < game.selectedObjects.Count; i++)
                            {
                                if (game.selectedObjects[i] == tempObj)
                                {
                                    foundIndex = tempObj;
                                }
                            }

                            if (foundIndex != -1)
                            {
                                for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                                {
                                    if (game.selectedObjects[i] == tempObj)
                                    {
                                        game.selectedObjects.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }

                    #region Setup True Formation Order 2
                    // SetupFormationOrder2 runs on every frame this world-input path is reached.
                    SetupFormationOrder2(game);
                    #endregion

                    #region Remove builders from selection
                    // In left-click placement mode, a right press off the minimap drops units with
                    // a pending build from the selection. The string "null", not a null reference,
                    // marks no build.
                    if (game.gameSettings.placeModules == "Left Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed && game.mouseOverMiniMap == false)
                        {
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    if (game.ActiveObjects[tempInt].objectToBuild != "null")
                                    {
                                            game.selectedObjects.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    #region BuildButtonStuff
                    // A left press off the minimap and interface starts a new selection click:
                    // units in the middle of a left-click action are kept, the rest are cleared,
                    // and then the clicked object is picked.
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed && game.mouseOverMiniMap == false && game.mouseOverInterface == false)
                    {
                        // While queueing, the click does not change the selection here.
                        if (this.queueMoveActive == false)
                        {
                            // extraObjects collects ids to keep. An id can be added more than
                            // once, and the duplicate removal at the start of the next call merges
                            // them.
                            List<int> extraObjects = new List<int>();
                            if (game.gameSettings.placeModules == "Left Click")
                            {
                                for (int i = 0; i < game.selectedObjects.Count; i++)
                                {
                                    int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                    if (tempInt != -1)
                                    {
                                        // Builders are kept if they are not celestial bodies or
                                        // are in a solar system; units with a pending upgrade are
                                        // kept as well.
                                        if (game.ActiveObjects[tempInt].objectToBuild != "null")
                                        {
                                            if (game.ActiveObjects[tempInt].isCelestialBody == false || game.ActiveObjects[tempInt].currentSystem.isSolarSystem == true)
                                            {
                                                extraObjects.Add(game.selectedObjects[i]);
                                            }
                                        }
                                        if (game.ActiveObjects[tempInt].upgradeWith != 0)
                                        {
                                            extraObjects.Add(game.selectedObjects[i]);
                                        }
                                    }
                                }
                            }
                            if (game.gameSettings.placeAbilities == "Left Click")
                            {
                                // Units with an armed ground target are kept. With a targeted
                                // ability active, units are kept only when an object lies under
                                // the cursor.
                                int tempTargetInt = pickGameObject(game, pickRayC, 1);
                                for (int i = 0; i < game.selectedObjects.Count; i++)
                                {
                                    int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                    if (tempInt != -1)
                                    {
                                        if (game.ActiveObjects[tempInt].groundTargetActivated == true || targetingAbilityActive == true)
                                        {
                                            if (tempTargetInt != -1 || game.ActiveObjects[tempInt].groundTargetActivated == true)
                                            {
                                                extraObjects.Add(game.selectedObjects[i]);
                                            }
                                        }
                                    }
                                }
                            }
                            // In right-click placement mode, any active targeting keeps the whole
                            // selection.
                            if (targetingAbilityActive == true || groundTargetingAbilityActive == true)
                            {
                                if (game.gameSettings.placeAbilities == "Right Click")
                                {
                                    for (int i = 0; i < game.selectedObjects.Count; i++)
                                    {
                                        extraObjects.Add(game.selectedObjects[i]);
                                    }
                                }
                            }


                            // A left-click attack move keeps every resolving selected unit.
                            if (game.gameSettings.attackMove == "Left Click")
                            {
                                if (attackMoveActive == true || attackMoveButtonDown == true)
                                {
                                    for (int i = 0; i < game.selectedObjects.Count; i++)
                                    {
                                        int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                        if (tempInt != -1)
                                        {
                                            extraObjects.Add(game.selectedObjects[i]);
                                        }
                                    }
                                }
                            }
                            // A recent superweapon aim or shot keeps the selection in left-click
                            // placement mode.
                            if (game.gameSettings.placeAbilities == "Left Click" && justPlacedAbilityTimer > 0)
                            {
                                for (int i = 0; i < game.selectedObjects.Count; i++)
                                {
                                    int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                    if (tempInt != -1)
                                    {
                                        extraObjects.Add(game.selectedObjects[i]);
                                    }
                                }
                            }


                            // Without the remove modifier, both selections are cleared before the
                            // kept ids are added back.
                            if (!(game.keyBindings.GetKeyState("RemoveFromSelectionModifier", "IsKeyDown") == true))
                            {
                                game.selectedEnemyObjects.Clear();
                                game.selectedObjects.Clear();
                            }

                            game.selectedObjects.AddRange(extraObjects);
                        }

                        // somethingSelected is cleared and pickGameObject with mode 0 runs on
                        // every frame the left button is held here.
                        game.somethingSelected = false;
                        pickGameObject(game, pickRayC, 0);
                    }
                    #endregion
                    #region BuildingSpotsStuff
                    // On the press of the placement button, each selected player celestial body
                    // with a pending build places it on the free building node nearest the cursor.
                    if ((Mouse.GetState().RightButton == ButtonState.Pressed && game.gameSettings.placeModules == "Right Click"
                        && game.rightMouseDown == false) || (Mouse.GetState().LeftButton == ButtonState.Pressed &&
                        game.gameSettings.placeModules == "Left Click" && game.leftMouseDown == false))
                    {
                        for (int i = 0; i < game.selectedObjects.Count; i++)
                        {
                            int tempIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                            if (tempIndex != -1 && game.ActiveObjects[tempIndex].owner == "player")
                            {
                                if (game.ActiveObjects[tempIndex].isCelestialBody == true &&
                                    game.ActiveObjects[tempIndex].typeOfObject != "battleMarker" &&
                                    game.ActiveObjects[tempIndex].currentSystem.isSolarSystem == true && 
                                    game.ActiveObjects[tempIndex].objectToBuild != "null")
                                {
                                    CelestialBody tempBody = (CelestialBody)game.ActiveObjects[tempIndex];
                                    int tempNodeIndex = -1;
                                    float dist = -1;
                                    List<int> buildRadiusLimited = new List<int>();
                                    List<BuildingNode> tempNodesUsable = new List<BuildingNode>();
                                    // GetNodes receives an empty list, and its result is searched
                                    // for the unoccupied node nearest cursor3D.
                                    tempNodesUsable = tempBody.GetNodes(buildRadiusLimited);
                                    for (int j = 0; j < tempNodesUsable.Count; j++)
                                    {
                                        if (tempNodesUsable[j].occupied == false)
                                        {
                                            // dist of -1 means no candidate has been found yet.
                                            if (dist == -1 || Vector3.Distance(tempNodesUsable[j].position, game.cursor3D.position) < dist)
                                            {
                                                tempNodeIndex = j;
                                                dist = Vector3.Distance(tempNodesUsable[j].position, game.cursor3D.position);
                                            }
                                        }
                                    }
                                    // CheckBuildingRequirements runs before hasMoney is read.
                                    // Building proceeds only with a free node, zero cooldown,
                                    // money and enough tech level.
                                    tempBody.CheckBuildingRequirements();
                                    if (tempNodeIndex != -1 && tempBody.buildingCooldown == 0 && tempBody.hasMoney == true &&
                                        tempBody.objectPlayerData.techLevel >= tempBody.requiredTechLevel)
                                    {

                                        BuildingNode selectedNode = tempNodesUsable[tempNodeIndex];

                                        tempBody.BuildStructure(selectedNode);
                                    }
                                }

                            }

                        }
                    }

                    #endregion
                    #region TowerDefenseBuildPosStuff

                    // On the same press, each toggled tower-defence button places its turret at
                    // the cursor if the 3D cursor reports a valid location.
                    if ((Mouse.GetState().RightButton == ButtonState.Pressed && game.gameSettings.placeModules == "Right Click"
                        && game.rightMouseDown == false) || (Mouse.GetState().LeftButton == ButtonState.Pressed &&
                        game.gameSettings.placeModules == "Left Click" && game.leftMouseDown == false))
                    {
                        if (game.mainInterface.unitsTowerDefensePanel != null)
                        {
                            if (game.mainInterface.unitsTowerDefensePanel.visible == true)
                            {
                                if (game.towerDefense3DCursor.validLocation)
                                {
                                    for (int i = 0; i < game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons.Count; i++)
                                    {
                                        if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].buttonDown == true)
                                        {
                                            // The last player entry named "player" pays; index 0
                                            // is used if none matches.
                                            int tempPlayerIndex = 0;
                                            for (int j = 0; j < game.level1.players.Count; j++)
                                            {
                                                if (game.level1.players[j].factionName == "player")
                                                {
                                                    tempPlayerIndex = j;
                                                }
                                            }
                                            if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].name == "gatling")
                                            {
                                                Vector3 tempPosition = game.cursor3D.position;
                                                TDGatlingTurret temp = new TDGatlingTurret();
                                                temp.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)];
                                                temp.owner = "player";
                                                // Each turret is created fully built at the cursor
                                                // in the visible system, owned by "player" and given
                                                // a new index from FindNextNewIndex. It is added to
                                                // both the object list and the system's object grid.
                                                temp.Initialize(game, game.Content, game.GraphicsDevice, tempPosition, new Vector3(0.0f, 1.57075f, 0.0f), game.FindNextNewIndex());
                                                temp.percentBuilt = 100;
                                                game.ActiveObjects.Add(temp);
                                                
                                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].objectGrid.AddID(temp);
                                                // Credits deducted per turret: "gatling" and
                                                // "plasma" 10000, "wave" 30000 and "scrap" 5000.
                                                game.level1.players[tempPlayerIndex].credits -= 10000;
                                            }
                                            if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].name == "plasma")
                                            {
                                                Vector3 tempPosition = game.cursor3D.position;
                                                TDPlasmaTurret temp = new TDPlasmaTurret();
                                                temp.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)];
                                                temp.owner = "player";
                                                temp.Initialize(game, game.Content, game.GraphicsDevice, tempPosition, new Vector3(0.0f, 1.57075f, 0.0f), game.FindNextNewIndex());
                                                temp.percentBuilt = 100;
                                                game.ActiveObjects.Add(temp);
                                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].objectGrid.AddID(temp);
                                                game.level1.players[tempPlayerIndex].credits -= 10000;
                                            }
                                            if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].name == "wave")
                                            {
                                                Vector3 tempPosition = game.cursor3D.position;
                                                TDWaveTurret temp = new TDWaveTurret();
                                                temp.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)];
                                                temp.owner = "player";
                                                temp.Initialize(game, game.Content, game.GraphicsDevice, tempPosition, new Vector3(0.0f, 1.57075f, 0.0f), game.FindNextNewIndex());
                                                temp.percentBuilt = 100;
                                                game.ActiveObjects.Add(temp);
                                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].objectGrid.AddID(temp);
                                                game.level1.players[tempPlayerIndex].credits -= 30000;
                                            }
                                            if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].name == "scrap")
                                            {
                                                Vector3 tempPosition = game.cursor3D.position;
                                                TDScrapTurret temp = new TDScrapTurret();
                                                temp.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)];
                                                temp.owner = "player";
                                                temp.Initialize(game, game.Content, game.GraphicsDevice, tempPosition, new Vector3(0.0f, 1.57075f, 0.0f), game.FindNextNewIndex());
                                                temp.percentBuilt = 100;
                                                game.ActiveObjects.Add(temp);
                                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].objectGrid.AddID(temp);
                                                game.level1.players[tempPlayerIndex].credits -= 5000;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A quick click of the other button, released within 0.25 seconds, untoggles
                    // every tower-defence button. timeRightMouseDown and timeLeftMouseDown still
                    // hold totals up to the previous frame here.
                    if ((Mouse.GetState().RightButton != ButtonState.Pressed && game.rightMouseDown == true &&
                        game.gameSettings.placeModules == "Left Click" && timeRightMouseDown < 0.25f) ||
                        (Mouse.GetState().LeftButton != ButtonState.Pressed && game.leftMouseDown == true &&
                        game.gameSettings.placeModules == "Right Click" && timeLeftMouseDown < 0.25f))
                    {
                        if (game.mainInterface.unitsTowerDefensePanel != null)
                        {
                            if (game.mainInterface.unitsTowerDefensePanel.visible == true)
                            {

                                for (int i = 0; i < game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons.Count; i++)
                                {
                                    if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].buttonDown == true)
                                    {
                                        game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].buttonDown = false;

                                    }
                                }

                            }

                        }
                    }

                    #endregion
                }
                else
                {
                    // When input is not allowed, the form's cursor is set to game.windowsCursor.
                    game.windowsForm.Cursor = game.windowsCursor;
                }
            }
            else
            {
                // The same cursor is set when the world-click condition fails.
                game.windowsForm.Cursor = game.windowsCursor;
            }
            #endregion

            #region DoubleClickStuff

            // doubleClick lasts one frame, and doubleClickCounter counts seconds since the last
            // completed click.
            doubleClick = false;
            doubleClickCounter += (float)(game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000);
            #endregion

            #region BoxSelectStuff
            // Box selection and double-click run on frames with the left button up; mouseDown
            // tells whether a drag was in progress.
            if (Mouse.GetState().LeftButton == ButtonState.Released)
            {
                // placingTowerDefense is true only when a placement press happens on this frame
                // with a tower button toggled.
                bool placingTowerDefense = false;
                if ((Mouse.GetState().RightButton == ButtonState.Pressed && game.rightMouseDown == false &&
                    game.gameSettings.placeModules == "Right Click") ||
                    (Mouse.GetState().LeftButton == ButtonState.Pressed && game.leftMouseDown == false &&
                    game.gameSettings.placeModules == "Left Click"))
                {
                    if (game.mainInterface.unitsTowerDefensePanel != null && game.mainInterface.unitsTowerDefensePanel.visible == true)
                    {
                        for (int i = 0; i < game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons.Count; i++)
                        {
                            if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[i].buttonDown == true)
                            {
                                placingTowerDefense = true;
                            }
                        }
                    }
                }

                // In left-click placement mode, a selected "CommandCenter" or "CommandShip" that
                // is placing a building suppresses box selection.
                bool commandCenterPlacing = false;
                if (game.gameSettings.placeModules == "Left Click")
                {
                    for (int i = 0; i < game.selectedObjects.Count; i++)
                    {
                        int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                        if (tempInt != -1 && game.ActiveObjects[tempInt].typeOfObject == "CommandCenter")
                        {
                            CommandCenter temp = (CommandCenter)game.ActiveObjects[tempInt];
                            if (temp.placingBuilding == true)
                            {
                                commandCenterPlacing = true;
                            }
                        }
                    }
                }
                bool commandShipPlacing = false;
                if (game.gameSettings.placeModules == "Left Click")
                {
                    for (int i = 0; i < game.selectedObjects.Count; i++)
                    {
                        int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                        if (tempInt != -1 && game.ActiveObjects[tempInt].typeOfObject == "CommandShip")
                        {
                            CommandShip temp = (CommandShip)game.ActiveObjects[tempInt];
                            if (temp.placingBuilding == true)
                            {
                                commandShipPlacing = true;
                            }
                        }
                    }
                }

                // A completed drag with no placement in progress selects what lies inside the box.
                if (game.mouseDown == true && !placingTowerDefense && !commandCenterPlacing && !commandShipPlacing)
                {
                    // Bounds come from the rectangle's centre and absolute half sizes, so any sign
                    // of width or height works. X 100, Y 100, width -40 and height -60 give centre
                    // (80,70) and bounds left 60, right 100, top 40, bottom 100.
                    int boxLeft = game.boxSelectRectangle.Center.X - Math.Abs(game.boxSelectRectangle.Width / 2);
                    int boxRight = game.boxSelectRectangle.Center.X + Math.Abs(game.boxSelectRectangle.Width / 2);
                    int boxTop = game.boxSelectRectangle.Center.Y - Math.Abs(game.boxSelectRectangle.Height / 2);
                    int boxBottom = game.boxSelectRectangle.Center.Y + Math.Abs(game.boxSelectRectangle.Height / 2);

                    // Without the remove modifier, the box adds to the selection.
                    if (!(game.keyBindings.GetKeyState("RemoveFromSelectionModifier", "IsKeyDown") == true))
                    {
                        // Harvesters already selected are remembered, so the mixed-selection rule
                        // below drops only newly added ones.
                        List<int> previousHarvesters = new List<int>();
                        for (int i = 0; i < game.selectedObjects.Count; i++)
                        {
                            int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                            if (tempInt != -1)
                            {
                                if (game.ActiveObjects[tempInt].typeOfObject == "harvester" || game.ActiveObjects[tempInt].typeOfObject == "UHarvester")
                                {
                                    previousHarvesters.Add(game.selectedObjects[i]);
                                }
                            }
                        }

                        bool newlySelected = false;
                        for (int i = 0; i < game.ActiveObjects.Count; i++)
                        {
                            GameObject boxObject = game.ActiveObjects[i];
                            // The cached screenPosition serves as a cheap filter. Objects passing
                            // it are reprojected from position plus warpOffset, and the fresh
                            // screen point is tested again.
                            if (boxRight > (int)boxObject.screenPosition.X && boxLeft < (int)boxObject.screenPosition.X &&
                                boxBottom > (int)boxObject.screenPosition.Y && boxTop < (int)boxObject.screenPosition.Y)
                            {
                                // unitWorld is an instance field reused as the translation matrix
                                // for the projection.
                                unitWorld = Matrix.CreateTranslation(boxObject.position + boxObject.warpOffset);
                                Vector3 screenLocation = game.GraphicsDevice.Viewport.Project(Vector3.Zero, game.projectionMatrix, game.viewMatrix, unitWorld);
                                boxObject.screenPosition.X = screenLocation.X;
                                boxObject.screenPosition.Y = screenLocation.Y;

                                if (boxRight > (int)boxObject.screenPosition.X && boxLeft < (int)boxObject.screenPosition.X &&
                                    boxBottom > (int)boxObject.screenPosition.Y && boxTop < (int)boxObject.screenPosition.Y)
                                {
                                    // An object qualifies when it is in the visible system,
                                    // selectable, not a "fleetPortal" and not a celestial body,
                                    // and is player-owned, a "planet", a "battleMarker" or
                                    // capturable. The strict comparisons mean an empty box selects
                                    // nothing.
                                    if (game.selectedObjects.Count == 0)
                                    {
                                        if (boxObject.currentSystem.systemID == game.level1.visibleSystem && boxObject.isSelectable == true &&
                                            boxObject.typeOfObject != "fleetPortal" && boxObject.isCelestialBody == false &&
                                            (boxObject.owner == "player" || boxObject.typeOfObject == "planet" ||
                                            boxObject.typeOfObject == "battleMarker" || boxObject.isCapturable == true))
                                        {
                                            game.selectedObjects.Add(boxObject.id);
                                            newlySelected = true;
                                        }
                                    }
                                    else
                                    {
                                        bool alreadyHas = false;
                                        for (int j = 0; j < game.selectedObjects.Count; j++)
                                        {
                                            if (game.selectedObjects[j] == boxObject.id)
                                            {
                                                alreadyHas = true;
                                            }
                                        }
                                        // With a non-empty selection, ids already present are
                                        // skipped.
                                        if (alreadyHas == false && boxObject.currentSystem.systemID == game.level1.visibleSystem &&
                                            boxObject.isSelectable == true && boxObject.typeOfObject != "fleetPortal" && boxObject.isCelestialBody == false)
                                        {
                                            if (boxObject.owner == "player" || boxObject.typeOfObject == "planet" ||
                                                boxObject.typeOfObject == "battleMarker" || boxObject.isCapturable == true)
                                            {
                                                game.selectedObjects.Add(boxObject.id);
                                                newlySelected = true;
                                            }
                                        }
                                    }
                                }
                            }
                            // somethingSelected is set inside the loop whenever the selection is
                            // non-empty.
                            if (game.selectedObjects.Count > 0)
                            {
                                game.somethingSelected = true;
                            }
                        }
                        if (newlySelected == true)
                        {
                            PlayVoiceEffectSelect(game, "select");
                        }

                        // Suppose the selection now holds a harvester that was not selected
                        // before, together with any other object that is not a harvester. Then
                        // those new harvesters are removed: a box over two other units and a
                        // harvester keeps only the two, while a box over harvesters alone keeps
                        // them.
                        bool addedHarvester = false;
                        bool addedOther = false;
                        for (int i = 0; i < game.selectedObjects.Count; i++)
                        {
                            int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                            if (tempInt != -1)
                            {
                                if (previousHarvesters.Contains(game.selectedObjects[i]) == false)
                                {
                                    if (game.ActiveObjects[tempInt].typeOfObject == "harvester" || game.ActiveObjects[tempInt].typeOfObject == "UHarvester")
                                    {
                                        addedHarvester = true;
                                    }
                                    else
                                    {
                                        addedOther = true;
                                    }
                                }
                            }
                        }
                        if (addedHarvester == true && addedOther == true)
                        {
                            for (int i = game.selectedObjects.Count - 1; i >= 0; i--)
                            {
                                int tempInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                                if (tempInt != -1)
                                {
                                    if (game.ActiveObjects[tempInt].typeOfObject == "harvester" || game.ActiveObjects[tempInt].typeOfObject == "UHarvester")
                                    {
                                        if (previousHarvesters.Contains(game.selectedObjects[i]) == false)
                                        {
                                            game.selectedObjects.RemoveAt(i);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With the remove modifier held, selected objects inside the box are
                        // removed instead.
                        for (int i = 0; i < game.ActiveObjects.Count; i++)
                        {
                            GameObject boxObject = game.ActiveObjects[i];
                            if (boxRight > (int)boxObject.screenPosition.X && boxLeft < (int)boxObject.screenPosition.X &&
                                boxBottom > (int)boxObject.screenPosition.Y && boxTop < (int)boxObject.screenPosition.Y)
                            {
                                unitWorld = Matrix.CreateTranslation(boxObject.position + boxObject.warpOffset);
                                Vector3 screenLocation = game.GraphicsDevice.Viewport.Project(Vector3.Zero, game.projectionMatrix, game.viewMatrix, unitWorld);
                                boxObject.screenPosition.X = screenLocation.X;
                                boxObject.screenPosition.Y = screenLocation.Y;

                                if (boxRight > (int)boxObject.screenPosition.X && boxLeft < (int)boxObject.screenPosition.X &&
                                    boxBottom > (int)boxObject.screenPosition.Y && boxTop < (int)boxObject.screenPosition.Y &&
                                    game.selectedObjects.Count != 0)
                                {
                                    for (int j = game.selectedObjects.Count - 1; j >= 0; j--)
                                    {
                                        if (game.selectedObjects[j] == boxObject.id)
                                        {
                                            game.selectedObjects.RemoveAt(j);
                                        }
                                    }
                                }
                            }
                            if (game.selectedObjects.Count > 0)
                            {
                                game.somethingSelected = true;
                            }
                        }
                    }
                }

                // A click completed within 0.25 seconds of the previous one is a double click; the
                // counter restarts on each completed click.
                if (game.mouseOverInterface == false && game.mouseDown == true && !placingTowerDefense && !commandCenterPlacing && !commandShipPlacing)
                {
                    if (doubleClickCounter < 0.25f)
                    {
                        doubleClick = true;
                    }
                    doubleClickCounter = 0;
                    if (doubleClick == true && sellModuleButtonDown == false)
                    {
                        // A double click extends the selection with every selectable player object
                        // in the visible system of the same type and owner as any selected object.
                        // Objects whose visible flag is false count only when QueueMove is held.
                        for (int i = 0; i < game.selectedObjects.Count; i++)
                        {
                            for (int j = 0; j < game.ActiveObjects.Count; j++)
                            {
                                if (game.ActiveObjects[j].currentSystem.systemID == game.level1.visibleSystem)
                                {
                                    if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == true || game.ActiveObjects[j].visible == true)
                                    {
                                        if (game.ActiveObjects[j].typeOfObject == game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].typeOfObject &&
                                            game.ActiveObjects[j].owner == game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].owner &&
                                            game.ActiveObjects[j].owner == "player")
                                        {
                                            bool alreadyHas = false;
                                            for (int k = 0; k < game.selectedObjects.Count; k++)
                                            {
                                                if (game.ActiveObjects[j].id == game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[k])].id)
                                                {
                                                    alreadyHas = true;
                                                }
                                            }
                                            if (alreadyHas == false && game.ActiveObjects[j].isSelectable == true)
                                            {
                                                game.selectedObjects.Add(game.ActiveObjects[j].id);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (game.selectedObjects.Count > 0)
                    {
                        game.somethingSelected = true;
                    }
                }

                // The box and the drag state end with the left release.
                game.boxSelectRectangle.Width = 0;
                game.boxSelectRectangle.Height = 0;
                game.mouseDown = false;
            }
            #endregion

            #region GroundTargetCursorColor
            // Sets the ground-target cursor colour: default (255,255,255); (255,0,0) when some
            // unit is out of range and none is in range; (255,128,0) when units in range lack
            // energy and none in range has enough.
            if (groundTargetingAbilityActive == true)
            {
                game.groundTargetCursor.color = new Vector3(255, 255, 255);
                bool outOfRange = false;
                bool inRangeWithEnergy = false;
                bool inRangeWithoutEnergy = false;
                for (int i = 0; i < game.selectedObjects.Count; i++)
                {
                    int tempSelectedInt = game.FindObjectWithIndex(game.selectedObjects[i]);
                    if (tempSelectedInt != -1)
                    {
                        // Units without the ability are measured too, using maxRange and zero
                        // cost.
                        float tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange;
                        float tempCheckCost = 0;
                        if (game.ActiveObjects[tempSelectedInt].CheckAbility(groundTargetingAbilityType))
                        {
                            tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * 1.5f - game.ActiveObjects[tempSelectedInt].modelRadius;
                            tempCheckCost = 50;
                            for (int j = 0; j < game.ActiveObjects[tempSelectedInt].buffs.Count; j++)
                            {
                                if (game.ActiveObjects[tempSelectedInt].buffs[j].type == groundTargetingAbilityType)
                                {
                                    tempCheckCost = game.ActiveObjects[tempSelectedInt].buffs[j].abilityEnergyCost;
                                    if (game.ActiveObjects[tempSelectedInt].buffs[j].useUnitMaxRange == true)
                                    {
                                        tempCheckRange = game.ActiveObjects[tempSelectedInt].maxRange * game.ActiveObjects[tempSelectedInt].buffs[j].
                                            abilityMaxRangeMultiplier - game.ActiveObjects[tempSelectedInt].modelRadius;
                                    }
                                    else
                                    {
                                        tempCheckRange = game.ActiveObjects[tempSelectedInt].buffs[j].abilityRange -
                                            game.ActiveObjects[tempSelectedInt].modelRadius;
                                    }
                                }
                            }
                        }

                        // Distance is measured to cursor3D, which holds this frame's ground point.
                        float distance = Vector3.Distance(game.ActiveObjects[tempSelectedInt].position, game.cursor3D.position);
                        if (distance > tempCheckRange)
                        {
                            outOfRange = true;
                        }
                        if (distance <= tempCheckRange && tempCheckCost <= game.ActiveObjects[tempSelectedInt].currentEnergy)
                        {
                            inRangeWithEnergy = true;
                        }
                        if (distance <= tempCheckRange && tempCheckCost > game.ActiveObjects[tempSelectedInt].currentEnergy)
                        {
                            inRangeWithoutEnergy = true;
                        }
                    }
                }
                if (outOfRange == true && inRangeWithEnergy == false && inRangeWithoutEnergy == false)
                {
                    game.groundTargetCursor.color = new Vector3(255, 0, 0);
                }
                if (inRangeWithEnergy == false && inRangeWithoutEnergy == true)
                {
                    game.groundTargetCursor.color = new Vector3(255, 128, 0);
                }
            }
            else
            {
                game.groundTargetCursor.color = new Vector3(255, 255, 255);
            }
            #endregion

            #region CameraCalculateEnd
            // Orientation and position are recomputed so the final camera includes the wheel,
            // middle-button and minimap changes made after the earlier recompute.
            game.cameraRotationQuaternion = Quaternion.CreateFromYawPitchRoll(game.cameraRotation.Y, game.cameraRotation.Z, 0);
            game.cameraPosition = game.lookAtPoint + Vector3.Transform(game.cameraZoom, game.cameraRotationQuaternion);
            #endregion

            #region MouseButtonTracking
            // Hold durations in seconds for each button, reset to 0 on release. The quick-click
            // test above reads them before this update.
            if (Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                timeLeftMouseDown += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            else
            {
                timeLeftMouseDown = 0;
            }
            if (Mouse.GetState().RightButton == ButtonState.Pressed)
            {
                timeRightMouseDown += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            else
            {
                timeRightMouseDown = 0;
            }
            if (Mouse.GetState().MiddleButton == ButtonState.Pressed)
            {
                timeMiddleMouseDown += (float)game.originalTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            else
            {
                timeMiddleMouseDown = 0;
            }

            // Last positions and button states are stored at the very end, so everywhere above
            // game.leftMouseDown and game.rightMouseDown describe the previous frame.
            game.LastMouseX = Mouse.GetState().X;
            game.LastMouseY = Mouse.GetState().Y;
            // lastLeftMouseDown and lastRightMouseDown receive the state from before this call,
            // one frame behind the values written next.
            game.lastLeftMouseDown = game.leftMouseDown;
            game.lastRightMouseDown = game.rightMouseDown;

            if (Mouse.GetState().RightButton == ButtonState.Pressed)
            {
                game.rightMouseDown = true;
            }
            if (Mouse.GetState().RightButton == ButtonState.Released)
            {
                game.rightMouseDown = false;
            }
            if (Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                game.leftMouseDown = true;
            }
            if (Mouse.GetState().LeftButton == ButtonState.Released)
            {
                game.leftMouseDown = false;
            }
            #endregion

            #endregion

        }
        


    }
}
