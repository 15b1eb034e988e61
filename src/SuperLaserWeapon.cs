/*
 * Runs the charge, fire and reset cycle of a ring-shaped super laser mounted on a
 * ModuleSuperLaser, and builds the effects of its shot. Initialize sets the weapon's stats, models
 * and sounds, then hands over to the BeamWeapon base. While the superLaserFiring flag is set,
 * Update advances a timer each frame. Along that timer it plays a charge sound matched to the game
 * speed, spins the ring up and back down, asks the owning module to fire and then to collide its
 * wide and planet lasers, and clears the firing flags after ten seconds. SpawnProjectile lays rows
 * of stationary wave pulses from the weapon toward the module's ground target and adds bursts of
 * explosion sprites. DrawBeam hands the ground target to the sub-weapons and draws their beams
 * once the charge is complete, while unit targeting and the base fire path are switched off.
 */
namespace EmpyreanFrontier
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Storage;
    using Steamworks;
    
    /// <summary>
    /// Update and SpawnProjectile cast ownerObject to ModuleSuperLaser, so this weapon must be
    /// owned by that module type or those casts throw InvalidCastException.
    /// </summary>
    public class SuperLaserWeapon : BeamWeapon
    {
        /// <summary>
        /// Sets every stat before calling base.Initialize so the base runs with these values, then
        /// switches off the base firing and charging sounds afterwards.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.beamHitAtWeapon = true;
            this.groundTargetRadius = 200000;
            // Lets the weapon fire with no unit target; CheckTarget below refuses every unit, so a
            // ground point is what it aims at.
            this.firesWithoutTarget = true;
            this.beamFrequency = 12.5f;
            this.typeOfObject = "superLaserWeapon";
            this.targetsGround = true;
            this.hasModel = true;
            this.canRotate = false;
            this.size = 2.5f;
            // Models are loaded through the content manager passed in, so these asset paths must
            // exist in the content build or Load throws.
            this.objectModel = content.Load<Model>("M\\B\\E\\ESuperLaserRing");
            this.beamModel = content.Load<Model>("M\\P\\laserBeam3");
            this.beamHitModel = content.Load<Model>("M\\P\\beamHit1");
            this.baseDamage = 750;
            this.beamWidth = 750000;
            this.range = 75000;
            this.chargeTime = 1.5f;
            // chargeTime of 1.5 seconds is also the mark after which Update starts spinning the
            // ring.
            this.reloadTime = 1.605f;
            this.resetTime = 0.15f;
            this.baseWeaponVolume = 1.0f;
            this.alwaysPlaysSound = true;
            // Registers the charge sound and a hum with the shared sound controller before any
            // playback.
            game1.soundController.AddSound("Sounds\\SE\\SuperWaveCannon");
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");

            // A full 360 degree cone pairs with canRotate being false, so the mount is never
            // turned to face a target.
            this.firingCone = 360;

            this.objectAlpla = 0f;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Set after base.Initialize so these values win over whatever the base assigns; the
            // shot's sound is played from Update instead.
            this.hasFiringSound = false;
            this.hasChargingSound = false;
        }
        /// <summary>
        /// The shot follows superLaserChargeTime in seconds: sound at 0, ring spin after 1.5, fire
        /// past 8, collide past 8.33, reset past 10.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            if (this.superLaserFiring)
            {
                // The timer is zero on the first frame of a shot after a reset and grows on every
                // frame after that, so the charge sound starts once per shot.
                if (this.superLaserChargeTime == 0.0f)
                {
                    float volume = 1.0f * this.baseWeaponVolume * this.game.masterVolume;

                    // Picks a recording matched to the game speed. For timeFactor 1.5, the first
                    // test (at most 1.25) fails and the second (at most 1.75) passes, so the 1_5x
                    // file plays; anything above 4 plays the 5x file. Every branch plays at the
                    // weapon's world position with the same arguments.
                    if (this.game.time.timeFactor <= 1.25)
                    {
                        this.game.soundController.PlaySoundEffect("Sounds\\SE\\SuperWaveCannon", this.worldPosition, 10, 0f, 10, false);
                    }
                    else if (game.time.timeFactor <= 1.75)
                    {
                        this.game.soundController.PlaySoundEffect("Sounds\\SE\\SuperWaveCannon1_5x", this.worldPosition, 10, 0f, 10, false);
                    }
                    else if (this.game.time.timeFactor <= 2.5)
                    {
                        game.soundController.PlaySoundEffect("Sounds\\SE\\SuperWaveCannon2x", this.worldPosition, 10, 0f, 10, false);
                    }
                    else if (this.game.time.timeFactor <= 4)
                    {
                        this.game.soundController.PlaySoundEffect("Sounds\\SE\\SuperWaveCannon3_5x", this.worldPosition, 10, 0f, 10, false);
                    }
                    else
                    {
                        this.game.soundController.PlaySoundEffect("Sounds\\SE\\SuperWaveCannon5x", this.worldPosition, 10, 0f, 10, false);
                    }
                }
                // ElapsedGameTime in milliseconds divided by 1000 gives seconds. At 60 frames per
                // second each frame adds about 0.0167, so the 8 second mark comes about 480 frames
                // in.
                this.superLaserChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                // The ring only moves once chargeTime has passed, and every later stage is nested
                // here, so chargeTime must stay below 8 for the fire step to run.
                if (this.superLaserChargeTime > this.chargeTime)
                {
                    // The spin angle grows by the current ringSpeed times the frame's seconds, so
                    // the ring turns faster as ringSpeed climbs.
                    this.wSpin.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * this.ringSpeed;

                    // ringSpeed rises by 0.5 per second while ringDirection is not negative and
                    // falls by 2 per second once it is -1. From 1.5 s to 8 s it reaches about 6.5
                    // × 0.5 = 3.25; over the last 2 seconds it drops by 4 to about -0.75. The ring
                    // therefore slows, stops and turns briefly the other way before the reset.
                    if (this.ringDirection >= 0)
                    {
                        this.ringSpeed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 0.5f; ;
                    }
                    else
                    {
                        this.ringSpeed -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 2f;
                    }
                     

                    // Flipping ringDirection to -1 inside this branch lets the fire step run on
                    // one frame only per shot; the reset sets ringDirection back to 1, which
                    // re-arms it.
                    if (this.superLaserChargeTime > 8 && this.ringDirection > 0)
                    {
                        this.ringDirection = -1;
                        //fire the projectiles only when the charge up time is reached.

                        ModuleSuperLaser superLaser = (ModuleSuperLaser)this.ownerObject;
                        // The module's firingWideLaser and firingPlanetLaser flags choose which
                        // laser fires; if both are set, both fire, wide first.
                        if (superLaser.firingWideLaser)
                        {
                            superLaser.FireWideLaser(this.worldPosition);
                        }
                        if (superLaser.firingPlanetLaser)
                        {
                            superLaser.FirePlanetLaser(this.worldPosition);
                        }
                    }

                    // Damage comes 0.33 seconds after the fire step, once per shot, guarded by
                    // superLaserDamageFired.
                    if (this.superLaserChargeTime > 8.33f && !this.superLaserDamageFired)
                    {
                        // If one long frame carries the timer past both 8 and 8.33, the fire calls
                        // above run before these collide calls on the same frame.
                        ModuleSuperLaser superLaser = (ModuleSuperLaser)this.ownerObject;
                        if (superLaser.firingWideLaser)
                        {
                             superLaser.CollideWideLaser(this.worldPosition);
                        }
                        if (superLaser.firingPlanetLaser)
                        {
                             superLaser.CollidePlanetLaser(this.worldPosition);
                        }
                        superLaserDamageFired = true;
                    }
                    else if (this.superLaserChargeTime > 10)
                    {
                        // The reset sits in the else branch of the damage test, so it runs only on
                        // a frame after damage has been applied. If one long frame jumps the timer
                        // from below 8.33 to above 10, damage happens on that frame and the reset
                        // on the next.
                        this.ringDirection = 1;
                        this.superLaserChargeTime = 0;
                        this.ringSpeed = 0;
                        // Clearing superLaserFiring stops this block, and clearing
                        // superWeaponFiring stops DrawBeam from drawing the sub-weapon beams.
                        this.superLaserFiring = false; //Stop the laser.
                        this.superWeaponFiring = false;
                        this.superLaserDamageFired = false;
                    }


                    
                }

            }

            // base.Update runs on every frame, whether or not a shot is in progress.
            base.Update(gameTime);
        }

        /// <summary>
        /// Refusing every unit keeps base targeting from locking this weapon onto units; it aims
        /// through the ground target instead.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return false;
        }

        /// <summary>
        /// Left empty so the base fire path does nothing; the shot runs through Update and the
        /// owning module.
        /// </summary>
        public override void FireWeapon()
        {
        }

        /// <summary>
        /// Each row places pulses at equal steps along the horizontal direction from this.position
        /// toward the module's groundTargetPosition. The number of pulses is the distance from
        /// LaserDistToEdge divided by the row's step. The wide and planet flags decide which rows
        /// appear, while the final 30000 row and the sprite bursts are added on every call.
        /// </summary>
        public override void SpawnProjectile()
        {
            ModuleSuperLaser superLaser = (ModuleSuperLaser)this.ownerObject;

            // Every row's pulse count is this distance divided by that row's step.
            float collisionDistance = superLaser.LaserDistToEdge(this.position);

                // Casting to int keeps only whole steps: a distance of 400000 gives 400000 / 80000
                // = 5, and the loop below, running j from 1 while j < 5, places 4 pulses. A
                // distance under 160000 gives a count of 1 or 0 and no pulses.
                float collisiondist = (int)(collisionDistance / 80000);
                if (superLaser.firingWideLaser)
                {
                    collisionDistance = superLaser.LaserDistToEdge(this.position);
                    // j starts at 1, so no pulse sits on the weapon itself. Alpha grows slightly
                    // with j: for a count of 5, j = 1 gives 1.105 and j = 4 gives 1.12.
                    for (int j = 1; j < collisiondist; j++)
                    {
                        WavePulse2 wavePulse = new WavePulse2();
                        wavePulse.owner = this.owner;
                        wavePulse.damage = this.damage;
                        wavePulse.ignoreViewSliderLimit = true;
                        Vector3 moveDir = new Vector3(0, 0, 0);
                        // The direction is normalized in 3D, but only X and Z are used and Y is
                        // forced to 0. The pulses lie flat at the weapon's height, and a height
                        // difference to the target shortens the horizontal steps.
                        Vector3 direc = superLaser.groundTargetPosition - this.position;
                        direc.Normalize();
                        moveDir.X = (float)(j * 80000 * direc.X);
                        moveDir.Y = (float)(0);
                        moveDir.Z = (float)(j * 80000 * direc.Z);
                        wavePulse.objectAlpla = (float)((float)j / collisiondist) * 0.025f + 1.1f;
                        // Pulses start from worldPosition plus the offset, while the direction is
                        // measured from this.position.
                        wavePulse.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition + moveDir, this.directionRadians, this.id);
                        // Setting damage again after Initialize means the weapon's damage replaces
                        // anything Initialize assigns.
                        wavePulse.damage = this.damage;
                        wavePulse.currentSystem = this.currentSystem;
                        this.accuracy = 0.9995f;
                        // Scaled after Initialize, so the multipliers act on the sizes Initialize
                        // sets; this first wide row is the largest, at 15 times size and three
                        // times displayShape.X.
                        wavePulse.size *= 15;
                        wavePulse.displaySize *= 15;
                        wavePulse.displayShape.X *= 3;
                        Vector3 moveDir1 = new Vector3(0, 0, 0);
                        wavePulse.destination = this.position;
                        // With collidable false and speed 0, each pulse stays in place as a
                        // non-colliding visual for its lifespan of 5.
                        wavePulse.collidable = false;
                        wavePulse.speed = 0;
                        wavePulse.lifespan = 5;
                        // SetMovementDirection runs after destination has been set to the weapon's
                        // position.
                        wavePulse.SetMovementDirection();
                        // Adding to the game's ActiveProjectiles list hands the pulse to the
                        // game's projectile handling.
                        this.game.ActiveProjectiles.Add(wavePulse);
                    }

                    ////second wavepulse
                    collisionDistance = superLaser.LaserDistToEdge(this.position);
                    for (int j = 1; j < collisiondist; j++)
                    {
                        WavePulse2 wavePulse = new WavePulse2();
                        wavePulse.owner = this.owner;
                        wavePulse.damage = this.damage;
                        Vector3 moveDir = new Vector3(0, 0, 0);
                        Vector3 direc = superLaser.groundTargetPosition - this.position;
                        direc.Normalize();
                        moveDir.X = (float)(j * 65000 * direc.X);
                        moveDir.Y = (float)(0);
                        moveDir.Z = (float)(j * 65000 * direc.Z);
                        wavePulse.objectAlpla = (float)((float)j / collisiondist) * 0.025f + 1.1f;
                        wavePulse.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition + moveDir, this.directionRadians, this.id);
                        wavePulse.damage = this.damage;
                        wavePulse.currentSystem = this.currentSystem;
                        this.accuracy = 0.9995f;
                        wavePulse.size *= 13.5f;
                        wavePulse.displaySize *= 13.5f;
                        wavePulse.displayShape.X *= 2.5f;
                        Vector3 moveDir1 = new Vector3(0, 0, 0);
                        wavePulse.destination = this.position;
                        wavePulse.collidable = false;
                        wavePulse.speed = 0;
                        wavePulse.lifespan = 5;
                        wavePulse.SetMovementDirection();
                        this.game.ActiveProjectiles.Add(wavePulse);
                    }

                    /////third wave pulse
                    collisiondist = (int)(collisionDistance / 50000);
                    for (int j = 1; j < collisiondist; j++)
                    {
                        WavePulse2 wavePulse = new WavePulse2();
                        wavePulse.owner = this.owner;
                        wavePulse.damage = this.damage;
                        Vector3 moveDir = new Vector3(0, 0, 0);
                        Vector3 direc = superLaser.groundTargetPosition - this.position;
                        direc.Normalize();
                        moveDir.X = (float)(j * 50000 * direc.X);
                        moveDir.Y = (float)(0);
                        moveDir.Z = (float)(j * 50000 * direc.Z);
                        wavePulse.objectAlpla = (float)((float)j / collisiondist) * 0.025f + 1.05f;
                        wavePulse.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition + moveDir, this.directionRadians, this.id);
                        wavePulse.damage = this.damage;
                        wavePulse.currentSystem = this.currentSystem;
                        this.accuracy = 0.9995f;
                        wavePulse.size *= 12.5f;
                        wavePulse.displaySize *= 12.5f;
                        wavePulse.displayShape.X *= 2.0f;
                        Vector3 moveDir1 = new Vector3(0, 0, 0);
                        wavePulse.destination = this.position;
                        wavePulse.collidable = false;
                        wavePulse.speed = 0;
                        wavePulse.lifespan = 5;
                        wavePulse.SetMovementDirection();
                        this.game.ActiveProjectiles.Add(wavePulse);
                    }
                }
                // Planet rows use tighter steps of 40000, 37500 and 35000 with scales of 10, 7 and
                // 6. For 400000 the counts are 10, 10 and 11, so 9, 9 and 10 pulses.
                if (superLaser.firingPlanetLaser)
                {
                    collisiondist = (int)(collisionDistance / 40000);
                    for (int j = 1; j < collisiondist; j++)
                    {
                        WavePulse2 wavePulse = new WavePulse2();
                        wavePulse.owner = this.owner;
                        wavePulse.damage = this.damage;
                        // Only the first row of each laser sets ignoreViewSliderLimit.
                        wavePulse.ignoreViewSliderLimit = true;
                        Vector3 moveDir = new Vector3(0, 0, 0);
                        Vector3 direc = superLaser.groundTargetPosition - this.position;
                        direc.Normalize();
                        moveDir.X = (float)(j * 40000 * direc.X);
                        moveDir.Y = (float)(0);
                        moveDir.Z = (float)(j * 40000 * direc.Z);
                        wavePulse.objectAlpla = (float)((float)j / collisiondist) * 0.025f + 1.1f;
                        wavePulse.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition + moveDir, this.directionRadians, this.id);
                        wavePulse.damage = this.damage;
                        wavePulse.currentSystem = this.currentSystem;
                        this.accuracy = 0.9995f;
                        wavePulse.size *= 10;
                        wavePulse.displaySize *= 10;
                        wavePulse.displayShape.X *= 2;
                        Vector3 moveDir1 = new Vector3(0, 0, 0);
                        wavePulse.destination = this.position;
                        wavePulse.collidable = false;
                        wavePulse.speed = 0;
                        wavePulse.lifespan = 5;
                        wavePulse.SetMovementDirection();
                        this.game.ActiveProjectiles.Add(wavePulse);
                    }

                    ////second wavepulse
                    collisiondist = (int)(collisionDistance / 37500);
                    for (int j = 1; j < collisiondist; j++)
                    {
                        WavePulse2 wavePulse = new WavePulse2();
                        wavePulse.owner = this.owner;
                        wavePulse.damage = this.damage;
                        Vector3 moveDir = new Vector3(0, 0, 0);
                        Vector3 direc = superLaser.groundTargetPosition - this.position;
                        direc.Normalize();
                        moveDir.X = (float)(j * 37500 * direc.X);
                        moveDir.Y = (float)(0);
                        moveDir.Z = (float)(j * 37500 * direc.Z);
                        wavePulse.objectAlpla = (float)((float)j / collisiondist) * 0.025f + 1.1f;
                        wavePulse.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition + moveDir, this.directionRadians, this.id);
                        wavePulse.damage = this.damage;
                        wavePulse.currentSystem = this.currentSystem;
                        this.accuracy = 0.9995f;
                        wavePulse.size *= 7;
                        wavePulse.displaySize *= 7;
                        wavePulse.displayShape.X *= 2.25f;
                        Vector3 moveDir1 = new Vector3(0, 0, 0);
                        wavePulse.destination = this.position;
                        wavePulse.collidable = false;
                        wavePulse.speed = 0;
                        wavePulse.lifespan = 5;
                        wavePulse.SetMovementDirection();
                        this.game.ActiveProjectiles.Add(wavePulse);
                    }

                    /////third wave pulse
                    collisiondist = (int)(collisionDistance / 35000);
                    for (int j = 1; j < collisiondist; j++)
                    {
                        WavePulse2 wavePulse = new WavePulse2();
                        wavePulse.owner = this.owner;
                        wavePulse.damage = this.damage;
                        Vector3 moveDir = new Vector3(0, 0, 0);
                        Vector3 direc = superLaser.groundTargetPosition - this.position;
                        direc.Normalize();
                        moveDir.X = (float)(j * 35000 * direc.X);
                        moveDir.Y = (float)(0);
                        moveDir.Z = (float)(j * 35000 * direc.Z);
                        wavePulse.objectAlpla = (float)((float)j / collisiondist) * 0.025f + 1.1f;
                        wavePulse.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition + moveDir, this.directionRadians, this.id);
                        wavePulse.damage = this.damage;
                        wavePulse.currentSystem = this.currentSystem;
                        this.accuracy = 0.9995f;
                        wavePulse.size *= 6;
                        wavePulse.displaySize *= 6;
                        wavePulse.displayShape.X *= 2.15f;
                        Vector3 moveDir1 = new Vector3(0, 0, 0);
                        wavePulse.destination = this.position;
                        wavePulse.collidable = false;
                        wavePulse.speed = 0;
                        wavePulse.lifespan = 5;
                        wavePulse.SetMovementDirection();
                        this.game.ActiveProjectiles.Add(wavePulse);
                    }
                }
                // Added on every call, whatever the flags: 30000 steps, so 400000 gives a count of
                // 13 and 12 pulses, at 5 times size with alpha close to 1.5.
                collisiondist = (int)(collisionDistance / 30000);
                for (int j = 1; j < collisiondist; j++)
                {
                    WavePulse2 wavePulse = new WavePulse2();
                    wavePulse.owner = this.owner;
                    wavePulse.damage = this.damage;
                    Vector3 moveDir = new Vector3(0, 0, 0);
                    Vector3 direc = superLaser.groundTargetPosition - this.position;
                    direc.Normalize();
                    moveDir.X = (float)(j * 30000 * direc.X);
                    moveDir.Y = (float)(0);
                    moveDir.Z = (float)(j * 30000 * direc.Z);
                    wavePulse.objectAlpla = (float)((float)j / collisiondist) * 0.005f + 1.5f;
                    wavePulse.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition + moveDir, this.directionRadians, this.id);
                    wavePulse.damage = this.damage;
                    wavePulse.currentSystem = this.currentSystem;
                    this.accuracy = 0.9995f;
                    wavePulse.size *= 5;
                    wavePulse.displaySize *= 5;
                    wavePulse.displayShape.X *= 2.0f;

                    Vector3 moveDir1 = new Vector3(0, 0, 0);
                    moveDir1.X = (float)((j + 1) * 30000 * direc.X);
                    moveDir1.Y = (float)(0);
                    moveDir1.Z = (float)((j + 1) * 30000 * direc.Z);

                    wavePulse.destination = moveDir + moveDir1;
                    wavePulse.destination = this.position;
                    wavePulse.collidable = false;
                    wavePulse.speed = 0;
                    wavePulse.lifespan = 5;
                    wavePulse.SetMovementDirection();
                    this.game.ActiveProjectiles.Add(wavePulse);
                }


                // Five groups of explosion sprites, 40 in all (5 + 5 + 5 + 10 + 15), start at the
                // weapon's world position with a random rotation of 0 to 359 per axis and move
                // along the direction toward the ground target.
                for (int i = 0; i < 5; i++)
                {
                    Vector3 direc = superLaser.groundTargetPosition - this.position;
                    direc.Normalize();

                    SpriteEffectExplosion5 spriteChange = new SpriteEffectExplosion5();
                    this.game.ActiveSpriteEffects.Add(spriteChange);
                    // Count - 1 indexes the effect added on the line above, so every following
                    // line in this loop sets that same new effect.
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                    // Initialize runs after the effect is in the list and before its timing fields
                    // are set, so the values below replace what Initialize assigned.
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.worldPosition, new Vector3(this.rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360)), 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    // explodeRate is scaled after Initialize. The three groups of five use factors
                    // 30, 20 and 10, lifespans 2500, 2250 and 2000, and speeds of 50 to 70, 100 to
                    // 120 and 150 to 166.
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 30.0f;

                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan = 2500;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].direction = direc;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].speed = 50 + i * 5;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(7, 12, 8);

                }
                for (int i = 0; i < 5; i++)
                {
                    Vector3 direc = superLaser.groundTargetPosition - this.position;
                    direc.Normalize();

                    SpriteEffectExplosion5 spriteChange = new SpriteEffectExplosion5();
                    this.game.ActiveSpriteEffects.Add(spriteChange);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.worldPosition, new Vector3(this.rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360)), 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 20.0f;

                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan = 2250;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].direction = direc;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].speed = 100 + i * 5;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(7, 12, 8);

                }
                for (int i = 0; i < 5; i++)
                {
                    Vector3 direc = superLaser.groundTargetPosition - this.position;
                    direc.Normalize();

                    SpriteEffectExplosion5 spriteChange = new SpriteEffectExplosion5();
                    this.game.ActiveSpriteEffects.Add(spriteChange);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.worldPosition, new Vector3(this.rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360)), 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 10.0f;

                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan = 2000;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].direction = direc;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].speed = 150 + i * 4;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(7, 12, 8);

                }
                // Ten SpriteEffectExplosion3 sprites with lifespans from 1000 to 1450 and speeds
                // from 30 to 66.
                for (int i = 0; i < 10; i++)
                {
                    Vector3 direc = superLaser.groundTargetPosition - this.position;
                    direc.Normalize();

                    SpriteEffectExplosion3 spriteChange = new SpriteEffectExplosion3();
                    this.game.ActiveSpriteEffects.Add(spriteChange);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.worldPosition, new Vector3(this.rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360)), 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 9.0f;

                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan = 1000 + i * 50;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].direction = direc;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].speed = 30 + i * 4;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(7, 12, 8);

                }
                // Fifteen SpriteEffectExplosion2 sprites with lifespans from 1500 to 2200 and
                // speeds from 25 to 67.
                for (int i = 0; i < 15; i++)
                {
                    Vector3 direc = superLaser.groundTargetPosition - this.position;
                    direc.Normalize();

                    SpriteEffectExplosion2 spriteChange = new SpriteEffectExplosion2();
                    this.game.ActiveSpriteEffects.Add(spriteChange);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.worldPosition, new Vector3(this.rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360)), 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 15.0f;

                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan = 1500 + i * 50;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].direction = direc;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].speed = 25 + i * 3;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(7, 12, 8);

                }
        }

        /// <summary>
        /// Draws nothing itself; the beams are drawn from DrawBeam.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            for (int i = 0; i < this.Weapons.Count; i++)
            {
            }
        }

        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Beams draw only after the charge is complete, while superWeaponFiring is set, and
            // once the owning object is fully built. Update clears superWeaponFiring at the 10
            // second reset, which ends the drawing.
            if (this.currentChargeTime >= this.chargeUpTime && this.superWeaponFiring && this.ownerObject.percentBuilt >= 100)
            {
                // Every sub-weapon receives this ground target and groundTargetTime, so all beams
                // aim at the same point.
                this.weaponTargetPos = this.groundTarget;
                for (int i = 0; i < this.Weapons.Count; i++)
                {
                    // Each sub-weapon's world position is rebuilt from this weapon's position plus
                    // its relativePosition on every draw, so the sub-weapons follow the mount.
                    Weapons[i].worldPosition = this.worldPosition + Weapons[i].relativePosition;
                    this.Weapons[i].weaponTargetPos = this.weaponTargetPos;
                    this.Weapons[i].groundTargetTime = this.groundTargetTime;
                    this.Weapons[i].DrawBeam(gameTime, graphicsDevice, View, Projection);
                }
                    // The base beam is drawn once, after all sub-weapon beams.
                    base.DrawBeam(gameTime, graphicsDevice, View, Projection);
            }
        }

    }
}
