/*
 * Sets up a Weapon subclass that loads a transparent, non-rotating model and keeps itself in a
 * firing state on every update, so the base weapon cycle runs its timing without this class
 * creating any projectile.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class CruiserShipyardLights1 : Weapon
    {
        public override void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Microsoft.Xna.Framework.Vector3 initPosition, Microsoft.Xna.Framework.Vector3 initRotation, int objectID)
        {
            // These settings must all be assigned before base.Initialize at the end of the method,
            // so the base sees the final values.
            this.drawTransparent = true;
            canRotate = false;
            hasModel = true;
            typeOfObject = "cruiserShipyardLights1";
            objectModel = content.Load<Model>("M\\P\\EmpireCruiserShipyardLights1");
            size = 10.0f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            numProjectiles = 5;
            // With firesWithoutTarget and a 360-degree cone, firing does not depend on having or
            // facing a target.
            firesWithoutTarget = true;
            baseDamage = 200f;
            range = 201000;
            chargeTime = 0f;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            firingCone = 360f;
            hasFiringSound = false;
            // The same sound path is registered twice here, while hasFiringSound is false.
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // The firing flag is forced on before base.Update every frame, so the weapon is never
            // idle between updates.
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
        /// Empty override: whenever this is called, nothing is spawned, whatever FireWeapon
        /// triggers.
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
