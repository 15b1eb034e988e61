/*
 * Animates a ring model that is fitted as a weapon but never shoots: SpawnProjectile is empty, and
 * targeting, firing and drawing pass straight to the base Weapon. Update acts only while
 * superLaserFiring is set, a flag this class never sets to true. During that time it drives
 * superLaserChargeTime, ringSpeed, ringDirection, wSpin.X and objectAlpla, and it clears the flag
 * itself at the end of the sequence.
 */
#region using

using System.Timers;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace EmpyreanFrontier
{
    /// <summary>
    /// Inner, smaller ring effect of the super laser, inside the SuperLaserRingParticles rings. It
    /// has no projectile and no range, and turns only its ring spin and alpha in step with the
    /// charge.
    /// </summary>
    public class SuperLaserRingParticlesInner : Weapon
    {
        #region Initialization

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;

            firesWithoutTarget = true;
            drawTransparent = true;
            canRotate = false;

            objectModel = content.Load<Model>("M\\B\\E\\ESuperLaserRingParticlesInner");

            size = 7.5f;
            modelRadius = 4000f;

            selectionSize = 0.5f;

            weaponTurningSpeed = 5f;

            typeOfObject = "superLaserRingParticlesInner";

            baseDamage = 100.0f;

            range = 0;

            // With chargeTime 0, the spin-up begins on the first update with elapsed time after
            // superLaserFiring is set.
            chargeTime = 0.0f;
            reloadTime = 0.0f;
            resetTime = 0.333f;

            firingCone = 15.0f;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            firingCone = 360.0f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Set after base.Initialize so the ring starts fully transparent and fades in only
            // during a shot.
            objectAlpla = 0.0f;
        }

        #endregion

        #region Update

        public override void Update(AdjustedGameTime gameTime)
        {
            // While active: after chargeTime (set by the module) the ring spins up and fades in; past 8 s it
            // spins down and fades out faster; past 10 s every value is reset.
            if (superLaserFiring)
            {
               // Milliseconds divided by 1000 give seconds, so all rates below are per second.
               superLaserChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

                if (superLaserChargeTime > chargeTime)
                {
                    // wSpin.X integrates ringSpeed, so the ring turns faster as ringSpeed climbs
                    // and slows as it falls.
                    wSpin.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * ringSpeed;

                    // A ringDirection of 0 counts as the rising phase; only a negative value
                    // selects the fall.
                    if (ringDirection >= 0)
                    {
                        ringSpeed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.0f;
                        objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 0.25f;
                    }
                    else
                    {
                        // Worked case with chargeTime 0: ringSpeed reaches 8 at 8 s, and falling
                        // at 4 per second it is back to 0 at 10 s, when the reset fires.
                        ringSpeed -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 4.0f;
                        objectAlpla -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.5f;
                    }

                    if (superLaserChargeTime > 8.0f)
                    {
                        // The > 0 check makes the switch happen once; later updates past 8 s leave
                        // ringDirection negative.
                        if (ringDirection > 0)
                        {
                            ringDirection = -1.0f;
                        }
                    }

                    if (superLaserChargeTime > 10.0f)
                    {
                        ringDirection = 1.0f;
                        superLaserChargeTime = 0.0f;

                        ringSpeed = 0.0f;
                        objectAlpla = 0.0f;
                        // Clearing the flag stops this block until superLaserFiring is set again,
                        // and the values reset above let the next shot start from rest.
                        superLaserFiring = false;
                    }
                }
            }
            base.Update(gameTime);
        }

        #endregion

        #region Utility

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        /// <summary>
        /// Creates nothing; this weapon has no projectile.
        /// </summary>
        public override void SpawnProjectile()
        {
        }

        #endregion

        #region Drawing

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        #endregion
    }
}
