/*
 * Sets up a rotating weapon part with its own model that can fire without a target. It uses zero
 * charge and reload time, a reset time of 0.333 and a range of zero. Initialize fills these fields
 * before calling the base Weapon setup. The other overrides defer to the base class, and
 * SpawnProjectile creates nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace EmpyreanFrontier
{
    public class WeaponSaucerSpinners : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = true;
            firesWithoutTarget = true;

            objectModel = content.Load<Model>("M\\W\\EmpireFlyingSaucerSpinners");
            size = 2f;

            modelRadius = 4000f;
            selectionSize = 0.5f;

            weaponTurningSpeed = 2.5f;

            typeOfObject = "saucerSpinners";

            baseDamage = 100;

            range = 0;

            chargeTime = 0f;
            reloadTime = 0.0f;
            resetTime = 0.333f;

            firingCone = 15f;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // This replaces the 15 set above, so a full 360-degree cone is in place when the base
            // setup runs.
            firingCone = 360f;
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
