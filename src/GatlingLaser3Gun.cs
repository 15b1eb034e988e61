/*
 * Sets up a weapon that loads a model and a separate glass model, registers a sound and sets its
 * stats before calling the base initialization. Update does not call the base update; it only
 * advances a spin value while the weapon is firing. FireWeapon, SpawnProjectile and Draw have
 * empty bodies, so the base versions of those never run for this type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class GatlingLaser3Gun : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, Int32 objectID)
        {
            inheritsRotation = true;
            hasModel = true;
            objectModel = content.Load<Model>(@"M\W\frigateGatlingLaserGun");
            glassModel = content.Load<Model>(@"M\W\frigateGatlingLaserGunGlass");
            size = 2.25f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            typeOfObject = "gatlingLaser3Gun";
            baseDamage = 100;
            range = 125000;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.387f;
            firingCone = 360;
            
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (isFiring)
            {
                // Advances the spin by 5.412 per second of game time; a 16.67 ms frame adds about
                // 0.090. The value stays where it is once firing stops.
                wSpin.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * 5.412f;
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
