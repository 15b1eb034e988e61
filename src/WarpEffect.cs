/*
 * Spawns a warp burst by appending 55 sprite effects to game1.ActiveSpriteEffects around the
 * source object, and draws nothing itself. It adds 35 twisting cones, 10 explosion sprites, then 5
 * growing and 5 shrinking ring explosions stacked upward along Y. Each effect is appended, given
 * damage 0 and initialized, then configured through the last list index. Because of that order,
 * the settings written after Initialize override its defaults, and the ones that multiply scale
 * values Initialize already set. All randomness comes from one generator seeded by
 * game1.RandomSeed().
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Inherits from ExplosionEffects but only overrides Initialize; the spawned effects are
    /// updated and drawn by whatever processes ActiveSpriteEffects.
    /// </summary>
    public class WarpEffect : ExplosionEffects
    {
        // the explosionEffect is not drawn here, instead it creates the
        // component effects

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            GameObject sourceObject)
        {
            // random number generator
            Random randomNumber = new Random(game1.RandomSeed());

            // position for spawning objects
            Vector3 randomRotation = new Vector3(0, 0, 0);
            // Added to the source position for every spawned effect; the cones and explosions use
            // Y = 1000, the rings reuse it as a running stack height.
            Vector3 randomOffset = new Vector3(0, 0, 0);

            // 2 for the cones and explosions (sizes 20 and 30), then reset to 10 and stepped by 15
            // for the rings.
            float coreSize = 10;

            Vector3 randomUnitVector = new Vector3(1, 0, 0);

            randomNumber.Next(10, 40);

            randomNumber.Next(1, 10);

            randomUnitVector.X = randomNumber.Next(-360, 360);
            randomUnitVector.Y = randomNumber.Next(-360, 360) * 0.5f;
            randomUnitVector.Z = randomNumber.Next(-360, 360);
            randomUnitVector.Normalize();

            // explode core
            randomRotation = -unitRotation;
            randomRotation.Y += MathHelper.Pi;
            coreSize = 2;
            randomOffset.Y = 1000;

            

            // Random.Next upper bounds are exclusive, so yaw values run 0 to 359 and the tilts
            // below 0 to 44.
            for (int i = 0; i < 35; i++)
            {
                randomRotation = new Vector3(0, randomNumber.Next(0, 360), 0);

                // Only the first five cones get a random X and Z tilt; the rest differ only in
                // yaw.
                if (i < 5)
                {
                    randomRotation = new Vector3(randomNumber.Next(0, 45), randomNumber.Next(0, 360),
                    randomNumber.Next(0, 45));
                }

                SpriteEffectTwistingCone1 spriteEffect1 = new SpriteEffectTwistingCone1();
                game1.ActiveSpriteEffects.Add(spriteEffect1);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content,
                    game1.GraphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem =
                    sourceObject.currentSystem;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = coreSize * 10;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;

                // Cones start in sequence: i = 0 at 0.1 and i = 34 at 0.1 + 34/40 = 0.95.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f + i / 40f;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                // Lifespan rises by 10 per cone, from 1800 to 2140. Fade-in ends at 40% of it and
                // fade-out begins at 70%, so for i = 0 these are 720 and 1260.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = (1800) + (i * 10);
                // Multiplies the rate Initialize set rather than replacing it, so the cone expands
                // at 15% of its default.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.15f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.4f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.7f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color =
                new Vector3(100, 255, 225);

                // The first ten cones get random colours averaged with (100, 255, 255). Integer
                // division keeps red between 50 and 177 and green and blue between 127 and 254,
                // and they get a lower alpha multiplier.
                if (i < 10)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color =
                        new Vector3((randomNumber.Next(0, 255) + 100) / 2,
                        (randomNumber.Next(0, 255) + 255) / 2,
                        (randomNumber.Next(0, 255) + 255) / 2);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 1.5f;
                }

            }

            // These ten explosions share the cones' offset but take a fully random rotation on all
            // three axes.
            for (int i = 0; i < 10; i++)
            {
                randomRotation = new Vector3(randomNumber.Next(0, 360), randomNumber.Next(0, 360),
                    randomNumber.Next(0, 360));
                
                SpriteEffectExplosion3 spriteEffect1 = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(spriteEffect1);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content,
                    graphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem =
                    sourceObject.currentSystem;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = coreSize * 15;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;

                // They start between 1.5 and 1.725, after every cone has started.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.5f +
                    i / 40f;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                // Lifespan runs from 1000 to 1450; unlike the cones, explodeRate is set outright
                // to 10 rather than scaled.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = (1000) + (i * 50);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = 10f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color =
                new Vector3(175, 200, 255);
                
            }

            // set positioning
            randomRotation = new Vector3(0f, 0f, 0f);
            randomOffset = new Vector3(0f, 0f, 0f);
            coreSize = 10;


            // large burst ring explosions
            randomRotation = new Vector3(0f, 0f, 0f);
            // Each large ring sits 1000 higher than the last (Y offsets 1000 to 5000) and grows by
            // 15 (sizes 25, 40, 55, 70, 85); yaw is accumulated, not reset per ring.
            for (int i = 0; i < 5; i++)
            {
                randomRotation.Y += randomNumber.Next(0, 360);
                randomOffset.Y += 1000f;
                coreSize += 15;
                SpriteEffectRingExplosion1 spriteEffect1 = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(spriteEffect1);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content,
                    graphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem =
                    sourceObject.currentSystem;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = coreSize;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.55f;
                // The expansion scale goes from 0.3 for i = 0 to 0.5 for i = 4, applied to the
                // default from Initialize.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.3f + i * 0.05f;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = (900) + (i * 10);

                // Fade-in ends at 5% of lifespan (45 for i = 0) and fade-out starts at 50% (450).
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.05f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.5f;
                // Large rings keep full alpha multiplier and the colour from Initialize, since
                // reColor is not set here.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 1.0f;
            }

            // small burst ring explosions
            for (int i = 0; i < 5; i++)
            {
                // The small rings continue upward from the large ones (Y offsets 6000 to 10000)
                // while size shrinks back: 70, 55, 40, 25, 10.
                randomRotation.Y += randomNumber.Next(0, 360);
                randomOffset.Y += 1000f;
                coreSize -= 15;
                SpriteEffectRingExplosion1 spriteEffect1 = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(spriteEffect1);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content,
                    graphicsDevice, sourceObject.position + randomOffset, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem =
                    sourceObject.currentSystem;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = coreSize;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;

                // Small rings start at 1.5, slightly before the large ones at 1.55.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.3f + i * 0.05f;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = (900) + (i * 10);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.05f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart =
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.5f;
                // Half the alpha of the large rings, and recoloured to the same cyan as the
                // undecorated cones.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.5f;


                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color =
                new Vector3(100, 255, 225);
            }
        }
    }
}
