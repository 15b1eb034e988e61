/*
 * Defines a mine projectile that adds a pulse to base projectile behaviour: a pair of purple
 * expanding rings each time about four seconds pass while it is on screen. Initialize sets its
 * look and type before handing off to the projectile base. Update advances a pulse timer. When the
 * timer passes its maximum, Update spawns the rings into game.ActiveSpriteEffects and restarts the
 * timer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;
using System;

namespace EmpyreanFrontier
{
    public class ProximityMine1 : Projectile
    {
        /// <summary>
        /// Starts equal to the maximum, so the first Update with any elapsed time already exceeds
        /// it and pulses at once.
        /// </summary>
        float minePulseTimer = 4f;
        float minePulseTimerMax = 4f;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            //reinitialized from projectile
            size = 1;
            displaySize = 1f;
            color = new Vector3(1f, 1f, 0.66f);
            hitColor = new Vector3(1f, 1f, 0.66f);
            usesProjectileColor = true;
            displayShape = new Vector3(1, 1, 1);
            projectileType = "proximityMine1";

            objectModel = content.Load<Model>("M\\mineCircle");

            ignoreViewSliderLimit = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Converts elapsed milliseconds of adjusted game time to seconds.
            minePulseTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            if (minePulseTimer > minePulseTimerMax)
            {
                if (currentlyVisible == true)
                {
                    bool showPrettyBits = true;
                    // Particle quality 0 suppresses the rings, but the timer below still resets,
                    // so the next chance comes a full period later.
                    if (game.gameSettings.particleQuality == 0)
                    {
                        showPrettyBits = false;
                    }
                    if (showPrettyBits == true)
                    {
                        Random rnd = new Random(game.RandomSeed());
                        Vector3 rndRot = new Vector3(0, 0, 0);
                        Vector3 rndPos = position;
                        float newSize = 2f;
                        // Two rings per pulse. Heights accumulate, so ring 0 sits 500 and ring 1
                        // sits 1000 units above the mine, with sizes 4 and 6. Their yaw offsets
                        // also add up across the loop.
                        for (int i = 0; i < 2; i++)
                        {
                            rndRot.Y += rnd.Next(0, 360);
                            rndPos.Y += 500;
                            newSize += 2;

                            game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                            // Initialize runs before the fields below are assigned, so those
                            // values replace whatever it set. Lifespan is tripled, and explodeRate
                            // is multiplied by 0.25 for the first ring and 0.275 for the second.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, rndPos, rndRot, 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = newSize;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (i * 0.025f);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(175, 0, 255);
                        }
                    }
                }
                minePulseTimer = 0;
            }
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
