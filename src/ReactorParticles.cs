/*
 * Configures a weapon with a transparent, rotatable model that is allowed to fire without a
 * target, then hands every later step to the Weapon base class. Per-frame updates, target checks,
 * firing and drawing all pass straight through to the base. Its projectile hook is empty, so this
 * class adds no projectiles of its own. Initialize assigns every field before calling
 * base.Initialize, so the base setup already sees these values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;


namespace EmpyreanFrontier
{
    public class ReactorParticles : Weapon
    {
        /// <summary>
        /// Range, charge time and reload time are all 0, which leaves the 0.333 reset time as the
        /// only timing value set here. Of the two firingCone assignments, the final one, 360, is
        /// the value that remains.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
                            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = true;
            firesWithoutTarget = true;
            drawTransparent = true;
            objectModel = content.Load<Model>(@"M\B\E\EReactorParticles");
            size = 10f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            weaponTurningSpeed = 5;
            typeOfObject = "reactorParticles";
            baseDamage = 100;
            range = 0;
            chargeTime = 0.0f;
            reloadTime = 0;
            resetTime = 0.333f;
            firingCone = 15.0f;
            // Registers the gatling sound with the game's shared sound controller during setup.
            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            firingCone = 360;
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
