/*
 * Runs a timed scripted attack over several updates. On the first update it refreshes selectedIDs
 * if asked and, with displayAreaCircle, places one warning circle per target through
 * AddAreaCircle. After that it only adds each frame's time to chargeTime. Once
 * projectileChargeTime is reached, it recomputes the targets with FindTargets and, for each
 * target, spawns a sprite effect through SpawnSpriteEffect, numProjectiles shots through
 * SpawnProjectile (built by CreateProjectile), or both. It then marks itself satisfied and
 * finished. ResetResult clears chargeTime and hasShownCircles, so on a later run the circles and
 * the charge start over.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Sets off a scripted effect in system currentSystemID once projectileChargeTime seconds
    /// have passed: numProjectiles projectiles of projectileType (isProjectile) or a sprite
    /// explosion (spriteEffectType) from position towards each target. Targets are the units in
    /// selectedIDs (targetSelf / targetsRegularSelectedIDs), targetPosition and
    /// targetPositionList (hasTargetLocation), or numRandTargets random points round
    /// randTargetCenter (hasRandomTargetPos); with matchXZPos each shot starts right above its
    /// target. With displayAreaCircle a warning circle marks each target at once.
    /// </summary>
    [Serializable]
    public class TriggerResultSpawnEffect : TriggerResult
    {
        /// <summary>
        /// Looked up with FindSolarSystemWithIndex. If no system has this id, the visible system is
        /// used instead.
        /// </summary>
        public int currentSystemID = 1;
        /// <summary>
        /// The start of every shot and sprite effect unless matchXZPos is set. It is also the
        /// circle centre unless the targets are units or markerUsesTargetPos is set, and the only
        /// target when no other source gives one.
        /// </summary>
        public Vector3 position = new Vector3(0, 0, 0);
        public bool isProjectile;
        public string projectileType = "";
        public string projectileOwner = "neutral";
        public List<string> secondaryProjectiles = new List<string>();
        /// <summary>
        /// Shots per target, each scattered separately, so 3 projectiles at 4 targets fire 12
        /// shots.
        /// </summary>
        public int numProjectiles = 1;
        /// <summary>
        /// Given both to projectiles and to sprite effects.
        /// </summary>
        public float damage;
        /// <summary>
        /// 0 or less keeps the speed the projectile class sets for itself.
        /// </summary>
        public float speed;
        /// <summary>
        /// Written into W of every unit target, the single targetPosition and each random target. A
        /// W of 0 or less makes the shot's lifespan follow its distance.
        /// </summary>
        public float range;
        /// <summary>
        /// 1 gives no scatter. Lower values spread the shots in proportion to the distance, as
        /// SpawnProjectile shows.
        /// </summary>
        public float accuracy = 1;
        /// <summary>
        /// Multiplies the projectile's own size rather than replacing it, so 1 keeps it unchanged.
        /// </summary>
        public float size = 1;
        public bool sizeIsPercentOfLife;
        public float minLifeSize;
        public float maxLifeSize;
        /// <summary>
        /// Multiplies the projectile's own display size, so 1 keeps it unchanged.
        /// </summary>
        public float displaySize = 1;
        public bool displaySizeIsPercentOfLife;
        public float minLifeDisplaySize;
        public float maxLifeDisplaySize;
        public Vector3 displayShape = new Vector3(1, 1, 1);
        /// <summary>
        /// Scales both the lifespan computed for a projectile and a sprite effect's own lifespan.
        /// </summary>
        public float lifespanModifier = 1;
        /// <summary>
        /// Used only for sprite effects, where it multiplies their own explode rate.
        /// </summary>
        public float explodeRateModifier = 1;
        /// <summary>
        /// The projectile's hit colour, and also the colour of a sprite effect.
        /// </summary>
        public Vector3 hitColor = new Vector3(255, 255, 255);
        public bool reColorProjectile;
        public Vector3 projectileColor = new Vector3(255, 255, 255);
        public float projectileStartingAlpha = 1;
        public float projectileFadeInRate;
        /// <summary>
        /// Seconds from the first update to the firing. 0 fires on the first update.
        /// </summary>
        public float projectileChargeTime;
        public float projectileResetTime;
        public bool hasDelayedProjectileSpawn;
        public bool alwaysDrawsProjectile;
        public bool ignoreViewSliderLimit;
        public bool hitsAsteroids = true;
        public bool hitsMultipleCelestialBodies;
        public bool hitsMultipleTargets;
        public bool allowOverPlatforms = true;
        public float mineTimer;
        /// <summary>
        /// Empty spawns no sprite. "techBossExplosion2" gives a ring explosion, and any other name
        /// a sphere explosion.
        /// </summary>
        public string spriteEffectType = "";
        public bool hasTargetLocation;
        public Vector3 targetPosition = new Vector3(0, 0, 0);
        /// <summary>
        /// X, Y and Z are a target, W the range of the shot at it.
        /// </summary>
        public List<Vector4> targetPositionList = new List<Vector4>();
        /// <summary>
        /// Keeps the Y of position but takes X and Z from each target, so before scatter each shot
        /// travels vertically onto its target.
        /// </summary>
        public bool matchXZPos;
        public bool hasRandomTargetPos;
        public int numRandTargets;
        public Vector3 randTargetCenter = new Vector3(0, 0, 0);
        /// <summary>
        /// randTargetRadiusX and randTargetRadiusZ are the half-widths, in X and in Z, of the
        /// ellipse round randTargetCenter that random targets fall inside.
        /// </summary>
        public float randTargetRadiusX;
        public float randTargetRadiusZ;
        /// <summary>
        /// Either targetSelf or targetsRegularSelectedIDs makes the units in selectedIDs targets.
        /// Either flag also makes circles sit on the targets and lets them follow units.
        /// </summary>
        public bool targetSelf;
        public bool targetsRegularSelectedIDs;
        public bool displayAreaCircle;
        /// <summary>
        /// Divided by 1000 in AddAreaCircle, so a radius of 2500 gives a circle size of 2.5.
        /// </summary>
        public float areaCircleRadius;
        public float areaCircleTimer;
        public float growthTime;
        public float fadeOutTime;
        public bool hasFollowTimeLimit;
        public float followTimeLimit;
        public Vector3 markerColor = new Vector3(1, 0, 0);
        public float markerAlpha = 1;
        /// <summary>
        /// Has effect only when units are the targets.
        /// </summary>
        public bool markerFollowsUnit;
        public bool markerUsesTargetPos;
        public float markerResetTime;
        public bool infiniteMarkerRefresh;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();
        /// <summary>
        /// Seconds counted since the first update. It is a field so the count carries across
        /// frames.
        /// </summary>
        public float chargeTime;
        /// <summary>
        /// Keeps the id refresh and the circles to the first update. Without it a new circle would
        /// be added on every frame of the charge.
        /// </summary>
        public bool hasShownCircles;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        /// <summary>
        /// Does not touch state or selectedIDs. It only restarts the charge and allows the circles
        /// to be shown again.
        /// </summary>
        public override void ResetResult(Game1 game)
        {
            chargeTime = 0;
            hasShownCircles = false;
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                int systemIndex = game.FindSolarSystemWithIndex(currentSystemID);
                // -1 means no system has currentSystemID. The system shown to the player is used
                // instead.
                if (systemIndex == -1)
                {
                    systemIndex = game.FindSolarSystemWithIndex(game.level1.visibleSystem);
                }
                SolarSystem system = game.level1.solarSystems[systemIndex];
                if (!hasShownCircles)
                {
                    // The ids are refreshed only here, so the units fired at later are those
                    // chosen on the first update. Any of them destroyed in the meantime are
                    // dropped by FindTargets.
                    if (updateSelectedIDs)
                    {
                        triggerUpdateSelectedIDs.selectedIDs.Clear();
                        triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                        selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                    }
                    if (displayAreaCircle)
                    {
                        List<Vector4> targets = FindTargets(game);
                        for (int i = 0; i < targets.Count; i++)
                        {
                            Vector3 circlePosition = position;
                            // Otherwise every circle is drawn at position, even when there are
                            // several targets. The circle always sits at height 0.
                            if (markerUsesTargetPos || targetSelf || targetsRegularSelectedIDs)
                            {
                                circlePosition = new Vector3(targets[i].X, 0, targets[i].Z);
                            }
                            int followID = -1;
                            // Circle i follows selectedIDs[i], so circles are paired with ids by
                            // their place in the list.
                            if (markerFollowsUnit && i < selectedIDs.Count && (targetSelf || targetsRegularSelectedIDs))
                            {
                                followID = selectedIDs[i];
                            }
                            AddAreaCircle(game, system, circlePosition, areaCircleRadius, areaCircleTimer, growthTime, fadeOutTime, markerColor, markerAlpha, followID, hasFollowTimeLimit, followTimeLimit);
                        }
                    }
                    hasShownCircles = true;
                }
                // ElapsedGameTime is in milliseconds and is turned into seconds. For example, at
                // about 16.7 ms per frame a 2-second charge fires after about 120 updates.
                chargeTime += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                if (chargeTime >= projectileChargeTime)
                {
                    // Targets are found again at firing time, so units are hit where they are now
                    // rather than where their circles were placed.
                    List<Vector4> targets = FindTargets(game);
                    // One generator serves all shots of this firing, so each projectile draws its
                    // own scatter.
                    Random rand = new Random(game.RandomSeed());
                    for (int i = 0; i < targets.Count; i++)
                    {
                        Vector3 target = new Vector3(targets[i].X, targets[i].Y, targets[i].Z);
                        Vector3 start = position;
                        if (matchXZPos)
                        {
                            start.X = target.X;
                            start.Z = target.Z;
                        }
                        // The sprite and the projectiles are independent, so one target can get
                        // both.
                        if (spriteEffectType != "")
                        {
                            SpawnSpriteEffect(game, system, start);
                        }
                        if (isProjectile && projectileType != "")
                        {
                            for (int n = 0; n < numProjectiles; n++)
                            {
                                SpawnProjectile(game, system, start, target, targets[i].W, rand);
                            }
                        }
                    }
                    state = "satisfied";
                    // Sets finished as well as state, so the result reports itself done.
                    finished = true;
                }
            }
            base.Update(game);
        }

        /// <summary>
        /// Every target with the range of the shot at it in W (0 uses range, or the distance).
        /// </summary>
        private List<Vector4> FindTargets(Game1 game)
        {
            List<Vector4> targets = new List<Vector4>();
            // Units come first, in selectedIDs order. Ids no longer among the active objects add
            // nothing.
            if (targetSelf || targetsRegularSelectedIDs)
            {
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        targets.Add(new Vector4(game.ActiveObjects[index].position, range));
                    }
                }
            }
            if (hasTargetLocation)
            {
                // targetPosition is used only when the list is empty. List entries keep their own
                // W instead of range.
                if (targetPositionList.Count == 0)
                {
                    targets.Add(new Vector4(targetPosition, range));
                }
                targets.AddRange(targetPositionList);
            }
            if (hasRandomTargetPos)
            {
                Random rand = new Random(game.RandomSeed());
                for (int i = 0; i < numRandTargets; i++)
                {
                    double angle = rand.NextDouble() * Math.PI * 2;
                    // The square root spreads points evenly over the area instead of bunching them
                    // at the centre. For example, a draw of 0.25 lands halfway out, at distance
                    // 0.5.
                    double distance = Math.Sqrt(rand.NextDouble());
                    // The point on the unit circle is stretched by the two radii into an ellipse.
                    // Y stays at the centre's height.
                    targets.Add(new Vector4(randTargetCenter.X + (float)(Math.Cos(angle) * distance) * randTargetRadiusX, randTargetCenter.Y, randTargetCenter.Z + (float)(Math.Sin(angle) * distance) * randTargetRadiusZ, range));
                }
            }
            // With no target from any source, the effect goes off at position itself.
            if (targets.Count == 0)
            {
                targets.Add(new Vector4(position, range));
            }
            return targets;
        }

        /// <summary>
        /// Fires one projectile from start at target, set up like an ability shell (see
        /// GameObject.ActivateEMP1): scattered by accuracy, exploding at the target.
        /// </summary>
        private void SpawnProjectile(Game1 game, SolarSystem system, Vector3 start, Vector3 target, float shotRange, Random rand)
        {
            Projectile projectile = CreateProjectile(projectileType);
            // An unknown type name fires nothing for this shot.
            if (projectile == null)
            {
                return;
            }
            projectile.owner = projectileOwner;
            projectile.damage = damage;
            projectile.currentSystem = system;
            // Starts at start with a zero direction. The real heading comes from
            // SetMovementDirection once the destination is set.
            projectile.Initialize(game, game.Content, game.GraphicsDevice, start, Vector3.Zero, -1);
            // Set again after Initialize; these later assignments are the values the projectile
            // keeps.
            projectile.damage = damage;
            projectile.currentSystem = system;
            projectile.size *= size;
            projectile.displaySize *= displaySize;
            // Each pass overwrites modelRadius, so it ends as the last mesh's bounding radius
            // times 100 times the scaled size.
            for (int l = 0; l < projectile.getObjectModel().Meshes.Count; l++)
            {
                projectile.modelRadius = projectile.getObjectModel().Meshes[l].BoundingSphere.Radius * 100f * projectile.size;
            }
            projectile.displayShape = displayShape;
            projectile.sizeIsPercentOfLife = sizeIsPercentOfLife;
            projectile.minLifeSize = minLifeSize;
            projectile.maxLifeSize = maxLifeSize;
            projectile.displaySizeIsPercentOfLife = displaySizeIsPercentOfLife;
            projectile.minLifeDisplaySize = minLifeDisplaySize;
            projectile.maxLifeDisplaySize = maxLifeDisplaySize;
            projectile.hitColor = hitColor;
            if (reColorProjectile)
            {
                projectile.color = projectileColor;
                projectile.usesProjectileColor = true;
            }
            projectile.objectAlpla = projectileStartingAlpha;
            projectile.alphaFadeInRate = projectileFadeInRate;
            projectile.alwaysDraws = alwaysDrawsProjectile;
            projectile.ignoreViewSliderLimit = ignoreViewSliderLimit;
            projectile.hitsAsteroids = hitsAsteroids;
            projectile.hitsMultipleTargets = hitsMultipleTargets;
            projectile.hitsMultipleCelestialBodies = hitsMultipleCelestialBodies;
            // Added to the projectile's own list of secondary projectiles rather than replacing
            // it.
            projectile.secondaryProjectiles.AddRange(secondaryProjectiles);
            float distance = Vector3.Distance(start, target);
            Vector3 offset = Vector3.Zero;
            // Each axis takes distance × (1 − accuracy) steps from −5 to 4, and Y uses 0.75 of
            // that. For example, distance 1000 and accuracy 0.9 give X and Z offsets from −500 to
            // 400 and a Y offset from −375 to 300.
            offset.X = (distance * (1f - accuracy)) * (rand.Next(0, 10) - 5);
            offset.Y = (distance * (1f - accuracy)) * 0.75f * (rand.Next(0, 10) - 5);
            offset.Z = (distance * (1f - accuracy)) * (rand.Next(0, 10) - 5);
            projectile.destination = target + offset;
            projectile.targetPosition = projectile.destination;
            // The shell bursts at its scattered destination instead of flying on.
            projectile.explodesAtTargetLocation = true;
            if (speed > 0)
            {
                projectile.speed = speed;
            }
            // With no range, the shot lives just long enough to cover the distance to its target.
            if (shotRange <= 0)
            {
                shotRange = distance;
            }
            // For example, a range of 3000, speed 2 and modifier 1 give 3000 / 2000 = 1.5.
            projectile.lifespan = shotRange / (projectile.speed * 1000) * lifespanModifier;
            // Called after destination is set, so the heading points at the scattered spot.
            projectile.SetMovementDirection();
            game.ActiveProjectiles.Add(projectile);
        }

        private void SpawnSpriteEffect(Game1 game, SolarSystem system, Vector3 at)
        {
            SpriteEffect sprite;
            // The name is matched exactly; any other non-empty name gives the sphere explosion.
            if (spriteEffectType == "techBossExplosion2")
            {
                sprite = new SpriteEffectRingExplosion1();
            }
            else
            {
                sprite = new SpriteEffectSphereExplosion1();
            }
            game.ActiveSpriteEffects.Add(sprite);
            // Damage is set before Initialize, while the other values are changed after it,
            // scaling what Initialize set.
            sprite.damage = damage;
            sprite.Initialize(game, game.Content, game.GraphicsDevice, at, new Vector3(0, 0, 0), 0);
            sprite.currentSystem = system;
            // The effect starts exploding with its counter at zero.
            sprite.explode = true;
            sprite.counter = 0;
            sprite.explodeRate *= explodeRateModifier;
            sprite.lifespan *= lifespanModifier;
            sprite.color = hitColor;
        }

        /// <summary>
        /// The projectile class for a type name, as a saved battle is read back.
        /// </summary>
        private Projectile CreateProjectile(string type)
        {
            // Names are matched exactly and are case-sensitive. Several map to classes whose names
            // differ from them.
            if (type == "artilleryBolt") { return new ArtilleryBolt(); }
            if (type == "laserBolt1Red") { return new LaserBolt1Red(); }
            if (type == "laserBolt1") { return new LaserBolt1(); }
            if (type == "laserBolt1Blue") { return new LaserBolt1Blue(); }
            if (type == "laserBolt1Purple") { return new LaserBolt1Purple(); }
            if (type == "laserBolt1Yellow") { return new LaserBolt1Yellow(); }
            if (type == "laserBoltWhite1") { return new LaserBoltWhite1(); }
            if (type == "laserBolt1RedTrail") { return new LaserBolt1RedTrail(); }
            if (type == "plasmaBall") { return new PlasmaBall(); }
            if (type == "hangarDrone") { return new HangarDrone1(); }
            if (type == "assaultDrone") { return new AssaultDrone(); }
            if (type == "wavePulse") { return new WavePulse1(); }
            if (type == "wavePulse2") { return new WavePulse2(); }
            if (type == "wavePulse3") { return new WavePulse3(); }
            if (type == "rocket") { return new Rocket(); }
            if (type == "artilleryRocket") { return new ArtilleryRocket(); }
            if (type == "superMissileC") { return new SuperMissileC(); }
            if (type == "clusterMissileS1") { return new ClusterMissileS1(); }
            if (type == "superMissileF") { return new SuperMissileF(); }
            if (type == "FClusterMissileS1") { return new FClusterMissile1P(); }
            if (type == "mineMissile1") { return new FMineMissile1(); }
            if (type == "proximityMine1") { return new ProximityMine1(); }
            if (type == "proximityMineSetup1") { return new ProximityMineSetup1(); }
            if (type == "proximityMineSetup2") { return new ProximityMineSetup2(); }
            if (type == "shockwavePart") { return new ShockwavePart(); }
            if (type == "Projectile") { return new (); }
            // null makes SpawnProjectile skip the shot.
            return null;
        }

        /// <summary>
        /// Shows a warning circle of radius at circlePosition for timer seconds, growing in over
        /// growth and fading over fadeOut, following the unit followID when it is not -1.
        /// </summary>
        public static void AddAreaCircle(Game1 game, SolarSystem system, Vector3 circlePosition, float radius, float timer, float growth, float fadeOut, Vector3 color, float alpha, int followID, bool hasFollowLimit, float followLimit)
        {
            AreaTargetCircle circle = new AreaTargetCircle();
            circle.owner = "neutral";
            // The circle gets its own marker index and is added to ActiveMarkers, not to the
            // active objects.
            circle.Initialize(game, game.Content, game.GraphicsDevice, circlePosition, Vector3.Zero, game.FindNextNewMarkerIndex());
            circle.currentSystem = system;
            // The circle is sized by its radius in thousands of units.
            circle.size = radius / 1000;
            circle.color = color;
            circle.objectAlpla = alpha;
            circle.markerTargetID = followID;
            circle.hasFollowTimeLimit = hasFollowLimit;
            circle.followTime = followLimit;
            circle.markerNeedsUpdate = true;
            circle.markerDrawFromMain = true;
            circle.markerHasTimer = true;
            circle.markerTimer = timer;
            circle.markerTimerMax = timer;
            circle.markerGrowthTime = growth;
            circle.markerFadeOutTime = fadeOut;
            // Each circle runs once for timer seconds.
            circle.markerInfiniteRefresh = false;
            game.ActiveMarkers.Add(circle);
        }
    }
}
