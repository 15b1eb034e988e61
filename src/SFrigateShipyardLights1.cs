/*
 * Defines a fixed, transparent shipyard light built on Weapon. Update forces it to fire on every
 * frame without a target, but SpawnProjectile is empty and there is no firing sound, so firing
 * produces nothing. Drawing is left to Weapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class SFrigateShipyardLights1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            drawTransparent = true;
            // The model keeps the mount's orientation.
            canRotate = false;

            hasModel = true;
            typeOfObject = "SFrigateShipyardLights1";
            objectModel = content.Load<Model>("M\\P\\UnionFrigateShipyardL1");
            modelRadius = 4000.0f;
            selectionSize = 0.5f;
            numProjectiles = 5;
            firesWithoutTarget = true;

            baseDamage = 200.0f;
            // Range is zero, and firesWithoutTarget above lets it fire with no target.
            range = 0;
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            firingCone = 360f;

            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Set before base.Update, so the weapon counts as firing on every frame whatever the
            // targets.
            isFiring = true;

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
        /// Left empty, so each firing cycle spawns no projectile.
        /// </summary>
        public override void SpawnProjectile()
        {
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
