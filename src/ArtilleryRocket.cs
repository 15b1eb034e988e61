/*
 * Sets up a rocket projectile that carries its own engine child. Initialize creates one
 * EngineProjectile, places it at a fixed offset and direction, copies the owner onto it and adds
 * it to the Weapons list. Only then does it hand off to the base Projectile setup. Update and Draw
 * only pass through to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class ArtilleryRocket : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 20;
            displaySize = 2;

            hasEngineTrail = true;
            projectileType = "artilleryRocket";

            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");

            // The engine child gets the rocket's start position and id. Its offset (800, 50, 0)
            // and its +X direction are assigned after its own Initialize, so those values are the
            // ones it keeps.
            EngineProjectile tempEngineProjectile = new EngineProjectile();
            tempEngineProjectile.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempEngineProjectile.position = initPosition;
            tempEngineProjectile.relativePosition = new Vector3(800, 50, 0);
            tempEngineProjectile.weaponDirection = new Vector3(1, 0, 0);
            tempEngineProjectile.owner = this.owner;
            Weapons.Add(tempEngineProjectile);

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
