/*
 * Sets up a weapon that fires without a target, draws transparently with an explosion model and
 * has a base damage of 100. All targeting, timing and firing behaviour comes from the Weapon base
 * class. Initialize sets every stat first and calls base.Initialize last. SpawnProjectile and Draw
 * are overridden with empty bodies, and because they never call their base versions, this weapon
 * spawns no projectile from those calls and draws nothing.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class BombFrigateParticles : Weapon
    {
        #region Initialization
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = true;

            firesWithoutTarget = true;
            drawTransparent = true;

            objectModel = content.Load<Model>("M\\P\\explosion1");
            size = 5f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            wSize = new Vector3(1.5f, 1.0f, 1.5f);

            weaponTurningSpeed = 5f;
            
            typeOfObject = "bombFrigateParticles";

            baseDamage = 100;

            // Range, charge time and reload time are all zero, so resetTime (0.333) is the only
            // nonzero timing value here.
            range = 0;
            chargeTime = 0f;
            reloadTime = 0;
            resetTime = 0.333f;

            firingCone = 15f;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // This second assignment replaces the 15 set above, so the firing cone used is a full
            // 360 degrees.
            firingCone = 360f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        #endregion

        #region Update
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

        /// <summary>
        /// Left empty, so any call to SpawnProjectile on this weapon creates nothing.
        /// </summary>
        public override void SpawnProjectile()
        {
        }
        #endregion

        #region Draw


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
        #endregion
    }
}
