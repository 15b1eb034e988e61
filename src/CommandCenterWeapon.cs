/*
 * Sets up a command-center weapon with 360-degree coverage that fires five projectiles per shot,
 * reloads every 0.1 s and is allowed to fire without a target. Update keeps it firing every frame.
 * SpawnProjectile and Draw are left empty, so this class creates no projectile of its own and
 * draws nothing beyond what other code renders.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class CommandCenterWeapon : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = true;
            typeOfObject = "commandCenterWeapon";
            objectModel = content.Load<Model>("M\\B\\E\\ECommandCenterWeapon");
            size = 10;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            numProjectiles = 5;
            firesWithoutTarget = true;
            baseDamage = 200f;
            // 20.1 × 10000 gives a range of 201000 world units.
            range = 20.1f * 10000f;
            chargeTime = 0f;
            reloadTime = 0.1f;
            resetTime = 0.5f;

            firingCone = 360;

            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // Load the base object's content and set up the object
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // This is set before base.Update on every frame, so whatever clears isFiring elsewhere
            // is undone on the next frame.
            isFiring = true;
            // Update the underlying object's routines
            // the last thing that needs to be done in this update
            base.Update(gameTime);
        }
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {        
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        /// <summary>
        /// The empty body stops the base SpawnProjectile from running for this weapon.
        /// </summary>
        public override void SpawnProjectile()
        {
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
