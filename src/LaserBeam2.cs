/*
 * Configures a rapid-fire beam weapon. Initialize loads its beam and hit models and sets damage,
 * width, range, timing and sound fields, then hands off to BeamWeapon. Update rewrites the colour,
 * damage and width every frame from veterancyLevel3 before the base update runs. The remaining
 * overrides only call the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

//Rapid fire beam

namespace EmpyreanFrontier
{
    public class LaserBeam2 : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            beamModel = content.Load<Model>("M\\P\\laserBeam2");
            beamHitModel = content.Load<Model>("M\\P\\beamHit1");
            typeOfObject = "laserBeam2";

            beamColor = new Vector3(32, 255, 32);
            baseDamage = 12; //Per fired
            beamWidth = 25000;

            range = 55000;

            chargeTime = 1.5f;
            reloadTime = 1.605f;
            resetTime = 0.15f;

            // These later assignments are the timings in effect: no charge time, no reload time
            // and 0.3 for the reset time.
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.3f;

            baseWeaponVolume = 0.05f; //quiet buzz

            hasChargingSound = false;
            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            firingSoundType = "Sounds\\SE\\laserHum1";
            soundPriority = 0;
            firingCone = 360f;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Because this runs every frame, the colour and damage set in Initialize are replaced
            // on the first update: level 3 gives colour (64, 128, 255), 18 damage and width 35000,
            // otherwise colour (64, 255, 64), 9 damage and width 25000.
            if (veterancyLevel3)
            {
                beamColor.X = 64;
                beamColor.Y = 128;
                beamColor.Z = 255;
                baseDamage = 18; //Per fired
                beamWidth = 35000;
            }
            else
            {
                beamColor.X = 64;
                beamColor.Y = 255;
                beamColor.Z = 64;
                baseDamage = 9; //Per fired
                beamWidth = 25000;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Adds nothing of its own; target checks, firing, projectile spawning and drawing all
        /// behave exactly as in BeamWeapon.
        /// </summary>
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

        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.DrawBeam(gameTime, graphicsDevice, View, Projection);
        }
    }
}
