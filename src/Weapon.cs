/*
 * Models a weapon mount attached to an owner object. Each frame it places and aims the child
 * weapons in Weapons and runs a timer-driven firing cycle that spawns projectiles through the
 * virtual SpawnProjectile. It also keeps weaponTarget valid, or swaps it for a player-ordered
 * target. The cycle runs weaponTimer through chargeTime, then fires one shot per round every
 * reloadTime up to numProjectiles rounds, then wraps after resetTime, and the sound counters and
 * flags follow it. Ground-targeted modes (microwave burst, artillery laser, a two-stage wormhole
 * placement and two super lasers) keep their own charge and discharge timers and hand the aim
 * point and timing to the children each frame. Initialize must run before Update, because it
 * captures baseRange and baseNumProjectiles, which Update combines with the bonuses every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A GameObject that can carry further Weapon children in the inherited Weapons list. Before
    /// calling a child's Update or WeaponSimpleUpdate, the parent overwrites the child's
    /// worldPosition, orientation, isFiring, build state and power, so each child is driven from
    /// its parent's update.
    /// </summary>
    public class Weapon : GameObject
    {
        /// <summary>
        /// When true, Update copies the parent's weapondDirectionRadians onto this weapon even
        /// while the parent has a 360 degree cone and is not firing. WeaponSimpleUpdate does not
        /// check this flag.
        /// </summary>
        public bool inheritsRotation = false;
        /// <summary>
        /// Number of accepted shots per played firing sound. Initialize and every non-firing Update
        /// set soundCount to soundShotCount - 1, so the first shot of a burst plays. With
        /// soundShotCount 3 the counter goes 2, 3 (play, back to 0), 1, 2, 3 (play), giving one
        /// sound every third shot.
        /// </summary>
        public int soundShotCount = 1;
        public int soundCount = 0;
        /// <summary>
        /// Priority passed to the sound controller for both the charging sound and the firing
        /// sound.
        /// </summary>
        public int soundPriority = 0;
        public float newDirectionCount = 0f;
        public bool newDirectionActive = false;
        public float engineSkipTimer = 0f;
        public float engineSkipTimerMax = 0.25f;
        /// <summary>
        /// Predicted meeting point written by CalculateIntercept. It equals the target's current
        /// position whenever no lead can be computed.
        /// </summary>
        public Vector3 interceptLocation = new Vector3();
        /// <summary>
        /// Aim point used by spawned projectiles. It is a blend of interceptLocation and the
        /// target's current position, set just before each shot, and replaced by the target's
        /// position for beams in SpawnSpecialBuffProjectile.
        /// </summary>
        public Vector3 targetLocation = new Vector3();
        /// <summary>
        /// Blend weight for targetLocation: 1 aims fully at the intercept and 0 at the current
        /// position. With 0.5, intercept (100,0,0) and target (80,0,0), the aim point is (90,0,0).
        /// </summary>
        public float movingTargetIntercept = 1f;
        /// <summary>
        /// Speed the intercept solver assumes for this weapon's projectiles. If the target's
        /// sideways speed exceeds it, no lead is computed.
        /// </summary>
        public float projectileSpeed = 80f;
        public Vector3 lastRandTarget = new Vector3(0f, 0f, 0f);
        public float ringSpeed = 0;
        public float ringDirection = 1f;
        public bool engineTrailActive = true;
        public List<Vector3> eDirectionList = new List<Vector3>();
        public float superLaserChargeTime = 0f;
        public bool superLaserFiring = false;
        public bool superLaserDamageFired = false;
        public bool isBeam = false;
        public bool isEngine = false;
        /// <summary>
        /// Mesh-level scale, spin (yaw, pitch and roll taken from Y, X and Z) and offset. Draw and
        /// DrawGlass apply them before the object-wide scale and the turret rotation, so a mesh can
        /// be fitted to its mount without changing size.
        /// </summary>
        public Vector3 wSize = new Vector3(1f, 1f, 1f);
        public Vector3 wOffset = new Vector3(0f, 0f, 0f);
        public Vector3 wSpin = new Vector3(0f, 0f, 0f);
        /// <summary>
        /// Timer used by the microwave and wormhole discharges. It counts up to just past 0.1
        /// seconds and then restarts at 0.
        /// </summary>
        public float superWeaponParticleTime = 0f;
        /// <summary>
        /// Counts seconds of discharge after the charge completes, rather than time left. It is
        /// compared with 0.75 or 7.5 seconds to decide whether a super weapon stops. A value of 0
        /// marks the first discharge frame, where the super lasers and the artillery laser pick
        /// their aim point.
        /// </summary>
        public float superWeaponTimeRemaining = 0f;

        /// <summary>
        /// Idle spin rate, in radians per second, for a 360 degree child without a target. At 0.5
        /// rad/s a 16 ms frame adds 0.008 radians.
        /// </summary>
        public float weaponTurningSpeed = 0.5f;
        /// <summary>
        /// Discharges in the current super weapon sequence. It is incremented on each discharge and
        /// cleared when the sequence ends.
        /// </summary>
        private int countShots = 0;
        public bool targetsGround = false;
        /// <summary>
        /// Aim point of the ground-target modes. Depending on the mode, it is filled from
        /// groundTargetPosition, from weaponTargetPos or from one of the Find methods.
        /// </summary>
        public Vector3 groundTarget = new Vector3(0f, 0f, 0f);
        public int currentGroundTarget = 0;
        /// <summary>
        /// Seconds into the current discharge cycle. Crossing 0.25 triggers one discharge. Passing
        /// 0.75 (1.5 for the artillery laser) ends the cycle and returns the timer to 0. Children
        /// receive a copy every frame.
        /// </summary>
        public float groundTargetTime = 0;
        /// <summary>
        /// Wormhole placement stage. It is false while the first point is still being dragged, and
        /// true once the right mouse button has been released and the second point is being
        /// charged.
        /// </summary>
        public bool placedFirstTarget = false;
        public List<Vector3> groundTargets = new List<Vector3>();
        /// <summary>
        /// Ground aim point forwarded to every child during a discharge. The artillery laser
        /// refreshes it from weaponTarget each frame.
        /// </summary>
        public Vector3 weaponTargetPos = new Vector3(0f, 0f, 0f);
        /// <summary>
        /// First wormhole point, captured by FireWormHoleOut. It becomes the entrance position,
        /// while weaponTargetPos becomes the exit.
        /// </summary>
        public Vector3 weaponTargetPos2 = new Vector3(0f, 0f, 0f);
        public int upDownDirection = 1;
        /// <summary>
        /// Lets the timer run and shots fire while weaponTarget is null. In that case the intercept
        /// and projectileDirection keep their previous values.
        /// </summary>
        public bool firesWithoutTarget = false;
        /// <summary>
        /// The has* flags say whether this weapon type owns a charging or firing sound. The
        /// *Playing flags track whether one is currently marked active; they are cleared when
        /// firing stops or DeleteWeapons runs.
        /// </summary>
        public bool hasChargingSound = false;
        public bool chargingSoundPlaying = false;
        public bool firingSoundPlaying = false;
        public bool hasFiringSound = true;
        public ForceField forcefield = null;
        /// <summary>
        /// When false, the parent never re-aims this child, so it keeps whatever yaw it was last
        /// given.
        /// </summary>
        public bool canRotate = true;
        /// <summary>
        /// Reverses the relationship filter in CheckTarget and skips the ally check before each
        /// shot, so the weapon aims at non-enemies instead of non-allies.
        /// </summary>
        public bool targetsFriendly = false;
        public bool targetsSelf = false;
        /// <summary>
        /// Draw renders objectModel only when this is true. The firing-cone wedges do not depend on
        /// it.
        /// </summary>
        public bool hasModel = false;
        public bool isUpgraded = false;
        /// <summary>
        /// Extra rounds per cycle, added to baseNumProjectiles every Update.
        /// </summary>
        public int bonusNumProjectiles = 0;
        /// <summary>
        /// World-space mount point. The parent rewrites it each frame as its own worldPosition plus
        /// the rotated, build-scaled relativePosition. CheckTarget measures range and cone from
        /// here.
        /// </summary>
        public Vector3 worldPosition = new Vector3();
        /// <summary>
        /// Mount offset in the parent's unrotated frame. The super weapon methods animate its Y
        /// component to raise and lower children.
        /// </summary>
        public Vector3 relativePosition = new Vector3();
        public Vector3 transformedRelativePosition = new Vector3();
        /// <summary>
        /// Resting facing of the weapon in its owner's frame. CheckTarget measures the cone around
        /// it, and Draw orients the cone wedges along it.
        /// </summary>
        public Vector3 weaponDirection = new Vector3();
        /// <summary>
        /// Turret yaw relative to the owner, held in the Y component. Draw adds the owner's
        /// directionRadians.Y to it.
        /// </summary>
        public Vector3 weapondDirectionRadians = Vector3.Zero;
        /// <summary>
        /// range is rebuilt as baseRange + bonusRange in every Update, so any other write to range
        /// lasts only until then. Initialize captures baseRange from range.
        /// </summary>
        public float baseRange = 0f;
        public float bonusRange = 0f;
        public float range = 0f;
        /// <summary>
        /// CheckTarget rejects targets closer than this, measured from worldPosition.
        /// </summary>
        public float minimumRange = 0f;
        public int polarity = 1;
        /// <summary>
        /// Rounds fired per cycle. Each Update sets numProjectiles to baseNumProjectiles +
        /// bonusNumProjectiles, and currentRound counts from 1 up to it.
        /// </summary>
        public int baseNumProjectiles = 1;
        public int numProjectiles = 1;
        public int currentRound = 1;
        public Vector3 unitDirection = new Vector3();
        /// <summary>
        /// Added to baseDamage each Update to give damage.
        /// </summary>
        public float bonusDamage = 0f;
        /// <summary>
        /// Largest angle, in degrees, between the weapon's facing and a target that CheckTarget
        /// accepts. A value of 360 or more skips the angle test. Draw shows the left cone wedge
        /// below 180 and the right wedge below 270.
        /// </summary>
        public float firingCone = 15f;
        public float baseDamage = 10f;
        public float damage = 10f;
        /// <summary>
        /// Scatter factor: shots are offset by distance * (1 - accuracy) per step.
        /// SpawnSpecialBuffProjectile overwrites it with 0.96.
        /// </summary>
        public float accuracy = 0.999f;
        /// <summary>
        /// Cycle lengths in seconds of weaponTimer. The first shot comes at chargeTime +
        /// reloadTime, each extra round comes another reloadTime later, and the cycle wraps at
        /// chargeTime + reloadTime + resetTime. With the defaults and no reload, that is 0.245 s to
        /// the shot and 0.395 s per cycle.
        /// </summary>
        public float reloadTime = 0f;
        public float chargeTime = 0.245f;
        public float resetTime = 0.15f;
        /// <summary>
        /// Seconds into the current cycle, scaled by weaponFiringRateModifier; a modifier of 2 runs
        /// it twice as fast. After firing stops, it keeps counting until the cycle it is in has
        /// finished.
        /// </summary>
        public float weaponTimer = 0f;
        /// <summary>
        /// Unit currently aimed at. CheckTarget sets it. Update may swap it for a living group
        /// member or a player-ordered target, and clears it when it dies or leaves the system.
        /// </summary>
        public Unit weaponTarget = null;
        /// <summary>
        /// Raised by CheckTarget and FireWeapon. It is cleared when the weapon is unbuilt,
        /// unpowered or out of range, or has no target.
        /// </summary>
        public bool isFiring = false;
        /// <summary>
        /// Set once weaponTimer reaches chargeTime, and cleared when the cycle wraps or resets.
        /// </summary>
        public bool projectileSpawned = false;
        /// <summary>
        /// True after the last round of a cycle. It blocks further shots until the timer wraps.
        /// </summary>
        public bool weaponReset = false;
        /// <summary>
        /// While null, both owner fields are looked up as the active object whose index matches
        /// this weapon's own id.
        /// </summary>
        public GameObject ownerObject = null;
        public GameObject ownerObjectGroup = null;
        public float timeSinceWeaponUpdate = 0;
        /// <summary>
        /// Shared random source for target picks and hit-colour jitter. The special buff projectile
        /// code replaces it with a newly seeded Random.
        /// </summary>
        public Random rand = new Random();
        /// <summary>
        /// Volume passed to every sound this weapon plays.
        /// </summary>
        public float baseWeaponVolume = 1f;
        /// <summary>
        /// Yaw (Y) and pitch (Z) from this weapon toward its target. It is computed before each
        /// shot and passed as the initial rotation of spawned projectiles.
        /// </summary>
        public Vector3 projectileDirection = new Vector3(0f, 0f, 0f);

        /// <summary>
        /// Marks the object as a weapon, loads the three firing-cone models that Draw uses, and
        /// snapshots range and numProjectiles as their base values, so subclasses must set those
        /// two before calling this. base.Initialize runs last, after these fields are in place.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isWeapon = true;
            baseNumProjectiles = numProjectiles;
            firingConeModel = content.Load<Model>(@"M\firingCone1");
            firingConeModelLeft = content.Load<Model>(@"M\firingConeLeft");
            firingConeModelRight = content.Load<Model>(@"M\firingConeRight");
            firingConeVisible = true;
            baseRange = range;
            // Primes the sound counter one short of the threshold, so the first accepted shot
            // plays its sound.
            soundCount = soundShotCount - 1;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }

        /// <summary>
        /// Records which unit the projectile was fired at, when there is a target, before the base
        /// class applies buffs.
        /// </summary>
        public override void AddBuffsToProjectile(Projectile inProjectile)
        {
            if (weaponTarget != null)
            {
                inProjectile.intendedTargetID = weaponTarget.id;
            }
            
            base.AddBuffsToProjectile(inProjectile);
        }

        /// <summary>
        /// Lighter per-frame update. It repeats the early exits, state propagation and child aiming
        /// of Update and recurses down the child tree. It runs no firing, targeting, stat or
        /// ground-target logic, and unlike Update it ignores inheritsRotation.
        /// </summary>
        public void WeaponSimpleUpdate(AdjustedGameTime gameTime)
        {
            if (ownerObject != null)
            {
                // An engine on a non-projectile owner (other than a pEngine) skips the whole
                // update in frames where the owner neither moved nor rotated. Both the movement
                // test and the rotation test must report no change for it to return early.
                if (isEngine == true && ownerObject.isProjectile == false && this.typeOfObject != "pEngine")
                {
                    if (ownerObject.moving == false || ownerObject.lastDistanceMoved == 0)
                    {
                        if (ownerObject.rotating == false || ownerObject.lastRotationStep == 0)
                        {
                            return;
                        }
                    }
                }
                // Engines update only when their owner is a leader.
                if (ownerObject.isLeader == false && isEngine == true)
                {
                    return;
                }
            }
            // An unbuilt or unpowered weapon is forced to stop firing, and this flag is then
            // passed to every child below.
            if (percentBuilt < 100 || lowPower == true)
            {
                isFiring = false;
            }

            if (ownerObject != null)
            {
                visible = ownerObject.visible;
            }

            // Build progress, scale and power are pushed to all children before any child is
            // positioned, so each child's later checks see this frame's values.
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].percentBuilt = percentBuilt;
                Weapons[i].buildingScale = buildingScale;
                Weapons[i].lowPower = lowPower;
            }

            for (int i = 0; i < Weapons.Count; i++)
            {
                // The owner's full orientation turns each child's build-scaled offset into a world
                // offset. For yaw pi/2, relativePosition (10,0,0) and buildingScale 0.5 give
                // (5,0,0), which rotates to (0,0,-5).
                Matrix worldMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                Weapons[i].transformedRelativePosition = Vector3.Transform(Weapons[i].relativePosition * buildingScale, worldMatrix);
                Weapons[i].worldPosition = worldPosition + Weapons[i].transformedRelativePosition;
                Weapons[i].isFiring = isFiring;
                Weapons[i].directionRadians = directionRadians;
                Weapons[i].direction = direction;

                // A child copies the parent's turret yaw when the parent has a limited cone or is
                // firing. Otherwise it keeps its own yaw, which lets an idle 360 degree child spin
                // on its own.
                if (firingCone < 360 || isFiring == true)
                {
                    Weapons[i].weapondDirectionRadians = weapondDirectionRadians;
                }
                Vector3 wep0 = Weapons[i].weaponDirection;
                float wepDir = 0;



                // Only built, rotatable children are re-aimed. A child with a target tracks it, a
                // 360 degree child without one spins, and any other child returns to its resting
                // direction.
                if (Weapons[i].canRotate == true && Weapons[i].percentBuilt >= 100)
                {
                    if (Weapons[i].weaponTarget != null)
                    {
                        // Yaw is taken with Atan2(-Z, X) from the vector running from the target
                        // to the child, wrapped into [0, 2pi), then made relative to the owner by
                        // subtracting the owner's yaw.
                        Vector3 directionToTarget = Vector3.Subtract(Weapons[i].position, Weapons[i].weaponTarget.position);
                        directionToTarget.Normalize();
                        Weapons[i].direction.Normalize();

                        wepDir = (float)Math.Atan2(-directionToTarget.Z, directionToTarget.X);

                        // Atan2 returns values in (-pi, pi], so only the second loop changes
                        // anything here; for example, -pi/2 becomes 3pi/2.
                        for (; wepDir >= MathHelper.TwoPi; wepDir -= MathHelper.TwoPi) ;
                        for (; wepDir < 0; wepDir += MathHelper.TwoPi) ;

                        Weapons[i].weapondDirectionRadians.Y = wepDir - Weapons[i].directionRadians.Y;
                    }
                    else if (Weapons[i].firingCone == 360)
                    {
                        if (Weapons[i].lowPower == false)
                        {
                            // Spin speed uses the game's own elapsed time rather than the gameTime
                            // argument. At 0.5 rad/s, a 16 ms frame adds 0.008 rad.
                            Weapons[i].weapondDirectionRadians.Y += (float)(Weapons[i].weaponTurningSpeed * game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                        }
                    }
                    else
                    {
                        // Resting yaw is taken from weaponDirection, wrapped to [0, 2pi) and
                        // offset by pi/2.
                        float wepDir2 = (float)Math.Atan2(-wep0.Z, wep0.X);

                        for (; wepDir2 >= MathHelper.TwoPi; wepDir2 -= MathHelper.TwoPi) ;
                        for (; wepDir2 < 0; wepDir2 += MathHelper.TwoPi) ;

                        Weapons[i].weapondDirectionRadians.Y = wepDir2 + MathHelper.PiOver2;
                    }
                }
                // Recurses only after the child has received this frame's position and yaw.
                Weapons[i].WeaponSimpleUpdate(gameTime);
            }
        }

        /// <summary>
        /// Runs one frame of the weapon. After the same early exits and child placement as
        /// WeaponSimpleUpdate, it updates the children, runs any ground-target mode, and rebuilds
        /// range, damage and rounds. It then resolves the owners, validates the target, advances
        /// the firing cycle and finally calls base.Update. Order matters: children get the parent's
        /// isFiring before the cycle changes it, and the stats are rebuilt before the range check
        /// reads them.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            if (ownerObject != null)
            {
                if (isEngine == true && ownerObject.isProjectile == false && this.typeOfObject != "pEngine")
                {
                    if (ownerObject.moving == false || ownerObject.lastDistanceMoved == 0)
                    {
                        if (ownerObject.rotating == false || ownerObject.lastRotationStep == 0)
                        {
                            return;
                        }
                    }
                }
                if (ownerObject.isLeader == false && isEngine == true)
                {
                    return;
                }
            }
           
            // Same build and power gate as in WeaponSimpleUpdate.
            if (percentBuilt < 100 || lowPower == true)
            {
                isFiring = false;
            }

            if (ownerObject != null)
            {
                visible = ownerObject.visible;
            }

            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].percentBuilt = percentBuilt;
                Weapons[i].buildingScale = buildingScale;
                Weapons[i].lowPower = lowPower;
            }

            for (int i = 0; i < Weapons.Count; i++)
            {
                Matrix worldMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                Weapons[i].transformedRelativePosition = Vector3.Transform(Weapons[i].relativePosition * buildingScale, worldMatrix);
                Weapons[i].worldPosition = worldPosition + Weapons[i].transformedRelativePosition;
                Weapons[i].isFiring = isFiring;
                Weapons[i].directionRadians = directionRadians;
                Weapons[i].direction = direction;

                // Children with inheritsRotation also follow the parent's turret yaw while the
                // parent idles.
                if (firingCone < 360 || isFiring == true || Weapons[i].inheritsRotation==true) 
                {
                    Weapons[i].weapondDirectionRadians = weapondDirectionRadians;
                }
                Vector3 wep0 = Weapons[i].weaponDirection;
                float wepDir = 0;



                if (Weapons[i].canRotate == true && Weapons[i].percentBuilt >= 100)
                {
                    if (Weapons[i].weaponTarget != null)
                    {
                        Vector3 directionToTarget = Vector3.Subtract(Weapons[i].position, Weapons[i].weaponTarget.position);
                        directionToTarget.Normalize();
                        Weapons[i].direction.Normalize();

                        wepDir = (float)Math.Atan2(-directionToTarget.Z, directionToTarget.X);

                        for (; wepDir >= MathHelper.TwoPi; wepDir -= MathHelper.TwoPi) ;
                        for (; wepDir < 0; wepDir += MathHelper.TwoPi) ;

                        // The yaw is stored relative to the owner so that Draw can add the owner's
                        // yaw back.
                        Weapons[i].weapondDirectionRadians.Y = wepDir - Weapons[i].directionRadians.Y;
                    }
                    else if (Weapons[i].firingCone == 360)
                    {
                        if (Weapons[i].lowPower == false)
                        {
                            Weapons[i].weapondDirectionRadians.Y += (float)(Weapons[i].weaponTurningSpeed * game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                        }
                    }
                    else
                    {
                        float wepDir2 = (float)Math.Atan2(-wep0.Z, wep0.X);

                        for (; wepDir2 >= MathHelper.TwoPi; wepDir2 -= MathHelper.TwoPi) ;
                        for (; wepDir2 < 0; wepDir2 += MathHelper.TwoPi) ;

                        Weapons[i].weapondDirectionRadians.Y = wepDir2 + MathHelper.PiOver2;
                    }
                }
                // Children update after receiving the transform and before the parent's own firing
                // logic runs.
                Weapons[i].Update(gameTime);
            }
            // Runs the ground-target mode named by typeOfGroundTarget, if any, every frame.
            FireGroundTargetWeapon(gameTime);

            // Stats are rebuilt from base plus bonus each frame, so a removed bonus disappears on
            // the next update; base 10 and bonus 5 give damage 15. This also replaces any range a
            // ground-target mode set just above.
            range = baseRange + bonusRange;
            damage = baseDamage + bonusDamage;
            numProjectiles = baseNumProjectiles + bonusNumProjectiles;
            
            float buffMult = 1f;

            for (int i = 0; i < buffs.Count; i++)
            {
                    if (buffs[i].type == "damageBuff")
                    {
                        float str = buffs[i].strength;
                    }
            }
            damage *= buffMult;
            buffMult = 1f;
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == "damageDebuff")
                {
                    float str = buffs[i].strength;
                }
            }
            damage *= buffMult;

            // FindObjectWithIndex returns -1 when nothing matches. The owner then stays null and
            // the lookup is retried next frame.
            if (ownerObject == null)
            {
                int r = game.FindObjectWithIndex(this.id);
                if (r != -1)
                {
                    ownerObject = game.ActiveObjects[r];
                }
            }

            if (ownerObjectGroup == null)
            {
                // The group owner is resolved by the same id lookup, so when found, both owner
                // fields refer to the same object.
                int r2 = game.FindObjectWithIndex(this.id);
                if (r2 != -1)
                {
                    ownerObjectGroup = game.ActiveObjects[r2];
                }
            }

            // With an active target, firing stops when the target is out of range. The target is
            // also dropped when it is in another system, or no longer among the active objects.
            if (isFiring == true && isEngine == false && firesWithoutTarget == false && weaponTarget != null && ownerObject != null)
            {
                
                // Grouped owners reach further by the group's model radius: range 500 with radius
                // 120 allows 620. Distance here is measured from position, not worldPosition.
                float MaxRange2 = range;
                if (ownerObject.isInGroup == true)
                {
                    MaxRange2 += ownerObjectGroup.modelRadius;
                }

                

                if (Vector3.Distance(weaponTarget.position, this.position) > MaxRange2)
                {
                    isFiring = false;
                }
                else if (ownerObject.currentSystem != null)
                {
                    // A target in a different star system clears both the target and the firing
                    // flag.
                    if (weaponTarget.currentSystem.systemID != ownerObject.currentSystem.systemID)
                    {
                        isFiring = false;
                        weaponTarget = null;
                    }
                }
                // The existence check runs only when the owner has no potential targets.
                if (isFiring == true && weaponTarget != null && ownerObject != null && ownerObject.PotentialTargets.Count == 0)
                {
                    int targetIndex = game.FindObjectWithIndex(weaponTarget.id);

                    if (targetIndex == -1)
                    {
                        isFiring = false;
                        weaponTarget = null;
                    }
                }
            }

            // Firing branch. It plays the charging sound, advances weaponTimer and fires owner
            // buff projectiles. It takes a shot when the timer reaches its shot point and wraps
            // the cycle when it ends.
            if (isFiring == true)
            {
                // stopLoop marks a shot aborted because the target is dead with no living
                // replacement, or is allied. It also blocks the round advance and the cycle wrap
                // for this frame.
                bool stopLoop = false;
                if (this.visible == true)
                {
                    if (hasFiringSound==true || hasChargingSound == true)
                    {
                        
                        // The charging sound starts at most once per charge phase. This needs
                        // weaponTimer within chargeTime, a positive chargeTime and no charging
                        // sound already marked. chargingSoundPlaying stores whether the sound
                        // started, so a refused start is retried next frame.
                        if (this.hasChargingSound == true && this.weaponTimer <= this.chargeTime && this.chargeTime > 0 && this.chargingSoundPlaying == false)
                        {
                            string cType = this.chargingSoundType;

                            chargingSoundPlaying = game.soundController.PlaySoundEffect(cType, this.worldPosition, this.baseWeaponVolume, 0f, soundPriority, false);
                        }
                    }


                }
                // The timer advances when there is a target, when firesWithoutTarget is set, or
                // when a cycle is already under way, so a started cycle finishes after the target
                // is lost. Otherwise the cycle state returns to its start.
                if (weaponTarget != null || firesWithoutTarget == true || (weaponTimer > 0 && weaponTimer < chargeTime + reloadTime + resetTime))
                {
                    weaponTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * weaponFiringRateModifier;
                }
                else
                {
                    // Start-of-cycle state: timer 0, round 1, not reset, nothing spawned.
                    weaponTimer = 0;
                    weaponReset = false;
                    currentRound = 1;
                    projectileSpawned = false;
                }

                if(weaponTimer >= chargeTime && projectileSpawned == false)
                {
                    projectileSpawned = true;
                }

                // firingSoundPlaying is cleared on every firing frame and set again only on a
                // frame where a firing sound is accepted.
                if (hasFiringSound == true)
                    firingSoundPlaying = false;

                // Each owner buff that fires projectiles and whose cooldown has run out fires
                // once. This depends on having a target, not on weaponTimer, so it fires as often
                // as the cooldowns allow.
                if (ownerObject != null && weaponTarget != null && isFiring == true)
                {
                    bool unitSelected = ownerObject.isInGroup;
                    for (int i = 0; i < ownerObject.buffs.Count; i++)
                    {
                        if (ownerObject.buffs[i].firesProjectile == true && ownerObject.buffs[i].cooldownTimer <= 0)
                        {
                            SpawnSpecialBuffProjectile(ownerObject.buffs[i]);
                            // Restarts that buff's cooldown at its maximum.
                            ownerObject.buffs[i].cooldownTimer = ownerObject.buffs[i].cooldownTimerMax;
                        }
                    }
                }

                // Shot point: weaponTimer has passed chargeTime + reloadTime and the cycle has not
                // used up its rounds.
                if (weaponTimer >= chargeTime + reloadTime && weaponReset == false)
                {
                    if (weaponTarget != null || firesWithoutTarget == true)
                    {
                        // Artillery cannons stay silent on the first round of each cycle; later
                        // rounds play the firing sound.
                        bool isArt = true;
                        if (typeOfObject == "artilleryCannon" || typeOfObject == "cruiserArtilleryCannon")
                        {
                            if (currentRound <= 1)
                                isArt = false;
                        }
                        // A shot ends the charge phase, so the charging-sound flag is cleared for
                        // the next charge.
                        chargingSoundPlaying = false;
                        if (visible == true && hasFiringSound)
                        {
                            string fSound = firingSoundType;
                            if (isArt == true)
                            {
                                 // A shot counts toward soundShotCount only if the sound
                                 // controller accepts it. When the threshold is met the sound is
                                 // played. A failed start leaves the counter one short so the next
                                 // accepted shot tries again; a successful one restarts the count.
                                 if (game.soundController.AddWeaponSound(this))
                                {
                                    soundCount++;
                                    firingSoundPlaying = true;                                    
                                }

                                if (soundCount >= soundShotCount)
                                {
                                    bool soundStart = game.soundController.PlaySoundEffect(fSound, this.worldPosition, this.baseWeaponVolume, 0f, soundPriority, false);
                                    if (soundStart == false)
                                        soundCount--;
                                    else
                                        soundCount = 0;
                                }
                            }
                        }

                        if (weaponTarget != null || firesWithoutTarget == true)
                        {
                            if (weaponTarget != null)
                            {
                                // A dead target that belongs to a group is replaced by a living
                                // member of the active object found under its id. The loop keeps
                                // the last living member in list order. If no member is alive,
                                // stopLoop stays set; if that object is gone, the target is
                                // cleared.
                                if (weaponTarget.currentHealth <= 0)
                                {
                                    stopLoop = true;

                                    if (weaponTarget.isInGroup == true)
                                    {
                                        int objectID = game.FindObjectWithIndex(weaponTarget.id);
                                        if (objectID != -1)
                                        {
                                            for (int i = 0; i < game.ActiveObjects[objectID].selectionObjects.Count; i++)
                                            {
                                                if (game.ActiveObjects[objectID].selectionObjects[i].currentHealth > 0)
                                                {
                                                    stopLoop = false;
                                                    weaponTarget = (Unit)game.ActiveObjects[objectID].selectionObjects[i];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            weaponTarget = null;
                                        }
                                    }
                                }

                                // Unless the weapon targets friendlies, a target owned by an ally
                                // aborts the shot.
                                if (stopLoop == false)
                                {
                                    int objectIDCheck = game.FindObjectWithIndex(weaponTarget.id);
                                    if (objectIDCheck != -1 && this.targetsFriendly == false)
                                    {

                                        if (game.level1.getPlayersRelationship(game.ActiveObjects[objectIDCheck].owner, this.owner) == "allies")
                                        {
                                            stopLoop = true;
                                        }
                                    }
                                }
                            }

                            // Engines spawn their projectile directly, with no target override,
                            // intercept or direction calculation.
                            if (stopLoop == false && isEngine == true)
                            {
                               SpawnProjectile();
                            }
                            // Before aiming, a player attack order can override the current
                            // target. The first move order that is player-issued, has a target and
                            // did not come from an attack-move is used; setting x to the list
                            // count ends the search.
                            if (stopLoop == false && isEngine == false)
                            {
                                if (ownerObject != null)
                                {
                                    if (ownerObject.isInGroup == false)
                                    {
                                        MoveOrder mo = null;
                                        int targetID = -1;
                                        if (ownerObject.isInGroup == false)
                                        {
                                            for (int x = 0; x < ownerObject.moveOrders.Count; x++)
                                            {
                                                if (ownerObject.moveOrders[x].isPlayerOrder == true && ownerObject.moveOrders[x].hasTarget == true && ownerObject.moveOrders[x].isResultOfAttackMove == false)
                                                {
                                                    if (mo == null)
                                                    {
                                                        mo = ownerObject.moveOrders[x];
                                                        targetID = ownerObject.moveOrders[x].targetID;
                                                        x = ownerObject.moveOrders.Count;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            int objectID = game.FindObjectWithIndex(ownerObject.id);


                                            if (objectID != -1)
                                            {
                                                for (int x = 0; x < game.ActiveObjects[objectID].moveOrders.Count; x++)
                                                {
                                                    if (game.ActiveObjects[objectID].moveOrders[x].isPlayerOrder == true && game.ActiveObjects[objectID].moveOrders[x].hasTarget == true)
                                                    {
                                                        if (mo == null)
                                                        {
                                                            mo = game.ActiveObjects[objectID].moveOrders[x];
                                                            targetID = game.ActiveObjects[objectID].moveOrders[x].targetID;
                                                            x = game.ActiveObjects[objectID].moveOrders.Count;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The ordered target must still exist, be a unit and not
                                        // be a wormhole entrance. A group is replaced by its last
                                        // living member. CheckTarget with overrideCurrent true
                                        // then makes it the current target (and sets isFiring) if
                                        // it passes the relationship, range and cone tests.
                                        if (mo != null && targetID != -1)
                                        {
                                            int objectIDCheck = game.FindObjectWithIndex(targetID);
                                            if (objectIDCheck != -1 && game.ActiveObjects[objectIDCheck].isUnit == true && game.ActiveObjects[objectIDCheck].typeOfObject != "wormholeEntrance")
                                            {
                                                Unit unitCheck = (Unit)game.ActiveObjects[objectIDCheck];
                                                if (unitCheck.isGroup == true)
                                                {
                                                    for (int x = 0; x < unitCheck.selectionObjects.Count; x++)
                                                    {
                                                        if (unitCheck.selectionObjects[x].currentHealth > 0)
                                                        {
                                                            stopLoop = false;
                                                            unitCheck = (Unit)unitCheck.selectionObjects[x];
                                                        }
                                                    }
                                                }
                                                bool newTarget = CheckTarget(unitCheck, true);
                                                if (newTarget == true)
                                                {
                                                    weaponTarget = unitCheck;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Grouped owners take the order from ownerObjectGroup
                                        // instead, with the same selection rules; here the
                                        // wormhole-entrance test comes after CheckTarget.
                                        MoveOrder mo = null;
                                        int targetID = -1;
                                        if (ownerObjectGroup.isInGroup == false)
                                        {
                                            for (int x = 0; x < ownerObjectGroup.moveOrders.Count; x++)
                                            {
                                                if (ownerObjectGroup.moveOrders[x].isPlayerOrder == true && ownerObjectGroup.moveOrders[x].hasTarget == true && ownerObjectGroup.moveOrders[x].isResultOfAttackMove == false)
                                                {
                                                    if (mo == null)
                                                    {
                                                        mo = ownerObjectGroup.moveOrders[x];
                                                        targetID = ownerObjectGroup.moveOrders[x].targetID;
                                                        x = ownerObjectGroup.moveOrders.Count;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            int objectID = game.FindObjectWithIndex(ownerObjectGroup.id);

                                            if (objectID != -1)
                                            {
                                                for (int x = 0; x < game.ActiveObjects[objectID].moveOrders.Count; x++)
                                                {
                                                    if (game.ActiveObjects[objectID].moveOrders[x].isPlayerOrder == true && game.ActiveObjects[objectID].moveOrders[x].hasTarget == true)
                                                    {
                                                        if (mo == null)
                                                        {
                                                            mo = game.ActiveObjects[objectID].moveOrders[x];
                                                            targetID = game.ActiveObjects[objectID].moveOrders[x].targetID;
                                                            x = game.ActiveObjects[objectID].moveOrders.Count;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (mo != null && targetID != -1)
                                        {
                                            int objectIDCheck = game.FindObjectWithIndex(targetID);
                                            if (objectIDCheck != -1)
                                            {
                                                Unit unitCheck = (Unit)game.ActiveObjects[objectIDCheck];
                                                if (unitCheck.isGroup == true)
                                                {
                                                    for (int x = 0; x < unitCheck.selectionObjects.Count; x++)
                                                    {
                                                        if (unitCheck.selectionObjects[x].currentHealth > 0)
                                                        {
                                                            stopLoop = false;
                                                            unitCheck = (Unit)unitCheck.selectionObjects[x];
                                                        }
                                                    }
                                                }
                                                bool newTarget = CheckTarget(unitCheck, true);
                                                if (newTarget == true && game.ActiveObjects[objectIDCheck].typeOfObject != "wormholeEntrance")
                                                {
                                                    weaponTarget = unitCheck;
                                                }
                                            }
                                        }
                                    }

                                }

                                // The lead point is refreshed for each shot and then blended with
                                // the target's current position by movingTargetIntercept.
                                CalculateIntercept();
                                if (weaponTarget != null)
                                {
                                    targetLocation = (interceptLocation * movingTargetIntercept) + (weaponTarget.position * (1 - movingTargetIntercept));
                                }
                                // projectileDirection holds yaw Atan2(-Z, X) and pitch Asin(Y) of
                                // the unit vector toward the target. A target straight above gives
                                // pitch pi/2 and yaw 0.
                                if (weaponTarget != null)
                                {
                                    Vector3 dirToTarg = Vector3.Subtract(weaponTarget.position, this.position);
                                    dirToTarg.Normalize();
                                    projectileDirection.Y = (float)Math.Atan2(-dirToTarg.Z, dirToTarg.X);
                                    projectileDirection.Z = (float)Math.Asin(dirToTarg.Y);
                                }

                                if (ownerObject != null)
                                {
                                    // Shielded fighters and disabled owners do not fire, and a
                                    // weapon without a resolved owner does not fire either.
                                    if (ownerObject.isShieldedFighter == false && ownerObject.isDisabled == false)
                                    {
                                        // One projectile per round, through the overridable
                                        // SpawnProjectile.
                                        this.SpawnProjectile();

                                        // Only the first doubleProjectiles buff counts, because i
                                        // is set to the count to end the loop. It adds one extra
                                        // projectile only while currentRound is within
                                        // baseNumProjectiles, so bonus rounds are not doubled.
                                        for (int i = 0; i < this.buffs.Count; i++)
                                        {
                                            if (this.buffs[i].type == "doubleProjectiles")
                                            {
                                                if (this.currentRound <= this.baseNumProjectiles)
                                                {
                                                    this.SpawnProjectile();
                                                }

                                                i = this.buffs.Count;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // If more rounds are left, the timer is rewound so the next round comes
                        // one reloadTime later, keeping the overshoot. With chargeTime 0.245,
                        // reloadTime 0.5 and weaponTimer 0.76, the overshoot of 0.015 gives 0.26,
                        // and the next shot again comes at 0.745. After the last round,
                        // weaponReset holds fire until the cycle wraps.
                        if (stopLoop == false)
                        {
                            if (numProjectiles > currentRound)
                            {
                                currentRound++;
                                weaponTimer = chargeTime + (weaponTimer - (chargeTime + reloadTime));
                            }
                            else
                            {
                                weaponReset = true;
                                currentRound = 1;
                            }
                        }
                    }

                }
                // Cycle wrap: the whole cycle length is subtracted and any remainder kept, so
                // frame timing does not drift. With 0.245 + 0.5 + 0.15 = 0.895 and weaponTimer
                // 0.9, the next cycle starts at 0.005.
                if (weaponTimer >= chargeTime + reloadTime + resetTime && stopLoop == false)
                {
                    projectileSpawned = false;
                    weaponTimer -= chargeTime + reloadTime + resetTime;
                    weaponReset = false;
                }

            }
            else
            {
                // Not firing: the sound counter is primed for the next burst, and an unfinished
                // cycle keeps counting, so stopping and restarting fire cannot skip the reload.
                // Once the timer has passed the full cycle length, the state is reset.
                soundCount = soundShotCount - 1;

                if (weaponTimer > 0)
                {
                    if (weaponTimer > chargeTime + reloadTime + resetTime)
                    {
                       
                        weaponTimer = 0;
                        weaponReset = false;
                        currentRound = 1;
                        projectileSpawned = false;
                    }
                    else
                    {
                        weaponTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * weaponFiringRateModifier;
                    }
                }
            }

            // End-of-frame cleanup. A target with negative health, or in another system, is
            // replaced by a living member of its group when it has one, and cleared otherwise. If
            // its group has no living member, the target is left as it is.
            if (weaponTarget != null)
            {
                if (weaponTarget.currentHealth < 0 || weaponTarget.currentSystem.systemID != this.currentSystem.systemID)
                {
                    if (weaponTarget.isInGroup == true)
                    {
                        int objectID = game.FindObjectWithIndex(weaponTarget.id);
                        if (objectID != -1)
                        {
                            for (int i = 0; i < game.ActiveObjects[objectID].selectionObjects.Count; i++)
                            {
                                if (game.ActiveObjects[objectID].selectionObjects[i].currentHealth > 0)
                                {
                                    weaponTarget = (Unit)game.ActiveObjects[objectID].selectionObjects[i];
                                }
                            }
                        }
                        else
                        {
                            weaponTarget = null;
                        }
                    }
                    else
                    {
                        weaponTarget = null;
                    }
                }
            }

            // Without a target the weapon stops firing, whatever firesWithoutTarget says.
            if (weaponTarget == null)
            {
                isFiring = false;
            }

            // Stopping clears both sound flags so the next burst can start its sounds again.
            if (isFiring == false)
            {
                if(hasFiringSound==true)
                    firingSoundPlaying = false;
                if (hasChargingSound == true)
                    chargingSoundPlaying = false;
            }
            // The base update runs last, after this frame's firing state is settled.
            base.Update(gameTime);
        }

        /// <summary>
        /// Clears this weapon's sound flags and, recursively, those of every descendant.
        /// </summary>
        public void DeleteWeapons()
        {
            this.firingSoundPlaying = false;
            this.chargingSoundPlaying = false;
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].DeleteWeapons();
            }
        }

        /// <summary>
        /// Base version accepts no group target and returns false for every input.
        /// </summary>
        public virtual bool CheckGroupTarget(Unit checkTarget, bool overrideCurrent)
        {
            bool returnTrue = false;
            return returnTrue;
        }

        /// <summary>
        /// Decides whether checkTarget can be shot and, if it should replace the current target,
        /// makes it weaponTarget and sets isFiring; it returns true only in that case. A candidate
        /// must pass the relationship filter, lie between minimumRange and range from
        /// worldPosition, not be a wormhole entrance and fall inside the firing cone.
        /// </summary>
        public virtual bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            // With targetsFriendly only non-enemies pass; without it, allies are rejected. Any
            // other relationship string passes both tests.
            if (targetsFriendly == true && game.level1.getPlayersRelationship(checkTarget.owner, this.owner) == "enemies")
            {
                return false;
            }


            if (targetsFriendly == false && game.level1.getPlayersRelationship(checkTarget.owner, this.owner) == "allies")
            {
                return false;
            }

            bool returnTrue = false;
            float checkDist = Vector3.Distance(worldPosition, checkTarget.position);
            // Both range limits are inclusive: with range 500, a target at exactly 500 passes.
            if (checkDist <= range && checkDist >= minimumRange && checkTarget != null)
            {
                // Wormhole entrances are never targets.
                if (checkTarget.typeOfObject == "wormholeEntrance")
                    return false;

                float angleDiff = 0f;

                // The cone test compares compass angles. The weapon's heading is Atan2(X, Z) of
                // weaponDirection plus the owner's yaw. The target bearing comes from the vector
                // pointing from the target to this weapon, turned by pi. Both are wrapped to [0,
                // 2pi) and converted to degrees before comparing.
                if (firingCone < 360)
                {

                    Vector3 directionToTarget = Vector3.Subtract(worldPosition, checkTarget.position);
                    directionToTarget.Normalize();
                    float weaponDirY = (float)Math.Atan2(weaponDirection.X, weaponDirection.Z);
                    weaponDirY += directionRadians.Y;

                    float dirToTargetRad = (float)Math.Atan2(directionToTarget.Z, -directionToTarget.X) + MathHelper.Pi;
                    for (; dirToTargetRad >= MathHelper.TwoPi; dirToTargetRad -= MathHelper.TwoPi) ;
                    for (; dirToTargetRad < 0; dirToTargetRad += MathHelper.TwoPi) ;

                    for (; weaponDirY >= MathHelper.TwoPi; weaponDirY -= MathHelper.TwoPi) ;
                    for (; weaponDirY < 0; weaponDirY += MathHelper.TwoPi) ;

                    dirToTargetRad *= (180 / MathHelper.Pi);
                    weaponDirY *= (180 / MathHelper.Pi);

                    // The absolute difference is folded onto 0..180. Headings of 30 and 350
                    // degrees differ by 320, which folds to 40, so a 45 degree cone accepts the
                    // target. With firingCone 360, angleDiff stays 0 and always passes.
                    angleDiff = (float)Math.Abs(dirToTargetRad - weaponDirY);
                    if (angleDiff > 180f)
                    {
                        angleDiff = 360f - angleDiff;
                    }

                }

                if (Math.Abs(angleDiff) < firingCone)
                {
                    // In tower-defense systems the player's weapons do not switch to closer
                    // targets; they switch only to a target with a lower id that is not
                    // indestructible.
                    bool noChange = false;
                    if (currentSystem.systemTypeString == "tower defense" && this.owner == "player")
                    {
                        noChange = true;
                    }



                    // With no current target, or with overrideCurrent, the candidate is taken
                    // outright. Otherwise it must be closer to position than the current target,
                    // or, in the tower-defense case, have a lower id.
                    if (weaponTarget == null || (overrideCurrent == true))
                    {
                        weaponTarget = checkTarget;
                        returnTrue = true;
                        isFiring = true;
                    }
                    else
                    {
                        if ((noChange == false && Vector3.Distance(weaponTarget.position, this.position) > Vector3.Distance(checkTarget.position, this.position)) || (noChange == true && (weaponTarget.id > checkTarget.id && checkTarget.isIndestructible == false)))
                        {
                            weaponTarget = checkTarget;
                            returnTrue = true;
                            isFiring = true;
                        }
                        
                    }
                }
            }
            return returnTrue;
        }

        /// <summary>
        /// Base version only raises isFiring; the firing cycle in Update does the rest.
        /// </summary>
        public virtual void FireWeapon()
        {
            // This should be overwritten by the different weapons:

            isFiring = true;
        }


        /// <summary>
        /// Computes interceptLocation, a lead point for a moving weaponTarget. The target's
        /// velocity is the direction of its last move scaled by speed * 0.4, split into parts along
        /// and across the line of sight. The shot gets the same sideways velocity G and the
        /// remaining projectileSpeed along the line, so its total speed is projectileSpeed. Beams
        /// and targetless weapons leave interceptLocation unchanged, and stationary targets give
        /// their current position.
        /// </summary>
        public virtual void CalculateIntercept()
        {
            // Stand-off distance subtracted from the closing distance when estimating the flight
            // time.
            float rangeDist = 100f;
            if (isBeam == true)
            {
                return;
            }

            if (weaponTarget == null)
                return;

            // A target that has not moved, is not moving or is temporarily stopped needs no lead.
            if (weaponTarget.position == weaponTarget.lastMovementPosition || weaponTarget.moving == false || weaponTarget.tempStop == true)
            {
                interceptLocation = weaponTarget.position;
                return;
            }

            // For a group member, the group object's movement decides: a stationary group also
            // means no lead.
            if (weaponTarget.isInGroup == true)
            {
                int objectID = game.FindObjectWithIndex(weaponTarget.id);
                if (objectID != -1)
                {
                    if (game.ActiveObjects[objectID].position == game.ActiveObjects[objectID].lastMovementPosition || game.ActiveObjects[objectID].moving == false)
                    {
                        interceptLocation = weaponTarget.position;
                        return;
                    }
                }
            }

            Vector3 projDir = Vector3.Normalize(weaponTarget.position - worldPosition);
            projDir.Normalize();

            // If position equals lastPosition the velocity is zero, which leaves G at zero and
            // gives a straight shot.
            Vector3 targetVelocity = weaponTarget.position - weaponTarget.lastMovementPosition;
            if (weaponTarget.position == weaponTarget.lastPosition)
                targetVelocity = new Vector3(0f, 0f, 0f);
            else
                targetVelocity.Normalize();
            // The lead uses 40% of the target's speed value.
            targetVelocity *= (weaponTarget.speed * .4f);

            Vector3 targetDirection = Vector3.Normalize(weaponTarget.position - worldPosition);
            Vector3 targetVelocityParralel = Vector3.Dot(targetVelocity, targetDirection) * targetDirection;

            Vector3 targetVelocityPerpendicular = targetVelocity - targetVelocityParralel;

            Vector3 G = targetVelocityPerpendicular;

            float gLength = G.Length();

            // If the sideways speed exceeds the projectile speed, no matching shot exists, so the
            // current position is used.
            if (gLength > projectileSpeed)
            {
                interceptLocation = weaponTarget.position;
                return;
            }

            // Along-line speed chosen so the total speed equals projectileSpeed: with
            // projectileSpeed 80 and |G| 48, OAp = sqrt(6400 - 2304) = 64.
            float OAp = (float)Math.Sqrt((projectileSpeed * projectileSpeed) - (gLength * gLength));
            Vector3 k = targetDirection * OAp;

            projDir = k + G;
            projDir.Normalize();

            // Flight time is the closing distance, less the stand-off and the target's radius,
            // divided by the closing speed. Distance 1000, radius 50, |k| 64 and a parallel speed
            // of 14 give (1000 - 100 - 50) / 50 = 17. The intercept is then position plus (k + G)
            // * 17.
            float tim = (((weaponTarget.position - worldPosition).Length() - rangeDist - weaponTarget.modelRadius) / (k.Length() - targetVelocityParralel.Length()));
            Vector3 combinedVelocityVector = k + G;
            Vector3 newTargetPosition = position + (combinedVelocityVector * tim);
            interceptLocation = newTargetPosition;
        }

        /// <summary>
        /// Update calls this once per round, a second time under a doubleProjectiles buff, and at
        /// each engine shot; the base body creates nothing.
        /// </summary>
        public virtual void SpawnProjectile()
        {
            // This should be overwritten by the different weapons:

            
        }

        /// <summary>
        /// Fires the extra projectile granted by an owner buff, chosen by buff type. homingMissile
        /// launches one rocket, XCannon fires four bolts outward from the owner, and any other type
        /// fires one scattered bolt at targetLocation. Both a target and an owner are required;
        /// otherwise nothing is spawned.
        /// </summary>
        public void SpawnSpecialBuffProjectile(Buff inBuff)
        {
            if (weaponTarget == null || ownerObject == null)
            {
                return;
            }
             // The rocket deals a fixed 1000 damage, inherits the veterancy flags and is locked
             // onto weaponTarget's id, with targetLocation as its destination.
             if (inBuff.type == "homingMissile")
                {
                    Rocket tempParticle = new Rocket();
                    tempParticle.owner = owner;
                    tempParticle.damage = 1000;
                    tempParticle.veterancyLevel1 = veterancyLevel1;
                    tempParticle.veterancyLevel2 = veterancyLevel2;
                    tempParticle.veterancyLevel3 = veterancyLevel3;
                    tempParticle.Initialize(game, game.Content, goGraphics, this.worldPosition, projectileDirection, id);
                    tempParticle.currentSystem = this.currentSystem;
                    Vector3 accuracyOff = Vector3.Zero;

                    // A local Random, seeded from the game, drives the rocket's launch path; the
                    // field rand is untouched in this branch.
                    Random rand = new Random(game.RandomSeed());

                    tempParticle.size = tempParticle.size * 1;
                    tempParticle.displaySize = tempParticle.displaySize * 1;
                    Weapon outerThis = this;
                    tempParticle.targetObjects.Add(outerThis.weaponTarget.id);
                    tempParticle.destination = targetLocation + accuracyOff;
                    tempParticle.ownerObject = this;
                    tempParticle.speed = 25f;
                    // Lifespan is range / (speed * 1000): range 500 at speed 25 gives 0.02.
                    tempParticle.lifespan = (outerThis.range / (tempParticle.speed * 1000f)) * 1f;
                    tempParticle.SetMovementDirection();
                    MoveOrder mo = new MoveOrder();

                    Vector3 randomOffset = new Vector3();
                    // rand.Next(0, 1) always returns 0, so randomOffset is position + (0.5, 0.5,
                    // 0.5); it is then normalised and scaled to length 100.
                    randomOffset = position - new Vector3(rand.Next(0, 1) - 0.5f, rand.Next(0, 1) - 0.5f, rand.Next(0, 1) - 0.5f);
                    if (randomOffset.Length() == 0)
                        randomOffset.Y = 1;
                    randomOffset.Normalize();
                    randomOffset *= 100;
                    int rvar = 25 * 2;
                    // The formation waypoint lies 500 along that offset, jittered by -50..49 on
                    // each axis, and is then raised by 300, three times the offset's length.
                    Vector3 Off = new Vector3(rand.Next(-rvar, rvar), rand.Next(-rvar, rvar), rand.Next(-rvar, rvar));
                    mo.isFormationOrder = true;
                    mo.destination = position + (randomOffset * 5f) + Off;
                    mo.destination.Y += randomOffset.Length() * 3f;
                    tempParticle.moveOrders.Add(mo);            

                    game.ActiveProjectiles.Add(tempParticle);
                }
             else if(inBuff.type == "XCannon")
             {
                 // XCannon: four bolts leave the owner's position toward points one unit ahead of,
                 // behind, left of and right of its yaw. Veterancy level 3 swaps the bolt type and
                 // colour.
                 Projectile tempParticle = new LaserBolt1();
                 for (int i = 0; i < 4; i++)
                 {

                     if (this.veterancyLevel3 == true)
                     {
                         tempParticle = new LaserBolt1Blue();
                     }
                     else
                     {
                         tempParticle = new LaserBolt1();
                     }
                     tempParticle.owner = this.owner;
                     tempParticle.damage = this.damage;
                     // The field rand is reseeded from game.RandomSeed for each bolt.
                     rand = new Random(game.RandomSeed());
                     tempParticle.Initialize(game, goContent, goGraphics, ownerObject.position, projectileDirection, id);
                     // Damage is fixed at 500 after Initialize, replacing the weapon damage set
                     // before it.
                     tempParticle.damage = 20 * 25;
                     // Green hit colour, with each small channel jittered by -0.05..0.049 around
                     // 0.1 using the reseeded field rand.
                     tempParticle.hitColor = new Vector3(0.1f + ((this.rand.Next(0, 100) - 50) / 1000f), 255, 0.1f + ((this.rand.Next(0, 100) - 50) / 1000f));
                     if (this.veterancyLevel3 == true)
                     {
                         tempParticle.hitColor = new Vector3(64, 128, 255);
                     }
                     tempParticle.size = tempParticle.size * 10;
                     tempParticle.displaySize = tempParticle.displaySize * 15;
                     // modelRadius comes from the bounding sphere of the last mesh in the model,
                     // times 100 and the enlarged size.
                     foreach (ModelMesh mesh in tempParticle.getObjectModel().Meshes)
                     {
                         tempParticle.modelRadius = mesh.BoundingSphere.Radius * 100 * tempParticle.size;
                     }
                     tempParticle.displayShape = new Vector3(0.66f, 1, 1);
                     // The weapon's own system is set to its owner's, and the bolt shares it.
                     this.currentSystem = this.ownerObject.currentSystem;
                     tempParticle.currentSystem = this.ownerObject.currentSystem;
                     // accuracy is written on the weapon itself, so it stays 0.96 after this call.
                     accuracy = 0.96f;
                     Vector3 accuracyOff = Vector3.Zero;

                     rand = new Random(game.RandomSeed());
                     float distToTarg = Vector3.Distance(weaponTarget.position, position);
                     int r1 = rand.Next(0, 10);
                     float base1 = distToTarg * (1 - accuracy) * (r1) / 1;
                     float fin1 = distToTarg * (1 - accuracy) * (r1) / 1;

                     distToTarg = Vector3.Distance(weaponTarget.position, position);
                     r1 = rand.Next(0, 10);
                     base1 = distToTarg * (1 - accuracy) * 0.75f * (r1) / 1;
                     fin1 = distToTarg * (1 - accuracy) * 0.75f * (r1) / 1;

                     distToTarg = Vector3.Distance(weaponTarget.position, position);
                     r1 = rand.Next(0, 10);
                     base1 = distToTarg * (1 - accuracy) * (r1) / 1;
                     fin1 = distToTarg * (1 - accuracy) * (r1) / 1;

                     accuracyOff.Y = fin1;

                     if (isBeam == true)
                     {
                         targetLocation = weaponTarget.position;
                     }

                     Vector3 offset = new Vector3(1f, 0f, 0f);

                     // Each i picks a compass point from the owner's yaw. For yaw 0 the offsets
                     // are (1,0,0), (-1,0,0), (0,0,-1) and (0,0,1).
                     if (i == 0)
                     {
                         offset = new Vector3((float)Math.Cos(ownerObject.directionRadians.Y), 0, -(float)Math.Sin(ownerObject.directionRadians.Y));
                         tempParticle.destination = ownerObject.position + offset;
                     }
                     if (i == 1)
                     {
                         offset = new Vector3((float)Math.Cos(ownerObject.directionRadians.Y + MathHelper.Pi), 0, -(float)Math.Sin(ownerObject.directionRadians.Y + MathHelper.Pi));
                         tempParticle.destination = ownerObject.position + offset;
                     }
                     if (i == 2)
                     {
                         offset = new Vector3((float)Math.Cos(ownerObject.directionRadians.Y + MathHelper.PiOver2), 0, -(float)Math.Sin(ownerObject.directionRadians.Y + MathHelper.PiOver2));
                         tempParticle.destination = ownerObject.position + offset;
                     }
                     if (i == 3)
                     {
                         offset = new Vector3((float)Math.Cos(ownerObject.directionRadians.Y - MathHelper.PiOver2), 0, -(float)Math.Sin(ownerObject.directionRadians.Y - MathHelper.PiOver2));
                         tempParticle.destination = ownerObject.position + offset;
                     }

                     tempParticle.speed = 70;
                     // Fixed lifespan of 75000 / 70000, about 1.07.
                     tempParticle.lifespan = (75000 / (tempParticle.speed * 1000f));

                     tempParticle.SetMovementDirection();
                     game.ActiveProjectiles.Add(tempParticle);

                     


                 }

                 // One muzzle flash is added at the last bolt's position, only when this weapon is
                 // visible to the player and particle quality is above 0. Its colour is the hit
                 // colour raised by 100 per channel.
                 if(visibleToPlayer == true)
                 {
                     bool particlesOn = true;
                     if (game.gameSettings.particleQuality == 0)
                     {
                         particlesOn = false;
                     }
                     if (particlesOn == true)
                     {
                         SpriteEffectExplosion5 explosions = new SpriteEffectExplosion5();

                         game.ActiveSpriteEffects.Add(explosions);
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempParticle.damage;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempParticle.isUpgraded;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempParticle.position, new Vector3(0, 0, 0), 0);
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempParticle.currentSystem;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.15f;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempParticle.hitColor + new Vector3(100, 100, 100);
                     }
                 }
             }
             else
             {
                 // Default buff shot: one red bolt (purple at veterancy level 3) carrying the
                 // weapon's current damage.
                 Projectile tempParticle;

                 if (this.veterancyLevel3 == true)
                 {
                     tempParticle = new LaserBolt1Purple();
                 }
                 else
                 {
                     tempParticle = new LaserBolt1Red();
                 }
                 tempParticle.owner = this.owner;
                 tempParticle.damage = this.damage;
                 rand = new Random(game.RandomSeed());
                 tempParticle.Initialize(game, goContent, goGraphics, this.worldPosition, projectileDirection, id);
                 tempParticle.damage = this.damage;
                 tempParticle.hitColor = new Vector3(255, 0.1f + ((this.rand.Next(0, 100) - 50) / 1000f), 0.1f + ((this.rand.Next(0, 100) - 50) / 1000f));
                 if (this.veterancyLevel3 == true)
                 {
                     tempParticle.hitColor = new Vector3(128, 0, 255);
                 }
                 // The bolt is enlarged 13 times and drawn 19 times larger; modelRadius follows
                 // the last mesh, as above.
                 tempParticle.size = tempParticle.size * 13;
                 tempParticle.displaySize = tempParticle.displaySize * 19;
                 foreach (ModelMesh mesh in tempParticle.getObjectModel().Meshes)
                 {
                     tempParticle.modelRadius = mesh.BoundingSphere.Radius * 100 * tempParticle.size;
                 }
                 tempParticle.displayShape = new Vector3(0.66f, 1, 1);
                 this.currentSystem = this.ownerObject.currentSystem;
                 tempParticle.currentSystem = this.ownerObject.currentSystem;
                 accuracy = 0.96f;
                 Vector3 accuracyOff = Vector3.Zero;

                                  rand = new Random(game.RandomSeed());
                 // Scatter on each axis is distance * 0.04 * (n - 5) with n in 0..9, so each step
                 // is 4% of the distance. At 500 units, X and Z range from -100 to 80, and Y,
                 // scaled by 0.75, from -75 to 60.
                 accuracyOff.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                 accuracyOff.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
                 accuracyOff.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                 // Beams aim at the target's current position rather than the lead point.
                 if (isBeam == true)
                 {
                     targetLocation = weaponTarget.position;
                 }
                 tempParticle.destination = targetLocation + accuracyOff;
                 tempParticle.speed = 85f;
                 // Lifespan is range / 85000, so lifespan times speed * 1000 equals the weapon's
                 // range.
                 tempParticle.lifespan = (range / (tempParticle.speed * 1000f));

                 tempParticle.SetMovementDirection();

                 // Stamps the intended target on the bolt and applies this weapon's buffs before
                 // the bolt is added.
                 this.AddBuffsToProjectile(tempParticle);
                 

                 game.ActiveProjectiles.Add(tempParticle);

                 if (visibleToPlayer == true)
                 {
                     bool particlesOn2 = true;
                     if (game.gameSettings.particleQuality == 0)
                     {
                         particlesOn2 = false;
                     }
                     if (particlesOn2 == true)
                     {
                         SpriteEffectExplosion5 explosions = new SpriteEffectExplosion5();

                         game.ActiveSpriteEffects.Add(explosions);
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempParticle.damage;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempParticle.isUpgraded;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempParticle.position, new Vector3(0, 0, 0), 0);
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempParticle.currentSystem;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.15f;
                         game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempParticle.hitColor + new Vector3(100, 100, 100);
                     }
                 }
             }
        }

        /// <summary>
        /// Called from Update every frame, it dispatches by typeOfGroundTarget. For "wormholeIn",
        /// placedFirstTarget chooses the stage: false runs the first-point stage and true the
        /// charge-and-spawn stage.
        /// </summary>
        public void FireGroundTargetWeapon(AdjustedGameTime gameTime)
        {
            if (typeOfGroundTarget == "microwaveBurst")
            {
                FireMicrowaveBurst(gameTime);
            }

            if (typeOfGroundTarget == "artilleryLaser")
            {
                FireArtilleryLaser(gameTime);
            }

            if (placedFirstTarget == true && typeOfGroundTarget == "wormholeIn")
            {
                FireWormHoleIn(gameTime);
            }
            if (placedFirstTarget == false && typeOfGroundTarget == "wormholeIn")
            {
                FireWormHoleOut(gameTime);
            }
           
        }

        /// <summary>
        /// First wormhole stage. While the super weapon is firing, the first point follows
        /// groundTargetPosition into weaponTargetPos2. Releasing the right mouse button fixes that
        /// point, ends this firing, sets placedFirstTarget and switches the ground-target cursor to
        /// the second-point model at size 75. ownerObject must be set.
        /// </summary>
        public void FireWormHoleOut(AdjustedGameTime gameTime)
        {
            if (superWeaponFiring == true)
            {
                groundTarget = groundTargetPosition;
                this.weaponTargetPos2 = groundTarget;

                if (game.rightMouseDown == false)
                {
                    placedFirstTarget = true;
                    superWeaponFiring = false;
                    ownerObject.groundTargetActivated = true;
                    typeOfGroundTarget = "wormholeIn";
                    game.groundTargetCursor.objectModel = game.Content.Load<Model>(@"M\WTargetOutCircle");
                    game.groundTargetCursor.size = 75f;
                    game.groundTargetCursor.cursorType = "wormholeOut";
                }
            }
        }

        /// <summary>
        /// Second wormhole stage. The exit point follows groundTargetPosition into weaponTargetPos,
        /// and range becomes the distance to it. While firing, it charges and turns the turret
        /// toward the point. Once charged, the discharge creates a linked exit and entrance pair,
        /// and the end of the cycle resets the sequence.
        /// </summary>
        public void FireWormHoleIn(AdjustedGameTime gameTime)
        {
            groundTarget = groundTargetPosition;
            this.weaponTargetPos = groundTarget;
            range = Vector3.Distance(position, groundTarget);
            if (superWeaponFiring == true)
            {
                // currentChargeTime is 0 only on the first charging frame, so the charging effect
                // is created once per charge; it is set back to 0 when the sequence ends.
                if (currentChargeTime == 0)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        SpriteSoundEffectSuperLaserCharging explosions = new SpriteSoundEffectSuperLaserCharging();

                        game.ActiveSpriteEffects.Add(explosions);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = ownerObject.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 2.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    }

                    
                }
                // Charge time counts real elapsed seconds and is not scaled by the firing-rate
                // modifier.
                currentChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

                // The turn rate is 0.002 radians per millisecond, which is 2 radians per second.
                float turnRate = 0.002f;
                Vector3 directionToTarget = Vector3.Subtract(position, groundTarget);
                directionToTarget.Normalize();
                this.direction.Normalize();
                float dotPro = Vector3.Dot(direction, directionToTarget);
                float rotationStep = 0;

                float delta = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                // Same yaw formula as the child aiming, taken from the vector pointing from the
                // target to this weapon.
                float desiredRotY = (float)Math.Atan2(-directionToTarget.Z, directionToTarget.X);

                for (; desiredRotY >= MathHelper.TwoPi; desiredRotY -= MathHelper.TwoPi) ;
                for (; desiredRotY < 0; desiredRotY += MathHelper.TwoPi) ;

                // The turret yaw is wrapped into [0, 2pi) first, so the comparisons below see both
                // angles in the same range.
                for (; this.weapondDirectionRadians.Y >= MathHelper.TwoPi; weapondDirectionRadians.Y -= MathHelper.TwoPi) ;
                for (; this.weapondDirectionRadians.Y < 0; weapondDirectionRadians.Y += MathHelper.TwoPi) ;

                // The turret steps toward desiredRotY the shorter way round, or snaps to it when
                // within one step. From 0.2 toward 6.0 the gap is 5.8, which is at least pi, so it
                // turns downward, wraps to near 2pi and then closes the remaining gap.
                if (Math.Abs(MathHelper.Distance(desiredRotY, weapondDirectionRadians.Y)) > Math.Abs(delta * turnRate))
                {
                    if (this.weapondDirectionRadians.Y > desiredRotY && (this.weapondDirectionRadians.Y - desiredRotY >= MathHelper.Pi))
                    {
                        rotationStep = delta * turnRate;
                    }

                    else if (this.weapondDirectionRadians.Y > desiredRotY && (this.weapondDirectionRadians.Y - desiredRotY < MathHelper.Pi))
                    {
                        rotationStep = -delta * turnRate;
                    }
                    else if (this.weapondDirectionRadians.Y < desiredRotY && (desiredRotY - this.weapondDirectionRadians.Y >= MathHelper.Pi))
                    {
                        rotationStep = -delta * turnRate;
                    }
                    else if (this.weapondDirectionRadians.Y < desiredRotY && (desiredRotY - this.weapondDirectionRadians.Y < MathHelper.Pi))
                    {
                        rotationStep = delta * turnRate;
                    }
                    this.weapondDirectionRadians.Y += rotationStep;
                }
                else
                {
                    this.weapondDirectionRadians.Y = desiredRotY;
                }
            }
            else
            {
                // When not firing, children sink at 5000 units per second to a floor of -225 *
                // size. With size 1, a 16 ms frame lowers them by 80, and the clamp stops them at
                // -225.
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].relativePosition.Y > -225f*this.size)
                    {
                        Weapons[i].relativePosition.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 5000f;
                    }

                    if (Weapons[i].relativePosition.Y < -225f * this.size)
                    {
                        Weapons[i].relativePosition.Y = -225f * this.size;
                    }
                }
            }
            // Here the particle timer only cycles from 0 to just past 0.1 seconds.
            if (currentChargeTime >= chargeUpTime)
            {
                superWeaponParticleTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

                if (superWeaponParticleTime > 0.1f)
                {
                    superWeaponParticleTime = 0f;
                }
            }
            if (currentChargeTime >= chargeUpTime)
            {
                if (superWeaponFiring == true)
                {
                    this.superWeaponTimeRemaining += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                }

                // blockDamage is read before groundTargetTime advances, so the discharge fires on
                // exactly one frame per cycle: the one that carries the timer across 0.25 from
                // below. At 16 ms per frame, 0.24 becoming 0.256 triggers it.
                bool blockDamage = false;
                float sweaponTime = 0.25f;

                weaponTargetPos = groundTarget;

                if (this.groundTargetTime < sweaponTime)
                {
                    blockDamage = false;
                }
                else
                {
                    blockDamage = true;
                }

                this.groundTargetTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                // Children receive the aim point and cycle time. They are placed at the parent's
                // worldPosition plus their unrotated relativePosition.
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].worldPosition = this.worldPosition + Weapons[i].relativePosition;
                    Weapons[i].weaponTargetPos = weaponTargetPos;
                    Weapons[i].groundTargetTime = groundTargetTime;

                }
                // Creates the exit at the second point and the entrance at the first, and links
                // the entrance to the exit. Both are owned by "player" and registered in
                // ActiveObjects and the system grid with fresh indices.
                if (this.groundTargetTime > sweaponTime && blockDamage == false && this.superWeaponFiring == true)
                {
                    WormholeExit tempWormholeExit = new WormholeExit();
                    tempWormholeExit.owner = "player";
                    tempWormholeExit.Initialize(game, game.Content, game.GraphicsDevice, weaponTargetPos, new Vector3(0f, 1.57075f, 0f), game.FindNextNewIndex());
                    game.ActiveObjects.Add(tempWormholeExit);
                    tempWormholeExit.currentSystem = currentSystem;
                    currentSystem.objectGrid.AddID(tempWormholeExit);

                    WormholeEntrance tempWormholeEntrance = new WormholeEntrance();
                    tempWormholeEntrance.owner = "player";
                    tempWormholeEntrance.Initialize(game, game.Content, game.GraphicsDevice, weaponTargetPos2, new Vector3(0f, 1.57075f, 0f), game.FindNextNewIndex());
                    tempWormholeEntrance.wormholeExit = tempWormholeExit;
                    game.ActiveObjects.Add(tempWormholeEntrance);
                    tempWormholeEntrance.currentSystem = currentSystem;
                    currentSystem.objectGrid.AddID(tempWormholeEntrance);

                    countShots++;
                }

                // After 0.75 s the cycle ends. superWeaponFiring is cleared first, so the inner
                // test always passes and the whole sequence resets. typeOfGroundTarget becomes
                // "wormholeOut", a value FireGroundTargetWeapon does not dispatch on.
                if (this.groundTargetTime > 0.75f)
                {
                    groundTargetTime = 0;

                    if (this.superWeaponFiring == true)
                    {
                        this.superWeaponFiring = false;
                        if (this.superWeaponTimeRemaining >= (0.75) || this.superWeaponFiring == false)
                        {
                            this.superWeaponFiring = false;
                            this.superWeaponTimeRemaining = 0f;
                            countShots = 0;
                            placedFirstTarget = false;
                            typeOfGroundTarget = "wormholeOut";
                            ownerObject.groundTargetActivated = false;
                            this.superWeaponFiring = false;
                            this.currentChargeTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Super laser against units. While firing, it charges and, during the first two thirds of
        /// the charge, raises the children in order of distance to the ground target. Once charged,
        /// it picks a random non-celestial object of another owner inside groundTargetRadius and
        /// blasts it once per 0.75 s cycle. It re-picks after each cycle until no target remains or
        /// 7.5 s of discharge have passed.
        /// </summary>
        public void FireSuperLaser1(AdjustedGameTime gameTime)
        {
            if (superWeaponFiring == true)
            {
                if (currentChargeTime == 0)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        SpriteSoundEffectSuperLaserCharging explosions = new SpriteSoundEffectSuperLaserCharging();

                        game.ActiveSpriteEffects.Add(explosions);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = ownerObject.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 2.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    }
                    
                }
                currentChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                // Children are ordered nearest first by a selection sort on distance to
                // groundTargetPosition, then raised at 1100 * rank units per second. The nearest
                // stays put and the fourth rises at 3300 per second.
                if (currentChargeTime <= chargeUpTime * 0.666f)
                {
                    List<Weapon> tempWeapons = new List<Weapon>();
                    
                    List<Weapon> tempWeapons2 = new List<Weapon>();
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        tempWeapons2.Add(Weapons[i]);
                    }
                    while (tempWeapons2.Count > 0)
                    {
                        float dist = -1;
                        int lowestDistIndex = 0; ;
                        for (int i = 0; i < tempWeapons2.Count; i++)
                        {
                            if (dist == -1)
                            {
                                lowestDistIndex = i;
                                dist = Vector3.Distance(groundTargetPosition, tempWeapons2[i].worldPosition);
                            }
                            else if (Vector3.Distance(groundTargetPosition, tempWeapons2[i].worldPosition) < dist)
                            {
                                lowestDistIndex = i;
                                dist = Vector3.Distance(groundTargetPosition, tempWeapons2[i].worldPosition);
                            }
                        }
                        tempWeapons.Add(tempWeapons2[lowestDistIndex]);
                        tempWeapons2.RemoveAt(lowestDistIndex);
                    }

                    for (int i = 0; i < tempWeapons.Count; i++)
                    {
                            tempWeapons[i].relativePosition.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1100f * i;
                    }
                }

            }
            else
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].relativePosition.Y > -225f * this.size)
                    {
                        Weapons[i].relativePosition.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 5000f;
                    }

                    if (Weapons[i].relativePosition.Y < -225f * this.size)
                    {
                        Weapons[i].relativePosition.Y = -225 * this.size;
                    }
                }
            }
            if (currentChargeTime >= chargeUpTime)
            {
                // superWeaponTimeRemaining is 0 only on the first discharge frame, when the first
                // target is chosen. FindNearestLaserTarget also clears superWeaponFiring if
                // nothing is in reach.
                if (this.superWeaponFiring == true && superWeaponTimeRemaining == 0)
                {
                    groundTarget = FindNearestLaserTarget();
                }
                if (superWeaponFiring == true)
                {
                    // Discharge seconds accumulate only while firing.
                    this.superWeaponTimeRemaining += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                }

                bool blockDamage = false;
                float sweaponTime = 0.25f;

                weaponTargetPos = groundTarget;

                if (this.groundTargetTime < sweaponTime)
                {
                    blockDamage = false;
                }
                else
                {
                    blockDamage = true;
                }

                this.groundTargetTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].worldPosition = this.worldPosition + Weapons[i].relativePosition;
                    Weapons[i].weaponTargetPos = weaponTargetPos;
                    Weapons[i].groundTargetTime = groundTargetTime;

                }
                // Spawns one explosion object plus its effect at the target per cycle, using the
                // same single-frame trigger as the other modes.
                if (this.groundTargetTime > sweaponTime && blockDamage == false && this.superWeaponFiring == true)
                {
                    SuperLaserExplosionObject tempLaser = new SuperLaserExplosionObject();
                    tempLaser.Initialize(game, game.Content, game.GraphicsDevice, weaponTargetPos, new Vector3(0, 0, 0), 0);
                    tempLaser.currentSystem = this.currentSystem;
                    game.ActiveProjectiles.Add(tempLaser);

                    SuperLaserExplosionEffect e = new SuperLaserExplosionEffect();
                    e.explosionPosition = weaponTargetPos;
                    e.Initialize(game, game.Content, game.GraphicsDevice, this.ownerObject);

                    countShots++;
                }

                // After 0.75 s, firing is cleared and a new target is picked, which sets firing
                // again if one exists. The sequence resets only when none exists or 7.5 s of
                // discharge have accumulated; otherwise firing continues at the new point.
                if (this.groundTargetTime > 0.75f)
                {
                    groundTargetTime = 0;

                    if (this.superWeaponFiring == true)
                    {
                        this.superWeaponFiring = false;
                        this.groundTarget = FindNearestLaserTarget();
                        if (this.superWeaponTimeRemaining >= (7.5) || this.superWeaponFiring == false)
                        {
                            this.superWeaponFiring = false;
                            this.superWeaponTimeRemaining = 0f;
                            countShots = 0;
                            this.currentChargeTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Planet variant of the super laser. It aims at a random celestial body inside
        /// groundTargetRadius and uses the same charge, child raising and single-frame discharge as
        /// FireSuperLaser1. Its 0.75 s limit matches the cycle length.
        /// </summary>
        public void FireSuperLaser2(AdjustedGameTime gameTime)
        {
            if (superWeaponFiring == true)
            {
                if (currentChargeTime == 0)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        SpriteSoundEffectSuperLaserCharging explosions = new SpriteSoundEffectSuperLaserCharging();

                        game.ActiveSpriteEffects.Add(explosions);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = ownerObject.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 2.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    }
                    
                }
                currentChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                if (currentChargeTime <= chargeUpTime * 0.666f)
                {
                    List<Weapon> tempWeapons = new List<Weapon>();

                    List<Weapon> tempWeapons2 = new List<Weapon>();
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        tempWeapons2.Add(Weapons[i]);
                    }
                    while (tempWeapons2.Count > 0)
                    {
                        float dist = -1;
                        int lowestDistIndex = 0; ;
                        for (int i = 0; i < tempWeapons2.Count; i++)
                        {
                            if (dist == -1)
                            {
                                lowestDistIndex = i;
                                dist = Vector3.Distance(groundTargetPosition, tempWeapons2[i].worldPosition);
                            }
                            else if (Vector3.Distance(groundTargetPosition, tempWeapons2[i].worldPosition) < dist)
                            {
                                lowestDistIndex = i;
                                dist = Vector3.Distance(groundTargetPosition, tempWeapons2[i].worldPosition);
                            }
                        }
                        tempWeapons.Add(tempWeapons2[lowestDistIndex]);
                        tempWeapons2.RemoveAt(lowestDistIndex);
                    }

                    for (int i = 0; i < tempWeapons.Count; i++)
                    {
                        tempWeapons[i].relativePosition.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1100f * i;
                    }
                }

            }
            else
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].relativePosition.Y > -225f * this.size)
                    {
                        Weapons[i].relativePosition.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 5000f;
                    }

                    if (Weapons[i].relativePosition.Y < -225f * this.size)
                    {
                        Weapons[i].relativePosition.Y = -225 * this.size;
                    }
                }
            }
            if (currentChargeTime >= chargeUpTime)
            {
                if (this.superWeaponFiring == true && superWeaponTimeRemaining == 0)
                {
                    groundTarget = FindNearestLaserPlanetTarget();
                }
                if (superWeaponFiring == true)
                {
                    this.superWeaponTimeRemaining += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                }

                bool blockDamage = false;
                float sweaponTime = 0.25f;

                weaponTargetPos = groundTarget;

                if (this.groundTargetTime < sweaponTime)
                {
                    blockDamage = false;
                }
                else
                {
                    blockDamage = true;
                }

                this.groundTargetTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].worldPosition = this.worldPosition + Weapons[i].relativePosition;
                    Weapons[i].weaponTargetPos = weaponTargetPos;
                    Weapons[i].groundTargetTime = groundTargetTime;

                }
                if (this.groundTargetTime > sweaponTime && blockDamage == false && this.superWeaponFiring == true)
                {
                    // Starts the countdown of a random celestial body in the radius, then drops
                    // two explosion objects at the aim point.
                    ExplodeNearbyPlanet();

                    SuperLaserExplosionObject tempLaser = new SuperLaserExplosionObject();
                    tempLaser.Initialize(game, game.Content, game.GraphicsDevice, weaponTargetPos + new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0);
                    tempLaser.currentSystem = this.currentSystem;
                    game.ActiveProjectiles.Add(tempLaser);

                    tempLaser = new SuperLaserExplosionObject();
                    tempLaser.Initialize(game, game.Content, game.GraphicsDevice, weaponTargetPos, new Vector3(0, 0, 0), 0);
                    tempLaser.currentSystem = this.currentSystem;
                    game.ActiveProjectiles.Add(tempLaser);

                    countShots++;
                }

                if (this.groundTargetTime > 0.75f)
                {
                    groundTargetTime = 0;

                    if (this.superWeaponFiring == true)
                    {
                        this.superWeaponFiring = false;
                        this.groundTarget = FindNearestLaserPlanetTarget();
                        if (this.superWeaponTimeRemaining >= (0.75) || this.superWeaponFiring == false)
                        {
                            this.superWeaponFiring = false;
                            this.superWeaponTimeRemaining = 0f;
                            countShots = 0;
                            this.currentChargeTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Artillery laser. The super weapon firing flag follows isFiring every frame. Once
        /// charged, the aim point tracks weaponTarget and 1.5 s cycles run. The discharge step here
        /// only counts the shot, while the children receive the aim point and cycle time.
        /// </summary>
        public void FireArtilleryLaser(AdjustedGameTime gameTime)
        {
            // Because the flag is copied from isFiring on every call, any flag change made at the
            // end of a cycle lasts only until the next call.
            superWeaponFiring = isFiring;
            if (superWeaponFiring == true)
            {
                if (currentChargeTime == 0)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        SpriteSoundEffectSuperLaserCharging explosions = new SpriteSoundEffectSuperLaserCharging();

                        game.ActiveSpriteEffects.Add(explosions);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = ownerObject.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 2.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    }
                }
                currentChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            }

            if (currentChargeTime >= chargeUpTime)
            {
                if (this.superWeaponFiring == true && superWeaponTimeRemaining == 0)
                {
                    // On the first discharge frame the aim point is taken from weaponTargetPos.
                    groundTarget = this.weaponTargetPos;
                }
                if (superWeaponFiring == true)
                {
                    this.superWeaponTimeRemaining += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                }

                bool blockDamage = false;
                float sweaponTime = 0.25f;
                if (this.weaponTarget != null)
                {
                    // The aim point tracks the target's position each frame while a target exists.
                    this.weaponTargetPos = weaponTarget.position;
                }
                if (this.groundTargetTime < sweaponTime)
                {
                    blockDamage = false;
                }
                else
                {
                    blockDamage = true;
                }

                this.groundTargetTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].worldPosition = this.worldPosition + Weapons[i].relativePosition;
                    Weapons[i].weaponTargetPos = weaponTargetPos;
                    Weapons[i].groundTargetTime = groundTargetTime;

                }
                // The single-frame discharge only increments countShots here.
                if (this.groundTargetTime > sweaponTime && blockDamage == false && this.superWeaponFiring == true)
                {
                    countShots++;
                }

                // A 1.5 s cycle always exceeds the 0.75 s limit below, so each cycle end resets
                // the charge to 0 and a new charge follows.
                if (this.groundTargetTime > 1.5f)
                {
                    groundTargetTime = 0;

                    if (this.superWeaponFiring == true)
                    {
                        this.superWeaponFiring = false;
                        this.groundTarget = FindNearestLaserPlanetTarget();
                        if (this.superWeaponTimeRemaining >= (0.75) || this.superWeaponFiring == false)
                        {
                            this.superWeaponFiring = false;
                            this.superWeaponTimeRemaining = 0f;
                            countShots = 0;
                            this.currentChargeTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Microwave burst. It aims at groundTargetPosition, sets range to the distance to it, and
        /// while firing charges and turns the turret toward it. Once charged, it sets off one
        /// microwave explosion and effect in the cycle and then ends the sequence.
        /// </summary>
        public void FireMicrowaveBurst(AdjustedGameTime gameTime)
        {
            groundTarget = groundTargetPosition;
            this.weaponTargetPos = groundTarget;
            range = Vector3.Distance(position, groundTarget);
            if (superWeaponFiring == true)
            {
                if (currentChargeTime == 0)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        SpriteSoundEffectSuperLaserCharging explosions = new SpriteSoundEffectSuperLaserCharging();

                        game.ActiveSpriteEffects.Add(explosions);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = ownerObject.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 2.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    }

                }
                currentChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

                float turnRate = 0.002f;
                Vector3 directionToTarget = Vector3.Subtract(position, groundTarget);
                directionToTarget.Normalize();
                this.direction.Normalize();
                float dotPro = Vector3.Dot(direction, directionToTarget);
                float rotationStep = 0;

                float delta = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                float desiredRotY = (float)Math.Atan2(-directionToTarget.Z, directionToTarget.X);

                for (; desiredRotY >= MathHelper.TwoPi; desiredRotY -= MathHelper.TwoPi) ;
                for (; desiredRotY < 0; desiredRotY += MathHelper.TwoPi) ;

                for (; this.weapondDirectionRadians.Y >= MathHelper.TwoPi; weapondDirectionRadians.Y -= MathHelper.TwoPi) ;
                for (; this.weapondDirectionRadians.Y < 0; weapondDirectionRadians.Y += MathHelper.TwoPi) ;

                if (Math.Abs(MathHelper.Distance(desiredRotY, weapondDirectionRadians.Y)) > Math.Abs(delta * turnRate))
                {
                    if (this.weapondDirectionRadians.Y > desiredRotY && (this.weapondDirectionRadians.Y - desiredRotY >= MathHelper.Pi))
                    {
                        rotationStep = delta * turnRate;
                    }

                    else if (this.weapondDirectionRadians.Y > desiredRotY && (this.weapondDirectionRadians.Y - desiredRotY < MathHelper.Pi))
                    {
                        rotationStep = -delta * turnRate;
                    }
                    else if (this.weapondDirectionRadians.Y < desiredRotY && (desiredRotY - this.weapondDirectionRadians.Y >= MathHelper.Pi))
                    {
                        rotationStep = -delta * turnRate;
                    }
                    else if (this.weapondDirectionRadians.Y < desiredRotY && (desiredRotY - this.weapondDirectionRadians.Y < MathHelper.Pi))
                    {
                        rotationStep = delta * turnRate;
                    }
                    this.weapondDirectionRadians.Y += rotationStep;
                }
                else
                {
                    this.weapondDirectionRadians.Y = desiredRotY;
                }
            }
            else
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].relativePosition.Y > -225f * this.size)
                    {
                        Weapons[i].relativePosition.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 5000f;
                    }

                    if (Weapons[i].relativePosition.Y < -225f * this.size)
                    {
                        Weapons[i].relativePosition.Y = -225f * this.size;
                    }
                }
            }
            if (currentChargeTime >= chargeUpTime)
            {
                superWeaponParticleTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

                if (superWeaponParticleTime > 0.1f)
                {
                    superWeaponParticleTime = 0f;
                }
            }
            if (currentChargeTime >= chargeUpTime)
            {
                if (superWeaponFiring == true)
                {
                    this.superWeaponTimeRemaining += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                }

                bool blockDamage = false;
                float sweaponTime = 0.25f;

                weaponTargetPos = groundTarget;

                if (this.groundTargetTime < sweaponTime)
                {
                    blockDamage = false;
                }
                else
                {
                    blockDamage = true;
                }

                this.groundTargetTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].worldPosition = this.worldPosition + Weapons[i].relativePosition;
                    Weapons[i].weaponTargetPos = weaponTargetPos;
                    Weapons[i].groundTargetTime = groundTargetTime;

                }
                if (this.groundTargetTime > sweaponTime && blockDamage == false && this.superWeaponFiring == true)
                {
                    MicrowaveExplosionObject tempLaser = new MicrowaveExplosionObject();
                    tempLaser.Initialize(game, game.Content, game.GraphicsDevice, weaponTargetPos, new Vector3(0, 0, 0), 0);
                    tempLaser.currentSystem = this.currentSystem;
                    game.ActiveProjectiles.Add(tempLaser);

                    MicroWaveBurstExplosionEffect e = new MicroWaveBurstExplosionEffect();
                    e.explosionPosition = weaponTargetPos;
                    e.Initialize(game, game.Content, game.GraphicsDevice, this.ownerObject);

                    countShots++;
                }

                if (this.groundTargetTime > 0.75f)
                {
                    groundTargetTime = 0;

                    if (this.superWeaponFiring == true)
                    {
                        this.superWeaponFiring = false;
                        // No target search runs here, so the cycle end always resets the sequence.
                        if (this.superWeaponTimeRemaining >= (0.75) || this.superWeaponFiring == false)
                        {
                            this.superWeaponFiring = false;
                            this.superWeaponTimeRemaining = 0f;
                            countShots = 0;
                            this.currentChargeTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds celestial bodies within groundTargetRadius of groundTargetPosition and starts the
        /// countdown of one chosen at random by setting its tempCountdownTimer to 0. The grid query
        /// covers a cube of half-side radius, and the distance test trims its corners. With radius
        /// 1000, a body at offset (900, 900, 0) is inside the cube but 1273 away, so it is skipped.
        /// </summary>
        public void ExplodeNearbyPlanet()
        {
            Vector3 randomTarget = new Vector3(0, 0, 0);

            Vector3 min = new Vector3(-groundTargetRadius, -groundTargetRadius, -groundTargetRadius) + groundTargetPosition;
            Vector3 max = new Vector3(groundTargetRadius, groundTargetRadius, groundTargetRadius) + groundTargetPosition;
            BoundingBox boundries = new BoundingBox(min, max);

            // Candidates come from the system's object grid for the cube around
            // groundTargetPosition.
            List<GameObject> checkTargets = currentSystem.objectGrid.FindObjectsInRange(boundries);
            List<GameObject> checkTargets2 = new List<GameObject>();
            for (int i = 0; i < checkTargets.Count; i++)
            {
                if (checkTargets[i].isCelestialBody == true)
                {
                    if (Vector3.Distance(groundTargetPosition, checkTargets[i].position) < groundTargetRadius)
                    {
                        checkTargets2.Add(checkTargets[i]);
                    }
                }
            }

            // rand.Next(0, 0) returns 0 without throwing, and the Count test below skips the pick
            // when the list is empty.
            int r1 = rand.Next(0, checkTargets2.Count);

            if (checkTargets2.Count > 0)
            {
                randomTarget = checkTargets2[r1].position;
                CelestialBody tempPlanet = (CelestialBody)checkTargets2[r1];
                tempPlanet.tempCountdownTimer = 0f;
            }
        }

        /// <summary>
        /// Picks a random celestial body inside groundTargetRadius and returns its position, or the
        /// zero vector when there is none. It also sets superWeaponFiring to whether a body was
        /// found, which decides whether the super laser cycles continue.
        /// </summary>
        public Vector3 FindNearestLaserPlanetTarget()
        {
            Vector3 randomTarget = new Vector3(0, 0, 0);

            Vector3 min = new Vector3(-groundTargetRadius, -groundTargetRadius, -groundTargetRadius) + groundTargetPosition;
            Vector3 max = new Vector3(groundTargetRadius, groundTargetRadius, groundTargetRadius) + groundTargetPosition;
            BoundingBox boundries = new BoundingBox(min, max);

            List<GameObject> checkTargets = currentSystem.objectGrid.FindObjectsInRange(boundries);
            List<GameObject> checkTargets2 = new List<GameObject>();
            for (int i = 0; i < checkTargets.Count; i++)
            {
                if (checkTargets[i].isCelestialBody == true)
                {
                    if (Vector3.Distance(groundTargetPosition, checkTargets[i].position) < groundTargetRadius)
                    {
                        checkTargets2.Add(checkTargets[i]);
                    }
                }
            }

            int r1 = rand.Next(0, checkTargets2.Count);
            superWeaponFiring = false;
            if (checkTargets2.Count > 0)
            {
                randomTarget = checkTargets2[r1].position;
                superWeaponFiring = true;
            }
            return randomTarget;
        }

        /// <summary>
        /// Same as FindNearestLaserPlanetTarget, but for non-celestial objects whose owner string
        /// differs from this weapon's. The pick is random rather than the nearest.
        /// </summary>
        public Vector3 FindNearestLaserTarget()
        {
            Vector3 randomTarget = new Vector3(0, 0, 0);

            Vector3 min = new Vector3(-groundTargetRadius, -groundTargetRadius, -groundTargetRadius) + groundTargetPosition;
            Vector3 max = new Vector3(groundTargetRadius, groundTargetRadius, groundTargetRadius) + groundTargetPosition;
            BoundingBox boundries = new BoundingBox(min, max);

            List<GameObject> checkTargets = currentSystem.objectGrid.FindObjectsInRange(boundries);

            List<GameObject> checkTargets2 = new List<GameObject>();
            for (int i = 0; i < checkTargets.Count; i++)
            {
                if (checkTargets[i].isCelestialBody == false)
                {
                    if (Vector3.Distance(groundTargetPosition, checkTargets[i].position) < groundTargetRadius && checkTargets[i].owner != this.owner)
                    {
                        checkTargets2.Add(checkTargets[i]);
                    }
                }
            }

            int r1 = rand.Next(0, checkTargets2.Count);
            superWeaponFiring = false;
            if (checkTargets2.Count > 0)
            {
                randomTarget = checkTargets2[r1].position;
                superWeaponFiring = true;
            }
            return randomTarget;
        }

        /// <summary>
        /// Base version draws no beam.
        /// </summary>
        public virtual void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }

        /// <summary>
        /// Draws the optional glass model with alpha blending and a read-only depth test, so the
        /// glass is hidden behind nearer geometry but does not hide anything drawn after it.
        /// Lighting and the world transform match the model pass in Draw, and child glass is drawn
        /// only for display models.
        /// </summary>
        public virtual void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (glassModel != null)
            {
                BlendState origionalBlendState = new BlendState();
                DepthStencilState origionalDepthState = new DepthStencilState();
                Matrix[] transforms = new Matrix[glassModel.Bones.Count];

                glassModel.CopyAbsoluteBoneTransformsTo(transforms);

                origionalDepthState = new DepthStencilState();
                origionalDepthState = DepthStencilState.Default;

                // Depth is set to default and alpha blending is enabled, then depth writes are
                // switched off before the meshes are drawn.
                graphicsDevice.DepthStencilState = origionalDepthState;
                graphicsDevice.BlendState = BlendState.AlphaBlend;
               
                if (this.percentBuilt < 100)
                {
                    // While under construction, the transparency alpha follows build progress as
                    // percentBuilt / 100.
                    this.drawTransparentAlpha = this.percentBuilt / 100;
                }

                graphicsDevice.BlendState = BlendState.AlphaBlend;



                origionalDepthState = new DepthStencilState();
                origionalDepthState = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = origionalDepthState;
                foreach (ModelMesh mesh in glassModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = objectAlpla;
                            effect.LightingEnabled = true; //turn on the lighting subsystem.
                            effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = direction;
                            effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1); // specular color should be white to get the full effect of what's being asked for.
                            effect.SpecularPower = 128;    //a high number gives the light less of a grainy look, and a lower number gives it a more grainy-looking fade.
                            effect.AmbientLightColor = ambientColor;
                            effect.LightingEnabled = true; //turn on the lighting subsystem.
                            effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = direction;
                            // The light direction points from the sun to this object and, except
                            // for asteroids, is lengthened 1.5 times.
                            Vector3 suncore = position - currentSystem.Sun.position;
                            suncore.Normalize();
                            effect.DirectionalLight0.Direction = suncore;
                            if (this.typeOfObject != "asteroid")
                            {
                                effect.DirectionalLight0.Direction = effect.DirectionalLight0.Direction * 1.5f;
                            }
                            effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1); // specular color should be white to get the full effect of what's being asked for.
                            effect.SpecularPower = 128;    //a high number gives the light less of a grainy look, and a lower number gives it a more grainy-looking fade.
                            effect.AmbientLightColor = ambientColor;

                            // Ambient-only objects get near-black diffuse and specular light,
                            // leaving mostly ambientColor.
                            if (this.ambientOnly == true)
                            {
                                effect.DirectionalLight0.SpecularColor = new Vector3(0.01f, 0.01f, 0.01f);
                                effect.DirectionalLight0.DiffuseColor = new Vector3(0.01f, 0.01f, 0.01f);
                            }

                            // Display models ignore the star system and use a fixed white light
                            // from above, with scaled ambient.
                            if (this.isDisplayModel == true)
                            {
                                Vector3 light1 = new Vector3(1f, 1f, 1f);
                                Vector3 dir1 = new Vector3(0.5f, -1f, 0.5f);

                                effect.LightingEnabled = true;
                                effect.DirectionalLight0.DiffuseColor = light1;
                                effect.DirectionalLight0.Direction = dir1;
                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                effect.SpecularPower = 128;    //a high number gives the light less of a grainy look, and a lower number gives it a more grainy-looking fade.
                                effect.AmbientLightColor = ambientColor * ambientLightStrength;
                            }
                            
                            
                        
                        effect.TextureEnabled = true;

                        // Transform order: bone, mesh scale wSize, mesh spin wSpin, mesh offset
                        // wOffset, object scale size * buildingScale * warpScale, warp offset,
                        // then turret yaw plus owner yaw with owner pitch and roll, and finally
                        // translation to worldPosition. The mesh adjustments therefore act before
                        // the weapon turns.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.wSize) * Matrix.CreateFromYawPitchRoll(this.wSpin.Y, this.wSpin.X, this.wSpin.Z) * Matrix.CreateTranslation(this.wOffset) * Matrix.CreateScale(this.size*this.buildingScale * warpScale) * Matrix.CreateTranslation(this.warpOffset) * Matrix.CreateFromYawPitchRoll(this.weapondDirectionRadians.Y + this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z)
                            * Matrix.CreateTranslation(new Vector3(this.worldPosition.X, this.worldPosition.Y, this.worldPosition.Z));

                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }
            if (isDisplayModel == true)
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].DrawGlass(gameTime, graphicsDevice, View, Projection);
                }
            }
        }

        /// <summary>
        /// Draws the firing-cone wedges when the owner or its group is selected, then the weapon
        /// model, and child weapons for display models. Nothing is drawn while the owner is
        /// warping.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            bool selectedParent = false;
            if (ownerObject != null)
            {
                selectedParent = ownerObject.isSelected;
                // A grouped owner also counts as selected when its group object is selected.
                if (ownerObject.isInGroup == true && game.ActiveObjects[game.FindObjectWithIndex(ownerObject.id)].isSelected == true)
                {
                    selectedParent = true;
                }
                if (ownerObject.warpActive == true)
                {
                    return;
                }
            }

            if (this.firingConeVisible == true)
            {
                // The left wedge shows for cones under 180 degrees and the right wedge for cones
                // under 270. Both use additive blending with no depth test, at alpha 0.25 for
                // grouped owners and 1 otherwise. selectedParent is true only when ownerObject is
                // non-null, which the ownerObject reads inside rely on.
                if (selectedParent == true && firingCone < 180)
                {
                    BlendState tempBlend = new BlendState();
                    tempBlend.ColorSourceBlend = Blend.SourceAlpha;
                    tempBlend.ColorDestinationBlend = Blend.One;
                    tempBlend.AlphaSourceBlend = Blend.SourceAlpha;
                    tempBlend.AlphaDestinationBlend = Blend.One;
                    tempBlend.ColorBlendFunction = BlendFunction.Add;

                    graphicsDevice.BlendState = tempBlend;
                    DepthStencilState origionalDepthState = new DepthStencilState();
                    origionalDepthState = DepthStencilState.None;
                    graphicsDevice.DepthStencilState = origionalDepthState;

                    Matrix[] transforms = new Matrix[firingConeModelLeft.Bones.Count];
                    firingConeModelLeft.CopyAbsoluteBoneTransformsTo(transforms);
                    foreach (ModelMesh mesh in firingConeModelLeft.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.Alpha = 0.25f;
                            if (ownerObject.isInGroup == false)
                            {
                                effect.Alpha = 1f;
                            }
                            Vector3 inDir = weaponDirection;
                            // Wedge scale is (range, 1, |range * cos 15| / 2) / 200, with the
                            // cosine taken in radians: range 1000 gives about (5, 0.005, 1.90).
                            Vector3 range1 = new Vector3(range, 1, (float)Math.Abs(range * Math.Cos(15)) / 2);
                            range1 = range1 / 200;
                            // firingCone in degrees is turned into radians (0.017453292 is
                            // pi/180). The wedge is swung by that angle from the reversed owner
                            // heading, then oriented along weaponDirection at worldPosition.
                            float coneRad = firingCone / 1 * 0.017453292f;
                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(range1) * Matrix.CreateFromYawPitchRoll(directionRadians.Y + (float)Math.PI + coneRad, directionRadians.X, directionRadians.Z) * Matrix.CreateWorld(worldPosition, inDir, new Vector3(0f, 1f, 0f));
                            effect.View = View;
                            effect.Projection = Projection;
                        }
                        mesh.Draw();
                    }
                }
            }

            if (this.firingConeVisible == true)
            {
                if (selectedParent == true && firingCone < 270)
                {
                    BlendState tempBlend = new BlendState();
                    tempBlend.ColorSourceBlend = Blend.SourceAlpha;
                    tempBlend.ColorDestinationBlend = Blend.One;
                    tempBlend.AlphaSourceBlend = Blend.SourceAlpha;
                    tempBlend.AlphaDestinationBlend = Blend.One;
                    tempBlend.ColorBlendFunction = BlendFunction.Add;

                    graphicsDevice.BlendState = tempBlend;
                    DepthStencilState origionalDepthState = new DepthStencilState();
                    origionalDepthState = DepthStencilState.None;
                    graphicsDevice.DepthStencilState = origionalDepthState;

                    Matrix[] transforms = new Matrix[firingConeModelRight.Bones.Count];
                    firingConeModelRight.CopyAbsoluteBoneTransformsTo(transforms);
                    foreach (ModelMesh mesh in firingConeModelRight.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.Alpha = 0.25f;
                            if (ownerObject.isInGroup == false)
                            {
                                effect.Alpha = 1f;
                            }
                            Vector3 inDir = weaponDirection;
                            Vector3 range1 = new Vector3(range, 1, (float)Math.Abs(range * Math.Cos(15)) / 2);
                            range1 = range1 / 200;
                            float coneRad = firingCone / 1 * 0.017453292f;
                            // The right wedge mirrors the left one, swung by -coneRad.
                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(range1) * Matrix.CreateFromYawPitchRoll(directionRadians.Y + (float)Math.PI - coneRad, directionRadians.X, directionRadians.Z) * Matrix.CreateWorld(worldPosition, inDir, new Vector3(0f, 1f, 0f));
                            effect.View = View;
                            effect.Projection = Projection;
                        }
                        mesh.Draw();
                    }
                }
            }

            bool drawModel = true;
            if (ownerObject != null)
            {
                // Weapons on cruiser1 and uCruiser1 owners skip their own model.
                if (ownerObject.typeOfObject == "cruiser1" || ownerObject.typeOfObject == "uCruiser1")
                {
                    drawModel = false;
                }
            }
            if (hasModel == true)
            {
                if (drawModel == true)
                {
                    DepthStencilState origionalDepthState = new DepthStencilState();
                    origionalDepthState = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = origionalDepthState;
                    graphicsDevice.BlendState = BlendState.Opaque;

                    // Transparent weapons switch to additive blending with a read-only depth test.
                    if (drawTransparent == true)
                    {
                        BlendState tempBlend = new BlendState();
                        tempBlend.ColorSourceBlend = Blend.SourceAlpha;
                        tempBlend.ColorDestinationBlend = Blend.One;
                        tempBlend.AlphaSourceBlend = Blend.SourceAlpha;
                        tempBlend.AlphaDestinationBlend = Blend.One;
                        tempBlend.ColorBlendFunction = BlendFunction.Add;

                        graphicsDevice.BlendState = tempBlend;

                        origionalDepthState = new DepthStencilState();
                        origionalDepthState = DepthStencilState.DepthRead;
                        graphicsDevice.DepthStencilState = origionalDepthState;
                    }


                    Matrix[] transforms = new Matrix[objectModel.Bones.Count];

                    objectModel.CopyAbsoluteBoneTransformsTo(transforms);
                    foreach (ModelMesh mesh in objectModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            
                            effect.Alpha = objectAlpla;
                                effect.LightingEnabled = true; //turn on the lighting subsystem.
                                effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                                effect.DirectionalLight0.Direction = direction;
                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1); // specular color should be white to get the full effect of what's being asked for.
                                effect.SpecularPower = 128;    //a high number gives the light less of a grainy look, and a lower number gives it a more grainy-looking fade.
                                effect.AmbientLightColor = ambientColor;
                                effect.LightingEnabled = true; //turn on the lighting subsystem.
                                effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                                effect.DirectionalLight0.Direction = direction;
                                Vector3 suncore = position - currentSystem.Sun.position;
                                suncore.Normalize();
                                effect.DirectionalLight0.Direction = suncore;
                                if (this.typeOfObject != "asteroid")
                                {
                                    effect.DirectionalLight0.Direction = effect.DirectionalLight0.Direction * 1.5f;
                                }
                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1); // specular color should be white to get the full effect of what's being asked for.
                                effect.SpecularPower = 128;    //a high number gives the light less of a grainy look, and a lower number gives it a more grainy-looking fade.
                                effect.AmbientLightColor = ambientColor;

                                if (this.ambientOnly == true)
                                {
                                    effect.DirectionalLight0.SpecularColor = new Vector3(0.01f, 0.01f, 0.01f);
                                    effect.DirectionalLight0.DiffuseColor = new Vector3(0.01f, 0.01f, 0.01f);
                                }

                                if (this.isDisplayModel == true)
                                {
                                    Vector3 light1 = new Vector3(1f, 1f, 1f);
                                    Vector3 dir1 = new Vector3(0.5f, -1f, 0.5f);

                                    effect.LightingEnabled = true;
                                    effect.DirectionalLight0.DiffuseColor = light1;
                                    effect.DirectionalLight0.Direction = dir1;
                                    effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                    effect.SpecularPower = 128;    //a high number gives the light less of a grainy look, and a lower number gives it a more grainy-looking fade.
                                    effect.AmbientLightColor = ambientColor * ambientLightStrength;
                                }
                                
                              
                            effect.TextureEnabled = true;

                            // Same transform chain as in DrawGlass.
                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.wSize) * Matrix.CreateFromYawPitchRoll(this.wSpin.Y, this.wSpin.X, this.wSpin.Z) * Matrix.CreateTranslation(this.wOffset) * Matrix.CreateScale(this.size*this.buildingScale * warpScale) * Matrix.CreateTranslation(this.warpOffset) * Matrix.CreateFromYawPitchRoll(this.weapondDirectionRadians.Y + this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z)
                                * Matrix.CreateTranslation(new Vector3(this.worldPosition.X, this.worldPosition.Y, this.worldPosition.Z));

                            effect.View = View;
                            effect.Projection = Projection;
                        }
                        mesh.Draw();
                    }
                }
            }
            // Child weapons are drawn from here only for display models.
            if (isDisplayModel == true)
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].Draw(gameTime, graphicsDevice, View, Projection);
                }
            }
        }
    }
}
