/*
 * A weapon-type object with a model that is drawn in the transparent pass and never produces
 * projectiles. Update sets isFiring on every frame, and with firesWithoutTarget set, the inherited
 * Weapon cycle keeps running without a target. SpawnProjectile is empty, so each shot in that
 * cycle does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class SCruiserShipyardLights1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            
            // Sends the shipyard light model through the transparent draw path, not the opaque
            // one.
            drawTransparent = true;
            canRotate = false;
            hasModel = true;
            typeOfObject = "SCruiserShipyardLights1";
            objectModel = content.Load<Model>("M\\P\\UnionCruiserShipyardL1");
            size = 10;
            modelRadius = 4000;

            selectionSize = 0.5f;
            numProjectiles = 5;
            firesWithoutTarget = true;

            baseDamage = 200;
            range = 0;
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 0.5f;

            firingCone = 360;
            hasFiringSound = false;

            //ADD SOUNDS
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // The base initialization comes after all of this type's settings, as in the other
            // weapons here.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Forced on every frame, so firing never waits for a target check.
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

        /// <summary>
        /// Left empty, so any shot the base cycle triggers spawns nothing.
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
