/*
 * Defines a shipyard light fixture built on Weapon: a transparent, non-rotating model given firing
 * stats that include a 360-degree cone, firing without a target and a 0.1 reload time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FighterShipyardLights : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            drawTransparent = true;
            canRotate = false;
            hasModel = true;
            typeOfObject = "fighterShipyardLights";

            objectModel = content.Load<Model>("M\\P\\EmpireFighterShipyardLights");
            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            numProjectiles = 5;
            firesWithoutTarget = true;
            baseDamage = 200;
            range = 201000;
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
            // isFiring is set to true on each frame before base.Update, so nothing in this class
            // turns it off.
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
        /// Empty override: any call to SpawnProjectile on this class creates no projectile.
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
