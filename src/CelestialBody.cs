/*
 * Models a planet, moon, outpost or similar body that carries rings of building nodes and upgrade
 * nodes and attaches modules to them. It also grows an influence radius, pays commerce credits to
 * its owner's faction and runs trade routes to other bodies in the same system. Initialize lays
 * out the node rings, and BuildStructure and BuildAtClosestNode attach modules and call
 * SetupTradeRoutes when a trade module appears. Each frame Update prunes dead modules and broken
 * routes, advances the economy, launches trade ships and re-places nodes and modules around the
 * rotating body before calling base.Update. UpdateSubSystem settles battles in this body's
 * sub-system, while Draw and DrawAtmospheres render the body, its markers and its atmosphere
 * layers.
 */
using System; // For Random and Math
using System.Collections.Generic;
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace EmpyreanFrontier
{
    public class CelestialBody : BuildingModule
    {
        /// <summary>
        /// Set to true when UpdateSubSystem adds one "mcs" unit from a docked fleet to the battle
        /// list, so later frames do not pull another. It is cleared only where the sub-system's
        /// docked fleets are released because neither side has counted units left.
        /// </summary>
        public bool hasPulledMCS = false;

        /// <summary>
        /// Update recomputes this for owned bodies as atmosphereStrength * 25 and uses it as a
        /// percentage that shortens trade intervals. At the default strength of 0.5 it is 12.5, so
        /// a route's interval is multiplied by 0.875.
        /// </summary>
        public float atmoEfficency = 0.0f;
        /// <summary>
        /// Update sets this for owned bodies to 1000 + influenceRadius * 0.5. One twentieth of it,
        /// truncated, is paid per commerce tick: an influence radius of 5000 gives 3500 income and
        /// 175 credits per tick.
        /// </summary>
        public float commerceIncome = 0.0f;
        /// <summary>
        /// Optional ring model; DrawAtmospheres draws it only when this is non-null.
        /// </summary>
        public PlanetRings planetRings = null;

        /// <summary>
        /// Symbol drawn over the body in the solar-system view by DrawAtmospheres, tinted with the
        /// owner's player color. It is loaded in Initialize, so Initialize has to run before the
        /// first draw.
        /// </summary>
        public Model planetSymbolModel;

        /// <summary>
        /// Update sets this once, when tempCountdownTimer reaches zero, and nothing in this class
        /// clears it. While it is true, Update brightens surfaceColor, drains atmosphereStrength
        /// and swells the atmosphere layer, and DrawAtmospheres flags the three atmosphere layers
        /// as exploding.
        /// </summary>
        public bool isExploding = false;
        public int explodingStage = 0;
        public bool isOccupied = false;   // for stations around other planets to be 'hidden' inside another celestial body

        public List<ObjectGridQuadTree> territoryInRange = new List<ObjectGridQuadTree>();
        public List<ObjectGridQuadTree> territoryControlled = new List<ObjectGridQuadTree>();

        /// <summary>
        /// Routes seen from this body: each entry's thisPlanet is this body. SetupTradeRoutes adds
        /// them in pairs, one here and a mirrored one on the partner. Update removes an entry when
        /// the partner changes owner or either side loses its trade module, and it activates only
        /// the nearest numActiveTradeRoutes entries.
        /// </summary>
        public List<TradeRoute> tradeRoutes = new List<TradeRoute>();

        private bool mousePressed = false;

        private int systemID = 0;
        /// <summary>
        /// Type 2 gets no upgrade nodes and a zero maximum influence in Initialize, and a dimmer
        /// specular highlight in Draw. Every other value is treated the same way by this class.
        /// </summary>
        public int planetType = 0;
        /// <summary>
        /// Initialize copies this from the size-scaled modelRadius. Update writes it back into
        /// modelRadius at the start of each frame and uses it as the radius of the upgrade-node
        /// ring and, times 2.6, of the building-node ring.
        /// </summary>
        public float planetRadius = 0.0f;

        /// <summary>
        /// How many routes Update marks active each frame, chosen by distance to the partner body,
        /// nearest first. With the default of 2 and five routes, the two closest partners trade and
        /// the other three wait with their timers frozen.
        /// </summary>
        public int numActiveTradeRoutes = 2;

        /// <summary>
        /// Transparent placement preview. DrawAtmospheres moves it onto the free node nearest the
        /// 3D cursor, and ChooseStructureGhost swaps its model and size to match the structure
        /// being placed.
        /// </summary>
        public GameObject buildingGhost = new GameObject();

        /// <summary>
        /// Used as the ambient light color in Draw. Update raises the Y channel toward 0.3 while
        /// atmosphere factories run. During an explosion it raises X toward 1.0 and Y toward 0.3,
        /// so the body visibly brightens.
        /// </summary>
        public Vector3 surfaceColor = new Vector3(0.1f, 0.1f, 0.1f);
        public BillboardEffect atmo = new BillboardEffect();
        public Atmosphere atmosphere = new Atmosphere();
        public Atmosphere clouds1 = new Atmosphere();
        public Atmosphere clouds2 = new Atmosphere();
        /// <summary>
        /// Factories raise this no higher than 1, and an explosion drains it no lower than 0. It
        /// sets the alpha of atmo and of the three atmosphere layers, drives module efficiency and
        /// mine bonus credits, and feeds atmoEfficency.
        /// </summary>
        public float atmosphereStrength = 0.5f;
        /// <summary>
        /// The yaw added per millisecond is rotationSpeed / 50000, so the default of 1.0 turns the
        /// body 0.00032 radians in a 16 ms frame, about 0.02 radians per second. The node rings
        /// follow because their angles subtract this yaw.
        /// </summary>
        public float rotationSpeed = 1.0f;

        /// <summary>
        /// Update resets this to zero whenever any route exists. The timer that actually paces
        /// shipments is the currentTradeTime held on each TradeRoute.
        /// </summary>
        public float currentTradeTime = 0.0f;
        /// <summary>
        /// Battle explosion countdown in seconds; a negative value means idle. Update counts a
        /// positive value down and clamps it to exactly 0. The first frame it equals 0 starts the
        /// explosion, and because isExploding then stays true it starts only once.
        /// </summary>
        public float tempCountdownTimer = -1.0f;
        /// <summary>
        /// Seconds since the last commerce payment. Update pays when this exceeds commerceInterval
        /// and then resets it to zero, dropping any overshoot, so with a 3 second interval and 16
        /// ms frames the payments come slightly more than 3 seconds apart.
        /// </summary>
        public float currentCommerceTime = 0.0f;
        public float tradeInterval = 30.0f;
        public float commerceInterval = 3.0f;

        /// <summary>
        /// Sets flags and child objects before base.Initialize and scales modelRadius by size.
        /// Unless the body is an outpost, it then builds four building nodes and a ring of upgrade
        /// nodes whose count depends on the body's circumference. The node positions set here are
        /// only starting values, because Update recomputes them every frame.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
             Vector3 initRotation, int objectID)
        {
            canBuild = true;
            hasRangeCircle = false;
            game = game1;

            // The player data is looked up by owner, so owner must be assigned before this call.
            objectPlayerData = game1.level1.getPlayerData(owner);

            planetSymbolModel = content.Load<Model>("M\\planetSymbol");

            // The ghost is created at the body's position with object id 0. Its model is replaced
            // straight away with the selection circle.
            buildingGhost.Initialize(game, content, graphicsDevice, initPosition, initRotation, 0);
            buildingGhost.drawTransparent = true;

            Model miningGhost4Model = content.Load<Model>("M\\selectionCircle");
            buildingGhost.setObjectModel(miningGhost4Model);

            // Copied before modelRadius is scaled and before base.Initialize runs, so the ghost
            // takes the body's size as it was on entry.
            buildingGhost.size = size;
            buildingGhost.objectAlpla = 0.25f;

            // A fixed population ceiling, the same for every body whatever its size.
            maxPopulation = 1000000.0f;

            // Multiplies the scale of the selection ring (11.75 times) and of the planet symbol
            // (17.5 times) in DrawAtmospheres. With size 1 they draw at about 1.76 and 2.63.
            selectionSize = 0.15f;  // previously 0.05f

            isCelestialBody = true;

            // Scaling happens before base.Initialize and before the node count below. A body twice
            // as large therefore gets twice the ring radius and roughly twice as many upgrade
            // nodes.
            modelRadius *= size;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Outposts skip node creation entirely. They get no building or upgrade nodes,
            // maxInfluenceRadius and influenceRadius are left as they are, and planetRadius stays
            // 0, which makes Update set modelRadius to 0 too.
            if (typeOfObject != "outpost")
            {
                float angle = 0.0f;
                // The circumference 2π·(2·modelRadius) is truncated to an int and then
                // integer-divided by 50000. For a modelRadius of 20000: 2π·40000 ≈ 251327, and
                // 251327 / 50000 = 5 nodes. Any radius below about 3979 yields 0.
                int numConnectionNodes = (int)((2.0 * Math.PI) * (modelRadius * 2)) / 50000;

                if (planetType == 2)
                {
                    numConnectionNodes = 0;
                }

                // With 5 nodes the cap is 50000, and influence starts at 10% of it, 5000. Type 2
                // bodies start at 0 with a cap of 0 until Update changes the cap.
                maxInfluenceRadius = numConnectionNodes * 10000;

                influenceRadius = maxInfluenceRadius * 0.1f;

                {
                    //for 4 building spots (mining, atmosphere making, control modules, etc)
                    for (int i = 0; i < 4; i++)
                    {
                        // Four building nodes a quarter turn apart (0, 90, 180 and 270 degrees) on
                        // a ring of radius modelRadius at the body's height, each at double the
                        // default size. Update later moves them out to 2.6·planetRadius with a
                        // vertical offset of 10.
                        BuildingNode newNode = new BuildingNode();
                        angle = (float)((Math.PI / 2.0f) * (float)i);
                        Vector3 connectionNodePosition = new Vector3(0.0f, 0.0f, 0.0f);
                        float newDistance = modelRadius;
                        // planetRadius depends only on modelRadius, so after this loop it equals
                        // the size-scaled model radius.
                        planetRadius = modelRadius / 1.0f;
                        
                        Random randNum = new Random(game.RandomSeed());

                        connectionNodePosition.X = (float)(newDistance * Math.Cos(angle));
                        connectionNodePosition.Y = 0;
                        connectionNodePosition.Z = (float)(newDistance * Math.Sin(angle));
                        connectionNodePosition += position;

                        newNode.Initialize(game, content, graphicsDevice, connectionNodePosition, new Vector3(0.0f, angle, 0.0f));
                        newNode.size *= 2;
                        // nodeOwner lets BuildStructure reach this body from the node and link the
                        // new module back to it.
                        newNode.nodeOwner = this;
                        buildingNodes.Add(newNode);
                    }

                    // create upgrade nodes
                    if (typeOfObject == "moon" || (typeOfObject == "planet" && planetType != 2))
                    {
                        // Upgrade nodes go only on moons and on planets other than type 2. The
                        // count can be 0, in which case the loop body never runs, and neither does
                        // its division by numConnectionNodes.
                        for (int i = 0; i < numConnectionNodes; i++)
                        {
                            BuildingNode newNode = new BuildingNode();
                            // The nodes are spaced evenly around a full turn. With 5 nodes the
                            // angles are 0, 72, 144, 216 and 288 degrees.
                            angle = (float)((2.0f * Math.PI) / (numConnectionNodes) * (float)i);
                            Vector3 connectionNodePosition = new Vector3(0.0f, 0.0f, 0.0f);
                            float newDistance = modelRadius;
                            planetRadius = modelRadius / 1.0f;

                            Random randNum = new Random(game.RandomSeed());

                            connectionNodePosition.X = (float)(newDistance * Math.Cos(angle));
                            // The nodes start 2500 above the body's plane. Update replaces this
                            // with a zero vertical offset on its first frame.
                            connectionNodePosition.Y = 2500.0f;
                            connectionNodePosition.Z = (float)(newDistance * Math.Sin(angle));
                            connectionNodePosition += position;

                            newNode.Initialize(game, content, graphicsDevice, connectionNodePosition, new Vector3(0.0f, angle, 0.0f));

                            newNode.nodeOwner = this;
                            // Each occupied entry in this ring adds extra influence growth in
                            // Update.
                            upgradeNodes.Add(newNode);
                        }
                    }
                }
            }

            // The body counts as fully built as soon as it is initialized.
            percentBuilt = 100.0f;

            // Makes the first Update in the solar-system view call ChooseStructureGhost before any
            // selection happens.
            objectToBuildChanged = true;
            movable = false;
        }

        /// <summary>
        /// Pairs this body with each other body in currentSystem.celestialBodies that has the same
        /// owner, provided both carry a trade module. A trade module is an upgrade module typed
        /// tradeStation or tradeStationU, or a connecting module typed CBTrade. Each pair gets two
        /// TradeRoute objects, one in each body's list. A pair is skipped when this body already
        /// lists a route to that partner.
        /// </summary>
        public void SetupTradeRoutes()
        {
            for (int i = 0; i < currentSystem.celestialBodies.Count; i++)
            {
                // Tests for an existing route by id: true when this body already holds a route
                // whose thisPlanet is this body and whose otherPlanet is candidate i.
                bool inRouteArray = false;
                for (int j = 0; j < tradeRoutes.Count; j++)
                {
                    if (tradeRoutes[j].thisPlanet.id == id)
                    {
                        if (tradeRoutes[j].otherPlanet.id == currentSystem.celestialBodies[i].id)
                        {
                            inRouteArray = true;
                        }
                    }
                }

                // Whether this body has a trade module. The result does not depend on the
                // candidate, so it comes out the same on each pass of the outer loop.
                bool hasModule1 = false;
                for (int j = 0; j < upgradeConnectingModules.Count; j++)
                {
                    if (upgradeConnectingModules[j].typeOfObject == "tradeStation" ||
                        upgradeConnectingModules[j].typeOfObject == "tradeStationU")
                    {
                        hasModule1 = true;
                    }
                }

                for (int j = 0; j < connectingModules.Count; j++)
                {
                    if (connectingModules[j].typeOfObject == "CBTrade" || connectingModules[j].typeOfObject == "CBTrade")
                    {
                        hasModule1 = true;
                    }
                }

                // The same trade-module test, applied to candidate body i.
                bool hasModule2 = false;
                for (int j = 0; j < currentSystem.celestialBodies[i].upgradeConnectingModules.Count; j++)
                {
                    if (currentSystem.celestialBodies[i].upgradeConnectingModules[j].typeOfObject == "tradeStation" ||
                        currentSystem.celestialBodies[i].upgradeConnectingModules[j].typeOfObject == "tradeStationU")
                    {
                        hasModule2 = true;
                    }
                }

                for (int j = 0; j < currentSystem.celestialBodies[i].connectingModules.Count; j++)
                {
                    if (currentSystem.celestialBodies[i].connectingModules[j].typeOfObject == "CBTrade" || currentSystem.celestialBodies[i].connectingModules[j].typeOfObject == "CBTrade")
                    {
                        hasModule2 = true;
                    }
                }

                // The id comparison stops a body from routing to itself.
                if (id != currentSystem.celestialBodies[i].id && !inRouteArray)
                {
                    if (hasModule2)
                    {
                        // A route needs both ends held by the same owner. Update drops it again if
                        // the partner's owner later changes.
                        if (hasModule1 && owner == currentSystem.celestialBodies[i].owner)
                        {
                            // One route goes into this body's list, and its mirror, with
                            // thisPlanet and otherPlanet swapped, goes into the partner's list.
                            // Each side therefore runs its own timer and sends its own ships.
                            TradeRoute newRoute = new TradeRoute();
                            newRoute.thisPlanet = this;
                            newRoute.otherPlanet = currentSystem.celestialBodies[i];
                            tradeRoutes.Add(newRoute);

                            newRoute = new TradeRoute();
                            newRoute.otherPlanet = this;
                            newRoute.thisPlanet = currentSystem.celestialBodies[i];
                            currentSystem.celestialBodies[i].tradeRoutes.Add(newRoute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills requiredMetal, requiredCredits, requiredIP and requiredTechLevel from
        /// objectToBuild. It then sets hasMoney when a player whose factionName equals owner holds
        /// at least the required metal, credits and influence points. Values are assigned only for
        /// tradeBase, shipyardBase, researchBase and fortressBase; any other objectToBuild keeps
        /// the requirements left by the previous call.
        /// </summary>
        public void CheckBuildingRequirements()
        {
            // Cleared first, so if no player matches the owner, hasMoney ends up false.
            hasMoney = false;

            // Example: tradeBase with a player holding 12000 credits and non-negative metal and
            // influence points gives hasMoney true. With 9000 credits it stays false.
            if (objectToBuild == "tradeBase")
            {
                requiredMetal = 0;
                requiredCredits = 10000;
                requiredIP = 0;
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "shipyardBase")
            {
                requiredMetal = 0;
                requiredCredits = 30000;
                requiredIP = 0;
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "researchBase")
            {
                requiredMetal = 0;
                requiredCredits = 20000;
                requiredIP = 0;
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "fortressBase")
            {
                requiredMetal = 0;
                requiredCredits = 20000;
                requiredIP = 0;
                requiredTechLevel = 1;
            }

            // Any one matching player that meets all three amounts is enough to set the flag.
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].metal >= requiredMetal)
                    {
                        if (game.level1.players[i].factionName == owner && game.level1.players[i].credits >= requiredCredits)
                        {
                            if (game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                            {
                                hasMoney = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues one celestial base build and attaches the new module to the given node straight
        /// away. It returns without doing anything while buildingQueue holds an entry, so only one
        /// base can be queued at a time. If objectToBuild is not one of the five base names,
        /// nothing is queued or attached.
        /// </summary>
        public void BuildStructure(BuildingNode currentNode)
        {
            // A placeholder that the matching branch replaces with the concrete module class. It
            // is used only when objectBuilt is set.
            BuildingModule newModule = new BuildingModule();
            bool objectBuilt = false;

            // One queued base at a time: a second request made before the queue empties is
            // dropped, not queued behind the first.
            if (buildingQueue.Count > 0)
            {
                return;
            }

            if (objectToBuild == "blankBase")
            {
                newModule = new CelestialModuleBlank();
                objectBuilt = true;

                // Both cooldown values are zeroed, so no cooldown follows a base placement.
                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject currentQueueObject = new UnitQueueObject();
                currentQueueObject.gameObject = new UFighterGroup();
                currentQueueObject.objectType = "blankBase";
                // Every base branch queues the same entry: a build time of 6 and an
                // influence-point cost of 1000, stored as the initial, remaining and integer
                // remaining values. The branches differ only in the module class and the
                // objectType label.
                currentQueueObject.buildTime = 6;
                currentQueueObject.initialCostIP = 1000;
                currentQueueObject.remainingCostIP = 1000;
                currentQueueObject.remainingCostIPInt = 1000;

                buildingQueue.Add(currentQueueObject);
            }
            else if (objectToBuild == "tradeBase")
            {
                // Same queue entry as the blank base. In addition, the trade base triggers
                // SetupTradeRoutes once it is attached.
                newModule = new CelestialModuleTrade();
                objectBuilt = true;

                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject currentQueueObject = new UnitQueueObject();
                currentQueueObject.gameObject = new UFighterGroup();
                currentQueueObject.objectType = "tradeBase";
                currentQueueObject.buildTime = 6;
                currentQueueObject.initialCostIP = 1000;
                currentQueueObject.remainingCostIP = 1000;
                currentQueueObject.remainingCostIPInt = 1000;

                buildingQueue.Add(currentQueueObject);
            }
            else if (objectToBuild == "shipyardBase")
            {
                newModule = new CelestialModuleShipyard();
                objectBuilt = true;

                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject currentQueueObject = new UnitQueueObject();
                currentQueueObject.gameObject = new UFighterGroup();
                currentQueueObject.objectType = "shipyardBase";
                currentQueueObject.buildTime = 6;
                currentQueueObject.initialCostIP = 1000;
                currentQueueObject.remainingCostIP = 1000;
                currentQueueObject.remainingCostIPInt = 1000;

                buildingQueue.Add(currentQueueObject);
            }
            else if (objectToBuild == "researchBase")
            {
                newModule = new CelestialModuleResearch();
                objectBuilt = true;

                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject currentQueueObject = new UnitQueueObject();
                currentQueueObject.gameObject = new UFighterGroup();
                currentQueueObject.objectType = "researchBase";
                currentQueueObject.buildTime = 6;
                currentQueueObject.initialCostIP = 1000;
                currentQueueObject.remainingCostIP = 1000;
                currentQueueObject.remainingCostIPInt = 1000;

                buildingQueue.Add(currentQueueObject);
            }
            else if (objectToBuild == "fortressBase")
            {
                newModule = new CelestialModuleFortress();
                objectBuilt = true;

                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject currentQueueObject = new UnitQueueObject();
                currentQueueObject.gameObject = new UFighterGroup();
                currentQueueObject.objectType = "fortressBase";
                currentQueueObject.buildTime = 6;
                currentQueueObject.initialCostIP = 1000;
                currentQueueObject.remainingCostIP = 1000;
                currentQueueObject.remainingCostIPInt = 1000;

                buildingQueue.Add(currentQueueObject);
            }

            if (objectBuilt)
            {
                // The owner is copied before Initialize, so the module already has its owner when
                // its own setup runs.
                newModule.owner = owner;
                // The module is placed at the node's current position with a fresh object index.
                // Update keeps it there afterwards by following currentNode's offset.
                newModule.Initialize(game, game.Content, game.GraphicsDevice, currentNode.position, new Vector3(0.0f, 0.0f, 0.0f), game.FindNextNewIndex());
                // Sets the module to 1.3 times the body's size, overriding whatever size
                // Initialize gave it.
                newModule.size = size * 1.3f;
                newModule.currentSystem = currentSystem;
                newModule.percentBuilt = 100.0f;

                // Marking the node as used makes nearest-free-node searches skip it. Update clears
                // the mark once this module's health drops to zero.
                currentNode.occupied = true;

                newModule.centerNode = currentNode;

                // Links the module back to the node's owner. Any of the module's own building
                // nodes lying within 1 unit of that owner's position is marked occupied, and the
                // owner is added to the module's connectingModules.
                for (int i = 0; i < newModule.buildingNodes.Count; i++)
                {
                    if (Vector3.Distance(newModule.buildingNodes[i].position, currentNode.nodeOwner.position) < 1.0f)
                    {
                        newModule.buildingNodes[i].occupied = true;
                        newModule.connectingModules.Add(currentNode.nodeOwner);
                    }
                }

                // Registers the module both in the global object list and in the current system's
                // object grid, as the other spawns in this class do.
                game.ActiveObjects.Add(newModule);
                currentSystem.objectGrid.AddID(newModule);

                // Adding the module to connectingModules is what makes Update position it, set its
                // efficiency and count it when checking for trade modules.
                connectingModules.Add(newModule);

                // Route setup runs after the module is attached, so SetupTradeRoutes scans a list
                // that already contains it.
                if (objectToBuild == "tradeBase")
                {
                    SetupTradeRoutes();
                }

                buildingInProgress = newModule;
            }
        }

        /// <summary>
        /// One simulation step, and the order matters. Dead modules are pruned first so the route
        /// checks see current modules. Then come influence and commerce, route activation and
        /// shipments, and solar-system influence and ghost upkeep. After those come the explosion
        /// effects and atmosphere-driven module stats, and finally node and module placement around
        /// the rotating body, before base.Update runs.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // planetRadius holds the stable value. modelRadius is reset from it each frame, so
            // later code and base.Update see the radius as it was scaled in Initialize.
            modelRadius = 1.0f * planetRadius;

            // remove 'expired' modules
            for (int i = upgradeConnectingModules.Count - 1; i >= 0; i--)
            {
                if (upgradeConnectingModules[i] != null)
                {
                    if (upgradeConnectingModules[i].currentHealth <= 0.0f)
                    {
                        // Freeing the center node lets that slot be built on again.
                        upgradeConnectingModules[i].centerNode.occupied = false;
                        upgradeConnectingModules.RemoveAt(i);
                    }
                }
            }

            for (int i = connectingModules.Count - 1; i >= 0; i--)
            {
                if (connectingModules[i] != null)
                {
                    if (connectingModules[i].currentHealth <= 0.0f)
                    {
                        connectingModules[i].centerNode.occupied = false;
                        connectingModules.RemoveAt(i);
                    }
                }
            }

            // A route is dropped when the partner's owner differs from this body's owner, or when
            // either side has no trade module left. Like the pruning above, the loop walks
            // backward so RemoveAt does not skip entries.
            for (int i = tradeRoutes.Count - 1; i >= 0; i--)
            {
                bool destroyTradeRoute = false;

                if (tradeRoutes[i].otherPlanet.owner != owner)
                {
                    destroyTradeRoute = true;
                }

                bool hasModule1 = false;
                for (int j = upgradeConnectingModules.Count - 1; j >= 0; j--)
                {
                    if (upgradeConnectingModules[j] != null)
                    {
                        if (upgradeConnectingModules[j].typeOfObject == "tradeStation" ||
                            upgradeConnectingModules[j].typeOfObject == "tradeStationU")
                        {
                            hasModule1 = true;
                        }
                    }
                }

                for (int j = connectingModules.Count - 1; j >= 0; j--)
                {
                    if (connectingModules[j] != null)
                    {
                        if (connectingModules[j].typeOfObject == "CBTrade" || connectingModules[j].typeOfObject == "CBTrade")
                        {
                            hasModule1 = true;
                        }
                    }
                }

                bool hasModule2 = false;
                for (int j = tradeRoutes[i].otherPlanet.upgradeConnectingModules.Count - 1; j >= 0; j--)
                {
                    if (tradeRoutes[i].otherPlanet.upgradeConnectingModules[j] != null)
                    {
                        if (tradeRoutes[i].otherPlanet.upgradeConnectingModules[j].typeOfObject == "tradeStation" ||
                            tradeRoutes[i].otherPlanet.upgradeConnectingModules[j].typeOfObject == "tradeStationU")
                        {
                            hasModule2 = true;
                        }
                    }
                }

                for (int j = tradeRoutes[i].otherPlanet.connectingModules.Count - 1; j >= 0; j--)
                {
                    if (tradeRoutes[i].otherPlanet.connectingModules[j] != null)
                    {
                        if (tradeRoutes[i].otherPlanet.connectingModules[j].typeOfObject == "CBTrade" ||
                            tradeRoutes[i].otherPlanet.connectingModules[j].typeOfObject == "CBTrade")
                        {
                            hasModule2 = true;
                        }
                    }
                }

                if (!hasModule1 || !hasModule2)
                {
                    destroyTradeRoute = true;
                }

                if (destroyTradeRoute)
                {
                    tradeRoutes.RemoveAt(i);
                }
            }

            // Neutral bodies neither grow influence nor earn commerce. The trade-route code below
            // still runs for them.
            if (owner != "neutral")
            {
                // While below the cap, influence grows by elapsed milliseconds / 60, about 16.7
                // units per second. Each such frame also holds the grid's territoryChangeTimer at
                // its maximum.
                if (influenceRadius < maxInfluenceRadius)
                {
                    currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                    influenceRadius += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 60.0f);
                }

                // Each occupied upgrade node adds a further elapsed ms / 30, about 33.3 units per
                // second. This runs even at the cap, and the result is clamped just below.
                for (int i = 0; i < upgradeNodes.Count; i++)
                {
                    if (upgradeNodes[i].occupied)
                    {
                        influenceRadius += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 30.0f);
                    }
                }

                if (influenceRadius > maxInfluenceRadius)
                {
                    influenceRadius = maxInfluenceRadius;
                }

                // Computed before the routes below read it, so this frame's atmosphere strength
                // paces this frame's shipments.
                atmoEfficency = atmosphereStrength * 250.0f / 10;

                //commerce income
                commerceIncome = 1000 + influenceRadius * 0.5f;  // 1000 for base influence (that is not captured by 'planets to core' calculations).  Other commandModules can have different values

                // Once the timer passes the interval, each player whose factionName equals owner
                // is paid commerceIncome / 20, truncated to an int.
                if (currentCommerceTime > commerceInterval)
                {
                    currentCommerceTime = 0.0f;

                    for (int j = 0; j < game.level1.players.Count; j++)
                    {
                        if (game.level1.players[j].factionName == owner)
                        {
                            game.level1.players[j].credits += (int)(commerceIncome / 20.0f);
                        }
                    }
                }

                // The timer advances after the check, so a payment lands on the first frame after
                // the accumulated time exceeds the interval.
                currentCommerceTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            }

            //trade route time:
            for (int i = 0; i < tradeRoutes.Count; i++)
            {
                tradeRoutes[i].isActive = false;
            }

            // A selection sort by distance: each pass adds the id of the nearest partner not yet
            // listed, giving partner ids from nearest to farthest. If two routes share a partner,
            // that id is listed once and the leftover passes add -1. Since -1 matches no route,
            // the loop still ends.
            List<int> newSortedTradeRoute = new List<int>();
            while (newSortedTradeRoute.Count < tradeRoutes.Count)
            {
                float minDist = -1.0f;
                int minID = -1;

                for (int i = 0; i < tradeRoutes.Count; i++)
                {
                    bool inRouteArray = false;
                    for (int j = 0; j < newSortedTradeRoute.Count; j++)
                    {
                        if (newSortedTradeRoute[j] == tradeRoutes[i].otherPlanet.id)
                        {
                            inRouteArray = true;
                        }
                    }

                    if (!inRouteArray)
                    {
                        float currentDist = Vector3.Distance(position, tradeRoutes[i].otherPlanet.position);
                        // minID == -1 accepts the first unlisted candidate whatever its distance.
                        // Later candidates replace it only when strictly closer, so ties keep the
                        // earlier route.
                        if (currentDist < minDist || minID == -1)
                        {
                            minID = tradeRoutes[i].otherPlanet.id;
                            minDist = currentDist;
                        }
                    }
                }

                newSortedTradeRoute.Add(minID);
            }

            // With numActiveTradeRoutes at 2 and only one route, lastActiveRoute becomes 1, which
            // keeps the index into the sorted list in range.
            int lastActiveRoute = numActiveTradeRoutes;
            if (lastActiveRoute > tradeRoutes.Count)
            {
                lastActiveRoute = tradeRoutes.Count;
            }

            // Each route whose partner id is among the first lastActiveRoute sorted entries is set
            // active.
            for (int i = 0; i < lastActiveRoute; i++)
            {
                for (int j = 0; j < tradeRoutes.Count; j++)
                {
                    if (tradeRoutes[j].otherPlanet.id == newSortedTradeRoute[i])
                    {
                        tradeRoutes[j].isActive = true;
                    }
                }
            }

            if (tradeRoutes.Count > 0)
            {
                currentTradeTime = 0.0f;

                for (int i = 0; i < tradeRoutes.Count; i++)
                {
                    // A weighted influence, 75% from this body and 25% from the partner, measured
                    // in units of 10000. Example: 50000 and 20000 give (37500 + 5000) / 10000 =
                    // 4.25, so the base interval is 15 − 4.25 = 10.75.
                    float averageRange = ((tradeRoutes[i].thisPlanet.influenceRadius * 0.75f + tradeRoutes[i].otherPlanet.influenceRadius * 0.25f) / 10000.0f);
                    tradeRoutes[i].tradeInterval = 15.0f - averageRange;

                    tradeRoutes[i].bonusIncome = 0.0f;
                    // Intervals below 5 are clamped to 5, and the shortfall becomes bonus load.
                    // Example: an averageRange of 12 gives 15 − 12 = 3, so bonusIncome = (5 − 3) ·
                    // 100 = 200 and the interval becomes 5.
                    if (tradeRoutes[i].tradeInterval < 5.0f)
                    {
                        tradeRoutes[i].bonusIncome = (5.0f - (float)tradeRoutes[i].tradeInterval) * 100.0f;
                        tradeRoutes[i].tradeInterval = 5.0f;
                    }

                    // Continuing the 10.75 example: multiplying by 3 gives 32.25 seconds, and an
                    // atmoEfficency of 12.5 then scales it by 0.875 to about 28.2 seconds.
                    tradeRoutes[i].tradeInterval *= 3.0f;

                    tradeRoutes[i].tradeInterval *= (1.0f - tradeRoutes[i].thisPlanet.atmoEfficency / 100.0f);

                    // In the solar-system view the interval is fixed at 30 seconds, overriding the
                    // computed value. The bonusIncome worked out above still goes into the fleet's
                    // load.
                    if (currentSystem.isSolarSystem)
                    {
                        tradeRoutes[i].tradeInterval = 30.0f;
                    }

                    // Inactive routes neither fire nor advance their timer.
                    if (tradeRoutes[i].isActive)
                    {
                        // Firing resets the route timer to zero, so any time past the interval is
                        // dropped.
                        if (tradeRoutes[i].currentTradeTime > tradeRoutes[i].tradeInterval)
                        {
                            tradeRoutes[i].currentTradeTime = 0.0f;

                            GameObject tradeStation = null;
                            GameObject targetStation = null;

                            // Both loops below share one minimum. The trade module on this body
                            // nearest the partner wins, whether it is an upgrade trade station or
                            // a CBTrade connecting module, and minID == -1 lets the first
                            // candidate in.
                            float minRange = -1.0f;
                            int minID = -1;
                            //first, find closest trade station to send trading station to
                            // ON THIS PLANET (THISPLANET) -> compare with the other planet's position.
                            for (int j = 0; j < upgradeConnectingModules.Count; j++)
                            {
                                if (upgradeConnectingModules[j].typeOfObject == "tradeStation" || upgradeConnectingModules[j].typeOfObject == "tradeStationU")
                                {
                                    if (Vector3.Distance(tradeRoutes[i].otherPlanet.position, upgradeConnectingModules[j].position) < minRange || minID == -1)
                                    {
                                        minID = upgradeConnectingModules[j].id;
                                        minRange = Vector3.Distance(tradeRoutes[i].otherPlanet.position, upgradeConnectingModules[j].position);
                                        tradeStation = upgradeConnectingModules[j];
                                    }
                                }
                            }

                            for (int j = 0; j < connectingModules.Count; j++)
                            {
                                if (connectingModules[j].typeOfObject == "CBTrade" || connectingModules[j].typeOfObject == "CBTrade")
                                {
                                    if (Vector3.Distance(tradeRoutes[i].otherPlanet.position, connectingModules[j].position) < minRange || minID == -1)
                                    {
                                        minID = connectingModules[j].id;
                                        minRange = Vector3.Distance(tradeRoutes[i].otherPlanet.position, connectingModules[j].position);
                                        tradeStation = connectingModules[j];
                                    }
                                }
                            }

                            // THAN Start trade ship to the trade route, send it out!
                            minRange = -1.0f;
                            // Reset for the second search, which picks as the destination the
                            // partner's trade module nearest this body's position.
                            minID = -1;
                            //first, find closest trade station to send trading station to
                            for (int j = 0; j < tradeRoutes[i].otherPlanet.upgradeConnectingModules.Count; j++)
                            {
                                if (tradeRoutes[i].otherPlanet.upgradeConnectingModules[j].typeOfObject == "tradeStation" ||
                                    tradeRoutes[i].otherPlanet.upgradeConnectingModules[j].typeOfObject == "tradeStationU")
                                {
                                    if (Vector3.Distance(position, tradeRoutes[i].otherPlanet.upgradeConnectingModules[j].position) < minRange || minID == -1)
                                    {
                                        minID = tradeRoutes[i].otherPlanet.upgradeConnectingModules[j].id;
                                        minRange = Vector3.Distance(position, tradeRoutes[i].otherPlanet.upgradeConnectingModules[j].position);
                                        targetStation = tradeRoutes[i].otherPlanet.upgradeConnectingModules[j];
                                    }
                                }
                            }

                            for (int j = 0; j < tradeRoutes[i].otherPlanet.connectingModules.Count; j++)
                            {
                                if (tradeRoutes[i].otherPlanet.connectingModules[j].typeOfObject == "CBTrade" ||
                                    tradeRoutes[i].otherPlanet.connectingModules[j].typeOfObject == "CBTrade")
                                {
                                    if (Vector3.Distance(position, tradeRoutes[i].otherPlanet.connectingModules[j].position) < minRange || minID == -1)
                                    {
                                        minID = tradeRoutes[i].otherPlanet.connectingModules[j].id;
                                        minRange = Vector3.Distance(position, tradeRoutes[i].otherPlanet.connectingModules[j].position);
                                        targetStation = tradeRoutes[i].otherPlanet.connectingModules[j];
                                    }
                                }
                            }



                            // One shipment goes out per player whose factionName equals owner.
                            // Both stations are found because the pruning earlier in this frame
                            // kept only routes with a trade module on each side.
                            for (int j = 0; j < game.level1.players.Count; j++)
                            {
                                if (game.level1.players[j].factionName == owner)
                                {
                                    if (!currentSystem.isSolarSystem)
                                    {
                                        // Outside the solar-system view a single TradeShip starts
                                        // at this body's station, carrying 10000 plus the route
                                        // bonus (10200 with a bonus of 200). It gets a move order
                                        // aimed at the target station's position and id.
                                        TradeShip newShip = new TradeShip();
                                        newShip.owner = owner;
                                        newShip.Initialize(game, game.Content, game.GraphicsDevice, tradeStation.position, new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
                                        newShip.targetStation = targetStation;
                                        newShip.currentLoad = 10000.0f + tradeRoutes[i].bonusIncome;
                                        game.ActiveObjects.Add(newShip);
                                        newShip.currentSystem = currentSystem;
                                        currentSystem.objectGrid.AddID(newShip);

                                        MoveOrder moveOrder = new MoveOrder();
                                        moveOrder.destination = targetStation.position;
                                        moveOrder.hasTarget = true;
                                        moveOrder.targetID = targetStation.id;
                                        newShip.moveOrders.Add(moveOrder);
                                    }
                                    else
                                    {
                                        // In the solar-system view a TradeFleet of three tradeShip
                                        // units is sent instead. With a bonus of 200, its load is
                                        // (1000 + 200) · 0.1 = 120.
                                        TradeFleet newShip = new TradeFleet();
                                        newShip.owner = owner;
                                        newShip.Initialize(game, game.Content, game.GraphicsDevice, tradeStation.position, new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
                                        newShip.targetStation = targetStation;
                                        newShip.currentLoad = (1000.0f + tradeRoutes[i].bonusIncome) * 0.1f;  // 0.1f here and not above is tweaked to make this worth somewhat less, but not point-less
                                        game.ActiveObjects.Add(newShip);
                                        newShip.currentSystem = currentSystem;

                                        for (int k = 0; k < 3; k++)
                                        {
                                            newShip.tradeFleetUnits.Add("tradeShip");
                                        }

                                        currentSystem.objectGrid.AddID(newShip);

                                        MoveOrder moveOrder = new MoveOrder();
                                        moveOrder.destination = targetStation.position;
                                        moveOrder.hasTarget = true;
                                        moveOrder.targetID = targetStation.id;
                                        newShip.moveOrders.Add(moveOrder);
                                    }
                                }
                            }
                        }
                        // The timer advances, in seconds, after the fire check and only for active
                        // routes.
                        tradeRoutes[i].currentTradeTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    }
                }
            }

            // Solar-system view only: the placement flag, the influence cap built from occupied
            // building nodes, faster influence growth and the ghost refresh.
            if (currentSystem.isSolarSystem)
            {
                if (objectToBuild == "null")
                {
                    placingBuilding = false;
                }
                else
                {
                    placingBuilding = true;
                }

                //NEW THING!  the larger this gets, the more building nodes around the planet you can build ON!
                // - interesting way to incite 'planet scale warfare' -> i.e. took out the one serving these planets
                maxInfluenceRadius = 250000.0f;
                // The cap is rebuilt every frame as 250000 plus 62500 per occupied building node,
                // replacing the value Initialize computed. With 2 of 4 nodes occupied it is
                // 375000, and losing a module lowers it at once.
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    if (buildingNodes[i].occupied == true)
                    {
                        maxInfluenceRadius += 62500.0f;
                    }
                }

                if (owner != "neutral")
                {
                    // Growth here is elapsed ms × 30, about 30000 units per second, clamped to the
                    // cap. The owned-body block earlier in the frame applies its own, smaller
                    // increments as well.
                    if (influenceRadius < maxInfluenceRadius)
                    {
                        currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                        influenceRadius += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 30.0f;
                        if (influenceRadius > maxInfluenceRadius)
                        {
                            influenceRadius = maxInfluenceRadius;
                        }
                    }
                }

                // While the body is not selected the flag is forced on, so the ghost is rebuilt
                // every frame and is ready when the body is selected.
                if (!isSelected)
                {
                    objectToBuildChanged = true;
                }
                if (objectToBuildChanged)
                {
                    // ChooseStructureGhost sizes the ghost for the base types, and the halving
                    // right after gives the solar-view scale. For a planetRadius of 20000 it
                    // becomes 52, then 26.
                    ChooseStructureGhost();

                    buildingGhost.size *= 0.5f;
                    objectToBuildChanged = false;
                }
            }

            currentHealth = maxHealth;   // can't take damage, destroyed via battle effects!

            //explosion from battle
            if (tempCountdownTimer > 0.0f)
            {
                tempCountdownTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                if (tempCountdownTimer < 0.0f)
                {
                    tempCountdownTimer = 0.0f;
                }
            }

            // Because isExploding is latched, this runs once. It zeroes the health of the body and
            // of each attached module in both lists, and the pruning at the top of the next Update
            // then frees those modules' nodes.
            if (tempCountdownTimer == 0.0f && isExploding == false)
            {
                isExploding = true;
                currentHealth = 0.0f;

                for (int i = 0; i < connectingModules.Count; i++)
                {
                    connectingModules[i].currentHealth = 0.0f;
                }

                for (int i = 0; i < upgradeConnectingModules.Count; i++)
                {
                    upgradeConnectingModules[i].currentHealth = 0.0f;
                }
            }

            if (isExploding == true)
            {
                // X rises by 0.0007 per millisecond and Y by a third of that. Starting from 0.1, X
                // saturates after about 1.3 seconds and Y reaches its 0.3 cap after about 0.86
                // seconds.
                surfaceColor.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000) * 7.0f;
                surfaceColor.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000 / 3) * 7.0f;

                if (surfaceColor.X > 1.0f)
                {
                    surfaceColor.X = 1.0f;
                    // Once X has saturated, each later frame with elapsed time pushes it past 1
                    // again. Health is therefore zeroed on each of those frames, after the reset
                    // to maxHealth above.
                    currentHealth = 0.0f;
                }
                if (surfaceColor.Y > 0.3f)
                {
                    surfaceColor.Y = 0.3f;
                }

                // The atmosphere drains at 1.0 per second, so the default of 0.5 is gone after
                // half a second.
                atmosphereStrength -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                if (atmosphereStrength < 0.0f)
                {
                    atmosphereStrength = 0.0f;
                }

                // The atmosphere shell grows by half the body's size per second until it reaches
                // 1.75 times that size.
                atmosphere.size += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * (size * 0.5f);
                if (atmosphere.size > size * 1.75)
                {
                    atmosphere.size = size * 1.75f;
                }
            }

            // Efficiency = (strength · 100 + 200) / 3, truncated: a strength of 0 gives 66, 0.5
            // gives 83 and 1.0 gives 100.
            for (int i = 0; i < connectingModules.Count; i++)
            {
                connectingModules[i].currentEfficiency = (int)((((float)atmosphereStrength * 100) + 200) / 3);

                if (connectingModules[i].typeOfObject == "mine" || connectingModules[i].typeOfObject == "mineU")
                {
                    // The mine bonus scales linearly with the atmosphere: 250 at full strength and
                    // 125 at 0.5.
                    connectingModules[i].bonusCredits = 250.0f * atmosphereStrength;
                }

                // Each factory in connectingModules adds (ms / 100) · 0.05 / buildingNodes.Count
                // per frame. With 4 building nodes that is 0.125 per second per factory, so two
                // factories lift 0.5 to 1.0 in 2 seconds.
                if (connectingModules[i].typeOfObject == "atmosphereFactory" || connectingModules[i].typeOfObject == "atmosphereFactoryU")
                {
                    if (atmosphereStrength < 1.0f)
                    {
                        atmosphereStrength += ((float)(gameTime.ElapsedGameTime.TotalMilliseconds / 100) * (0.05f / buildingNodes.Count));
                        if (atmosphereStrength > 1.0f)
                        {
                            atmosphereStrength = 1.0f;
                        }
                    }
                }

                // Factories also tint the surface at half the strength rate, 0.0625 per second per
                // factory with 4 building nodes, up to a cap of 0.3.
                if (connectingModules[i].typeOfObject == "atmosphereFactory" || connectingModules[i].typeOfObject == "atmosphereFactoryU")
                {
                    if (surfaceColor.Y < 0.3f)
                    {
                        surfaceColor.Y += ((float)(gameTime.ElapsedGameTime.TotalMilliseconds / 100) * (0.025f / buildingNodes.Count));
                        if (surfaceColor.Y > 0.3f)
                        {
                            surfaceColor.Y = 0.3f;
                        }
                    }
                }
            }

            for (int i = 0; i < upgradeConnectingModules.Count; i++)
            {
                // The same efficiency and mine-bonus formulas as for connecting modules.
                upgradeConnectingModules[i].currentEfficiency = (int)((((float)atmosphereStrength * 100) + 200) / 3);

                if (upgradeConnectingModules[i].typeOfObject == "mine" || upgradeConnectingModules[i].typeOfObject == "mineU")
                {
                    upgradeConnectingModules[i].bonusCredits = 250.0f * atmosphereStrength;
                }

                if (upgradeConnectingModules[i].typeOfObject == "atmosphereFactory" || upgradeConnectingModules[i].typeOfObject == "atmosphereFactoryU")
                {
                    // Upgrade-ring factories use ms / 1000 and divide by upgradeNodes.Count, so
                    // they are much slower: with 5 upgrade nodes each adds 0.01 strength per
                    // second.
                    if (atmosphereStrength < 1.0f)
                    {
                        atmosphereStrength += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * (0.05f / upgradeNodes.Count);
                        if (atmosphereStrength > 1.0f)
                        {
                            atmosphereStrength = 1.0f;
                        }
                    }
                }

                if (upgradeConnectingModules[i].typeOfObject == "atmosphereFactory" || upgradeConnectingModules[i].typeOfObject == "atmosphereFactoryU")
                {
                    if (surfaceColor.Y < 0.3f)
                    {
                        // The surface tint from upgrade-ring factories rises 0.005 per second each
                        // with 5 upgrade nodes.
                        surfaceColor.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * (0.025f / upgradeNodes.Count);
                        if (surfaceColor.Y > 0.3f)
                        {
                            surfaceColor.Y = 0.3f;
                        }
                    }
                }
            }


            // This runs in every view, so the flag tracks objectToBuild outside the solar-system
            // view too. The literal string "null" means nothing is being placed.
            if (objectToBuild == "null")
            {
                placingBuilding = false;
            }
            else
            {
                placingBuilding = true;
            }

            // Deselecting clears any pending choice, so a stale objectToBuild does not carry over
            // to the next selection.
            if (!isSelected)
            {
                objectToBuild = "null";
            }
            // Clears the flag in every view. In the solar-system view the refresh above has
            // already consumed it.
            if (objectToBuildChanged)
            {
                objectToBuildChanged = false;
            }

            //PLANET STAFF

            for (int i = 0; i < upgradeNodes.Count; i++)
            {
                upgradeNodes[i].offsetPosition = position - upgradeNodes[i].position;
            }

            //calculate building node offset positions
            for (int i = 0; i < buildingNodes.Count; i++)
            {
                buildingNodes[i].offsetPosition = position - buildingNodes[i].position;
            }


            //CONNECTING MODULES!
            for (int i = 0; i < connectingModules.Count; i++)
            {
                // Each connecting module is turned according to the line to the body: yaw =
                // atan2(−z, x) of the unit vector from module to body, wrapped into [0, 2π), minus
                // π/2. Example: a module on the body's +Z side gives the vector (0, 0, −1), and
                // atan2(1, 0) = π/2, so the yaw is 0.
                connectingModules[i].offsetPosition = position - connectingModules[i].position;

                //calculate direction
                Vector3 difVector3 = new Vector3(0.0f, 0.0f, 0.0f);

                Vector3 normalVector = Vector3.Subtract(position, connectingModules[i].position);
                normalVector.Normalize();

                direction.Normalize();

                float dotVal = Vector3.Dot(direction, normalVector);

                double yCalc = (double)(Math.Atan2((double)-normalVector.Z, (double)normalVector.X));

                // The wrap loops bring the angle into [0, 2π) before the quarter-turn shift.
                while (yCalc >= Math.PI * 2.0)
                {
                    yCalc -= Math.PI * 2.0;
                }
                while (yCalc < 0.0)
                {
                    yCalc += Math.PI * 2.0;
                }

                difVector3.Y = (float)yCalc - (float)(Math.PI / 2.0);
                connectingModules[i].directionRadians.Y = difVector3.Y;

                // A module straight above or below the body has no horizontal direction, so it
                // takes the body's yaw instead.
                if (normalVector.X == 0.0 && normalVector.Z == 0.0)
                {
                    connectingModules[i].directionRadians.Y = directionRadians.Y;
                }

                // These node offsets are measured from the body's current position, before module
                // positions are recomputed further down.
                for (int j = 0; j < connectingModules[i].buildingNodes.Count; j++)
                {
                    connectingModules[i].buildingNodes[j].offsetPosition = position - connectingModules[i].buildingNodes[j].position;
                }
            }

            //UPGRADE CONNECTING MODULES!
            for (int i = 0; i < upgradeConnectingModules.Count; i++)
            {
                // Upgrade modules get the same offset and yaw treatment, but without the
                // straight-above fallback.
                upgradeConnectingModules[i].offsetPosition = position - upgradeConnectingModules[i].position;

                //calculate direction
                Vector3 difVector3 = new Vector3(0.0f, 0.0f, 0.0f);

                Vector3 normalVector = Vector3.Subtract(position, upgradeConnectingModules[i].position);
                normalVector.Normalize();

                direction.Normalize();

                float dotVal = Vector3.Dot(direction, normalVector);

                double yCalc = (double)(Math.Atan2((double)-normalVector.Z, (double)normalVector.X));

                while (yCalc >= Math.PI * 2.0)
                {
                    yCalc -= Math.PI * 2.0;
                }
                while (yCalc < 0.0)
                {
                    yCalc += Math.PI * 2.0;
                }

                // Upgrade modules add π/2 instead of subtracting it, which is half a turn from the
                // connecting-module rule. The +Z example gives a yaw of π here.
                difVector3.Y = (float)yCalc + (float)(Math.PI / 2.0);
                upgradeConnectingModules[i].directionRadians.Y = difVector3.Y;

                for (int j = 0; j < upgradeConnectingModules[i].upgradeNodes.Count; j++)
                {
                    upgradeConnectingModules[i].upgradeNodes[j].offsetPosition = position - upgradeConnectingModules[i].upgradeNodes[j].position;
                }
            }

            //calculate building node positions
            for (int j = 0; j < buildingNodes.Count; j++)
            {
                float angle = 0.0f;
                int numNodes = buildingNodes.Count;
                BuildingNode newNode = new BuildingNode();

                // The angles are spaced evenly and have the body's yaw subtracted, so the ring
                // turns with the body.
                angle = (float)(((2.0f * Math.PI) / numNodes) * (float)j) - (float)directionRadians.Y;

                Vector3 nodeOffsetPosition = new Vector3(0.0f, 0.0f, 0.0f);

                // The ring radius is 2.6 × planetRadius. Outposts use 0, which stacks all their
                // building nodes on the body's center.
                float newDist = 1.0f * planetRadius * 2.6f;
                if (typeOfObject == "outpost")
                {
                    newDist = 0.0f;
                }

                Random randNum = new Random(game.RandomSeed()); ;

                nodeOffsetPosition.X = (float)(newDist * Math.Cos(angle));
                nodeOffsetPosition.Y = 10.0f;
                nodeOffsetPosition.Z = (float)(newDist * Math.Sin(angle));
                // The position is the body's position minus the offset, so a node sits opposite
                // its angle. With 4 nodes, a planetRadius of 20000 and a yaw of 0, node 0 has
                // offset (52000, 10, 0) and lands at position + (−52000, −10, 0).
                buildingNodes[j].offsetPosition = nodeOffsetPosition;
                buildingNodes[j].position = position - buildingNodes[j].offsetPosition;
            }

            //calculate upgrade node positions
            for (int j = 0; j < upgradeNodes.Count; j++)
            {
                float angle = 0.0f;
                int numNodes = upgradeNodes.Count;
                BuildingNode newNode = new BuildingNode();

                angle = (float)(((2.0f * Math.PI) / numNodes) * (float)j) - (float)directionRadians.Y;

                Vector3 nodeOffsetPosition = new Vector3(0.0f, 0.0f, 0.0f);


                // Upgrade nodes sit at the body's surface radius with no vertical offset,
                // replacing the 2500 lift used in Initialize.
                float newDist = 1.0f * planetRadius;

                Random randNum = new Random(game.RandomSeed()); ;

                nodeOffsetPosition.X = (float)(newDist * Math.Cos(angle));
                nodeOffsetPosition.Y = 0.0f;
                nodeOffsetPosition.Z = (float)(newDist * Math.Sin(angle));

                upgradeNodes[j].offsetPosition = nodeOffsetPosition;
                upgradeNodes[j].position = position - upgradeNodes[j].offsetPosition;
            }

            //calculate positions of connecting modules
            for (int j = 0; j < connectingModules.Count; j++)
            {
                // Modules built on a node follow that node's freshly computed offset, so they move
                // with the rotating ring. Modules without a center node keep their own stored
                // offset.
                if (connectingModules[j].centerNode != null)
                {
                    connectingModules[j].position = position - connectingModules[j].centerNode.offsetPosition;
                }
                else
                {
                    connectingModules[j].position = position - connectingModules[j].offsetPosition;
                }
                // The module's own nodes are re-placed from the offsets taken earlier this frame.
                for (int k = 0; k < connectingModules[j].buildingNodes.Count; k++)
                {
                    connectingModules[j].buildingNodes[k].position = position - connectingModules[j].buildingNodes[k].offsetPosition;
                }

                // Smokestack weapons simply copy the body's rotation.
                for (int k = 0; k < connectingModules[j].Weapons.Count; k++)
                {
                    if (connectingModules[j].Weapons[k].typeOfObject == "smokestack")
                    {
                        connectingModules[j].Weapons[k].directionRadians = directionRadians;
                    }
                }
            }


            for (int j = 0; j < upgradeConnectingModules.Count; j++)
            {
                if (upgradeConnectingModules[j].centerNode != null)
                {
                    upgradeConnectingModules[j].position = position - upgradeConnectingModules[j].centerNode.offsetPosition;
                }
                else
                {
                    upgradeConnectingModules[j].position = position - upgradeConnectingModules[j].offsetPosition;
                }

                for (int k = 0; k < upgradeConnectingModules[j].upgradeNodes.Count; k++)
                {
                    upgradeConnectingModules[j].upgradeNodes[k].position = position - upgradeConnectingModules[j].upgradeNodes[k].offsetPosition;
                }

                for (int k = 0; k < upgradeConnectingModules[j].Weapons.Count; k++)
                {
                    if (upgradeConnectingModules[j].Weapons[k].typeOfObject == "smokestack")
                    {
                        upgradeConnectingModules[j].Weapons[k].directionRadians = directionRadians;
                    }

                    // Mine weapons bob between Z = 0 and Z = 4000. Direction 1 moves down at 1
                    // unit per ms, and direction −1 moves up at (1 + Z/200) per ms, for example 11
                    // per ms at Z = 2000. Reaching either end reverses the direction.
                    if (upgradeConnectingModules[j].Weapons[k].typeOfObject == "mineWeapon")
                    {
                        upgradeConnectingModules[j].Weapons[k].directionRadians = directionRadians;

                        if (upgradeConnectingModules[j].Weapons[k].upDownDirection == 1)
                        {
                            upgradeConnectingModules[j].Weapons[k].relativePosition.Z -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds * 1.0f);
                            if (upgradeConnectingModules[j].Weapons[k].relativePosition.Z < 0.0f)
                            {
                                upgradeConnectingModules[j].Weapons[k].relativePosition.Z = 0.0f;
                                upgradeConnectingModules[j].Weapons[k].upDownDirection = -1;
                            }
                        }

                        // This is not an else: when the block above flips the direction to −1 at Z
                        // = 0, the upward move also starts in that same frame.
                        if (upgradeConnectingModules[j].Weapons[k].upDownDirection == -1)
                        {
                            upgradeConnectingModules[j].Weapons[k].relativePosition.Z += (float)(gameTime.ElapsedGameTime.TotalMilliseconds * (1.0f + upgradeConnectingModules[j].Weapons[k].relativePosition.Z / 200.0f));
                            if (upgradeConnectingModules[j].Weapons[k].relativePosition.Z >= 4000.0f)
                            {
                                upgradeConnectingModules[j].Weapons[k].relativePosition.Z = 4000.0f;
                                upgradeConnectingModules[j].Weapons[k].upDownDirection = 1;
                            }
                        }
                    }
                }
            }

            // Rotation advances after placement, so this frame's nodes and modules use the yaw
            // from before the increment.
            directionRadians.Y += rotationSpeed / 50000.0f * (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // base.Update runs last, after all positions for the frame are set.
            base.Update(gameTime);
        }

        /// <summary>
        /// For the four base types, loads the marker circle and sizes it to match the building-node
        /// ring: 2.6 × planetRadius × 0.001, which is 52 for a planetRadius of 20000. Any other
        /// objectToBuild leaves the ghost's model and size unchanged.
        /// </summary>
        public void ChooseStructureGhost()
        {
            if (objectToBuild == "tradeBase")
            {
                Model miningGhost4Model = game.Content.Load<Model>("M\\markerCircle");
                buildingGhost.setObjectModel(miningGhost4Model);

                // for now the size must be manually known!
                buildingGhost.size = 1.0f * planetRadius * 2.6f * 0.001f;
            }
            if (objectToBuild == "shipyardBase")
            {
                Model miningGhost4Model = game.Content.Load<Model>("M\\markerCircle");
                buildingGhost.setObjectModel(miningGhost4Model);

                // for now the size must be manually known!
                buildingGhost.size = 1.0f * planetRadius * 2.6f * 0.001f;
            }
            if (objectToBuild == "researchBase")
            {
                Model miningGhost4Model = game.Content.Load<Model>("M\\markerCircle");
                buildingGhost.setObjectModel(miningGhost4Model);

                // for now the size must be manually known!
                buildingGhost.size = 1.0f * planetRadius * 2.6f * 0.001f;
            }
            if (objectToBuild == "fortressBase")
            {
                Model miningGhost4Model = game.Content.Load<Model>("M\\markerCircle");
                buildingGhost.setObjectModel(miningGhost4Model);

                // for now the size must be manually known!
                buildingGhost.size = 1.0f * planetRadius * 2.6f * 0.001f;
            }
        }

        /// <summary>
        /// Places an upgrade module of type objToBuild on the free node nearest buildTargetPos
        /// among the nodes GetUpgradeNodes returns, after refreshing node positions. Nothing is
        /// built while buildingCooldown is positive, when no free node exists or when the owner's
        /// player cannot pay. For a trade station it also sets up routes and makes each trade ship
        /// rebuild its route, and a visible body shows build smoke.
        /// </summary>
        public virtual void BuildAtClosestNode(string objToBuild, Vector3 buildTargetPos, int inID)
        {
            if (buildingCooldown > 0.0f)
            {
                return;
            }

            // Node positions on the body and its upgrade modules are refreshed before the
            // nearest-node search, so the search uses current positions.
            UpdateNodes();

            for (int k = 0; k < upgradeConnectingModules.Count; k++)
            {
                upgradeConnectingModules[k].UpdateNodes();
            }

            // Stored on the body, so objectToBuild still holds this value after the call.
            objectToBuild = objToBuild;
            int closestNode = -1;
            float minDistNode = -1.0f;

            List<int> upgradeConnectingModulesArray = new List<int>();
            List<BuildingNode> newUpgradeNodes = new List<BuildingNode>();
            newUpgradeNodes = GetUpgradeNodes(upgradeConnectingModulesArray);

            for (int j = 0; j < newUpgradeNodes.Count; j++)
            {
                if (newUpgradeNodes[j].occupied == false)
                {
                    // −1 means none found yet. The first free node is taken, and later ones
                    // replace it only when strictly closer.
                    if (minDistNode == -1.0f || Vector3.Distance(newUpgradeNodes[j].position, buildTargetPos) < minDistNode)
                    {
                        closestNode = j;
                        minDistNode = Vector3.Distance(newUpgradeNodes[j].position, buildTargetPos);
                    }
                }
            }

            // Metal and credit costs are 0 for every type here. The influence-point check uses
            // whatever value the requiredIP field already holds.
            bool canPurchase = false;
            float metalRequired = 0;
            float creditsRequired = 0;

            if (objectToBuild == "reactor")
            {
                metalRequired = 0;
                creditsRequired = 0;
            }

            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].metal >= metalRequired)
                    {
                        if (game.level1.players[i].factionName == owner && game.level1.players[i].credits >= creditsRequired)
                        {
                            if (game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                            {
                                canPurchase = true;
                            }
                        }
                    }
                }
            }

            // buildingCooldown cannot be positive at this point because of the early return; this
            // test further requires it to be exactly zero.
            if (closestNode != -1 && buildingCooldown == 0)
            {
                if (canPurchase)
                {
                    BuildingModule newModule = new BuildingModule();
                    bool objectBuilt = false;

                    // The owner's player is charged before the module type is matched below.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= metalRequired;
                            game.level1.players[i].credits -= creditsRequired;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    // These are separate ifs, but the type strings all differ, so at most one
                    // branch matches.
                    if (objectToBuild == "mine")
                    {
                        newModule = new BuildingMine();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }
                    if (objectToBuild == "atmosphereFactory")
                    {
                        newModule = new BuildingAtmosphereFactory();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }
                    if (objectToBuild == "planetCannon")
                    {
                        newModule = new BuildingPlanetCannon();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }
                    if (objectToBuild == "tradeStation")
                    {
                        newModule = new BuildingTradeStation();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }
                    if (objectToBuild == "mineU")
                    {
                        newModule = new BuildingMineU();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }
                    if (objectToBuild == "atmosphereFactoryU")
                    {
                        newModule = new BuildingAtmosphereFactoryU();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }
                    if (objectToBuild == "planetCannonU")
                    {
                        newModule = new BuildingPlanetCannonU();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }
                    if (objectToBuild == "tradeStationU")
                    {
                        newModule = new BuildingTradeStationU();
                        objectBuilt = true;

                        buildingCooldown = 0;
                        buildingMaxCooldown = buildingCooldown;
                    }

                    if (objectBuilt)
                    {
                        newModule.owner = owner;
                        // The same yaw rule Update uses for upgrade modules, computed from the
                        // node toward the body. Update recomputes it every frame afterwards.
                        Vector3 difVector3 = new Vector3(0.0f, 0.0f, 0.0f);

                        Vector3 normalVector = Vector3.Subtract(position, newUpgradeNodes[closestNode].position);
                        normalVector.Normalize();

                        direction.Normalize();

                        float dotVal = Vector3.Dot(direction, normalVector);

                        double yCalc = (double)(Math.Atan2((double)-normalVector.Z, (double)normalVector.X));

                        while (yCalc >= Math.PI * 2.0)
                        {
                            yCalc -= Math.PI * 2.0;
                        }
                        while (yCalc < 0.0)
                        {
                            yCalc += Math.PI * 2.0;
                        }

                        difVector3.Y = (float)yCalc + (float)(Math.PI / 2.0);
                        // Unlike in BuildStructure, currentSystem and attachedPlanet are already
                        // set when Initialize runs.
                        newModule.currentSystem = currentSystem;
                        newModule.attachedPlanet = this;
                        if (inID == -1)
                        {
                            newModule.Initialize(game, game.Content, game.GraphicsDevice, newUpgradeNodes[closestNode].position, difVector3, game.FindNextNewIndex());
                        }
                        else
                        {
                            newModule.Initialize(game, game.Content, game.GraphicsDevice, newUpgradeNodes[closestNode].position, difVector3, game.FindNextNewIndex());
                        }
                        newModule.percentBuilt = 100.0f;
                        // Occupying the node and recording it as centerNode ties the module's
                        // position to that node in Update.
                        newUpgradeNodes[closestNode].occupied = true;

                        newModule.centerNode = newUpgradeNodes[closestNode];

                        // The back-link: the module's upgrade nodes lying within 1 unit of the
                        // node owner's position are marked occupied, and the owner is added to the
                        // module's upgradeConnectingModules.
                        for (int k = 0; k < newModule.upgradeNodes.Count; k++)
                        {
                            if (Vector3.Distance(newModule.upgradeNodes[k].position, newUpgradeNodes[closestNode].nodeOwner.position) < 1.0f)
                            {
                                newModule.upgradeNodes[k].occupied = true;
                                newModule.upgradeConnectingModules.Add(newUpgradeNodes[closestNode].nodeOwner);
                            }
                        }

                        game.ActiveObjects.Add(newModule);
                        currentSystem.objectGrid.AddID(newModule);

                        upgradeConnectingModules.Add(newModule);

                        // Route setup runs after the module is attached, so SetupTradeRoutes sees
                        // it.
                        if (objectToBuild == "tradeStation" || objectToBuild == "tradeStationU")
                        {
                            SetupTradeRoutes();
                        }

                        if (objectToBuild == "tradeStation" || objectToBuild == "tradeStationU")
                        {
                            // Every active object typed "tradeShip" is cast to TradeShip and told
                            // to clear and recompute its route, so existing ships can take the new
                            // station into account.
                            for (int mm = 0; mm < game.ActiveObjects.Count; mm++)
                            {
                                if (game.ActiveObjects[mm].typeOfObject == "tradeShip")
                                {
                                    TradeShip tradeShip = (TradeShip)game.ActiveObjects[mm];
                                    tradeShip.tradeRoute.Clear();
                                    tradeShip.FindTradeRoute();
                                }
                            }
                        }

                        // The effect plays only when Draw last found the body visible and the
                        // camera is within effectsViewSlider.
                        if (visible == true)
                        {
                            float dist = Vector3.Distance(position, game.cameraPosition);   // same for both explosions!

                            if (dist < game.gameSettings.effectsViewSlider)
                            {
                                // First come three dark explosions with a shortened lifespan
                                // (×0.75) and faster expansion (×3.5). Then come seven dark clouds
                                // with a longer lifespan (×4), size 30 and ×1.5 expansion. Each
                                // effect gets random rotations from 0 to 359.
                                for (int j = 0; j < 3; j++)
                                {
                                    SpriteEffectExplosionDark newExplosion = new SpriteEffectExplosionDark();
                                    game.ActiveSpriteEffects.Add(newExplosion);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newUpgradeNodes[closestNode].position,
                                        new Vector3((float)unitRand.Next(0, 360), (float)unitRand.Next(0, 360), (float)unitRand.Next(0, 360)), 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.75f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3.5f;
                                }

                                for (int j = 0; j < 7; j++)
                                {
                                    SpriteEffectDarkClouds newExplosion = new SpriteEffectDarkClouds();
                                    game.ActiveSpriteEffects.Add(newExplosion);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newUpgradeNodes[closestNode].position,
                                        new Vector3((float)unitRand.Next(0, 360), (float)unitRand.Next(0, 360), (float)unitRand.Next(0, 360)), 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 4.0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 30.0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1.5f;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a battle for this body's sub-system once it has started and that sub-system is
        /// the one on view. When one side has no counted units left, the other side wins: foreign
        /// modules are stripped, ownership changes and command units from docked fleets are turned
        /// into a blank module. Other fleet units move to solar system 0, and portals are
        /// destroyed. A finished battle then clears leftover units, releases the docked fleets and
        /// pauses the sub-system.
        /// </summary>
        public override void UpdateSubSystem(AdjustedGameTime gameTime)
        {
            //battle stuff
            string defOwner = "player";
            // Provisional. The counting pass below replaces it with the owner of the last
            // non-defending unit it finds.
            string offOwner = "player";
            // A battle counts as started when the current battle is a real battle rather than a
            // marker, belongs to this body, has finished its countdown and has start values.
            // defOwner stays "player" when any start value is owned by "player"; otherwise it
            // becomes the owner of the first start value.
            bool battleStarted = false;

            if (currentSystem.currentBattle != null)
            {
                if (currentSystem.currentBattle.isBattleMarker == false)
                {
                    if (currentSystem.currentBattle.celestialBody.id == id)   // literally this also means that battlemarker == false,
                    {
                        if (currentSystem.currentBattle.battleCountdownTimer <= 0.0f)
                        {
                            if (currentSystem.currentBattle.startValues.Count > 0)
                            {
                                battleStarted = true;

                                bool hasPlayer = false;
                                for (int i = 0; i < currentSystem.currentBattle.startValues.Count; i++)
                                {
                                    if (currentSystem.currentBattle.startValues[i].owner == "player")
                                    {
                                        hasPlayer = true;
                                    }
                                }

                                if (!hasPlayer)
                                {
                                    defOwner = currentSystem.currentBattle.startValues[0].owner;
                                }
                            }
                        } 
                    }
                }
            }

            bool openSubSystem = false;

            // Work goes ahead only when hasSubSystem and battleStarted are set, visibleSystem
            // equals subSystem, and FindSolarSystemWithIndex(subSystem) also equals visibleSystem.
            // Otherwise the method does nothing or returns early.
            if (game.level1.visibleSystem == subSystem)
            {
                openSubSystem = true;
            }

            if (hasSubSystem)
            {
                if (battleStarted)
                {

                    if (openSubSystem == true)
                    {
                        if (game.FindSolarSystemWithIndex(subSystem) != game.level1.visibleSystem)
                        {
                            return;
                        }

                        // Every object inside the sub-system grid's bounding box is included.
                        // Bodies and fleet portals are filtered out later, when the sides are
                        // counted.
                        List<GameObject> battleObjects = game.level1.solarSystems[subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[subSystem].objectGrid.boundingBox);
                        // Docked fleets are split into those owned by the defender and those owned
                        // by anyone else.
                        int defOwnerNumFleets = 0;
                        int offOwnerNumFleets = 0;
                        int solarSystemIndex = game.FindSolarSystemWithIndex(subSystem);
                        if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count > 0)
                        {
                            for (int i = 0; i < game.level1.solarSystems[solarSystemIndex].dockedFleets.Count; i++)
                            {
                                if (game.level1.solarSystems[solarSystemIndex].dockedFleets[i].owner == defOwner)
                                {
                                    defOwnerNumFleets++;
                                }
                                else
                                {
                                    offOwnerNumFleets++;
                                }
                            }
                        }

                        // When the docked fleets belong to one side only, at most one "mcs" unit
                        // from them is added to the battle list. hasPulledMCS stops later frames
                        // from adding another.
                        if ((defOwnerNumFleets > 0 && offOwnerNumFleets == 0) || (defOwnerNumFleets == 0 && offOwnerNumFleets > 0))
                        {
                            //grab 'one' of the containedObjects "mcs" -> include it in the check below.
                            if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count > 0)
                            {
                                for (int i = 0; i < game.level1.solarSystems[solarSystemIndex].dockedFleets.Count; i++)
                                {
                                    int mcsPulled = 0;
                                    for (int j = game.level1.solarSystems[solarSystemIndex].dockedFleets[i].containedObjectIDs.Count - 1; j >= 0; j--)
                                    {
                                        // Contained ids are looked up among active objects, and
                                        // ids that are no longer active are skipped.
                                        int newIndex = game.FindObjectWithIndex(game.level1.solarSystems[solarSystemIndex].dockedFleets[i].containedObjectIDs[j]);
                                        if (newIndex != -1)
                                        {
                                            GameObject newGameObject = game.ActiveObjects[newIndex];
                                            if (newGameObject.typeOfObject == "mcs" && !hasPulledMCS)
                                            {
                                                if (mcsPulled == 0)
                                                {
                                                    battleObjects.Add(newGameObject);
                                                    hasPulledMCS = true;

                                                    mcsPulled++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // Example: with defOwner "player" and counted units owned by "player",
                        // "ai1" and "ai2" in that order, defOwnerTotal is 1, offOwnerTotal is 2
                        // and offOwner ends as "ai2".
                        int offOwnerTotal = 0;
                        int defOwnerTotal = 0;
                        for (int i = 0; i < battleObjects.Count; i++)
                        {
                            if (battleObjects[i].owner == defOwner)
                            {
                                if (battleObjects[i].typeOfObject != "fleetPortal" && battleObjects[i].isCelestialBody == false)
                                {
                                    defOwnerTotal++;
                                }
                            }

                            if (battleObjects[i].owner != defOwner)
                            {
                                if (battleObjects[i].typeOfObject != "fleetPortal" && battleObjects[i].isCelestialBody == false)
                                {
                                    offOwnerTotal++;
                                    offOwner = battleObjects[i].owner;
                                }
                            }
                        }

                        // The defender has been wiped out, so the attacker wins. Modules not owned
                        // by the winner are killed, their nodes freed and the modules removed,
                        // walking backward so RemoveAt does not skip entries.
                        if (defOwnerTotal == 0 && offOwnerTotal != 0)
                        {
                            for (int i = connectingModules.Count - 1; i >= 0; i--)
                            {
                                if (connectingModules[i].owner != offOwner)
                                {
                                    connectingModules[i].currentHealth = 0.0f;
                                    connectingModules[i].centerNode.occupied = false;
                                    connectingModules.RemoveAt(i);
                                }
                            }

                            // defObjects refers to the same list as battleObjects, not a copy.
                            List<GameObject> defObjects = battleObjects;
                            // Marks the battle finished with the attacker as winner, hands the
                            // body to the attacker and holds the territory timer at its maximum.
                            if (currentSystem.currentBattle != null)
                            {
                                currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;

                                currentSystem.currentBattle.battleFinished = true;
                                currentSystem.currentBattle.battleWinner = offOwner;
                                owner = offOwner;
                                game.mainInterface.battleMenu.ResetBattleMenu();
                            }

                            // DEFOWNER LOSES / OFFOWNER WINS
                            for (int i = 0; i < defObjects.Count; i++)
                            {
                                // Handles the winner's units that belong to a fleet. Command units
                                // (mcs, CommandCenter, CommandShip) found in a docked fleet are
                                // removed from it and zeroed without an explosion; if a building
                                // node is free, a blank module goes on the free node nearest their
                                // fleet. Command units not found there, and other non-portal
                                // units, move to solar system 0, and fleet portals are destroyed.
                                if (defObjects[i].owner == offOwner && defObjects[i].parentFleet != null)
                                {
                                    // brand new!  Force destroy all non-MCS objects
                                    if (defObjects[i].typeOfObject != "fleetPortal" && defObjects[i].isCelestialBody == false)
                                    {
                                        bool canSpawnMCS = false;
                                        if (defObjects[i].typeOfObject == "mcs" || defObjects[i].typeOfObject == "CommandCenter" || defObjects[i].typeOfObject == "CommandShip")
                                        {
                                            if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count > 0)
                                            {
                                                for (int mm = 0; mm < game.level1.solarSystems[solarSystemIndex].dockedFleets.Count; mm++)
                                                {
                                                    for (int j = game.level1.solarSystems[solarSystemIndex].dockedFleets[mm].containedObjectIDs.Count - 1; j >= 0; j--)
                                                    {
                                                        int newIndex = game.FindObjectWithIndex(game.level1.solarSystems[solarSystemIndex].dockedFleets[mm].containedObjectIDs[j]);
                                                        if (newIndex != -1)
                                                        {
                                                            GameObject newGameObject = game.ActiveObjects[newIndex];
                                                            if (newGameObject.id == defObjects[i].id)
                                                            {
                                                                canSpawnMCS = true;

                                                                //make 'normal'
                                                                defObjects[i].currentHealth = 0.0f;
                                                                defObjects[i].causeExplosion = false;
                                                                // Removing index j mid-loop works because this inner
                                                                // loop walks backward.
                                                                game.level1.solarSystems[solarSystemIndex].dockedFleets[mm].containedObjectIDs.RemoveAt(j);

                                                                owner = offOwner;

                                                                // A free node can only exist when there are fewer
                                                                // connecting modules than building nodes. Even then,
                                                                // closestNode stays −1 if every node turns out to be
                                                                // occupied.
                                                                if (connectingModules.Count < buildingNodes.Count)
                                                                {
                                                                    int closestNode = -1;
                                                                    float minDistNode = -1.0f;

                                                                    // Finds the free building node nearest the unit's
                                                                    // parent fleet; the first free node seeds the
                                                                    // minimum.
                                                                    for (int k = 0; k < buildingNodes.Count; k++)
                                                                    {
                                                                        if (buildingNodes[k].occupied == false)
                                                                        {
                                                                            if (closestNode == -1)
                                                                            {
                                                                                closestNode = k;
                                                                                minDistNode = Vector3.Distance(newGameObject.parentFleet.position, buildingNodes[k].position);
                                                                            }
                                                                            else
                                                                            {
                                                                                float newDistNode = Vector3.Distance(newGameObject.parentFleet.position, buildingNodes[k].position);
                                                                                if (newDistNode < minDistNode)
                                                                                {
                                                                                    closestNode = k;
                                                                                    minDistNode = newDistNode;
                                                                                }
                                                                            }
                                                                        }
                                                                    }

                                                                    if (closestNode != -1)
                                                                    {
                                                                        CelestialModuleBlank newModule = new CelestialModuleBlank();
                                                                        newModule.owner = owner;
                                                                        // The same attach sequence as BuildStructure:
                                                                        // initialize at the node, size to 1.3 × the body,
                                                                        // occupy the node, set it as centerNode, back-link,
                                                                        // register and attach.
                                                                        newModule.Initialize(game, game.Content, game.GraphicsDevice, buildingNodes[closestNode].position, new Vector3(0.0f, 0.0f, 0.0f), game.FindNextNewIndex());
                                                                        newModule.size = size * 1.3f;
                                                                        newModule.currentSystem = currentSystem;

                                                                        buildingNodes[closestNode].occupied = true;

                                                                        newModule.centerNode = buildingNodes[closestNode];

                                                                        for (int k = 0; k < newModule.buildingNodes.Count; k++)
                                                                        {
                                                                            if (Vector3.Distance(newModule.buildingNodes[k].position, buildingNodes[closestNode].nodeOwner.position) < 1.0f)
                                                                            {
                                                                                newModule.buildingNodes[k].occupied = true;
                                                                                newModule.connectingModules.Add(buildingNodes[closestNode].nodeOwner);
                                                                            }
                                                                        }

                                                                        game.ActiveObjects.Add(newModule);
                                                                        currentSystem.objectGrid.AddID(newModule);

                                                                        connectingModules.Add(newModule);
                                                                    }
                                                                }

                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (canSpawnMCS == false)
                                        {
                                            // Moves the unit and its selection objects out of this
                                            // sub-system's grid and into the grid of solar system
                                            // 0.
                                            game.level1.solarSystems[game.FindSolarSystemWithIndex(defObjects[i].currentSystem.systemID)].objectGrid.RemoveID(defObjects[i]);
                                            defObjects[i].currentSystem = game.level1.solarSystems[0];
                                            for (int j = 0; j < defObjects[i].selectionObjects.Count; j++)
                                            {
                                                defObjects[i].selectionObjects[j].currentSystem = game.level1.solarSystems[0];
                                                game.level1.solarSystems[0].objectGrid.AddID(defObjects[i].selectionObjects[j]);
                                            }
                                            game.level1.solarSystems[0].objectGrid.AddID(defObjects[i]);
                                        }
                                    }
                                    else
                                    {
                                        defObjects[i].currentHealth = 0.0f;  // AHHHH - KILL FLEET PORTAL -> else, infinite fleet portals available by just defense!
                                    }
                                    // Each processed fleet stops waiting for its contained objects
                                    // and gets a full immunity timer.
                                    defObjects[i].parentFleet.waitingForContainedObjects = false;
                                    defObjects[i].parentFleet.fleetImmuneTimer = defObjects[i].parentFleet.fleetImmuneMax;
                                }
                            }
                        }

                        // The attacker has been wiped out: the mirror case, with defOwner as
                        // winner and its fleet units handled the same way. The two conditions
                        // cannot both hold, so at most one of these branches runs per call.
                        if (offOwnerTotal == 0 && defOwnerTotal != 0)
                        {
                            for (int i = connectingModules.Count - 1; i >= 0; i--)
                            {
                                if (connectingModules[i].owner != defOwner)
                                {
                                    connectingModules[i].currentHealth = 0.0f;
                                    connectingModules[i].centerNode.occupied = false;
                                    connectingModules.RemoveAt(i);
                                }
                            }

                            List<GameObject> defObjects = battleObjects;
                            if (currentSystem.currentBattle != null)
                            {
                                currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;

                                currentSystem.currentBattle.battleFinished = true;
                                currentSystem.currentBattle.battleWinner = defOwner;
                                owner = defOwner;
                                game.mainInterface.battleMenu.ResetBattleMenu();
                            }

                            // OFFOWNER LOSES / DEFOWNER WINS
                            for (int i = 0; i < defObjects.Count; i++)
                            {
                                if (defObjects[i].owner == defOwner && defObjects[i].parentFleet != null)
                                {
                                    // brand new!  Force destroy all non-MCS objects
                                    if (defObjects[i].typeOfObject != "fleetPortal" && defObjects[i].isCelestialBody == false)
                                    {
                                        bool canSpawnMCS = false;
                                        if (defObjects[i].typeOfObject == "mcs" || defObjects[i].typeOfObject == "CommandCenter" || defObjects[i].typeOfObject == "CommandShip")
                                        {
                                            if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count > 0)
                                            {
                                                for (int mm = 0; mm < game.level1.solarSystems[solarSystemIndex].dockedFleets.Count; mm++)
                                                {
                                                    for (int j = game.level1.solarSystems[solarSystemIndex].dockedFleets[mm].containedObjectIDs.Count - 1; j >= 0; j--)
                                                    {
                                                        int newIndex = game.FindObjectWithIndex(game.level1.solarSystems[solarSystemIndex].dockedFleets[mm].containedObjectIDs[j]);
                                                        if (newIndex != -1)
                                                        {
                                                            GameObject newGameObject = game.ActiveObjects[newIndex];
                                                            if (newGameObject.id == defObjects[i].id)
                                                            {
                                                                canSpawnMCS = true;

                                                                //make 'normal'
                                                                defObjects[i].currentHealth = 0.0f;
                                                                defObjects[i].causeExplosion = false;
                                                                game.level1.solarSystems[solarSystemIndex].dockedFleets[mm].containedObjectIDs.RemoveAt(j);

                                                                owner = defOwner;

                                                                if (connectingModules.Count < buildingNodes.Count)
                                                                {
                                                                    int closestNode = -1;
                                                                    float minDistNode = -1.0f;

                                                                    for (int k = 0; k < buildingNodes.Count; k++)
                                                                    {
                                                                        if (buildingNodes[k].occupied == false)
                                                                        {
                                                                            if (closestNode == -1)
                                                                            {
                                                                                closestNode = k;
                                                                                minDistNode = Vector3.Distance(newGameObject.parentFleet.position, buildingNodes[k].position);
                                                                            }
                                                                            else
                                                                            {
                                                                                float newDistNode = Vector3.Distance(newGameObject.parentFleet.position, buildingNodes[k].position);
                                                                                if (newDistNode < minDistNode)
                                                                                {
                                                                                    closestNode = k;
                                                                                    minDistNode = newDistNode;
                                                                                }
                                                                            }
                                                                        }
                                                                    }

                                                                    if (closestNode != -1)
                                                                    {
                                                                        CelestialModuleBlank newModule = new CelestialModuleBlank();
                                                                        newModule.owner = owner;

                                                                        newModule.Initialize(game, game.Content, game.GraphicsDevice, buildingNodes[closestNode].position, new Vector3(0.0f, 0.0f, 0.0f), game.FindNextNewIndex());
                                                                        newModule.size = size * 1.3f;
                                                                        newModule.currentSystem = currentSystem;

                                                                        buildingNodes[closestNode].occupied = true;

                                                                        newModule.centerNode = buildingNodes[closestNode];

                                                                        for (int k = 0; k < newModule.buildingNodes.Count; k++)
                                                                        {
                                                                            if (Vector3.Distance(newModule.buildingNodes[k].position, buildingNodes[closestNode].nodeOwner.position) < 1.0f)
                                                                            {
                                                                                newModule.buildingNodes[k].occupied = true;
                                                                                newModule.connectingModules.Add(buildingNodes[closestNode].nodeOwner);
                                                                            }
                                                                        }

                                                                        game.ActiveObjects.Add(newModule);
                                                                        currentSystem.objectGrid.AddID(newModule);

                                                                        connectingModules.Add(newModule);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (canSpawnMCS == false)
                                        {
                                            game.level1.solarSystems[game.FindSolarSystemWithIndex(defObjects[i].currentSystem.systemID)].objectGrid.RemoveID(defObjects[i]);
                                            defObjects[i].currentSystem = game.level1.solarSystems[0];
                                            for (int j = 0; j < defObjects[i].selectionObjects.Count; j++)
                                            {
                                                defObjects[i].selectionObjects[j].currentSystem = game.level1.solarSystems[0];
                                                game.level1.solarSystems[0].objectGrid.AddID(defObjects[i].selectionObjects[j]);
                                            }
                                            game.level1.solarSystems[0].objectGrid.AddID(defObjects[i]);
                                        }
                                    }
                                    else
                                    {
                                        defObjects[i].currentHealth = 0.0f; // AHHHH - KILL FLEET PORTAL -> else, infinite fleet portals available by just defense!
                                    }
                                    defObjects[i].parentFleet.waitingForContainedObjects = false;
                                    defObjects[i].parentFleet.fleetImmuneTimer = defObjects[i].parentFleet.fleetImmuneMax;
                                }
                            }
                        }


                        //check for 'outstanding fleets in the swarm in this sub-system'
                        if (offOwnerTotal == 0 && defOwnerTotal == 0)
                        {
                            // Neither side has counted units left. The docked fleets are released
                            // with full immunity, the list is cleared and hasPulledMCS is reset,
                            // so a later battle can pull an mcs again.
                            if (game.FindSolarSystemWithIndex(subSystem) == game.level1.visibleSystem)
                            {
                                if (game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Count > 0)
                                {
                                    for (int i = 0; i < game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Count; i++)
                                    {
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets[i].waitingForContainedObjects = false;
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets[i].fleetImmuneTimer = game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets[i].fleetImmuneMax;
                                    }
                                    game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Clear();
                                    hasPulledMCS = false;
                                }
                            }
                        }


                        //if battle over -> 'kill ALL other things in the subsystem!'
                        if (currentSystem.currentBattle.battleFinished)
                        {
                            // currentBattle was non-null when battleStarted was set. This pass
                            // visits each battle object once the battle is finished, whether it
                            // finished in this call or an earlier one.
                            for (int i = 0; i < battleObjects.Count; i++)
                            {
                                // Falls back to "neutral" when the battle no longer meets the
                                // started conditions.
                                string startingOwner = "neutral";
                                if (currentSystem.currentBattle != null)
                                {
                                    if (currentSystem.currentBattle.isBattleMarker == false)
                                    {
                                        if (currentSystem.currentBattle.celestialBody.id == id)   // literally this also means that battlemarker == false,
                                        {
                                            if (currentSystem.currentBattle.battleCountdownTimer <= 0.0f)
                                            {
                                                if (currentSystem.currentBattle.startValues.Count > 0)
                                                {
                                                    startingOwner = currentSystem.currentBattle.startingOwner;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The count is redone for each object, so once one blank module
                                // has been placed for the new owner, later objects skip the
                                // placement.
                                int battleWinCount = 0;
                                for (int j = 0; j < connectingModules.Count; j++)
                                {
                                    if (connectingModules[j].owner == owner)
                                    {
                                        battleWinCount++;
                                    }
                                }

                                // An owner that differs from the battle's starting owner and holds
                                // no module on the body gets one blank module for a command unit,
                                // if there is room.
                                if (owner != startingOwner && battleWinCount == 0)
                                {
                                    if (battleObjects[i].typeOfObject == "mcs" || battleObjects[i].typeOfObject == "CommandCenter" || battleObjects[i].typeOfObject == "CommandShip")
                                    {
                                        if (connectingModules.Count < buildingNodes.Count)
                                        {
                                            // The anchor is the body's own position when no fleets
                                            // are docked. Otherwise it is built from the positions
                                            // of the docked fleets owned by the unit's owner.
                                            Vector3 newPos = position;

                                            if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count > 0)
                                            {
                                                newPos = new Vector3(0.0f, 0.0f, 0.0f);
                                            }

                                            for (int j = 0; j < game.level1.solarSystems[solarSystemIndex].dockedFleets.Count; j++)
                                            {
                                                if (game.level1.solarSystems[solarSystemIndex].dockedFleets[j].owner == battleObjects[i].owner)
                                                {
                                                    newPos += game.level1.solarSystems[solarSystemIndex].dockedFleets[j].position;
                                                }
                                            }

                                            if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count > 0)
                                            {
                                                newPos = newPos / (float)game.level1.solarSystems[solarSystemIndex].dockedFleets.Count;
                                            }

                                            //place down blank module, note it!
                                            int closestNode = -1;
                                            float minDistNode = -1.0f;

                                            for (int j = 0; j < buildingNodes.Count; j++)
                                            {
                                                if (buildingNodes[j].occupied == false)
                                                {
                                                    if (closestNode == -1)
                                                    {
                                                        closestNode = j;
                                                        minDistNode = Vector3.Distance(newPos, buildingNodes[j].position);
                                                    }
                                                    else
                                                    {
                                                        float newDistNode = Vector3.Distance(newPos, buildingNodes[j].position);
                                                        if (newDistNode < minDistNode)
                                                        {
                                                            closestNode = j;
                                                            minDistNode = newDistNode;
                                                        }
                                                    }
                                                }
                                            }

                                            if (closestNode != -1)
                                            {
                                                CelestialModuleBlank newModule = new CelestialModuleBlank();
                                                newModule.owner = owner;
                                                // The same attach sequence as the blank modules
                                                // placed above.
                                                newModule.Initialize(game, game.Content, game.GraphicsDevice, buildingNodes[closestNode].position, new Vector3(0.0f, 0.0f, 0.0f), game.FindNextNewIndex());
                                                newModule.size = size * 1.3f;
                                                newModule.currentSystem = currentSystem;

                                                buildingNodes[closestNode].occupied = true;

                                                newModule.centerNode = buildingNodes[closestNode];

                                                for (int j = 0; j < newModule.buildingNodes.Count; j++)
                                                {
                                                    if (Vector3.Distance(newModule.buildingNodes[j].position, buildingNodes[closestNode].nodeOwner.position) < 1.0f)
                                                    {
                                                        newModule.buildingNodes[j].occupied = true;
                                                        newModule.connectingModules.Add(buildingNodes[closestNode].nodeOwner);
                                                    }
                                                }

                                                game.ActiveObjects.Add(newModule);
                                                currentSystem.objectGrid.AddID(newModule);

                                                connectingModules.Add(newModule);
                                            }
                                        }
                                    }
                                }


                                // Non-neutral, non-body units that belong to no fleet, or whose
                                // parent fleet is no longer among the active objects, are zeroed
                                // without an explosion, together with their selection objects.
                                if (battleObjects[i].parentFleet == null)
                                {
                                    if (battleObjects[i].owner != "neutral" && battleObjects[i].isCelestialBody == false)
                                    {
                                        battleObjects[i].currentHealth = 0.0f;
                                        battleObjects[i].causeExplosion = false;
                                        for (int j = 0; j < battleObjects[i].selectionObjects.Count; j++)
                                        {
                                            battleObjects[i].selectionObjects[j].currentHealth = 0.0f;
                                            battleObjects[i].selectionObjects[j].causeExplosion = false;
                                        }
                                    }
                                }
                                else
                                {
                                    int parentFleetIndex = game.FindObjectWithIndex(battleObjects[i].parentFleet.id);
                                    if (battleObjects[i].owner != "neutral" && battleObjects[i].isCelestialBody == false && parentFleetIndex == -1)
                                    {
                                        battleObjects[i].currentHealth = 0.0f;
                                        battleObjects[i].causeExplosion = false;
                                        for (int j = 0; j < battleObjects[i].selectionObjects.Count; j++)
                                        {
                                            battleObjects[i].selectionObjects[j].currentHealth = 0.0f;
                                            battleObjects[i].selectionObjects[j].causeExplosion = false;
                                        }
                                    }
                                }
                            }

                            //check for 'outstanding fleets in the swarm in this sub-system'
                            for (int i = 0; i < game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Count; i++)
                            {
                                // Releases and clears the docked fleets as in the no-units case
                                // above, but without resetting hasPulledMCS.
                                game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets[i].waitingForContainedObjects = false;
                                game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets[i].fleetImmuneTimer = game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets[i].fleetImmuneMax;
                            }
                            game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Clear();

                            // PAUSE SYSTEM
                            game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].systemPaused = true;

                            // Portals are handled last, after the docked fleets are released and
                            // the sub-system is paused: each is made destructible and its health
                            // set to zero.
                            for (int i = 0; i < battleObjects.Count; i++)
                            {
                                if (battleObjects[i].typeOfObject == "fleetPortal")
                                {
                                    battleObjects[i].currentHealth = 0.0f;
                                    battleObjects[i].isIndestructible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty here; it is virtual so a subclass can draw flares.
        /// </summary>
        public virtual void DrawSunFlares(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

        }

        /// <summary>
        /// Draws the body model lit by one directional light shining from the system's sun, with
        /// ambient light from surfaceColor and the body's scale, yaw-pitch-roll and position, using
        /// opaque blending and the default depth state. It also projects the body's center to
        /// screen space and sets visible when that point is strictly inside the viewport. Planets
        /// count as visible regardless.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // atmo's size and alpha are refreshed here as well as in DrawAtmospheres, so both keep
            // up with size and atmosphereStrength.
            atmo.size = size * displayScale * 34;
            atmo.alpha = atmosphereStrength;

            BlendState newBlendState = new BlendState();
            newBlendState.ColorSourceBlend = Blend.One;
            newBlendState.ColorDestinationBlend = Blend.Zero;
            newBlendState.AlphaSourceBlend = Blend.One;
            newBlendState.AlphaDestinationBlend = Blend.Zero;
            newBlendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = BlendState.Opaque;

            DepthStencilState newDepthStencilState = new DepthStencilState();
            newDepthStencilState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = newDepthStencilState;

            // The absolute bone transforms are gathered once per draw so each mesh is placed
            // relative to the model's root.
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight0.Direction = direction;



                    // The light direction runs from the sun toward the body, so the hemisphere
                    // facing the sun is the one lit.
                    Vector3 dif = position - currentSystem.Sun.position;
                    dif.Normalize();
                    effect.DirectionalLight0.Direction = dif;

                    effect.DirectionalLight0.SpecularColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // Type 2 bodies get a dimmer specular highlight, 0.2 instead of 1.0.
                    if (planetType == 2)
                    {
                        effect.DirectionalLight0.SpecularColor = new Vector3(0.2f, 0.2f, 0.2f);
                    }
                    effect.SpecularPower = 32.0f;
                    // Because surfaceColor is the ambient term, an exploding body glows brighter
                    // as its X channel climbs toward 1.
                    effect.AmbientLightColor = surfaceColor;
                    // The bone transform comes first, then scale, rotation and translation. XNA
                    // multiplies row vectors, so the model is scaled and rotated about its origin
                    // before being moved into place.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) *
                       Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 result = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);

                    Vector3 difScreen = Vector3.Zero;
                    difScreen.Y = 0.0f;
                    // Projecting the origin through a translation to position gives the body's
                    // center in screen pixels, and screenPosition keeps its X and Y.
                    result = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, Matrix.CreateTranslation(position + difScreen));

                    screenPosition.X = result.X;
                    screenPosition.Y = result.Y;

                    // The test is strict, so a center lying exactly on the viewport edge counts as
                    // off screen.
                    if (screenPosition.X > 0.0f && screenPosition.X < graphicsDevice.Viewport.Width)
                    {
                        if (screenPosition.Y > 0.0f && screenPosition.Y < graphicsDevice.Viewport.Height)
                        {
                            visible = true;
                        }
                        else
                        {
                            visible = false;
                        }
                    }
                    else
                    {
                        visible = false;
                    }

                    // Planets are marked visible even when their center is off screen, so the
                    // visible check in BuildAtClosestNode passes for them too.
                    if (typeOfObject == "planet")
                    {
                        visible = true;
                    }
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Draws the overlays and then the atmosphere. The overlays are the selection ring and
        /// planet symbol, tinted with the owner's player color, and the free build nodes, with the
        /// ghost snapped to the node nearest the 3D cursor. The rings come next, and last the three
        /// atmosphere layers with atmosphereStrength as their alpha.
        /// </summary>
        public void DrawAtmospheres(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            atmo.size = size * displayScale * 34;
            atmo.alpha = atmosphereStrength;

            BlendState newBlendState = new BlendState();
            newBlendState.ColorSourceBlend = Blend.One;
            newBlendState.ColorDestinationBlend = Blend.Zero;
            newBlendState.AlphaSourceBlend = Blend.One;
            newBlendState.AlphaDestinationBlend = Blend.Zero;
            newBlendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = BlendState.Opaque;

            DepthStencilState newDepthStencilState = new DepthStencilState();
            newDepthStencilState = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = newDepthStencilState;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            // ***ADD SELECT INDICATOR ON SYMBOL MODEL
            if (isSelected && isSelectable)
            {
                // The selection ring is drawn only while the body is selected and selectable and
                // the interface is shown. Depth testing is turned off, so the ring shows through
                // the body.
                if (!game.mainInterface.hideInterface)
                {
                    transforms = new Matrix[game.selectionModel.Bones.Count];
                    game.selectionModel.CopyAbsoluteBoneTransformsTo(transforms);

                    newBlendState = new BlendState();
                    newBlendState.ColorSourceBlend = Blend.One;
                    newBlendState.ColorDestinationBlend = Blend.Zero;
                    newBlendState.AlphaSourceBlend = Blend.One;
                    newBlendState.AlphaDestinationBlend = Blend.Zero;
                    newBlendState.ColorBlendFunction = BlendFunction.Add;
                    graphicsDevice.BlendState = newBlendState;

                    newDepthStencilState = new DepthStencilState();
                    newDepthStencilState = DepthStencilState.None;
                    graphicsDevice.DepthStencilState = newDepthStencilState;

                    foreach (ModelMesh mesh in game.selectionModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            if (owner == "player")
                            {
                                effect.DiffuseColor = new Vector3(Color.Green.R, Color.Green.G, Color.Green.B);
                            }
                            else if (owner != "neutral")
                            {
                                effect.DiffuseColor = new Vector3(Color.Red.R, Color.Red.G, Color.Red.B);
                            }
                            else
                            {
                                effect.DiffuseColor = new Vector3(Color.Gray.R, Color.Gray.G, Color.Gray.B);
                            }

                            PlayerData objectPlayerData = new PlayerData();
                            objectPlayerData = game.level1.getPlayerData(owner);
                            // The owner-based color chosen above is replaced here by the owner's
                            // player color.
                            effect.DiffuseColor = new Vector3((float)objectPlayerData.color.R, (float)objectPlayerData.color.G, (float)objectPlayerData.color.B);

                            effect.EnableDefaultLighting();
                            // Scale = 11.75 × size × selectionSize, for example about 1.76 for
                            // size 1 and a selectionSize of 0.15.
                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(11.75f * size * selectionSize) *
                               Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position);
                            effect.View = View;
                            effect.Projection = Projection;

                        }
                        mesh.Draw();
                    }
                }
            }

            // The planet symbol is drawn in the solar-system view for anything other than a sun,
            // also with depth testing off.
            if (currentSystem.isSolarSystem)
            {
                if (!game.mainInterface.hideInterface)
                {
                    if (typeOfObject != "sun")
                    {

                        transforms = new Matrix[planetSymbolModel.Bones.Count];
                        planetSymbolModel.CopyAbsoluteBoneTransformsTo(transforms);

                        newBlendState = new BlendState();
                        newBlendState.ColorSourceBlend = Blend.One;
                        newBlendState.ColorDestinationBlend = Blend.Zero;
                        newBlendState.AlphaSourceBlend = Blend.One;
                        newBlendState.AlphaDestinationBlend = Blend.Zero;
                        newBlendState.ColorBlendFunction = BlendFunction.Add;
                        graphicsDevice.BlendState = newBlendState;

                        newDepthStencilState = new DepthStencilState();
                        newDepthStencilState = DepthStencilState.None;
                        graphicsDevice.DepthStencilState = newDepthStencilState;

                        foreach (ModelMesh mesh in planetSymbolModel.Meshes)
                        {
                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                if (owner == "player")
                                {
                                    effect.DiffuseColor = new Vector3(Color.Green.R, Color.Green.G, Color.Green.B);
                                }
                                else if (owner != "neutral")
                                {
                                    effect.DiffuseColor = new Vector3(Color.Red.R, Color.Red.G, Color.Red.B);
                                }
                                else
                                {
                                    effect.DiffuseColor = new Vector3(Color.Gray.R, Color.Gray.G, Color.Gray.B);
                                }

                                PlayerData objectPlayerData = new PlayerData();
                                objectPlayerData = game.level1.getPlayerData(owner);
                                // The color bytes are divided by 255 to fit the 0 to 1 range the
                                // effect uses.
                                effect.DiffuseColor = new Vector3(objectPlayerData.color.R / 255.0f, objectPlayerData.color.G / 255.0f, objectPlayerData.color.B / 255.0f);

                                effect.EnableDefaultLighting();
                                // Scale = 17.5 × size × selectionSize, about 2.63 for size 1 and a
                                // selectionSize of 0.15, so the symbol sits larger than the
                                // selection ring.
                                effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(17.5f * size * selectionSize) *
                                   Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position);
                                effect.View = View;
                                effect.Projection = Projection;

                            }
                            mesh.Draw();
                        }
                    }
                }
            }

            // ***ADD BUILDING NODES ON PLANET
            if (isSelected)
            {
                // Inside a system, the free nodes from GetUpgradeNodes are drawn and the ghost
                // snaps to the free one nearest the 3D cursor. The solar-system view below does
                // the same with the nodes from GetNodes.
                if (!currentSystem.isSolarSystem)
                {
                    if (!game.mainInterface.hideInterface)
                    {
                        int closestNode = -1;
                        float minDistNode = -1.0f;

                        List<int> upgradeConnectingModulesArray = new List<int>();
                        List<BuildingNode> newUpgradeNodes = new List<BuildingNode>();
                        newUpgradeNodes = GetUpgradeNodes(upgradeConnectingModulesArray);

                        for (int i = 0; i < newUpgradeNodes.Count; i++)
                        {
                            if (!newUpgradeNodes[i].occupied)
                            {
                                newUpgradeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                            }
                        }

                        for (int i = 0; i < newUpgradeNodes.Count; i++)
                        {
                            if (!newUpgradeNodes[i].occupied)
                            {
                                // −1 seeds the search with the first free node. Later nodes
                                // replace it only when strictly closer to the cursor.
                                if (minDistNode == -1.0f || Vector3.Distance(newUpgradeNodes[i].position, game.cursor3D.position) < minDistNode)
                                {
                                    closestNode = i;
                                    minDistNode = Vector3.Distance(newUpgradeNodes[i].position, game.cursor3D.position);
                                }
                            }
                        }

                        if (closestNode != -1)
                        {
                            buildingGhost.position = newUpgradeNodes[closestNode].position;
                        }
                    }
                }

                if (currentSystem.isSolarSystem)
                {
                    if (!game.mainInterface.hideInterface)
                    {
                        int closestNode = -1;
                        float minDistNode = -1.0f;

                        List<int> upgradeConnectingModulesArray = new List<int>();
                        List<BuildingNode> newUpgradeNodes = new List<BuildingNode>();
                        newUpgradeNodes = GetNodes(upgradeConnectingModulesArray);

                        for (int i = 0; i < newUpgradeNodes.Count; i++)
                        {
                            if (!newUpgradeNodes[i].occupied)
                            {
                                newUpgradeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                            }
                        }

                        for (int i = 0; i < newUpgradeNodes.Count; i++)
                        {
                            if (!newUpgradeNodes[i].occupied)
                            {
                                if (minDistNode == -1.0f || Vector3.Distance(newUpgradeNodes[i].position, game.cursor3D.position) < minDistNode)
                                {
                                    closestNode = i;
                                    minDistNode = Vector3.Distance(newUpgradeNodes[i].position, game.cursor3D.position);
                                }
                            }
                        }

                        if (closestNode != -1)
                        {
                            buildingGhost.position = newUpgradeNodes[closestNode].position;

                            // While a structure is chosen, the nearest node is drawn again at 1.5
                            // times its size and flagged isClosestNode. Its size and flag are then
                            // restored, so the change lasts for this one draw only.
                            if (objectToBuild != "null")
                            {
                                float oldSize = newUpgradeNodes[closestNode].size;
                                newUpgradeNodes[closestNode].size *= 1.5f;

                                newUpgradeNodes[closestNode].isClosestNode = true;
                                newUpgradeNodes[closestNode].Draw(gameTime, graphicsDevice, View, Projection);

                                newUpgradeNodes[closestNode].size = oldSize;
                                newUpgradeNodes[closestNode].isClosestNode = false;
                            }
                        }
                    }
                }
            }



            if (planetRings != null)
            {
                planetRings.Draw(gameTime, graphicsDevice, View, Projection);
            }


            // All three layers fade with the atmosphere and share the body's system.
            atmosphere.atmosphereAlpha = atmosphereStrength;
            clouds1.atmosphereAlpha = atmosphereStrength;
            clouds2.atmosphereAlpha = atmosphereStrength;

            atmosphere.currentSystem = currentSystem;
            clouds1.currentSystem = currentSystem;
            clouds2.currentSystem = currentSystem;

            // The exploding flag is passed on to the layers, but nothing here clears it.
            if (isExploding == true)
            {
                atmosphere.atmoExploding = true;
                clouds1.atmoExploding = true;
                clouds2.atmoExploding = true;
            }

            // The layers are drawn after the body's overlays and rings: the atmosphere first, then
            // both cloud layers.
            atmosphere.Draw(gameTime, graphicsDevice, View, Projection);
            clouds1.Draw(gameTime, graphicsDevice, View, Projection);
            clouds2.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
