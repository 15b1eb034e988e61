/*
 * Sets up a heavy gatling turret weapon by loading its gun and glass models, setting damage,
 * range, timing and firing cone, and registering its firing sound, then running the base Weapon
 * initialization. Its per-frame work is limited to spinning the barrel while firing. Targeting is
 * passed straight to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class HeavyGatlingLaser1Gun : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, 
            Vector3 initRotation, int objectID)
        {
            //model setup
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EGatlingTurretGunCruiser");
            glassModel = content.Load<Model>("M\\B\\E\\EGatlingTurretGunGlassCruiser");
            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "HeavyGatlingLaserGun";
            baseDamage = 100;
            range = 201000;
            chargeTime = 0.0f;
            reloadTime = 0;
            resetTime = 0.387f;
            firingCone = 360;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            // The base initialization runs last, after every field above has been assigned.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (isFiring == true)
            {
                // The spin grows by elapsed seconds times 13.96, so a 16 ms frame adds about 0.22.
                // It only advances while isFiring is true and holds its value once firing stops.
                wSpin.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 13.96f; 
            }
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {

        }

        public override void SpawnProjectile()
        {

        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
