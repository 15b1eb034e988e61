/*
 * Defines the submunition fired by the cluster carrier. It loads a plasma-ball model through
 * game1.Content instead of the content argument, and attaches an engine-trail child in the same
 * way as its carrier. Each Update raises speed toward a cap of 50 before base.Update runs. The
 * carrier launches it at speed 10, so at 30 per second it reaches the cap after about 1.33
 * seconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class FClusterMissile1P2 : Projectile
    {
        bool hasSetDir1 = false;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.size = 20f;
            this.displaySize = 2f;
            this.hasEngineTrail = true;
            this.projectileType = "FClusterMissileS1";
            this.objectModel = game1.Content.Load<Model>(@"M\P\plasmaBall");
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
            if (hasSetDir1 == false)
            {
                hasSetDir1 = true;
            }

            // Speed is adjusted before base.Update, so the frame's update sees the new speed. The
            // value can pass 50 for one frame before it is clamped.
            if (speed < 50f)
            {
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
