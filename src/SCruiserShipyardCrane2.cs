using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Second union cruiser shipyard crane part, built on Weapon: it fires every frame but spawns
    /// nothing. The shipyard swings it with wSpin while it builds; a renamed copy
    /// (SCruiserShipyardCrane2B) swings the other way.
    /// </summary>
    public class SCruiserShipyardCrane2 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = true;

            typeOfObject = "SCruiserShipyardCrane2";

            objectModel = content.Load<Model>("M\\B\\U\\UCruiserShipyardCrane2");

            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            numProjectiles = 5;
            firesWithoutTarget = true;

            baseDamage = 200;
            range = 201000;
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            // A 360 degree cone, so targeting is not limited by facing.
            firingCone = 360;
            hasFiringSound = false;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Forced on every update, so the base always treats this weapon as firing.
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
        /// Left empty so firing cycles produce no projectiles.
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
