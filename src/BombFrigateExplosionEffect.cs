/*
 * Spawns a burst of sprite effects at the source object's position, then plays explosion sounds
 * there. It reads particleQuality to pick a count multiplier (multRatio) and a fade divisor
 * (particleMult). Some groups are skipped when the camera is farther away than effectsViewSlider.
 * Every particle is appended to game1.ActiveSpriteEffects, initialized, and then has its fields
 * adjusted. One Random, seeded from game1.RandomSeed(), feeds all directions, rotations and speeds
 * in a fixed draw order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class BombFrigateExplosionEffect : ExplosionEffects
    {
        /// <summary>
        /// sourceObject supplies the position, currentSystem and sound location; the method only
        /// reads from it.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {

            // Distance from the camera to the explosion, used in the view-distance checks on the
            // gated groups below.
            float cameraDistance = Vector3.Distance(sourceObject.position, game1.cameraPosition);

            // One generator serves the whole burst and every Next call advances it, so adding or
            // removing a draw shifts all later random values.
            Random randd = new Random(game1.RandomSeed());

            Vector3 effectRotation = new Vector3(0, 0, 0);
            Vector3 effectFinalPosition = new Vector3(0, 0, 0);
            float initialSize = 10;
            Vector3 effectDirection = new Vector3(1, 0, 0);
            float effectSpeed = randd.Next(10, 40);

            float multRatio = 1;
            float particleMult = 1;

            // Quality levels 0 to 3 set multRatio to 1, 2, 3, 4 and particleMult to 1.1, 1.41,
            // 1.73, 2; any other value leaves both at 1. multRatio scales particle counts.
            // particleMult divides each particle's baseAlpha, and in two groups it also scales
            // speed or count.
            if (game1.gameSettings.particleQuality == 0)
            {
                multRatio = 1;
                particleMult = 1.1f;
            }
            if (game1.gameSettings.particleQuality == 1)
            {
                multRatio = 2;
                particleMult = 1.41f;
            }
            if (game1.gameSettings.particleQuality == 2)
            {
                multRatio = 3;
                particleMult = 1.73f;
            }
            if (game1.gameSettings.particleQuality == 3)
            {
                multRatio = 4;
                particleMult = 2f;
            }
            // Distance gate: the group runs when the camera is nearer than effectsViewSlider, or
            // at any distance when the slider is 4000000 or more. The SpriteEffectExplosion5 and
            // SpriteEffectExplosion3 groups below have no such gate and spawn at any distance.
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {

                // multRatio is a float, so the bound allows 5, 10, 15 or 20 particles for quality
                // 0 to 3.
                for (int i = 0; i < 5 * multRatio; i++)
                {
                    effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));
                    // Each axis is drawn from -360 up to 359 and the vector is normalized, giving
                    // a random unit direction for every particle.
                    effectDirection.X = randd.Next(-360, 360);
                    effectDirection.Y = randd.Next(-360, 360);
                    effectDirection.Z = randd.Next(-360, 360);
                    effectDirection.Normalize();
                    // Next(0, 30) returns 0 to 29. At quality 0 speed runs from 0 to 1.1 * 29 *
                    // 0.25 = 7.975, and at quality 3 it reaches 2 * 29 * 0.25 = 14.5.
                    effectSpeed = particleMult * randd.Next(0, 30) * 0.25f;

                    SpriteEffectExplosion2 newSpriteEffect = new SpriteEffectExplosion2();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect);
                    // The new effect is always the last list entry, so each property is set
                    // through Count - 1 right after Add.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    // Position is the source position plus effectFinalPosition, which stays zero
                    // until the ring section; the last argument is 0.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    // lifespan and explodeRate are multiplied rather than assigned, so the result
                    // depends on the value already present; they follow Initialize so they scale
                    // what it leaves.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10;

                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                    // Higher quality spawns more particles but draws each one fainter: baseAlpha
                    // is 1 / 1.1 ≈ 0.91 at quality 0 and 0.5 at quality 3.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / (float)particleMult;
                }
            }
            // Two passes of SpriteEffectExplosion5. Each pass draws one direction, and every
            // particle in that pass gets its own copy of that same Vector3 value.
            for (int i = 0; i < 2; i++)
            {
                effectDirection.X = randd.Next(-360, 360);
                effectDirection.Y = randd.Next(-360, 360);
                effectDirection.Z = randd.Next(-360, 360);
                effectDirection.Normalize();
                // multRatio particles per pass, plus a second one per iteration when quality is
                // above 0. Quality 0 gives 2 in total and quality 3 gives 2 * 4 * 2 = 16.
                for (int j = 0; j < multRatio; j++)
                {
                    effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));
                    // Speed here scales with multRatio rather than particleMult; at quality 3 it
                    // reaches 4 * 29 * 0.33 ≈ 38.3.
                    effectSpeed = (multRatio) * randd.Next(0, 30) * 0.33f;
                    // initialize the new effect.
                    SpriteEffectExplosion5 newSpriteEffect3 = new SpriteEffectExplosion5();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect3);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 12;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f / (float)particleMult);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 50, 50);

                    // The extra copy shares the rotation, speed and direction of the first one but
                    // uses an explodeRate multiplier of 15 instead of 12.
                    if (game1.gameSettings.particleQuality > 0)
                    {
                        // initialize the new effect.

                        newSpriteEffect3 = new SpriteEffectExplosion5();
                        game1.ActiveSpriteEffects.Add(newSpriteEffect3);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f / (float)particleMult);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 50, 50);
                    }
                }
            }
            // Same layout as the SpriteEffectExplosion5 group, but with SpriteEffectExplosion3 and
            // a larger speed factor of 0.45. explode starts false with timeToExplode set to 0.25
            // rather than true.
            for (int i = 0; i < 2; i++)
            {
                effectDirection.X = randd.Next(-360, 360);
                effectDirection.Y = randd.Next(-360, 360);
                effectDirection.Z = randd.Next(-360, 360);
                effectDirection.Normalize();
                for (int j = 0; j < multRatio; j++)
                {
                    effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));
                    effectSpeed = (multRatio) * randd.Next(0, 30) * 0.45f;
                    // initialize the new effect.
                    SpriteEffectExplosion3 newSpriteEffect3 = new SpriteEffectExplosion3();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect3);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10;

                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f / (float)particleMult);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 100, 50);

                    // The extra copy keeps lifespan unscaled and uses explodeRate * 8, against
                    // lifespan * 1.75 and explodeRate * 10 for the first copy.
                    if (game1.gameSettings.particleQuality > 0)
                    {

                        newSpriteEffect3 = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(newSpriteEffect3);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 8;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f / (float)particleMult);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 100, 50);
                    }
                }
            }
            // Gated group of 2 * multRatio SpriteEffectSphereExplosion1 effects (2 to 8), all at
            // the source with zero rotation. No speed or direction is assigned, so those keep
            // whatever Initialize leaves.
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                effectRotation = new Vector3(0, 0, 0);
                for (int i = 0; i < 2 * multRatio; i++)
                {
                    SpriteEffectSphereExplosion1 newSpriteEffect = new SpriteEffectSphereExplosion1();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    // currentLife is reset to 0 after Initialize, together with counter.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.45f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f / (float)particleMult);
                }
            }
            // SpriteEffectExplosion4 spawns only when quality is above 0 and the camera passes the
            // view gate.
            if (game1.gameSettings.particleQuality > 0)
            {
                if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
                {
                    // The bound uses particleMult, so i < 4.23, 5.19 and 6.0 allow 5, 6 and 6
                    // passes for quality 1, 2 and 3. With multRatio * 2 particles per pass, that
                    // makes 20, 36 and 48 particles.
                    for (int i = 0; i < 3 * particleMult; i++)
                    {
                        // Speed is drawn once per pass from 25 to 59 and is not scaled by quality.
                        // All particles of the pass share it along with the pass direction.
                        effectSpeed = randd.Next(25, 60);
                        effectDirection.X = randd.Next(-360, 360);
                        effectDirection.Y = randd.Next(-360, 360);
                        effectDirection.Z = randd.Next(-360, 360);
                        effectDirection.Normalize();
                        for (int j = 0; j < multRatio * 2; j++)
                        {
                            effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));

                            SpriteEffectExplosion4 newSpriteEffect3 = new SpriteEffectExplosion4();
                            game1.ActiveSpriteEffects.Add(newSpriteEffect3);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f / (float)particleMult);
                        }
                    }
                }
            }
            // set up EXPLOSION RING
            effectFinalPosition = new Vector3(0, 0, 0);
            // The ring stack starts from size 2, with the offset reset to zero just above.
            initialSize = 2;
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                effectRotation = new Vector3(0, 0, 0);
                // Ten SpriteEffectRingExplosion1 rings stacked along Y. Each ring raises the
                // offset by 600 (600 up to 6000) and adds a random turn to the accumulated Y
                // rotation. Because initialSize carries over between the loops, size climbs 6, 10,
                // 14, 18, 22 in the first loop and falls 18, 14, 10, 6, 2 in the second.
                for (int i = 0; i < 5; i++)
                {
                    effectRotation.Y += randd.Next(0, 360);
                    effectFinalPosition.Y += 600;
                    initialSize += 4;

                    SpriteEffectRingExplosion1 newSpriteEffect = new SpriteEffectRingExplosion1();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    // size is assigned after Initialize, so the stepped value takes effect over
                    // anything Initialize set.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = initialSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.30f;

                }
                for (int i = 0; i < 5; i++)
                {
                    effectRotation.Y += randd.Next(0, 360);
                    effectFinalPosition.Y += 600;
                    initialSize -= 4;

                    SpriteEffectRingExplosion1 newSpriteEffect = new SpriteEffectRingExplosion1();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = initialSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.30f;

                }
            }
            // The sounds play regardless of camera distance or quality setting: explosion2 first,
            // then explosion3, both at the source position.
            game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion2", sourceObject.position, 1, 0, 2, false);
            for (int i = 0; i < 1; i++)
            {
                int randInt = randd.Next(0, 100);

                if (randInt > 60)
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
