/*
 * Spawns a burst of scrap-metal sprite effects at a source object's position: twenty slower pieces
 * and then ten faster ones. Each piece is appended to game1.ActiveSpriteEffects and set up through
 * the list's last index. A Random seeded from game1.RandomSeed() gives each piece its direction,
 * rotation, speed and lifespan multiplier.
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
    public class Cruiser1ScrapEffect : ExplosionEffects
    {

        /// <summary>
        /// Every piece starts exactly at sourceObject.position, since relativePosition stays zero.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            Random rand = new Random(game1.RandomSeed());
            Vector3 initRotation = new Vector3(0, 0, 0);
            Vector3 relativePosition = new Vector3(0, 0, 0);
            Vector3 spriteScaleChange = new Vector3(1, 0, 0);

            float tempSpeed = rand.Next(10, 40);

            // Slow batch: Next(10, 40) excludes 40, so speed runs from 10 to 39. Lifespan is
            // multiplied by 1 + n/50 with n from 1 to 49, that is 1.02 to 1.98.
            for (int i = 0; i < 20; i++)
            {
                tempSpeed = rand.Next(10, 40);

                spriteScaleChange.X = rand.Next(-360, 360);
                // Y is halved before normalizing, so directions lean toward the XZ plane; for
                // example, raw (100, 200, 0) becomes (100, 100, 0) and normalizes to about (0.707,
                // 0.707, 0).
                spriteScaleChange.Y = rand.Next(-360, 360) * 0.5f;
                spriteScaleChange.Z = rand.Next(-360, 360);
                spriteScaleChange.Normalize();

                initRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));

                game1.ActiveSpriteEffects.Add(new SpriteEffectScrapMetal1());
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                // damage is set before Initialize, while lifespan and explodeRate are scaled after
                // it, so they multiply whatever values Initialize left.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + relativePosition, initRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * (1 + ((float)rand.Next(1, 50) / 50));
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = tempSpeed;
                // Vector3 is a struct, so each piece keeps its own copy of the reused
                // spriteScaleChange.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = spriteScaleChange;
            }
            // Fast batch: speed runs from 40 to 49, timeToExplode is 0.75 instead of 0.25, and the
            // lifespan factor is 0.4 + n/50, that is 0.42 to 1.38.
            for (int i = 0; i < 10; i++)
            {
                tempSpeed = rand.Next(40, 50);

                spriteScaleChange.X = rand.Next(-360, 360);
                spriteScaleChange.Y = rand.Next(-360, 360) * 0.5f;
                spriteScaleChange.Z = rand.Next(-360, 360);
                spriteScaleChange.Normalize();

                initRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));

                game1.ActiveSpriteEffects.Add(new SpriteEffectScrapMetal1());
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + relativePosition, initRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * (0.4f + ((float)rand.Next(1, 50) / 50));
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate * 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = tempSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = spriteScaleChange;
            }
        }

    }
}
