/*
 * Configures a fixed Weapon with its model, stats and sounds in Initialize, then keeps it in the
 * firing state on every Update. Its SpawnProjectile override has an empty body, so this class puts
 * no projectile into the game, and the other overrides only pass through to Weapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class BuildingMineWeapon : Weapon
    {
        public override void Initialize(
            Game1           game1, 
            ContentManager  content,
            GraphicsDevice  graphicsDevice, 
            Vector3         initPosition,
            Vector3         initRotation,
            int             objectID
        )
        {
            canRotate = false;

            hasModel = true;
            typeOfObject        = "mineWeapon";
            objectModel         = content.Load<Model>("M\\W\\empireMineColonyWeapon");
            
            size                = 2.5f;
            modelRadius         = 4000;
            selectionSize       = 0.5f;


            numProjectiles      = 5;
            firesWithoutTarget  = true;

            baseDamage = 200;
            range = 201000;
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 0.5f;

            firingCone = 361;
            hasFiringSound = false;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // Called last so that any use of these fields during the base setup sees the values
            // assigned above.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Forced true before base.Update on each call, so the inherited update treats this
            // weapon as firing whether or not it has a target, matching firesWithoutTarget.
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
        /// Empty body: a call here adds nothing to game.ActiveProjectiles.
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
