/*
 * Runs a capital-ship module that carries a super weapon: one main launcher, one ring weapon and
 * twelve cluster missiles, plus six building nodes placed around it. Each Update, while a fire
 * order is pending, the module finds the CommandShip that holds it and gives that ship small
 * rotation orders until the ship's heading lines up with the ground target. Once it is aligned it
 * either arms the weapons or, when rotatingLaser is set, resets them. All laser geometry shares
 * one ray: it runs toward groundTargetPosition while a fire order is pending and otherwise follows
 * the heading in directionRadians.Y. LaserDistToEdge limits that ray for damage (CollideLaser) and
 * for the preview points (UpdateSuperMissile).
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Building module for the super weapon. It stores its laser preview as world points, and its
    /// firing state lives in the flags below plus the inherited countdown and fire-order fields.
    /// </summary>
    public class SModuleSuperMissile : ShipBuildingModule
    {
        public Model laserSegmentModel;
        /// <summary>
        /// Preview points along the laser path. UpdateSuperMissile clears and refills this list
        /// only while the module is selected, so it holds the last path computed during selection.
        /// </summary>
        public List<Vector3> laserSegments = new List<Vector3>();

        public SModuleSuperMissile()
            : base() { }

        /// <summary>
        /// Sets the module's stats and builds its weapon list, then calls base.Initialize, then
        /// places the building nodes. The nodes read position and buildingRadius as they stand
        /// after the base call.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            hasSuperWeaponTimer = true;
            // The countdown starts full at 300, so the weapon cannot fire until it reaches zero.
            // The Fire methods also reset it to superWeaponMaxTime.
            superWeaponCountdown = 300f;
            superWeaponMaxTime = 300f;
            valueCredits = 75000;
            valueMetal = 75000;
            powerGenerated = 0;
            powerNeeded = 0;

            currentPowerGenerated = 0;
            currentPowerNeeded = 0;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>(@"M\B\U\USuperMissile");
            glassModel = content.Load<Model>(@"M\B\U\USuperMissileGlass");
            maxHealth = 125000f;
            currentHealth = 125000f;
            speed = 1;
            size = 10.0f;
            modelRadius = 8000;
            selectionSize = .35f;
            healthBarSize = 1.5f;
            // The rally point sits 50000 units along -Z from the spawn point, and destination is
            // set to that same point.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "SSuperMissile";
            destination = rallyPoint;

            SuperMissileWeapon weapon1 = new SuperMissileWeapon();
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;
            // The offset is scaled by size, so (-1350, 0, 250) * 10 places the launcher at
            // (-13500, 0, 2500) relative to the module.
            weapon1.relativePosition = new Vector3(-1350, 0, 250) * size;
            weapon1.weaponDirection = new Vector3(0, 0, -1);
            // Each weapon copies owner as it stands at this point, which is before base.Initialize
            // runs.
            weapon1.owner = owner;
            weapon1.ownerObject = this;

            Weapons.Add(weapon1);

            // The ring weapon shares the launcher's offset and direction. Update and the Fire
            // methods pick weapons by typeOfObject, not by their place in the list.
            WeaponClusterRing weapon2 = new WeaponClusterRing();
            weapon2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon2.position = initPosition;
            weapon2.relativePosition = new Vector3(-1350, 0, 250) * size;
            weapon2.weaponDirection = new Vector3(0, 0, -1);
            weapon2.owner = owner;
            weapon2.ownerObject = this;

            Weapons.Add(weapon2);

            // Adds 12 cluster missiles, each at offset (0, 0, 2500) and tagged with
            // clusterMissileID 0 to 11. Update gives them superLaserFiring only while
            // firingWideLaser is set.
            for (int i = 0; i < 12; i++)
            {
                WeaponClusterMissile weapon3 = new WeaponClusterMissile();
                weapon3.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon3.position = initPosition;
                weapon3.relativePosition = new Vector3(0, 0, 250) * size;
                weapon3.weaponDirection = new Vector3(0, 0, -1);
                weapon3.owner = owner;
                weapon3.ownerObject = this;
                weapon3.clusterMissileID = i;

                Weapons.Add(weapon3);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // maxRange is set after base.Initialize, so 0 overrides any value the base call
            // leaves.
            maxRange = 0;
            int numberOfNodes = 6;
            float nodeRotation = 0;
            // Spaces six nodes evenly on a flat circle of radius buildingRadius around the module.
            // For example, i = 1 gives an angle of 2π/6 ≈ 1.047 rad, so the node sits at (0.5r, 0,
            // 0.866r) from position and gets a Y rotation of that same angle.
            for (int i = 0; i < numberOfNodes; i++)
            {
                BuildingNode node = new BuildingNode();
                nodeRotation = (float)((Math.PI * 2) / numberOfNodes) * i;

                Vector3 nodePosition = new Vector3(0, 0, 0);
                float radius = buildingRadius;
                Random random = new Random(game.RandomSeed());
                
                nodePosition.X = (float)(radius * Math.Cos(nodeRotation));
                nodePosition.Y = 0f;
                nodePosition.Z = (float)(radius * Math.Sin(nodeRotation));
                nodePosition += position;
                node.Initialize(game, content, graphicsDevice, nodePosition, new Vector3(0, nodeRotation, 0));
                node.nodeOwner = this;
                buildingNodes.Add(node);
            }

        }

        /// <summary>
        /// Aims the owning ship while a fire order is pending, then either arms or resets the
        /// weapons once aligned, and finally calls base.Update.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            MouseState currentMouseState = Mouse.GetState();

            // Node positions are refreshed only on frames where a mouse button is held.
            if (currentMouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }

            if (superWeaponToldToFire == true)
            {
                Vector3 groundAngle = groundTargetPosition - position;

                groundAngle.Normalize();

                // Finds the heading to the target in the XZ plane, using negated X, and wraps it
                // into [0, 2π) so that it can be compared with the ship angle wrapped the same way
                // below.
                float laserRotation = (float)Math.Atan2(groundAngle.Z, -groundAngle.X);

                while (laserRotation >= (Math.PI * 2))
                    laserRotation -= (float)(Math.PI * 2);
                while (laserRotation < 0)
                    laserRotation += (float)(Math.PI * 2);

                float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                float effectedTurningSpeed = 0;

                // laser doesn't turn as fast when moving
                // this fixes that somewhat
                CommandShip cShip = new CommandShip();

                // Looks for the CommandShip whose shipBuildingModules contains a module with this
                // id. If more than one matches, the last one found wins.
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].typeOfObject == "CommandShip")
                    {
                        CommandShip ship = (CommandShip)game.ActiveObjects[i];

                        for (int j = 0; j < ship.shipBuildingModules.Count; j++)
                        {
                            if (ship.shipBuildingModules[j].id == id)
                            {
                                cShip = (CommandShip)game.ActiveObjects[i];
                            }
                        }

                        effectedTurningSpeed = cShip.turningSpeed;
                    }
                }

                // The module's heading is moved back by a quarter turn and wrapped to [0, 2π), so
                // that it uses the same frame as laserRotation.
                float shipToTargetAngle = directionRadians.Y - (float)(Math.PI / 2);

                while (shipToTargetAngle >= (Math.PI * 2))
                    shipToTargetAngle -= (float)(Math.PI * 2);
                while (shipToTargetAngle < 0)
                    shipToTargetAngle += (float)(Math.PI * 2);

                float randomDirMaxAngle = 0.01f;

                if (cShip != null)
                {
                    // Sets the alignment tolerance, in degrees once the angles are converted
                    // below, to 1000 times the ship's turningSpeed. For example, a turningSpeed of
                    // 0.005 allows a 5° error before the ship is told to turn.
                    randomDirMaxAngle = 1000 * cShip.turningSpeed;
                }

                // Both angles are converted to degrees before GetRelativeAngle, which matches the
                // degree tolerance above.
                laserRotation *= (float)(180 / (Math.PI));
                shipToTargetAngle *= (float)(180 / (Math.PI));

                float relativeAngle = GetRelativeAngle(laserRotation, shipToTargetAngle);

                rotatedToLaserTarget = false;

                // Each order aims 0.01 rad off the ship's current heading, which gives a small
                // nudge every frame instead of one large turn.
                float turnDirection = .01f;

                if (relativeAngle > randomDirMaxAngle)
                {
                    rotatedToLaserTarget = false;

                    if (cShip != null)
                    {
                        // The order is a point 1000 units from the ship's position along its
                        // heading plus 0.01 rad, with X taken from sin and Z from cos.
                        // rotationOrderActive is set with it.
                        Vector3 rotationOrder = new Vector3((float)Math.Sin((float)(cShip.directionRadians.Y - (Math.PI / 2) + turnDirection)), 0f, (float)Math.Cos((float)(cShip.directionRadians.Y - (Math.PI / 2) + turnDirection)));
                        rotationOrder *= 1000;
                        rotationOrder += cShip.position;
                        cShip.rotationOrderActive = true;
                        cShip.rotationOrder = rotationOrder;
                    }
                }
                else if (relativeAngle < -randomDirMaxAngle)
                {
                    rotatedToLaserTarget = false;

                    if (cShip != null)
                    {
                        // This is the mirror case of the branch above: the relative angle is below
                        // minus the tolerance, so the order point sits at the heading minus 0.01
                        // rad.
                        Vector3 rotationOrder = new Vector3((float)Math.Sin((float)(cShip.directionRadians.Y - (Math.PI / 2) - turnDirection)), 0f, (float)Math.Cos((float)(cShip.directionRadians.Y - (Math.PI / 2) - turnDirection)));
                        rotationOrder *= 1000;
                        rotationOrder += cShip.position;
                        cShip.rotationOrderActive = true;
                        cShip.rotationOrder = rotationOrder;
                    }
                }
                else
                {
                    // Alignment is true only on frames where the relative angle falls inside
                    // ±tolerance. It is recomputed every frame, and it is false whenever no fire
                    // order is pending.
                    rotatedToLaserTarget = true;
                }

            }
            else
            {
                rotatedToLaserTarget = false;
            }

            if (rotatedToLaserTarget == true)
            {
                // When rotatingLaser is set, reaching alignment ends the sequence. The order and
                // firing flags are cleared, and every weapon's ring, charge and damage state is
                // reset instead of firing.
                if (rotatingLaser == true)
                {
                    superWeaponToldToFire = false;
                    superWeaponFiring = false;
                    rotatingLaser = false;

                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        Weapons[i].ringDirection = 1.0f;
                        Weapons[i].superLaserChargeTime = 0;
                        Weapons[i].ringSpeed = 0.0f;
                        Weapons[i].superLaserFiring = false;
                        Weapons[i].superWeaponFiring = false;
                        Weapons[i].superLaserDamageFired = false;
                    }
                }
                else if (superWeaponToldToFire == true && superWeaponCountdown <= 0 && lowPower == false)
                {
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                            // Cluster missiles take part only when firingWideLaser is set. Every
                            // other weapon is always armed.
                            if (firingWideLaser == true || Weapons[i].typeOfObject != "weaponClusterMissile")
                            {
                                Weapons[i].superLaserFiring = true;
                            }
                    }

                    // The order is consumed once the weapons are armed, so on the next frame
                    // rotatedToLaserTarget goes back to false.
                    superWeaponToldToFire = false;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Restarts the countdown at its maximum and spawns a projectile from each launcher typed
        /// "superMissileWeapon". The laserPos argument is not read.
        /// </summary>
        public void FireWideLaser(Vector3 laserPos)
        {
            superWeaponCountdown = superWeaponMaxTime;

            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "superMissileWeapon")
                {
                    Weapons[i].SpawnProjectile();
                }
            }


        }
        /// <summary>
        /// When set, Update also arms the cluster missiles.
        /// </summary>
        public bool firingWideLaser;

        /// <summary>
        /// Does the same as FireWideLaser: it restarts the countdown and spawns from each launcher.
        /// </summary>
        public void FirePlanetLaser(Vector3 laserPos)
        {
            superWeaponCountdown = superWeaponMaxTime;

            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "superMissileWeapon")
                {
                    Weapons[i].SpawnProjectile();
                }
            }
        }
        public bool firingPlanetLaser;

        /// <summary>
        /// Calls LaserDistToEdge and discards the result, so no damage or state change happens
        /// here.
        /// </summary>
        public void CollideWideLaser(Vector3 laserPos)
        {
            LaserDistToEdge(laserPos);
        }

        /// <summary>
        /// If the nearest celestial body on the laser ray is a moon, its tempCountdownTimer is set
        /// to 0. Any other body, or no hit, leaves state unchanged.
        /// </summary>
        public void CollidePlanetLaser(Vector3 laserPos)
        {
            LaserDistToEdge(laserPos);

            CelestialBody hitBody = LaserFirstPlanetCollision(laserPos);

            if (hitBody != null && hitBody.typeOfObject == "moon")
            {
                hitBody.tempCountdownTimer = 0;
            }
        }

        /// <summary>
        /// Damages every other live object whose padded sphere the laser ray crosses closer than
        /// the ray's exit distance. When LaserDistToEdge returns 0, no hit distance is below it, so
        /// nothing takes damage.
        /// </summary>
        public void CollideLaser(Vector3 laserPos, float laserRadius, float laserDamage)
        {

            float distanceToEdge = LaserDistToEdge(laserPos);

            // The other active objects are copied to a list before the loop. Objects that
            // ApplyDamage adds to or removes from ActiveObjects therefore do not shift this pass.
            List<GameObject> destroyList = new List<GameObject>();

            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                if (game.ActiveObjects[i].id != id)
                {
                    destroyList.Add(game.ActiveObjects[i]);
                }
            }


            for (int i = 0; i < destroyList.Count; i++)
            {
                if (destroyList[i].currentHealth > 0)
                {
                    Ray laser = new Ray();
                    laser.Position = new Vector3();
                    float rotation = 0;

                    // With no fire order pending, the ray follows the heading as (cos(-Y-π/2), 0,
                    // sin(-Y-π/2)), which is (-sin Y, 0, -cos Y). This is the same direction that
                    // LaserDistToEdge and UpdateSuperMissile get from their own formulas.
                    rotation = -directionRadians.Y - (float)(Math.PI / 2);

                    Vector3 tangentDirection = new Vector3(0, 0, 0);
                    tangentDirection.X = (float)(1 * Math.Cos(rotation));
                    tangentDirection.Y = 0;
                    tangentDirection.Z = (float)(1 * Math.Sin(rotation));

                    if (superWeaponToldToFire == true)
                    {
                        tangentDirection = groundTargetPosition - position;
                    }

                    tangentDirection.Normalize();

                    laser.Direction = tangentDirection;
                    laser.Position = laserPos;

                    Vector3 spawnFromPos = position;

                    // An object without a modelRadius gets one from its model on first contact.
                    // The loop overwrites the value for each mesh, so the last mesh's bounding
                    // radius × 100 × size is kept.
                    if (destroyList[i].modelRadius == 0)
                    {
                        for (int y = 0; y < destroyList[i].getObjectModel().Meshes.Count; y++)
                        {
                            destroyList[i].modelRadius = (destroyList[i].getObjectModel().Meshes[y].BoundingSphere.Radius) * 100 * destroyList[i].size;
                        }
                    }
                    BoundingSphere sphere = new BoundingSphere();
                    sphere.Center = destroyList[i].position;
                    // The padding grows with distance from the ray start. For example, with
                    // modelRadius 500 and laserRadius 1000, an object 50000 away gets radius 700,
                    // one at 110000 gets 900, and one at 200000 gets 1500.
                    if (Vector3.Distance(destroyList[i].position, laser.Position) < 100000)
                    {
                        sphere.Radius = destroyList[i].modelRadius + laserRadius * .2f;
                    }
                    else if (Vector3.Distance(destroyList[i].position, laser.Position) < 125000)
                    {
                        sphere.Radius = destroyList[i].modelRadius + laserRadius * .4f;
                    }
                    else
                    {
                        sphere.Radius = destroyList[i].modelRadius + laserRadius;
                    }

                    // Ray.Intersects returns null on a miss and otherwise the distance along the
                    // ray, which is 0 when the ray starts inside the sphere.
                    float? intersection = laser.Intersects(sphere);

                    if (intersection != null)
                    {
                        // A group is first tested as a whole. Only then is each member tested with
                        // its own sphere and damaged on its own, while the group object itself
                        // takes no damage.
                        if (destroyList[i].isGroup == true)
                        {
                            for (int j = 0; j < destroyList[i].selectionObjects.Count; j++)
                            {
                                if (destroyList[i].selectionObjects[j].modelRadius == 0)
                                {
                                    for (int y = 0; y < destroyList[i].selectionObjects[j].getObjectModel().Meshes.Count; y++)
                                    {
                                        destroyList[i].selectionObjects[j].modelRadius = (destroyList[i].selectionObjects[j].getObjectModel().Meshes[y].BoundingSphere.Radius) * 100 * destroyList[i].selectionObjects[j].size;
                                    }
                                }


                                sphere.Center = destroyList[i].selectionObjects[j].position;

                                if (Vector3.Distance(destroyList[i].selectionObjects[j].position, laser.Position) < 100000)
                                {
                                    sphere.Radius = destroyList[i].selectionObjects[j].modelRadius + laserRadius * .2f;
                                }
                                else if (Vector3.Distance(destroyList[i].selectionObjects[j].position, laser.Position) < 125000)
                                {
                                    sphere.Radius = destroyList[i].selectionObjects[j].modelRadius + laserRadius * .4f;
                                }
                                else
                                {
                                    sphere.Radius = destroyList[i].selectionObjects[j].modelRadius + laserRadius;
                                }

                                float? intersection2 = laser.Intersects(sphere);

                                if (intersection2 != null)
                                {
                                    if (intersection2 < distanceToEdge)
                                    {
                                        Vector3 spawnPos = spawnFromPos;
                                        // Damage is reported as coming from the module's position,
                                        // not from the launcher.
                                        destroyList[i].selectionObjects[j].ApplyDamage(laserDamage, spawnPos, position, this);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (intersection < distanceToEdge)
                            {
                                Vector3 spawnPos = spawnFromPos;
                                destroyList[i].ApplyDamage(laserDamage, spawnPos, position, this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the celestial body whose sphere, of radius planetRadius, is crossed nearest
        /// along the laser ray, or null if the ray crosses none. It uses the same direction rule as
        /// CollideLaser.
        /// </summary>
        public CelestialBody LaserFirstPlanetCollision(Vector3 laserPos)
        {
            CelestialBody body = null;

            float rotation = 0;
            rotation = -directionRadians.Y - (float)(Math.PI / 2);

            Vector3 tangentDirection = new Vector3(0, 0, 0);
            tangentDirection.X = (float)(1 * Math.Cos(rotation));
            tangentDirection.Y = 0;
            tangentDirection.Z = (float)(1 * Math.Sin(rotation));

            if (superWeaponToldToFire == true)
            {
                tangentDirection = groundTargetPosition - position;
            }

            tangentDirection.Normalize();

            Ray laser = new Ray();
            laser.Direction = tangentDirection;
            laser.Position = laserPos;

            float distance = -1;

            BoundingSphere sphere = new BoundingSphere();

            for (int i = 0; i < currentSystem.celestialBodies.Count; i++)
            {
                sphere.Center = currentSystem.celestialBodies[i].position;
                sphere.Radius = currentSystem.celestialBodies[i].planetRadius;

                float? intersection = laser.Intersects(sphere);

                if (intersection != null)
                {
                    // A distance of -1 means nothing has been found yet, so the first hit is
                    // always taken and later hits replace it only when they are closer.
                    if (laser.Intersects(sphere) < distance || distance == -1)
                    {
                        distance = (float)laser.Intersects(sphere);
                        body = currentSystem.celestialBodies[i];
                    }
                }
            }

            if (distance != -1)
            {
                return body;
            }

            return body;
        }


        /// <summary>
        /// Gives the length of the laser ray before it stops. Celestial bodies come first, and the
        /// nearest hit is returned. If no body is hit, the four map walls are tried. If nothing is
        /// hit at all, the result is 0.
        /// </summary>
        public float LaserDistToEdge(Vector3 laserPos)
        {
            float rotation = 0;
            rotation = -directionRadians.Y + (float)(Math.PI / 2);

            Vector3 tangentDirection = new Vector3(0, 0, 0);
            tangentDirection.X = (float)(1 * Math.Cos(rotation));
            tangentDirection.Y = 0;
            tangentDirection.Z = (float)(1 * Math.Sin(rotation));

            if (superWeaponToldToFire == true)
            {
                // The vector points from the target back to the module, and it is negated below,
                // so the ray still runs toward groundTargetPosition.
                tangentDirection = position - groundTargetPosition;
            }

            tangentDirection.Normalize();

            Ray laser = new Ray();
            laser.Direction = -tangentDirection;
            laser.Position = laserPos;

            float distance = -1;

            BoundingSphere sphere = new BoundingSphere();

            for (int i = 0; i < currentSystem.celestialBodies.Count; i++)
            {
                sphere.Center = currentSystem.celestialBodies[i].position;
                sphere.Radius = currentSystem.celestialBodies[i].planetRadius;

                float? intersection = laser.Intersects(sphere);

                if (intersection != null)
                {
                    if (laser.Intersects(sphere) < distance || distance == -1)
                    {
                        distance = (float)laser.Intersects(sphere);
                    }
                }
            }

            if (distance != -1)
            {
                return distance;
            }

            // Each wall is a zero-thickness box spanning ±100000 in Y at the map's edge. For
            // example, with mapW 200000 the first wall lies in the plane x = 100000.
            BoundingBox bBox = new BoundingBox();

            bBox.Min = new Vector3(currentSystem.objectGrid.mapW / 2, -100000, -currentSystem.objectGrid.mapL / 2);
            bBox.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000, currentSystem.objectGrid.mapL / 2);

            // The walls are tested in the order +X, −X, +Z, −Z, and the first one hit is returned,
            // not the nearest.
            float? intersection1 = laser.Intersects(bBox);

            if (intersection1 != null)
            {
                distance = (float)laser.Intersects(bBox);
                return distance;
            }

            bBox.Min = new Vector3(-currentSystem.objectGrid.mapW / 2, -100000, -currentSystem.objectGrid.mapL / 2);
            bBox.Max = new Vector3(-currentSystem.objectGrid.mapW / 2, 100000, currentSystem.objectGrid.mapL / 2);

            float? intersection2 = laser.Intersects(bBox);

            if (intersection2 != null)
            {
                distance = (float)laser.Intersects(bBox);
                return distance;
            }

            bBox.Min = new Vector3(-currentSystem.objectGrid.mapW / 2, -100000, currentSystem.objectGrid.mapL / 2);
            bBox.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000, currentSystem.objectGrid.mapL / 2);

            float? intersection3 = laser.Intersects(bBox);

            if (intersection3 != null)
            {
                distance = (float)laser.Intersects(bBox);
                return distance;
            }

            bBox.Min = new Vector3(-currentSystem.objectGrid.mapW / 2, -100000, -currentSystem.objectGrid.mapL / 2);
            bBox.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000, -currentSystem.objectGrid.mapL / 2);

            float? intersection4 = laser.Intersects(bBox);

            if (intersection4 != null)
            {
                distance = (float)laser.Intersects(bBox);
                return distance;
            }

            return 0;
        }

        /// <summary>
        /// While the module is selected, rebuilds laserSegments as points 30000 apart along the
        /// laser ray. The points start at the launcher and go slightly past the ray's stopping
        /// point.
        /// </summary>
        public void UpdateSuperMissile()
        {
            if (isSelected == true)
            {
                laserSegments.Clear();

                float segmentLength = 30000;
                Vector3 spawnFromPos = position;

                // The start point is the world position of the last launcher typed
                // "superMissileWeapon", or the module position if there is none.
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].typeOfObject == "superMissileWeapon")
                    {
                        spawnFromPos = Weapons[i].worldPosition;
                    }
                }

                // The count is the ray length divided by 30000, plus 2, truncated. For example, a
                // length of 95000 gives (int)5.17 = 5 points, at 0, 30000, 60000, 90000 and
                // 120000. The loop condition calls LaserDistToEdge again on each pass.
                for (int i = 0; i < (int)(LaserDistToEdge(spawnFromPos) / segmentLength + 2); i++)
                {
                    float rotation = 0;
                    rotation = -directionRadians.Y + (float)(Math.PI / 2);

                    Vector3 offset = new Vector3(0, 0, 0);
                    float radius = buildingRadius;
 
                    offset.X = (float)(i * segmentLength * Math.Cos(rotation));
                    offset.Y = 0;
                    offset.Z = (float)(i * segmentLength * Math.Sin(rotation));

                    if (superWeaponToldToFire == true)
                    {
                        Vector3 laserAngle = groundTargetPosition - position;

                        laserAngle.Normalize();

                        // Subtracting an offset built from -laserAngle moves the points toward the
                        // target. That matches the ray direction used by CollideLaser.
                        offset.X = (float)(i * segmentLength * -laserAngle.X);
                        offset.Y = 0;
                        offset.Z = (float)(i * segmentLength * -laserAngle.Z);
                    }

                    laserSegments.Add(spawnFromPos - offset);
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        /// <summary>
        /// When set, reaching alignment in Update resets the weapons instead of arming them.
        /// </summary>
        public bool rotatingLaser;
        public bool rotatedToLaserTarget;

    }
}
