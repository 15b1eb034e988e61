/*
 * Spawns the super laser impact as twenty sprite effects appended to game1.ActiveSpriteEffects in
 * one Initialize call: one sound effect, six fireballs, five spheres, five delayed fireballs and
 * three rings. Each effect follows the same pattern. Damage is set before the effect's own
 * Initialize, and the remaining fields are assigned or scaled after it, so the multipliers act on
 * the defaults each effect type gives itself. They all share one position, one colour and
 * sourceObject's currentSystem. Only the second wave and the rings differ in start time or
 * placement.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The impact of a super laser shot at explosionPosition: the blast sound, a burst of
    /// fireballs and spheres, a delayed second wave and a stack of shockwave rings, all lit in the
    /// laser's pale blue and placed in the firing object's current system. Built like the
    /// microwave burst; nothing here deals damage.
    /// </summary>
    public class SuperLaserExplosionEffect : ExplosionEffects
    {
        /// <summary>
        /// Initialize reads this as the centre of every spawned effect, so it must be set before
        /// that call; left at its default, the blast appears at the origin.
        /// </summary>
        public Vector3 explosionPosition = new Vector3(0, 0, 0);

        /// <summary>
        /// Each spawned effect is appended to game1.ActiveSpriteEffects and then configured through
        /// the last index, so nothing else may add to that list in between.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            // Shared by every effect through explosionColor, so changing it recolours the whole
            // blast.
            Vector3 temporaryColor = new Vector3(.5f, .75f, 1f);
            // Every random rotation and the second wave's speeds come from this one generator,
            // seeded by game1.RandomSeed().
            Random r = new Random(game1.RandomSeed());

            Vector3 randomizedRotation = Vector3.Zero;
            // Stays zero for the sound, fireballs, spheres and second wave; only the ring loop
            // moves it.
            Vector3 offset = Vector3.Zero;
            float explosionSize = 10;
            // Only the second wave uses this; pointing along +Y, it makes those fireballs drift
            // straight up from the impact.
            Vector3 direction = new Vector3(0, 1, 0);

            // Sound layer: the blast itself, rising slowly with the fireball.
            SpriteSoundEffectSuperLaserBlast blastEffect = new SpriteSoundEffectSuperLaserBlast();
            game1.ActiveSpriteEffects.Add((SpriteEffect)blastEffect);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;

            // Fireballs, each with its own random rotation.
            for (int i = 0; i < 6; i++)
            {
                // r.Next(0, 360) returns an integer from 0 to 359, drawn anew for each axis of
                // each fireball.
                randomizedRotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion2 newEffect = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                // Lifespan becomes 1.5 times and expansion rate 25 times the
                // SpriteEffectExplosion2 defaults; both multiply values that Initialize has just
                // set, so they must stay after that call.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 25;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }

            // Spheres at the centre, each living three times its default lifespan.
            randomizedRotation = new Vector3(0, 0, 0);
            // Rotation is zero for all five spheres, so they overlap exactly and differ only in
            // expansion rate.
            for (int i = 0; i < 5; i++)
            {
                SpriteEffectSphereExplosion1 newEffect = new SpriteEffectSphereExplosion1();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 3f;
                // Staggers growth: i from 0 to 4 gives factors 0.75, 0.80, 0.85, 0.90 and 0.95, so
                // each sphere expands a little faster than the one before, and all stay below the
                // default rate.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.75f + i * 0.05f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }

            // Second wave: larger fireballs that start a quarter second later.
            for (int i = 0; i < 5; i++)
            {
                randomizedRotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion3 newEffect = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 3f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 30;
                // r.Next(5, 20) gives a speed from 5 to 19 along the upward direction assigned
                // next, so the second-wave fireballs spread vertically.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = r.Next(5, 20);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }

            // Shockwave rings stacked up the column of the beam, shrinking as they rise.
            randomizedRotation = new Vector3(0, 0, 0);
            offset = new Vector3(0, 0, 0);
            // Decremented before first use, so the three rings get sizes 25, 20 and 15.
            explosionSize = 30;
            for (int i = 0; i < 3; i++)
            {
                // The Y rotation accumulates, with each ring adding 0 to 359 to the previous
                // ring's angle.
                randomizedRotation.Y += (float)r.Next(0, 360);
                // Also incremented before use, so the rings sit 1000, 2000 and 3000 units above
                // explosionPosition, with none at the impact itself.
                offset.Y += (float)1000;
                explosionSize -= 5;
                SpriteEffectRingExplosion1 newEffect = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add((SpriteEffect)newEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, explosionPosition + offset, randomizedRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                // Assigned after Initialize, so it replaces the ring type's own size.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // Delays of 0, 0.1 and 0.2 for i = 0, 1 and 2, so the lowest ring starts first and
                // the wave climbs.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f * i;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explosionColor = temporaryColor;
            }
        }
    }
}
