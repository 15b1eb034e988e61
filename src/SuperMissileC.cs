using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Cluster super missile of the union super missile module. It flies to the ground target and,
    /// once its lifespan is reached over the target, bursts into twelve ClusterMissileS1
    /// sub-missiles; the game adds the large explosion for a finished "superMissileC".
    /// </summary>
    public class SuperMissileC : Projectile
    {
        bool hasSetDir1 = false;
        bool hasBurst = false;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.size = 10f;
            this.displaySize = 10f;
            this.hasEngineTrail = true;
            this.projectileType = "superMissileC";
            this.objectModel = content.Load<Model>("M\\Ships\\superMissileP");
            EngineSuperMissile engineSuperMissile = new EngineSuperMissile();
            engineSuperMissile.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineSuperMissile.position = initPosition;
            engineSuperMissile.relativePosition = new Vector3(0, 0, 0) * size;
            engineSuperMissile.weaponDirection = new Vector3(1, 0, 0);
            engineSuperMissile.owner = this.owner;
            engineSuperMissile.ownerObject = this;
            Weapons.Add(engineSuperMissile);
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);

            // Speed rises by 20 per second and is clamped at 100.
            if (speed < 100f)
            {
                speed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f) * 20f;
            }
            else
            {
                speed = 100f;
            }

            // Aims at the destination once, on the first update.
            if (hasSetDir1 == false)
            {
                SetAllDirectionsToDest();
                hasSetDir1 = true;
            }

            // The engine trail follows this missile.
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].ownerObject = this;
            }

            // The burst happens once, on the first update at or past the lifespan.
            if (currentLife >= lifespan && hasBurst == false)
            {
                hasBurst = true;
                for (int i = 0; i < 12; i++)
                {
                    SpawnClusterMissile();
                }
            }
        }

        /// <summary>
        /// Creates one sub-missile aimed at a random point up to 80000 units from targetPosition,
        /// on the Y = 0 plane.
        /// </summary>
        public void SpawnClusterMissile()
        {
            ClusterMissileS1 projectile1 = new ClusterMissileS1();
            Random rand = new Random(game.RandomSeed());
            projectile1.owner = this.owner;
            projectile1.damage = this.damage;
            projectile1.explodesAtTargetLocation = true;
            projectile1.currentSystem = this.currentSystem;
            projectile1.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, this.id);
            projectile1.damage = this.damage;
            projectile1.collidable = false;
            projectile1.currentSystem = this.currentSystem;

            // Random yaw around Y with a radius from 0 to 79999 scatters the sub-missiles across a
            // disc around the target.
            Matrix rotationMatrix1 = Matrix.CreateFromYawPitchRoll((float)(rand.NextDouble() * (Math.PI * 2)), 0, 0);
            Vector3 offSet = Vector3.Transform(new Vector3(rand.Next(0, 80000), 0, 0), rotationMatrix1);

            projectile1.displaySize *= 3.5f;
            for (int i = 0; i < projectile1.getObjectModel().Meshes.Count; i++)
            {
                projectile1.modelRadius = projectile1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * projectile1.size;
            }
            projectile1.targetPosition = targetPosition + offSet;
            projectile1.targetPosition.Y = 0;
            projectile1.destination = targetPosition + offSet;
            projectile1.destination.Y = 0;
            projectile1.speed = 10.0f;
            // Generous upper bound; explodesAtTargetLocation ends it at its point.
            projectile1.lifespan = (Vector3.Distance(position, projectile1.destination) / (projectile1.speed * 1000f)) + 1;

            projectile1.SetMovementDirection();
            projectile1.SetAllDirectionsToDest();

            AddBuffsToProjectile(projectile1);

            game.ActiveProjectiles.Add(projectile1);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
