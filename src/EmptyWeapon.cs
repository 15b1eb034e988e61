/*
 * Defines a weapon that sets some stat fields but never calls base.Initialize. Its Update,
 * FireWeapon, SpawnProjectile and Draw do nothing, and CheckTarget always returns false, so no
 * target is ever accepted and nothing is ever fired or drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class EmptyWeapon : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.numProjectiles = 1;
            this.baseDamage = 0;
            this.baseWeaponVolume = 1;
            this.range = 0;
            this.chargeTime = 0.5f;
            this.reloadTime = .25f;
            this.resetTime = 5.0f;
            this.firingCone = 0;
            this.typeOfObject = "emptyWeapon";
        }

        public override void Update(AdjustedGameTime gameTime)
        {
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            // Rejects every candidate, whatever overrideCurrent says.
            return false;
        }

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
