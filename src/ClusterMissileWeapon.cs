/*
 * Sets up a fixed weapon's model, size, timing and firing cone in Initialize, then hands every
 * other step (update, target checks, firing, drawing) to the Weapon base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class ClusterMissileWeapon : Weapon
    {
        public override void Initialize
            (Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>(@"M\Ships\neutralTradeShip1");
            size = 12.5f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            typeOfObject = "clusterMissileWeapon";
            // Unlike the other weapons set up alongside it, this one clears canRotate and uses a
            // firingCone of 15 instead of 360, which confines its targets to a narrow arc.
            canRotate = false;
            baseDamage = 100f;
            range = 0f;

            chargeTime = 0f;
            reloadTime = 0f;
            // chargeTime and reloadTime are both zero, which leaves resetTime as the only nonzero
            // timing value.
            resetTime = 0.333f;
            firingCone = 15f;

            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");

            // The subclass fields are assigned before base.Initialize, so the base setup runs with
            // these values already in place.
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
