/*
 * Sets up a laser projectile with a red hit colour that carries an engine trail as a child weapon,
 * then runs the Projectile base initialization; Update and Draw add nothing of their own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class LaserBolt1RedTrail : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1;
            displaySize = 1;
            damage = 5;
            projectileType = "laserBolt1RedTrail";
            objectModel = game1.Content.Load<Model>("M\\P\\laserBolt3");
            hitColor = new Vector3(255, 64, 64);
            // The trail is an EngineProjectile started at the bolt's initial position, offset 800
            // units along X and pointing along X, and stored in Weapons like any child weapon.
            hasEngineTrail = true;
            EngineProjectile engineProjectile = new EngineProjectile();
            engineProjectile.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineProjectile.position = initPosition;
            engineProjectile.relativePosition = new Vector3(800, 0, 0);
            engineProjectile.weaponDirection = new Vector3(1, 0, 0);
            // owner is copied at this point, so the trail gets whatever owner the bolt has before
            // Initialize is called.
            engineProjectile.owner = owner;
            Weapons.Add(engineProjectile);
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
