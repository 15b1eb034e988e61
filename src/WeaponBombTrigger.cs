using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;



namespace EmpyreanFrontier
{   
    /// <summary>
    /// A bomb trigger weapon.  Firing it destroys the unit that carries it instead of spawning a projectile.
    /// </summary>
    public class WeaponBombTrigger : Weapon
    {
        #region Weapon Specific Variable Initialization
        /// <summary>
        /// The Initialization of the Base Weapon.
        /// </summary>
        /// <param name="game1">Reference to the Game1 object.</param>
        /// <param name="content">The program's content manager for external files (Model, Textures, etc.)</param>
        /// <param name="graphicsDevice">The program's graphics device.</param>
        /// <param name="initPosition">The initial position of the Weapon Emplacement Object.</param>
        /// <param name="initRotation">The initial rotation of the Weapon Emplacement Object.</param>
        /// <param name="objectID">A unique identifier for the object.</param>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            numProjectiles = 1;
            // Damage and range are far above a normal weapon, as the whole carrying unit is spent
            // on one shot.
            baseDamage = 3000;
            baseWeaponVolume = 1.0f;
            range = 30000.0f;
            chargeTime = 0.2f;
            reloadTime = 0.25f;
            resetTime = 5.0f;
            // A 360 degree cone lets the trigger fire at a target in any direction, since the
            // blast comes from the carrier itself.
            firingCone = 360.0f;
            
            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\heavyLaser1");
            
            // Both sounds are registered, yet the charging sound is turned off, so only the firing
            // sound would play during the 0.2 second charge.
            hasChargingSound = false;

            // The stats above are assigned before the base call, so the base initialization sees
            // this weapon's values rather than its defaults.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        #endregion

        #region Weapon Specific Collision Detection Methods
        /// <summary>
        /// A method to handle updates that don't depend on the graphics device.
        /// </summary>
        /// <param name="gameTime">Time passed since the last call to Update.</param>
        public override void Update(AdjustedGameTime gameTime)
        {   
            base.Update(gameTime);
        }
        #endregion

        #region Weapon Specific Targeting Methods
        
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        #endregion

        #region Weapon Specific Spawn Methods
        public override void FireWeapon()
        {
            // Firing keeps the standard weapon sequence; only the spawn step differs.
            base.FireWeapon();
        }
        public override void SpawnProjectile()
        {
            // Setting the carrier's health to zero replaces spawning a projectile, so the base
            // firing cycle destroys the owner instead of launching anything. Health is never
            // reduced by damage here; it is set straight to zero.
            ownerObject.currentHealth = 0;
        }
        #endregion

        #region Weapon Specific Rendering Methods   
        /// <summary>
        /// Renders the weapon emplacement object.
        /// </summary>
        /// <param name="gameTime">The main game's timer.</param>
        /// <param name="graphicsDevice">The graphicsDevice being drawn to.</param>
        /// <param name="View">The View Matrix.</param>
        /// <param name="Projection">The Projection Matrix.</param>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
        #endregion
    }
}
