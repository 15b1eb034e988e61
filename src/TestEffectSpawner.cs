/*
 * Runs a timer on an invisible object derived from the crate and, each time the timer passes
 * spawnTimerMax, adds a pair of explosion effects at its position to the game's shared sprite
 * effect list. Initialize lets the crate set itself up first, then renames and hides it, so those
 * two values replace the base's. Draw stays empty.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Invisible test object kept in the crate list of a test scene: it gives no pickups, and
    /// instead sets off an explosion effect at its position every few seconds, so effects can be
    /// looked at in place.
    /// </summary>
    public class TestEffectSpawner : RandomCrate
    {
        /// <summary>
        /// Seconds since the last burst. It is reset to 0 on every burst, so any time beyond the
        /// limit is dropped.
        /// </summary>
        public float spawnTimer = 0;
        /// <summary>
        /// Seconds between bursts. Because the test is a strict greater-than, a burst fires on the
        /// first frame past 3 seconds.
        /// </summary>
        public float spawnTimerMax = 3;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            typeOfObject = "testEffectSpawner";
            visible = false;
        }

        /// <summary>
        /// Replaces the crate's pulse and pickup test: only the effect timer runs.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Adds the frame time in seconds, taken from game.time rather than the gameTime
            // argument: a 16.67 ms frame adds about 0.0167, so reaching 3 s takes roughly 180
            // frames.
            spawnTimer += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
            if (spawnTimer > spawnTimerMax)
            {
                spawnTimer = 0;
                // The timer is reset before this check, so with particle quality at 0 the bursts
                // are skipped but the schedule keeps running.
                if (game.gameSettings.particleQuality > 0)
                {
                    SpriteEffectExplosion5 explosionEffect1 = new SpriteEffectExplosion5();
                    // Each effect is added and then reached through the last list index, so the
                    // settings that follow apply to it; damage and isUpgraded are set before
                    // Initialize, the rest after.
                    game.ActiveSpriteEffects.Add(explosionEffect1);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // This multiplies the rate Initialize chose, so it must stay after Initialize:
                    // a base rate of 0.01 becomes 0.2.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 255);

                    SpriteEffectDarkClouds explosionEffect2 = new SpriteEffectDarkClouds();
                    game.ActiveSpriteEffects.Add(explosionEffect2);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100f;
                    // The cloud starts with zero rotation, while the first effect takes the
                    // spawner's directionRadians.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Also scaled after Initialize: the cloud's explode rate is tripled and its
                    // lifespan is one and a half times what Initialize set.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                }
            }
        }

        /// <summary>
        /// Draws nothing: the spawner itself is not seen.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
