/*
 * Spawns the particle burst, shock rings and explosion sound for a destroyed object, all inside
 * one Initialize call. The game's particle quality setting (0–3) fixes a count multiplier and a
 * modifier that scales some counts and speeds and divides alpha. The camera's distance to the
 * object, compared with the effects view slider, decides whether the detailed layers spawn; one
 * Explosion3 layer spawns at any distance. Each effect is pushed onto the game's
 * ActiveSpriteEffects list, given the source object's currentSystem, and adjusted after its own
 * Initialize. One random generator seeded from the game supplies every direction, rotation and
 * speed.
 */
using System;
using System.Security.Cryptography;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class FrigateExplosionEffect : ExplosionEffects
    {
        /// <summary>
        /// Reads only sourceObject's position and currentSystem. offset stays zero until the ring
        /// section, so every particle starts at the object's position.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            // Measured once; this one distance gates all three detailed sections. At setting 2 a
            // near explosion spawns 15 + 36 + 6 + 54 + 10 = 121 effects, while a far one spawns
            // only the 36 Explosion3 particles.
            float cameraDistance = Vector3.Distance(sourceObject.position, game1.cameraPosition);
            Random rand = new Random(game1.RandomSeed());
            Vector3 rotation = new Vector3(0, 0, 0);
            Vector3 offset = new Vector3(0, 0, 0);
            float height = 10f;
            Vector3 direction = new Vector3(1, 0, 0);
            float speedScalar = rand.Next(10, 40);
            // These defaults of 1 and 1 hold for any setting outside 0–3.
            float particleQuality = 1;
            float particleQualityModifier = 1;
            // Settings 0–3 map to count multipliers 1–4. The modifier is 1.1 at the lowest setting
            // and close to the square root of the multiplier above it (1.41, 1.73, 2), so it grows
            // more slowly than the particle count.
            if (game1.gameSettings.particleQuality == 0)
            {
                particleQuality = 1;
                particleQualityModifier = 1.1f;
            }
            if (game1.gameSettings.particleQuality == 1)
            {
                particleQuality = 2;
                particleQualityModifier = 1.41f;
            }
            if (game1.gameSettings.particleQuality == 2)
            {
                particleQuality = 3;
                particleQualityModifier = 1.73f;
            }
            if (game1.gameSettings.particleQuality == 3)
            {
                particleQuality = 4;
                particleQualityModifier = 2;
            }
            #region subExplosions
            // Detailed layers spawn when the camera is nearer than the slider value, or at any
            // distance once the slider is 4000000 or above.
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                //high detail
                for (int i = 0; i < 5 * particleQuality; i++)
                {
                    // Each Explosion2 particle gets its own random rotation; there are 5 ×
                    // multiplier of them, 15 at setting 2.
                    rotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                    // Each component is an integer from -360 to 359 and the vector is then
                    // normalized, giving a random direction of unit length.
                    direction.X = rand.Next(-360, 360);
                    direction.Y = rand.Next(-360, 360);
                    direction.Z = rand.Next(-360, 360);
                    direction.Normalize();
                    // Speed is modifier × (0..29) × 0.25, so at setting 3 it ranges from 0 to
                    // 14.5.
                    speedScalar = particleQualityModifier * rand.Next(0, 30) * 0.25f;
                    SpriteEffectExplosion2 effect = new SpriteEffectExplosion2();
                    game1.ActiveSpriteEffects.Add(effect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice,
                        sourceObject.position + offset,
                        rotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.15f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 12f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speedScalar;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                    // Alpha is divided by the modifier, so denser settings draw each particle
                    // fainter: 1/1.73 ≈ 0.58 at setting 2.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleQualityModifier;
                }
            }
            // No distance check here. There are six groups; each picks one direction shared by its
            // multiplier-many particles, so a group flies out as a cluster with differing
            // rotations and speeds.
            for (int i = 0; i < 6; i++)
            {
                direction.X = rand.Next(-360, 360);
                direction.Y = rand.Next(-360, 360);
                direction.Z = rand.Next(-360, 360);
                direction.Normalize();
                for (int k = 0; k < particleQuality; k++)
                {
                    rotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                    // Speed is multiplier × (0..29) × 0.33, up to 4 × 29 × 0.33 ≈ 38.3 at setting
                    // 3.
                    speedScalar = particleQuality * rand.Next(0, 30) * 0.33f;
                    SpriteEffectExplosion3 effect = new SpriteEffectExplosion3();
                    game1.ActiveSpriteEffects.Add(effect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice,
                    sourceObject.position + offset,
                    rotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.6f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 9f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speedScalar;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleQualityModifier;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    // Above setting 0, each particle gets a twin with the same rotation, direction
                    // and speed but a shorter lifespan and slower rate multiplier. This doubles
                    // the layer: 6 × 3 × 2 = 36 at setting 2, against only 6 at setting 0.
                    if (game1.gameSettings.particleQuality > 0)
                    {
                        effect = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(effect);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice,
                        sourceObject.position + offset,
                        rotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 5f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speedScalar;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleQualityModifier;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    }
                }
            }
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // Rotation is reset to zero, so the 2 × multiplier spheres are unrotated; their
                // lifespan and rate are halved and alpha is 0.75 divided by the modifier.
                rotation = new Vector3(0, 0, 0);
                for (int i = 0; i < 2 * particleQuality; i++)
                {
                    SpriteEffectSphereExplosion1 effect = new SpriteEffectSphereExplosion1();
                    game1.ActiveSpriteEffects.Add(effect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice,
                    sourceObject.position + offset,
                    rotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / particleQualityModifier;
                }
            }
            // Explosion4 streaks need both a setting above 0 and a passing distance test.
            if (game1.gameSettings.particleQuality > 0)
            {
                if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
                {
                    // The loop bound is a float, so the group count is 5 × modifier rounded up: 8
                    // at setting 1 (7.05), 9 at setting 2 (8.65), 10 at setting 3. Each group
                    // picks a speed of 25..59 and a direction shared by its 2 × multiplier
                    // particles, 54 particles in all at setting 2.
                    for (int i = 0; i < 5 * particleQualityModifier; i++)
                    {
                        speedScalar = rand.Next(25, 60);
                        direction.X = rand.Next(-360, 360);
                        direction.Y = rand.Next(-360, 360);
                        direction.Z = rand.Next(-360, 360);
                        direction.Normalize();
                        for (int k = 0; k < 2 * particleQuality; k++)
                        {
                            rotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                            SpriteEffectExplosion4 effect = new SpriteEffectExplosion4();
                            game1.ActiveSpriteEffects.Add(effect);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice,
                            sourceObject.position + offset,
                            rotation, 0);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speedScalar;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / particleQualityModifier;
                        }
                    }
                }
            }
            #endregion
            #region blasts
            // Ring section: offset rises 500 on Y before each ring, so the ten rings stack from
            // +500 to +5000 above the object. Height goes up by 2 before each use and then back
            // down, giving sizes 4 to 12 and then 10 down to 2.
            offset = new Vector3(0, 0, 0);
            height = 2f;
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                rotation = new Vector3(0, 0, 0);
                for (int i = 0; i < 5; i++)
                {
                    // rotation.Y accumulates random steps of 0..359, so each ring is turned
                    // differently about the vertical axis.
                    rotation.Y += rand.Next(0, 360);
                    offset.Y += 500;
                    height += 2;
                    SpriteEffectRingExplosion1 effect = new SpriteEffectRingExplosion1();
                    game1.ActiveSpriteEffects.Add(effect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice,
                    sourceObject.position + offset,
                    rotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = height;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    // Rings start with explode false and timeToExplode 0.2, with lifespan cut to
                    // 0.66 and rate to 0.2 of what they hold after Initialize.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = .2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= .2f;
                }
                for (int i = 0; i < 5; i++)
                {
                    rotation.Y += rand.Next(0, 360);
                    offset.Y += 500;
                    height -= 2;
                    SpriteEffectRingExplosion1 effect = new SpriteEffectRingExplosion1();
                    game1.ActiveSpriteEffects.Add(effect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice,
                    sourceObject.position + offset,
                    rotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = height;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = .2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= .2f;
                }
            }
            #endregion
            // Runs once: draws one value from the generator, which picks between the two calls,
            // and plays the explosion sound at the object's position.
            for (int i = 0; i < 1; i++)
            {
                if (rand.Next(0,100) > 60)
                {
                    game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1.0f, 0.0f, 0, false); 
                }
                else
                {
                    game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1.0f, 0.0f, 0, false); 
                }
            }
        }
    }
}
