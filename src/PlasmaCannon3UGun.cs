/*
 * Gives a parent-mounted heavy turret gun its model, stats and two firing sounds, then hands over
 * to Weapon's own setup. Update and SpawnProjectile are empty overrides, so this gun skips the
 * base per-frame update and creates no projectile. Targeting, firing and drawing go straight to
 * Weapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EmpyreanFrontier
{
    /// <summary>
    /// Union heavy turret gun mounted on a PlasmaCannon3U base; it turns with its parent and spawns no
    /// projectile of its own.
    /// </summary>
    public class PlasmaCannon3UGun : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // These fields are all assigned before base.Initialize at the end of this method. A
            // firingCone of 360 lets the gun fire in any direction within its range of 251000.
            inheritsRotation = true;
            hasModel = true;
            objectModel = content.Load<Model>(@"M\B\U\UHeavyLaserTurretGunCruiser");
            hasModel = true;

            size = 4.25f;

            modelRadius = 4000f;
            selectionSize = 0.5f;
            typeOfObject = "plasmaTurret3UGun";
            baseDamage = 3500;
            range = 251000f;
            chargeTime = 0;
            reloadTime = 0f;
            resetTime = 1.5f;
            firingCone = 360;

            soundImportance = 1;

            game1.soundController.AddSound(@"Sounds\SE\firing1");
            game1.soundController.AddSound(@"Sounds\SE\heavyGun");

            baseWeaponVolume = 1f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Empty, so nothing the base Weapon.Update does runs for this gun.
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

        /// <summary>
        /// Empty, so this gun launches nothing each time it fires.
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
