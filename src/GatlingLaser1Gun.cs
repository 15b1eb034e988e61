/*
 * Defines the rotating barrel of a gatling turret. Initialize loads its models and fixed firing
 * stats, with no charge or reload time and a 0.387 s reset. Update only spins the barrel while
 * isFiring is set. The firing, projectile and draw hooks are empty overrides.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    public class GatlingLaser1Gun : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.inheritsRotation = true;
            this.hasModel = true;
            this.objectModel = content.Load<Model>(@"M\B\E\EGatlingTurretGun");
            this.glassModel = content.Load<Model>(@"M\B\E\EGatlingTurretGunGlass");
            this.size = 10f;
            this.modelRadius = 4000f;
            this.selectionSize = 0.5f;
            this.typeOfObject = "gatlingTurretGun";
            this.baseDamage = 100f;
            this.range = 201000f;
            this.chargeTime = 0f;
            this.reloadTime = 0f;
            this.resetTime = 0.387f;
            this.firingCone = 360f;
            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Does not call base.Update. The spin grows by 5.412 per second of game time, about 0.09
        /// per 16.7 ms frame, and holds still when isFiring is false.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            if (this.isFiring)
            {
                this.wSpin.X += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * 5.412f;
            }
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        /// <summary>
        /// Empty override, so a call through Weapon runs no base firing code for this object.
        /// </summary>
        public override void FireWeapon()
        {
        }

        public override void SpawnProjectile()
        {
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
