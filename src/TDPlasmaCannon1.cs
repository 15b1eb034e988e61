/*
 * Sets up the plasma turret's turning base: Initialize fills in the stats, loads a hull and a
 * glass model, registers two sounds and then calls Weapon.Initialize. Update, CheckTarget and Draw
 * pass straight through to Weapon. FireWeapon and SpawnProjectile are left empty, so this mount
 * aims and tracks but emits nothing when its cycle fires.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Turning base of the tower defense plasma turret (TDPlasmaTurret takes its aim from the
    /// "plasmaTurret3Base" type); the TDPlasmaCannon1Gun on top fires. Several assignments repeat,
    /// and only the last value of each counts: 3000 damage, charge 0.25, reload 0.5, reset 1.5,
    /// full 360 cone, 250000 range (the turret's range).
    /// </summary>
    public class TDPlasmaCannon1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Every field is assigned before the final call to base.Initialize, so the base set-up
            // runs with these values already in place.
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EHeavyLaserTurret");
            glassModel = content.Load<Model>("M\\B\\E\\EHeavyLaserTurretGlass");
            size = 12.5f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            baseDamage = 1750f;
            baseWeaponVolume = 1;
            range = 250000;
            chargeTime = 1.5f;
            reloadTime = 1.605f;
            resetTime = 2.15f;

            chargeTime = 1.245f;
            reloadTime = 1.605f;
            resetTime = 2.15f;

            chargeTime = 0.245f;
            reloadTime = 1.605f;
            resetTime = 1.15f;

            
            baseDamage = 3000f;
            baseWeaponVolume = 1;
            chargeTime = 0.25f;
            reloadTime = 0.5f;
            resetTime = 1.5f;
            firingCone = 360f;
            // Registers the charge and gun sounds with the shared sound controller;
            // firingSoundType below names the second one.
            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\heavyGun");
            baseWeaponVolume = 1;
            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 1;
            hasFiringSound = false;
            typeOfObject = "plasmaTurret3Base";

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
        /// <summary>
        /// Has no body and no call to Weapon.FireWeapon, so a shot from this base does nothing;
        /// only the gun child produces fire.
        /// </summary>
        public override void FireWeapon()
        {
        }
        /// <summary>
        /// Also empty, so no projectile or effect is ever created from this mount.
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
