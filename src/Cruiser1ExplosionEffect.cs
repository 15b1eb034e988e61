/*
 * Builds one large cruiser explosion in a single call by appending several hundred short-lived
 * sprite effects to game1.ActiveSpriteEffects and triggering two sound clips, after which the
 * game's own effect list drives all animation. Initialize runs a fixed sequence of batches: hull
 * and weapon debris, coloured fire sprites, paired immediate and delayed explosion and smoke
 * sprites, one sphere burst, two waves of flying fragments, fire rings and two stacks of ring
 * effects. Every batch follows the same pattern of Add, then Initialize on the newest entry, then
 * field writes that override or scale what Initialize set. Staggering comes from effects that
 * start with explode false and a timeToExplode value, and from per-index offsets to lifespans and
 * delays. The only state read from outside the method is sourceObject's position and
 * currentSystem, the game's random seed and the inherited unitRotation.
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
    /// <summary>
    /// Explosion recipe for this cruiser type; it keeps no fields of its own and reads unitRotation
    /// from ExplosionEffects or one of its base classes.
    /// </summary>
    public class Cruiser1ExplosionEffect : ExplosionEffects
    {
        /// <summary>
        /// Spawns 518 effects in total (15 debris, 150 fire sprites, 12 second-type explosions, 20
        /// smoke, 1 sphere, 300 fragments, 10 fire rings and 10 rings), each with damage 0 and
        /// placed in sourceObject.currentSystem. The content and graphicsDevice parameters are
        /// passed to most Initialize calls, but the fire sprite loops use game1.Content and
        /// game1.GraphicsDevice instead.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            // All randomness below comes from this one generator, seeded from game1.RandomSeed().
            // The same seed gives the same sequence of draws, so adding, removing or reordering
            // any r.Next call changes every value drawn after it.
            Random r = new Random(game1.RandomSeed());

            Vector3 rotation = new Vector3(0f, 0f, 0f);
            // Offset added to sourceObject.position for every spawn. It stays zero until the
            // second fragment wave sets it, is reset before the fire rings, and is then stepped
            // upward by the ring loops.
            Vector3 rotatedPosition = new Vector3(0f, 0f, 0f);
            // Reused later as a running size value for the ring effects, where it is reset to 10
            // before the ring loops begin.
            float speed = 10f;
            // Vector3 is a struct, so each assignment of direction to an effect stores a copy.
            // Redrawing this local for the next effect does not move effects that were already set
            // up.
            Vector3 direction = new Vector3(1f, 0f, 0f);

            // This draw is overwritten before any effect reads randomSpeed, but it still advances
            // r and so shifts every later random value.
            float randomSpeed = r.Next(10, 40);

            // Runs exactly once, so the first clip plays a single time at the explosion's
            // position.
            for (int i = 0; i < 1; i++) //LIGHT EXPLOSION
            {
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1, 0, 5, false);
            }

            // Hull debris speed is an integer from 1 to 9, because Random.Next excludes its upper
            // bound.
            randomSpeed = r.Next(1, 10); //DEBRIS
            // Each component is drawn from -360 to 359 and then normalized, so only the ratio
            // between the three draws matters, not their scale.
            direction.X = r.Next(-360, 360);
            // Halving Y before normalizing flattens the spread toward the X–Z plane. For example,
            // draws of (100, 200, 100) become (100, 100, 100), which normalizes to about 0.577 on
            // each axis instead of a Y-dominated vector.
            direction.Y = r.Next(-360, 360) * 0.5f;
            direction.Z = r.Next(-360, 360);
            direction.Normalize();
            // A half turn added to the Y component of the inherited unitRotation; every debris
            // piece in this file is initialized with this same rotation.
            rotation = unitRotation + new Vector3(0f, (float)Math.PI, 0f);
            SpriteEffectCruiser1Debris debris = new SpriteEffectCruiser1Debris();
            // debrisType is set before the effect is added and initialized, so the value is
            // already in place when Initialize runs. Types 0 to 4 are spawned in order below.
            debris.debrisType = 0;
            // Every following write goes through ActiveSpriteEffects[Count - 1]. This relies on
            // the effect just added remaining the last entry until its setup is finished, so no
            // code may add to the list between this Add and the last assignment for this effect.
            game1.ActiveSpriteEffects.Add(debris);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
            // Initialize runs before the fields below are written. Anything it sets for lifespan,
            // explodeRate, currentSystem and the like is then overwritten or scaled by the later
            // lines.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            // explode true with counter and currentLife at 0 starts the effect at once; delayed
            // batches further down instead start with explode false and a timeToExplode value.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
            // Lifespan and explodeRate are scaled from whatever value Initialize left in them. A
            // factor of 1 leaves them unchanged, while the weapon debris below uses 1.15, 1.25 and
            // 1.5.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
            // Stores a copy of the normalized direction; together with speed this sets how this
            // piece drifts.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            // Hull debris faces along the base unit rotation, while its spawn rotation is the
            // half-turned value from above.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;

            // Second debris piece, type 1, with its own random speed and direction and a 1.15
            // lifespan factor.
            randomSpeed = r.Next(1, 10); //WEAPON DEBRIS
            direction.X = r.Next(-360, 360);
            direction.Y = r.Next(-360, 360) * 0.5f;
            direction.Z = r.Next(-360, 360);
            direction.Normalize();
            debris = new SpriteEffectCruiser1Debris();
            debris.debrisType = 1;
            game1.ActiveSpriteEffects.Add(debris);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
            // 1.15 times the lifespan Initialize set, so type 1 outlives the hull piece by 15
            // percent if both start from the same base value.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.15f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;

            // Third single piece, type 2, with a 1.25 lifespan factor.
            randomSpeed = r.Next(1, 10); //WEAPON DEBRIS
            direction.X = r.Next(-360, 360);
            direction.Y = r.Next(-360, 360) * 0.5f;
            direction.Z = r.Next(-360, 360);
            direction.Normalize();
            debris = new SpriteEffectCruiser1Debris();
            debris.debrisType = 2;
            game1.ActiveSpriteEffects.Add(debris);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.25f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;

            // Four type 3 pieces. These have faster speeds of 5 to 9, where every other debris
            // speed here runs 1 to 9, and a 1.5 lifespan factor.
            for (int i = 0; i < 4; i++)
            {
                randomSpeed = r.Next(5, 10); //WEAPON DEBRIS
                direction.X = r.Next(-360, 360);
                direction.Y = r.Next(-360, 360) * 0.5f;
                direction.Z = r.Next(-360, 360);
                direction.Normalize();
                debris = new SpriteEffectCruiser1Debris();
                debris.debrisType = 3;
                game1.ActiveSpriteEffects.Add(debris);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                // Adds i quarter turns to the X component, so the four pieces get offsets of 0,
                // π/2, π and 3π/2 on top of unitRotation.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation + new Vector3(i * (float)Math.PI / 2f, 0, 0);
            }
            // Eight type 4 pieces with speeds of 1 to 9 and a 1.25 lifespan factor.
            for (int i = 0; i < 8; i++)
            {
                randomSpeed = r.Next(1, 10); //WEAPON DEBRIS
                direction.X = r.Next(-360, 360);
                direction.Y = r.Next(-360, 360) * 0.5f;
                direction.Z = r.Next(-360, 360);
                direction.Normalize();
                debris = new SpriteEffectCruiser1Debris();
                debris.debrisType = 4;
                game1.ActiveSpriteEffects.Add(debris);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                // Adds i eighth turns to the X component, giving offsets from 0 to 7π/4 in steps
                // of π/4 across the eight pieces.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation + new Vector3(i * (float)Math.PI / 4f, 0, 0);
            }

            // Scratch vectors for the three fire sprite loops: one holds the spawn rotation and
            // one holds the spin axis, and both are redrawn for each sprite.
            Vector3 rotation1 = new Vector3();
            Vector3 direction1 = new Vector3(0, 0, 0);
            // Fifty blue fire sprites that start at once. Each has a fixed size, fade in and fade
            // out timing tied to its own lifespan, random spin and a colour override.
            for (int i = 0; i < 50; i++) //BLUE FOR EFFECT
            {
                // Each rotation component is an integer from 0 to 359.
                rotation1 = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectFire1 spriteTest = new SpriteEffectFire1();
                game1.ActiveSpriteEffects.Add(spriteTest);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                // Uses the game's own Content and GraphicsDevice rather than the method
                // parameters.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position + rotatedPosition, rotation1, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 50f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // Lifespan is absolute here rather than scaled. It runs from 2000 for i = 0 to
                // 2490 for i = 49, so the sprites expire 10 units apart.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = (2000 + (i * 10));
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = 2.5f;
                // Fade-in ends at a quarter of lifespan; for example, 500 when lifespan is 2000.
                // effectAlpha starts at 0 so the sprite fades in from fully transparent.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                // fadeStart equals the full lifespan, while the fade-out itself is enabled from
                // fadeOutStart below.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                // Fade-out begins at 70 percent of lifespan, which is 1400 for the first sprite
                // and 1743 for the last.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.7f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 4.5f;
                // A negative value here, with 4.5 in the line before; the other two fire loops use
                // -0.25 and -1 for the same field.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = -0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spins = true;
                // Components are drawn from 0 to 359, so after normalizing every spin axis has
                // non-negative X, Y and Z.
                direction1 = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                direction1.Normalize();
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spinDirection = direction1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spinSpeed = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                // Channel values are on a 0 to 255 scale and only take effect because reColor is
                // set just above.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(0f, 200f, 255f);
            }

            // Fifty light blue sprites: larger at size 135, longer lived, and staggered in start
            // time.
            for (int i = 0; i < 50; i++) //LIGHT BLUE FOR EFFECT
            {
                rotation1 = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectFire1 spriteTest = new SpriteEffectFire1();
                game1.ActiveSpriteEffects.Add(spriteTest);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position + rotatedPosition, rotation1, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 135f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                // The second assignment is the one that holds, so these sprites start with explode
                // false and wait for timeToExplode.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // Start delays step by 1/40 = 0.025 per sprite, from 0.1 for i = 0 to 1.325 for i
                // = 49.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f + (i / 40f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // Lifespans run from 3500 to 3990. Fade-in ends at a quarter of that (875 to
                // 997.5), and fade-out starts at 60 percent (2100 to 2394).
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = (3500 + (i * 10));
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.6f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 4.5f;
                // A gentler scroll change than the blue loop: -0.25 here against -0.5 there.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = -0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spins = true;
                direction1 = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                direction1.Normalize();
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spinDirection = direction1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spinSpeed = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(50f, 128f, 200f);
            }

            // Fifty yellow sprites at size 50, starting later than the light blue set and fully
            // opaque at peak because effectAlphaMultiplier is 1.
            for (int i = 0; i < 50; i++) //YELLOW FOR EFFECT
            {
                rotation1 = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectFire1 spriteTest = new SpriteEffectFire1();
                game1.ActiveSpriteEffects.Add(spriteTest);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position + rotatedPosition, rotation1, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 50f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // Delays run from 1.25 to 2.475 in steps of 0.025, so this set begins about when
                // the light blue delays end.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.25f + (i / 40f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // Lifespans run from 2300 to 2790. Fade-in here lasts half the lifespan (1150 to
                // 1395), and fade-out starts at 60 percent (1380 to 1674).
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = (2300 + (i * 10));
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = 2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.6f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = -1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spins = true;
                direction1 = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                direction1.Normalize();
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spinDirection = direction1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].spinSpeed = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(200f, 128f, 50f);
            }

            // First batch of six second-type explosions. Like the light blue set, the later
            // explode assignment holds, so these wait 1.5 before starting.
            for (int i = 0; i < 6; i++) //EXPLSOION2
            {
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion2 spriteTest = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add(spriteTest);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                // Lifespan is scaled by 2.5 and explodeRate by 20 from the values Initialize set.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 2.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 20f;
            }

            // First batch of ten smoke effects, held back until a 3.5 delay, with lifespan scaled
            // by 1.5 and explodeRate by 5.
            for (int i = 0; i < 10; i++) //SMOKE
            {
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion3 spriteTest = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(spriteTest);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 3.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 5f;
            }

            // Second batch of six second-type explosions. These start at once, with a 2x lifespan
            // where the delayed batch uses 2.5x; both batches use the 20x rate.
            for (int i = 0; i < 6; i++) //EXPLSOION2
            {
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion2 spriteTest = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add(spriteTest);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 20f;
            }

            // Second batch of ten smoke effects that start immediately, with 2.5x lifespan and 10x
            // explodeRate, where the delayed smoke uses 1.5x and 5x.
            for (int i = 0; i < 10; i++) //SMOKE
            {
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion3 spriteTest = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(spriteTest);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 2.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 10f;
            }

            // A single sphere burst with zero rotation, keeping the lifespan and explodeRate that
            // Initialize sets.
            rotation = new Vector3(0f, 0f, 0f);
            SpriteEffectSphereExplosion1 expl1 = new SpriteEffectSphereExplosion1();
            game1.ActiveSpriteEffects.Add(expl1);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;

            // First fragment wave: 100 iterations of two fragments each, so 200 effects. Both
            // fragments in a pair share one speed and one direction but get separate random
            // rotations.
            for (int i = 0; i < 100; i++) //FLYING FRAGMENTS
            {
                // Speed from 25 to 74, well above the debris speeds.
                randomSpeed = r.Next(25, 75);

                direction.X = r.Next(-360, 360);
                // Unlike the debris, Y is not halved, so fragments spread evenly in all three
                // axes.
                direction.Y = r.Next(-360, 360);
                direction.Z = r.Next(-360, 360);
                direction.Normalize();
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion4 spriteTest1 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(spriteTest1);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                // rotatedPosition is still zero here, so every fragment in this wave starts
                // exactly at sourceObject.position.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                // Each fragment gets its own copy of direction, so the second fragment of the pair
                // receives the same vector without sharing any state with the first.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;

                // Only the rotation is redrawn for the second fragment; its speed, direction and
                // position match the first.
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion4 spriteTest2 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(spriteTest2);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            }

            // Second fragment wave: 50 pairs, so 100 effects, that are faster (55 to 124),
            // scattered around the source and started after a delay.
            for (int i = 0; i < 50; i++) //FLYING FRAGMENTS
            {
                randomSpeed = r.Next(55, 125);

                direction.X = r.Next(-360, 360);
                direction.Y = r.Next(-360, 360);
                direction.Z = r.Next(-360, 360);
                direction.Normalize();
                // Random offset of up to about ±10000 on each axis, shared by both fragments of
                // the pair. rotatedPosition keeps the last offset drawn once the loop ends.
                rotatedPosition = new Vector3(r.Next(-10000, 10000), r.Next(-10000, 10000), r.Next(-10000, 10000));
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion4 spriteTest1 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(spriteTest1);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // These fragments start with explode false and a 0.75 delay.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;

                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion4 spriteTest2 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(spriteTest2);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            }

            // Clears the offset left by the fragment wave so the fire rings spawn at the source
            // position.
            rotatedPosition = new Vector3(0f, 0f, 0f);
            // Ten fire rings built from the smoke effect type, held back by a 0.85 delay, with
            // lifespan scaled by 2.5 and explodeRate by 30.
            for (int i = 0; i < 10; i++) //FIRE RINGS
            {
                rotation = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));
                SpriteEffectExplosion3 spriteTest1 = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(spriteTest1);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                // typeOfExpansion is set after Initialize, so it overrides whatever Initialize
                // chose for this effect type.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.85f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 2.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 30f;
            }

            // Resets the offset, running size and rotation that the two ring loops build on step
            // by step.
            rotatedPosition = new Vector3(0f, 0f, 0f);
            speed = 10f;
            rotation = new Vector3(0f, 0f, 0f);
            // Five ring effects stacked upward. Each iteration adds to the previous iteration's
            // values instead of drawing fresh ones.
            for (int i = 0; i < 5; i++) //SCREEN WIDE RING
            {
                // Rotation.Y is a running sum of random 0 to 359 draws, so it can grow past 360
                // over the ten rings.
                rotation.Y = rotation.Y + r.Next(0, 360);
                // Height offsets run 1000, 2000, 3000, 4000 and 5000 above the source across these
                // five rings.
                rotatedPosition.Y = rotatedPosition.Y + 1000f;
                // Starting from 10, the size written below becomes 15, 20, 25, 30 and 35.
                speed = speed + 5f;
                SpriteEffectRingExplosion1 effectRing1 = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(effectRing1);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // All ten rings share the same 0.75 delay, so they start together despite their
                // different heights.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
            }
            // Continues the stack from where the first loop stopped, carrying over the rotation,
            // offset and size values.
            for (int i = 0; i < 5; i++) //SCREEN WIDE RING 2
            {
                rotation.Y = rotation.Y + r.Next(0, 360);
                // Heights continue at 6000 through 10000.
                rotatedPosition.Y = rotatedPosition.Y + 1000f;
                // Size steps back down from 35, giving 30, 25, 20, 15 and 10, so the ten rings
                // form a size peak in the middle of the stack.
                speed = speed - 5f;
                SpriteEffectRingExplosion1 effectRing1 = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(effectRing1);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + rotatedPosition, rotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
            }

			// Calls PlaySoundEffect five times in a row with identical arguments, after all
			// effects have been added.
			for (int i = 0; i < 5; i++) //SOUND
			{
				// A different clip from the first sound, with 0.75 as the fourth argument where
				// the first call passes 0.
				game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion2", sourceObject.position, 1, 0.75f, 5, false);
			}
        }
    }
}
