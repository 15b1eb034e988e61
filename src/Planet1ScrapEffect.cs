/*
 * Builds the debris burst for a destroyed planet as a set of sprite effects pushed into the game's
 * active effect list. Initialize first derives three scale ratios from planetSize, measured
 * against a reference size of 50. Then it spawns one nebula effect and five groups of asteroid
 * fragments, all starting at the source object's position and in its star system. Each later group
 * flies faster, is pressed flatter toward the horizontal plane, and gets its count from sizeRatio3
 * and its speed and size from sizeRatio2. The first and fourth groups are flagged as metal.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class Planet1ScrapEffect : ExplosionEffects
    {
        /// <summary>
        /// Must be set before Initialize, because every ratio, fragment count, speed and size below
        /// is derived from it.
        /// </summary>
        public float planetSize = 1f;
        public float sizeRatio = 1f;
        public float sizeRatio2 = 1f;
        public float sizeRatio3 = 1f;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            sizeRatio = planetSize / 6.6666f;
            sizeRatio2 = planetSize / 6.6666f;
            if (sizeRatio < 1f)
            {
                sizeRatio = (2f * sizeRatio + 1f) / 3f;
            }
            // Cube-root scale used for the explode delays: planetSize 50 gives 1, and 400 gives
            // about 2.
            sizeRatio = (float)(Math.Pow((double)planetSize, 0.3333) / Math.Pow(50, 0.3333));
            // Square-root scale used for fragment speed and size: 50 gives 1, and 400 gives about
            // 2.83.
            sizeRatio2 = (float)(Math.Pow((double)planetSize, 1d / 2) / Math.Pow(50, 1d / 2));
            // Linear scale, raised by a quarter on the next line, used for fragment counts: 50
            // gives 1.25, and 400 gives 10.
            sizeRatio3 = (float)(Math.Pow((double)planetSize, 1d / 1) / Math.Pow(50, 1d / 1));
            sizeRatio3 *= 1.25f;
            
            // One generator, seeded once, supplies every random speed, direction, starting value
            // and lifespan in this burst.
            Random rand = new Random(game1.RandomSeed());
            Vector3 sourcePosition = new Vector3(0, 0, 0);
            // Stays at zero, so every effect starts exactly at the source object's position.
            Vector3 targetPosition = new Vector3(0, 0, 0);
            Vector3 projectileDirection = new Vector3(1, 0, 0);
            // Next(10, 40) returns 10 to 39; this is only the nebula's speed, since each loop
            // draws its own value.
            float projectileSpeed = rand.Next(10, 40);

            // The nebula drifts along +X at this speed and waits 0.4 times sizeRatio before
            // exploding.
            NebulaSpawnEffect newEffect = new NebulaSpawnEffect();
            newEffect.sourcePlanet = sourceObject;
            newEffect.planetSize = planetSize;
            // The assignments that follow reach the new effect as the last list element, so no
            // other Add may come between them.
            game1.ActiveSpriteEffects.Add(newEffect);
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).damage = 0;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).Initialize(game1, content, graphicsDevice, sourceObject.position + targetPosition, sourcePosition, 0);
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentSystem = sourceObject.currentSystem;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explode = false;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).timeToExplode = 0.4f * sizeRatio;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).counter = 0;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).lifespan *= 1f;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explodeRate *= 1f;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentLife = 0;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).speed = projectileSpeed;
            (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).direction = projectileDirection;

            // Float bound: with sizeRatio3 at 1.25 the bound is 43.75, so 44 fragments are made;
            // at planetSize 0 none are made. Lifespan is multiplied by 1.25 plus 1..49 over 40, so
            // from 1.275 to 2.475, and baseSize by 1.25 times sizeRatio2.
            for (int i = 0; i < 35f * sizeRatio3; i++)
            {
                // Next(15, 35) gives 15 to 34, scaled by sizeRatio2 so bigger planets throw debris
                // faster.
                projectileSpeed = rand.Next(15, 35) * sizeRatio2;
                // Each axis is a random integer from -360 to 359; normalizing turns the three into
                // a random unit direction.
                projectileDirection.X = rand.Next(-360, 360);
                projectileDirection.Y = rand.Next(-360, 360);
                projectileDirection.Z = rand.Next(-360, 360);
                projectileDirection.Normalize();
                // Shrinking Y and normalizing again tilts the flight path toward the horizontal
                // plane while keeping unit length.
                projectileDirection.Y = projectileDirection.Y * 0.75f;
                projectileDirection.Normalize();
                // A fresh random triple, each part 0 to 359, passed to the fragment's Initialize
                // as its fifth argument.
                sourcePosition = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                SpriteEffectAsteroid newEffect2 = new SpriteEffectAsteroid();
                // Only this group and the fourth set the metal flag.
                newEffect2.isMetalAsteroid = true;
                game1.ActiveSpriteEffects.Add(newEffect2);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).damage = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).Initialize(game1, content, graphicsDevice, sourceObject.position + targetPosition, sourcePosition, 0);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentSystem = sourceObject.currentSystem;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explode = false;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).timeToExplode = 0.55f * sizeRatio;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).counter = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).lifespan *= 1.25f + (rand.Next(1, 50) / 40f);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explodeRate *= 1f;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentLife = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).speed = projectileSpeed;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).direction = projectileDirection;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).baseSize *= 2.5f * sizeRatio2 * 0.5f;
            }

            // Second group: 50 fragments at the reference size, speed 30 to 54 times sizeRatio2,
            // and baseSize times 2.25 times sizeRatio2.
            for (int i = 0; i < 40f * sizeRatio3; i++)
            {
                projectileSpeed = rand.Next(30, 55) * sizeRatio2;
                projectileDirection.X = rand.Next(-360, 360);
                projectileDirection.Y = rand.Next(-360, 360);
                projectileDirection.Z = rand.Next(-360, 360);
                projectileDirection.Normalize();
                projectileDirection.Y = projectileDirection.Y * 0.4f;
                // When Y is above 1.5 times X + Z, Y is multiplied by that product and the vector
                // is normalized again. For example, with X + Z at 0.4 the limit is 0.6, so a Y of
                // 0.8 becomes 0.48.
                if (projectileDirection.Y > ((projectileDirection.X + projectileDirection.Z) * 1.5f))
                {
                    projectileDirection.Y = projectileDirection.Y * (projectileDirection.X + projectileDirection.Z) * 1.5f;
                }
                projectileDirection.Normalize();
                sourcePosition = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                SpriteEffectAsteroid newEffect2 = new SpriteEffectAsteroid();
                game1.ActiveSpriteEffects.Add(newEffect2);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).damage = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).Initialize(game1, content, graphicsDevice, sourceObject.position + targetPosition, sourcePosition, 0);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentSystem = sourceObject.currentSystem;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explode = false;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).timeToExplode = 0.566f * sizeRatio;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).counter = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).lifespan *= 1.25f + (rand.Next(1, 50) / 40f);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explodeRate *= 1f;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentLife = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).speed = projectileSpeed;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).direction = projectileDirection;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).baseSize *= 2.25f * sizeRatio2;
            }

            // Third group: 57 fragments at the reference size (45 times 1.25 = 56.25), speed 40 to
            // 74, lifespan times 1.025 to 2.225, flattened with factor 0.25 and limit 0.75.
            for (int i = 0; i < 45f * sizeRatio3; i++)
            {
                projectileSpeed = rand.Next(40, 75) * sizeRatio2;
                projectileDirection.X = rand.Next(-360, 360);
                projectileDirection.Y = rand.Next(-360, 360);
                projectileDirection.Z = rand.Next(-360, 360);
                projectileDirection.Normalize();
                projectileDirection.Y = projectileDirection.Y * 0.25f;
                if (projectileDirection.Y > ((projectileDirection.X + projectileDirection.Z) * 0.75f))
                {
                    projectileDirection.Y = projectileDirection.Y * (projectileDirection.X + projectileDirection.Z) * 0.75f;
                }
                projectileDirection.Normalize();
                sourcePosition = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                SpriteEffectAsteroid newEffect2 = new SpriteEffectAsteroid();
                game1.ActiveSpriteEffects.Add(newEffect2);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).damage = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).Initialize(game1, content, graphicsDevice, sourceObject.position + targetPosition, sourcePosition, 0);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentSystem = sourceObject.currentSystem;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explode = false;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).timeToExplode = 0.6f * sizeRatio;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).counter = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).lifespan *= 1f + (rand.Next(1, 50) / 40f);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explodeRate *= 1f;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentLife = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).speed = projectileSpeed;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).direction = projectileDirection;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).baseSize *= 1.75f * sizeRatio2;
            }

            // Fourth group, metal: 75 fragments at the reference size, speed 60 to 89, Y factor
            // 0.15 and limit 0.25, baseSize times sizeRatio2.
            for (int i = 0; i < 60f * sizeRatio3; i++)
            {
                projectileSpeed = rand.Next(60, 90) * sizeRatio2;
                projectileDirection.X = rand.Next(-360, 360);
                projectileDirection.Y = rand.Next(-360, 360);
                projectileDirection.Z = rand.Next(-360, 360);
                projectileDirection.Normalize();
                projectileDirection.Y = projectileDirection.Y * 0.15f;
                if (projectileDirection.Y > ((projectileDirection.X + projectileDirection.Z) * 0.25f))
                {
                    projectileDirection.Y = projectileDirection.Y * (projectileDirection.X + projectileDirection.Z) * 0.25f;
                }
                projectileDirection.Normalize();
                sourcePosition = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                SpriteEffectAsteroid newEffect2 = new SpriteEffectAsteroid();
                newEffect2.isMetalAsteroid = true;
                game1.ActiveSpriteEffects.Add(newEffect2);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).damage = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).Initialize(game1, content, graphicsDevice, sourceObject.position + targetPosition, sourcePosition, 0);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentSystem = sourceObject.currentSystem;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explode = false;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).timeToExplode = 0.6f * sizeRatio;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).counter = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).lifespan *= 1f + (rand.Next(1, 50) / 40f);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explodeRate *= 1f;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentLife = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).speed = projectileSpeed;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).direction = projectileDirection;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).baseSize *= 2f * sizeRatio2 * 0.5f;
            }

            // Fastest and flattest group: 75 fragments at the reference size, speed 80 to 114, Y
            // factor and limit both 0.1, lifespan times 1.25 plus 1..49 over 35, so from about
            // 1.28 to 2.65.
            for (int i = 0; i < 60f * sizeRatio3; i++)
            {
                projectileSpeed = rand.Next(80, 115) * sizeRatio2;
                projectileDirection.X = rand.Next(-360, 360);
                projectileDirection.Y = rand.Next(-360, 360);
                projectileDirection.Z = rand.Next(-360, 360);
                projectileDirection.Normalize();
                projectileDirection.Y = projectileDirection.Y * 0.1f;
                if (projectileDirection.Y > ((projectileDirection.X + projectileDirection.Z) * 0.1f))
                {
                    projectileDirection.Y = projectileDirection.Y * (projectileDirection.X + projectileDirection.Z) * 0.1f;
                }
                projectileDirection.Normalize();
                sourcePosition = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                SpriteEffectAsteroid newEffect2 = new SpriteEffectAsteroid();
                game1.ActiveSpriteEffects.Add(newEffect2);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).damage = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).Initialize(game1, content, graphicsDevice, sourceObject.position + targetPosition, sourcePosition, 0);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentSystem = sourceObject.currentSystem;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explode = false;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).timeToExplode = 0.6f * sizeRatio;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).counter = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).lifespan *= 1.25f + (rand.Next(1, 50) / 35f);
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).explodeRate *= 1f;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).currentLife = 0;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).speed = projectileSpeed;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).direction = projectileDirection;
                (game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).baseSize *= 1f * sizeRatio2;
            }
        }
    }
}
