/*
 * Decides which active projectiles and sprite effects to draw, then renders meshes with hardware
 * instancing. DrawParticles culls the game's active projectile and sprite-effect lists against the
 * camera frustum and an effects view distance. It rebuilds the shared visible lists and passes
 * them to the projectile and particle instancing helpers, one named type at a time, in a fixed
 * order. The two model-drawing methods copy per-instance matrices and colors into dynamic vertex
 * buffers held as fields. They bind those buffers next to each mesh part's own buffers, set effect
 * parameters and issue one instanced draw per part and pass. Both methods share the same two
 * instance buffers and the effect field, and the buffers only ever grow.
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
    public partial class ObjectGrid
    {

        //
        //  DRAW UNIT PARTICLES
        //
        public void DrawParticles(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            // Only a grid whose extraIndex is still at its default of -1 builds the visible lists
            // and draws particles; any other value leaves the shared visible lists and flags
            // untouched for this call.
            if (extraIndex != -1)
            {
                return;
            }

            //PARTICLES
            gridGame.CurrentlyVisibleProjectiles.Clear();
            // The visible projectile list was just cleared, so it holds only this frame's result,
            // and every branch below writes currentlyVisible. A projectile that was visible last
            // frame but is culled now is therefore reset to false rather than keeping a stale
            // true.
            for (int i = 0; i < gridGame.ActiveProjectiles.Count; i++)
            {
                // Only a position reported as fully contained by the camera frustum passes; any
                // other containment result falls to the else branch and marks the projectile not
                // visible.
                if (gridGame.frustum.Contains(gridGame.ActiveProjectiles[i].position) == ContainmentType.Contains)
                {
                    bool canDraw = true;
                    // Projectiles flagged with ignoreViewSliderLimit skip the distance test and
                    // are drawn whenever they are inside the frustum.
                    if (!gridGame.ActiveProjectiles[i].ignoreViewSliderLimit)
                    {
                        // Straight-line distance from the camera to the projectile, compared
                        // against the effects view slider setting below.
                        float distance = Vector3.Distance(gridGame.cameraPosition, gridGame.ActiveProjectiles[i].position);
                        // The comparison is strict, so with a slider of 5000 a projectile 4999
                        // units away is drawn and one exactly 5000 away is not. A slider value of
                        // 4000000 or more turns the distance limit off entirely.
                        canDraw = distance < gridGame.gameSettings.effectsViewSlider || gridGame.gameSettings.effectsViewSlider >= 4000000f;
                    }

                    if (canDraw)
                    {
                        // The flag is stored on the projectile itself, so it holds this frame's
                        // visibility until the next call rewrites it.
                        gridGame.ActiveProjectiles[i].currentlyVisible = true;
                        gridGame.CurrentlyVisibleProjectiles.Add(gridGame.ActiveProjectiles[i]);
                    }
                    else
                    {
                        // In the frustum but beyond the view distance: the projectile is not added
                        // to the visible list and its flag is cleared.
                        gridGame.ActiveProjectiles[i].currentlyVisible = false;
                    }
                }
                else
                {
                    // Outside the frustum: cleared the same way as the too-far case.
                    gridGame.ActiveProjectiles[i].currentlyVisible = false;
                }
            }

            // The sprite-effect pass mirrors the projectile pass, but it sets no per-effect
            // visibility flag and has no ignore-the-slider option. Effects that fail a test are
            // simply left out of the list.
            gridGame.CurrentlyVisibleSpriteEffects.Clear();
            for (int i = 0; i < gridGame.ActiveSpriteEffects.Count; i++)
            {
                if (gridGame.frustum.Contains(gridGame.ActiveSpriteEffects[i].position) == ContainmentType.Contains)
                {
                    // The same camera distance and 4000000 slider cut-off as for projectiles.
                    float distance = Vector3.Distance(gridGame.cameraPosition, gridGame.ActiveSpriteEffects[i].position);
                    bool canDrawDistance = distance < gridGame.gameSettings.effectsViewSlider || gridGame.gameSettings.effectsViewSlider >= 4000000f;

                    // Low-quality effects that are inside the frustum are kept at any distance;
                    // the view slider limits only the others.
                    if (canDrawDistance || gridGame.ActiveSpriteEffects[i].isLowQuality == true)
                    {
                        // An effect that follows a unit is shown only if that unit can still be
                        // found and is itself visible. Otherwise it is skipped for this frame but
                        // stays in the active list.
                        if (gridGame.ActiveSpriteEffects[i].followsUnit)
                        {
                            // Looks up the followed unit's position in ActiveObjects by its ID; -1
                            // means no such object, and the effect is then left out of this
                            // frame's list.
                            int index = gridGame.FindObjectWithIndex(gridGame.ActiveSpriteEffects[i].unitIDToFollow);
                            if (index != -1)
                            {
                                // Ties the effect's visibility to the unit's own visible flag, so
                                // an effect on a hidden unit is not drawn even when its own
                                // position passes the frustum and distance tests.
                                if (gridGame.ActiveObjects[index].visible)
                                {
                                    gridGame.CurrentlyVisibleSpriteEffects.Add(gridGame.ActiveSpriteEffects[i]);
                                }
                            }
                        }
                        else
                        {
                            // Free-standing effects need only the frustum and distance or
                            // low-quality test.
                            gridGame.CurrentlyVisibleSpriteEffects.Add(gridGame.ActiveSpriteEffects[i]);
                        }
                    }
                }
            }

            //PARTICLES
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("artilleryBolt", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            // Every call receives the whole visible projectile list together with a type name. The
            // order of these calls is the order in which the types are submitted to the GPU, so
            // moving a line changes which projectile types draw over which.
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("laserBolt1Red", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("laserBolt1", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("laserBolt1Blue", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("laserBolt1Purple", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("laserBolt1Yellow", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("laserBoltWhite1", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("laserBolt1RedTrail", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("plasmaBall", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("hangarDrone", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("repairDrone", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("assaultDrone", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("wavePulse", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("wavePulse2", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("wavePulse3", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("rocket", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("artilleryRocket", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("superMissileC", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("clusterMissileS1", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("superMissileF", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("FClusterMissileS1", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            // The mine-related types are drawn after the missiles and before the shockwave parts.
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("mineMissile1", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("proximityMine1", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("proximityMineSetup1", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("proximityMineSetup2", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            
            // Shockwave parts are the last projectile type submitted, just before the particle
            // timers are updated.
            gridGame.level1.objectGridResources.projectileInstance.DrawEveryInstanceOfProjectile("shockwavePart", gridGame.CurrentlyVisibleProjectiles, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            //PARTICLES
            gridGame.level1.objectGridResources.particleInstance.UpdateParticleTimers();

            // UpdateParticleTimers runs once, before any particle type is drawn, so every type
            // below sees the same timer state within a frame. As with projectiles, the full
            // visible effect list goes to each call with a type name, and call order is submission
            // order.
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosion1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosion2", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosion3", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosion4", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosion5", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosion6", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectSphereExplosion1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectRingExplosion1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectMovingExplosion1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectTwistingCone1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectFire1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectFlatCone1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectMovingWave1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectMovingWave2", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            // The only call that passes "glass" as the second argument; every other sprite-effect
            // type passes "particle".
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectCCGlass1", "glass", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            // The two lighting sprite types are submitted after the glass effect.
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectUCSLights", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectEFrSLights", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            // Cloud, dark-explosion and planet-explosion types follow the lights.
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectDarkClouds", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectClouds", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosionDark", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectExplosionPlanetRed", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            // The warp flash is drawn after the cloud and explosion group.
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectWarpFlash1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            // Construction sprites come next.
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("SpriteEffectConstruction", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);

            // The upgrade sprite types are drawn last, after every other effect.
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("upgradeSprite1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("upgradeSpriteW1", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("upgradeSpriteDoubleP", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("upgradeSpriteCredits", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
            gridGame.level1.objectGridResources.particleInstance.DrawEveryInstanceOfParticle("upgradeSpriteExp", "particle", gridGame.CurrentlyVisibleSpriteEffects, gridGame, gameTime, gridGame.GraphicsDevice, View, Projection);
        }

        private DisplayModelInstance displayModelInstance = new DisplayModelInstance();

        /// <summary>
        /// Draws instances.Length copies of each mesh part of the model in one instanced call per
        /// effect pass. Each copy takes its placement from the matching entry of instances and its
        /// color from the matching entry of colorInstances. It uses whatever Effect the shared
        /// effect field currently holds, and sets isExhaust from isEngineTrail, with recoloring
        /// turned off and a white player color.
        /// </summary>
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D tex, bool isEngineTrail)
        {
            // With no instances nothing is uploaded or drawn, and no zero-length buffer is ever
            // created.
            if (instances.Length == 0)
                return;

            // Set the instance data
            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                    instanceVertexBuffer.Dispose();
                // The buffer only grows. For example, a call with 50 instances creates a 50-slot
                // buffer, a later call with 80 disposes it and creates an 80-slot one, and a
                // following call with 30 reuses the 80-slot buffer and fills only its first 30
                // slots.
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }
            // Discard lets the driver hand out fresh memory instead of waiting for earlier draws
            // that still read the old contents. Only the first instances.Length slots are written,
            // which matches the instance count used in the draw.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // Set the color instance data
            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                    instanceVertexBuffer2.Dispose();
                // The color buffer is sized from colorInstances independently of the matrix
                // buffer. Each drawn instance reads one color at its own index, so colorInstances
                // is expected to have at least instances.Length entries.
                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }
            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);

            // Draw model meshes
            foreach (var mesh in model.Meshes)
            {
                foreach (var part in mesh.MeshParts)
                {
                    // Stream 0 is the mesh part's own vertices, stepping per vertex (frequency 0).
                    // Streams 1 and 2 step once per instance (frequency 1), so instance n reads
                    // the nth matrix and the nth color.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                        new VertexBufferBinding(part.VertexBuffer, part.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                    );
                    // The mesh part's index buffer has to be bound before DrawInstancedPrimitives,
                    // which is an indexed draw.
                    gridGame.GraphicsDevice.Indices = part.IndexBuffer;

                    // World carries only the mesh's bone transform from modelBones, indexed by the
                    // mesh's parent bone. Each copy's own placement comes in through the
                    // per-instance matrix stream instead.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(tex);

                    // The engine-trail flag is passed straight through to the shader's isExhaust
                    // parameter.
                    if (isEngineTrail == true)
                    {
                        effect.Parameters["isExhaust"].SetValue(true);
                    }
                    else
                    {
                        effect.Parameters["isExhaust"].SetValue(false);
                    }

                    // Recoloring is turned off and the player color is left white, so instance
                    // colors and the texture are not tinted by a team color here.
                    effect.Parameters["reColor"].SetValue(false);
                    effect.Parameters["playerColor"].SetValue(new Vector3(1, 1, 1));
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    // No diffuse light, and a fixed yellowish ambient of (1, 1, 0.5).
                    effect.Parameters["DiffuseLight"].SetValue(new Vector3(0, 0, 0));
                    effect.Parameters["AmbientLight"].SetValue(new Vector3(1, 1, .5f));
                    // SunPosition is set only when the visible system index resolves to a solar
                    // system. When the lookup returns -1 the parameter keeps whatever value the
                    // effect last had.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        effect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);
                    }
                    // Every pass of the current technique is applied and drawn separately, so a
                    // technique with two passes draws each part twice.
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        // BaseVertex is 0 because the part's VertexOffset is already applied
                        // through the stream-0 binding.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                            PrimitiveType.TriangleList,
                            0, // BaseVertex
                            0, // MinVertexIndex
                            part.NumVertices, // NumVertices
                            part.StartIndex, // StartIndex
                            part.PrimitiveCount, // PrimitiveCount
                            instances.Length // InstanceCount
                        );
                    }
                }
            }
        }

        /// <summary>
        /// The beam variant of the instancing draw. It shares both instance buffers and their
        /// grow-only rule with DrawModelHardwareInstancing. It differs in the effect settings:
        /// recoloring on with player color (100, 1, 1), isExhaust always off, and texture wrap and
        /// scroll both disabled.
        /// </summary>
        public void DrawModelHardwareInstancingBeams(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D tex)
        {
            // An empty instance list returns before any buffer is touched, as in the non-beam
            // method.
            if (instances.Length == 0)
                return;

            // Set the instance data
            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                    instanceVertexBuffer.Dispose();
                // The same grow-only reallocation of the shared matrix buffer as in
                // DrawModelHardwareInstancing, so whichever method runs with the larger count sets
                // its size.
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }
            // Overwrites the shared buffer with Discard; whatever the other method last wrote
            // there is replaced.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            // Set the color instance data
            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                    instanceVertexBuffer2.Dispose();
                // The color buffer is shared and sized the same way, growing only when
                // colorInstances is longer than its current capacity.
                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }
            // Each drawn instance reads one color at its own index from this stream.
            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);

            // Draw model meshes
            foreach (var mesh in model.Meshes)
            {
                foreach (var part in mesh.MeshParts)
                {
                    // The same stream layout: mesh vertices per vertex, then matrices and colors
                    // once per instance.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                        new VertexBufferBinding(part.VertexBuffer, part.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                    );
                    // The part's index buffer is bound for the indexed instanced draw.
                    gridGame.GraphicsDevice.Indices = part.IndexBuffer;

                    // ContentManager caches loaded assets by name, so after the first load this
                    // returns the same Effect instance. Because it writes to the shared effect
                    // field, any later call to DrawModelHardwareInstancing also uses this effect
                    // until the field is assigned again.
                    effect = gridGame.Content.Load<Effect>("Effects\\ProjectileEffect");

                    // Only the bone transform goes into World; placement again comes from the
                    // per-instance matrix stream.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(tex);

                    // Beams never use the exhaust path.
                    effect.Parameters["isExhaust"].SetValue(false);

                    // Recoloring is turned on with a player color of (100, 1, 1).
                    effect.Parameters["reColor"].SetValue(true);
                    effect.Parameters["playerColor"].SetValue(new Vector3(100, 1, 1));
                    // The same transparency, lighting and ambient values as the non-beam method.
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    effect.Parameters["DiffuseLight"].SetValue(new Vector3(0, 0, 0));
                    effect.Parameters["AmbientLight"].SetValue(new Vector3(1, 1, .5f));
                    // As before, SunPosition keeps its previous value when the visible system
                    // cannot be found.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        effect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);
                    }

                    // Texture wrapping is turned off and the texture offset is fixed at zero, so
                    // the texture does not scroll.
                    effect.Parameters["wrapAround"].SetValue(false);
                    Vector2 moveTextureCoords = Vector2.Zero;
                    effect.Parameters["moveTextureCoords"].SetValue(moveTextureCoords);

                    // One instanced draw per technique pass and mesh part, with instances.Length
                    // copies.
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        // BaseVertex is 0 because the vertex offset is already applied through the
                        // stream-0 binding.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                            PrimitiveType.TriangleList,
                            0, // BaseVertex
                            0, // MinVertexIndex
                            part.NumVertices, // NumVertices
                            part.StartIndex, // StartIndex
                            part.PrimitiveCount, // PrimitiveCount
                            instances.Length // InstanceCount
                        );
                    }
                }
            }
        }

        /// <summary>
        /// The count starts at 1000; the two shield model lists start empty.
        /// </summary>
        public int triggerShieldModelsCount = 1000;
        public List<DisplayModel> triggerShieldModels = new List<DisplayModel>();
        public List<DisplayModel> triggerShieldModels2 = new List<DisplayModel>();
        /// <summary>
        /// The timer starts equal to its maximum of one.
        /// </summary>
        public float territoryChangeTimer = 1f;
        public float territoryChangeTimerMax = 1f;

        private List<Weapon> weaponListA = new List<Weapon>();
        private List<Weapon> weaponList = new List<Weapon>();
        private List<VisibleObjectData> weaponTypeList = new List<VisibleObjectData>();
        private List<Matrix> instanceListFog = new List<Matrix>();
        private List<Color> instanceListColorFog = new List<Color>();
        private List<Matrix> instanceListGrid = new List<Matrix>();
        private List<Color> instanceListColorGrid = new List<Color>();
        /// <summary>
        /// Public lists of visible object indices and their type data, created empty with the grid.
        /// </summary>
        public List<int> allVisibleObjects = new List<int>();
        public List<int> allVisibleObjectsB = new List<int>();
        public List<VisibleObjectData> allVisibleTypes = new List<VisibleObjectData>();
        /// <summary>
        /// Default grid dimensions: three Y levels and a size vector of (1000, 10, 1000).
        /// </summary>
        public int levelsY = 3;
        public Vector3 size = new Vector3(1000, 10, 1000);
        public List<ObjectGridContainer> objectContainers = new List<ObjectGridContainer>();
        System.Random randOG = new System.Random();
        /// <summary>
        /// Left at -1, this lets DrawParticles run; any other value makes it return immediately.
        /// </summary>
        public int extraIndex = -1;
        public Vector3 offsetPosition = new Vector3(0, 0, 0);

        public List<WormholeEntrance> wormholeEntrances = new List<WormholeEntrance>();
        /// <summary>
        /// Minimum and maximum corners are the same point, so this box starts with zero volume at
        /// (10000, 10000, 10000).
        /// </summary>
        BoundingBox addIDBB = new BoundingBox(new Vector3(10000, 10000, 10000), new Vector3(10000, 10000, 10000));
        public List<ObjectGridQuadTree> coordInCircleList = new List<ObjectGridQuadTree>();
        /// <summary>
        /// Starts at the origin.
        /// </summary>
        public Vector3 lastCamPos = new Vector3(0, 0, 0);
        private List<Matrix> instanceListB1 = new List<Matrix>();
        private List<Color> instanceListColorB1 = new List<Color>();
        private List<Matrix> instanceListB2 = new List<Matrix>();
        private List<Color> instanceListColorB2 = new List<Color>();
        private List<Matrix> instanceListFighter = new List<Matrix>();
        private List<Color> instanceListColor = new List<Color>();

        // Instance-related properties
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration(
            new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
            new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
            new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
            new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3)
        );

        /// <summary>
        /// The matrix declaration above splits each 64-byte Matrix into four Vector4 rows at byte
        /// offsets 0, 16, 32 and 48, tagged BLENDWEIGHT0 to 3, for stream 1. This one gives each
        /// instance a single 4-byte Color as COLOR0 for stream 2, matching the Color[] uploaded
        /// into instanceVertexBuffer2. Both are static, so every grid shares the same layouts.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration(
            new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0)
        );
    }

}
