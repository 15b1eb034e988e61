/*
 * Builds a fighter's death explosion in one call by pushing several layers of sprite effects into
 * game1.ActiveSpriteEffects at the destroyed object's position, then possibly playing an explosion
 * sound. Particle quality 0 to 3 sets a density of 1 to 4 and an alpha divisor of 1.1, 1.41, 1.73
 * or 2.0; a higher divisor dims each sprite. Every layer is skipped when the camera is at or
 * beyond effectsViewSlider, unless the slider is 4000000 or more, which removes the distance
 * limit. Sprites take the object's last-frame motion direction and a share of its speed, so the
 * blast drifts with the wreck.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FighterExplosionEffect : ExplosionEffects
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            float cameraDistance = Vector3.Distance(sourceObject.position, game1.cameraPosition);

            // All random rotations, spins and speeds come from one generator seeded by
            // game1.RandomSeed().
            Random rand = new Random(game1.RandomSeed());
            Vector3 randomRotation = new Vector3(0, 0, 0);
            Vector3 randomOffset = new Vector3(0, 0, 0);
            Vector3 randomSpin = new Vector3(1, 0, 0);

            float randomDistance = (float)rand.Next(10, 40);
            // Motion direction is the step since the last frame. A stationary object leaves it at
            // zero, the check skips Normalize in that case, and those sprites then get no
            // motion-based direction.
            Vector3 motionDirection = sourceObject.position - sourceObject.lastPosition;
            if (motionDirection != Vector3.Zero)
            {
                motionDirection.Normalize();
            }
            float motionDistance = Vector3.Distance(sourceObject.position, sourceObject.lastPosition);

            float particleDensity = 1.0f;
            float scaleIncreaseMult = 1.0f;
            // Quality values outside 0 to 3 keep the defaults of density 1 and divisor 1.0.
            if (game1.gameSettings.particleQuality == 0)
            {
                particleDensity = 1.0f;
                scaleIncreaseMult = 1.1f;
            }
            if (game1.gameSettings.particleQuality == 1)
            {
                particleDensity = 2f;
                scaleIncreaseMult = 1.41f;
            }
            if (game1.gameSettings.particleQuality == 2)
            {
                particleDensity = 3f;
                scaleIncreaseMult = 1.73f;
            }
            if (game1.gameSettings.particleQuality == 3)
            {
                particleDensity = 4f;
                scaleIncreaseMult = 2.0f;
            }

            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // First layer: 4 * density Explosion2 sprites (4, 8, 12 or 16), each with a random
                // rotation of 0 to 359 per axis. They live shorter (x0.9), grow five times faster
                // and are marked low quality.
                for (int k = 0; k < (4.0f * particleDensity); k++)
                {
                    randomRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                    game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion2());
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.9f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 5;
                    // k * 0.001 nudges each sprite's direction and speed factors slightly apart;
                    // for example, k = 3 gives 0.503 and 0.753.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = motionDirection * (0.5f + (k * 0.001f));
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = sourceObject.speed * (0.75f + (k * 0.001f));
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1.25f / scaleIncreaseMult;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                }
            }

            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // Second layer: the same count of Explosion3 sprites, living longer (x1.2),
                // growing four times faster and drifting a bit slower at 0.4 of the motion
                // direction.
                for (int k = 0; k < (4.0f * particleDensity); k++)
                {
                    randomRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                    game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion3());
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 4;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = motionDirection * (0.4f + (k * 0.001f));
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = sourceObject.speed * (0.75f + (k * 0.001f));
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1.25f / scaleIncreaseMult;
                }
            }
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // Third layer: one sphere explosion per density step. currentLife is reset so it
                // starts from the beginning, and it has a shorter life (x0.66), a fifth of the
                // growth rate and a quarter of the object's speed.
                for (int k = 0; k < (1.0f * particleDensity); k++)
                {
                    randomRotation = new Vector3(0, 0, 0);
                    game1.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = motionDirection * 0.25f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = sourceObject.speed * 0.25f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1.0f / scaleIncreaseMult;
                }
            }
            // The scattered debris layer is added only above 20 frames per second and at particle
            // quality above 0.
            if (game1.frameRate > 20 && game1.gameSettings.particleQuality > 0)
            {
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // The outer count is 4 * divisor rounded up by the loop test: 6 groups at quality
                // 1 (5.64), 7 at quality 2 (6.92) and 8 at quality 3. Each group has 2 * density
                // sprites, so quality 1 adds 6 x 4 = 24 and quality 3 adds 8 x 8 = 64.
                for (int j = 0; j < (4.0f * scaleIncreaseMult); j++)
                {

                    // Each group shares one random unit direction and a speed of 25 to 49, so its
                    // sprites fly out together and differ only by rotation.
                    randomDistance = rand.Next(25, 50);
                    randomSpin.X = rand.Next(-360, 360);
                    randomSpin.Y = rand.Next(-360, 360);
                    randomSpin.Z = rand.Next(-360, 360);
                    randomSpin.Normalize();

                    for (int k = 0; k < (2.0f * particleDensity); k++)
                    {

                        randomRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                        game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion4());
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.75f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.66f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomDistance;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = randomSpin;
                        // The object's motion direction, scaled near 0.25, is added on top so the
                        // debris leans the way the fighter was moving.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction += (motionDirection * (0.25f + (j * 0.001f)));
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / scaleIncreaseMult;
                    }
                }
            }
            }

            // Unlike the sprite layers, the sound requires the object to be visible when inside
            // the distance limit; a slider of 4000000 or more plays it regardless.
            if ((sourceObject.visible == true && cameraDistance < game1.gameSettings.effectsViewSlider) || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                for (int i = 0; i < 1; i++)
                {
                    if(rand.Next(0, 100) > 60)
                    {
                        game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1.0f, 0, 0, false);
                    }
                    else
                    {
                        game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1.0f, 0, 0, false);
                    }
                }
            }
        }
    }
}
