/*
 * Loads the cluster missile model, registers its sound and sets the mounting's sizes before
 * handing off to the base Weapon initialisation. While superLaserFiring is set, Update plays a
 * timed sequence driven by superLaserChargeTime. Each instance waits for a slot set by its
 * clusterMissileID, slides outward along relativePosition.X, then spins through wSpin.X. After 15
 * seconds it restores every value it touched, ready for the next firing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier {
    public class WeaponClusterMissile : Weapon {
        public int clusterMissileID;

        /// <summary>
        /// Every field here is assigned before base.Initialize runs at the end.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {
            hasModel = true;
            firesWithoutTarget = true;
            canRotate = false;
            objectModel = content.Load<Model>(@"M\Ships\clusterMissileW");

            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "weaponClusterMissile";

            firingCone = 360;
            
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        // Update
        public override void Update(AdjustedGameTime gameTime) {
            if (superLaserFiring) {
                float timingGap = 0.5232f;

                // Adds the frame's elapsed seconds, so the thresholds below are in seconds since
                // the sequence began.
                superLaserChargeTime += ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

                // Staggers instances by ID. With clusterMissileID 2, the slide runs while charge
                // time is between 2*0.5232+0.2616 = 1.308 and 3*0.5232+0.2616 = 1.8312 seconds,
                // and the later phases start after that.
                if (superLaserChargeTime > (clusterMissileID * timingGap) + (timingGap * 0.5)) {
                    if (superLaserChargeTime > ((clusterMissileID + 1) * timingGap) + (timingGap * 0.5)) {
                        if (superLaserChargeTime < 6.46223f) {
                            // Spins at -1 per second on wSpin.X until the charge time reaches
                            // 6.46223.
                            wSpin.X -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1;
                        }

                        // The ringDirection > 0 check lets this run once per sequence, since
                        // ringDirection stays -1 until the reset at 15 seconds.
                        if (superLaserChargeTime > 8 && ringDirection > 0) {
                            ringDirection = -1;
                            size = 0;
                        }

                        // Puts back the values used before firing, including size 10 from
                        // Initialize, so the next sequence starts from the same state.
                        if (superLaserChargeTime > 15) {
                            ringDirection = 1;

                            superLaserChargeTime = 0;
                            ringSpeed = 0;
                            superLaserFiring = false;

                            relativePosition.X = 0;
                            wSpin.X = 0;

                            size = 10;
                        }
                    }
                    else {
                        // Moves 3000*size units per second toward negative X. With size 10 that is
                        // 30000 per second, so it reaches the -13500 clamp in 0.45 s, inside the
                        // 0.5232 s window.
                        relativePosition.X -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 3000 * size;

                        if (relativePosition.X <= -1350 * size) {
                            relativePosition.X = -1350 * size;
                        }
                    }
                }
            }
        }

        // targetting Algorithm
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent) {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        // Weapon Specific
        public override void FireWeapon() {

        }

        public override void SpawnProjectile() {

        }

        // Draw
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {


        }
    }
}
