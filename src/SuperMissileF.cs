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
        private bool atMaxSpeed;

        private bool hasSetStartDistToEdge;

        private float speedIncreaseSM = 30f;

        private float startDistToEdge;

        private Vector3 missileStartPos = new Vector3(0f, 0f, 0f);

        private float distanceToActivate = 444444f;

        /// <summary>
        /// collidable is false, so the missile itself is never the target of collisions. It deals
        /// damage only through the beam.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 10f;
            displaySize = 10f;
            hasEngineTrail = true;
            projectileType = "superMissileF";
            objectModel = content.Load<Model>("M\\Ships\\superMissileP");
            // The engine trail is a child weapon at the missile centre, pointing along +X. It
            // takes the owner this missile has at this point, which is before base.Initialize
            // runs.
            var engineSuperMissile = new EngineSuperMissile();
            engineSuperMissile.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineSuperMissile.position = initPosition;
            engineSuperMissile.relativePosition = new Vector3(0f, 0f, 0f) * size;
            engineSuperMissile.weaponDirection = new Vector3(1, 0, 0);
            engineSuperMissile.owner = owner;
            Weapons.Add(engineSuperMissile);
            collidable = false;
            // The launch point anchors the activation distance, the beam origin and the planet
            // lookup for the whole flight.
            missileStartPos = initPosition;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Each frame: accelerate, fire the beam exactly once, measure the run to the edge on the
        /// first frame, and end the missile once it has flown that far.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            var num = Vector3.Distance(position, missileStartPos);

            //accelerate normally from 0 to 200
            if (speed < 200f)
            {
                // speedIncreaseSM grows in proportion to itself, so acceleration compounds: by 1.5
                // per second below 200 and by 3 per second up to 400. On the first 16 ms frame,
                // speed rises by 0.016 * 30 = 0.48 and the rate by 0.72.
                speed += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM;
                speedIncreaseSM += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                   1.5f;
            }
            //accelerate with boost from 200 to 400
            else if (speed < 400f)
            {
                speed += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM;
                speedIncreaseSM += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                   3f;
                // While boosting, the model stretches along X and thins on Y and Z. Y and Z are
                // clamped at 0 so the scale never turns negative.
                displayShape.X += (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.0085f;
                displayShape.Y -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.002f;
                displayShape.Z -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * speedIncreaseSM *
                                  0.002f;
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
                // Past 400, speed jumps straight to 750 and no longer depends on speedIncreaseSM.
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
                    // If the missile has already gone past distanceToActivate, the beam origin is
                    // pulled back to exactly that distance from launch along the flight line. The
                    // beam then starts at the same place however fast the frame was.
                    if (num >= distanceToActivate)
                    {
                        var fixedPosition = position - missileStartPos;
                        fixedPosition.Normalize();
                        fixedPosition *= distanceToActivate;
                        CollidePlanetLaser(missileStartPos + fixedPosition);
                    }
                    else
                    {
                        CollidePlanetLaser(position);
                    }

                    SpawnMissileTrail();
                    atMaxSpeed = true;
                }
            }

            //if distance traveled, instantly be at max speed
            if (num >= distanceToActivate && !atMaxSpeed)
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

            // Measured once, on the first Update, from the position at that time. Later frames
            // compare the distance flown against this fixed value.
            if (!hasSetStartDistToEdge)
            {
                startDistToEdge = LaserDistToEdge(position);
                hasSetStartDistToEdge = true;
            }

            //end life when you have travelled the entire world distance
            if (Vector3.Distance(position, startPosition) > startDistToEdge)
            {
                currentLife = lifespan;
                // The planet check runs again here from the current position, so a planet reached
                // at the end of the flight is also marked.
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

            // The weapons' ownerObject is set again every frame, so the engine trail always
            // follows this missile.
            for (var i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].ownerObject = this;
            }

            base.Update(gameTime);
        }

        public void CollideWideLaser(Vector3 laserPos)
        {
            LaserDistToEdge(laserPos);
        }

        //default laser radius is 5000f for planet-breaching lasers
        public void CollidePlanetLaser(Vector3 laserPos)
        {
            // The returned distance is not used here; each CollideLaser call measures it again.
            LaserDistToEdge(laserPos);
            CollideLaser(laserPos, 5000f, 500000f);
            CollideLaser(laserPos, 10000f, 10000f);
            CollideLaser(laserPos, 30000f, 10000f);
            CollideLaser(laserPos, 35000f, 400f);
            // The planet is looked up from the launch point, not from laserPos, so a planet
            // between launch and laserPos can still be found.
            var planet = LaserFirstPlanetCollision(missileStartPos);
            if (planet != null)
            {
                if (game.isSteamRunning)
                {
                    if (owner == "player")
                    {
                        // Only counted while Steam is running and only for a player-fired missile.
                        game.UpdateAchievements("Achievement_Not_A_Moon");
                    }
                }

                // Setting this to zero marks the planet for destruction.
                planet.tempCountdownTimer = 0.0f;
            }
        }

        //default laser radius is 5000f for planet-breaching lasers, default 500000f damage
        public void CollideLaser(Vector3 laserPos, float laserRadius, float laserDamage)
        {
            // Hits farther along the ray than this are ignored, so a planet on the path shields
            // everything behind it.
            var num = LaserDistToEdge(laserPos);
            var list = new List<GameObject>();
            for (var i = 0; i < game.ActiveObjects.Count; i++)
            {
                // The missile itself is also in ActiveObjects and is left out by id.
                if (game.ActiveObjects[i].id != id)
                {
                    list.Add(game.ActiveObjects[i]);
                }
            }

            for (var j = 0; j < list.Count; j++)
            {
                // Already destroyed objects take no further damage.
                if (list[j].currentHealth <= 0f)
                {
                    continue;
                }

                var ray = default(Ray);
                var num2 = 0f;
                num2 = -directionRadians.Y + 1.57079637f;
                var vector = new Vector3(0f, 0f, 0f);
                vector.X = (float) (1.0 * Math.Cos(num2));
                vector.Y = 0f;
                vector.Z = (float) (1.0 * Math.Sin(num2));
                vector = direction;
                vector.Normalize();
                ray.Direction = vector;
                ray.Position = laserPos;
                // modelRadius is computed once and then cached on the object. The loop keeps the
                // value of the last mesh only, scaled by 100 and by size.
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
                // The beam widens with distance from laserPos. With laserRadius 5000 and
                // modelRadius 300, the sphere radius is 1300 within 100000, 2300 within 125000 and
                // 5300 beyond that.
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

                var distance = ray.Intersects(boundingSphere);
                if (!distance.HasValue)
                {
                    continue;
                }

                // For a group, the group sphere only decides whether its members are checked.
                // Damage then goes to each member the beam crosses, not to the group object.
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
                        if (distance2.HasValue && distance2.Value < num && distance2.HasValue)
                        {
                            // The missile's own position is passed as both hit point and source,
                            // not the point where the beam meets the target.
                            list[j].selectionObjects[l].ApplyDamage(laserDamage, position, position, this);
                        }
                    }
                }
                else if (distance.Value < num && distance.HasValue)
                {
                    list[j].ApplyDamage(laserDamage, position, position, this);
                }
            }
        }

        /// <summary>
        /// Returns the nearest celestial body whose sphere (centre and planetRadius) the beam ray
        /// from laserPos crosses, or null when the ray misses every body. The ray points along the
        /// normalized direction.
        /// </summary>
        public CelestialBody LaserFirstPlanetCollision(Vector3 laserPos)
        {
            CelestialBody result = null;
            var num = 0f;
            num = -directionRadians.Y + 1.57079637f;
            var vector = new Vector3(0f, 0f, 0f);
            vector.X = (float) (1.0 * Math.Cos(num));
            vector.Y = 0f;
            vector.Z = (float) (1.0 * Math.Sin(num));
            vector = direction;
            vector.Normalize();
            var result2 = default(Ray);
            result2.Direction = vector;
            result2.Position = laserPos;
            // -1 marks "no hit yet": the first hit is always taken, and later hits replace it only
            // if closer, so the nearest body wins.
            var num2 = -1f;
            var result3 = default(BoundingSphere);
            for (var i = 0; i < currentSystem.celestialBodies.Count; i++)
            {
                result3.Center = currentSystem.celestialBodies[i].position;
                result3.Radius = currentSystem.celestialBodies[i].planetRadius;
                float? num3 = result2.Intersects(result3);
                if (!num3.HasValue)
                {
                    continue;
                }

                float? num4 = result2.Intersects(result3);
                if (!(num4.Value < num2) && num2 != -1f)
                {
                    continue;
                }

                float? num5 = result2.Intersects(result3);
                num2 = (float) num5.Value;
                result = currentSystem.celestialBodies[i];
            }

            if (num2 != -1f)
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Gives the length of the beam from laserPos. A celestial body on the path stops the beam
        /// at its sphere. Otherwise the beam runs to the map border at x = ±mapW/2 or z = ±mapL/2,
        /// between y = -100000 and 100000. The result is 0 when nothing is hit.
        /// </summary>
        public float LaserDistToEdge(Vector3 laserPos)
        {
            var num = 0f;
            num = -directionRadians.Y + 1.57079637f;
            var vector = new Vector3(0f, 0f, 0f);
            vector.X = (float) (1.0 * Math.Cos(num));
            vector.Y = 0f;
            vector.Z = (float) (1.0 * Math.Sin(num));
            vector = direction;
            vector.Normalize();
            var result = default(Ray);
            result.Direction = vector;
            result.Position = laserPos;
            // Same nearest-hit search as LaserFirstPlanetCollision, with -1 as the "no hit"
            // marker; only the distance is kept here.
            var num2 = -1f;
            var result2 = default(BoundingSphere);
            for (var i = 0; i < currentSystem.celestialBodies.Count; i++)
            {
                result2.Center = currentSystem.celestialBodies[i].position;
                result2.Radius = currentSystem.celestialBodies[i].planetRadius;
                float? num3 = result.Intersects(result2);
                if (!num3.HasValue)
                {
                    continue;
                }

                float? num4 = result.Intersects(result2);
                if (!(num4.Value < num2) && num2 != -1f)
                {
                    continue;
                }

                float? num5 = result.Intersects(result2);
                num2 = (float) num5.Value;
            }

            // A planet on the path ends the beam before the map border is ever checked.
            if (num2 != -1f)
            {
                return num2;
            }

            // Each border is a flat box with zero thickness on one axis. They are tested in the
            // order +X, -X, +Z, -Z, and the first one the ray crosses is returned.
            var result3 = default(BoundingBox);
            result3.Min = new Vector3(currentSystem.objectGrid.mapW / 2, -100000f,
                -(currentSystem.objectGrid.mapL / 2));
            result3.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000f, currentSystem.objectGrid.mapL / 2);
            float? num6 = result.Intersects(result3);
            if (num6.HasValue)
            {
                float? num7 = result.Intersects(result3);
                num2 = (float) num7.Value;
                return num2;
            }

            result3.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000f, -(currentSystem.objectGrid.mapL / 2));
            result3.Max = new Vector3(-(currentSystem.objectGrid.mapW / 2), 100000f, currentSystem.objectGrid.mapL / 2);
            float? num8 = result.Intersects(result3);
            if (num8.HasValue)
            {
                float? num9 = result.Intersects(result3);
                num2 = (float) num9.Value;
                return num2;
            }

            result3.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000f, currentSystem.objectGrid.mapL / 2);
            result3.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000f, currentSystem.objectGrid.mapL / 2);
            float? num10 = result.Intersects(result3);
            if (num10.HasValue)
            {
                float? num11 = result.Intersects(result3);
                num2 = (float) num11.Value;
                return num2;
            }

            result3.Min = new Vector3(-(currentSystem.objectGrid.mapW / 2), -100000f, -(currentSystem.objectGrid.mapL / 2));
            result3.Max = new Vector3(currentSystem.objectGrid.mapW / 2, 100000f, -(currentSystem.objectGrid.mapL / 2));
            float? num12 = result.Intersects(result3);
            if (num12.HasValue)
            {
                num2 = (float) result.Intersects(result3).Value;
                return num2;
            }

            // Reached only when the ray hits no body and no border, for example when laserPos lies
            // outside the map.
            return 0f;
        }

        /// <summary>
        /// Spawns the visual beam: sparse explosions along the beam line, four sets of stationary
        /// shock waves, and bursts at the missile. None of these deal damage here. Effects are
        /// spaced by the beam length, so a beam of length 0 gets only the bursts at the missile.
        /// </summary>
        public void SpawnMissileTrail()
        {
            // Seeded from the game, so the trail's scatter depends on game.RandomSeed.
            var random = new Random(game.RandomSeed());
            var num = LaserDistToEdge(position);
            var num3 = 40000f;
            // The number of steps is truncated. A 400000 beam gives 10 steps of 40000; 39999 gives
            // none.
            float quantity = (int) (num / num3);
            var num4 = 1f;
            var num5 = 1f;
            // Higher particle quality packs 1 to 4 particles into each step and divides alpha by
            // about the square root of that count (1.1, 1.41, 1.73, 2), so denser trails are not
            // brighter overall. Any other quality value keeps density 1 and alpha 1.
            if (game.gameSettings.particleQuality == 0)
            {
                num4 = 1f;
                num5 = 1.1f;
            }

            if (game.gameSettings.particleQuality == 1)
            {
                num4 = 2f;
                num5 = 1.41f;
            }

            if (game.gameSettings.particleQuality == 2)
            {
                num4 = 3f;
                num5 = 1.73f;
            }

            if (game.gameSettings.particleQuality == 3)
            {
                num4 = 4f;
                num5 = 2f;
            }

            var vector = position - lastPosition;
            vector.Normalize();
            // With quantity 10 and quality 3, 40 particles are placed 10000 apart. Their burst
            // delay grows by 0.005 for each step of distance, so the trail lights up from the
            // missile outward.
            for (var i = 0; i < quantity * num4; i++)
            {
                var vector2 = new Vector3(0f, 0f, 0f);
                var num6 = (float) i / num4;
                var vector3 = direction;
                vector3.Normalize();
                vector2.X = (float) (num6 * num3 * vector3.X);
                vector2.Y = 0f;
                vector2.Z = (float) (num6 * num3 * vector3.Z);
                var vector4 = new Vector3(random.Next(0, 360), random.Next(0, 360), random.Next(0, 360));
                var vector5 = new Vector3(1f, 0f, 0f);
                vector5.X = random.Next(-360, 360);
                vector5.Y = random.Next(-360, 360);
                vector5.Z = random.Next(-360, 360);
                // Vertical scatter is squashed before normalizing. Adding the travel direction
                // three times then dividing by 4 weights each drift 3 to 1 toward the flight line.
                vector5.Y *= 0.25f;
                vector5.Normalize();
                vector5 += vector;
                vector5 += vector;
                vector5 += vector;
                vector5 /= 4f;
                var num7 = random.Next(100, 200) * 0.5f;
                var item = new SpriteEffectExplosion2();
                game.ActiveSpriteEffects.Add(item);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position + vector2, vector4, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f + num6 * 0.005f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 12f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = num7;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = vector5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 1f / num5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
            }

            //wide wave
            num3 = 40000f;
            quantity = (int) (num / num3);
            // Wave loops start at 1, so the beam makes quantity - 1 waves and none sits on the
            // missile. A 400000 beam gives 9 waves at 40000 spacing, 9 at 37500, 10 at 35000 and
            // 12 at 30000.
            for (var j = 1; j < quantity; j++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var vector6 = new Vector3(0f, 0f, 0f);
                var vector7 = direction;
                vector7.Normalize();
                vector6.X = (float) (j * num3 * vector7.X);
                vector6.Y = 0f;
                vector6.Z = (float) (j * num3 * vector7.Z);
                // quantity is a float, so this is a real fraction from 0 to 1 and the alpha rises
                // slightly toward the far end.
                warpSound.objectAlpla = j / quantity * 0.025f + 1.1f;
                warpSound.Initialize(game, goContent, goGraphics, position + vector6, directionRadians, id);
                warpSound.damage = damage;
                warpSound.currentSystem = currentSystem;

                warpSound.size *= 10f;
                warpSound.displaySize *= 10f;
                warpSound.displayShape.X *= 2f;
                warpSound.destination = position;
                warpSound.collidable = false;
                // With speed 0 and a lifespan of 5, each wave stays where it was placed and fades
                // out there.
                warpSound.speed = 0f;
                warpSound.lifespan = 5f;
                warpSound.SetMovementDirection();
                game.ActiveProjectiles.Add(warpSound);
            }

            //wide wave
            num3 = 37500f;
            quantity = (int) (num / num3);
            for (var k = 1; k < quantity; k++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var vector9 = new Vector3(0f, 0f, 0f);
                var vector10 = direction;
                vector10.Normalize();
                vector9.X = (float) (k * num3 * vector10.X);
                vector9.Y = 0f;
                vector9.Z = (float) (k * num3 * vector10.Z);
                warpSound.objectAlpla = k / quantity * 0.025f + 1.1f;
                warpSound.Initialize(game, goContent, goGraphics, position + vector9, directionRadians, id);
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
            num3 = 35000f;
            quantity = (int) (num / num3);
            for (var l = 1; l < quantity; l++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var vector12 = new Vector3(0f, 0f, 0f);
                var vector13 = direction;
                vector13.Normalize();
                vector12.X = (float) (l * num3 * vector13.X);
                vector12.Y = 0f;
                vector12.Z = (float) (l * num3 * vector13.Z);
                warpSound.objectAlpla = l / quantity * 0.025f + 1.1f;
                warpSound.Initialize(game, goContent, goGraphics, position + vector12, directionRadians, id);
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
            num3 = 30000f;
            quantity = (int) (num / num3);
            var num8 = ownerObject.directionRadians;
            for (var m = 1; m < quantity; m++)
            {
                var warpSound = new WavePulse3();
                warpSound.owner = owner;
                warpSound.damage = damage;
                var vector15 = new Vector3(0f, 0f, 0f);
                var vector16 = direction;
                vector16.Normalize();
                vector15.X = (float) (m * num3 * vector16.X);
                vector15.Y = 0f;
                vector15.Z = (float) (m * num3 * vector16.Z);
                warpSound.objectAlpla = m / quantity * 0.005f + 1.5f;
                warpSound.Initialize(game, goContent, goGraphics, position + vector15, directionRadians, id);
                warpSound.damage = damage;
                warpSound.currentSystem = currentSystem;

                warpSound.size *= 5f;
                warpSound.displaySize *= 5f;
                warpSound.displayShape.X *= 2f;
                var vector18 = new Vector3(0f, 0f, 0f);
                vector18.X = (float) ((m + 1) * num3 * vector16.X);
                vector18.Y = 0f;
                vector18.Z = (float) ((m + 1) * num3 * vector16.Z);
                warpSound.destination = vector15 + vector18;
                warpSound.destination = position;
                warpSound.collidable = false;
                warpSound.speed = 0f;
                warpSound.lifespan = 5f;
                warpSound.SetMovementDirection();
                game.ActiveProjectiles.Add(warpSound);
            }

            // The bursts at the missile come in groups of grey explosions. Within each group,
            // speed rises with the index so the burst spreads along the flight direction.
            for (var n = 0; n < 10; n++)
            {
                var vector19 = direction;
                vector19.Normalize();

                var item2 = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(item2);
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
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = vector19;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 50 + n * 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(64, 64, 64);
            }

            for (var num9 = 0; num9 < 10; num9++)
            {
                var vector21 = direction;
                vector21.Normalize();

                var item4 = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(item4);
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
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = vector21;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 100 + num9 * 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(64, 64, 64);
            }

            for (var num10 = 0; num10 < 10; num10++)
            {
                var vector23 = direction;
                vector23.Normalize();

                var item6 = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(item6);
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
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = vector23;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 150 + num10 * 4;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(64, 64, 64);
            }

            for (var num11 = 0; num11 < 10; num11++)
            {
                var vector25 = direction;
                vector25.Normalize();

                var item8 = new SpriteEffectExplosion3();
                game.ActiveSpriteEffects.Add(item8);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position, new Vector3(random.Next(0, 360), random.Next(0, 360),
                        random.Next(0, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 9f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 1000 + num11 * 50;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = vector25;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 30 + num11 * 4;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(32, 32, 32);
            }

            for (var num12 = 0; num12 < 15; num12++)
            {
                var vector27 = direction;
                vector27.Normalize();
                var item10 = new SpriteEffectExplosion2();
                game.ActiveSpriteEffects.Add(item10);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, position, new Vector3(random.Next(0, 360), random.Next(0, 360),
                        random.Next(0, 360)), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 1500 + num12 * 50;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = vector27;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 25 + num12 * 3;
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
