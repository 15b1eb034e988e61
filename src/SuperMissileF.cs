/*
 * Drives a missile that speeds up in three bands and then, once, fires a beam straight ahead along
 * its direction. The beam fires when the missile either reaches top speed or has travelled
 * distanceToActivate from its launch point, whichever comes first; atMaxSpeed makes sure it fires
 * only once. CollidePlanetLaser applies the beam's damage in four passes of different width and
 * zeroes the timer of the first planet in line. SpawnMissileTrail then fills the beam's length
 * with particles, stationary wave pulses and bursts. Both the damage and the trail take the beam
 * length from LaserDistToEdge, which is the distance to the nearest celestial body ahead, or else
 * to the map border ahead. The missile's life ends once it has moved as far as the beam length
 * cached on its first Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class SuperMissileF : Projectile
    {
        /// <summary>
        /// Becomes true on the frame the beam fires and is never reset; both firing paths in Update
        /// check it, so damage and trail are produced once.
        /// </summary>
        private bool atMaxSpeed;

        /// <summary>
        /// Guards the one-time caching of startDistToEdge on the first Update.
        /// </summary>
        private bool hasSetStartDistToEdge;

        /// <summary>
        /// Acceleration in units per second, which itself compounds each frame below speed 400. At
        /// 60 fps (dt ≈ 0.0167 s) the first frame adds 0.0167 × 30 = 0.5 to speed and 0.0167 × 30 ×
        /// 1.5 = 0.75 to this value, giving 30.75.
        /// </summary>
        private float speedIncreaseSM = 30f;

        /// <summary>
        /// Beam length measured from the missile's position on its first Update; Update ends the
        /// missile once it is farther than this from startPosition.
        /// </summary>
        private float startDistToEdge;

        /// <summary>
        /// Launch point recorded in Initialize; distanceFromLaunch is measured from it and the beam
        /// origin is clamped along the line from it.
        /// </summary>
        private Vector3 missileStartPos = new Vector3(0f, 0f, 0f);

        /// <summary>
        /// Travel distance after which the beam fires even below top speed; it is also the farthest
        /// point from launch at which the beam can start.
        /// </summary>
        private float distanceToActivate = 444444f;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Sets size before the engine's relativePosition is computed from it.
            size = 10f;
            displaySize = 10f;
            hasEngineTrail = true;
            projectileType = "superMissileF";
            objectModel = content.Load<Model>("M\\Ships\\superMissileP");
            var engineSuperMissile = new EngineSuperMissile();
            engineSuperMissile.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineSuperMissile.position = initPosition;
            // Zero vector times size is still zero, so the engine sits at the missile's own
            // origin.
            engineSuperMissile.relativePosition = new Vector3(0f, 0f, 0f) * size;
            engineSuperMissile.weaponDirection = new Vector3(1, 0, 0);
            // Copies owner as it stands before base.Initialize runs; later changes to the
            // missile's owner do not reach the engine through this line.
            engineSuperMissile.owner = owner;
            Weapons.Add(engineSuperMissile);
            // The missile itself is flagged non-collidable; in this class its damage is dealt only
            // by the beam passes in CollideLaser.
            collidable = false;
            // Set before base.Initialize so the launch point equals the spawn position handed in.
            missileStartPos = initPosition;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Measured before base.Update at the end, so it uses the position reached by the
            // previous frame.
            var distanceFromLaunch = Vector3.Distance(position, missileStartPos);

            //accelerate normally from 0 to 200
            if (speed < 200f)
            {
                // Frame time is converted to seconds. Speed grows by the current rate before that
                // rate itself grows, so the rate compounds by 1.5× per second in this band.
                speed += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM;
                speedIncreaseSM += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                   1.5f;
            }
            //accelerate with boost from 200 to 400
            else if (speed < 400f)
            {
                // From 200 to 400 the rate compounds twice as fast (3× per second), so this band
                // is crossed much more quickly than the first.
                speed += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM;
                speedIncreaseSM += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                   3f;
                // The displayed shape stretches in X and thins in Y and Z in proportion to the
                // current rate, so the stretch speeds up as the rate grows.
                displayShape.X += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.0085f;
                displayShape.Y -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.002f;
                displayShape.Z -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.002f;
                // Clamped so the thinning stops at zero rather than inverting the model.
                if (displayShape.Y < 0f)
                {
                    displayShape.Y = 0f;
                }

                if (displayShape.Z < 0f)
                {
                    displayShape.Z = 0f;
                }
            }
            //max speed after 400
            else
            {
                // Past 400, speed snaps to 750 instead of climbing further, and speedIncreaseSM
                // stops growing, so the thinning below continues at a fixed rate per second.
                speed = 750f;
                displayShape.Y -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.0025f;
                displayShape.Z -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.0025f;
                if (displayShape.Y < 0f)
                {
                    displayShape.Y = 0f;
                }

                if (displayShape.Z < 0f)
                {
                    displayShape.Z = 0f;
                }

                //if distance traveled but not there yet, place the laser correctly
                if (!atMaxSpeed)
                {
                    if (distanceFromLaunch >= distanceToActivate)
                    {
                        var fixedPosition = position - missileStartPos;
                        // Normalize is safe here because this branch needs a distance of at least
                        // distanceToActivate, so the vector is not zero.
                        fixedPosition.Normalize();
                        fixedPosition *= distanceToActivate;
                        CollidePlanetLaser(missileStartPos + fixedPosition);
                    }
                    else
                    {
                        CollidePlanetLaser(position);
                    }

                    // The trail is laid from the missile's current position, not from the clamped
                    // beam origin.
                    SpawnMissileTrail();
                    atMaxSpeed = true;
                }
            }

            //if distance traveled, instantly be at max speed
            if (distanceFromLaunch >= distanceToActivate && !atMaxSpeed)
            {
                speed = 750f;
                displayShape.Y -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.0025f;
                displayShape.Z -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.0025f;
                if (displayShape.Y < 0f)
                {
                    displayShape.Y = 0f;
                }

                if (displayShape.Z < 0f)
                {
                    displayShape.Z = 0f;
                }

                var fixedPosition = position - missileStartPos;
                fixedPosition.Normalize();
                fixedPosition *= distanceToActivate;
                CollidePlanetLaser(missileStartPos + fixedPosition);
                SpawnMissileTrail();
                atMaxSpeed = true;
            }

            // Cached once. If LaserDistToEdge returns 0 because nothing lies ahead, any movement
            // away from startPosition satisfies the check below and ends the missile.
            if (!hasSetStartDistToEdge)
            {
                startDistToEdge = LaserDistToEdge(position);
                hasSetStartDistToEdge = true;
            }

            //end life when you have travelled the entire world distance
            if (Vector3.Distance(position, startPosition) > startDistToEdge)
            {
                // Sets currentLife to lifespan, which the comment above treats as ending the
                // missile's life.
                currentLife = lifespan;
                // Looks for the first planet ahead of the missile's current position; finding one
                // unlocks the achievement for a player-owned missile when game.isSteamRunning is
                // true, and zeroes that planet's tempCountdownTimer.
                var planet = LaserFirstPlanetCollision(position);
                if (planet != null)
                {
                    if (game.isSteamRunning)
                    {
                        if (owner == "player")
                        {
                            game.UpdateAchievements("Achievement_Not_A_Moon");
                        }
                    }

                    planet.tempCountdownTimer = 0.0f;
                }
            }

            // Re-points every weapon, including the engine added in Initialize, at this missile on
            // each frame.
            for (var i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].ownerObject = this;
            }

            // Called last, after this frame's speed and displayShape values have been set.
            base.Update(gameTime);
        }

        public void CollideWideLaser(Vector3 laserPos)
        {
            LaserDistToEdge(laserPos);
        }

        //default laser radius is 5000f for planet-breaching lasers
        public void CollidePlanetLaser(Vector3 laserPos)
        {
            LaserDistToEdge(laserPos);
            CollideLaser(laserPos, 5000f, 500000f);
            CollideLaser(laserPos, 10000f, 10000f);
            CollideLaser(laserPos, 30000f, 10000f);
            CollideLaser(laserPos, 35000f, 400f);
            // Searches for a planet from missileStartPos, not from laserPos, so a body lying
            // between the launch point and the beam origin can be the one chosen.
            var planet = LaserFirstPlanetCollision(missileStartPos);
            if (planet != null)
            {
                if (game.isSteamRunning)
                {
                    if (owner == "player")
                    {
                        game.UpdateAchievements("Achievement_Not_A_Moon");
                    }
                }

                planet.tempCountdownTimer = 0.0f;
            }
        }

        //default laser radius is 5000f for planet-breaching lasers, default 500000f damage
        public void CollideLaser(Vector3 laserPos, float laserRadius, float laserDamage)
        {
            var beamLength = LaserDistToEdge(laserPos);
            var list = new List<GameObject>();
            // Collects every active object except this missile, matched by id.
            for (var i = 0; i < game.ActiveObjects.Count; i++)
            {
                if (game.ActiveObjects[i].id != id)
                {
                    list.Add(game.ActiveObjects[i]);
                }
            }

            for (var j = 0; j < list.Count; j++)
            {
                // Objects at zero or negative health are skipped, so a pass never damages the dead
                // again.
                if (list[j].currentHealth <= 0f)
                {
                    continue;
                }

                var ray = default(Ray);
                var angle = -directionRadians.Y + MathHelper.PiOver2;
                var beamDirection = new Vector3(0f, 0f, 0f);
                beamDirection.X = (float) Math.Cos(angle);
                beamDirection.Y = 0f;
                beamDirection.Z = (float) Math.Sin(angle);
                // The ray follows the missile's normalized direction vector, starting at laserPos.
                beamDirection = direction;
                beamDirection.Normalize();
                ray.Direction = beamDirection;
                ray.Position = laserPos;
                // The radius is computed lazily and stored on the object, so later calls skip it.
                // When there are several meshes, the last mesh in the loop sets the value: its
                // bounding-sphere radius × 100 × size.
                if (list[j].modelRadius == 0f)
                {
                    for (var k = 0; k < list[j].getObjectModel().Meshes.Count; k++)
                    {
                        list[j].modelRadius =
                            list[j].getObjectModel().Meshes[k].BoundingSphere.Radius * 100f * list[j].size;
                    }
                }

                var boundingSphere = default(BoundingSphere);
                boundingSphere.Center = list[j].position;
                // The beam widens with distance from its origin. Within 100000 it adds 0.2 ×
                // laserRadius, within 125000 it adds 0.4×, and beyond that the full radius. For
                // the 5000 pass that means +1000, +2000 or +5000.
                if (Vector3.Distance(list[j].position, ray.Position) < 100000f)
                {
                    boundingSphere.Radius = list[j].modelRadius + laserRadius * 0.2f;
                }
                else if (Vector3.Distance(list[j].position, ray.Position) < 125000f)
                {
                    boundingSphere.Radius = list[j].modelRadius + laserRadius * 0.4f;
                }
                else
                {
                    boundingSphere.Radius = list[j].modelRadius + laserRadius;
                }

                // Ray.Intersects gives null when the sphere is missed or lies behind the origin,
                // and 0 when the origin is inside it. For a group this is only a coarse test; if
                // it misses, the group's members are never checked.
                var distance = ray.Intersects(boundingSphere);
                if (!distance.HasValue)
                {
                    continue;
                }

                // A group itself takes no damage. Each member in selectionObjects gets its own
                // lazily sized sphere, the same distance-based widening, and its own hit test
                // against beamLength.
                if (list[j].isGroup)
                {
                    for (var l = 0; l < list[j].selectionObjects.Count; l++)
                    {
                        if (list[j].selectionObjects[l].modelRadius == 0f)
                        {
                            for (var m = 0; m < list[j].selectionObjects[l].getObjectModel().Meshes.Count; m++)
                            {
                                list[j].selectionObjects[l].modelRadius =
                                    list[j].selectionObjects[l].getObjectModel().Meshes[m].BoundingSphere.Radius *
                                    100f *
                                    list[j].selectionObjects[l].size;
                            }
                        }

                        boundingSphere.Center = list[j].selectionObjects[l].position;
                        if (Vector3.Distance(list[j].selectionObjects[l].position, ray.Position) < 100000f)
                        {
                            boundingSphere.Radius = list[j].selectionObjects[l].modelRadius + laserRadius * 0.2f;
                        }
                        else if (Vector3.Distance(list[j].selectionObjects[l].position, ray.Position) < 125000f)
                        {
                            boundingSphere.Radius = list[j].selectionObjects[l].modelRadius + laserRadius * 0.4f;
                        }
                        else
                        {
                            boundingSphere.Radius = list[j].selectionObjects[l].modelRadius + laserRadius;
                        }

                        var distance2 = ray.Intersects(boundingSphere);
                        if (distance2.HasValue && distance2.Value < beamLength && distance2.HasValue)
                        {
                            // The missile's position, not laserPos, is passed as the damage
                            // position.
                            list[j].selectionObjects[l].ApplyDamage(laserDamage, position, position, this);
                        }
                    }
                }
                else if (distance.Value < beamLength && distance.HasValue)
                {
                    list[j].ApplyDamage(laserDamage, position, position, this);
                }
            }
        }

        /// <summary>
        /// Returns the celestial body whose planetRadius sphere the ray enters nearest to laserPos,
        /// or null when none is hit. Ties keep the body that comes first, because only a strictly
        /// smaller distance replaces the current hit.
        /// </summary>
        public CelestialBody LaserFirstPlanetCollision(Vector3 laserPos)
        {
            CelestialBody result = null;
            var angle = -directionRadians.Y + MathHelper.PiOver2;
            var beamDirection = new Vector3(0f, 0f, 0f);
            beamDirection.X = (float) Math.Cos(angle);
            beamDirection.Y = 0f;
            beamDirection.Z = (float) Math.Sin(angle);
            beamDirection = direction;
            beamDirection.Normalize();
            var ray = default(Ray);
            ray.Direction = beamDirection;
            ray.Position = laserPos;
            // -1 marks that nothing has been hit yet; any real hit distance is zero or more.
            var nearestHit = -1f;
            var bodySphere = default(BoundingSphere);
            for (var i = 0; i < currentSystem.celestialBodies.Count; i++)
            {
                bodySphere.Center = currentSystem.celestialBodies[i].position;
                bodySphere.Radius = currentSystem.celestialBodies[i].planetRadius;
                float? hit = ray.Intersects(bodySphere);
                if (!hit.HasValue)
                {
                    continue;
                }

                // A hit replaces the current one only if it is strictly nearer, or if it is the
                // first hit.
                if (!(hit.Value < nearestHit) && nearestHit != -1f)
                {
                    continue;
                }

                nearestHit = hit.Value;
                result = currentSystem.celestialBodies[i];
            }

            if (nearestHit != -1f)
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Returns the distance along the beam to the nearest celestial body. Failing that, it
        /// returns the distance to the first border plane the ray meets, and it returns 0 when
        /// neither is hit. For example, with a map 1,000,000 wide, no bodies, and a ray from the
        /// origin along +X, the first box tested is hit at 500000.
        /// </summary>
        public float LaserDistToEdge(Vector3 laserPos)
        {
            var angle = -directionRadians.Y + MathHelper.PiOver2;
            var beamDirection = new Vector3(0f, 0f, 0f);
            beamDirection.X = (float) Math.Cos(angle);
            beamDirection.Y = 0f;
            beamDirection.Z = (float) Math.Sin(angle);
            beamDirection = direction;
            beamDirection.Normalize();
            var ray = default(Ray);
            ray.Direction = beamDirection;
            ray.Position = laserPos;
            // Same nearest-hit search as LaserFirstPlanetCollision, but it keeps the distance
            // instead of the body.
            var hitDistance = -1f;
            var bodySphere = default(BoundingSphere);
            for (var i = 0; i < currentSystem.celestialBodies.Count; i++)
            {
                bodySphere.Center = currentSystem.celestialBodies[i].position;
                bodySphere.Radius = currentSystem.celestialBodies[i].planetRadius;
                float? hit = ray.Intersects(bodySphere);
                if (!hit.HasValue)
                {
                    continue;
                }

                if (!(hit.Value < hitDistance) && hitDistance != -1f)
                {
                    continue;
                }

                hitDistance = hit.Value;
            }

            if (hitDistance != -1f)
            {
                return hitDistance;
            }

            // Each border is a flat box with zero thickness, spanning ±100000 in Y. The four are
            // tested in the order +X edge, −X edge, +Z edge, −Z edge, and the first hit is
            // returned, not the nearest.
            var border = default(BoundingBox);
            border.Min = new Vector3(currentSystem.objectGrid.mapW / 2, -100000f,
                -(currentSystem.objectGrid.mapL / 2));
            border.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000f, currentSystem.objectGrid.mapL / 2);
            float? borderHit = ray.Intersects(border);
            if (borderHit.HasValue)
            {
                hitDistance = borderHit.Value;
                return hitDistance;
            }

            border.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000f, -(currentSystem.objectGrid.mapL / 2));
            border.Max = new Vector3(-(currentSystem.objectGrid.mapW / 2), 100000f, currentSystem.objectGrid.mapL / 2);
            borderHit = ray.Intersects(border);
            if (borderHit.HasValue)
            {
                hitDistance = borderHit.Value;
                return hitDistance;
            }

            border.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000f, currentSystem.objectGrid.mapL / 2);
            border.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000f, currentSystem.objectGrid.mapL / 2);
            borderHit = ray.Intersects(border);
            if (borderHit.HasValue)
            {
                hitDistance = borderHit.Value;
                return hitDistance;
            }

            border.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000f, -(currentSystem.objectGrid.mapL / 2));
            border.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000f, -(currentSystem.objectGrid.mapL / 2));
            borderHit = ray.Intersects(border);
            if (borderHit.HasValue)
            {
                hitDistance = borderHit.Value;
                return hitDistance;
            }

            // Reached when no body and no border lies ahead, for example when the ray stays
            // outside the ±100000 Y band.
            return 0f;
        }

        public void SpawnMissileTrail()
        {
            // Seeded from game.RandomSeed(), so the rotations and drifts below come from that
            // seed.
            var random = new Random(game.RandomSeed());
            // Measured from the current position, so the trail may differ in length from the
            // clamped beam that was used for damage.
            var beamLength = LaserDistToEdge(position);
            var spacing = 40000f;
            // Truncated to a whole number of steps but kept as a float; 500000 / 40000 gives 12.
            float quantity = (int) (beamLength / spacing);
            var particlesPerStep = 1f;
            var alphaDivisor = 1f;
            // Quality levels 0 to 3 give 1 to 4 particles per step. The alpha divisor is 1.1 for
            // one particle and roughly the square root of the count for the others, so denser
            // trails are fainter per particle. Any other quality value keeps 1 and 1.
            if (game.gameSettings.particleQuality == 0)
            {
                particlesPerStep = 1f;
                alphaDivisor = 1.1f;
            }

            if (game.gameSettings.particleQuality == 1)
            {
                particlesPerStep = 2f;
                alphaDivisor = 1.41f;
            }

            if (game.gameSettings.particleQuality == 2)
            {
                particlesPerStep = 3f;
                alphaDivisor = 1.73f;
            }

            if (game.gameSettings.particleQuality == 3)
            {
                particlesPerStep = 4f;
                alphaDivisor = 2f;
            }

            var travelDirection = position - lastPosition;
            travelDirection.Normalize();
            // With 12 steps at quality 2, this spawns 36 particles about 13333 apart, covering
            // steps 0 to 11.67.
            for (var i = 0; i < quantity * particlesPerStep; i++)
            {
                var offset = new Vector3(0f, 0f, 0f);
                var step = i / particlesPerStep;
                var beamDirection = direction;
                beamDirection.Normalize();
                // Offsets lie only in X and Z, so the trail is laid in the horizontal plane even
                // if direction has a Y part.
                offset.X = step * spacing * beamDirection.X;
                offset.Y = 0f;
                offset.Z = step * spacing * beamDirection.Z;
                // Rotations are whole degrees from 0 to 359.
                var rotation = new Vector3(random.Next(0, 360), random.Next(0, 360), random.Next(0, 360));
                // The drift is a random unit vector with its vertical part quartered, plus three
                // times the travel direction, divided by 4. That biases the particles to drift
                // mostly along the missile's motion.
                var drift = new Vector3(1f, 0f, 0f);
                drift.X = random.Next(-360, 360);
                drift.Y = random.Next(-360, 360);
                drift.Z = random.Next(-360, 360);
                drift.Y *= 0.25f;
                drift.Normalize();
                drift += travelDirection;
                drift += travelDirection;
                drift += travelDirection;
                drift /= 4f;
                var driftSpeed = random.Next(100, 200) * 0.5f;
                var explosion = new SpriteEffectExplosion2();
                game.ActiveSpriteEffects.Add(explosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position + offset, rotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                // Farther particles explode later: step 11 waits 0.1 + 0.055 = 0.155.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f + step * 0.005f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 12f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = driftSpeed;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = drift;
                // At quality 2 this gives 1 / 1.73 ≈ 0.58.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 1f / alphaDivisor;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
            }

            //wide wave
            spacing = 40000f;
            quantity = (int) (beamLength / spacing);
            // Starts at 1, so no pulse sits on the missile itself and quantity − 1 pulses are
            // made; 500000 / 40000 = 12 gives 11 pulses.
            for (var j = 1; j < quantity; j++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var offset = new Vector3(0f, 0f, 0f);
                var beamDirection = direction;
                beamDirection.Normalize();
                offset.X = j * spacing * beamDirection.X;
                offset.Y = 0f;
                offset.Z = j * spacing * beamDirection.Z;
                // quantity is a float, so this is true division; alpha rises from just above 1.1
                // toward 1.125 along the beam.
                warpSound.objectAlpla = j / quantity * 0.025f + 1.1f;
                warpSound.Initialize(game, goContent, goGraphics, position + offset, directionRadians, id);
                // Assigned again after Initialize, so the missile's damage is the value that
                // remains whatever Initialize sets.
                warpSound.damage = damage;
                warpSound.currentSystem = currentSystem;

                // Each of the four wave rings uses its own spacing and scale: here 40000 with size
                // ×10, then 37500 ×7, 35000 ×6 and 30000 ×5.
                warpSound.size *= 10f;
                warpSound.displaySize *= 10f;
                warpSound.displayShape.X *= 2f;
                warpSound.destination = position;
                warpSound.collidable = false;
                // Zero speed, a 5 lifespan and no collision make these pulses stationary visuals
                // along the beam, each aimed back at the missile's position.
                warpSound.speed = 0f;
                warpSound.lifespan = 5f;
                warpSound.SetMovementDirection();
                game.ActiveProjectiles.Add(warpSound);
            }

            //wide wave
            spacing = 37500f;
            // For 500000 this gives 13, so 12 pulses.
            quantity = (int) (beamLength / spacing);
            for (var k = 1; k < quantity; k++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var offset = new Vector3(0f, 0f, 0f);
                var beamDirection = direction;
                beamDirection.Normalize();
                offset.X = k * spacing * beamDirection.X;
                offset.Y = 0f;
                offset.Z = k * spacing * beamDirection.Z;
                warpSound.objectAlpla = k / quantity * 0.025f + 1.1f;
                warpSound.Initialize(game, goContent, goGraphics, position + offset, directionRadians, id);
                warpSound.damage = damage;
                warpSound.currentSystem = currentSystem;

                warpSound.size *= 7f;
                warpSound.displaySize *= 7f;
                warpSound.displayShape.X *= 2.25f;
                warpSound.destination = position;
                warpSound.collidable = false;
                warpSound.speed = 0f;
                warpSound.lifespan = 5f;
                warpSound.SetMovementDirection();
                game.ActiveProjectiles.Add(warpSound);
            }

            //wide wave
            spacing = 35000f;
            // For 500000 this gives 14, so 13 pulses.
            quantity = (int) (beamLength / spacing);
            for (var l = 1; l < quantity; l++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var offset = new Vector3(0f, 0f, 0f);
                var beamDirection = direction;
                beamDirection.Normalize();
                offset.X = l * spacing * beamDirection.X;
                offset.Y = 0f;
                offset.Z = l * spacing * beamDirection.Z;
                warpSound.objectAlpla = l / quantity * 0.025f + 1.1f;
                warpSound.Initialize(game, goContent, goGraphics, position + offset, directionRadians, id);
                warpSound.damage = damage;
                warpSound.currentSystem = currentSystem;

                warpSound.size *= 6f;
                warpSound.displaySize *= 6f;
                warpSound.displayShape.X *= 2.15f;
                warpSound.destination = position;
                warpSound.collidable = false;
                warpSound.speed = 0f;
                warpSound.lifespan = 5f;
                warpSound.SetMovementDirection();
                game.ActiveProjectiles.Add(warpSound);
            }

            //wide wave
            spacing = 30000f;
            // For 500000 this gives 16, so 15 pulses.
            quantity = (int) (beamLength / spacing);
            _ = ownerObject.directionRadians;
            for (var m = 1; m < quantity; m++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var offset = new Vector3(0f, 0f, 0f);
                var beamDirection = direction;
                beamDirection.Normalize();
                offset.X = m * spacing * beamDirection.X;
                offset.Y = 0f;
                offset.Z = m * spacing * beamDirection.Z;
                // This ring is more opaque than the others, from about 1.5 to 1.505.
                warpSound.objectAlpla = m / quantity * 0.005f + 1.5f;
                warpSound.Initialize(game, goContent, goGraphics, position + offset, directionRadians, id);
                warpSound.damage = damage;
                warpSound.currentSystem = currentSystem;

                warpSound.size *= 5f;
                warpSound.displaySize *= 5f;
                warpSound.displayShape.X *= 2f;
                var nextOffset = new Vector3(0f, 0f, 0f);
                nextOffset.X = (m + 1) * spacing * beamDirection.X;
                nextOffset.Y = 0f;
                nextOffset.Z = (m + 1) * spacing * beamDirection.Z;
                warpSound.destination = offset + nextOffset;
                // This assignment replaces the one above, so destination ends up as the missile's
                // position, as in the other rings.
                warpSound.destination = position;
                warpSound.collidable = false;
                warpSound.speed = 0f;
                warpSound.lifespan = 5f;
                warpSound.SetMovementDirection();
                game.ActiveProjectiles.Add(warpSound);
            }

            // Five burst loops spawn 55 sprite effects at the missile's position, all moving along
            // direction. Speeds rise with the index, so the effects spread out along the beam's
            // line.
            for (var n = 0; n < 10; n++)
            {
                var burstDirection = direction;
                burstDirection.Normalize();

                var explosion = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(explosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position, new Vector3(random.Next(0, 360), random.Next(0, 360),
                        random.Next(0, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 30f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 2500;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = burstDirection;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 50 + n * 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                // The first three loops use grey 64; the last two use darker grey 32.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(64, 64, 64);
            }

            for (var n = 0; n < 10; n++)
            {
                var burstDirection = direction;
                burstDirection.Normalize();

                var explosion = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(explosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position, new Vector3(random.Next(0, 360), random.Next(0, 360),
                        random.Next(0, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 2250;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = burstDirection;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 100 + n * 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(64, 64, 64);
            }

            for (var n = 0; n < 10; n++)
            {
                var burstDirection = direction;
                burstDirection.Normalize();

                var explosion = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(explosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position, new Vector3(random.Next(0, 360), random.Next(0, 360),
                        random.Next(0, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 2000;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = burstDirection;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 150 + n * 4;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(64, 64, 64);
            }

            for (var n = 0; n < 10; n++)
            {
                var burstDirection = direction;
                burstDirection.Normalize();

                // Here lifespan also grows with the index, from 1000 to 1450.
                var explosion = new SpriteEffectExplosion3();
                game.ActiveSpriteEffects.Add(explosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position, new Vector3(random.Next(0, 360), random.Next(0, 360),
                        random.Next(0, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 9f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 1000 + n * 50;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = burstDirection;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 30 + n * 4;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(32, 32, 32);
            }

            // Fifteen effects, with lifespans from 1500 to 2200 and speeds from 25 to 67.
            for (var n = 0; n < 15; n++)
            {
                var burstDirection = direction;
                burstDirection.Normalize();
                var explosion = new SpriteEffectExplosion2();
                game.ActiveSpriteEffects.Add(explosion);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position, new Vector3(random.Next(0, 360), random.Next(0, 360),
                        random.Next(0, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 1500 + n * 50;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = burstDirection;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 25 + n * 3;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(32, 32, 32);
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View,
            Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
