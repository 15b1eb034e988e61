/*
 * Plays a timed ring sequence instead of the usual Weapon update while superLaserFiring is true,
 * and does nothing otherwise. Initialize sets up a non-rotating model with a 360-degree firing
 * cone that can fire without a target, then hands off to Weapon.Initialize. Once charge time
 * passes chargeTime, Update spins the model and changes ringSpeed, calls SpawnProjectile four
 * times at 8 seconds while hiding the model, and resets every value at 15 seconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class WeaponClusterRing : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            firesWithoutTarget = true;
            canRotate = false;
            objectModel = content.Load<Model>("M\\Ships\\superMissileWC");
            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;
            typeOfObject = "weaponClusterRing";
            firingCone = 360;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (superLaserFiring)
            {
                // Elapsed milliseconds are turned into seconds, so a 16 ms frame adds 0.016 to the
                // charge clock.
                superLaserChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f);

                if (superLaserChargeTime > chargeTime)
                {
                    // The X spin only keeps decreasing, at one unit per second, while the clock is
                    // under this limit, and then holds until the reset.
                    if (superLaserChargeTime < 6.46223f)
                        wSpin.X -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1f;

                    // ringSpeed rises by 0.5 per second before the burst and falls by 2 per second
                    // after ringDirection flips to -1.
                    if (ringDirection >= 0)
                    {
                        ringSpeed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * .5f;
                    }
                    else
                    {
                        ringSpeed -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 2;
                    }

                    // The ringDirection test makes the burst run once per cycle, because it flips
                    // to -1 here and is set back to 1 only at the 15-second reset.
                    if (superLaserChargeTime > 8f && ringDirection > 0)
                    {
                        ringDirection = -1;
                        SpawnProjectile();
                        SpawnProjectile();
                        SpawnProjectile();
                        SpawnProjectile();
                        // Size stays 0 from the burst until the reset restores 10.
                        size = 0;
                    }

                    // The reset clears the clock, speed and spin, and ends firing, so the next
                    // cycle starts from zero.
                    if (superLaserChargeTime > 15f)
                    {
                        ringDirection = 1;
                        superLaserChargeTime = 0;
                        ringSpeed = 0;
                        superLaserFiring = false;
                        wSpin.X = 0;
                        size = 10;
                    }
                }
            }

        }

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

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, 
            Matrix Projection)
        {
        }
    }
}
