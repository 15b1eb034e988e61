/*
 * Spawns a layered burst of sprite effects around a source object and plays its sounds, appending
 * every effect to game1.ActiveSpriteEffects. The particle quality setting picks a count multiplier
 * (particleCounter) and an alpha divisor (particleCounter2), so higher quality spawns more,
 * fainter particles. Trail layers lie along the source's last frame of motion and step forward
 * through it, with directions blended toward that motion, while burst layers spawn at the source
 * itself. Most layers are skipped when the camera is farther than effectsViewSlider, unless the
 * slider is at 4000000 or more; the two Explosion3 trails ignore distance, and the last layer also
 * needs quality above 0.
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
    public class SuperMissileCExplosion : ExplosionEffects
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            float distance = Vector3.Distance(sourceObject.position, game1.cameraPosition);
            // One generator seeded from game1.RandomSeed() feeds every roll in this method,
            // including the sound choice.
            System.Random rand = new System.Random(game1.RandomSeed());
            Vector3 effectRotation = new Vector3(0, 0, 0);
            Vector3 effectPosition = new Vector3(0,0,0);
            Vector3 effectDirection = new Vector3(1, 0, 0);
            float effectSpeed = rand.Next(10, 40);

            float particleCounter = 1;
            float particleCounter2 = 1;
            // Quality 0 to 3 maps to particleCounter 1, 2, 3, 4 and particleCounter2 1.1, 1.41,
            // 1.73, 2; any other value keeps both at 1. At quality 3, a baseAlpha of 1 /
            // particleCounter2 comes out as 0.5.
            if (game1.gameSettings.particleQuality == 0)
            {
                particleCounter = 1f;
                particleCounter2 = 1.1f;
            }

            if (game1.gameSettings.particleQuality == 1)
            {
                particleCounter = 2f;
                particleCounter2 = 1.41f;
            }
            
            if (game1.gameSettings.particleQuality == 2)
            {
                particleCounter = 3f;
                particleCounter2 = 1.73f;
            }

            if (game1.gameSettings.particleQuality == 3)
            {
                particleCounter = 4f;
                particleCounter2 = 2f;
            }

            // Unit direction of the source's movement over its last frame; particle directions
            // below are blended toward it.
            Vector3 objectDirection = sourceObject.position - sourceObject.lastPosition;
            objectDirection.Normalize();

            Vector3 viewVector = sourceObject.position - sourceObject.lastPosition;
            // The trail step is the last-frame displacement times 20 / (50 * particleCounter), and
            // with 20 * particleCounter steps the trail spans roughly 8 displacements at any
            // quality, only more finely spaced. For example, displacement (100, 0, 0) at
            // particleCounter 2 gives a 20-unit step, a first particle at -100 and a last one at
            // 680.
            viewVector /= 50 * particleCounter;
            viewVector *= 20;


            effectPosition = viewVector*-5;


            // Shown when the camera is nearer than effectsViewSlider; a slider value of 4000000 or
            // more lets the layer through at any distance.
            if (distance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // This spawns 20 * particleCounter effects: 20 at quality 0, up to 80 at quality
                // 3.
                for (int i = 0; i < 20 * particleCounter; i++)
                {
                    effectRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));

                    // rand.Next(-360, 360) gives -360 to 359 per axis; only the direction survives
                    // Normalize.
                    effectDirection.X = rand.Next(-360, 360);
                    effectDirection.Y = rand.Next(-360, 360);
                    effectDirection.Z = rand.Next(-360, 360);
                    // Vertical spread is squashed to a quarter before normalizing, so the random
                    // part leans horizontal.
                    effectDirection.Y = effectDirection.Y * 0.25f;
                    effectDirection.Normalize();
                    effectDirection += objectDirection;
                    effectDirection += objectDirection;
                    // Adding the motion direction twice and dividing by 3 makes the result one
                    // third random and two thirds motion, with a length of at most 1.
                    effectDirection /= 3;
                    // rand.Next(150, 300) gives 150 to 299, so speeds run from 75 to 149.5.
                    effectSpeed = rand.Next(150, 300) * 0.5f;
                    {
                        SpriteEffectExplosion2 test1 = new SpriteEffectExplosion2();
                        game1.ActiveSpriteEffects.Add(test1);
                        // Each effect is added first and then reached as the list's last element,
                        // so nothing may add to ActiveSpriteEffects between the Add and these
                        // assignments.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        // The spawn point is the source position plus the current trail offset,
                        // with a random 0 to 359 rotation on each axis.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        // explode starts false and timeToExplode staggers by 0.005 per index, so
                        // with 40 particles the last one gets 0.195.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = (float)i * 0.005f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        // Lifespan and explodeRate scale the values left by the effect's own
                        // Initialize, so these lines must follow that call.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0.15f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 12f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleCounter2;
                    }
                    // Stepping after each spawn walks the trail from behind the source to ahead of
                    // it.
                    effectPosition += viewVector;
                }

            }

            effectPosition = new Vector3(0, 0, 0);
            viewVector = sourceObject.position - sourceObject.lastPosition;
            // The second trail uses a step of displacement times 40 / (15 * particleCounter) over
            // 9 * particleCounter points. It spans roughly 24 displacements and starts 40 / (3 *
            // particleCounter) displacements behind the source.
            viewVector /= 15 * particleCounter;
            viewVector *= 40;
            effectPosition = viewVector * -5;

            for (int i = 0; i < 9 * particleCounter; i++)
            {
                

                effectDirection.X = rand.Next(-360, 360);
                effectDirection.Y = rand.Next(-360, 360);
                effectDirection.Z = rand.Next(-360, 360);
                effectDirection.Y = effectDirection.Y * 0.25f;
                effectDirection.Normalize();
                effectDirection += objectDirection;
                effectDirection += objectDirection;
                effectDirection += objectDirection;
                effectDirection += objectDirection;
                // Four parts motion to one part random, divided by 5, biases this layer harder
                // forward than the first.
                effectDirection /= 5;
                // Each trail point gets particleCounter effects, doubled when quality is above 0:
                // 9 at quality 0, 72 at quality 1, 162 at quality 2 and 288 at quality 3.
                for (int j = 0; j < particleCounter; j++)
                {
                    effectRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                    effectSpeed = rand.Next(150, 250) * 0.5f;
                    {
                        SpriteEffectExplosion3 test1 = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(test1);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        // This copy starts 0.1 later than the extra copy below, which uses i *
                        // 0.015 alone.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f + (float)i * 0.015f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0.6f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 9f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleCounter2;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    }
                    // Both effects of one pass share position, rotation, speed and direction, and
                    // differ only in delay, lifespan and explodeRate.
                    if (game1.gameSettings.particleQuality > 0)
                    {
                        SpriteEffectExplosion3 test1 = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(test1);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0 + (float)i * 0.015f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0.5f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 5f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleCounter2;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    }
                }
                effectPosition += viewVector;
            }

            effectPosition = new Vector3(0, 0, 0);
            viewVector = sourceObject.position - sourceObject.lastPosition;
            // The third trail uses a step of displacement times 40 / (20 * particleCounter) over
            // 12 * particleCounter points. It spans roughly 24 displacements and starts 10 /
            // particleCounter displacements behind the source.
            viewVector /= 20 * particleCounter;
            viewVector *= 40;
            effectPosition = viewVector * -5;

            for (int i = 0; i < 12 * particleCounter; i++)
            {


                effectDirection.X = rand.Next(-360, 360);
                effectDirection.Y = rand.Next(-360, 360);
                effectDirection.Z = rand.Next(-360, 360);
                effectDirection.Y = effectDirection.Y * 0.25f;
                effectDirection.Normalize();
                effectDirection += objectDirection;
                effectDirection += objectDirection;
                effectDirection /= 3;
                for (int j = 0; j < particleCounter; j++)
                {
                    effectRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                    effectSpeed = rand.Next(150, 300) * 0.5f;
                    {
                        SpriteEffectExplosion3 test1 = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(test1);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        // No timeToExplode is set and explode is already true, so this layer skips
                        // the staggered delay used by the first two.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0.75f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 9f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleCounter2;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    }
                    if (game1.gameSettings.particleQuality > 0)
                    {
                        SpriteEffectExplosion3 test1 = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(test1);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0.5f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 5f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleCounter2;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    }
                }
                effectPosition += viewVector;
            }


            effectPosition = new Vector3(0, 0, 0);
            viewVector = sourceObject.position - sourceObject.lastPosition;
            viewVector /= 2 * particleCounter;
            viewVector *= 20;
            if (distance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // A burst of 8 * particleCounter effects at the source itself, with directions
                // that ignore motion and speeds from 12.5 to 49.5.
                for (int i = 0; i < 8 * particleCounter; i++)
                {
                    effectRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));

                    effectDirection.X = rand.Next(-360, 360);
                    effectDirection.Y = rand.Next(-360, 360);
                    effectDirection.Z = rand.Next(-360, 360);
                    effectDirection.Y = effectDirection.Y * 0.25f;
                    effectDirection.Normalize();
                    effectSpeed = rand.Next(25, 100) * 0.5f;
                    {
                        SpriteEffectExplosion2 test1 = new SpriteEffectExplosion2();
                        game1.ActiveSpriteEffects.Add(test1);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0.5f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleCounter2;
                    }
                }

            }

            // A second burst with the same placement and direction rule, using
            // SpriteEffectExplosion3 and an explodeRate multiplier of 10 instead of 15.
            if (distance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                for (int i = 0; i < 8 * particleCounter; i++)
                {
                    effectRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));

                    effectDirection.X = rand.Next(-360, 360);
                    effectDirection.Y = rand.Next(-360, 360);
                    effectDirection.Z = rand.Next(-360, 360);
                    effectDirection.Y = effectDirection.Y * 0.25f;
                    effectDirection.Normalize();
                    // rand.Next(25, 75) gives 25 to 74, so speeds run from 12.5 to 37, slower than
                    // the burst above.
                    effectSpeed = rand.Next(25, 75) * 0.5f;
                    {
                        SpriteEffectExplosion3 test1 = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(test1);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0.5f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / particleCounter2;
                    }
                }

            }

            if (distance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                // The spheres sit at the source, since effectPosition is zero here. They get no
                // rotation, speed or direction, and half the alpha of the other layers.
                effectRotation = new Vector3(0, 0, 0);
                // This spawns 2 * particleCounter spheres: 2 at quality 0, up to 8 at quality 3.
                for (int i = 0; i < 2 * particleCounter; i++)
                {
                    SpriteEffectSphereExplosion1 test1 = new SpriteEffectSphereExplosion1();
                    game1.ActiveSpriteEffects.Add(test1);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0f);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f / particleCounter2;

                }


            }


            effectPosition = new Vector3(0, 0, 0);
            viewVector = sourceObject.position - sourceObject.lastPosition;
            // This layer divides by particleCounter2 instead of particleCounter and starts at the
            // source rather than behind it. Its fractional loop bound 75 * particleCounter2 is
            // 105.75 at 1.41, giving 106 passes, and 150 passes at quality 3.
            viewVector /= 75 * particleCounter2;
            viewVector *= 20;
            // Runs only above quality 0 and still subject to the distance check, so at quality 0
            // this layer never spawns.
            if (game1.gameSettings.particleQuality > 0)
            {
                if (distance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
                {
                    for (int i = 0; i < 75 * particleCounter2; i++)
                    {

                        // Speeds run from 150 to 349 and are not halved as in the other layers,
                        // and the vertical squash is 0.5 rather than 0.25.
                        effectSpeed = rand.Next(150, 350);

                        effectDirection.X = rand.Next(-360, 360);
                        effectDirection.Y = rand.Next(-360, 360);
                        effectDirection.Z = rand.Next(-360, 360);
                        effectDirection.Y = effectDirection.Y * 0.5f;
                        effectDirection.Normalize();
                        effectDirection += objectDirection;
                        effectDirection += objectDirection;
                        effectDirection /= 3;

                        // This gives 2 * particleCounter effects per pass: 106 * 4 = 424 at
                        // quality 1 and 150 * 8 = 1200 at quality 3.
                        for (int j = 0; j < 2 * particleCounter; j++)
                        {
                            effectRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                            SpriteEffectExplosion4 test1 = new SpriteEffectExplosion4();
                            game1.ActiveSpriteEffects.Add(test1);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectPosition, effectRotation, 0);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                            // Size is set after Initialize, so it replaces whatever size the
                            // effect set up for itself.
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 5f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + 0f);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                            // At quality 3 this gives 0.75 / 2 = 0.375.
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / particleCounter2;
                        }
                        effectPosition += viewVector;

                    }

                }
            }


            effectPosition = new Vector3(0, 0, 0);

            for (int i = 0; i < 1; i++)
            {

                    // Both branches play the same sound, so this roll only advances the generator.
                    if (rand.Next( 0,100 ) > 60)
                    {
                        game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1, 0, 0, false);
                    }
                    else
                    {
                        game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1, 0, 0, false);
                    }
            }
            // Across these loops the method plays explosion3 twice and explosion2 five times, all
            // at the source position.
            for (int i = 0; i < 1; i++)
            {
                    game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1, 0, 0, false);
            }
            for (int i = 0; i < 5; i++)
            {
                {
                    game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion2", sourceObject.position, 1, 0, 0, false);
                }
            }

            
        }

    }
}
