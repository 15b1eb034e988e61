/*
 * Builds and draws additive exhaust trails for engine weapons, as part of ObjectGrid.
 * DrawRocketEngineTrails walks the game's active projectiles. DrawEngineTrails walks this grid's
 * visible objects in three passes, one for each weapon typeOfObject: "engine1", "engine2" and
 * "engine3". Each pass empties the shared instanceListFighter and instanceListColor lists and
 * fills them with one world matrix and one packed color per active trail segment. It then copies
 * them into the instanceTransforms and colorArray fields and issues one instanced draw of
 * engineTrailModel1. Segment matrices are cached on each trail and rebuilt only while needsMatrix
 * is set, and the blend and depth states set here stay on the device after the methods return.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class ObjectGrid
    {
        /// <summary>
        /// Draws one instanced batch of trail segments for projectile engines of type "pEngine",
        /// taken from gridGame.ActiveProjectiles rather than from this grid's visible objects. It
        /// shares the instance lists, the lazily built fighterTransforms and the resized instance
        /// arrays with DrawEngineTrails, so whichever method runs last leaves its data in those
        /// fields.
        /// </summary>
        public void DrawRocketEngineTrails(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (extraIndex != -1)
            {
                return; //removed grid
            }
            // A trail quality of zero turns trails off before any device state is touched, so the
            // caller's blend and depth states are left as they were.
            if (gridGame.gameSettings.engineTrailQuality == 0)
            {
                return;
            }

            // Writes the projectile count to the debug output on every call that gets past the two
            // early returns.
            Debug.WriteLine("trailCheck to separate fighter engines and frigates : " + gridGame.ActiveProjectiles.Count);

            // Additive blending: the source color weighted by its alpha is added onto what is
            // already in the target. Overlapping trails therefore brighten rather than cover each
            // other, and a source alpha of 0 adds nothing.
            BlendState blenderMode = new BlendState();
            blenderMode.ColorSourceBlend = Blend.SourceAlpha;
            blenderMode.ColorDestinationBlend = Blend.One;
            blenderMode.AlphaSourceBlend = Blend.SourceAlpha;
            blenderMode.AlphaDestinationBlend = Blend.One;
            blenderMode.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blenderMode;
            // Depth testing and depth writes are turned off, so trails are drawn over everything
            // already on screen regardless of depth and do not hide anything drawn after them.
            // This state, like the blend state, is not restored here.
            DepthStencilState originalState2 = new DepthStencilState();
            originalState2 = DepthStencilState.None;
            graphicsDevice.DepthStencilState = originalState2;


            // exhaustCounter counts how many segment matrices this pass rebuilt instead of reading
            // them from the cache.
            exhaustCounter = 0;
            Matrix rotation = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            // A 90 degree yaw applied to the model before scaling; it is the first factor of every
            // trail matrix built below.
            Matrix turningExhaust = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90f), 0, 0);
            // Default scale, replaced per segment; 50000 * 0.0005 gives 25 on X and Y.
            Matrix scales = Matrix.CreateScale(new Vector3(50000, 50000, 1) * 0.0005f);
            Matrix trailWorld = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            List<int> visibleObjects = new List<int>();
            int totesVis = 0;
            // fighterTrailCountdown is lowered by one per pass; DrawEngineTrails lowers it three
            // times per call, once per pass.
            fighterTrailCountdown -= 1;


            //START
            instanceListFighter.Clear();
            // Both lists are fields still holding the previous pass's entries, and they must be
            // emptied first because they are copied by index into the instance arrays below.
            instanceListColor.Clear();

            Vector3 startPosition; Vector3 endPosition; Vector3 trailvector;


            // Starting value only; trailSize is overwritten with the segment length before it is
            // used.
            float trailSize = 1000000f;
            float alpha = 1f;
            float alphaNext = 1f;

            // Projectiles are filtered only by hasEngineTrail and distance to the camera; unlike
            // the passes in DrawEngineTrails, there is no visibleToPlayer or engineTrailActive
            // check here.
            for (int i = 0; i < gridGame.ActiveProjectiles.Count; i++)
            {
                if (gridGame.ActiveProjectiles[i].hasEngineTrail)
                {
                    // Distance is measured to the projectile's position, not to each engine, so
                    // all its trails pass or fail the range test together.
                    float distanceFromObjectToCamera = Vector3.Distance(gridGame.cameraPosition, gridGame.ActiveProjectiles[i].position);
                    bool inRangeOfCamera = false;
                    // A slider value of 4000000 or more means no distance limit. Below that, with
                    // a slider of 300000, a projectile 250000 away is drawn and one 350000 away is
                    // skipped.
                    if (distanceFromObjectToCamera < gridGame.gameSettings.effectsViewSlider || gridGame.gameSettings.effectsViewSlider >= 4000000)
                    {
                        inRangeOfCamera = true;
                    }


                    if (inRangeOfCamera)
                    {
                        float projectileAlphaPercent = ((float)(gridGame.ActiveProjectiles[i].currentLife) - ((float)(gridGame.ActiveProjectiles[i].lifespan) / 2f)) / ((float)(gridGame.ActiveProjectiles[i].lifespan) / 2f);
                        if (gridGame.ActiveProjectiles[i].objectAlpla != 1)
                        {
                            projectileAlphaPercent = 1f - gridGame.ActiveProjectiles[i].objectAlpla;
                        }
                        if (projectileAlphaPercent < 0)
                        {
                            projectileAlphaPercent = 0f;
                        }
                        for (int w = 0; w < gridGame.ActiveProjectiles[i].Weapons.Count; w++)
                        {

                            // Only engine weapons whose typeOfObject is "pEngine" contribute;
                            // other engine types on a projectile are ignored here.
                            if (gridGame.ActiveProjectiles[i].Weapons[w].isEngine && gridGame.ActiveProjectiles[i].Weapons[w].typeOfObject == "pEngine")
                            {
                                for (int a = 0; a < gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails.Count; a++)
                                {
                                    // A segment is drawn only if it is active and its weapon's
                                    // timeSinceWeaponUpdate is below 1. Once that value reaches 1,
                                    // the weapon contributes no segments, though their cached
                                    // matrices are kept.
                                    if (gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].isActive && gridGame.ActiveProjectiles[i].Weapons[w].timeSinceWeaponUpdate < 1f)
                                    {

                                        //////////////////////////////////////////////////////
                                        //CODE TO MAKE TRAILS MORE DYNAMIC

                                        if (gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].needsMatrix)
                                        {
                                            // The matrix is rebuilt while the segment is still
                                            // connected, and segment 1 is rebuilt once even when
                                            // it is not; any other disconnected segment keeps its
                                            // last cached matrix.
                                            if (gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].stillConnected || a == 1)
                                            {
                                                exhaustCounter += 1;
                                                // Segment 0 ends at the weapon's current world
                                                // position, so it follows the engine as it moves;
                                                // later segments end at their own stored
                                                // endPosition.
                                                endPosition = gridGame.ActiveProjectiles[i].Weapons[w].worldPosition;
                                                if (a > 0)
                                                {
                                                    endPosition = gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].endPosition;
                                                }
                                                startPosition = gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].startPosition;
                                                // trailvector points from end to start, and
                                                // CreateWorld below is given its negation. The
                                                // forward axis therefore points from start toward
                                                // end, with the origin at endPosition.
                                                trailvector = startPosition - endPosition;
                                                // With ends 2000 apart, the Z scale is 2000 * 0.0005
                                                // = 1 while X and Y stay at 25, so the model's
                                                // length tracks the segment length.
                                                trailSize = Vector3.Distance(startPosition, endPosition);
                                                rotation = Matrix.CreateWorld(endPosition, -trailvector, Vector3.Up);
                                                scales = Matrix.CreateScale(new Vector3(50000, 50000, trailSize * 1f) * 0.0005f);
                                                // XNA multiplies row vectors, so the yaw applies
                                                // first, then the scale, then the rotation and
                                                // translation to endPosition.
                                                trailWorld = turningExhaust * scales * rotation;
                                                // Storing the matrix on the segment lets later
                                                // frames reuse it once needsMatrix is cleared or the
                                                // segment disconnects.
                                                gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].worldMatrix = trailWorld;
                                                // Clearing needsMatrix on segment 1 freezes its
                                                // matrix after this build; segment 0 stays flagged
                                                // so it keeps following the weapon.
                                                if (a == 1)
                                                {
                                                    gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].needsMatrix = false;
                                                }
                                            }
                                            else
                                            {
                                                // A disconnected segment other than 1 reuses the
                                                // matrix last stored on it.
                                                trailWorld = gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].worldMatrix;
                                            }
                                        }
                                        else
                                        {
                                            trailWorld = gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].worldMatrix;
                                        }

                                        // alpha is the segment's own alpha and alphaNext the
                                        // following segment's, with segment 0 forced to full
                                        // opacity.
                                        alpha = gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a].alpha;
                                        alphaNext = alpha;
                                        if (a == 0)
                                        {
                                            alpha = 1f;
                                        }
                                        // With segment alphas 0.4, 0.8 and 0.3, segment 0 yields
                                        // (1, 0.8) and segment 1 yields (0.8, 0.3). The last
                                        // segment yields (0.3, 0) because it has no successor.
                                        if (a + 1 < gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails.Count)
                                        {
                                            alphaNext = gridGame.ActiveProjectiles[i].Weapons[w].exhaustTrails[a + 1].alpha;
                                        }
                                        else
                                        {
                                            alphaNext = 0f;
                                        }
                                        // alphaNext is capped at alpha, so a pair never rises
                                        // along the trail: alphas (0.5, 0.9) become (0.5, 0.5).
                                        if (alphaNext > alpha)
                                        {
                                            alphaNext = alpha;
                                        }

                                        // A matrix and a color are added together every time, so
                                        // the two lists stay the same length and index i in one
                                        // matches index i in the other.
                                        instanceListFighter.Add(trailWorld);
                                        // The color packs the segment data. Red is 0 for
                                        // veterancyLevel3 weapons and 1 otherwise, green is 1,
                                        // blue carries alphaNext and alpha carries alpha; the
                                        // float Color constructor clamps each channel to 0..1 and
                                        // stores it as a byte.
                                        if (gridGame.ActiveProjectiles[i].Weapons[w].veterancyLevel3)
                                        {
                                            instanceListColor.Add(new Color(0f, 1f, alphaNext, alpha));
                                        }
                                        else
                                        {
                                            instanceListColor.Add(new Color(1f, 1f, alphaNext, alpha));
                                        }
                                        // totesVis equals the number of entries added and sizes
                                        // the instance arrays below.
                                        totesVis++;

                                    }
                                }
                            }
                        }
                    }

                }
            }



            // With no segments collected, nothing is drawn, and instanceTransforms and colorArray
            // keep whatever an earlier pass left in them.
            if (totesVis > 0)
            {
                // The bone transforms of engineTrailModel1 are copied once, on first use, and then
                // shared by every pass in this file.
                if (fighterTransforms == null)
                {
                    fighterTransforms = new Matrix[engineTrailModel1.Bones.Count];
                    engineTrailModel1.CopyAbsoluteBoneTransformsTo(fighterTransforms);
                }

                // Array.Resize sets each array to exactly totesVis entries, allocating it if it is
                // null, so the draw receives no leftover entries past the end.
                Array.Resize(ref instanceTransforms, totesVis);
                Array.Resize(ref colorArray, totesVis);

                for (int i = 0; i < instanceListFighter.Count; i++)
                {
                    instanceTransforms[i] = instanceListFighter[i];
                    // Each color is rebuilt from its byte channels through the integer
                    // constructor. Red, blue and alpha keep their 0..255 values, while green is
                    // set to the integer 1 on that same 0..255 scale.
                    colorArray[i] = new Color((int)instanceListColor[i].R, 1, (int)instanceListColor[i].B, (int)instanceListColor[i].A);
                }

                // One instanced draw covers every segment collected in this pass, using the shared
                // bone transforms, the per-instance matrices and colors, and the grid's texture.
                DrawModelHardwareInstancing(engineTrailModel1, fighterTransforms, instanceTransforms, colorArray, View, Projection, 1f, texture, true);
            }
        }

        /// <summary>
        /// Draws engine trails for this grid's visible objects in three independent passes, each
        /// collecting and drawing its own batch. The passes cover "engine1" weapons on selection
        /// objects, "engine2" weapons on selection objects with a hull-dependent width, and
        /// "engine3" weapons mounted directly on the object. Setup and per-segment rules match
        /// DrawRocketEngineTrails; only the source of the weapons and the trail scale differ.
        /// </summary>
        public void DrawEngineTrails(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (extraIndex != -1)
            {
                return; //removed grid
            }
            // This is the same off switch as for projectile trails, so none of the three passes
            // runs when quality is zero.
            if (gridGame.gameSettings.engineTrailQuality == 0)
            {
                return;
            }

            Debug.WriteLine("trailCheck to separate fighter engines and frigates : " + gridGame.ActiveProjectiles.Count);

            // Additive blending and disabled depth are set once here and serve all three passes
            // below.
            BlendState blenderMode = new BlendState();
            blenderMode.ColorSourceBlend = Blend.SourceAlpha;
            blenderMode.ColorDestinationBlend = Blend.One;
            blenderMode.AlphaSourceBlend = Blend.SourceAlpha;
            blenderMode.AlphaDestinationBlend = Blend.One;
            blenderMode.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blenderMode;
            DepthStencilState originalState2 = new DepthStencilState();
            originalState2 = DepthStencilState.None;
            graphicsDevice.DepthStencilState = originalState2;


            // exhaustCounter is reset for this first pass and again before each later one, so
            // after the call it holds only the last pass's rebuild count.
            exhaustCounter = 0;
            Matrix rotation = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            Matrix turningExhaust = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90f), 0, 0);
            Matrix scales = Matrix.CreateScale(new Vector3(50000, 50000, 1) * 0.0005f);
            Matrix trailWorld = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            List<int> visibleObjects = new List<int>();
            int totesVis = 0;
            fighterTrailCountdown -= 1;


            //START
            instanceListFighter.Clear();
            instanceListColor.Clear();

            Vector3 startPosition; Vector3 endPosition; Vector3 trailvector;


            float trailSize = 1000000f;
            float alpha = 1f;
            float alphaNext = 1f;
            // allVisibleObjects holds identifiers. Each one is looked up in gridGame.ActiveObjects
            // and skipped when the lookup returns -1.
            for (int i = 0; i < allVisibleObjects.Count; i++)
            {

                int index3 = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
                if (index3 != -1)
                {
                    // Range is measured to the object's position, so all trails of one ship pass
                    // or fail the range test together.
                    float distanceFromObjectToCamera = Vector3.Distance(gridGame.cameraPosition, gridGame.ActiveObjects[index3].position);
                    bool inRangeOfCamera = false;
                    if (distanceFromObjectToCamera < gridGame.gameSettings.effectsViewSlider || gridGame.gameSettings.effectsViewSlider >= 4000000)
                    {
                        inRangeOfCamera = true;
                    }

                    // Objects not visible to the player are skipped even when they are in camera
                    // range.
                    if (gridGame.ActiveObjects[index3].visibleToPlayer)
                    {
                        if (inRangeOfCamera)
                        {
                            // This pass reads weapons from each selection object of the ship
                            // rather than from the ship's own Weapons list. It takes only
                            // "engine1" engines and does not check engineTrailActive.
                            for (int s = 0; s < gridGame.ActiveObjects[index3].selectionObjects.Count; s++)
                            {
                                for (int w = 0; w < gridGame.ActiveObjects[index3].selectionObjects[s].Weapons.Count; w++)
                                {
                                    if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].isEngine && gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].typeOfObject == "engine1")
                                    {
                                        for (int a = 0; a < gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails.Count; a++)
                                        {
                                            if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].isActive && gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].timeSinceWeaponUpdate < 1f)
                                            {

                                                //////////////////////////////////////////////////////
                                                //CODE TO MAKE TRAILS MORE DYNAMIC

                                                if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].needsMatrix)
                                                {
                                                    if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].stillConnected || a == 1)
                                                    {
                                                        exhaustCounter += 1;
                                                        // Anchoring works as for projectiles: segment 0 ends
                                                        // at the weapon position and trails it, while later
                                                        // segments use their stored endPosition.
                                                        endPosition = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].worldPosition;
                                                        if (a > 0)
                                                        {
                                                            endPosition = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].endPosition;
                                                        }
                                                        startPosition = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].startPosition;
                                                        trailvector = startPosition - endPosition;
                                                        trailSize = Vector3.Distance(startPosition, endPosition);
                                                        rotation = Matrix.CreateWorld(endPosition, -trailvector, Vector3.Up);
                                                        // "engine1" trails use the fixed 25 by 25
                                                        // cross-section, so a segment 4000 long scales to
                                                        // 25, 25, 2.
                                                        scales = Matrix.CreateScale(new Vector3(50000, 50000, trailSize * 1f) * 0.0005f);
                                                        trailWorld = turningExhaust * scales * rotation;
                                                        gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].worldMatrix = trailWorld;
                                                        if (a == 1)
                                                        {
                                                            // Segment 1's matrix is frozen after this build, as
                                                            // in the projectile method.
                                                            gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].needsMatrix = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        trailWorld = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].worldMatrix;
                                                    }
                                                }
                                                else
                                                {
                                                    trailWorld = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].worldMatrix;
                                                }

                                                // Alpha pairing and capping follow the same rules as
                                                // for projectiles: segment 0 starts at 1 and the
                                                // last segment fades to 0.
                                                alpha = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].alpha;
                                                alphaNext = alpha;
                                                if (a == 0)
                                                {
                                                    alpha = 1f;
                                                }
                                                if (a + 1 < gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails.Count)
                                                {
                                                    alphaNext = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a + 1].alpha;
                                                }
                                                else
                                                {
                                                    alphaNext = 0f;
                                                }
                                                if (alphaNext > alpha)
                                                {
                                                    alphaNext = alpha;
                                                }

                                                // Entries go into the shared lists cleared above,
                                                // which this pass copies and draws before the next
                                                // pass clears them again.
                                                instanceListFighter.Add(trailWorld);
                                                if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].veterancyLevel3)
                                                {
                                                    instanceListColor.Add(new Color(0f, 1f, alphaNext, alpha));
                                                }
                                                else
                                                {
                                                    instanceListColor.Add(new Color(1f, 1f, alphaNext, alpha));
                                                }

                                                totesVis++;

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }

            // Draws the "engine1" batch now, before the lists are reused for the next pass.
            if (totesVis > 0)
            {
                // fighterTransforms is shared with DrawRocketEngineTrails, and whichever method
                // runs first fills it.
                if (fighterTransforms == null)
                {
                    fighterTransforms = new Matrix[engineTrailModel1.Bones.Count];
                    engineTrailModel1.CopyAbsoluteBoneTransformsTo(fighterTransforms);
                }

                Array.Resize(ref instanceTransforms, totesVis);
                Array.Resize(ref colorArray, totesVis);

                for (int i = 0; i < instanceListFighter.Count; i++)
                {
                    instanceTransforms[i] = instanceListFighter[i];
                    // The channels are repacked as in the other passes, with green set to the
                    // integer 1.
                    colorArray[i] = new Color((int)instanceListColor[i].R, 1, (int)instanceListColor[i].B, (int)instanceListColor[i].A);
                }

                DrawModelHardwareInstancing(engineTrailModel1, fighterTransforms, instanceTransforms, colorArray, View, Projection, 1f, texture, true);
            }


            //START
            exhaustCounter = 0;
            // Second pass, for "engine2": the locals are reset as at the start so no value carries
            // over from the first pass.
            rotation = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            turningExhaust = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90f), 0, 0);
            scales = Matrix.CreateScale(new Vector3(50000, 50000, 1) * 0.0005f);
            trailWorld = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            visibleObjects = new List<int>();
            totesVis = 0;
            // Second decrement of fighterTrailCountdown in this call.
            fighterTrailCountdown -= 1;


            // Clearing drops the "engine1" entries already drawn, so this batch holds only
            // "engine2" segments.
            instanceListFighter.Clear();
            instanceListColor.Clear();


            trailSize = 1000000f;
            
            // Defaults of 75000 give a 37.5 cross-section after the 0.0005 factor; they are
            // reassigned for each rebuilt segment below.
            float trailScaleX = 75000f;
            float trailScaleY = 75000f;

            for (int i = 0; i < allVisibleObjects.Count; i++)
            {

                int index3 = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
                if (index3 != -1)
                {
                    // As in the first pass, the range test uses the object's position, not the
                    // engine's.
                    float distanceFromObjectToCamera = Vector3.Distance(gridGame.cameraPosition, gridGame.ActiveObjects[index3].position);
                    bool inRangeOfCamera = false;
                    if (distanceFromObjectToCamera < gridGame.gameSettings.effectsViewSlider || gridGame.gameSettings.effectsViewSlider >= 4000000)
                    {
                        inRangeOfCamera = true;
                    }

                    if (gridGame.ActiveObjects[index3].visibleToPlayer)
                    {
                        if (inRangeOfCamera)
                        {
                            for (int s = 0; s < gridGame.ActiveObjects[index3].selectionObjects.Count; s++)
                            {
                                for (int w = 0; w < gridGame.ActiveObjects[index3].selectionObjects[s].Weapons.Count; w++)
                                {
                                    // Unlike the first pass, "engine2" weapons must also have
                                    // engineTrailActive set.
                                    if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].isEngine && gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].engineTrailActive && gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].typeOfObject == "engine2")
                                    {
                                        for (int a = 0; a < gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails.Count; a++)
                                        {
                                            if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].isActive && gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].timeSinceWeaponUpdate < 1f)
                                            {

                                                //////////////////////////////////////////////////////
                                                //CODE TO MAKE TRAILS MORE DYNAMIC

                                                if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].needsMatrix)
                                                {
                                                    if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].stillConnected || a == 1)
                                                    {
                                                        exhaustCounter += 1;
                                                        endPosition = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].worldPosition;
                                                        if (a > 0)
                                                        {
                                                            endPosition = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].endPosition;
                                                        }
                                                        startPosition = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].startPosition;
                                                        trailvector = startPosition - endPosition;
                                                        trailSize = Vector3.Distance(startPosition, endPosition);
                                                        rotation = Matrix.CreateWorld(endPosition, -trailvector, Vector3.Up);
                                                        // The selection object's type sets the width:
                                                        // "frigate3" and "frigate3U" double X to 150000, and
                                                        // every other type resets it to 75000 so no earlier
                                                        // value carries over.
                                                        if (gridGame.ActiveObjects[index3].selectionObjects[s].typeOfObject == "frigate3")
                                                        {
                                                            trailScaleX = 150000f;
                                                        }
                                                        else if (gridGame.ActiveObjects[index3].selectionObjects[s].typeOfObject == "frigate3U")
                                                        {
                                                            trailScaleX = 150000f;
                                                        }
                                                        else
                                                        {
                                                            trailScaleX = 75000f;
                                                        }

                                                        // "frigate1" and "frigate1U" double Y in the same
                                                        // way; a type matching neither check gets 75000 on
                                                        // both axes.
                                                        if (gridGame.ActiveObjects[index3].selectionObjects[s].typeOfObject == "frigate1")
                                                        {
                                                            trailScaleY = 150000f;
                                                        }
                                                        else if (gridGame.ActiveObjects[index3].selectionObjects[s].typeOfObject == "frigate1U")
                                                        {
                                                            trailScaleY = 150000f;
                                                        }
                                                        else
                                                        {
                                                            trailScaleY = 75000f;
                                                        }
                                                        // A "frigate3" segment 1000 long scales to 75, 37.5,
                                                        // 0.5, and a "frigate1" one to 37.5, 75, 0.5. The
                                                        // hull width is baked into the cached matrix, so
                                                        // later frames reuse it until the matrix is rebuilt.
                                                        scales = Matrix.CreateScale(new Vector3(trailScaleX, trailScaleY, trailSize * 1f) * 0.0005f);
                                                        trailWorld = turningExhaust * scales * rotation;
                                                        gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].worldMatrix = trailWorld;
                                                        if (a == 1)
                                                        {
                                                            gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].needsMatrix = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A cached matrix keeps the hull width it was built
                                                        // with.
                                                        trailWorld = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].worldMatrix;
                                                    }
                                                }
                                                else
                                                {
                                                    trailWorld = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].worldMatrix;
                                                }

                                                // Same alpha pairing as the other passes: segment 0
                                                // forced to 1, the last segment's next alpha set to
                                                // 0, and alphaNext capped at alpha.
                                                alpha = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a].alpha;
                                                alphaNext = alpha;
                                                if (a == 0)
                                                {
                                                    alpha = 1f;
                                                }
                                                if (a + 1 < gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails.Count)
                                                {
                                                    alphaNext = gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].exhaustTrails[a + 1].alpha;
                                                }
                                                else
                                                {
                                                    alphaNext = 0f;
                                                }
                                                if (alphaNext > alpha)
                                                {
                                                    alphaNext = alpha;
                                                }

                                                instanceListFighter.Add(trailWorld);
                                                if (gridGame.ActiveObjects[index3].selectionObjects[s].Weapons[w].veterancyLevel3)
                                                {
                                                    instanceListColor.Add(new Color(0f, 1f, alphaNext, alpha));
                                                }
                                                else
                                                {
                                                    instanceListColor.Add(new Color(1f, 1f, alphaNext, alpha));
                                                }

                                                totesVis++;

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }


            // Draws the "engine2" batch before the third pass clears the lists.
            if (totesVis > 0)
            {
                if (fighterTransforms == null)
                {
                    fighterTransforms = new Matrix[engineTrailModel1.Bones.Count];
                    engineTrailModel1.CopyAbsoluteBoneTransformsTo(fighterTransforms);
                }

                // The arrays are resized again, shrinking or growing to this pass's count.
                Array.Resize(ref instanceTransforms, totesVis);
                Array.Resize(ref colorArray, totesVis);

                for (int i = 0; i < instanceListFighter.Count; i++)
                {
                    instanceTransforms[i] = instanceListFighter[i];
                    colorArray[i] = new Color((int)instanceListColor[i].R, 1, (int)instanceListColor[i].B, (int)instanceListColor[i].A);
                }

                DrawModelHardwareInstancing(engineTrailModel1, fighterTransforms, instanceTransforms, colorArray, View, Projection, 1f, texture, true);
            }




            //START
            exhaustCounter = 0;
            // Third pass, for "engine3" weapons mounted on the object itself.
            rotation = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            turningExhaust = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90f), 0, 0);
            scales = Matrix.CreateScale(new Vector3(50000, 50000, 1) * 0.0005f);
            trailWorld = Matrix.CreateWorld(new Vector3(0, 0, 0), -new Vector3(1, 0, 0), Vector3.Up);
            visibleObjects = new List<int>();
            totesVis = 0;
            // Third and last decrement of fighterTrailCountdown for this call.
            fighterTrailCountdown -= 1;


            instanceListFighter.Clear();
            instanceListColor.Clear();


            trailSize = 1000000f;
            // A fixed 150000 on X and Y gives every "engine3" trail a 75 by 75 cross-section, with
            // no hull check.
            trailScaleX = 150000f;
            trailScaleY = 150000f;

            for (int i = 0; i < allVisibleObjects.Count; i++)
            {

                int index3 = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
                if (index3 != -1)
                {
                    // Range and visibility tests repeat per pass, so an object is looked up and
                    // measured three times per call.
                    float distanceFromObjectToCamera = Vector3.Distance(gridGame.cameraPosition, gridGame.ActiveObjects[index3].position);
                    bool inRangeOfCamera = false;
                    if (distanceFromObjectToCamera < gridGame.gameSettings.effectsViewSlider || gridGame.gameSettings.effectsViewSlider >= 4000000)
                    {
                        inRangeOfCamera = true;
                    }

                    if (gridGame.ActiveObjects[index3].visibleToPlayer)
                    {
                        if (inRangeOfCamera)
                        {
                            // This pass reads the object's own Weapons list, not those of its
                            // selection objects.
                            for (int w = 0; w < gridGame.ActiveObjects[index3].Weapons.Count; w++)
                            {
                                // Like "engine2", these engines must also have engineTrailActive
                                // set.
                                if (gridGame.ActiveObjects[index3].Weapons[w].isEngine && gridGame.ActiveObjects[index3].Weapons[w].engineTrailActive && gridGame.ActiveObjects[index3].Weapons[w].typeOfObject == "engine3")
                                {
                                    for (int a = 0; a < gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails.Count; a++)
                                    {
                                        if (gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].isActive && gridGame.ActiveObjects[index3].Weapons[w].timeSinceWeaponUpdate < 1f)
                                        {

                                            //////////////////////////////////////////////////////
                                            //CODE TO MAKE TRAILS MORE DYNAMIC

                                            if (gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].needsMatrix)
                                            {
                                                if (gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].stillConnected || a == 1)
                                                {
                                                    exhaustCounter += 1;
                                                    // Segment 0 again follows the weapon's live
                                                    // position; later segments use their stored
                                                    // endPosition.
                                                    endPosition = gridGame.ActiveObjects[index3].Weapons[w].worldPosition;
                                                    if (a > 0)
                                                    {
                                                        endPosition = gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].endPosition;
                                                    }
                                                    startPosition = gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].startPosition;
                                                    trailvector = startPosition - endPosition;
                                                    trailSize = Vector3.Distance(startPosition, endPosition);
                                                    rotation = Matrix.CreateWorld(endPosition, -trailvector, Vector3.Up);

                                                    // A segment 3000 long scales to 75, 75, 1.5.
                                                    scales = Matrix.CreateScale(new Vector3(trailScaleX, trailScaleY, trailSize * 1f) * 0.0005f);
                                                    trailWorld = turningExhaust * scales * rotation;
                                                    gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].worldMatrix = trailWorld;
                                                    if (a == 1)
                                                    {
                                                        // Segment 1's matrix is fixed from here on, since
                                                        // needsMatrix stays false unless something else sets
                                                        // it again.
                                                        gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].needsMatrix = false;
                                                    }
                                                }
                                                else
                                                {
                                                    trailWorld = gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].worldMatrix;
                                                }
                                            }
                                            else
                                            {
                                                trailWorld = gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].worldMatrix;
                                            }

                                            // Same alpha pairing and capping as above.
                                            alpha = gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a].alpha;
                                            alphaNext = alpha;
                                            if (a == 0)
                                            {
                                                alpha = 1f;
                                            }
                                            if (a + 1 < gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails.Count)
                                            {
                                                alphaNext = gridGame.ActiveObjects[index3].Weapons[w].exhaustTrails[a + 1].alpha;
                                            }
                                            else
                                            {
                                                alphaNext = 0f;
                                            }
                                            if (alphaNext > alpha)
                                            {
                                                alphaNext = alpha;
                                            }

                                            // The matrix and color are added as a matching pair,
                                            // keeping both lists aligned for the copy below.
                                            instanceListFighter.Add(trailWorld);
                                            if (gridGame.ActiveObjects[index3].Weapons[w].veterancyLevel3)
                                            {
                                                instanceListColor.Add(new Color(0f, 1f, alphaNext, alpha));
                                            }
                                            else
                                            {
                                                instanceListColor.Add(new Color(1f, 1f, alphaNext, alpha));
                                            }

                                            totesVis++;

                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }


            // Final batch. After this call, instanceTransforms and colorArray hold the "engine3"
            // data, or the previous pass's data if this pass found nothing.
            if (totesVis > 0)
            {
                if (fighterTransforms == null)
                {
                    fighterTransforms = new Matrix[engineTrailModel1.Bones.Count];
                    engineTrailModel1.CopyAbsoluteBoneTransformsTo(fighterTransforms);
                }

                Array.Resize(ref instanceTransforms, totesVis);
                Array.Resize(ref colorArray, totesVis);

                for (int i = 0; i < instanceListFighter.Count; i++)
                {
                    instanceTransforms[i] = instanceListFighter[i];
                    colorArray[i] = new Color((int)instanceListColor[i].R, 1, (int)instanceListColor[i].B, (int)instanceListColor[i].A);
                }

                // Issues the last instanced draw of the call, with the device states set at the
                // start still in effect.
                DrawModelHardwareInstancing(engineTrailModel1, fighterTransforms, instanceTransforms, colorArray, View, Projection, 1f, texture, true);
            }
        }
    }
}
