/*
 * Flies a mine-laying missile that accelerates to a capped speed and homes on its target's X and Z
 * while its destination height is steadily lowered. Once its life runs out or it reaches height
 * zero, it deploys two stationary proximity mines and a burst of sprite effects. Initialize
 * attaches an exhaust engine as a sub-weapon. After the base update, Update adjusts speed and the
 * destination in two phases and then checks the lifespan. SpawnClusterMissile adds the mines to
 * the game's projectile list and the effects to its sprite effect list, and it shifts this
 * missile's own position while placing the effects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FMineMissile1:Projectile
    {
        /// <summary>
        /// Set on the first Update, when the first-phase descent starts.
        /// </summary>
        bool hasSetDir1 = false;
        /// <summary>
        /// Set once the move orders are used up and the missile is away from its destination; it
        /// selects the faster second-phase descent.
        /// </summary>
        bool hasSetDir2 = false;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 20;
            displaySize = 2;
            hasEngineTrail = true;
            projectileType = "mineMissile1";
            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");
            // An exhaust engine rides along as a sub-weapon, placed 800 units along local X and 50
            // up, pointing along +X.
            EngineProjectile engineM1 = new EngineProjectile();
            engineM1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineM1.position = initPosition;
            engineM1.relativePosition = new Vector3(800, 50, 000);
            engineM1.weaponDirection = new Vector3(1, 0, 0);
            // owner is copied here, so it has to be assigned before Initialize is called.
            engineM1.owner = owner;
            Weapons.Add(engineM1);
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);

            // Speed grows by 10 per second and reaches 40 after about 4 seconds from rest. One
            // frame may overshoot 40 before the else branch pins it back.
            if (speed < 40)
            {
                speed += ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 10;
            }
            else
            {
                speed = 40;
            }
            if (!hasSetDir1)
            {
                SetAllDirectionsToDest();
                hasSetDir1 = true;
            }
            // The second phase needs the move orders to be used up, and the position check keeps
            // it from starting while the missile sits on its destination.
            if (moveOrders.Count == 0 && !hasSetDir2 && position != destination)
            {
                SetAllDirectionsToDest();
                hasSetDir2 = true;
            }
            if (hasSetDir2)
            {
                // The destination sinks 50000 units per second and follows the target's X and Z,
                // and the direction is recomputed each frame to match.
                destination.Y -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 50 * 1000;
                destination.X = targetPosition.X;
                destination.Z = targetPosition.Z;
                SetMovementDirection();

                // Reaching height zero ends the missile's life, which triggers deployment below.
                if (position.Y <= 0)
                {
                    currentLife = lifespan;
                }
                // If the destination ends up above the missile while it is heading down, it is
                // moved 100 units below so the descent continues.
                if (destination.Y > position.Y && direction.Y < 0)
                {
                    destination.Y = position.Y - 100;
                }
            }
            else if (hasSetDir1)
            {
                // The first phase does the same tracking with a slower descent of 40000 units per
                // second.
                destination.Y -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 40 * 1000;
                destination.X = targetPosition.X;
                destination.Z = targetPosition.Z;
                SetMovementDirection();
            }

            // Deployment runs on each Update in which life has reached the lifespan.
            if (currentLife >= lifespan)
            {
                for (int i = 0; i < 1; i++)
                {
                    SpawnClusterMissile();
                }
            }
        }

        public void SpawnClusterMissile()
        {
            System.Random recreatedRandom;
            // One generator seeded from the game's seed source drives all the random colour and
            // rotation choices below.
            recreatedRandom = new Random(game.RandomSeed());
            // Both mines are created at the missile's current position with zero speed, a 5-second
            // lifespan, 40 times their default size and 0.75 opacity. Each joins the active
            // projectile list after this missile's buffs are applied.
            ProximityMineSetup1 clusterM1 = new ProximityMineSetup1();
            clusterM1.owner = owner;
            clusterM1.damage = damage;
            Vector3 targetLocation = new Vector3(0, 50000, 0);
            clusterM1.explodesAtTargetLocation = true;
            clusterM1.currentSystem = currentSystem;
            clusterM1.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
            // Reassigned after Initialize, so this missile's damage replaces anything Initialize
            // writes.
            clusterM1.damage = damage;
            clusterM1.usesRay = false;
            clusterM1.hitsAsteroids = false;
            clusterM1.objectAlpla = 0.75f;
            clusterM1.currentSystem = currentSystem;
            clusterM1.size = clusterM1.size * 40;
            clusterM1.displaySize = 10;
            // Each pass overwrites modelRadius, so the value kept is the last mesh's bounding
            // sphere radius × 100 × size.
            for (int i = 0; i < clusterM1.getObjectModel().Meshes.Count; i++)
            {
                clusterM1.modelRadius = clusterM1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100.0f * clusterM1.size;                
            }
            clusterM1.speed = 0;
            clusterM1.baseSpeed = 0;
            clusterM1.lifespan = 5;
            // The first mine takes over this missile's capture range.
            clusterM1.captureRange = captureRange;

            clusterM1.color = new Vector3(175, 0, 0);
            AddBuffsToProjectile(clusterM1);
            game.ActiveProjectiles.Add(clusterM1);

            ProximityMineSetup2 clusterM2 = new ProximityMineSetup2();
            clusterM2.owner = owner;
            clusterM2.damage = damage;
            Vector3 targetLocation2 = new Vector3(0, 50000, 0);
            clusterM2.explodesAtTargetLocation = true;
            clusterM2.currentSystem = currentSystem;
            clusterM2.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
            clusterM2.damage = damage;
            clusterM2.usesRay = false;
            clusterM2.hitsAsteroids = false;
            clusterM2.objectAlpla = 0.75f;
            clusterM2.currentSystem = currentSystem;
            clusterM2.size = clusterM2.size * 40;
            clusterM2.displaySize = 40;
            for (int i = 0; i < clusterM2.getObjectModel().Meshes.Count; i++)
            {
                clusterM2.modelRadius = clusterM2.getObjectModel().Meshes[i].BoundingSphere.Radius * 100.0f * clusterM2.size;
            }
            clusterM2.speed = 0;
            clusterM2.baseSpeed = 0;
            clusterM2.lifespan = 5;
            clusterM2.color = new Vector3(175, 0, 0);
            AddBuffsToProjectile(clusterM2);
            game.ActiveProjectiles.Add(clusterM2);

            bool cont7 = true;
            // The cloud and flash effects are added only when particle quality is not zero.
            if (game.gameSettings.particleQuality == 0)
            {
                cont7 = false;
            }
            if (cont7)
            {
                SpriteEffectExplosion5 cloud1b = new SpriteEffectExplosion5();
                // Each effect is added to the list before setup, so the last entry is the one
                // being configured.
                game.ActiveSpriteEffects.Add(cloud1b);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                // This bright flash uses 20 times the explode rate and 1.25 times the lifespan,
                // and it fades from the midpoint of that lifespan.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 1.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(175, 50, 255);

                SpriteEffectDarkClouds cloud1 = new SpriteEffectDarkClouds();
                game.ActiveSpriteEffects.Add(cloud1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 5.5f;
                // Red stays 255, while green and blue are each 0.1 plus (Next(0,100) − 50)/1000, a
                // shift from −0.05 to +0.049, so both land between 0.05 and 0.149.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 0.1f + (recreatedRandom.Next(0, 100) - 50) / 1000.0f, 0.1f + (recreatedRandom.Next(0, 100) - 50) / 1000.0f);
            }

            // The ring and sphere loops share baseDirection and rad2. Each effect turns a further
            // random 0–359 on Y, so rotations accumulate. With rad2 starting at 2, the ring sizes
            // are 4, 6, 8, 10, 12 and then 10, 8, 6, 4, 2, and the sphere sizes are 3, 4, 5, 6, 7.
            Vector3 baseDirection = new Vector3(0, 0, 0);
            float rad2 = 2;
            for (int i = 0; i < 5; i++)
            {
                baseDirection.Y = baseDirection.Y + recreatedRandom.Next(0, 360);
                // This raises the missile's own position, stacking the ten rings 500 apart, from
                // 500 to 5000 above the deploy height. The mines were placed earlier and keep the
                // original point.
                position.Y += 500;
                rad2 = rad2 + 2;
                SpriteEffectRingExplosion1 ringExplosion = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(ringExplosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, baseDirection, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = rad2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 00;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                // The ring explode rate scales by 0.25 up to 0.35 across the five rings.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.25f + i * 0.025f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha * 1.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(175, 0, 255);
            }
            for (int i = 0; i < 5; i++)
            {
                baseDirection.Y = baseDirection.Y + recreatedRandom.Next(0, 360);
                position.Y += 500;
                rad2 = rad2 - 2;
                SpriteEffectRingExplosion1 ringExplosion = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(ringExplosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, baseDirection, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = rad2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 00;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.25f + i * 0.025f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha * 1.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(175, 0, 255);
            }
            for (int i = 0; i < 5; i++)
            {
                baseDirection.Y = baseDirection.Y + recreatedRandom.Next(0, 360);
                // The spheres sit at height zero, and this also leaves the missile's position.Y at
                // 0 after deployment.
                position.Y = 0;
                rad2 = rad2 + 1;
                SpriteEffectSphereExplosion1 sphereExplosion = new SpriteEffectSphereExplosion1();
                game.ActiveSpriteEffects.Add(sphereExplosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, baseDirection, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = rad2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 00;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                // The sphere explode rate scales by 0.125 up to 0.225, and their opacity is
                // halved.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.125f + i * 0.025f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha * 0.50f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(175, 0, 255);
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
