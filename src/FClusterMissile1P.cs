/*
 * Defines a carrier missile. It accelerates to a speed cap and points itself at its destination.
 * When its life runs out, it bursts into twelve FClusterMissile1P2 submunitions. Initialize
 * attaches an engine-trail child. Update raises speed, re-aims at most twice using two one-shot
 * flags, and calls SpawnClusterMissile once per submunition when currentLife reaches lifespan.
 * Each submunition lands at a random point within 80000 units of targetPosition on the Y = 0 plane
 * and comes with optional sprite effects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class FClusterMissile1P : Projectile
    {
        /// <summary>
        /// This flag limits the first re-aim to the first Update.
        /// </summary>
        bool hasSetDir1 = false;
        /// <summary>
        /// This flag limits the second re-aim to one time, once move orders are used up.
        /// </summary>
        bool hasSetDir2 = false;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.size = 20f;
            this.displaySize = 2f;
            this.hasEngineTrail = true;
            this.projectileType = "clusterMissileS1";
            this.objectModel = content.Load<Model>(@"M\Ships\clusterMissile");
            // The trail emitter sits 800 units along the missile's local X axis, faces +X, and
            // rides in this projectile's Weapons list.
            EngineProjectile engineProjectile1 = new EngineProjectile();
            engineProjectile1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineProjectile1.position = initPosition;
            engineProjectile1.relativePosition = new Vector3(800, 50, 0);
            engineProjectile1.weaponDirection = new Vector3(1, 0, 0);
            engineProjectile1.owner = this.owner;
            Weapons.Add(engineProjectile1);
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            

            base.Update(gameTime);

            // Speed grows by 10 per second. For example, a 16 ms frame adds 0.16. Because the
            // check happens before the add, speed can overshoot 70 for one frame (69.95 becomes
            // 70.11) and is then clamped to 70 on the next frame.
            if (speed < 70f)
            {
                speed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f) * 10f;
            }
            else
            {
                speed = 70f;
            }

            if (hasSetDir1 == false)
            {
                SetAllDirectionsToDest();
                hasSetDir1 = true;
            }

            // The second re-aim waits until the move-order queue is empty. It uses an exact vector
            // comparison, so a missile sitting exactly on its destination is not re-aimed.
            if (moveOrders.Count == 0)
            {
                if (hasSetDir2 == false)
                {
                    if (position != destination)
                    {
                        SetAllDirectionsToDest();
                        hasSetDir2 = true;
                    }
                }
            }

            if (currentLife >= lifespan)
            {


                // Each pass spawns one submunition and creates one FighterExplosionEffect for this
                // missile, which gives twelve of each.
                for (int i = 0; i < 12; i++)
                {
                    SpawnClusterMissile();

                    FighterExplosionEffect explosionEffect1 = new FighterExplosionEffect();
                    explosionEffect1.Initialize(game, game.Content, game.GraphicsDevice, this);
                }
            }

        }

        public void SpawnClusterMissile()
        {
            FClusterMissile1P2 projectile1 = new FClusterMissile1P2();
            // The lifespan below is worked out from this fixed range: 175000 / (10 * 1000) = 17.5,
            // and multiplied by 10 that gives 175.
            float range1 = 175000;
            Random rand = new Random(game.RandomSeed());
            projectile1.owner = this.owner;
            projectile1.damage = this.damage;
            projectile1.explodesAtTargetLocation = true;
            projectile1.currentSystem = this.currentSystem;
            projectile1.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, this.id);
            // Damage is set again after Initialize so the carrier's damage value holds after that
            // call.
            projectile1.damage = this.damage;
            projectile1.collidable = false;
            projectile1.objectAlpla = 0.5f;
            projectile1.currentSystem = this.currentSystem;

            Vector3 offSet = new Vector3(0, 0, 0);

            rand = new Random(game.RandomSeed());

            // A random yaw from 0 to 2π rotates the vector (r, 0, 0), where r is 0 to 79999, about
            // the Y axis. This spreads the offset over a flat disc in the X-Z plane. For example,
            // a quarter-turn yaw moves the point onto the Z axis.
            Matrix rotationMatrix1 = Matrix.CreateFromYawPitchRoll((float)(rand.NextDouble() * (Math.PI * 2)), 0, 0);
            offSet = Vector3.Transform(new Vector3(rand.Next(0, 80000), 0, 0), rotationMatrix1);






            projectile1.size *= 1f;
            projectile1.displaySize *= 3.5f; 
            // Each pass overwrites modelRadius, so only the last mesh's bounding sphere counts.
            // With size 20, a mesh radius of 1 gives 1 * 100 * 20 = 2000.
            for (int i = 0; i < projectile1.getObjectModel().Meshes.Count; i++)
            {
                projectile1.modelRadius = projectile1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * projectile1.size;
            }
            // The target and destination are the carrier's targetPosition plus the disc offset,
            // with Y forced to 0, so every submunition aims at the Y = 0 plane.
            projectile1.targetPosition = targetPosition + offSet;
            projectile1.targetPosition.Y = 0;
            projectile1.destination = targetPosition + offSet;
            projectile1.destination.Y = 0;
            projectile1.speed = 10.0f;
            projectile1.lifespan = (range1 / (projectile1.speed * 1000f));
            projectile1.lifespan *= 10f;

            // Movement direction is set after destination and speed are assigned. The owner is
            // then assigned again, and the directions are aimed at the destination.
            projectile1.SetMovementDirection();
            projectile1.owner = owner;
            projectile1.SetAllDirectionsToDest();

            AddBuffsToProjectile(projectile1);

            game.ActiveProjectiles.Add(projectile1);

            bool particleEffectsOn = true;

            // A particle quality of 0 skips both sprite effects. The submunition itself is still
            // added.
            if (game.gameSettings.particleQuality == 0)
            {
                particleEffectsOn = false;
            }

            if (particleEffectsOn == true)
            {
                // Each effect is added first and then set up through the last list index. This
                // depends on nothing else being added to ActiveSpriteEffects between the Add and
                // these assignments. Both effects start at the carrier's position.
                SpriteEffectExplosion5 explosionEffect1 = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(explosionEffect1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                // The flash is made to burst 20 times faster and last a fifth as long. Fading
                // starts halfway through that shortened life, at a white colour and 0.2 base
                // alpha.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 255);

                SpriteEffectDarkClouds explosionEffect2 = new SpriteEffectDarkClouds();
                game.ActiveSpriteEffects.Add(explosionEffect2);
                // The dark clouds take their damage, upgrade flag, system and colour from the
                // submunition. They burst 3 times faster and last 1.5 times longer.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile1.damage;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile1.isUpgraded;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile1.currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile1.hitColor;
            }



        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
