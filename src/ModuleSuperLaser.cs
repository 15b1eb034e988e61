/*
 * A buildable super-weapon building: once its charge countdown has run out and it has been ordered
 * to fire, it turns toward a ground target and fires a laser beam. Initialize fills the Weapons
 * list with one beam emitter plus ring and particle effects spaced along the local X axis, then
 * places six connection nodes around the building. Update steers the command center or outpost
 * that lists this module until the heading is within tolerance, then flags every weapon as firing.
 * The collision methods cast a ray along that heading, end it at the nearest planet or map edge,
 * and damage living objects whose widened bounding spheres the ray crosses.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class ModuleSuperLaser : MainBuildingModule
    {
        /// <summary>
        /// Loaded in Initialize; no other method here reads it.
        /// </summary>
        public Model laserSegmentModel;
        /// <summary>
        /// World-space points along the beam, rebuilt by UpdateSuperLaser while the building is
        /// selected.
        /// </summary>
        public List<Vector3> laserSegments = new List<Vector3>();
        public bool firingWideLaser;
        public bool firingPlanetLaser;
        public bool rotatingLaser;
        /// <summary>
        /// Recomputed on every Update; true only when a fire order is active and the heading is
        /// within tolerance of the target, or when firing without a target.
        /// </summary>
        public bool rotatedToLaserTarget;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The countdown starts full, so a newly built laser cannot fire until it counts down
            // to zero; FireWideLaser and FirePlanetLaser reset it to superWeaponMaxTime.
            hasSuperWeaponTimer = true;

            superWeaponCountdown = 300;
            superWeaponMaxTime = 300;

            valueCredits = 75000;
            valueMetal = 75000;

            alwaysDraws = true;

            powerGenerated = 0;
            powerNeeded = 15;
            currentPowerGenerated = 0;
            currentPowerNeeded = 15;

            laserSegmentModel = content.Load<Model>(@"M\P\laserBeam2");

            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;

            objectModel = content.Load<Model>(@"M\B\E\ESuperLaser");

            maxHealth = 125000;
            currentHealth = 125000;

            speed = 1;
            size = 10;
            modelRadius = 8000;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;

            rallyPoint = initPosition + new Vector3(0, 0, 0);
            typeOfObject = "superLaser";
            destination = rallyPoint;
            // Shifts every emitter 500 units along local X before the result is scaled by size
            // (10); for example, the beam emitter ends up at (3000 + 500) * 10 = 35000.
            float laserOffset = 500;

            //Super Weapon Guns
            SuperLaserWeapon superLaserWeapon = new SuperLaserWeapon();
            // Each weapon is initialized before its position fields are overwritten, so the values
            // assigned below are the ones that stay.
            superLaserWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserWeapon.position = initPosition;
            superLaserWeapon.relativePosition = new Vector3(3000 + laserOffset, 0, 0) * size;
            superLaserWeapon.weaponDirection = new Vector3(1, 0, 0);
            // owner is read here, before base.Initialize runs, so every weapon gets whatever value
            // the field holds at this point.
            superLaserWeapon.owner = owner;
            superLaserWeapon.ownerObject = this;
            Weapons.Add(superLaserWeapon);

            //Super Weapon Effects
            SuperLaserRing superLaserRing = new SuperLaserRing();
            // Three rings along the beam axis at 5000, 35000 and -25000 after scaling, with charge
            // times 0.5, 1.0 and 0.
            superLaserRing.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRing.position = initPosition;
            superLaserRing.relativePosition = new Vector3(0 + laserOffset, 0, 0) * size;
            superLaserRing.weaponDirection = new Vector3(1, 0, 0);
            superLaserRing.owner = owner;
            superLaserRing.ownerObject = this;
            superLaserRing.chargeTime = 0.5f;
            Weapons.Add(superLaserRing);

            superLaserRing = new SuperLaserRing();
            superLaserRing.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRing.position = initPosition;
            superLaserRing.relativePosition = new Vector3(3000 + laserOffset, 0, 0) * size;
            superLaserRing.weaponDirection = new Vector3(1, 0, 0);
            superLaserRing.owner = owner;
            superLaserRing.ownerObject = this;
            superLaserRing.chargeTime = 1.0f;
            Weapons.Add(superLaserRing);

            superLaserRing = new SuperLaserRing();
            superLaserRing.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRing.position = initPosition;
            superLaserRing.relativePosition = new Vector3(-3000 + laserOffset, 0, 0) * size;
            superLaserRing.weaponDirection = new Vector3(1, 0, 0);
            superLaserRing.owner = owner;
            superLaserRing.ownerObject = this;
            superLaserRing.chargeTime = 0;
            Weapons.Add(superLaserRing);

            // The particle effects copy the ring layout: same three offsets and same charge times,
            // so each ring has a matching particle emitter.
            SuperLaserRingParticles superLaserRingParticles = new SuperLaserRingParticles();
            superLaserRingParticles.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticles.position = initPosition;
            superLaserRingParticles.relativePosition = new Vector3(0 + laserOffset, 0, 0) * size;
            superLaserRingParticles.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticles.owner = owner;
            superLaserRingParticles.ownerObject = this;
            superLaserRingParticles.chargeTime = 0.5f;
            Weapons.Add(superLaserRingParticles);

            SuperLaserRingParticles superLaserRingParticles1 = new SuperLaserRingParticles();
            superLaserRingParticles1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticles1.position = initPosition;
            superLaserRingParticles1.relativePosition = new Vector3(3000 + laserOffset, 0, 0) * size;
            superLaserRingParticles1.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticles1.owner = owner;
            superLaserRingParticles1.ownerObject = this;
            superLaserRingParticles1.chargeTime = 1.0f;
            Weapons.Add(superLaserRingParticles1);

            SuperLaserRingParticles superLaserRingParticles2 = new SuperLaserRingParticles();
            superLaserRingParticles2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticles2.position = initPosition;
            superLaserRingParticles2.relativePosition = new Vector3(-3000 + laserOffset, 0, 0) * size;
            superLaserRingParticles2.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticles2.owner = owner;
            superLaserRingParticles2.ownerObject = this;
            superLaserRingParticles2.chargeTime = 0;
            Weapons.Add(superLaserRingParticles2);

            // Six inner particle emitters with charge time 0, at scaled offsets 5000, 30000,
            // -20000, 20000, -10000 and 32500.
            SuperLaserRingParticlesInner superLaserRingParticlesInner = new SuperLaserRingParticlesInner();
            superLaserRingParticlesInner.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticlesInner.position = initPosition;
            superLaserRingParticlesInner.relativePosition = new Vector3(0 + laserOffset, 0, 0) * size;
            superLaserRingParticlesInner.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticlesInner.owner = owner;
            superLaserRingParticlesInner.ownerObject = this;
            superLaserRingParticlesInner.chargeTime = 0f;
            Weapons.Add(superLaserRingParticlesInner);

            SuperLaserRingParticlesInner superLaserRingParticlesInner1 = new SuperLaserRingParticlesInner();
            superLaserRingParticlesInner1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticlesInner1.position = initPosition;
            superLaserRingParticlesInner1.relativePosition = new Vector3(2500 + laserOffset, 0, 0) * size;
            superLaserRingParticlesInner1.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticlesInner1.owner = owner;
            superLaserRingParticlesInner1.ownerObject = this;
            superLaserRingParticlesInner1.chargeTime = 0;
            Weapons.Add(superLaserRingParticlesInner1);

            SuperLaserRingParticlesInner superLaserRingParticlesInner2 = new SuperLaserRingParticlesInner();
            superLaserRingParticlesInner2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticlesInner2.position = initPosition;
            superLaserRingParticlesInner2.relativePosition = new Vector3(-2500 + laserOffset, 0, 0) * size;
            superLaserRingParticlesInner2.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticlesInner2.owner = owner;
            superLaserRingParticlesInner2.ownerObject = this;
            superLaserRingParticlesInner2.chargeTime = 0;
            Weapons.Add(superLaserRingParticlesInner2);

            SuperLaserRingParticlesInner superLaserRingParticlesInner3 = new SuperLaserRingParticlesInner();
            superLaserRingParticlesInner3.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticlesInner3.position = initPosition;
            superLaserRingParticlesInner3.relativePosition = new Vector3(1500 + laserOffset, 0, 0) * size;
            superLaserRingParticlesInner3.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticlesInner3.owner = owner;
            superLaserRingParticlesInner3.ownerObject = this;
            superLaserRingParticlesInner3.chargeTime = 0;
            Weapons.Add(superLaserRingParticlesInner3);

            SuperLaserRingParticlesInner superLaserRingParticlesInner4 = new SuperLaserRingParticlesInner();
            superLaserRingParticlesInner4.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticlesInner4.position = initPosition;
            superLaserRingParticlesInner4.relativePosition = new Vector3(-1500 + laserOffset, 0, 0) * size;
            superLaserRingParticlesInner4.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticlesInner4.owner = owner;
            superLaserRingParticlesInner4.ownerObject = this;
            superLaserRingParticlesInner4.chargeTime = 0;
            Weapons.Add(superLaserRingParticlesInner4);

            SuperLaserRingParticlesInner superLaserRingParticlesInner5 = new SuperLaserRingParticlesInner();
            superLaserRingParticlesInner5.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            superLaserRingParticlesInner5.position = initPosition;
            superLaserRingParticlesInner5.relativePosition = new Vector3(2750 + laserOffset, 0, 0) * size;
            superLaserRingParticlesInner5.weaponDirection = new Vector3(1, 0, 0);
            superLaserRingParticlesInner5.owner = owner;
            superLaserRingParticlesInner5.ownerObject = this;
            superLaserRingParticlesInner5.chargeTime = 0;
            Weapons.Add(superLaserRingParticlesInner5);

            // The base call comes after Weapons is filled; the node loop below reads position and
            // buildingRadius as they stand once it has run.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            float angle = 0;

            int nodeAmount = 6;

            // Places the nodes evenly on a circle of radius buildingRadius in the XZ plane, each
            // rotated about Y to its own angle.
            for (int loop = 0; loop < nodeAmount; loop++)
            {
                BuildingNode node = new BuildingNode();
                // For example, loop 2 gives 2π/6*2 ≈ 2.094 rad (120°), so the node sits at (-0.5s,
                // 0, 0.866s) from the centre.
                angle = (float)(Math.PI * 2 / nodeAmount * loop);
                Vector3 pos = new Vector3(0, 0, 0);
                float s = buildingRadius;
                Random random = new Random(game.RandomSeed());
                pos.X = (float)(s * Math.Cos(angle));
                pos.Y = 0;
                pos.Z = (float)(s * Math.Sin(angle));
                pos += position;
                node.Initialize(game, content, graphicsDevice, pos, new Vector3(0, angle, 0));
                node.nodeOwner = this;
                buildingNodes.Add(node);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            MouseState mouseState = Mouse.GetState();

            // Node updates run only on frames where either mouse button is held down.
            if (mouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }

            // The building's current heading in radians; it is wrapped to [0, 2π) and converted to
            // degrees below before being compared with the target angle.
            float r = directionRadians.Y;

            if (superWeaponToldToFire)
            {
                // The vector points from the target back toward the building, and atan2 of (Z, -X)
                // turns it into the target angle.
                Vector3 newDir = Vector3.Subtract(position, groundTargetPosition);
                newDir.Normalize();

                float f = (float)Math.Atan2(newDir.Z, -newDir.X);
                // Wraps the target angle into [0, 2π) so it has the same range as r.
                while (f >= Math.PI * 2)
                {
                    f -= (float)Math.PI * 2;
                }
                while (f < 0)
                {
                    f += (float)Math.PI * 2;
                }

                float time = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                float turnSpeed = turningSpeed;

                //Find sub turning module
                MainBuildingModule turningModule = new MainBuildingModule();

                for (int loop = 0; loop < game.ActiveObjects.Count; loop++)
                {
                    if (game.ActiveObjects[loop].typeOfObject == "CommandCenter")
                    {
                        CommandCenter commandCenter = (CommandCenter)game.ActiveObjects[loop];
                        for (int connectLoop = 0; connectLoop < commandCenter.connectingModules.Count; connectLoop++)
                        {
                            if (commandCenter.connectingModules[connectLoop].supportingModuleID == id)
                            {
                                turningModule = (CommandCenter)game.ActiveObjects[loop];
                            }
                        }

                        // turnSpeed is reassigned for every command center found, whether or not
                        // it matched, and it is not read again in this method.
                        turnSpeed = turningModule.turningSpeed;
                    }

                    if (game.ActiveObjects[loop].typeOfObject == "CommandOutpost")
                    {
                        CommandOutpost commandOutpost = (CommandOutpost)game.ActiveObjects[loop];
                        for (int connectLoop = 0; connectLoop < commandOutpost.connectingModules.Count; connectLoop++)
                        {
                            if (commandOutpost.connectingModules[connectLoop].supportingModuleID == id)
                            {
                                turningModule = (CommandOutpost)game.ActiveObjects[loop];
                            }
                        }

                        turnSpeed = turningModule.turningSpeed;
                    }
                }

                while (r >= (Math.PI * 2))
                {
                    r -= (float)(Math.PI * 2);
                }

                while (r < 0)
                {
                    r += (float)(Math.PI * 2);
                }

                float turnAmount = 0.01f;

                if (turningModule != null)
                {
                    // The tolerance in degrees is 1000 times the turning module's turningSpeed;
                    // for example, a turningSpeed of 0.002 allows 2° of error before a turn order
                    // is issued.
                    turnAmount = (1000 * turningModule.turningSpeed);
                }

                f = f * (float)(180 / Math.PI);
                r = r * (float)(180 / Math.PI);

                // The sign of the relative angle chooses the turn direction; within ±turnAmount
                // the laser counts as aimed.
                float relAngle = GetRelativeAngle(f, r);

                rotatedToLaserTarget = false;
                float offsetRotAmount = 0.01f;
                // With a target, the building turns through its turning module; firing without a
                // target skips aiming and shoots straight along the current heading.
                if (!superWeaponFireWithoutTarget)
                {
                    if (relAngle > turnAmount)
                    {
                        rotatedToLaserTarget = false;

                        if (turningModule != null)
                        {
                            // The turn order is a point 1000 units from the turning module, at its
                            // heading minus π/2 plus 0.01 rad, so each frame nudges it slightly.
                            // For example, at a heading of π/2 the offset is about (10, 0, 1000).
                            Vector3 om = new Vector3((float)Math.Sin(turningModule.directionRadians.Y - (float)(Math.PI / 2) + (float)offsetRotAmount), 0, (float)Math.Cos(turningModule.directionRadians.Y - (float)(Math.PI / 2) + (float)offsetRotAmount));
                            om *= 1000;
                            om += turningModule.position;
                            turningModule.rotationOrderActive = true;
                            turningModule.rotationOrder = om;
                        }
                    }
                    else if (relAngle < -turnAmount)
                    {
                        rotatedToLaserTarget = false;

                        if (turningModule != null)
                        {
                            // Same as above, but it subtracts 0.01 rad so the module turns the
                            // other way.
                            Vector3 om = new Vector3((float)Math.Sin(turningModule.directionRadians.Y - (float)(Math.PI / 2) - (float)offsetRotAmount), 0, (float)Math.Cos(turningModule.directionRadians.Y - (float)(Math.PI / 2) - (float)offsetRotAmount));
                            om *= 1000;
                            om += turningModule.position;
                            turningModule.rotationOrderActive = true;
                            turningModule.rotationOrder = om;
                        }
                    }
                    else
                    {
                        rotatedToLaserTarget = true;
                    }
                }
                else
                {
                    rotatedToLaserTarget = true;

                    // This forward vector (cos Y, 0, -sin Y) is the same heading the collision
                    // rays use when no target is set.
                    Vector3 da = new Vector3((float)Math.Cos(directionRadians.Y), 0, -(float)Math.Sin(directionRadians.Y));
                    da.Normalize();

                    // Puts a ground target 1,000,000 units ahead; for example, a heading of 0
                    // gives a point 1,000,000 along +X. Later calls then aim along this direction.
                    groundTargetPosition = position + da * 1000000;
                }
            }
            else
            {
                // Without a fire order the laser never counts as aimed, so neither branch below
                // can run.
                rotatedToLaserTarget = false;
            }

            if (rotatedToLaserTarget)
            {
                // When rotatingLaser is set, an aimed laser cancels the fire order and clears the
                // charge, ring and firing state of every weapon instead of firing.
                if (rotatingLaser)
                {
                    superWeaponToldToFire = false;
                    superWeaponFiring = false;
                    rotatingLaser = false;
                    superWeaponFireWithoutTarget = false;

                    for (int loop = 0; loop < Weapons.Count; loop++)
                    {
                        Weapons[loop].ringDirection = 1;
                        Weapons[loop].superLaserChargeTime = 0;
                        Weapons[loop].ringSpeed = 0;
                        Weapons[loop].superLaserFiring = false;
                        Weapons[loop].superWeaponFiring = false;
                        Weapons[loop].superLaserDamageFired = false;
                    }
                }
                else if(superWeaponToldToFire && superWeaponCountdown <= 0 && lowPower == false)
                {
                    // Firing needs all of these: a fire order, a finished countdown and enough
                    // power; then every weapon, effects included, is flagged as firing.
                    for (int loop = 0; loop < Weapons.Count; loop++)
                    {
                        Weapons[loop].superLaserFiring = true;
                    }

                    // Clearing the order makes the next Update set rotatedToLaserTarget false, so
                    // this flagging happens once per order.
                    superWeaponToldToFire = false;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Resets the charge countdown, then asks each weapon whose typeOfObject is
        /// "superLaserWeapon" to spawn its projectile; the ring and particle effects are skipped.
        /// laserPos is not read.
        /// </summary>
        public void FireWideLaser(Vector3 laserPos)
        {
            superWeaponCountdown = superWeaponMaxTime;

            for (int loop = 0; loop < Weapons.Count; loop++)
            {
                if (Weapons[loop].typeOfObject == "superLaserWeapon")
                {
                    Weapons[loop].SpawnProjectile();
                }
            }
        }

        /// <summary>
        /// Same steps as FireWideLaser: full countdown reset plus one projectile from each beam
        /// emitter.
        /// </summary>
        public void FirePlanetLaser(Vector3 laserPos)
        {
            superWeaponCountdown = superWeaponMaxTime;
            for (int loop = 0; loop < Weapons.Count; loop++)
            {
                if (Weapons[loop].typeOfObject == "superLaserWeapon")
                {
                    Weapons[loop].SpawnProjectile();
                }
            }
        }

        public void CollideWideLaser(Vector3 laserPos)
        {
            float laserDist = LaserDistToEdge(laserPos);

            // Four passes with growing radius and falling damage. Any object hit by a narrower
            // pass is also inside the wider spheres, so an object near the beam axis takes 10000 +
            // 10000 + 5000 + 400 = 25400 damage per call.
            CollideLaser(laserPos, 10000, 10000);
            CollideLaser(laserPos, 40000, 10000);
            CollideLaser(laserPos, 50000, 5000);
            CollideLaser(laserPos, 60000, 400);
        }

        public void CollidePlanetLaser(Vector3 laserPos)
        {
            float laserDist = LaserDistToEdge(laserPos);

            // The core pass is much stronger; an object on the axis takes 500000 + 10000 + 10000 +
            // 400 = 520400 in total.
            CollideLaser(laserPos, 5000, 500000);
            CollideLaser(laserPos, 10000, 10000);
            CollideLaser(laserPos, 30000, 10000);
            CollideLaser(laserPos, 35000, 400);

            // Finds the nearest celestial body on the beam's path, or null if the ray meets none.
            CelestialBody celestialBody = LaserFirstPlanetCollision(laserPos);

            if (celestialBody != null && celestialBody.typeOfObject == "moon")
            {
                if (game.isSteamRunning && owner == "player")
                    game.UpdateAchievements("Achievement_Not_A_Moon");

                // Only bodies typed "moon" are affected; the achievement is sent only when Steam
                // is running and the laser belongs to the player.
                celestialBody.tempCountdownTimer = 0;
            }
        }

        /// <summary>
        /// Damages every other living object whose widened bounding sphere the beam ray meets
        /// before the nearest planet or map edge. It takes the laser's start point, a beam radius
        /// and the damage for each hit.
        /// </summary>
        public void CollideLaser(Vector3 laserPos, float laserRadius, float laserDamage)
        {
            // Hits count only when their distance along the ray is below this value.
            float laserDist = LaserDistToEdge(laserPos);

            List<GameObject> comparableObjects = new List<GameObject>();

            for (int loop = 0; loop < game.ActiveObjects.Count; loop++)
            {
                // Skips the laser building itself so it never damages itself.
                if (game.ActiveObjects[loop].id != id)
                {
                    comparableObjects.Add(game.ActiveObjects[loop]);
                }
            }

            for (int outerLoop = 0; outerLoop < comparableObjects.Count; outerLoop++)
            {
                if (comparableObjects[outerLoop].currentHealth > 0)
                {
                    Ray ray = new Ray();

                    // Default direction (cos Y, 0, -sin Y) matches the Update forward vector; an
                    // active fire order replaces it with the direction toward
                    // groundTargetPosition.
                    float heading = -directionRadians.Y;

                    Vector3 direction = new Vector3(0, 0, 0);
                    direction.X = (float)(1 * Math.Cos(heading));
                    direction.Y = 0;
                    direction.Z = (float)(1 * Math.Sin(heading));

                    if (superWeaponToldToFire)
                    {
                        direction = groundTargetPosition - position;
                    }

                    direction.Normalize();
                    ray.Direction = direction;
                    ray.Position = laserPos;

                    // A zero modelRadius is filled in once from the meshes; each pass overwrites
                    // it, so the last mesh's sphere radius * 100 * size is what stays.
                    if (comparableObjects[outerLoop].modelRadius == 0)
                    {
                        for (int Loop = 0; Loop < comparableObjects[outerLoop].getObjectModel().Meshes.Count; Loop++)
                        {
                            comparableObjects[outerLoop].modelRadius = comparableObjects[outerLoop].getObjectModel().Meshes[Loop].BoundingSphere.Radius * 100 * comparableObjects[outerLoop].size;
                        }
                    }

                    BoundingSphere ClosestObjectsBSphere = new BoundingSphere();
                    ClosestObjectsBSphere.Center = comparableObjects[outerLoop].position;
                    // The beam radius counts less for objects near the start point. For example,
                    // with modelRadius 500 and laserRadius 10000, the sphere radius is 2500 at
                    // 80000 away, 4500 at 110000 and 10500 beyond 125000.
                    if (Vector3.Distance(comparableObjects[outerLoop].position, ray.Position) < 100000)
                    {
                        ClosestObjectsBSphere.Radius = comparableObjects[outerLoop].modelRadius + laserRadius * 0.2f;
                    }
                    else if (Vector3.Distance(comparableObjects[outerLoop].position, ray.Position) < 125000)
                    {
                        ClosestObjectsBSphere.Radius = comparableObjects[outerLoop].modelRadius + laserRadius * 0.4f;
                    }
                    else
                    {
                        ClosestObjectsBSphere.Radius = comparableObjects[outerLoop].modelRadius + laserRadius;
                    }

                    Nullable<float> result2 = ray.Intersects(ClosestObjectsBSphere);

                    if (result2 != null)
                    {
                        // For a group, the group sphere is only a broad test: each member is then
                        // tested with its own widened sphere and damaged on its own, and the group
                        // object itself takes no damage.
                        if (comparableObjects[outerLoop].isGroup)
                        {
                            for (int innerLoop = 0; innerLoop < comparableObjects[outerLoop].selectionObjects.Count; innerLoop++)
                            {
                                if (comparableObjects[outerLoop].selectionObjects[innerLoop].modelRadius == 0)
                                {
                                    for (int Loop = 0; Loop < comparableObjects[outerLoop].selectionObjects[innerLoop].getObjectModel().Meshes.Count; Loop++)
                                    {
                                        comparableObjects[outerLoop].selectionObjects[innerLoop].modelRadius = comparableObjects[outerLoop].selectionObjects[innerLoop].getObjectModel().Meshes[Loop].BoundingSphere.Radius * 100 * comparableObjects[outerLoop].selectionObjects[innerLoop].size;
                                    }
                                }
                                ClosestObjectsBSphere.Center = comparableObjects[outerLoop].selectionObjects[innerLoop].position;
                                if (Vector3.Distance(comparableObjects[outerLoop].selectionObjects[innerLoop].position, ray.Position) < 100000)
                                {
                                    ClosestObjectsBSphere.Radius = comparableObjects[outerLoop].selectionObjects[innerLoop].modelRadius + laserRadius * 0.2f;
                                }
                                else if (Vector3.Distance(comparableObjects[outerLoop].selectionObjects[innerLoop].position, ray.Position) < 125000)
                                {
                                    ClosestObjectsBSphere.Radius = comparableObjects[outerLoop].selectionObjects[innerLoop].modelRadius + laserRadius * 0.4f;
                                }
                                else
                                {
                                    ClosestObjectsBSphere.Radius = comparableObjects[outerLoop].selectionObjects[innerLoop].modelRadius + laserRadius;
                                }
                                Nullable<float> result = ray.Intersects(ClosestObjectsBSphere);

                                if (result != null)
                                {
                                    // Damage is credited to this building, with its position
                                    // passed for both position arguments.
                                    if (result < laserDist && result != null)
                                    {
                                        comparableObjects[outerLoop].selectionObjects[innerLoop].ApplyDamage(laserDamage, position, position, this);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single object is damaged only if the ray enters its sphere before
                            // the beam's end distance.
                            if (result2 < laserDist && result2 != null)
                            {
                                comparableObjects[outerLoop].ApplyDamage(laserDamage, position, position, this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts the same ray as CollideLaser against every celestial body's planetRadius sphere
        /// and keeps the one with the smallest hit distance; -1 marks that nothing has been hit
        /// yet. It returns null when no body is hit.
        /// </summary>
        public CelestialBody LaserFirstPlanetCollision(Vector3 laserPos)
        {
            CelestialBody curBody = null;

            float distToEdge = 0;

            float heading = -directionRadians.Y;

            Vector3 direction = new Vector3(0, 0, 0);
            direction.X = (float)(1 * Math.Cos(heading));
            direction.Y = 0;
            direction.Z = (float)(1 * Math.Sin(heading));

            if (superWeaponToldToFire)
            {
                direction = groundTargetPosition - position;
            }

            direction.Normalize();

            Ray rayFront = new Ray();

            rayFront.Direction = direction;
            rayFront.Position = laserPos;

            distToEdge = -1;

            BoundingSphere planetBS = new BoundingSphere();

            for (int loop = 0; loop < currentSystem.celestialBodies.Count; loop++)
            {
                planetBS.Center = currentSystem.celestialBodies[loop].position;
                planetBS.Radius = currentSystem.celestialBodies[loop].planetRadius;
                if (rayFront.Intersects(planetBS) != null)
                {
                    // Keeps the closer hit, so overlapping bodies resolve to the one the beam
                    // reaches first.
                    if (rayFront.Intersects(planetBS) < distToEdge || distToEdge == -1)
                    {
                        distToEdge = (float)rayFront.Intersects(planetBS);
                        curBody = currentSystem.celestialBodies[loop];
                    }
                }
            }

            if (distToEdge != -1)
            {
                return curBody;
            }

            return curBody;
        }

        /// <summary>
        /// Returns how far the beam travels: the distance to the nearest planet sphere if any is
        /// hit. Otherwise it checks four flat boxes standing on the map edges, in the order +X, -X,
        /// +Z, -Z, and returns the first one the ray hits. If nothing is hit it returns 0, and
        /// because callers accept only hits strictly below this value, no object is damaged in that
        /// case.
        /// </summary>
        public float LaserDistToEdge(Vector3 laserPos)
        {
            float distToEdge = 0;

            float heading = -directionRadians.Y;

            Vector3 direction = new Vector3(0, 0, 0);
            direction.X = (float)(1 * Math.Cos(heading));
            direction.Y = 0;
            direction.Z = (float)(1 * Math.Sin(heading));

            if (superWeaponToldToFire)
            {
                direction = groundTargetPosition - position;
            }

            direction.Normalize();

            Ray rayFront = new Ray();

            rayFront.Direction = direction;
            rayFront.Position = laserPos;

            distToEdge = -1;

            BoundingSphere planetBS = new BoundingSphere();

            for (int loop = 0; loop < currentSystem.celestialBodies.Count; loop++)
            {
                planetBS.Center = currentSystem.celestialBodies[loop].position;
                planetBS.Radius = currentSystem.celestialBodies[loop].planetRadius;
                if (rayFront.Intersects(planetBS) != null)
                {
                    if (rayFront.Intersects(planetBS) < distToEdge || distToEdge == -1)
                    {
                        distToEdge = (float)rayFront.Intersects(planetBS);
                    }
                }
            }

            // Planets take priority, so the map edges are checked only when no body lies on the
            // path.
            if (distToEdge != -1)
            {
                return distToEdge;
            }

            BoundingBox mapBB = new BoundingBox();

            // Min.X equals Max.X, so this box is a wall at x = mapW/2 spanning ±100000 in Y and
            // the full map length in Z; for example, mapW 400000 puts it at x = 200000.
            mapBB.Min = new Vector3(currentSystem.objectGrid.mapW / 2, -100000, -(currentSystem.objectGrid.mapL / 2));
            mapBB.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000, currentSystem.objectGrid.mapL / 2);

            if (rayFront.Intersects(mapBB) != null)
            {
                distToEdge = (float)rayFront.Intersects(mapBB);
                return distToEdge;
            }

            mapBB.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000, -(currentSystem.objectGrid.mapL / 2));
            mapBB.Max = new Vector3(-(currentSystem.objectGrid.mapW / 2), 100000, currentSystem.objectGrid.mapL / 2);

            if (rayFront.Intersects(mapBB) != null)
            {
                distToEdge = (float)rayFront.Intersects(mapBB);
                return distToEdge;
            }

            mapBB.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000, currentSystem.objectGrid.mapL / 2);
            mapBB.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000, currentSystem.objectGrid.mapL / 2);

            if (rayFront.Intersects(mapBB) != null)
            {
                distToEdge = (float)rayFront.Intersects(mapBB);
                return distToEdge;
            }

            mapBB.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000, -(currentSystem.objectGrid.mapL / 2));
            mapBB.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000, -(currentSystem.objectGrid.mapL / 2));

            if (rayFront.Intersects(mapBB) != null)
            {
                distToEdge = (float)rayFront.Intersects(mapBB);
                return distToEdge;
            }

            return 0;
        }

        /// <summary>
        /// Only while the building is selected, rebuilds laserSegments as points spaced 30000
        /// apart, starting at the beam emitter and following the same heading or target direction
        /// the collision ray uses.
        /// </summary>
        public void UpdateSuperLaser()
        {
            if (isSelected)
            {
                laserSegments.Clear();
                float distSize = 30000;

                Vector3 startPos = position;

                // Uses the world position of the last "superLaserWeapon" entry; if there is none,
                // the building position is kept.
                for (int loop = 0; loop < Weapons.Count; loop++)
                {
                    if (Weapons[loop].typeOfObject == "superLaserWeapon")
                    {
                        startPos = Weapons[loop].worldPosition;
                    }
                }

                // The count is the beam length / 30000 + 2, truncated. For example, a length of
                // 100000 gives 5 points, at 0, 30000, … 120000, so the last point lies beyond the
                // end of the beam.
                for (int loop = 0; loop < (int)(LaserDistToEdge(startPos) / distSize + 2); loop++)
                {
                    float heading = 0;

                    heading = -directionRadians.Y;

                    Vector3 direction = new Vector3(0, 0, 0);
                    float radius = buildingRadius;
                    direction.X = (float)(loop * distSize * Math.Cos(heading));
                    direction.Y = 0;
                    direction.Z = (float)(loop * distSize * Math.Sin(heading));

                    // With a fire order, the points follow the X and Z of the normalized direction
                    // to the target; Y stays 0, so the points remain level with the start point.
                    if (superWeaponToldToFire)
                    {
                        Vector3 newDir = groundTargetPosition - position;
                        newDir.Normalize();

                        direction.X = (float)(loop * distSize * newDir.X);
                        direction.Y = 0;
                        direction.Z = (float)(loop * distSize * newDir.Z);
                    }

                    laserSegments.Add(startPos + direction);
                }
            }
        }

        /// <summary>
        /// The body is empty and does not call base.Draw, so nothing is drawn from this override.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
