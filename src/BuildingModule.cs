/*
 * Models a base module that joins a network of other modules through building nodes, tracks
 * whether it is still tied to a command module, and spends its owner's metal while it repairs.
 * Each frame Update pushes the command link onto the nodes, drops the link when this module is
 * missing from that command module's buildingModules list, and raises lowPower. UpdateNodes grows
 * connectingModules by attaching any module that sits on one of the nodes. The Get and DrawNodes
 * walks go depth-first and share one id list as the visited set, so callers must pass a fresh or
 * deliberately pre-filled list.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace EmpyreanFrontier
{
    public class BuildingModule : Building
    {
        public CelestialBody attachedPlanet = null;
        public bool isPartial = false;

        public float requiredMetal;
        public float requiredCredits;
        public float requiredIP;

        /// <summary>
        /// Click flag that Update clears whenever the module is not selected, so a press never
        /// carries over to a later selection.
        /// </summary>
        public bool mousePressed = false;

        public float bonusCredits;

        /// <summary>
        /// Minus one means no supporting module id; MainBuildingModule's tube checks only pair two
        /// connectors when this is not -1 and both ids agree.
        /// </summary>
        public int supportingModuleID = -1;
        public int requiredTechLevel = 1;
        /// <summary>
        /// Upgrade building nodes is the list of nodes that determine if this building can be upgraded.  If there are no open nodes, this building can not be upgraded until one is freed up or until
        /// upgradeConnectingModules are placed
        /// </summary>
        public List<BuildingNode> upgradeNodes = new List<BuildingNode>();
        /// <summary>
        /// upgradeConnectingModules are the "freelance" upgrade nodes that are placed in addition to building nodes to allow for additional upgrade options
        /// </summary>
        public List<BuildingModule> upgradeConnectingModules = new List<BuildingModule>();

        /// <summary>
        /// Distance from the module's position to its ring of building nodes;
        /// ModuleWormholeGenerator places its six nodes on a circle of this radius.
        /// </summary>
        public float buildingRadius = 30000f;
        public List<BuildingModule> supportingModules = new List<BuildingModule>();
        // connectingModule is the list of buildingModules connected to this.
        public List<BuildingModule> connectingModules = new List<BuildingModule>();
        // if a node has nothing connected to it, it is empty and non use.
        // for instance a command center has six nodes, at the start all of these are empty.  If a solar array is connected
        // to one of them, that node becomes part of the list of connectingModules
        public List<BuildingNode> buildingNodes = new List<BuildingNode>();
        public int buildingIndex = -1;

        /// <summary>
        /// Modules counted as part of a command module's tree; Update on any linked module searches
        /// the command module's copy of this list by id to decide whether its link still holds.
        /// </summary>
        public List<MainBuildingModule> buildingModules = new List<MainBuildingModule>();
        public List<ShipBuildingModule> shipBuildingModules = new List<ShipBuildingModule>();

        public float totalPowerGenerated;
        public float totalPowerNeeded;
        public bool isBuildingUnit;
        public Vector3 offsetPosition = Vector3.Zero;

        /// <summary>
        /// Node this module sits on, assigned by ReAssignCenterNodes; Update stamps the command
        /// link onto it as well.
        /// </summary>
        public BuildingNode centerNode;

        /// <summary>
        /// Command module this one belongs to, set when that module's UpdateNodes attaches it; null
        /// means unlinked and switches Update to the power-shortfall check.
        /// </summary>
        public BuildingModule connectedCC;

        public BuildingModule builtByCC;

        private bool LinkToCC = false;

        /// <summary>
        /// One tube model that the tube drawing methods move and redraw once per tube, so every
        /// tube this module draws shares it.
        /// </summary>
        public ConnectingTube connectingTube = new ConnectingTube();

        //Called when the game object is first initialized. (in the level loading screen)
        //Allocate anything that will not be changed in the game-play state here.
        //Initialize is always called for all objects during the loading state, so don't initialize children here as well.
        //(like setting up weapons for an object, setup the weapons in the initialize)
        public override void Initialize(Game1 game1,
            ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Starts unbuilt; Building.Update scales the model height by percentBuilt / 100, so a
            // new module begins flat and grows as it is built.
            percentBuilt = 0f;

            // The tube starts at the module's spawn position and rotation; the drawing code moves
            // it to each tube's module before drawing.
            connectingTube.Initialize(game1, content, graphicsDevice, initPosition, initRotation);

            base.Initialize(game1,
                content, graphicsDevice, initPosition, initRotation, objectID);

            // The ghost gets the same placement but id 0 and no model, and is set up only after
            // base.Initialize.
            this.shipGhost = new GameObject();
            this.shipGhost.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            this.shipGhost.objectModel = null;


        }//end Initialize method
        /// <summary>
        /// The command-link check runs first, then selection, super weapon timer and repair, with
        /// base.Update last, so the base sees the lowPower and health values changed this frame.
        /// This method only ever sets lowPower to true.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {

            if (this.connectedCC != null)
            {
                if (this.centerNode != null)
                    this.centerNode.nodeCommandConnected = this.connectedCC;
                // Nodes already tagged with a command module keep that tag; only untagged nodes
                // take this module's link.
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    if (this.buildingNodes[i].nodeCommandConnected == null)
                    {
                        this.buildingNodes[i].nodeCommandConnected = this.connectedCC;
                    }
                }

                // Modules without nodes keep their link unconditionally; only node-bearing modules
                // are checked against the command module's tree.
                if (this.buildingNodes.Count != 0)
                {
                    bool cc_tree = false;
                    // Linear search by id; setting j to the count ends the loop at the first
                    // match.
                    for (int j = 0; j < this.connectedCC.buildingModules.Count; j++)
                    {
                        if (this.connectedCC.buildingModules[j].id == this.id)
                        {
                            cc_tree = true;
                            j = this.connectedCC.buildingModules.Count;
                        }
                    }

                    // Command centers and outposts are exempt, so they never lose their link here.
                    // Any other module missing from the list is cut off and, if it draws power,
                    // marked low on power.
                    if (cc_tree == false && this.typeOfObject != "CommandCenter" && this.typeOfObject != "CommandOutpost")
                    {
                        this.connectedCC = null;

                        if (this.powerNeeded > 0)
                        {
                            this.lowPower = true;
                        }
                    }
                }
            }
            else
            {
                // Unlinked modules go low on power only when demand exceeds generation, e.g.
                // powerNeeded 10 against powerGenerated 0; a module needing 0 is never flagged.
                if (this.lowPower == false && buildingNodes.Count != 0)
                {
                    if (powerNeeded > 0 && powerNeeded > powerGenerated)
                    {
                        if (typeOfObject != "CommandCenter" && typeOfObject != "CommandOutpost")
                        {
                            this.lowPower = true;
                        }
                    }
                }
            }

            if (this.isSelected == false)
            {
                this.mousePressed = false;
            }

            // The countdown only runs for a finished, powered building with a super weapon timer;
            // any unmet condition pauses it.
            if (this.hasSuperWeaponTimer == true)
            {
                if (this.isBuilding == true)
                {
                    if (this.lowPower == false)
                    {
                        if (this.percentBuilt >= 100f)
                        {
                            // Elapsed milliseconds become seconds, so a 16 ms frame takes 0.016
                            // off, and the value is clamped at zero.
                            superWeaponCountdown -= (float)((double)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000d));
                            if (superWeaponCountdown < 0)
                            {
                                superWeaponCountdown = 0;
                            }
                        }
                    }
                }
            }

            // Repair stops first when health is already full, so a full-health building never
            // spends metal.
            if (this.repairing == true && this.currentHealth >= this.maxHealth)
            {
                this.repairing = false;
            }
            if (this.repairing == true)
            {
                // Elapsed time is read from game.time, not the gameTime argument. The budget is
                // 0.1 metal per millisecond truncated to a whole number: a 16.7 ms frame gives
                // 1.67 and then 1, and any frame under 10 ms gives 0.
                float elapsedTime = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                float metalReduce = 0.1f * elapsedTime;
                float metalToTake = (int)metalReduce;

                // Only the player whose faction name equals this owner pays; if none matches,
                // nothing is spent and health does not change.
                for (int l = 0; l < game.level1.players.Count; l++)
                {
                    if (game.level1.players[l].factionName == this.owner)
                    {
                        float holdValue = 0f;
                        holdValue = game.level1.players[l].metal - metalToTake;

                        if (holdValue <= 0 && holdValue <= 0)
                        {
                            // When the budget would leave the player at or below zero, it shrinks
                            // to whatever metal the player has.
                            metalToTake = game.level1.players[l].metal;
                        }

                        // percentRepair is metal per health point: valueMetal 50000 over maxHealth
                        // 10000 gives 5. Buildings with no metal value fall back to their credit
                        // value, and with neither, to a fixed 15000.
                        float percentRepair = this.valueMetal / this.maxHealth;
                        if (this.valueMetal == 0)
                        {
                            if (this.valueCredits != 0)
                            {
                                percentRepair = this.valueCredits / this.maxHealth;
                            }
                            else
                            {
                                percentRepair = 15000f / this.maxHealth;
                            }
                        }
                        float maxRepair = 0f;
                        // Upper bound on spending: the metal that would restore all missing
                        // health, e.g. 5 × 200 missing = 1000.
                        maxRepair = percentRepair * (this.maxHealth - this.currentHealth);

                        // Spending is capped at maxRepair before the player's metal is reduced.
                        if (game.level1.players[l].metal >= metalToTake)
                        {
                            if (metalToTake > maxRepair)
                            {
                                metalToTake = maxRepair;
                            }
                            game.level1.players[l].metal -= metalToTake;
                        }
                        else
                        {
                            if (metalToTake > maxRepair)
                            {
                                metalToTake = maxRepair;
                            }
                            if (game.level1.players[l].metal < metalToTake)
                            {
                                metalToTake = game.level1.players[l].metal;
                            }
                        }

                        // Health gained is metal spent divided by metal per point: spending 1 at
                        // rate 5 adds 0.2.
                        this.currentHealth += metalToTake / percentRepair;
                    }
                }
            }//end if repairing = true
            base.Update(gameTime);
        }//end Update methods

        /// <summary>
        /// Attaches every reachable module lying within 1000 units of one of this module's nodes:
        /// the node becomes occupied and the module joins connectingModules with this module as its
        /// command link. It only sets occupied to true and never removes entries, so freed nodes
        /// are not cleared here.
        /// </summary>
        public void UpdateNodes()
        {
            List<int> tempIDList = new List<int>();
            List<BuildingModule> nearestBuildings = new List<BuildingModule>();
            // A fresh id list makes GetModules start with this module itself.
            nearestBuildings = this.GetModules(tempIDList);

            for (int i = 0; i < nearestBuildings.Count; i++)
            {
                for (int j = 0; j < this.buildingNodes.Count; j++)
                {
                    if (Vector3.Distance(nearestBuildings[i].position, buildingNodes[j].position) < 1000f)
                    {
                        this.buildingNodes[j].occupied = true;
                        bool found = false;
                        for (int k = 0; k < this.connectingModules.Count; k++)
                        {
                            if (this.connectingModules[k].id == nearestBuildings[i].id)
                            {
                                found = true;
                            }
                        }
                        // The id check keeps each module in connectingModules once even if it lies
                        // near several nodes; a module already listed keeps its existing command
                        // link.
                        if (found == false)
                        {
                            nearestBuildings[i].connectedCC = this;
                            this.connectingModules.Add(nearestBuildings[i]);
                        }
                    }
                }//end for j
            }//end for i
        }//end UpdateNodes

        /// <summary>
        /// Depth-first walk over connectingModules returning each reachable module once. idList is
        /// the shared visited set and grows during the walk, so cycles end; ids already in it on
        /// entry are excluded from the result.
        /// </summary>
        public List<BuildingModule> GetModules(List<int> idList)
        {
            List<BuildingModule> outputModules = new List<BuildingModule>();
            bool idFound = false;
            for (int j = 0; j < idList.Count; j++)
            {
                if (idList[j] == this.id)
                {
                    idFound = true;
                }
            }
            // If this module's id was already listed, it is left out of the result but its
            // neighbours are still walked.
            if (idFound == false)
            {
                outputModules.Add(this);
                idList.Add(this.id);
            }
            

            for (int i = 0; i < this.connectingModules.Count; i++)
            {
                bool findObjectIDFound = false;
                for (int j = 0; j < idList.Count; j++)
                {
                    if (idList[j] == connectingModules[i].id)
                    {
                        findObjectIDFound = true;
                    }
                }
                if (findObjectIDFound == false)
                {
                    // The child call receives the same list, so modules it visits are skipped by
                    // later siblings.
                    outputModules.AddRange(connectingModules[i].GetModules(idList));
                }
            }

            return outputModules;
        }//end GetModules method

        /// <summary>
        /// Collects free upgrade nodes on this module, then, for each unvisited module in
        /// upgradeConnectingModules, the free building nodes GetNodes finds through that module's
        /// connectingModules, de-duplicated by position.
        /// </summary>
        public List<BuildingNode> GetUpgradeNodes(List<int> idList)
        {
            List<BuildingNode> nearestNodes = new List<BuildingNode>();

            // This id is added unconditionally even if already present; duplicates only lengthen
            // the list.
            idList.Add(this.id);

            for (int i = 0; i < this.upgradeNodes.Count; i++)
            {
                if (this.upgradeNodes[i].occupied == false)
                {
                    nearestNodes.Add(this.upgradeNodes[i]);
                }
            }

            for (int i = 0; i < this.upgradeConnectingModules.Count; i++)
            {
                bool findObjectIDFound = false;
                for (int j = 0; j < idList.Count; j++)
                {
                    if (idList[j] == upgradeConnectingModules[i].id)
                    {
                        findObjectIDFound = true;
                    }
                }
                if (findObjectIDFound == false)
                {
                    nearestNodes.AddRange(upgradeConnectingModules[i].GetNodes(idList));
                }
            }

            return nearestNodes;
        }//end GetUpgradeNodes method

        /// <summary>
        /// Gives each module in connMods without a centerNode the first of this module's nodes
        /// within 1000 units, then continues from that module. Only modules with a null centerNode
        /// are assigned, so each is recursed into at most once and a caller wanting a fresh
        /// assignment must clear centerNode first. Always returns 0.
        /// </summary>
        public int ReAssignCenterNodes(List<BuildingModule> connMods)
        {
            for (int j = 0; j < this.buildingNodes.Count; j++)
            {
                for (int k = 0; k < connMods.Count; k++)
                {
                    if (Vector3.Distance(this.buildingNodes[j].position, connMods[k].position) < 1000f && connMods[k].centerNode == null)
                    {
                        connMods[k].centerNode = this.buildingNodes[j];

                        // Recursion happens inside the loop, so the newly assigned module's nodes
                        // are processed before this module's remaining nodes.
                        connMods[k].ReAssignCenterNodes(connMods);
                    }//end if the distance is less than 1000
                }//end for k
            }//end for j

            return 0;
        }//end ReAssignCenterNodes

        /// <summary>
        /// Same walk as GetNodesRecursive but returns every node, occupied or not.
        /// </summary>
        public List<BuildingNode> GetAllNodes(List<int> idList)
        {
            List<BuildingNode> nearestNodes = new List<BuildingNode>();

            idList.Add(this.id);

            for (int i = 0; i < this.buildingNodes.Count; i++)
            {
                nearestNodes.Add(this.buildingNodes[i]);
            }

            for (int i = 0; i < this.connectingModules.Count; i++)
            {
                bool findObjectIDFound = false;
                for (int j = 0; j < idList.Count; j++)
                {
                    if (idList[j] == connectingModules[i].id)
                    {
                        findObjectIDFound = true;
                    }
                }
                if (findObjectIDFound == false)
                {
                    nearestNodes.AddRange(connectingModules[i].GetAllNodes(idList));
                }
            }

            return nearestNodes;
        }//end GetAllNodes method

        /// <summary>
        /// Returns unoccupied nodes of this module and of every module reachable through
        /// connectingModules, each module visited once via idList.
        /// </summary>
        public List<BuildingNode> GetNodesRecursive(List<int> idList)
        {
            List<BuildingNode> nearestNodes = new List<BuildingNode>();

            idList.Add(this.id);

            for (int i = 0; i < this.buildingNodes.Count; i++)
            {
                if (this.buildingNodes[i].occupied == false)
                {
                    nearestNodes.Add(this.buildingNodes[i]);
                }
            }

            for (int i = 0; i < this.connectingModules.Count; i++)
            {
                bool findObjectIDFound = false;
                for (int j = 0; j < idList.Count; j++)
                {
                    if (idList[j] == connectingModules[i].id)
                    {
                        findObjectIDFound = true;
                    }
                }
                if (findObjectIDFound == false)
                {
                    nearestNodes.AddRange(connectingModules[i].GetNodesRecursive(idList));
                }
            }

            return nearestNodes;
        }//end GetNodesRecursive method

        /// <summary>
        /// Drops near-duplicates from GetNodesRecursive: a node within 100 units of one already
        /// kept is skipped, so touching modules' nodes at one spot offer a single choice. The first
        /// in walk order wins, e.g. of two nodes 40 units apart only the earlier stays.
        /// </summary>
        public List<BuildingNode> GetNodes(List<int> idList)
        {
            List<BuildingNode> nearestNodes = new List<BuildingNode>();
            nearestNodes = this.GetNodesRecursive(idList);

            List<BuildingNode> finalList = new List<BuildingNode>();

            for (int i = 0; i < nearestNodes.Count; i++)
            {
                bool doNotAdd = false;
                for (int j = 0; j < finalList.Count; j++)
                {
                    if (Vector3.Distance(nearestNodes[i].position, finalList[j].position) < 100f)
                    {
                        doNotAdd = true;
                    }
                }//end for j

                if (doNotAdd == false)
                {
                    finalList.Add(nearestNodes[i]);
                }
            }//end for i

            return finalList;
        }//end GetNodes method

        /// <summary>
        /// Draws the nodes of each connected module once, walking connectingModules with idList as
        /// the visited set.
        /// </summary>
        public void DrawNodes(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, List<int> idList)
        {
            idList.Add(id);
            for (int j = 0; j < buildingNodes.Count; j++)
            {
                buildingNodes[j].Draw(gameTime, graphicsDevice, View, Projection);
            }
            for (int i = 0; i < this.connectingModules.Count; i++)
            {
                bool findObjectIDFound = false;
                for (int j = 0; j < idList.Count; j++)
                {
                    if (idList[j] == connectingModules[i].id)
                    {
                        findObjectIDFound = true;
                    }
                }
                if (findObjectIDFound == false)
                {
                    connectingModules[i].DrawNodes(gameTime, graphicsDevice, View, Projection, idList);
                }
            }

        }//end DrawNodes method
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Dark red ambient marks an unpowered module, otherwise neutral grey; exactly one
            // branch applies each frame.
            if (this.lowPower == true)
            {
                ambientColor = new Vector3(0.1f, 0f, 0f);
            }
            if (this.lowPower == false)
            {
                ambientColor = new Vector3(0.2f, 0.2f, 0.2f);
            }
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }//end Draw method
        
    }
}
