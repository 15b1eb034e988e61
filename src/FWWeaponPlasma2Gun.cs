/*
 * Sets up a turret gun object with the same stats, model and sounds as FWWeaponPlasma1Gun,
 * differing only in its typeOfObject string. Initialize assigns the fields and registers two
 * firing sounds with the game's sound controller before calling Weapon.Initialize, so the base
 * works from the values set here. Update and SpawnProjectile have empty bodies, and the remaining
 * overrides just forward to Weapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FWWeaponPlasma2Gun : Weapon
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {
            inheritsRotation = true;
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretGunCruiser");
            hasModel = true;

            size = 6;
            modelRadius = 4000;
            selectionSize = .5f;
            typeOfObject = "FWWeaponPlasma2Gun";

            baseDamage = 3500;
            range = 300000;
            chargeTime = 0f;
            reloadTime = 0;
            resetTime = 1.5f;
            firingCone = 360;
            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\heavyGun");
            baseWeaponVolume = 1;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Empty body with no base.Update call, so none of the Weapon per-frame logic runs for this
        /// object through this override.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {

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
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
