#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace EmpyreanFrontier
{
    /// <summary>
    /// A heavy turret gun with a very long range that fires every 1.5 seconds with no charge or
    /// reload delay.
    /// </summary>
    public class PlasmaCannon3Gun : Weapon
    {
        //Called when the game object is first initialized. (in the level loading screen)
        //Allocate anything that will not be changed in the game-play state here.
        //Initialize is always called for all objects during the loading state, so don't initialize children here as well.
        //(like setting up weapons for an object, setup the weapons in the initialize)
        public override void Initialize(Game1 game1,
            ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            inheritsRotation = true;
            hasModel = true;
            // Model content is loaded from the content argument here, not from game1.Content as
            // the projectiles do.
            objectModel = content.Load<Model>("M\\B\\E\\EHeavyLaserTurretGunCruiser");
            hasModel = true;
            size = 3.5f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            typeOfObject = "plasmaTurret3Gun";
            baseDamage = 3500f;
            range = 251000f;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 1.5f;
            // A 360 degree firing cone lets the gun fire in any direction relative to its mount.
            firingCone = 360f;
            soundImportance = 1;

            // Both firing sounds are registered while loading so they are ready before the first
            // shot.
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\heavyGun");
            
            baseWeaponVolume = 1f;

            base.Initialize(game1,
                content, graphicsDevice, initPosition, initRotation, objectID);
            
        }//end Initialize method

        /// <summary>
        /// Update is empty, so nothing the base Weapon does per frame runs for this gun.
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
        }//end fire method

        /// <summary>
        /// SpawnProjectile is empty, so firing creates no projectile object.
        /// </summary>
        public override void SpawnProjectile()
        {
        }//end SpawnProjectile method

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }//end Draw method

    }
}
