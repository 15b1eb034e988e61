/*
 * Puts a fixed, transparent lights model into the Weapon framework. Initialize sets the model and
 * firing values before handing off to the base class, and Update forces the firing flag on each
 * frame. SpawnProjectile has an empty body, so any firing cycle the base class runs creates
 * nothing here. The remaining overrides only forward to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class FrigateShipyardLights : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            drawTransparent = true;
            canRotate = false;

            hasModel = true;
            typeOfObject = "frigateShipyardLights";
            objectModel = content.Load<Model>("M\\P\\EmpireFrigateShipyardLights");

            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;
            numProjectiles = 5;
            firesWithoutTarget = true;

            baseDamage = 200;
            range = 201000; //minimum range of weapon
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            firingCone = 360;
            
            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            // Called last, so that every field above is already set when the base class
            // initializes.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Set again before base.Update on every frame, so no other code can leave the weapon
            // in a non-firing state.
            isFiring = true;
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
