/*
 * Sets up a weapon with a loaded model and fixed stats, then hands all per-frame work to the base
 * Weapon class. Initialize fills the fields first and calls the base version last. Update,
 * CheckTarget, FireWeapon and Draw only forward to the base. SpawnProjectile has an empty body, so
 * any call to it creates nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class FShredderW : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, Int32 objectID)
        {

            hasModel = true;
            canRotate = false;
            firesWithoutTarget = true;
            drawTransparent = false;
            objectModel = content.Load<Model>(@"M\B\U\FShredder1W");
            size = 10f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            weaponTurningSpeed = 0;
            typeOfObject = "FShredderW";
            baseDamage = 100;
            range = 0;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.333f;
            firingCone = 15;
            // The later assignment is the one kept, so the cone ends as 360.
            firingCone = 360;

            // Called after every field above is set, so anything the base initialization reads
            // from them has these values.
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
