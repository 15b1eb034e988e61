/*
 * Sets up a non-rotating weapon object that is flagged as having no model, loads the shipyard
 * light model, and fires without a target. Update forces isFiring to true on every frame before
 * the base Weapon update, so the base firing cycle is driven continuously. Target checks, firing
 * and drawing all defer to Weapon, and the projectile hook is empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;


namespace EmpyreanFrontier
{
    public class SCruiserShipyardLights2 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
                            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            drawTransparent = true;
            canRotate = false;
            hasModel = false;
            typeOfObject = "SCruiserShipyardLights2";
            objectModel = content.Load<Model>(@"M\P\UnionCruiserShipyardL2");
            size = 10f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            numProjectiles = 5;
            firesWithoutTarget = true;
            baseDamage = 200;
            range = 0;
            chargeTime = 0.0f;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            firingCone = 360.0f;
            hasFiringSound = false;
            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            // Called last, so the base setup runs with every value above already assigned: five
            // projectiles, a 0.1 reload time, a 0.5 reset time and no firing sound.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
             // Because this is set before base.Update on each frame, any change to isFiring from
             // an earlier frame is undone and the weapon stays in its firing state.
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
