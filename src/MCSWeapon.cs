/*
 * Defines a fixed-orientation weapon with a model and glass model. Initialize assigns the weapon's
 * stats and timing, queues a sound with the game's sound controller, and then hands over to the
 * base Weapon setup. Update and CheckTarget pass their calls straight through to Weapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class MCSWeapon : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.canRotate = false;
            this.hasModel = true;
            this.typeOfObject = "MCSWeapon";

            this.objectModel = content.Load<Model>("M\\W\\empireMCSWeapon");
            this.glassModel = content.Load<Model>("M\\W\\empireMCSWeaponGlass");
            this.size = 10; //size in game distance units
            this.modelRadius = 4000;
            this.selectionSize = 0.5f; //when clicking the mouse

            this.numProjectiles = 5;
            this.firesWithoutTarget = true;
            this.baseDamage = 200;
            // This evaluates to 201000 units.
            this.range = 1000 + 200000; //in KD
            this.chargeTime = 0f; //seconds
            this.reloadTime = .1f;
            // Reload and reset times are in seconds, like chargeTime above. Here the reset wait is
            // five times the reload interval.
            this.resetTime = .5f; // weapon will wait for a little while before firing to prevent hard snapoff motions and semi-realistic firing patterns

            this.firingCone = 360;
            this.hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // This call comes after every field above is assigned. Anything the base setup reads
            // from those fields therefore sees this weapon's values.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// The base class decides whether checkTarget is accepted. overrideCurrent is passed
        /// through unchanged.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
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
