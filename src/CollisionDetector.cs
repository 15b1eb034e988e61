/*
 * Decides whether two game objects touch, first applying a long series of game rules that can rule
 * a pair out, then comparing bounding spheres. CollidesWith and CollidesWithCC run much the same
 * pipeline. They apply early returns on owner, type, build state, star system and projectile
 * history, then lazily cache each object's model radius and offset. A forcefield pass weakens
 * projectiles, scaled sphere tests follow, and objects with several hit spheres go to
 * CollidesWithMulti. A positive test can also change game state: projectiles get warp targets or
 * reduced damage, and a ship meeting a celestial body gets a sidestep in its current move order or
 * rally path. The two scratch spheres are fields shared by all three tests, and the game field is
 * read whenever a projectile pair reaches the sphere test.
 */
using EmpyreanFrontier;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Keeps no per-pair state between calls except the two scratch spheres. Every lasting effect
    /// of a test is written into the game objects themselves: the cached model radius and offset,
    /// projectile flags, move orders and rally paths.
    /// </summary>
    public class CollisionDetector
    {
        /// <summary>
        /// Used only for the alliance lookup through level1.getPlayersRelationship. That lookup
        /// runs whenever one side of a pair is a projectile, so this field must be assigned before
        /// such a pair reaches the final sphere test.
        /// </summary>
        public Game1 game;

        /// <summary>
        /// Scratch sphere for gameObject1, or for a forcefield belonging to gameObject1. Its center
        /// and radius are rebuilt before each Intersects call, and CollidesWithMulti overwrites it,
        /// so its contents are not meaningful between calls.
        /// </summary>
        Microsoft.Xna.Framework.BoundingSphere c1BoundingSphere = new Microsoft.Xna.Framework.BoundingSphere();
        /// <summary>
        /// Scratch sphere for gameObject2, or for a forcefield or listed hit sphere of either side.
        /// It follows the same rebuild-before-use rule as c1BoundingSphere.
        /// </summary>
        Microsoft.Xna.Framework.BoundingSphere c2BoundingSphere = new Microsoft.Xna.Framework.BoundingSphere();

        /// <summary>
        /// When true, CollidesWith skips its whole block of game-rule vetoes and goes straight to
        /// the model cache, forcefield pass and sphere tests. CollidesWithCC never reads this flag
        /// and always applies its own vetoes.
        /// </summary>
        public bool ignoresExemptions;

        /// <summary>
        /// Returns false for every object passed in.
        /// </summary>
        public bool CollidesWithAsteroid(EmpyreanFrontier.GameObject gameObject1)
        {
            return false;
        }

        /// <summary>
        /// Returns true when the pair counts as colliding. The steps run in a fixed order: sprite
        /// veto, optional rule vetoes, model cache refresh, forcefield pass, then the sphere tests.
        /// The order matters because several vetoes cast to Projectile, CommandShip, Flagship and
        /// similar types on the strength of a flag or type string alone. Later steps also read the
        /// modelRadius and modelOffset that the refresh fills in. Many rules are written for both
        /// argument orders, but not all, so swapping the arguments can change the result.
        /// </summary>
        public bool CollidesWith(EmpyreanFrontier.GameObject gameObject1, EmpyreanFrontier.GameObject gameObject2)
        {
            // This type is rejected before the exemption flag is read, so as gameObject1 it never
            // collides, even with ignoresExemptions set. As gameObject2 it goes through the normal
            // tests.
            if (gameObject1.typeOfObject == "spriteEffectExplosion4")
            {
                return false;
            }

            if (this.ignoresExemptions != true)
            {
                // A projectile whose currentLife has reached its lifespan stops colliding unless
                // it is area-of-effect, which keeps colliding past that point. For example,
                // lifespan 2 and currentLife 2.0 gives no hit unless isAoE is true. The cast
                // relies on isProjectile being set only on Projectile instances.
                if (gameObject2.isProjectile)
                {
                    Projectile projectile2 = (Projectile)gameObject2;

                    if ((projectile2.currentLife >= projectile2.lifespan) && (projectile2.isAoE == false))
                    {
                        return false;
                    }
                }

                if (gameObject1.isProjectile)
                {
                    Projectile projectile3 = (Projectile)gameObject1;

                    if ((projectile3.currentLife >= projectile3.lifespan) && (projectile3.isAoE == false))
                    {
                        return false;
                    }
                }

                // Between objects of the same owner, a shielded fighter and an unshielded group
                // pass through each other, in either argument order.
                if (gameObject1.owner == gameObject2.owner)
                {
                    if (((gameObject1.isShieldedFighter == true) && (gameObject2.isShieldedFighter == false)) && (gameObject2.isGroup))
                    {
                        return false;
                    }
                    else if (((gameObject2.isShieldedFighter == true) && (gameObject1.isShieldedFighter == false)) && (gameObject1.isGroup))
                    {
                        return false;
                    }
                }

                // Unless both objects show percentBuilt of exactly 100, two buildings do not
                // collide with each other, so a building still under construction overlaps other
                // buildings. A fleetPortal or TDPortal on either side keeps the collision.
                if ((gameObject1.percentBuilt != 100f) || (gameObject2.percentBuilt != 100f))
                {
                    if (((gameObject1.isBuilding && gameObject2.isBuilding) && (((gameObject1.typeOfObject != "fleetPortal") && (gameObject2.typeOfObject != "fleetPortal")) && (gameObject1.typeOfObject != "TDPortal"))) && (gameObject2.typeOfObject != "TDPortal"))
                    {
                        return false;
                    }
                }

                // Objects in different star systems never collide. Only systemID is compared, so
                // currentSystem must be non-null on both objects.
                if (gameObject1.currentSystem.systemID != gameObject2.currentSystem.systemID)
                {
                    return false;
                }

                // Harvesters of either kind collide only with projectiles and with a
                // wormholeEntrance. Any other non-projectile partner is rejected, including a
                // wormholeExit.
                if ((gameObject1.typeOfObject == "harvester" && !gameObject2.isProjectile) || (gameObject2.typeOfObject == "harvester" && !gameObject1.isProjectile))
                {
                    if ((gameObject1.typeOfObject != "wormholeEntrance") && (gameObject2.typeOfObject != "wormholeEntrance"))
                    {
                        return false;
                    }
                }

                if ((gameObject1.typeOfObject == "UHarvester" && !gameObject2.isProjectile) || (gameObject2.typeOfObject == "UHarvester" && !gameObject1.isProjectile))
                {
                    if ((gameObject1.typeOfObject != "wormholeEntrance") && (gameObject2.typeOfObject != "wormholeEntrance"))
                    {
                        return false;
                    }
                }

                // Hangar drones, and assault drones below, pass through asteroids and scrap. They
                // still collide with anything else that survives the other rules.
                if (gameObject1.typeOfObject == "hangarDrone" || gameObject2.typeOfObject == "hangarDrone")
                {
                    if (((gameObject1.typeOfObject == "asteroid") || (gameObject2.typeOfObject == "asteroid")) || ((gameObject1.typeOfObject == "scrap") || (gameObject2.typeOfObject == "scrap")))
                    {
                        return false;
                    }
                }

                if (gameObject1.typeOfObject == "assaultDrone" || gameObject2.typeOfObject == "assaultDrone")
                {
                    if (((gameObject1.typeOfObject == "asteroid") || (gameObject2.typeOfObject == "asteroid")) || ((gameObject1.typeOfObject == "scrap") || (gameObject2.typeOfObject == "scrap")))
                    {
                        return false;
                    }
                }

                // A projectile meeting a wormhole entrance or exit is flagged to warp toward that
                // wormhole's position and is reported as not colliding. No sphere test comes
                // first, so the flag is set whenever this pair is checked, and before the
                // collidable test further down.
                if (gameObject1.isProjectile)
                {
                    if (((gameObject2.typeOfObject == "wormholeEntrance") || (gameObject2.typeOfObject == "wormholeExit")))
                    {
                        Projectile gameObject = (Projectile)gameObject1;
                        gameObject.warpProjectileActive = true;
                        gameObject.warpProjectileTarget = gameObject2.position;

                        return false;
                    }
                }

                // Mirror of the warp rule for a projectile passed as gameObject2.
                if (gameObject2.isProjectile)
                {
                    if (((gameObject1.typeOfObject == "wormholeEntrance") || (gameObject1.typeOfObject == "wormholeExit")))
                    {
                        Projectile gameObject = (Projectile)gameObject2;
                        gameObject.warpProjectileActive = true;
                        gameObject.warpProjectileTarget = gameObject1.position;

                        return false;
                    }
                }

                // A projectile that hits several targets keeps a list of what it has already hit.
                // Asteroid and scrap entries are matched by exact position rather than id, other
                // entries by id, and any match skips the pair.
                if (gameObject1.isProjectile && (gameObject1.hitsMultipleTargets == true))
                {
                    for (int i = 0; i < gameObject1.projectileHitTargets.Count; i++)
                    {
                        if ((gameObject1.projectileHitTargets[i].typeOfObject == "asteroid") || (gameObject1.projectileHitTargets[i].typeOfObject == "scrap"))
                        {
                            if (gameObject1.projectileHitTargets[i].position == gameObject2.position)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // In this argument order the id match does not look at isInGroup,
                            // unlike the mirror case below.
                            if (gameObject1.projectileHitTargets[i].id == gameObject2.id)
                            {
                                //do not hit a single object twice, even if we collide with it multiple times
                                return false;
                            }
                        }
                    }
                }

                if (gameObject2.isProjectile && (gameObject2.hitsMultipleTargets == true))
                {
                    for (int i = 0; i < gameObject2.projectileHitTargets.Count; i++)
                    {
                        if ((gameObject2.projectileHitTargets[i].typeOfObject == "asteroid") || (gameObject2.projectileHitTargets[i].typeOfObject == "scrap"))
                        {
                            if (gameObject2.projectileHitTargets[i].position == gameObject1.position)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Here an id match counts only when the recorded target is not in a
                            // group, so group members can be hit again by a multi-target
                            // projectile passed as gameObject2.
                            if (gameObject2.projectileHitTargets[i].id == gameObject1.id && gameObject2.projectileHitTargets[i].isInGroup == false)
                            {
                                //do not hit a single object twice, even if we collide with it multiple times
                                return false;
                            }
                        }
                    }
                }


                // Non-collidable objects are rejected only at this point, after the wormhole
                // redirect has already been applied.
                if (gameObject1.collidable == false || gameObject2.collidable == false)
                {
                    return false;
                }

                // An object inside a group never collides with anything of its own owner.
                if (gameObject1.isInGroup || gameObject2.isInGroup)
                {
                    if (gameObject1.owner == gameObject2.owner)
                    {
                        return false;
                    }
                }

                // Same-owner objects pass through each other when either is flying in formation.
                // The exception is when a planet, a moon or a building is involved; those pairs
                // still collide.
                if (gameObject1.owner == gameObject2.owner)
                {
                    if (gameObject1.isInFormation || gameObject2.isInFormation)
                    {
                        if ((((((((gameObject1.typeOfObject != "planet") && (gameObject1.typeOfObject != "moon")) && (gameObject2.typeOfObject != "planet")) && (gameObject2.typeOfObject != "moon")) && (gameObject1.isBuilding == false)) && (gameObject2.isBuilding == false))))
                        {
                            return false;
                        }
                    }
                }

                // Heavy fighter groups of both kinds do not collide with an opposing heavy fighter
                // group of either kind.
                if (gameObject1.owner != gameObject2.owner)
                {
                    if ((((gameObject1.typeOfObject == "heavyFighterGroup") || (gameObject1.typeOfObject == "UHeavyFighterGroup")) && ((gameObject2.typeOfObject == "heavyFighterGroup") || (gameObject2.typeOfObject == "UHeavyFighterGroup"))))
                    {
                        return false;
                    }
                }

                // A frigate2Group on either side ignores non-projectile objects of other owners.
                // It still collides with enemy projectiles and with same-owner objects that passed
                // the earlier rules.
                if (gameObject1.typeOfObject == "frigate2Group" || gameObject2.typeOfObject == "frigate2Group")
                {
                    if (gameObject1.owner != gameObject2.owner && !gameObject1.isProjectile && !gameObject2.isProjectile)
                    {
                        return false;
                    }
                }

                // Command ships, centers and outposts let movable units pass through. Projectiles,
                // buildings, celestial bodies and immovable objects still collide with them, in
                // either argument order.
                if (!gameObject1.isProjectile && !gameObject2.isProjectile)
                {
                    if ((gameObject1.typeOfObject == "CommandShip" || gameObject1.typeOfObject == "CommandCenter" || gameObject1.typeOfObject == "CommandOutpost") && (!gameObject2.isBuilding && !gameObject2.isCelestialBody && gameObject2.movable == true))
                    {
                        return false;
                    }

                    if ((gameObject2.typeOfObject == "CommandShip" || gameObject2.typeOfObject == "CommandCenter" || gameObject2.typeOfObject == "CommandOutpost") && (!gameObject1.isBuilding && !gameObject1.isCelestialBody && gameObject1.movable == true))
                    {
                        return false;
                    }
                }

                // A building ignores a partner that is neither a building nor a celestial body.
                // This rule is skipped, and the pair goes on, when a projectile or one of the
                // listed types (portals, defensePlatform1, the command types or flagship) is on
                // either side.
                if (gameObject1.isBuilding || gameObject2.isBuilding)
                {
                    if (((((((((((!gameObject1.isProjectile && !gameObject2.isProjectile) && ((gameObject1.typeOfObject != "fleetPortal") && (gameObject2.typeOfObject != "fleetPortal"))) && ((gameObject1.typeOfObject != "TDPortal") && (gameObject2.typeOfObject != "TDPortal"))) && ((gameObject1.typeOfObject != "defensePlatform1") && (gameObject2.typeOfObject != "defensePlatform1"))) && ((gameObject1.typeOfObject != "CommandShip") && (gameObject2.typeOfObject != "CommandShip"))) && ((gameObject1.typeOfObject != "CommandCenter") && (gameObject2.typeOfObject != "CommandCenter"))) && ((gameObject1.typeOfObject != "CommandOutpost") && (gameObject2.typeOfObject != "CommandOutpost"))) && ((gameObject1.typeOfObject != "flagship") && (gameObject2.typeOfObject != "flagship"))))))
                    {
                        if ((gameObject1.isBuilding && !gameObject2.isBuilding) && !gameObject2.isCelestialBody)
                        {
                            return false;
                        }

                        if ((gameObject2.isBuilding && !gameObject1.isBuilding) && !gameObject1.isCelestialBody)
                        {
                            return false;
                        }
                    }
                }

                // Trade fleets pass through each other and through outposts, in either order.
                if (gameObject1.typeOfObject == "tradeFleet" && gameObject2.typeOfObject == "tradeFleet")
                {
                    return false;
                }

                if ((gameObject1.typeOfObject == "tradeFleet" && gameObject2.typeOfObject == "outpost") || (gameObject2.typeOfObject == "tradeFleet" && gameObject1.typeOfObject == "outpost"))
                {
                    return false;
                }

                // A command ship does not collide with its own modules: any building whose id
                // appears in shipBuildingModules is skipped. The three following pairs of loops
                // repeat this lookup for the other argument order and for flagship, CommandCenter
                // and CommandOutpost.
                if (gameObject1.typeOfObject == "CommandShip" && gameObject2.isBuilding)
                {
                    CommandShip commandShip1 = (CommandShip)gameObject1;

                    for (int i = 0; i < commandShip1.shipBuildingModules.Count; i++)
                    {
                        if (commandShip1.shipBuildingModules[i].id == gameObject2.id)
                        {
                            return false;
                        }
                    }
                }

                if (gameObject2.typeOfObject == "CommandShip" && gameObject1.isBuilding)
                {
                    CommandShip commandShip2 = (CommandShip)gameObject2;

                    for (int i = 0; i < commandShip2.shipBuildingModules.Count; i++)
                    {
                        if (commandShip2.shipBuildingModules[i].id == gameObject1.id)
                        {
                            return false;
                        }
                    }
                }

                // Flagship modules are found through shipBuildingModules, like the command ship's.
                if (gameObject1.typeOfObject == "flagship" && gameObject2.isBuilding)
                {
                    Flagship flagship = (Flagship)gameObject1;

                    for (int i = 0; i < flagship.shipBuildingModules.Count; i++)
                    {
                        if (flagship.shipBuildingModules[i].id == gameObject2.id)
                        {
                            return false;
                        }
                    }
                }

                if (gameObject2.typeOfObject == "flagship" && gameObject1.isBuilding)
                {
                    Flagship flagship = (Flagship)gameObject2;

                    for (int i = 0; i < flagship.shipBuildingModules.Count; i++)
                    {
                        if (flagship.shipBuildingModules[i].id == gameObject1.id)
                        {
                            return false;
                        }
                    }
                }

                // CommandCenter and CommandOutpost keep their modules in buildingModules instead.
                if (gameObject1.typeOfObject == "CommandCenter" && gameObject2.isBuilding)
                {
                    CommandCenter commandCenter1 = (CommandCenter)gameObject1;

                    for (int i = 0; i < commandCenter1.buildingModules.Count; i++)
                    {
                        if (commandCenter1.buildingModules[i].id == gameObject2.id)
                        {
                            return false;
                        }
                    }
                }

                if (gameObject2.typeOfObject == "CommandCenter" && gameObject1.isBuilding)
                {
                    CommandCenter commandCenter2 = (CommandCenter)gameObject2;

                    for (int i = 0; i < commandCenter2.buildingModules.Count; i++)
                    {
                        if (commandCenter2.buildingModules[i].id == gameObject1.id)
                        {
                            return false;
                        }
                    }
                }

                if (gameObject1.typeOfObject == "CommandOutpost" && gameObject2.isBuilding)
                {
                    CommandOutpost commandOutpost1 = (CommandOutpost)gameObject1;

                    for (int i = 0; i < commandOutpost1.buildingModules.Count; i++)
                    {
                        if (commandOutpost1.buildingModules[i].id == gameObject2.id)
                        {
                            return false;
                        }
                    }
                }

                if (gameObject2.typeOfObject == "CommandOutpost" && gameObject1.isBuilding)
                {
                    CommandOutpost commandOutpost2 = (CommandOutpost)gameObject2;

                    for (int i = 0; i < commandOutpost2.buildingModules.Count; i++)
                    {
                        if (commandOutpost2.buildingModules[i].id == gameObject1.id)
                        {
                            return false;
                        }
                    }
                }

                // Two projectiles never collide while the rules are applied. With
                // ignoresExemptions set this veto is skipped, and projectile pairs go on to the
                // sphere test.
                if (gameObject1.isProjectile && gameObject2.isProjectile)
                {
                    return false;
                }
            }

            // Lazily fills the cached hit sphere from the model. The radius is the mesh bounding
            // radius times 100 times size, and the offset is the mesh center. Each mesh overwrites
            // the last, so the final mesh's values are kept; a final mesh of radius 0.5 on an
            // object of size 2 gives modelRadius 100. With zero meshes nothing is written and
            // modelUpToDate stays false, so the model is read again on the next call.
            if (gameObject1.modelUpToDate == false)
            {
                for (int i = 0; i < gameObject1.getObjectModel().Meshes.Count; i++)
                {
                    gameObject1.modelRadius = gameObject1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * gameObject1.size;
                    gameObject1.modelOffset = gameObject1.getObjectModel().Meshes[i].BoundingSphere.Center;
                    gameObject1.modelUpToDate = true;
                }
            }

            // Same refresh for gameObject2. Both caches must be current before the forcefield pass
            // and sphere tests read them.
            if (gameObject2.modelUpToDate == false)
            {
                for (int i = 0; i < gameObject2.getObjectModel().Meshes.Count; i++)
                {
                    gameObject2.modelRadius = gameObject2.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * gameObject2.size;
                    gameObject2.modelOffset = gameObject2.getObjectModel().Meshes[i].BoundingSphere.Center;
                    gameObject2.modelUpToDate = true;
                }
            }

            //try to change what's colliding
            if (gameObject1.isProjectile && !gameObject2.isProjectile)
            {
                Projectile gameObject = (Projectile)gameObject1;

                // Only a projectile that has not yet met a forcefield is checked. After
                // hitForcefield is set, later calls leave its damage and speed alone.
                if (gameObject.hitForcefield == false)
                {
                    for (int i = 0; i < gameObject2.Weapons.Count; i++)
                    {
                        if (gameObject2.Weapons[i].forcefield != null)
                        {
                            // The projectile's own sphere is set once per forcefield-bearing
                            // weapon and stays unchanged through that weapon's mesh loop.
                            c1BoundingSphere.Center = gameObject1.modelOffset + gameObject1.position;
                            c1BoundingSphere.Radius = gameObject1.modelRadius;

                            for (int x = 0; x < gameObject2.Weapons[i].forcefield.objectModel.Meshes.Count; x++)
                            {
                                // The sphere center and the radius are both taken from the
                                // forcefield mesh. This call also overwrites
                                // gameObject2.modelRadius with the forcefield radius.
                                c2BoundingSphere = gameObject2.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere;
                                // The mesh center is local to the forcefield, so the forcefield's
                                // world position is added to it. The radius then gets the same
                                // 100-times-size scale as the model cache.
                                c2BoundingSphere.Center += gameObject2.Weapons[i].forcefield.position;
                                c2BoundingSphere.Radius = gameObject2.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject2.Weapons[i].forcefield.size;
                                gameObject2.modelRadius = gameObject2.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject2.Weapons[i].forcefield.size;

                                // On contact, damage and speed are halved only if currentLife is
                                // above 0.1. For example, damage 40 and speed 10 become 20 and 5,
                                // while a projectile with currentLife of 0.1 or less keeps both.
                                // hitForcefield is set either way.
                                if (c1BoundingSphere.Intersects(c2BoundingSphere))
                                {
                                    if (gameObject.currentLife > (0.1f))
                                    {
                                        gameObject.damage /= 2;
                                        gameObject.speed /= 2;
                                    }

                                    gameObject.hitForcefield = true;
                                }
                            }
                        }
                    }
                }
            }

            // The reverse case applies only when the projectile and the shielded object have
            // different owners, a condition the case above does not have. Here the forcefield
            // occupies c1 and the projectile c2, and gameObject1.modelRadius takes the forcefield
            // radius.
            if (gameObject2.isProjectile && !gameObject1.isProjectile && gameObject1.owner != gameObject2.owner)
            {
                Projectile gameObject = (Projectile)gameObject2;

                if (gameObject.hitForcefield == false)
                {
                    for (int i = 0; i < gameObject1.Weapons.Count; i++)
                    {
                        if (gameObject1.Weapons[i].forcefield != null)
                        {
                            for (int x = 0; x < gameObject1.Weapons[i].forcefield.objectModel.Meshes.Count; x++)
                            {
                                c1BoundingSphere = gameObject1.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere;
                                c1BoundingSphere.Center += gameObject1.Weapons[i].forcefield.position;
                                c1BoundingSphere.Radius = gameObject1.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject1.Weapons[i].forcefield.size;
                                gameObject1.modelRadius = gameObject1.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject1.Weapons[i].forcefield.size;

                                c2BoundingSphere.Center = gameObject2.modelOffset + gameObject2.position;
                                c2BoundingSphere.Radius = gameObject2.modelRadius;

                                if (c1BoundingSphere.Intersects(c2BoundingSphere))
                                {
                                    // Damage halves and speed drops to a third, so 40 and 9 become
                                    // 20 and 3, again only once currentLife is above 0.1.
                                    if (gameObject.currentLife > (0.1f))
                                    {
                                        gameObject.damage /= 2;
                                        gameObject.speed /= 3;
                                    }

                                    // The display shape is squashed on X and widened on Y and Z
                                    // whatever the lifetime: (1, 1, 1) becomes (0.66, 1.25, 1.25).
                                    gameObject.displayShape.X *= (float)(0.66);
                                    gameObject.displayShape.Y *= (float)(1.25);
                                    gameObject.displayShape.Z *= (float)(1.25);

                                    gameObject.hitForcefield = true;
                                }
                            }
                        }
                    }
                }
            }

            // Rebuilds both spheres from the cached offsets and positions for the main test. A
            // modelRadius replaced by a forcefield radius in the pass above is used here too.
            // Because modelUpToDate is already true, that radius is not recomputed on later calls.
            c1BoundingSphere.Center = gameObject1.modelOffset + gameObject1.position;
            c1BoundingSphere.Radius = gameObject1.modelRadius;
            c2BoundingSphere.Center = gameObject2.modelOffset + gameObject2.position;
            c2BoundingSphere.Radius = gameObject2.modelRadius;

            // For a non-projectile unit against a celestial body, the body's sphere grows by a
            // quarter, e.g. radius 800 becomes 1000, so contact is detected sooner. Pairs with a
            // tradeShip take the other branch and keep the body's radius as it is.
            if (gameObject1.typeOfObject != "tradeShip" && gameObject2.typeOfObject != "tradeShip")
            {
                if (gameObject1.isUnit && !gameObject1.isProjectile && gameObject2.isCelestialBody)
                {
                    c2BoundingSphere.Radius *= (float)1.25;
                }

                if (gameObject2.isUnit && !gameObject2.isProjectile && gameObject1.isCelestialBody)
                {
                    c1BoundingSphere.Radius *= (float)1.25;
                }
            }
            else
            {
                if (gameObject1.isUnit && !gameObject1.isProjectile && gameObject2.isCelestialBody)
                {
                    c2BoundingSphere.Radius *= (float)1.0;
                }

                if (gameObject2.isUnit && !gameObject2.isProjectile && gameObject1.isCelestialBody)
                {
                    c1BoundingSphere.Radius *= (float)1.0;
                }
            }

            // Only for a projectile passed as gameObject1, a CommandCenter target shrinks to 40%
            // and a CommandOutpost to 15% of its radius, so 500 becomes 200 or 75. With the
            // projectile as gameObject2, no shrink happens.
            if (gameObject1.isProjectile)
            {
                if (gameObject2.typeOfObject == "CommandCenter")
                {
                    c2BoundingSphere.Radius *= (float)(0.40);
                }

                if (gameObject2.typeOfObject == "CommandOutpost")
                {
                    c2BoundingSphere.Radius *= (float)(0.15);
                }
            }

            // A pair with a projectile needs both sphere overlap and an owner relationship other
            // than "allies".
            if (gameObject1.isProjectile || gameObject2.isProjectile)
            {
                if (c1BoundingSphere.Intersects(c2BoundingSphere) && game.level1.getPlayersRelationship(gameObject1.owner, gameObject2.owner) != "allies")
                {
                    // If either object has several hit spheres, the per-sphere test gives the
                    // answer, except when an asteroid is involved, where the single-sphere result
                    // stands.
                    if (gameObject1.hasMultipleHitSpheres == true || gameObject2.hasMultipleHitSpheres == true)
                    {
                        if (gameObject1.typeOfObject != "asteroid" && gameObject2.typeOfObject != "asteroid")
                        {
                            return CollidesWithMulti(gameObject1, gameObject2);
                        }
                    }

                    return true;
                }
            }
            else
            {
                // Two non-projectiles: a coarse overlap is refined by CollidesWithMulti when hit
                // spheres exist. Asteroids again keep the coarse answer.
                if (c1BoundingSphere.Intersects(c2BoundingSphere))
                {
                    bool collisionAccurate = true;

                    if (gameObject1.hasMultipleHitSpheres == true || gameObject2.hasMultipleHitSpheres == true)
                    {
                        if (gameObject1.typeOfObject != "asteroid" && gameObject2.typeOfObject != "asteroid")
                        {
                            collisionAccurate = CollidesWithMulti(gameObject1, gameObject2);

                            // When the fine test says no, the pair can still count as colliding if
                            // the two objects are not heading the same way. Unit vectors toward
                            // each destination and the facing directions are each compared by dot
                            // product.
                            if (!collisionAccurate)
                            {
                                Vector3 gameObject1ScaledDestination = gameObject1.destination - gameObject1.position;
                                float distanceInUnits1 = gameObject1ScaledDestination.Length();
                                gameObject1ScaledDestination.Normalize();
                                Vector3 gameObject2ScaledDestination = gameObject2.destination - gameObject2.position;
                                float distanceInUnits2 = gameObject2ScaledDestination.Length();
                                gameObject2ScaledDestination.Normalize();
                                float dotProductRelation1 = Vector3.Dot(gameObject1ScaledDestination, gameObject2ScaledDestination);

                                // An object already at its destination has no heading toward it,
                                // so the relation is forced to -1. Its distance of 0 is also below
                                // 250000, so such a pair always falls back to colliding.
                                if (distanceInUnits1 == 0 || distanceInUnits2 == 0)
                                {
                                    dotProductRelation1 = -1;
                                }

                                Vector3 gameObject1DirVec = gameObject1.direction;
                                gameObject1DirVec.Normalize();
                                Vector3 gameObject2DirVec = gameObject2.direction;
                                gameObject2DirVec.Normalize();
                                float dotProductRelation2 = Vector3.Dot(gameObject1DirVec, gameObject2DirVec);

                                // A dot below 0.8 means more than about 37 degrees apart. Example:
                                // destination headings with dot 0.5 and one object 100000 units
                                // from its goal give a collision. Dots of 0.9 and 0.95 leave the
                                // fine test's false in place.
                                if (dotProductRelation1 < (0.8) || dotProductRelation2 < (0.8))
                                {
                                    if ((distanceInUnits1 < (250000)) || (distanceInUnits2 < (250000)))
                                    {
                                        collisionAccurate = true;
                                    }
                                }
                            }
                        }
                    }

                    if (collisionAccurate == true)
                    {
                        //if one of the objects is a planet, check against ignore lists
                        if (gameObject1.isCelestialBody && (gameObject2.moveOrders.Count > 0))
                        {
                            bool ignoreThisIDAlready = false;

                            // A linear scan of the whole list; duplicate ids simply set the flag
                            // again.
                            for (int x = 0; x < gameObject2.moveOrders[0].ignoreIDs.Count; x++)
                            {
                                if (gameObject2.moveOrders[0].ignoreIDs[x] == gameObject1.id)
                                {
                                    ignoreThisIDAlready = true;
                                }
                            }

                            if (ignoreThisIDAlready == false)
                            {
                                gameObject2.FindAngleBetweenDirections(gameObject2, gameObject1);

                                // A two-dimensional cross product in the X-Z plane of the heading
                                // to the destination and the offset to the body; its sign tells
                                // which side of the path the body lies on. Example: a mover at the
                                // origin heading to (10,0,0), with a body at (5,0,3), gives 10*3 -
                                // 0*5 = 30; a body at (5,0,-3) gives -30.
                                float incomingPointFieldResult = (gameObject2.moveOrders[0].destination.X - gameObject2.position.X) * (gameObject1.position.Z - gameObject2.position.Z) - (gameObject2.moveOrders[0].destination.Z - gameObject2.position.Z) * (gameObject1.position.X - gameObject2.position.X);

                                MoveOrder moMoveOrder = new MoveOrder();
                                MoveOrderOffset moveOrderOffset = new MoveOrderOffset();
                                MoveOrderIntermediate moMOIntermediate = new MoveOrderIntermediate();

                                Vector3 vectorToThePlanet = gameObject1.position - gameObject2.position;

                                // A negative side flips the vector so the sidestep built from it
                                // points away from the body. In the example, the body at (5,0,3)
                                // keeps (5,0,3), and the one at (5,0,-3) gives (-5,0,3).
                                if (incomingPointFieldResult < 0)
                                {
                                    vectorToThePlanet = gameObject2.position - gameObject1.position;
                                }

                                Vector3 vector2ToThePlanet = gameObject1.position - gameObject2.position;
                                vector2ToThePlanet.Normalize();
                                Vector3 dirVectorToDestination = (gameObject2.moveOrders[0].destination - gameObject2.position);
                                dirVectorToDestination.Normalize();
                                bool addMoOrder = true;

                                // A body behind the mover (negative dot between its path and the
                                // direction to the body) gets no detour. Existing offset orders
                                // are dropped, but the id is still added to ignoreIDs so the body
                                // is not considered again.
                                if (Vector3.Dot(dirVectorToDestination, vector2ToThePlanet) < 0)
                                {
                                    //behind us
                                    addMoOrder = false;
                                    gameObject2.moveOrders[0].offsetMoveOrders.Clear();
                                }

                                // Turns the vector a quarter turn in the X-Z plane and shortens it
                                // to a quarter, keeping Y. From (5,0,3) this gives (0.75, 0,
                                // -1.25), and from (-5,0,3) it gives (0.75, 0, 1.25); in both
                                // cases the step leads away from the body.
                                Vector3 perpVector = new Vector3((vectorToThePlanet.Z / 4), vectorToThePlanet.Y, (-vectorToThePlanet.X / 4));
                                moMOIntermediate.destination = gameObject2.position + perpVector;

                                moMoveOrder.destination = gameObject2.position + perpVector;
                                moveOrderOffset.destination = gameObject2.position + perpVector;

                                // For a body ahead, old offsets are replaced by a single offset
                                // order at the current position plus the sidestep. The body's id
                                // and any ignoreIDs of the second move order are appended to the
                                // first order, so bodies ignored by the next order carry forward.
                                if (addMoOrder == true)
                                {
                                    gameObject2.moveOrders[0].offsetMoveOrders.Clear();

                                    moMoveOrder.intermediateMoveOrders.Add(moMOIntermediate);
                                    gameObject2.moveOrders[0].ignoreIDs.Add(gameObject1.id);
                                    gameObject2.moveOrders[0].offsetMoveOrders.Add(moveOrderOffset);

                                    if (gameObject2.moveOrders.Count > 1)
                                    {
                                        for (int x = 0; x < gameObject2.moveOrders[1].ignoreIDs.Count; x++)
                                        {
                                            gameObject2.moveOrders[0].ignoreIDs.Add(gameObject2.moveOrders[1].ignoreIDs[x]);
                                        }
                                    }

                                    gameObject2.moveOrders[0].ignoreIDs.Add(gameObject1.id);
                                }
                                else
                                {
                                    gameObject2.moveOrders[0].ignoreIDs.Add(gameObject1.id);
                                }
                            }
                        }

                        // Reached for every accepted non-projectile hit, whether or not a detour
                        // was added.
                        return true;
                    }
                }
            }

            // Reached when the spheres miss, when a projectile's owners are allies, or when the
            // multi-sphere test and the heading fallback both reject the pair.
            return false;
        }

        /// <summary>
        /// Tests each hit sphere of gameObject1 against each hit sphere of gameObject2 and returns
        /// true on the first overlapping pair. An object without hasMultipleHitSpheres, or whose
        /// list holds exactly one sphere, uses its cached model sphere instead; an empty list means
        /// no iterations and a false result. Listed spheres keep their stored radius, without the
        /// 100-times-size scale. Like its callers, this method writes both shared scratch spheres.
        /// </summary>
        public bool CollidesWithMulti(EmpyreanFrontier.GameObject gameObject1, EmpyreanFrontier.GameObject gameObject2)
        {
            // The same lazy cache refresh is repeated here so the model spheres are current even
            // when this method is the entry point.
            if (gameObject1.modelUpToDate == false)
            {
                for (int i = 0; i < gameObject1.getObjectModel().Meshes.Count; i++)
                {
                    gameObject1.modelRadius = gameObject1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * gameObject1.size;
                    gameObject1.modelOffset = gameObject1.getObjectModel().Meshes[i].BoundingSphere.Center;
                    gameObject1.modelUpToDate = true;
                }
            }

            if (gameObject2.modelUpToDate == false)
            {
                for (int i = 0; i < gameObject2.getObjectModel().Meshes.Count; i++)
                {
                    gameObject2.modelRadius = gameObject2.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * gameObject2.size;
                    gameObject2.modelOffset = gameObject2.getObjectModel().Meshes[i].BoundingSphere.Center;
                    gameObject2.modelUpToDate = true;
                }
            }

            // One pass means the model sphere; any other count walks the listed hit spheres.
            int numberOfG1Hitboxes = 1;

            if (gameObject1.hasMultipleHitSpheres)
            {
                numberOfG1Hitboxes = gameObject1.multipleHitSpheres.Count;
            }

            // The model sphere is gameObject1's default and is set once. It is replaced on each
            // pass only when several hit spheres are listed.
            c1BoundingSphere.Center = gameObject1.modelOffset + gameObject1.position;
            c1BoundingSphere.Radius = gameObject1.modelRadius;

            for (int i = 0; i < numberOfG1Hitboxes; i++)
            {
                if (numberOfG1Hitboxes != 1)
                {
                    c1BoundingSphere = gameObject1.multipleHitSpheres[i];
                    c1BoundingSphere.Center += gameObject1.position;

                    // The stored center is a local offset, rotated about X, then Y, then Z as the
                    // product is written, and then added to the position. Example: a local center
                    // (0,0,10) with only a quarter-turn Y rotation ends at about (10,0,0) before
                    // the position is added.
                    Matrix directionMatrix1 = Matrix.CreateRotationX(gameObject1.directionRadians.X) * Matrix.CreateRotationY(gameObject1.directionRadians.Y) * Matrix.CreateRotationZ(gameObject1.directionRadians.Z);
                    Vector3 transformedPosition1 = Vector3.Transform(gameObject1.multipleHitSpheres[i].Center, directionMatrix1);

                    c1BoundingSphere.Center = gameObject1.position + transformedPosition1;
                }

                int numberOfG2Hitboxes = 1;
                if (gameObject2.hasMultipleHitSpheres)
                {
                    numberOfG2Hitboxes = gameObject2.multipleHitSpheres.Count;
                }

                // gameObject2's sphere is reset from the model cache on every outer pass, because
                // the inner loop may have replaced it with a listed hit sphere.
                c2BoundingSphere.Center = gameObject2.modelOffset + gameObject2.position;
                c2BoundingSphere.Radius = gameObject2.modelRadius;

                // Against a celestial body the body's sphere grows by half, e.g. 800 to 1200, more
                // than the quarter used in the single-sphere test. The growth applies to the model
                // sphere; a listed hit sphere loaded in the inner loop replaces it with its stored
                // radius.
                if (gameObject1.isUnit && !gameObject1.isProjectile && gameObject2.isCelestialBody)
                {
                    c2BoundingSphere.Radius *= (float)1.5;
                }

                if (gameObject2.isUnit && !gameObject2.isProjectile && gameObject1.isCelestialBody)
                {
                    c1BoundingSphere.Radius *= (float)1.5;
                }

                for (int x = 0; x < numberOfG2Hitboxes; x++)
                {
                    if (numberOfG2Hitboxes != 1)
                    {
                        c2BoundingSphere = gameObject2.multipleHitSpheres[x];
                        c2BoundingSphere.Center += gameObject2.position;

                        Matrix directionMatrix2 = Matrix.CreateRotationX(gameObject2.directionRadians.X) * Matrix.CreateRotationY(gameObject2.directionRadians.Y) * Matrix.CreateRotationZ(gameObject2.directionRadians.Z);
                        Vector3 transformedPosition2 = Vector3.Transform(gameObject2.multipleHitSpheres[x].Center, directionMatrix2);

                        c2BoundingSphere.Center = gameObject2.position + transformedPosition2;
                    }

                    // For a projectile pair, the alliance check is repeated for each sphere pair,
                    // so allies never collide.
                    if (gameObject1.isProjectile || gameObject2.isProjectile)
                    {
                        if (c1BoundingSphere.Intersects(c2BoundingSphere) && game.level1.getPlayersRelationship(gameObject1.owner, gameObject2.owner) != "allies")
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (c1BoundingSphere.Intersects(c2BoundingSphere))
                        {
                            bool collisionAccurate = true;

                            if (collisionAccurate == true)
                            {
                                // When a celestial body meets a unit following a rally path, the
                                // unit's targets are cleared and a sidestep segment may be placed
                                // at the front of its path. The segment runs from the unit's
                                // position to that position plus the vector to the body, turned a
                                // quarter and scaled by 0.75.
                                if (gameObject1.isCelestialBody && (gameObject2.rallyLines.path.Count > 0))
                                {
                                    gameObject2.targetObjects.Clear();
                                    RallyLineSegment rld = new RallyLineSegment();
                                    rld.startPos = gameObject2.position;

                                    Vector3 vectorToThePlanet1 = (gameObject1.position - gameObject2.position);
                                    // Example: a body 400 units along +X gives a perpendicular of
                                    // (0, 0, -300), an end 300 units to the side.
                                    Vector3 perpVector = new Vector3((vectorToThePlanet1.Z * (float)(0.75)), vectorToThePlanet1.Y, -(vectorToThePlanet1.X * (float)(0.75)));

                                    if (Vector3.Distance(gameObject1.position, gameObject2.position + perpVector) <= Vector3.Distance(gameObject1.position, gameObject2.position - perpVector))
                                    {
                                        rld.endPos = gameObject2.position + perpVector;
                                    }
                                    else
                                    {
                                        rld.endPos = gameObject2.position + perpVector;
                                    }

                                    // The segment is inserted only if its end is nearer than the
                                    // end of the current first segment, e.g. 300 against 1000
                                    // units; otherwise the path keeps its order. The count check
                                    // above guarantees a first segment exists.
                                    if (Vector3.Distance(gameObject2.position, rld.endPos) < Vector3.Distance(gameObject2.position, gameObject2.rallyLines.path[0].endPos))
                                    {
                                        gameObject2.rallyLines.path.Insert(0, rld);
                                    }
                                }

                                // Any overlapping non-projectile sphere pair reports a hit,
                                // whether or not the path changed.
                                return true;
                            }
                        }
                    }
                }
            }

            // No sphere pair overlapped, or the owners of a projectile pair are allies.
            return false;
        }

        /// <summary>
        /// A variant of CollidesWith with its own fixed rule set, always applied, with no
        /// ignoresExemptions switch. It lacks the shielded-fighter, wormhole-warp, trade-fleet,
        /// flagship-module and command-radius rules, and has no heading fallback after a failed
        /// multi-sphere test. A simpler building rule, which separates any building from any
        /// movable non-building, replaces the rules about buildings and command structures.
        /// </summary>
        public bool CollidesWithCC(EmpyreanFrontier.GameObject gameObject1, EmpyreanFrontier.GameObject gameObject2)
        {
            // Same sprite veto as CollidesWith, checked only for gameObject1.
            if (gameObject1.typeOfObject == "spriteEffectExplosion4")
            {
                return false;
            }

            // Expired projectiles are skipped unless they are area-of-effect, as in CollidesWith.
            if (gameObject2.isProjectile)
            {
                Projectile projectile2 = (Projectile)gameObject2;

                if ((projectile2.currentLife >= projectile2.lifespan) && (projectile2.isAoE == false))
                {
                    return false;
                }
            }

            if (gameObject1.isProjectile)
            {
                Projectile projectile3 = (Projectile)gameObject1;

                if ((projectile3.currentLife >= projectile3.lifespan) && (projectile3.isAoE == false))
                {
                    return false;
                }
            }

            // Unfinished buildings pass through other buildings unless a portal type is involved.
            if ((gameObject1.percentBuilt != 100f) || (gameObject2.percentBuilt != 100f))
            {
                if (((gameObject1.isBuilding && gameObject2.isBuilding) && (((gameObject1.typeOfObject != "fleetPortal") && (gameObject2.typeOfObject != "fleetPortal")) && (gameObject1.typeOfObject != "TDPortal"))) && (gameObject2.typeOfObject != "TDPortal"))
                {
                    return false;
                }
            }

            // Different star systems never collide; currentSystem must be non-null on both
            // objects.
            if (gameObject1.currentSystem.systemID != gameObject2.currentSystem.systemID)
            {
                return false;
            }

            // Harvesters collide only with projectiles and a wormholeEntrance.
            if ((gameObject1.typeOfObject == "harvester" && !gameObject2.isProjectile) || (gameObject2.typeOfObject == "harvester" && !gameObject1.isProjectile))
            {
                if ((gameObject1.typeOfObject != "wormholeEntrance") && (gameObject2.typeOfObject != "wormholeEntrance"))
                {
                    return false;
                }
            }

            if ((gameObject1.typeOfObject == "UHarvester" && !gameObject2.isProjectile) || (gameObject2.typeOfObject == "UHarvester" && !gameObject1.isProjectile))
            {
                if ((gameObject1.typeOfObject != "wormholeEntrance") && (gameObject2.typeOfObject != "wormholeEntrance"))
                {
                    return false;
                }
            }

            // Drones pass through asteroids and scrap.
            if (gameObject1.typeOfObject == "hangarDrone" || gameObject2.typeOfObject == "hangarDrone")
            {
                if (((gameObject1.typeOfObject == "asteroid") || (gameObject2.typeOfObject == "asteroid")) || ((gameObject1.typeOfObject == "scrap") || (gameObject2.typeOfObject == "scrap")))
                {
                    return false;
                }
            }

            if (gameObject1.typeOfObject == "assaultDrone" || gameObject2.typeOfObject == "assaultDrone")
            {
                if (((gameObject1.typeOfObject == "asteroid") || (gameObject2.typeOfObject == "asteroid")) || ((gameObject1.typeOfObject == "scrap") || (gameObject2.typeOfObject == "scrap")))
                {
                    return false;
                }
            }

            // Unlike CollidesWith, both argument orders here skip only recorded targets that are
            // not in a group, so group members can be hit again from either side.
            if (gameObject1.isProjectile && (gameObject1.hitsMultipleTargets == true))
            {
                for (int i = 0; i < gameObject1.projectileHitTargets.Count; i++)
                {
                    if ((gameObject1.projectileHitTargets[i].typeOfObject == "asteroid") || (gameObject1.projectileHitTargets[i].typeOfObject == "scrap"))
                    {
                        if (gameObject1.projectileHitTargets[i].position == gameObject2.position)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (gameObject1.projectileHitTargets[i].id == gameObject2.id && gameObject1.projectileHitTargets[i].isInGroup == false)
                        {//do not hit a single object twice, even if we collide with it multiple times
                            return false;
                        }
                    }
                }
            }

            if (gameObject2.isProjectile && (gameObject2.hitsMultipleTargets == true))
            {
                for (int i = 0; i < gameObject2.projectileHitTargets.Count; i++)
                {
                    if ((gameObject2.projectileHitTargets[i].typeOfObject == "asteroid") || (gameObject2.projectileHitTargets[i].typeOfObject == "scrap"))
                    {
                        if (gameObject2.projectileHitTargets[i].position == gameObject1.position)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (gameObject2.projectileHitTargets[i].id == gameObject1.id && gameObject2.projectileHitTargets[i].isInGroup == false)
                        {//do not hit a single object twice, even if we collide with it multiple times
                            return false;
                        }
                    }
                }
            }

            // Non-collidable objects drop out here; there is no wormhole rule before this point in
            // this variant.
            if (gameObject1.collidable == false || gameObject2.collidable == false)
            {
                return false;
            }

            // Grouped objects never collide with their own owner's objects.
            if (gameObject1.isInGroup || gameObject2.isInGroup)
            {
                if (gameObject1.owner == gameObject2.owner)
                {
                    return false;
                }
            }

            // Same-owner formation members pass through each other, except with planets, moons or
            // buildings.
            if (gameObject1.owner == gameObject2.owner)
            {
                if (gameObject1.isInFormation || gameObject2.isInFormation)
                {
                    if ((((((((gameObject1.typeOfObject != "planet") && (gameObject1.typeOfObject != "moon")) && (gameObject2.typeOfObject != "planet")) && (gameObject2.typeOfObject != "moon")) && (gameObject1.isBuilding == false)) && (gameObject2.isBuilding == false))))
                    {
                        return false;
                    }
                }
            }

            // A building and a movable non-building never collide in this variant, in either order
            // and whatever their types. Immovable objects and other buildings go on to the later
            // checks.
            if (gameObject1.isBuilding && (gameObject2.movable == true && gameObject2.isBuilding == false))
            {
                return false;
            }

            if ((gameObject1.movable == true && gameObject1.isBuilding == false) && gameObject2.isBuilding)
            {
                return false;
            }

            // Opposing heavy fighter groups pass through each other.
            if (gameObject1.owner != gameObject2.owner)
            {
                if ((((gameObject1.typeOfObject == "heavyFighterGroup") || (gameObject1.typeOfObject == "UHeavyFighterGroup")) && ((gameObject2.typeOfObject == "heavyFighterGroup") || (gameObject2.typeOfObject == "UHeavyFighterGroup"))))
                {
                    return false;
                }
            }

            // A frigate2Group ignores non-projectiles of other owners.
            if (gameObject1.typeOfObject == "frigate2Group" || gameObject2.typeOfObject == "frigate2Group")
            {
                if (gameObject1.owner != gameObject2.owner && !gameObject1.isProjectile && !gameObject2.isProjectile)
                {
                    return false;
                }
            }

            // Module lookups skip collisions between a CommandShip, CommandCenter or
            // CommandOutpost and its own modules, matched by id in both orders; flagship modules
            // are not checked in this variant.
            if (gameObject1.typeOfObject == "CommandShip" && gameObject2.isBuilding)
            {
                CommandShip commandShip1 = (CommandShip)gameObject1;

                for (int i = 0; i < commandShip1.shipBuildingModules.Count; i++)
                {
                    if (commandShip1.shipBuildingModules[i].id == gameObject2.id)
                    {
                        return false;
                    }
                }
            }

            if (gameObject2.typeOfObject == "CommandShip" && gameObject1.isBuilding)
            {
                CommandShip commandShip2 = (CommandShip)gameObject2;

                for (int i = 0; i < commandShip2.shipBuildingModules.Count; i++)
                {
                    if (commandShip2.shipBuildingModules[i].id == gameObject1.id)
                    {
                        return false;
                    }
                }
            }

            if (gameObject1.typeOfObject == "CommandCenter" && gameObject2.isBuilding)
            {
                CommandCenter commandCenter1 = (CommandCenter)gameObject1;

                for (int i = 0; i < commandCenter1.buildingModules.Count; i++)
                {
                    if (commandCenter1.buildingModules[i].id == gameObject2.id)
                    {
                        return false;
                    }
                }
            }

            if (gameObject2.typeOfObject == "CommandCenter" && gameObject1.isBuilding)
            {
                CommandCenter commandCenter2 = (CommandCenter)gameObject2;

                for (int i = 0; i < commandCenter2.buildingModules.Count; i++)
                {
                    if (commandCenter2.buildingModules[i].id == gameObject1.id)
                    {
                        return false;
                    }
                }
            }

            if (gameObject1.typeOfObject == "CommandOutpost" && gameObject2.isBuilding)
            {
                CommandOutpost commandOutpost1 = (CommandOutpost)gameObject1;

                for (int i = 0; i < commandOutpost1.buildingModules.Count; i++)
                {
                    if (commandOutpost1.buildingModules[i].id == gameObject2.id)
                    {
                        return false;
                    }
                }
            }

            if (gameObject2.typeOfObject == "CommandOutpost" && gameObject1.isBuilding)
            {
                CommandOutpost commandOutpost2 = (CommandOutpost)gameObject2;

                for (int i = 0; i < commandOutpost2.buildingModules.Count; i++)
                {
                    if (commandOutpost2.buildingModules[i].id == gameObject1.id)
                    {
                        return false;
                    }
                }
            }

            // Two projectiles are always rejected in this variant.
            if (gameObject1.isProjectile && gameObject2.isProjectile)
            {
                return false;
            }

            // Same lazy model cache refresh, run after all vetoes so every cast above has already
            // passed.
            if (gameObject1.modelUpToDate == false)
            {
                for (int i = 0; i < gameObject1.getObjectModel().Meshes.Count; i++)
                {
                    gameObject1.modelRadius = gameObject1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * gameObject1.size;
                    gameObject1.modelOffset = gameObject1.getObjectModel().Meshes[i].BoundingSphere.Center;
                    gameObject1.modelUpToDate = true;
                }
            }

            if (gameObject2.modelUpToDate == false)
            {
                for (int i = 0; i < gameObject2.getObjectModel().Meshes.Count; i++)
                {
                    gameObject2.modelRadius = gameObject2.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * gameObject2.size;
                    gameObject2.modelOffset = gameObject2.getObjectModel().Meshes[i].BoundingSphere.Center;
                    gameObject2.modelUpToDate = true;
                }
            }

            //try to change what's colliding
            if (gameObject1.isProjectile && !gameObject2.isProjectile)
            {
                Projectile gameObject = (Projectile)gameObject1;

                // The forcefield pass matches CollidesWith: the projectile is weakened once, and
                // the shielded object's modelRadius takes the forcefield radius.
                if (gameObject.hitForcefield == false)
                {
                    for (int i = 0; i < gameObject2.Weapons.Count; i++)
                    {
                        if (gameObject2.Weapons[i].forcefield != null)
                        {
                            c1BoundingSphere.Center = gameObject1.modelOffset + gameObject1.position;
                            c1BoundingSphere.Radius = gameObject1.modelRadius;

                            for (int x = 0; x < gameObject2.Weapons[i].forcefield.objectModel.Meshes.Count; x++)
                            {
                                c2BoundingSphere = gameObject2.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere;
                                c2BoundingSphere.Center += gameObject2.Weapons[i].forcefield.position;
                                c2BoundingSphere.Radius = gameObject2.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject2.Weapons[i].forcefield.size;
                                gameObject2.modelRadius = gameObject2.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject2.Weapons[i].forcefield.size;

                                if (c1BoundingSphere.Intersects(c2BoundingSphere))
                                {
                                    if (gameObject.currentLife > (0.1f))
                                    {
                                        gameObject.damage /= 2;
                                        gameObject.speed /= 2;
                                    }

                                    gameObject.hitForcefield = true;
                                }
                            }
                        }
                    }
                }
            }

            // Reverse forcefield case, again only for different owners, with the same damage,
            // speed and shape changes.
            if (gameObject2.isProjectile && !gameObject1.isProjectile && gameObject1.owner != gameObject2.owner)
            {
                Projectile gameObject = (Projectile)gameObject2;

                if (gameObject.hitForcefield == false)
                {
                    for (int i = 0; i < gameObject1.Weapons.Count; i++)
                    {
                        if (gameObject1.Weapons[i].forcefield != null)
                        {
                            for (int x = 0; x < gameObject1.Weapons[i].forcefield.objectModel.Meshes.Count; x++)
                            {
                                c1BoundingSphere = gameObject1.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere;
                                c1BoundingSphere.Center += gameObject1.Weapons[i].forcefield.position;
                                c1BoundingSphere.Radius = gameObject1.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject1.Weapons[i].forcefield.size;
                                gameObject1.modelRadius = gameObject1.Weapons[i].forcefield.objectModel.Meshes[x].BoundingSphere.Radius * 100 * gameObject1.Weapons[i].forcefield.size;

                                c2BoundingSphere.Center = gameObject2.modelOffset + gameObject2.position;
                                c2BoundingSphere.Radius = gameObject2.modelRadius;

                                if (c1BoundingSphere.Intersects(c2BoundingSphere))
                                {
                                    if (gameObject.currentLife > (0.1f))
                                    {
                                        gameObject.damage /= 2;
                                        gameObject.speed /= 3;
                                    }

                                    gameObject.displayShape.X *= (float)(0.66);
                                    gameObject.displayShape.Y *= (float)(1.25);
                                    gameObject.displayShape.Z *= (float)(1.25);

                                    gameObject.hitForcefield = true;
                                }
                            }
                        }
                    }
                }
            }

            // The main sphere setup matches CollidesWith, including the quarter enlargement of
            // celestial bodies, but command structures keep their full radius against projectiles.
            c1BoundingSphere.Center = gameObject1.modelOffset + gameObject1.position;
            c1BoundingSphere.Radius = gameObject1.modelRadius;
            c2BoundingSphere.Center = gameObject2.modelOffset + gameObject2.position;
            c2BoundingSphere.Radius = gameObject2.modelRadius;

            if (gameObject1.typeOfObject != "tradeShip" && gameObject2.typeOfObject != "tradeShip")
            {
                if (gameObject1.isUnit && !gameObject1.isProjectile && gameObject2.isCelestialBody)
                {
                    c2BoundingSphere.Radius *= (float)1.25;
                }

                if (gameObject2.isUnit && !gameObject2.isProjectile && gameObject1.isCelestialBody)
                {
                    c1BoundingSphere.Radius *= (float)1.25;
                }
            }
            else
            {
                if (gameObject1.isUnit && !gameObject1.isProjectile && gameObject2.isCelestialBody)
                {
                    c2BoundingSphere.Radius *= (float)1.0;
                }

                if (gameObject2.isUnit && !gameObject2.isProjectile && gameObject1.isCelestialBody)
                {
                    c1BoundingSphere.Radius *= (float)1.0;
                }
            }

            // Projectile pairs need overlap and owners that are not allies, refined by hit spheres
            // unless an asteroid is involved.
            if (gameObject1.isProjectile || gameObject2.isProjectile)
            {
                if (c1BoundingSphere.Intersects(c2BoundingSphere) && game.level1.getPlayersRelationship(gameObject1.owner, gameObject2.owner) != "allies")
                {
                    if (gameObject1.hasMultipleHitSpheres == true || gameObject2.hasMultipleHitSpheres == true)
                    {
                        if (gameObject1.typeOfObject != "asteroid" && gameObject2.typeOfObject != "asteroid")
                        {
                            return CollidesWithMulti(gameObject1, gameObject2);
                        }
                    }

                    return true;
                }
            }
            else
            {
                // For non-projectile pairs, a failed multi-sphere refinement is final here, with
                // no heading fallback.
                if (c1BoundingSphere.Intersects(c2BoundingSphere))
                {
                    bool collisionAccurate = true;

                    if (gameObject1.hasMultipleHitSpheres == true || gameObject2.hasMultipleHitSpheres == true)
                    {
                        if (gameObject1.typeOfObject != "asteroid" && gameObject2.typeOfObject != "asteroid")
                        {
                            collisionAccurate = CollidesWithMulti(gameObject1, gameObject2);
                        }
                    }

                    if (collisionAccurate == true)
                    {
                        //if one of the objects is a planet or star, check against ignore lists
                        if (gameObject1.isCelestialBody && (gameObject2.moveOrders.Count > 0))
                        {
                            bool ignoreThisIDAlready = false;

                            for (int x = 0; x < gameObject2.moveOrders[0].ignoreIDs.Count; x++)
                            {
                                if (gameObject2.moveOrders[0].ignoreIDs[x] == gameObject1.id)
                                {
                                    ignoreThisIDAlready = true;
                                }
                            }

                            if (ignoreThisIDAlready == false)
                            {
                                gameObject2.FindAngleBetweenDirections(gameObject2, gameObject1);

                                float incomingPointFieldResult = (gameObject2.moveOrders[0].destination.X - gameObject2.position.X) * (gameObject1.position.Z - gameObject2.position.Z) - (gameObject2.moveOrders[0].destination.Z - gameObject2.position.Z) * (gameObject1.position.X - gameObject2.position.X);

                                MoveOrder moMoveOrder = new MoveOrder();
                                MoveOrderOffset moveOrderOffset = new MoveOrderOffset();
                                MoveOrderIntermediate moMOIntermediate = new MoveOrderIntermediate();

                                Vector3 vectorToThePlanet = gameObject1.position - gameObject2.position;

                                if (incomingPointFieldResult < 0)
                                {
                                    vectorToThePlanet = gameObject2.position - gameObject1.position;
                                }

                                Vector3 vector2ToThePlanet = gameObject1.position - gameObject2.position;
                                vector2ToThePlanet.Normalize();
                                Vector3 dirVectorToDestination = (gameObject2.moveOrders[0].destination - gameObject2.position);
                                dirVectorToDestination.Normalize();
                                bool addMoOrder = true;

                                // A body behind the mover clears offsets and is only recorded in
                                // ignoreIDs.
                                if (Vector3.Dot(dirVectorToDestination, vector2ToThePlanet) < 0)
                                {//behind us
                                    addMoOrder = false;
                                    gameObject2.moveOrders[0].offsetMoveOrders.Clear();
                                }

                                // Example: a vector to the body of (8,0,4) gives a sidestep of (1,
                                // 0, -2).
                                Vector3 perpVector = new Vector3((vectorToThePlanet.Z / 4), vectorToThePlanet.Y, (-vectorToThePlanet.X / 4));
                                moMOIntermediate.destination = gameObject2.position + perpVector;

                                moMoveOrder.destination = gameObject2.position + perpVector;
                                moveOrderOffset.destination = gameObject2.position + perpVector;

                                // For a body ahead, a single offset order replaces the old ones,
                                // and the second order's ignoreIDs are copied into the first.
                                if (addMoOrder == true)
                                {
                                    gameObject2.moveOrders[0].offsetMoveOrders.Clear();

                                    moMoveOrder.intermediateMoveOrders.Add(moMOIntermediate);
                                    gameObject2.moveOrders[0].ignoreIDs.Add(gameObject1.id);
                                    gameObject2.moveOrders[0].offsetMoveOrders.Add(moveOrderOffset);

                                    if (gameObject2.moveOrders.Count > 1)
                                    {
                                        for (int x = 0; x < gameObject2.moveOrders[1].ignoreIDs.Count; x++)
                                        {
                                            gameObject2.moveOrders[0].ignoreIDs.Add(gameObject2.moveOrders[1].ignoreIDs[x]);
                                        }
                                    }

                                    gameObject2.moveOrders[0].ignoreIDs.Add(gameObject1.id);
                                }
                                else
                                {
                                    gameObject2.moveOrders[0].ignoreIDs.Add(gameObject1.id);
                                }
                            }
                        }

                        // Any accepted non-projectile hit reports true, with or without a detour.
                        return true;
                    }
                }
            }

            // Reached on a sphere miss, on allied owners of a projectile pair, or when the
            // multi-sphere test rejects the pair.
            return false;
        }
    }
}
