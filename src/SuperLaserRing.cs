/*
 * Spinning ring weapon: while superLaserFiring is set, Update counts up charge time, spins the
 * ring once charging ends, releases one burst of four SpawnProjectile calls after 8 seconds and
 * resets the cycle after 10. Each SpawnProjectile call adds three non-damaging explosion effects
 * at the weapon's world position. FireWeapon and Draw are empty overrides, so the cycle runs in
 * Update, which only ever clears superLaserFiring.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace EmpyreanFrontier
{
    public class SuperLaserRing : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            firesWithoutTarget = true;
            canRotate = false;

            objectModel = content.Load<Model>("M\\B\\E\\ESuperLaserRing");
            glassModel = content.Load<Model>("M\\B\\E\\ESuperLaserRingGlass");
            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;
            typeOfObject = "superLaserRing";

            // A 360-degree firing cone covers every direction, matching canRotate being off.
            firingCone = 360;
            
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// superLaserChargeTime counts seconds from the start of firing, and chargeTime, 8 and 10
        /// are all measured on that clock; base.Update is not called.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {         
            if (superLaserFiring)
            {

                superLaserChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

                // Once charged, wSpin.X advances by ringSpeed * dt; ringSpeed rises by 0.5 per
                // second while ringDirection is non-negative and falls by 2 per second once it is
                // negative, so after 8 s the spin slows quickly and can reverse.
                if (superLaserChargeTime > chargeTime)
                {
                    
                    wSpin.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * ringSpeed;
                    if (ringDirection >= 0)
                    {
                        ringSpeed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 0.5f;
                    }
                    else
                    {
                        ringSpeed -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 2;
                    }
                    // The ringDirection > 0 test makes the burst fire once per cycle: the first
                    // frame past 8 s flips it to -1, and only the reset at 10 s sets it back to 1.
                    if (superLaserChargeTime > 8 && ringDirection > 0)
                    {
                        ringDirection = -1;
                        SpawnProjectile();
                        SpawnProjectile();
                        SpawnProjectile();
                        SpawnProjectile();
                    }
                    // The reset restores direction 1, zero charge and zero speed and stops firing,
                    // while wSpin.X keeps its angle.
                    if (superLaserChargeTime > 10)
                    {
                        ringDirection = 1;
                        superLaserChargeTime = 0;
                        ringSpeed = 0;
                        superLaserFiring = false;
                         
                    }

                    
                }
            }
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        /// <summary>
        /// Empty override; in this class, projectiles come from Update calling SpawnProjectile.
        /// </summary>
        public override void FireWeapon()
        {
           

        }

        /// <summary>
        /// Adds three effects to game.ActiveSpriteEffects and configures each through the last
        /// index right after Add. The order matters: Initialize runs first, so the *= lines scale
        /// whatever it assigned. Rotations use rand.Next(-360, 360) on each axis, from -360 to 359.
        /// </summary>
        public override void SpawnProjectile()
        {

                // The first effect explodes at once, with explodeRate x20, lifespan x10, size x15,
                // half alpha and no damage.
                SpriteEffectExplosion5 explosion = new SpriteEffectExplosion5();

                game.ActiveSpriteEffects.Add(explosion);

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, new Vector3((float)rand.Next(-360, 360), (float)rand.Next(-360, 360), (float)rand.Next(-360, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 10;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size *= 15;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(7, 12, 8);

                // The two Explosion3 effects wait to explode, with timeToExplode set to a quarter
                // of chargeTime, lifespan x2, size x5, and explodeRate x15 and x20 in turn.
                SpriteEffectExplosion3 SE = new SpriteEffectExplosion3();

                game.ActiveSpriteEffects.Add(SE);

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, new Vector3((float)rand.Next(-360, 360), (float)rand.Next(-360, 360), (float)rand.Next(-360, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = chargeTime * 0.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size *= 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(9, 11, 10);

                SpriteEffectExplosion3 SE2 = new SpriteEffectExplosion3();

                game.ActiveSpriteEffects.Add(SE2);

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, new Vector3((float)rand.Next(-360, 360), (float)rand.Next(-360, 360), (float)rand.Next(-360, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = chargeTime * 0.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size *= 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(9, 11, 10);

        }

        /// <summary>
        /// Empty override that draws nothing and skips base.Draw.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {


        }
    }
}
