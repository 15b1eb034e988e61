/*
 * Sets up a weapon with a 10000 range and maximum range, a 0.1 second reset, no charge or reload
 * time, and a low volume. Every override passes straight through to Weapon, including DrawBeam.
 * All of its behaviour therefore comes from these field values and from the base class. The fields
 * are set before base.Initialize is called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class FleetWeapon : Weapon
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "fleetWeapon";
            range = 10000;
            maxRange = 10000;
            chargeTime = 0;
            reloadTime = 0.0f;
            resetTime = 0.1f;
            baseWeaponVolume = 0.05f;
            hasChargingSound = false;
            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            // A firing cone of 360 is the widest value among these weapons. The radar base uses
            // 15, and the empty weapon uses 0.
            firingCone = 360;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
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


        public override void SpawnProjectile()
        {
            base.SpawnProjectile();
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }


        /// <summary>
        /// Beam drawing is left entirely to Weapon.
        /// </summary>
        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.DrawBeam(gameTime, graphicsDevice, View, Projection);
        }
    }
}
