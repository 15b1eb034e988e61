/*
 * Sets up a green beam weapon that can fire in any direction, built on BeamWeapon. Initialize
 * loads the beam and hit models and sets damage, width, range and timing. It then registers the
 * firing sound and hands off to the base. Update re-applies colour, damage and width every frame
 * from the veterancy flag before running the base update. The other overrides only forward to
 * BeamWeapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class LaserBeam4 : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            beamModel = content.Load<Model>("M\\P\\laserBeam2");
            beamHitModel = content.Load<Model>("M\\P\\beamHit1");
            typeOfObject = "laserBeam4";

            beamColor = new Vector3(0f, 255f, 0f);
            baseDamage = 175f;
            beamWidth = 30000;
            range = 81000f;
            // The timing fields are assigned three times and only the last group sticks, so the
            // weapon ends up with chargeTime 0, reloadTime 0 and resetTime 0.75.
            chargeTime = 1.5f;
            reloadTime = 1.605f;
            resetTime = 0.150f;
            chargeTime = 0.031f;
            reloadTime = 0.031f;
            resetTime = 0.031f;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.75f;

            baseWeaponVolume = 0.1f;

            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");

            firingSoundType = "Sounds\\SE\\laserHum1";
            soundPriority = 0;

            // A firingCone of 360 spans a full circle.
            firingCone = 360f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Runs every frame, so these values replace the Initialize ones. At veterancy level 3
            // damage doubles from 175 to 350, width grows from 30000 to 40000 and the tint turns
            // blue. Otherwise the green values return, and the pure green (0, 255, 0) set in
            // Initialize becomes (64, 255, 64).
            if (veterancyLevel3)
            {
                beamColor.X = 64f;
                beamColor.Y = 128f;
                beamColor.Z = 255f;
                baseDamage = 350f;
                beamWidth = 40000;
            }
            else
            {
                beamColor.X = 64f;
                beamColor.Y = 255f;
                beamColor.Z = 64f;
                baseDamage = 175f;
                beamWidth = 30000;
            }
            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            bool foundTarget = base.CheckTarget(checkTarget, overrideCurrent);

            return foundTarget;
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

        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice,
            Matrix View, Matrix Projection)
        {
            base.DrawBeam(gameTime, graphicsDevice, View, Projection);
        }
    }
}
