/*
 * Sets up the small missile a cluster burst releases. Initialize sets its size, trail and type
 * name, loads its model and attaches an engine to Weapons before the base Initialize runs. Update
 * ramps its speed toward 50 before handing off to the base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Sub-missile released by SuperMissileC when it bursts. It flies to its own point near the
    /// target; the game adds the cluster explosion for a finished "clusterMissileS1".
    /// </summary>
    public class ClusterMissileS1 : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.size = 20f;
            this.displaySize = 2f;
            this.hasEngineTrail = true;
            this.projectileType = "clusterMissileS1";
            this.objectModel = content.Load<Model>(@"M\Ships\clusterMissile");
            // The engine attaches 800 along X and faces +X. It takes the missile's owner as it is
            // at this point, and ownerObject points back to the missile.
            EngineClusterMissile engineClusterMissile = new EngineClusterMissile();
            engineClusterMissile.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineClusterMissile.position = initPosition;
            engineClusterMissile.relativePosition = new Vector3(800, 50, 0);
            engineClusterMissile.weaponDirection = new Vector3(1, 0, 0);
            engineClusterMissile.owner = this.owner;
            engineClusterMissile.ownerObject = this;
            Weapons.Add(engineClusterMissile);
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Speed rises by 30 per second up to a cap of 50.
            if (speed < 50f)
            {
                // At 60 frames a second each frame adds about 0.5 (16.7 ms / 1000 x 30), so from 0
                // the cap is reached in about 1.7 seconds. One frame can carry speed past 50, for
                // example from 49.8 to 50.3; the next frame then snaps it back to 50.
                speed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f) * 30f;
            }
            else
            {
                speed = 50f;
            }

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
