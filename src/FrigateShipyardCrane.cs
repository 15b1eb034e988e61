/*
 * Configures a shipyard weapon that fires on every update. Initialize sets its stats, model and
 * sounds and then hands off to Weapon.Initialize, and Update switches isFiring on before
 * Weapon.Update runs. Its projectile spawn override is empty, and the target check, fire and draw
 * overrides only forward to Weapon.
 */
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class FrigateShipyardCrane : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = true;

            typeOfObject = "frigateShipyardCrane";

            objectModel = content.Load<Model>("M\\B\\E\\EFrigateShipyardWeapon");

            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            numProjectiles = 5;
            firesWithoutTarget = true;

            baseDamage = 200.0f;
            range = 201000;
            // Timings are written in milliseconds and divided by 1000 to give seconds: no charge,
            // a 0.1 second reload and a 0.5 second reset.
            chargeTime = 0 / 1000.0f;
            reloadTime = 100 / 1000.0f;
            resetTime = 500.0f / 1000.0f;
            firingCone = 360.0f;

            hasFiringSound = false;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // Runs last, after every field above has been assigned.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Set on every update right before the base update, so the base always sees the weapon
            // as firing.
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
            // does nothing
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
