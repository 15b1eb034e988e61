/*
 * Drives a unit's production each frame: building queue, cooldown, progress bar, its own
 * construction, and the production nodes of its shipyard upgrade slots. UpdateProductionFirst
 * reads the head entry of buildingQueue and acts once its currentBuildTime has reached buildTime.
 * Depending on the producer and the entry, it drops the entry, swaps a celestial module blank for
 * a finished module, raises the celestial base level, or spawns the queued object into the world.
 * UpdateProduction passes queue entries to UpdateBuildingQueue, either every entry or only the
 * head. Both methods share buildingQueue, buildingInProgress, buildingCooldown,
 * progressBarPercent, percentBuilt and shipGhost, and both recurse into each non-null
 * shipUpgradeNodes[i].productionNode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        /// <summary>
        /// Resolves this frame's production state without advancing the queue's build timers: it
        /// syncs upgrade-slot targets, prunes stale command-type entries, acts on the head entry,
        /// decays the cooldown and finishes the unit's own construction. It reads only
        /// buildingQueue[0], so at most one entry is completed per call. Each branch that completes
        /// an entry removes it with RemoveAt(0), which shifts the next entry to the head for the
        /// following frame.
        /// </summary>
        public override void UpdateProductionFirst(AdjustedGameTime gameTime)
        {
            //Update shipyard production nodes
            for (int i = 0; i < shipUpgradeNodes.Count; i++)
            {
                // Upgrade slots with no production node are skipped entirely; their target
                // object's percentBuilt is left untouched.
                if (shipUpgradeNodes[i].productionNode != null)
                {
                    // The nested node is updated before its queue is read, so the percentage
                    // written below reflects any entry that node completed or removed during this
                    // same call.
                    shipUpgradeNodes[i].productionNode.UpdateProductionFirst(gameTime);

                    // The target's percentBuilt follows the node's head entry as a 0 to 100 value.
                    // Example: currentBuildTime 3 and buildTime 12 give 25. An entry with
                    // buildTime 0 counts as fully built only if it spends resources; if it spends
                    // none, the value is left as it was.
                    if (shipUpgradeNodes[i].productionNode.buildingQueue.Count > 0)
                    {
                        if (shipUpgradeNodes[i].productionNode.buildingQueue[0].buildTime > 0 && shipUpgradeNodes[i].productionNode.buildingQueue[0].spendsResources)
                            shipUpgradeNodes[i].targetObject.percentBuilt = (shipUpgradeNodes[i].productionNode.buildingQueue[0].currentBuildTime / shipUpgradeNodes[i].productionNode.buildingQueue[0].buildTime) * 100f;
                        else if (shipUpgradeNodes[i].productionNode.buildingQueue[0].spendsResources)
                            shipUpgradeNodes[i].targetObject.percentBuilt = 100f;
                    }
                    else
                    {
                        // An empty node queue means nothing is under construction in that slot, so
                        // its target is shown as fully built.
                        shipUpgradeNodes[i].targetObject.percentBuilt = 100f;
                    }
                }
            }

            // This multiplier scales both cooldown decay and the command center's own construction
            // speed below. 1 means full speed; low power halves both rates.
            float lowPowerEffect = 1f;

            if (lowPower)
            {
                lowPowerEffect = 0.5f;
            }

            // For command-type producers and celestial bodies, stale head entries are pruned
            // before any progress is read. An entry with no gameObject is dropped at once. An
            // entry with an object is dropped once the structure being built (buildingInProgress)
            // is dead. Doing this first keeps the rest of the method from reading a finished or
            // abandoned entry.
            if (buildingInProgress != null)
            {
                if (buildingQueue.Count > 0)
                {
                    if (typeOfObject == "CommandCenter" || typeOfObject == "CommandOutpost" || typeOfObject == "CommandShip" || isCelestialBody)
                    {
                        if (buildingQueue[0].gameObject != null)
                        {
                            if (buildingInProgress.isDead)
                            {
                                buildingQueue.RemoveAt(0);
                            }
                        }
                        else
                        {
                            buildingQueue.RemoveAt(0);
                        }
                    }
                }

            }

            // From here on, only the head entry is examined. Its type and the producer's type
            // choose exactly one of four outcomes: plain removal, module upgrade, base level-up,
            // or spawning the queued object.
            if (buildingQueue.Count > 0)
            {
                if (buildingQueue[0].buildTime > 0)
                {
                    // This is a 0 to 1 fraction for the progress bar. Example: 4 of 10 seconds
                    // elapsed gives 0.4. An entry with zero build time shows as complete, which
                    // also avoids dividing by zero.
                    progressBarPercent = buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime;
                }
                else
                {
                    progressBarPercent = 1;
                }

                if (buildingInProgress != null)
                {
                    // This mirrors the head entry's progress onto the structure being built, on a
                    // 0 to 100 scale. A CommandOutpost entry with zero build time that spends no
                    // resources is also marked fully built; other non-spending entries leave
                    // percentBuilt unchanged.
                    if (buildingQueue[0].buildTime > 0 && buildingQueue[0].spendsResources)
                        buildingInProgress.percentBuilt = (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) * 100f;
                    else if (buildingQueue[0].spendsResources)
                        buildingInProgress.percentBuilt = 100f;
                    else if (typeOfObject == "CommandOutpost" && buildingQueue[0].buildTime == 0)
                        buildingInProgress.percentBuilt = 100f;
                }

                // Command-type producers and units that are not buildings never spawn the queued
                // object here. Their finished entry is simply removed, because buildingInProgress
                // already exists in the world. Since this branch is tested first, those producers
                // can never reach the spawn branch further down.
                if (buildingQueue[0].currentBuildTime >= buildingQueue[0].buildTime && (typeOfObject == "CommandCenter" || typeOfObject == "CommandOutpost" || typeOfObject == "CommandShip" || !isBuilding))
                {
                    buildingQueue.RemoveAt(0);

                    if (buildingCooldown > 0)
                    {
                        // The cooldown falls by one unit per second of game time at full power,
                        // scaled by lowPowerEffect. Example: a 16 ms frame subtracts 0.016, or
                        // 0.008 under low power.
                        buildingCooldown -= 1 * lowPowerEffect * 0.001f * (float)game.time.ElapsedGameTime.TotalMilliseconds;
                    }
                    // This clamps the cooldown so an overshoot in the step above never leaves it
                    // negative.
                    if (buildingCooldown < 0)
                    {
                        buildingCooldown = 0;
                    }

                    // Once the unit itself is built, the bar shows how far the cooldown has
                    // recovered. Example: cooldown 2 of a maximum of 8 gives 0.75.
                    if (percentBuilt >= 100)
                        progressBarPercent = 1 - (buildingCooldown / buildingMaxCooldown);
                }
                else if (buildingQueue[0].currentBuildTime >= buildingQueue[0].buildTime && typeOfObject == "CBBlank")
                {
                    // Completing any CBBlank entry restarts the grid's territory change timer at
                    // its maximum, whatever the entry's type.
                    currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;

                    // This turns the blank into a fortress module. The same sequence runs for the
                    // other three upgrade types below. A new module is built at the blank's
                    // position, linked to the blank's center node and its owning body, and
                    // registered with the game and the grid. If the blank was selected, the new
                    // module is selected too. Finally the blank is unlinked and its health is set
                    // to 0.
                    if (buildingQueue[0].objectType == "UpgradeToFortress")
                    {
                        // This cast requires this object to be a CelestialModuleBlank; any CBBlank
                        // producer of another class would throw here.
                        CelestialModuleBlank moduleBlank = (CelestialModuleBlank)this;
                        string typeOfNode = moduleBlank.centerNode.nodeOwner.typeOfObject;
                        CelestialModuleFortress fort = new CelestialModuleFortress();
                        fort.owner = owner;
                        // Each new module gets a fresh id from FindNextNewIndex, and it keeps the
                        // blank's size and owner rather than the class defaults.
                        fort.Initialize(game, game.Content, game.GraphicsDevice, moduleBlank.position, new Vector3(0, 0, 0), game.FindNextNewIndex());
                        fort.percentBuilt = 100f;
                        fort.size = size;
                        fort.currentSystem = currentSystem;
                        fort.centerNode = moduleBlank.centerNode;

                        // Any building node within 1 unit of the center body's position counts as
                        // the joint to that body. Such a node is marked occupied, and the body is
                        // recorded as a connected module.
                        for (int i = 0; i < fort.buildingNodes.Count; i++)
                        {
                            if (Vector3.Distance(fort.buildingNodes[i].position, moduleBlank.centerNode.nodeOwner.position) < 1)
                            {
                                fort.buildingNodes[i].occupied = true;
                                fort.connectingModules.Add(moduleBlank.centerNode.nodeOwner);
                            }
                        }

                        // The module is registered in both the active object list and the system's
                        // object grid. The body also links back to it, so the connection runs both
                        // ways.
                        game.ActiveObjects.Add(fort);
                        currentSystem.objectGrid.AddID(fort);
                        moduleBlank.centerNode.nodeOwner.connectingModules.Add(fort);

                        bool isSelectedObject = false;
                        // This looks for the blank's id among the selected ids. Setting i to Count
                        // ends the loop after the first match.
                        for (int i = 0; i < game.selectedObjects.Count; i++)//If the old module is selected, select the new one too
                        {
                            if (game.selectedObjects[i] == id)
                            {
                                isSelectedObject = true;
                                i = game.selectedObjects.Count;
                            }
                        }

                        if (isSelectedObject)
                        {
                            game.selectedObjects.Add(fort.id);
                        }

                        //Remove module from list of connecting modules
                        for (int i = fort.centerNode.nodeOwner.connectingModules.Count - 1; i >= 0; i--)
                        {
                            // The scan runs backwards so that RemoveAt does not shift entries the
                            // loop has yet to visit. Matching is by id, so every link to the blank
                            // is removed, including duplicates.
                            if (fort.centerNode.nodeOwner.connectingModules[i].id == moduleBlank.id)
                            {
                                fort.centerNode.nodeOwner.connectingModules.RemoveAt(i);
                            }
                        }

                        //Destroy original module
                        moduleBlank.currentHealth = 0;
                    }
                    // The shipyard upgrade follows the same replace, link, select and unlink
                    // sequence as the fortress. Only one of these four objectType checks can
                    // match, because the head entry does not change between them.
                    if (buildingQueue[0].objectType == "UpgradeToShipyard")
                    {
                        CelestialModuleBlank moduleBlank = (CelestialModuleBlank)this;
                        string typeOfNode = moduleBlank.centerNode.nodeOwner.typeOfObject;
                        CelestialModuleShipyard shipyard = new CelestialModuleShipyard();
                        shipyard.owner = owner;
                        shipyard.Initialize(game, game.Content, game.GraphicsDevice, moduleBlank.position, new Vector3(0, 0, 0), game.FindNextNewIndex());
                        shipyard.percentBuilt = 100f;
                        shipyard.size = size;
                        shipyard.currentSystem = currentSystem;
                        shipyard.centerNode = moduleBlank.centerNode;

                        for (int i = 0; i < shipyard.buildingNodes.Count; i++)
                        {
                            // The node whose position lies within 1 unit of the body joins the
                            // module to it, as in the fortress case.
                            if (Vector3.Distance(shipyard.buildingNodes[i].position, moduleBlank.centerNode.nodeOwner.position) < 1)
                            {
                                shipyard.buildingNodes[i].occupied = true;
                                shipyard.connectingModules.Add(moduleBlank.centerNode.nodeOwner);
                            }
                        }

                        // The new shipyard goes into the game and grid lists before the body links
                        // to it.
                        game.ActiveObjects.Add(shipyard);
                        currentSystem.objectGrid.AddID(shipyard);
                        moduleBlank.centerNode.nodeOwner.connectingModules.Add(shipyard);

                        bool isSelectedObject = false;
                        // Any selection of the blank carries over to the new shipyard.
                        for (int i = 0; i < game.selectedObjects.Count; i++)//If the old module is selected, select the new one too
                        {
                            if (game.selectedObjects[i] == id)
                            {
                                isSelectedObject = true;
                                i = game.selectedObjects.Count;
                            }
                        }

                        if (isSelectedObject)
                        {
                            game.selectedObjects.Add(shipyard.id);
                        }

                        //Remove module from list of connecting modules
                        for (int i = shipyard.centerNode.nodeOwner.connectingModules.Count - 1; i >= 0; i--)
                        {
                            // This removes the body's links to the blank by id, scanning
                            // backwards.
                            if (shipyard.centerNode.nodeOwner.connectingModules[i].id == moduleBlank.id)
                            {
                                shipyard.centerNode.nodeOwner.connectingModules.RemoveAt(i);
                            }
                        }

                        //Destroy original module
                        moduleBlank.currentHealth = 0;
                    }
                    // The trade upgrade follows the same sequence, then has the owning body
                    // rebuild its trade routes.
                    if (buildingQueue[0].objectType == "UpgradeToTrade")
                    {
                        CelestialModuleBlank moduleBlank = (CelestialModuleBlank)this;
                        string typeOfNode = moduleBlank.centerNode.nodeOwner.typeOfObject;
                        CelestialModuleTrade trade = new CelestialModuleTrade();
                        trade.owner = owner;
                        trade.Initialize(game, game.Content, game.GraphicsDevice, moduleBlank.position, new Vector3(0, 0, 0), game.FindNextNewIndex());
                        trade.percentBuilt = 100f;
                        trade.size = size;
                        trade.currentSystem = currentSystem;
                        trade.centerNode = moduleBlank.centerNode;

                        for (int i = 0; i < trade.buildingNodes.Count; i++)
                        {
                            // The module records the body as connected through the node that sits
                            // on the body's position.
                            if (Vector3.Distance(trade.buildingNodes[i].position, moduleBlank.centerNode.nodeOwner.position) < 1)
                            {
                                trade.buildingNodes[i].occupied = true;
                                trade.connectingModules.Add(moduleBlank.centerNode.nodeOwner);
                            }
                        }

                        // The new trade module is registered before the body links to it, so it is
                        // present when routes are rebuilt below.
                        game.ActiveObjects.Add(trade);
                        currentSystem.objectGrid.AddID(trade);
                        moduleBlank.centerNode.nodeOwner.connectingModules.Add(trade);


                        bool isSelectedObject = false;
                        // If the blank was selected, the new trade module is selected as well.
                        for (int i = 0; i < game.selectedObjects.Count; i++)//If the old module is selected, select the new one too
                        {
                            if (game.selectedObjects[i] == id)
                            {
                                isSelectedObject = true;
                                i = game.selectedObjects.Count;
                            }
                        }

                        if (isSelectedObject)
                        {
                            game.selectedObjects.Add(trade.id);
                        }

                        //Remove module from list of connecting modules
                        for (int i = trade.centerNode.nodeOwner.connectingModules.Count - 1; i >= 0; i--)
                        {
                            // The blank's links are removed first, so the route setup below no
                            // longer sees it among the body's modules.
                            if (trade.centerNode.nodeOwner.connectingModules[i].id == moduleBlank.id)
                            {
                                trade.centerNode.nodeOwner.connectingModules.RemoveAt(i);
                            }
                        }

                        //Destroy original module
                        moduleBlank.currentHealth = 0;

                        // This cast requires the center node's owner to be a CelestialBody.
                        CelestialBody cb = (CelestialBody)moduleBlank.centerNode.nodeOwner;
                        // Route setup runs only after the new module is linked and the blank is
                        // unlinked, so it works from the body's current module list.
                        cb.SetupTradeRoutes();
                    }
                    // The research upgrade follows the same replace, link, select and unlink
                    // sequence as the fortress.
                    if (buildingQueue[0].objectType == "UpgradeToResearch")
                    {
                        CelestialModuleBlank moduleBlank = (CelestialModuleBlank)this;
                        string typeOfNode = moduleBlank.centerNode.nodeOwner.typeOfObject;
                        CelestialModuleResearch research = new CelestialModuleResearch();
                        research.owner = owner;
                        research.Initialize(game, game.Content, game.GraphicsDevice, moduleBlank.position, new Vector3(0, 0, 0), game.FindNextNewIndex());
                        research.percentBuilt = 100f;
                        research.size = size;
                        research.currentSystem = currentSystem;
                        research.centerNode = moduleBlank.centerNode;

                        for (int i = 0; i < research.buildingNodes.Count; i++)
                        {
                            // The building node that sits on the body's position is marked
                            // occupied.
                            if (Vector3.Distance(research.buildingNodes[i].position, moduleBlank.centerNode.nodeOwner.position) < 1)
                            {
                                research.buildingNodes[i].occupied = true;
                                research.connectingModules.Add(moduleBlank.centerNode.nodeOwner);
                            }
                        }

                        // The research module is registered with the game and the grid, and the
                        // body links to it.
                        game.ActiveObjects.Add(research);
                        currentSystem.objectGrid.AddID(research);
                        moduleBlank.centerNode.nodeOwner.connectingModules.Add(research);

                        bool isSelectedObject = false;
                        // A selected blank passes its selection on to the new research module.
                        for (int i = 0; i < game.selectedObjects.Count; i++)//If the old module is selected, select the new one too
                        {
                            if (game.selectedObjects[i] == id)
                            {
                                isSelectedObject = true;
                                i = game.selectedObjects.Count;
                            }
                        }

                        if (isSelectedObject)
                        {
                            game.selectedObjects.Add(research.id);
                        }

                        //Remove module from list of connecting modules
                        for (int i = research.centerNode.nodeOwner.connectingModules.Count - 1; i >= 0; i--)
                        {
                            // This drops the body's links to the blank by id, walking backwards.
                            if (research.centerNode.nodeOwner.connectingModules[i].id == moduleBlank.id)
                            {
                                research.centerNode.nodeOwner.connectingModules.RemoveAt(i);
                            }
                        }

                        //Destroy original module
                        moduleBlank.currentHealth = 0;
                    }

                    // The head entry is removed for any CBBlank completion, including an
                    // objectType that matched none of the four upgrades; such an entry is
                    // discarded with no effect.
                    buildingQueue.RemoveAt(0);

                    if (buildingCooldown > 0)
                    {
                        buildingCooldown -= 1 * lowPowerEffect * 0.001f * (float)game.time.ElapsedGameTime.TotalMilliseconds;
                    }
                    if (buildingCooldown < 0)
                    {
                        buildingCooldown = 0;
                    }

                    if (percentBuilt >= 100)
                        progressBarPercent = 1 - (buildingCooldown / buildingMaxCooldown);
                }
                else
                {
                    // Level-up entries apply to the producing unit itself rather than spawning
                    // anything. The territory timer is restarted, the new celestialBaseLevel is
                    // set, and SetupSubSystemBase is called after the level changes.
                    if (buildingQueue[0].currentBuildTime >= buildingQueue[0].buildTime && (buildingQueue[0].objectType == "CBLevel2" || buildingQueue[0].objectType == "CBLevel3"))
                    {
                        currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                        if (buildingQueue[0].objectType == "CBLevel2")
                        {
                            celestialBaseLevel = 2;
                            this.SetupSubSystemBase();
                        }
                        if (buildingQueue[0].objectType == "CBLevel3")
                        {
                            celestialBaseLevel = 3;
                            this.SetupSubSystemBase();
                        }

                        buildingQueue.RemoveAt(0);

                        // Cooldown decay and clamping repeat here, as in the other completion
                        // branches.
                        if (buildingCooldown > 0)
                        {
                            buildingCooldown -= 1 * lowPowerEffect * 0.001f * (float)game.time.ElapsedGameTime.TotalMilliseconds;
                        }
                        if (buildingCooldown < 0)
                        {
                            buildingCooldown = 0;
                        }

                        // The bar switches to cooldown recovery once the unit itself is fully
                        // built.
                        if (percentBuilt >= 100)
                            progressBarPercent = 1 - (buildingCooldown / buildingMaxCooldown);
                    }
                    else if (buildingQueue[0].currentBuildTime >= buildingQueue[0].buildTime && typeOfObject != "CommandCenter" && typeOfObject != "CommandOutpost" && typeOfObject != "CommandShip")
                    {
                        // This is the spawn path for finished entries from non-command producers.
                        // The queued gameObject already exists, created when it was queued, and is
                        // initialized only now, at this producer's position with a new id. It is
                        // then sent to the rally point.
                        buildingQueue[0].gameObject.owner = owner;
                        buildingQueue[0].gameObject.currentSystem = currentSystem;
                        buildingQueue[0].gameObject.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), game.FindNextNewIndex());
                        buildingQueue[0].gameObject.destination = rallyPoint;

                        // Harvesters are bound to this producer as their home refinery. The cast
                        // requires the producer to be a ModuleRefinery; a different producer class
                        // would throw.
                        if (buildingQueue[0].gameObject.typeOfObject == "harvester")//Setup harvester properties
                        {
                            Harvester h = (Harvester)buildingQueue[0].gameObject;
                            ModuleRefinery mr = (ModuleRefinery)this;
                            h.homeRefinery = mr;
                            h.currentSystem = currentSystem;
                        }
                        // Union harvesters bind the same way, but require the producer to be an
                        // SModuleRefinery.
                        if (buildingQueue[0].gameObject.typeOfObject == "UHarvester")//Setup harvester properties
                        {
                            UnionHarvester h = (UnionHarvester)buildingQueue[0].gameObject;
                            SModuleRefinery mr = (SModuleRefinery)this;
                            h.homeRefinery = mr;
                            h.currentSystem = currentSystem;
                        }

                        // The producer's queued move orders are copied into new MoveOrder objects
                        // that carry only the destination, so the new unit follows the same
                        // waypoints.
                        for (int i = 0; i < moveOrders.Count; i++)
                        {
                            MoveOrder m = new MoveOrder();
                            m.destination = moveOrders[i].destination;
                            buildingQueue[0].gameObject.moveOrders.Add(m);
                        }

                        // All group members start at the group's position before any formation
                        // below spreads them out.
                        for (int i = 0; i < buildingQueue[0].gameObject.selectionObjects.Count; i++)
                        {
                            buildingQueue[0].gameObject.selectionObjects[i].position = buildingQueue[0].gameObject.position;
                        }
                        // The five frigate group types are laid out in a ring 24000 units from the
                        // producer and 6000 above it. Each member is offset 60 degrees from the
                        // previous one, starting 30 degrees past the producer's negated yaw.
                        // Example with yaw 0 and i = 0: angle 30 degrees, so X is about 20785, Z
                        // is 12000 and Y is 6000. A seventh member would land on the first one's
                        // spot.
                        if (buildingQueue[0].gameObject.typeOfObject == "frigate1Group" || buildingQueue[0].gameObject.typeOfObject == "frigate2Group" || buildingQueue[0].gameObject.typeOfObject == "frigate3Group" || buildingQueue[0].gameObject.typeOfObject == "frigate4Group" || buildingQueue[0].gameObject.typeOfObject == "frigate5Group")
                        {
                            float angleStep = 0;
                            // This value divides the full circle into six 60 degree steps.
                            int numRings = 6;//how many ships can fit in a ring
                            for (int i = 0; i < buildingQueue[0].gameObject.selectionObjects.Count; i++)
                            {
                                // 0.0174532925 converts degrees to radians, so this term adds 30
                                // degrees to the angle.
                                angleStep = -directionRadians.Y + (float)((2 * Math.PI) / numRings * i) + 30 * 0.0174532925f;
                                Vector3 offset = new Vector3(0, 0, 0);
                                Random random = new Random(game.RandomSeed());

                                float distFromCenter = 24000;

                                offset.X = (float)(distFromCenter * Math.Cos(angleStep));
                                offset.Y = 6000;
                                offset.Z = (float)(distFromCenter * Math.Sin(angleStep));

                                offset += position;

                                buildingQueue[0].gameObject.selectionObjects[i].position = offset;
                                // Each member is turned by the negated ring angle plus half a
                                // turn.
                                buildingQueue[0].gameObject.selectionObjects[i].directionRadians = new Vector3(0, -angleStep + (float)Math.PI, 0);
                            }
                        }
                        // Union frigate groups form two columns of three, rotated by the
                        // producer's yaw. Example at size 1: member 4 gets the unrotated offset
                        // (-650, 0, 0). Members 0 to 2 sit on the +X side at Z of -1125, 0 and
                        // 1125 times size, members 3 to 5 on the -X side. Any index past 5 gets X
                        // of -650 times size and Z of 0.
                        if (buildingQueue[0].gameObject.typeOfObject == "frigate1GroupU" || buildingQueue[0].gameObject.typeOfObject == "frigate3GroupU" || buildingQueue[0].gameObject.typeOfObject == "frigate4GroupU")
                        {
                            for (int i = 0; i < buildingQueue[0].gameObject.selectionObjects.Count; i++)
                            {
                                Vector3 offset = new Vector3(0, 0, 0);
                                if (i < 3)
                                {
                                    offset.X = 650f * size;
                                    if (i == 0)
                                        offset.Z = -1125f * size;
                                    if (i == 1)
                                        offset.Z = 0 * size;
                                    if (i == 2)
                                        offset.Z = 1125f * size;
                                }
                                else
                                {
                                    offset.X = -650f * size;
                                    if (i == 3)
                                        offset.Z = -1125f * size;
                                    if (i == 4)
                                        offset.Z = 0 * size;
                                    if (i == 5)
                                        offset.Z = 1125f * size;
                                }

                                // The offset is rotated around Y by the producer's yaw, so the
                                // formation turns with the producer before being moved to its
                                // position.
                                Matrix rotation = Matrix.CreateRotationY(directionRadians.Y);
                                offset = Vector3.Transform(offset, rotation);


                                offset += position;

                                buildingQueue[0].gameObject.selectionObjects[i].position = offset;
                                // All Union group members share the producer's facing instead of
                                // facing outward.
                                buildingQueue[0].gameObject.selectionObjects[i].directionRadians = directionRadians;
                            }
                        }
                        // A cruiser1 takes both the producer's position and its facing.
                        if (buildingQueue[0].gameObject.typeOfObject == "cruiser1")
                        {
                            buildingQueue[0].gameObject.position = position;
                            buildingQueue[0].gameObject.directionRadians = directionRadians;
                        }
                        // These types appear exactly where the shipGhost hologram was shown, with
                        // the hologram's facing.
                        if (buildingQueue[0].gameObject.typeOfObject == "defensePlatform1" || buildingQueue[0].gameObject.typeOfObject == "CommandShip" || buildingQueue[0].gameObject.typeOfObject == "uAssaultCruiser" || buildingQueue[0].gameObject.typeOfObject == "uArtilleryCruiser" || buildingQueue[0].gameObject.typeOfObject == "uCruiser1")
                        {
                            buildingQueue[0].gameObject.position = shipGhost.position;
                            buildingQueue[0].gameObject.directionRadians = shipGhost.directionRadians;
                        }
                        if (buildingQueue[0].gameObject.typeOfObject == "mcs")
                        {
                            // An mcs keeps the producer's X and Z but is raised to a height of
                            // 2000 times size.
                            buildingQueue[0].gameObject.position.Y = 2000 * size;
                        }

                        game.ActiveObjects.Add(buildingQueue[0].gameObject);
                        buildingQueue[0].gameObject.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)];//Set to the visible solar system to start with, else there is a null reference exception
                        // The object is registered in the grid of that same visible system. This
                        // replaces the currentSystem assigned before Initialize.
                        game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].objectGrid.AddID(buildingQueue[0].gameObject);

                        if (buildingQueue[0].gameObject.typeOfObject == "fleet")//Spawns individual ships and adds them to the fleet at the shipyard
                        {
                            // Each requested name is mapped to a ship class. A name that matches
                            // none of them leaves the placeholder GameObject from the first line
                            // of the loop.
                            for (int i = 0; i < buildingQueue[0].fleetShipyardShipsToBuild.Count; i++)
                            {
                                GameObject gameObject = new GameObject();
                                if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "fighterGroup")
                                {
                                    gameObject = new FighterGroup();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "heavyFighterGroup")
                                {
                                    gameObject = new HeavyFighterGroup();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "advancedFighterGroup1")
                                {
                                    gameObject = new AdvancedFighterGroup1();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate1Group")
                                {
                                    gameObject = new Frigate1Group();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate2Group")
                                {
                                    gameObject = new Frigate2Group();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate3Group")
                                {
                                    gameObject = new Frigate3Group();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate4Group")
                                {
                                    gameObject = new Frigate4Group();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate5Group")
                                {
                                    gameObject = new Frigate5Group();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "cruiser1")
                                {
                                    gameObject = new Cruiser1();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "mcs")
                                {
                                    gameObject = new MCS();
                                }
                                if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "UFighterGroup")
                                {
                                    gameObject = new UFighterGroup();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "UHeavyFighterGroup")
                                {
                                    gameObject = new UHeavyFighterGroup();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "UAdvancedFighterGroup1")
                                {
                                    gameObject = new UAdvancedFighterGroup1();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate1GroupU")
                                {
                                    gameObject = new Frigate1GroupU();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate3GroupU")
                                {
                                    gameObject = new Frigate3GroupU();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "frigate4GroupU")
                                {
                                    gameObject = new Frigate4GroupU();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "uCruiser1")
                                {
                                    gameObject = new UCruiser1();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "uArtilleryCruiser")
                                {
                                    gameObject = new UArtilleryCruiser();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "uAssaultCruiser")
                                {
                                    gameObject = new UAssaultCruiser();
                                }
                                else if (buildingQueue[0].fleetShipyardShipsToBuild[i] == "CommandShip")
                                {
                                    gameObject = new CommandShip();
                                }
                                gameObject.owner = owner;
                                // Fleet members are initialized at the origin, turned about a
                                // quarter turn around Y, each with a new id.
                                gameObject.Initialize(game, game.Content, game.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
                                // Each member and its fleet are linked both ways: the member
                                // records its parentFleet, and the fleet records the member's id
                                // in containedObjectIDs.
                                gameObject.parentFleet = buildingQueue[0].gameObject;
                                game.ActiveObjects.Add(gameObject);
                                // Fleet members are registered in the system found for index 0,
                                // not the visible system used for the fleet object itself.
                                gameObject.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(0)];
                                game.level1.solarSystems[game.FindSolarSystemWithIndex(0)].objectGrid.AddID(gameObject);
                                buildingQueue[0].gameObject.containedObjectIDs.Add(gameObject.id);

                                // A CommandShip in a fleet is given a free upgrade. For each
                                // player whose factionName equals this owner, the ship builds an
                                // SCruiserShipyard instantly, 1000 units along -Z from itself,
                                // during a single Update call. The player is then granted 40000
                                // metal and 30000 credits.
                                if (gameObject.typeOfObject == "CommandShip")//Fully upgrades the ship
                                {
                                    CommandShip cs = (CommandShip)gameObject;
                                    for (int j = 0; j < game.level1.players.Count; j++)
                                    {
                                        if (game.level1.players[j].factionName == owner)
                                        {
                                            cs.buildsInstantly = true;
                                            // The player's techLevel is saved, forced to 2 for the
                                            // Update call, and restored straight after it. The
                                            // instant build therefore bypasses the player's real
                                            // tech level without changing it lasting.
                                            int tl = game.level1.players[j].techLevel;
                                            game.level1.players[j].techLevel = 2;
                                            cs.objectToBuild = "SCruiserShipyard";
                                            cs.objectToBuildChanged = true;
                                            cs.cursorPos = cs.position + new Vector3(0, 0, -1000);
                                            cs.buildAI = true;
                                            cs.Update(game.time);
                                            game.level1.players[j].techLevel = tl;
                                            cs.buildsInstantly = false;
                                            game.level1.players[j].metal += 40000;
                                            game.level1.players[j].credits += 30000;
                                        }
                                    }
                                    
                                }

                            }
                            // The list is cleared after spawning, so the same ships are not
                            // spawned again if this entry is read a second time.
                            buildingQueue[0].fleetShipyardShipsToBuild.Clear();
                        }

                        //Remove finished item from queue so shipyard will build next item
                        buildingQueue.RemoveAt(0);

                        //Reset hologram for next queue item, if any
                        if (buildingQueue.Count > 0)
                        {
                            // A new hologram is prepared to match the next entry's type, at the
                            // producer's position and facing, with id 0. The CommandShip, defense
                            // platform and Union cruiser holograms get their owner before
                            // Initialize; the rest get it after.
                            if (buildingQueue[0].objectType == "frigate1Group")
                            {
                                shipGhost = new Frigate1();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "frigate2Group")
                            {
                                shipGhost = new BombFrigate();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "frigate3Group")
                            {
                                shipGhost = new Frigate3();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "frigate4Group")
                            {
                                shipGhost = new Frigate4();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "frigate5Group")
                            {
                                shipGhost = new ArtilleryFrigate();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "cruiser1")
                            {
                                shipGhost = new Cruiser1();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "fighterGroup")
                            {
                                shipGhost = new Fighter();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "heavyFighterGroup")
                            {
                                shipGhost = new HeavyFighter();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "advancedFighterGroup1")
                            {
                                shipGhost = new AdvancedFighter1();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }

                            //Union
                            else if (buildingQueue[0].objectType == "frigate1GroupU")
                            {
                                shipGhost = new Frigate1U();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "frigate3GroupU")
                            {
                                shipGhost = new Frigate3U();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "frigate4GroupU")
                            {
                                shipGhost = new Frigate4U();
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                                shipGhost.owner = owner;
                            }
                            else if (buildingQueue[0].objectType == "CommandShip")
                            {
                                shipGhost = new CommandShip();
                                shipGhost.owner = owner;
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            }
                            else if (buildingQueue[0].objectType == "defensePlatform1")
                            {
                                shipGhost = new DefensePlatform1();
                                shipGhost.owner = owner;
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            }
                            else if (buildingQueue[0].objectType == "uAssaultCruiser")
                            {
                                shipGhost = new UAssaultCruiser();
                                shipGhost.owner = owner;
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            }
                            else if (buildingQueue[0].objectType == "uArtilleryCruiser")
                            {
                                shipGhost = new UArtilleryCruiser();
                                shipGhost.owner = owner;
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            }
                            else if (buildingQueue[0].objectType == "uCruiser1")
                            {
                                shipGhost = new UCruiser1();
                                shipGhost.owner = owner;
                                shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            }
                            else
                            {
                                // A next entry with no matching hologram type leaves the old
                                // shipGhost in place, but clears its model.
                                shipGhost.objectModel = null;
                            }
                        }
                        else
                        {
                            // With nothing left in the queue, the hologram's model is cleared.
                            shipGhost.objectModel = null;
                        }
                    }
                }
            }
            //If not building anything but is a build unit, reset cooldown
            else if (typeOfObject == "CommandCenter" || typeOfObject == "CommandOutpost" || typeOfObject == "CommandShip")
            {
                // Command-type producers with an empty queue have no cooldown. Their bar is reset
                // to empty.
                buildingCooldown = 0;
                progressBarPercent = 0;
            }
            else
            {
                // Other producers with an empty queue keep decaying the cooldown toward 0 at the
                // same per-second rate.
                if (buildingCooldown > 0)
                {
                    buildingCooldown -= 1 * lowPowerEffect * 0.001f * (float)game.time.ElapsedGameTime.TotalMilliseconds;
                }
                if (buildingCooldown < 0)
                {
                    buildingCooldown = 0;
                }

                if (percentBuilt >= 100)
                {
                    // A zero maximum cooldown would make the fraction undefined, so the bar is
                    // shown as empty in that case.
                    if(buildingMaxCooldown != 0)
                        progressBarPercent = 1 - (buildingCooldown / buildingMaxCooldown);
                    else
                        progressBarPercent = 0;
                }
            }

            // A CommandCenter still under construction shows its own build progress, and its power
            // figures are held at 0. percentBuilt grows by buildingBuildSpeed times lowPowerEffect
            // times 0.01 per millisecond. Example: speed 1 and 16 ms frames add 0.16 per frame,
            // reaching 100 after about 10 seconds, or about 20 seconds under low power.
            if (percentBuilt < 100 && typeOfObject == "CommandCenter")
            {
                progressBarPercent = (percentBuilt / 100f);
                currentPowerGenerated = 0;
                currentPowerNeeded = 0;
                percentBuilt += buildingBuildSpeed * lowPowerEffect * .01f * (float)game.time.ElapsedGameTime.TotalMilliseconds;
            }

            // This block runs every frame once the unit is built. The one-time actions inside are
            // guarded by constructionFinished.
            if (percentBuilt >= 100)
            {
                // One-time completion work is skipped for units restored from a save, so they get
                // no second free harvester and no narration.
                if (!constructionFinished && !isPlacedFromSaveGame)
                {
                    // A finished refinery queues one harvester at zero build time and zero cost.
                    // That harvester later leaves through the spawn path above, which binds it to
                    // this refinery.
                    if (typeOfObject == "refinery")//Queue a free harvester
                    {
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new Harvester();
                        uqo.objectType = "harvester";
                        uqo.buildTime = 0;
                        uqo.initialCostCredits = 0;
                        uqo.remainingCostCreditsInt = 0;
                        uqo.remainingCostCredits = 0;
                        uqo.initialCostOre = 0;
                        uqo.remainingCostOreInt = 0;
                        uqo.remainingCostOre = 0;
                        buildingQueue.Add(uqo);
                    }
                    // A finished SRefinery queues one union harvester the same way. It is bound to
                    // the SModuleRefinery when spawned.
                    if (typeOfObject == "SRefinery")//Queue a free harvester
                    {
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new UnionHarvester();
                        uqo.objectType = "UHarvester";
                        uqo.buildTime = 0;
                        uqo.initialCostCredits = 0;
                        uqo.remainingCostCreditsInt = 0;
                        uqo.remainingCostCredits = 0;
                        uqo.initialCostOre = 0;
                        uqo.remainingCostOreInt = 0;
                        uqo.remainingCostOre = 0;
                        buildingQueue.Add(uqo);
                    }


                    // Completion narration plays only for the player's units, and never for colony
                    // ships, harvesters, trade units, fleet portals or blanks.
                    if (owner == "player" && (typeOfObject != "colonyShip1" && typeOfObject != "colonyShip2" && typeOfObject != "colonyShip3" && typeOfObject != "colonyShip4" && typeOfObject != "UColonyShip1" && typeOfObject != "UColonyShip2" && typeOfObject != "UColonyShip3" && typeOfObject != "UColonyShip4" && typeOfObject != "harvester" && typeOfObject != "UHarvester" && typeOfObject != "tradeShip" && typeOfObject != "tradeFleet" && typeOfObject != "fleetPortal" && typeOfObject != "CBBlank"))
                    {
                        if (isNonCombat || !movable || typeOfObject == "defensePlatform1")//make it only non-movable and non combat
                        {
                            // Within that set, narration is further limited to non-combat units,
                            // immovable units and the defensePlatform1.
                            game.narratorController.SetConstructionComplete(game);//Construction is complete narration message
                        }
                    }
                }

                // Setting this flag prevents the one-time work above from repeating. It also
                // restores full power figures after any zeroing during construction.
                constructionFinished = true;
                currentPowerGenerated = powerGenerated;
                currentPowerNeeded = powerNeeded;



                // This clamps any overshoot from the construction step above back to exactly 100.
                percentBuilt = 100f;
            }
        }

        /// <summary>
        /// Advances production timers: each upgrade slot's production node is updated first, then
        /// this unit's queue. A producer that builds its entire queue at once passes every index to
        /// UpdateBuildingQueue; any other producer passes only index 0. An empty queue skips the
        /// call entirely.
        /// </summary>
        public override void UpdateProduction(AdjustedGameTime gameTime)
        {
            for (int i = 0; i < shipUpgradeNodes.Count; i++)
            {
                if (shipUpgradeNodes[i].productionNode != null)
                {
                    shipUpgradeNodes[i].productionNode.UpdateProduction(gameTime);
                }
            }

            if (buildingQueue.Count > 0)
            {
                if (buildsEntireQueueAtOnce)
                {
                    for (int i = 0; i < buildingQueue.Count; i++)
                    {
                        UpdateBuildingQueue(gameTime, i);
                    }
                }
                else
                {
                    UpdateBuildingQueue(gameTime, 0);
                }
            }
        }
    }
}
