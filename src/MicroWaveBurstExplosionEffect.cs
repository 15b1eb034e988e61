/*
 * Builds a red burst from many short-lived sprite effects: Initialize creates 39 of them in seven
 * batches, appends each to game1.ActiveSpriteEffects and then sets up the new entry in place. All
 * batches share one seeded Random, one color, zero damage and the source object's currentSystem,
 * and place their effects at explosionPosition plus an offset. The batches differ by effect type,
 * by rotation, by the delay before expanding (explode and timeToExplode), and by factors applied
 * to the lifespan, explodeRate and fadeStart each effect holds after its own Initialize. The two
 * sound-sprite batches also get a speed and direction drawn once for the whole burst.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using EmpyreanFrontier;

namespace EmpyreanFrontier
{
    public class MicroWaveBurstExplosionEffect : ExplosionEffects
    {
        /// <summary>
        /// Centre of the burst, read by Initialize, so it must be set before Initialize is called;
        /// at its default, every effect is placed around the origin.
        /// </summary>
        public Vector3 explosionPosition = new Vector3(0, 0, 0);

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            // RGB in the 0..1 range, mostly red, given to every effect as explosionColor.
            Vector3 temporaryColor = new Vector3(.75f, .05f, .05f);
            // Seeded from the game's RandomSeed, so all rotations and the speed come from that
            // seed's sequence.
            Random r = new Random(game1.RandomSeed());

            Vector3 randomizedRotation = Vector3.Zero;
            Vector3 offset = Vector3.Zero;
            float explosionSize = 10;
            Vector3 direction = new Vector3(1, 0, 0);
            // Next(10, 40) gives an integer from 10 to 39, drawn once and shared by the
            // laser-blast and sound-explosion batches.
            float speed = r.Next(10, 40);
            // Batch 1: five laser-blast sound sprites with zero rotation that expand at once; the
            // ×1 factors keep lifespan and explodeRate as Initialize left them.
            for (int i = 0; i < 5; i++)
            {


                SpriteSoundEffectSuperLaserBlast newEffect = new SpriteSoundEffectSuperLaserBlast();
                // Each effect is appended and then addressed as the last list element, so the
                // setters touch only the new entry; Initialize runs before the factors, so they
                // scale whatever values it leaves.
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                // unitRotation is not set in this method; each moving effect takes whatever the
                // inherited field holds.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }
            // Batch 2: six Explosion2 sprites, each with its own random rotation of 0..359 on
            // every axis, living 1.5 times longer and expanding 20 times faster.
            for (int i = 0; i < 6; i++)
            {
                randomizedRotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion2 newEffect = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }
            // Batch 3: ten unrotated sphere sprites with triple lifespan.
            for (int i = 0; i < 10; i++)
            {
                randomizedRotation = new Vector3(0, 0, 0);
                SpriteEffectSphereExplosion1 newEffect = new SpriteEffectSphereExplosion1();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 3f;
                // i / 50 is integer division, which is 0 for every i from 0 to 9, so each sphere's
                // explodeRate is scaled by 0.65.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= (.65f + i / 50);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }
            offset = new Vector3(0, 0, 0);
            // Batch 4: seven Explosion3 sprites with random rotation, explode false with
            // timeToExplode 0, typeOfExpansion 0, four times the lifespan and 40 times the
            // explodeRate.
            for (int i = 0; i < 7; i++)
            {
                randomizedRotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion3 newEffect = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;


                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 4f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 40;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;

            }

            // The offset, size and rotation set here carry through both ring batches and are not
            // reset between them.
            offset = new Vector3(0, 0, 0);
            explosionSize = 10;
            randomizedRotation = new Vector3(0, 0, 0);
            // Batch 5: three rings, each adding 0..359 to the Y rotation, 1000 to offset.Y and 5
            // to the size, which gives offsets 1000, 2000, 3000 and sizes 15, 20, 25. They wait
            // 0.25 before expanding and have fadeStart halved.
            for (int i = 0; i < 3; i++)
            {
                randomizedRotation.Y += (float)r.Next(0, 360);
                offset.Y += (float)1000;
                explosionSize += 5;
                SpriteEffectRingExplosion1 newEffect = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;

                
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1.2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart *= 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }
            // Batch 6: three more rings that continue the same state, so the offsets go on to
            // 4000, 5000, 6000 while the size steps back down to 20, 15, 10.
            for (int i = 0; i < 3; i++)
            {
                randomizedRotation.Y += (float)r.Next(0, 360);
                offset.Y += (float)1000;
                explosionSize -= 5;
                SpriteEffectRingExplosion1 newEffect = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1.2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart *= 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }
            // Batch 7: five sound-explosion sprites with the same speed and direction as batch 1.
            // They reuse the offset and rotation the rings left behind, so they sit at (0, 6000,
            // 0) from the centre, and they wait 0.5 before expanding.
            for (int i = 0; i < 5; i++)
            {
                SpriteSoundEffectExplosion2 newEffect = new SpriteSoundEffectExplosion2();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }
        }
    }
}
