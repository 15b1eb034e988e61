/*
 * Builds the campaign star map, either at random or as a fixed tutorial layout, and then draws the
 * routes between its nodes. Node positions are fractions of the map panel. They are handed out
 * left to right, so node 0 is the leftmost, and each becomes a CampaignNodeData plus a toggle
 * button on mapPanel whose list index equals the node index. Routes are first made as line buttons
 * on mapLinesPanel, each carrying "a,b" text that names its two node indices. The connection
 * methods read and write only that text, and a final pass parses it into mapLines records. Node
 * buttons must therefore exist before any line is drawn, and every line must be drawn before
 * mapLines is rebuilt, saved and loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using System.Globalization;
using System.IO.Compression;
namespace EmpyreanFrontier
{
    public partial class InterfaceRogueFleet : InterfaceObject
    {
        /// <summary>
        /// Wipes the current campaign progress and builds a new random map of up to inNumNodes
        /// nodes. When inUseSeed is true, the given seed replaces a freshly drawn one, so the same
        /// seed reproduces the same placements and node contents, and no save is written.
        /// </summary>
        public void GenerateMap(int Sw, int Sh, int inNumNodes, bool inUseSeed, int inSeed)
        {
            // Keeps the first four objects of mapPanel and removes everything after them. It walks
            // backwards so that RemoveAt never shifts an item still to be visited; with four or
            // fewer objects, nothing is removed.
            for (int i = mapPanel.interfaceObjects.Count - 1; i >= 4; i--)
            {
                mapPanel.interfaceObjects.RemoveAt(i);
            }
            // Every line button and node button from an earlier map is dropped, so the index-based
            // connection code below starts from an empty line set.
            mapLinesPanel.interfaceObjects.Clear();
            mapLinesPanel2.interfaceObjects.Clear();
            empireFleetsPanel.toggleButtons.Clear();
            empireFleetsWarningPanel.toggleButtons.Clear();
            mapPanel.toggleButtons.Clear();
            mapLinesPanel.toggleButtons.Clear();
            mapLinesPanel2.toggleButtons.Clear();
            // Progress restarts at node 0 on turn 0, with node 0 as the only visited node. The
            // local currentNode copies the saved value here, but the button loop below overwrites
            // it.
            controller.controllerGame.campaignData.currentNode = 0;
            currentNode = controller.controllerGame.campaignData.currentNode;
            controller.controllerGame.campaignData.currentTurn = 0;
            controller.controllerGame.campaignData.campaignMapData.visitedNodes.Clear();
            controller.controllerGame.campaignData.quests.Clear();
            controller.controllerGame.campaignData.campaignMapData.totalNodes = inNumNodes;
            controller.controllerGame.campaignData.activeSaveFile = true;
            controller.controllerGame.campaignData.campaignMapData.visitedNodes.Add(0);
            int seed = controller.controllerGame.RandomSeed();
            if (inUseSeed)
            {
                seed = inSeed;
            }
            // The chosen seed is stored with the campaign, and it alone drives every random draw
            // below, so regenerating with it gives the same positions.
            controller.controllerGame.campaignData.randomSeed = seed;
            Random rand = new Random(seed);
            mapLinesPanel.textCentered = true;
            // The seed is shown as the centred text of mapLinesPanel.
            mapLinesPanel.objectText = seed.ToString();
            Vector2 newNode = new Vector2(0, 0);
            List<Vector2> nodes = new List<Vector2>();
                                // maxIterations caps the draws for each node. index is declared
                                // out here because the mapLines loop further down reuses it.
                                int maxIterations = 200;
                    CampaignCharacter c;
                    int index;
                    bool goodNode;
            // index counts attempted nodes, not placed ones, since a node can be dropped after too
            // many failed draws.
            for (index = 0; index < inNumNodes; index++)
            {
                goodNode = false;
                int iterations = 0;
                bool failed = false;
                float nodeMinDistance = 0.1f;
                // Rejection sampling: a point is drawn uniformly in the unit square and kept only
                // if it passes every test below.
                while (!goodNode)
                {
                    newNode.X = (float)rand.NextDouble();
                    newNode.Y = (float)rand.NextDouble();
                    goodNode = true;
                    // Any point within 0.1 of an edge is rejected, which keeps the centres inside
                    // 0.1 to 0.9 on both axes.
                    if (newNode.X <= 0.1 || newNode.X >= 0.9 || newNode.Y <= 0.1 || newNode.Y >= 0.9)
                    {
                        goodNode = false;
                    }
                    // The point must also lie within 0.425 of the centre (0.5, 0.5). This disc
                    // trims the corners of the square: (0.85, 0.85) is about 0.495 from the
                    // centre, so it is rejected even though it is inside the 0.1 to 0.9 box.
                    float distFromCenter = (float)Vector2.Distance(newNode, new Vector2(0.5f, 0.5f));
                    if (distFromCenter > 0.425)
                    {
                        goodNode = false;
                    }
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // Stored nodes hold top-left corners (see the Add below), so adding half
                        // of mapNodeDimensions turns each one back into a centre before it is
                        // compared with the candidate centre. Any existing centre closer than 0.1
                        // rejects the draw.
                        float dist = (float)Vector2.Distance(newNode, nodes[i] + mapNodeDimensions / 2);
                        if (dist < nodeMinDistance)
                        {
                            goodNode = false;
                        }
                    }
                    // After 201 rejected draws (iterations exceeds 200), the loop exits with
                    // failed set and the node is dropped. The map can then hold fewer than
                    // inNumNodes nodes, while totalNodes still records the requested count.
                    iterations++;
                    if (iterations > maxIterations)
                    {
                        goodNode = true;
                        failed = true;
                    }
                }
                if (!failed)
                {
                    // The centre is stored as a top-left corner by subtracting half the node size.
                    // That corner is what the button Init below receives, and ConnectTwoNodes adds
                    // the half size back to start its lines at the centre.
                    nodes.Add(new Vector2(newNode.X - mapNodeDimensions.X / 2, newNode.Y - mapNodeDimensions.Y / 2));
                }
            }

            // The character roster is built only when it is empty, so a regeneration keeps
            // existing characters and their relationship values. A new roster starts all seven at
            // relationship 0.
            if (controller.controllerGame.campaignData.characters.Count == 0)
            {
                c = new CampaignCharacter();
                c.name = "fire hawks";
                c.description = "fighter specialist";
                c.imagePath = "TI\\Pirate1Small";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
                c = new CampaignCharacter();
                c.name = "corsair's bastion";
                c.description = "defensive specialist";
                c.imagePath = "TI\\Pirate2Small";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
                c = new CampaignCharacter();
                c.name = "wreckers league";
                c.description = "salvaging specialist";
                c.imagePath = "TI\\Pirate3Small";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
                c = new CampaignCharacter();
                c.name = "alpha exiles";
                c.description = "energy mine specialist";
                c.imagePath = "TI\\Pirate4Small";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
                c = new CampaignCharacter();
                c.name = "robotic mining corp";
                c.description = "mining and production specialist";
                c.imagePath = "TI\\Corp1Small";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
                c = new CampaignCharacter();
                c.name = "shipyard corp";
                c.description = "ship production specialist";
                c.imagePath = "TI\\Corp2Small";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
                c = new CampaignCharacter();
                c.name = "tech corp";
                c.description = "high tech specialist";
                c.imagePath = "TI\\Corp3Small";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
            }

            int nodeIndex = 0;
            int total = nodes.Count;
            // Each round takes the leftmost remaining position and gives it the next index, so
            // indices rise with X. The scan runs from the end with a strict less-than, so when two
            // X values are equal the later list entry wins.
            controller.controllerGame.campaignData.campaignMapData.mapNodes.Clear();
            while (nodes.Count > 0)
            {
                int nextNode = -1;
                float nextDist = -1;
                for (int j = nodes.Count - 1; j >= 0; j--)
                {
                    if (nextNode == -1 || nodes[j].X < nextDist)
                    {
                        nextNode = j;
                        nextDist = nodes[j].X;
                    }
                }
                if (nextNode != -1)
                {
                    CampaignNodeData nodeData = new CampaignNodeData();
                    nodeData.index = nodeIndex;
                    nodeData.position = nodes[nextNode];
                    // Node 0 is skipped here and initialised after the loop with the plain seed.
                    // Every other node uses seed plus its own index: with seed 5000, node 3 gets
                    // 5003.
                    if (nodeIndex != 0)
                    {
                        nodeData.InitCampaignNode(controller.controllerGame, seed + nodeIndex, true, null, false, "null", true);
                    }
                    controller.controllerGame.campaignData.campaignMapData.mapNodes.Add(nodeData);
                    InterfaceToggleButton newButton = new InterfaceToggleButton();
                    // The button is added to mapPanel.toggleButtons in the same order as mapNodes.
                    // The connection methods depend on this, since they use one index for both the
                    // button and the node.
                    newButton.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, nodes[nextNode].X, nodes[nextNode].Y, mapNodeDimensions.X, mapNodeDimensions.Y, "MM\\NodeMarkerBaseUp", mapPanel, controller); 
                    newButton.InitButton("MM\\NodeMarkerBaseDown", controller.controllerGame.Content);
                    newButton.buttonDown = true;
                    // currentNode and previousNode are overwritten on every pass, so after the
                    // loop both hold the highest node index.
                    currentNode = nodeIndex;
                    previousNode = nodeIndex;
                    newButton.hasSeparateDownColor = true;
                    newButton.buttonObjectColor = Color.White;
                    newButton.fullscreen = false;
                    newButton.hasText = true;
                    newButton.textCentered = true;
                    newButton.textCenteredVert = true;
                    newButton.textColor = new Color(200, 200, 200, 255);
                    newButton.fontSize = 0.8f;
                    newButton.fontType = 2;
                    // The marker label is the node index, starting from 0 at the leftmost node.
                    newButton.objectText = nodeIndex.ToString();
                    newButton.alpha = 0.85f;
                    mapPanel.toggleButtons.Add(newButton);
                    // Removing the chosen position shrinks the list, which is what ends the while
                    // loop once every node has a button.
                    nodes.RemoveAt(nextNode);
                    nodeIndex++;
                }
            }
            // Node 0 is initialised last, using the seed itself rather than seed plus index.
            controller.controllerGame.campaignData.campaignMapData.mapNodes[0].InitCampaignNode(controller.controllerGame, seed, true, null, false, "null", true);
            // The layout check runs only after every node, node 0 included, has been initialised
            // with the map seed.
            controller.controllerGame.campaignData.campaignMapData.CheckMapLayout(controller.controllerGame, seed);
            controller.controllerGame.campaignData.campaignMapData.mapNodes[0].visited = true;
            // The spanning tree comes first, so every node already has at least one line before
            // the extra passes add cross routes. AddConnectingLine counts these tree lines toward
            // its maxLines.
            GenerateMinSpanTree(Sw, Sh);

            // First pass: a node with fewer than 3 lines gets one more, to one of its 3 nearest
            // nodes, and the new line must sit at least 0.3926991 radians (about 22.5 degrees)
            // from each of its existing lines. A line added for one node also counts for its other
            // end in later calls.
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                AddConnectingLine(Sw, Sh, i, 3, 3, 0.3926991f);
            }
            // Second pass: it reaches only nodes still below two lines, and it widens the search
            // to the four nearest nodes with the same angle limit.
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                AddConnectingLine(Sw, Sh, i, 2, 4, 0.3926991f);
            }
            // Third pass: with minAngle 0 the spacing test can never fail, because an absolute
            // value is never below 0. Any not-yet-joined node among the four nearest is accepted.
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                AddConnectingLine(Sw, Sh, i, 2, 4, 0);
            }
            List<int> excessLines = new List<int>();
            // mapLines is rebuilt from scratch from the "a,b" text of the line buttons. Each
            // number is parsed as a 16-bit integer in the invariant culture.
            controller.controllerGame.campaignData.campaignMapData.mapLines.Clear();
            int index1;
            int index2;
            for (index = 0; index < mapLinesPanel.toggleButtons.Count; index++)
            {
                CampaignLineData line = new CampaignLineData();
                string[] splitNumbers = mapLinesPanel.toggleButtons[index].objectText.Split(',');
                List<string> numbers = new List<string>();
                for (int j = 0; j < splitNumbers.Length; j++)
                {
                    numbers.Add(splitNumbers[j]);
                }
                if (numbers.Count > 1)
                {
                    line.index1 = Convert.ToInt16(numbers[0], System.Globalization.CultureInfo.InvariantCulture);
                    line.index2 = Convert.ToInt16(numbers[1], System.Globalization.CultureInfo.InvariantCulture);
                }
                // Lines count as duplicates in either order, so "2,5" and "5,2" are the same
                // route. Only the first is stored, and the button index of any later copy goes
                // into excessLines.
                bool foundDuplicate = false;
                for (int j = 0; j < controller.controllerGame.campaignData.campaignMapData.mapLines.Count; j++)
                {
                    index1 = controller.controllerGame.campaignData.campaignMapData.mapLines[j].index1;
                    index2 = controller.controllerGame.campaignData.campaignMapData.mapLines[j].index2;
                    if ((index1 == line.index1 && index2 == line.index2) ||
                    (index1 == line.index2 && index2 == line.index1))
                    {
                        foundDuplicate = true;
                    }
                }
                if (!foundDuplicate)
                {
                    controller.controllerGame.campaignData.campaignMapData.mapLines.Add(line);
                }
                else
                {
                    excessLines.Add(index);
                }
            }

            // Every stored line is checked against the node count. If any index is at or above
            // mapNodes.Count, the whole map is regenerated by a recursive call with 30 nodes and a
            // fresh random seed.
            bool badNode = true;
            while (badNode)
            {
                bool anyBad = false;
                for (index = 0; index < controller.controllerGame.campaignData.campaignMapData.mapLines.Count; index++)
                {
                    index1 = controller.controllerGame.campaignData.campaignMapData.mapLines[index].index1;
                    index2 = controller.controllerGame.campaignData.campaignMapData.mapLines[index].index2;
                    if (index1 >= controller.controllerGame.campaignData.campaignMapData.mapNodes.Count || index2 >= controller.controllerGame.campaignData.campaignMapData.mapNodes.Count)
                    {
                        anyBad = true;
                    }
                }
                if (!anyBad)
                {
                    badNode = false;
                }
                if (badNode)
                {
                    // The recursive call clears and rebuilds mapLines, saves and loads on its own.
                    // This loop then re-checks the new lines, and the outer call goes on to its
                    // own save and LoadMap.
                    GenerateMap(Sw, Sh, 30, false, 0);
                }
            }
            // A save is written only when no seed was supplied. The tutorial zone passes 0 to the
            // save call and every other zone passes 1.
            if (!inUseSeed)
            {
                if (controller.controllerGame.campaignData.zoneType == "tutorial")
                {
                    controller.controllerGame.SaveCampaignUnThreaded(0);
                }
                else
                {
                    controller.controllerGame.SaveCampaignUnThreaded(1);
                }
            }
            // LoadMap runs last, once mapNodes and mapLines are both complete.
            LoadMap(Sw, Sh);
        }
        /// <summary>
        /// Builds a fixed tutorial campaign: easy difficulty, 1000 credits, a preset fleet, and a
        /// hand-placed nine-node map with fixed routes. A seed is still chosen and passed to node
        /// initialisation, but the node positions do not depend on it.
        /// </summary>
        public void GenerateTutorialMap(int Sw, int Sh, int inNumNodes, bool inUseSeed, int inSeed)
        {
            controller.controllerGame.campaignData.difficulty = "easy";
            controller.controllerGame.campaignData.campaignFleetData.credits = 1000;
            // fleetUnits is emptied first so the units added below make up the whole fleet. The
            // flagship is kept in its own field and not in this list.
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Clear();
            controller.controllerGame.campaignData.activeSaveFile = false;
            controller.controllerGame.currentFlagshipIndex = 0;
            CampaignFleetUnit flagship = new CampaignFleetUnit();
            flagship.type = "flagship";
            flagship.flagshipType = "Flagship 1";
            // The flagship's type and health come from the flagshipsList entry at
            // currentFlagshipIndex, which was just set to 0, so that list needs at least one
            // entry.
            flagship.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
            flagship.currentHealth = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].maxHealth;
            controller.controllerGame.campaignData.campaignFleetData.flagship = flagship;
            CampaignFleetUnit commandShip = new CampaignFleetUnit();
            commandShip.type = "CommandShip";
            // Every unit starts at its type's maxHealth from LookupUnitTypeInfo, so each type
            // string used here must be known to that lookup.
            commandShip.currentHealth = controller.controllerGame.LookupUnitTypeInfo(commandShip.type).maxHealth;
            commandShip.selectionObjects = new List<CampaignFleetUnit>();
            SubSystemBuilding building = new SubSystemBuilding();
            building.type = "SCruiserShipyard";
            commandShip.subSystemBuildings.Add(building);
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(commandShip);

            // Four non-weapon flagship modules are added, then four weapon modules. Each has
            // isFlagshipModule true and one position (the fighter shipyard has two). The
            // non-weapon ones sit at Z 25500 or -25500 with Y 0, and the weapon ones have Z 0 with
            // Y from 15750 to 19000.
            UnitTypeInfo nui = controller.controllerGame.LookupUnitTypeInfo("FFighterShipyard1");
            CampaignFleetUnit newUnit = new CampaignFleetUnit();
            newUnit.type = "FFighterShipyard1";
            newUnit.moduleNodePositions.Add(new Vector3(-16000, 0, 25500));
            newUnit.moduleNodePositions.Add(new Vector3(-7000, 0, 25500));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = false;
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
            nui = controller.controllerGame.LookupUnitTypeInfo("FRefinery1");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "FRefinery1";
            newUnit.moduleNodePositions.Add(new Vector3(2000, 0, 25500));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = false; 
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
            nui = controller.controllerGame.LookupUnitTypeInfo("FSpeedBoost1");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "FSpeedBoost1";
            newUnit.moduleNodePositions.Add(new Vector3(-16000, 0, -25500));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = false;
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
            nui = controller.controllerGame.LookupUnitTypeInfo("FShieldBoost1");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "FShieldBoost1";
            newUnit.moduleNodePositions.Add(new Vector3(2000, 0, -25500));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = false;
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);

            // These four set isWeaponModule true; otherwise they are built the same way as the
            // non-weapon modules above.
            nui = controller.controllerGame.LookupUnitTypeInfo("FWShotgun1");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "FWShotgun1";
            newUnit.moduleNodePositions.Add(new Vector3(-15500, 15750, 0));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = true;
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
            nui = controller.controllerGame.LookupUnitTypeInfo("FWShotgun1");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "FWShotgun1";
            newUnit.moduleNodePositions.Add(new Vector3(-6500, 17000, 0));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = true;
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
            nui = controller.controllerGame.LookupUnitTypeInfo("FWPlasma1");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "FWPlasma1";
            newUnit.moduleNodePositions.Add(new Vector3(2500, 18000, 0));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = true;
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
            nui = controller.controllerGame.LookupUnitTypeInfo("FWPlasma1");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "FWPlasma1";
            newUnit.moduleNodePositions.Add(new Vector3(11500, 19000, 0));
            newUnit.currentHealth = nui.maxHealth;
            newUnit.isFlagshipModule = true;
            newUnit.isWeaponModule = true;
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);


            // Escorts: 3, 5, 6 and 2 units of four types, 16 in all, each with an empty
            // selectionObjects list.
            for (int i = 0; i < 3; i++)
            {
                CampaignFleetUnit fleetship = new CampaignFleetUnit();
                fleetship.type = "uArtilleryCruiser";
                fleetship.currentHealth = controller.controllerGame.LookupUnitTypeInfo(fleetship.type).maxHealth;
                fleetship.selectionObjects = new List<CampaignFleetUnit>();
                controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(fleetship);
            }
            for (int i = 0; i < 5; i++)
            {
                CampaignFleetUnit fleetship = new CampaignFleetUnit();
                fleetship.type = "UFighterGroup";
                fleetship.currentHealth = controller.controllerGame.LookupUnitTypeInfo(fleetship.type).maxHealth;
                fleetship.selectionObjects = new List<CampaignFleetUnit>();
                controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(fleetship);
            }
            for (int i = 0; i < 6; i++)
            {
                CampaignFleetUnit fleetship = new CampaignFleetUnit();
                fleetship.type = "UHeavyFighterGroup";
                fleetship.currentHealth = controller.controllerGame.LookupUnitTypeInfo(fleetship.type).maxHealth;
                fleetship.selectionObjects = new List<CampaignFleetUnit>();
                controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(fleetship);
            }
            for (int i = 0; i < 2; i++)
            {
                CampaignFleetUnit fleetship = new CampaignFleetUnit();
                fleetship.type = "frigate3GroupU";
                fleetship.currentHealth = controller.controllerGame.LookupUnitTypeInfo(fleetship.type).maxHealth;
                fleetship.selectionObjects = new List<CampaignFleetUnit>();
                controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(fleetship);
            }
            CampaignFleetUnit fleetship2 = new CampaignFleetUnit();
            fleetship2.type = "uCruiser1";
            fleetship2.currentHealth = controller.controllerGame.LookupUnitTypeInfo(fleetship2.type).maxHealth;
                fleetship2.selectionObjects = new List<CampaignFleetUnit>();
            // The cruiser's front rotation offset is a quarter turn (pi/2 radians).
            fleetship2.frontRotationOffset = (float)(Math.PI * 0.5f);
            // Twelve finished upgrades (percentDone 100) are added, one for each nodeIndex from 0
            // to 11. Their upgradeType values, in order, are 4, 7, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3.
            CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 4;
            upgrade.nodeIndex = 0;
            fleetship2.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 7;
            upgrade.nodeIndex = 1;
            fleetship2.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 2;
            fleetship2.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 3;
            fleetship2.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 1;
            upgrade.nodeIndex = 4;
            fleetship2.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 5;
            fleetship2.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 6;
            fleetship2.unitUpgrades.Add(upgrade);
                        upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 7;
            fleetship2.unitUpgrades.Add(upgrade);
                        upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 1;
            upgrade.nodeIndex = 8;
            fleetship2.unitUpgrades.Add(upgrade);
                        upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 9;
            fleetship2.unitUpgrades.Add(upgrade);
                        upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 10;
            fleetship2.unitUpgrades.Add(upgrade);
                        upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 11;
            fleetship2.unitUpgrades.Add(upgrade);
            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(fleetship2);
            // At this point the list holds 26 units: the command ship, 8 modules, 16 escorts and
            // the cruiser. Each gets a new id from NextNewCampaignUnitID; the flagship is not in
            // fleetUnits, so this loop gives it none.
            for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].id = controller.controllerGame.NextNewCampaignUnitID();
            }

            // The same map bookkeeping as in GenerateMap follows: node count, active save flag,
            // node 0 added as visited, and the seed stored and shown on mapLinesPanel.
            controller.controllerGame.campaignData.campaignMapData.totalNodes = inNumNodes;
            controller.controllerGame.campaignData.activeSaveFile = true;
            controller.controllerGame.campaignData.campaignMapData.visitedNodes.Add(0);
            int seed = controller.controllerGame.RandomSeed();
            if (inUseSeed)
            {
                seed = inSeed;
            }
            controller.controllerGame.campaignData.randomSeed = seed;
            Random rand = new Random(seed);
            mapLinesPanel.textCentered = true;
            mapLinesPanel.objectText = seed.ToString();
            Vector2 newNode = new Vector2(0, 0);
            List<Vector2> nodes = new List<Vector2>();
            // Indices 0 to 8 get fixed centres. They run from a start at (0.1, 0.5) to an end at
            // (0.85, 0.5), with pairs at X 0.4 and 0.6 split above and below the middle. Each
            // centre is stored as a top-left corner, as in GenerateMap.
            for (int index = 0; index < inNumNodes; index++)
            {
                bool goodNode = false;
                if (index == 0)
                {
                    newNode.X = 0.1f;
                    newNode.Y = 0.5f;
                }
                else if (index == 1)
                {
                    newNode.X = 0.25f;
                    newNode.Y = 0.5f;
                }
                else if (index == 2)
                {
                    newNode.X = 0.4f;
                    newNode.Y = 0.25f;
                }
                else if (index == 3)
                {
                    newNode.X = 0.4f;
                    newNode.Y = 0.75f;
                }
                else if (index == 4)
                {
                    newNode.X = 0.5f;
                    newNode.Y = 0.5f;
                }
                else if (index == 5)
                {
                    newNode.X = 0.6f;
                    newNode.Y = 0.25f;
                }
                else if (index == 6)
                {
                    newNode.X = 0.6f;
                    newNode.Y = 0.75f;
                }
                else if (index == 7)
                {
                    newNode.X = 0.7f;
                    newNode.Y = 0.5f;
                }
                else if (index == 8)
                {
                    newNode.X = 0.85f;
                    newNode.Y = 0.5f;
                }

                if (!goodNode)
                {
                    nodes.Add(new Vector2(newNode.X - mapNodeDimensions.X / 2, newNode.Y - mapNodeDimensions.Y / 2));
                }
            }
            // Only two characters are created here, with image paths that lack the Small suffix,
            // and only when the roster is empty.
            if (controller.controllerGame.campaignData.characters.Count == 0)
            {
                CampaignCharacter c = new CampaignCharacter();
                c.name = "fire hawks";
                c.description = "fighter specialist";
                c.imagePath = "TI\\Pirate1";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
                c = new CampaignCharacter();
                c.name = "corsair's bastion";
                c.description = "defensive specialist";
                c.imagePath = "TI\\Pirate2";
                c.relationship = 0;
                controller.controllerGame.campaignData.characters.Add(c);
            }

            int nodeIndex = 0;
            int total = nodes.Count;
            controller.controllerGame.campaignData.campaignMapData.mapNodes.Clear();
            // This is the same leftmost-first ordering, and its tie rule matters here. Of the two
            // positions at X 0.4, the one listed later, (0.4, 0.75), is taken first, so map node 2
            // is at Y 0.75 and node 3 at Y 0.25. Likewise node 5 is at (0.6, 0.75) and node 6 at
            // (0.6, 0.25).
            while (nodes.Count > 0)
            {
                int nextNode = -1;
                float nextDist = -1;
                for (int j = nodes.Count - 1; j >= 0; j--)
                {
                    if (nextNode == -1 || nodes[j].X < nextDist)
                    {
                        nextNode = j;
                        nextDist = nodes[j].X;
                    }
                }
                if (nextNode != -1)
                {
                    CampaignNodeData nodeData = new CampaignNodeData();
                    nodeData.index = nodeIndex;
                    nodeData.position = nodes[nextNode];
                    // Every node, node 0 included, is initialised here with seed plus its index
                    // and a final argument of false. GenerateMap passes true and initialises node
                    // 0 afterwards.
                    nodeData.InitCampaignNode(controller.controllerGame, seed + nodeIndex, true, null, false, "null", false);
                    controller.controllerGame.campaignData.campaignMapData.mapNodes.Add(nodeData);
                    InterfaceToggleButton newButton = new InterfaceToggleButton();
                    newButton.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, nodes[nextNode].X, nodes[nextNode].Y, mapNodeDimensions.X, mapNodeDimensions.Y, "MM\\NodeMarkerBaseUp", mapPanel, controller);
                    newButton.InitButton("MM\\NodeMarkerBaseDown", controller.controllerGame.Content);
                    newButton.buttonDown = true;
                    currentNode = nodeIndex;
                    previousNode = nodeIndex;
                    newButton.hasSeparateDownColor = true;
                    newButton.buttonObjectColor = Color.White;
                    newButton.fullscreen = false;
                    newButton.hasText = true;
                    newButton.textCentered = true;
                    newButton.textCenteredVert = true;
                    newButton.textColor = new Color(200, 200, 200, 255);
                    newButton.fontSize = 0.8f;
                    newButton.fontType = 2;
                    newButton.objectText = nodeIndex.ToString();
                    newButton.alpha = 0.85f;
                    mapPanel.toggleButtons.Add(newButton);
                    nodes.RemoveAt(nextNode);
                    nodeIndex++;
                }
            }
            controller.controllerGame.campaignData.campaignMapData.mapNodes[0].visited = true;

            // Fixed routes by map index: 0 to 1, then 1 splits to 2 and 3, which rejoin at 4; 4
            // splits to 5 and 6, which rejoin at 7; then 7 to 8. The indices go up to 8, so at
            // least nine node buttons must exist.
            ConnectTwoNodes(Sw, Sh, 0, 1);
            ConnectTwoNodes(Sw, Sh, 1, 2);
            ConnectTwoNodes(Sw, Sh, 1, 3);
            ConnectTwoNodes(Sw, Sh, 2, 4);
            ConnectTwoNodes(Sw, Sh, 3, 4);
            ConnectTwoNodes(Sw, Sh, 4, 6);
            ConnectTwoNodes(Sw, Sh, 4, 5);
            ConnectTwoNodes(Sw, Sh, 5, 7);
            ConnectTwoNodes(Sw, Sh, 6, 7);
            ConnectTwoNodes(Sw, Sh, 7, 8);

            // The same parsing and duplicate filtering as in GenerateMap turns the line texts into
            // mapLines, but without the range check and regeneration.
            List<int> excessLines = new List<int>();
            controller.controllerGame.campaignData.campaignMapData.mapLines.Clear();
            for (int index = 0; index < mapLinesPanel.toggleButtons.Count; index++)
            {
                CampaignLineData line = new CampaignLineData();
                string[] splitNumbers = mapLinesPanel.toggleButtons[index].objectText.Split(',');
                List<string> numbers = new List<string>();
                for (int j = 0; j < splitNumbers.Length; j++)
                {
                    numbers.Add(splitNumbers[j]);
                }
                if (numbers.Count > 1)
                {
                    line.index1 = Convert.ToInt16(numbers[0], System.Globalization.CultureInfo.InvariantCulture);
                    line.index2 = Convert.ToInt16(numbers[1], System.Globalization.CultureInfo.InvariantCulture);
                }
                bool foundDuplicate = false;
                for (int j = 0; j < controller.controllerGame.campaignData.campaignMapData.mapLines.Count; j++)
                {
                    int index1 = controller.controllerGame.campaignData.campaignMapData.mapLines[j].index1;
                    int index2 = controller.controllerGame.campaignData.campaignMapData.mapLines[j].index2;
                    if ((index1 == line.index1 && index2 == line.index2) ||
                    (index1 == line.index2 && index2 == line.index1))
                    {
                        foundDuplicate = true;
                    }
                }
                if (!foundDuplicate)
                {
                    controller.controllerGame.campaignData.campaignMapData.mapLines.Add(line);
                }
                else
                {
                    excessLines.Add(index);
                }
            }

            // The same save rule applies, but through SaveCampaign rather than
            // SaveCampaignUnThreaded.
            if (!inUseSeed)
            {
                if (controller.controllerGame.campaignData.zoneType == "tutorial")
                {
                    controller.controllerGame.SaveCampaign(0);
                }
                else
                {
                    controller.controllerGame.SaveCampaign(1);
                }
            }
            LoadMap(Sw, Sh);
        }

        /// <summary>
        /// Builds a Prim-style tree by calling ConnectNearestNodes once per node. Each call joins
        /// one node that is on no line to the nearest node already on a line, so N nodes get N-1
        /// lines and form one connected tree. The final call finds no unjoined node and adds
        /// nothing; with 3 nodes, the first call joins the closest pair, the second attaches the
        /// third, and the third does nothing.
        /// </summary>
        public void GenerateMinSpanTree(int Sw, int Sh)
        {
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                ConnectNearestNodes(Sw, Sh);
            }
        }
        /// <summary>
        /// Draws the single shortest line from a node already on some line to a node on none. While
        /// no lines exist yet, every node counts as joined, so the globally closest pair is chosen.
        /// </summary>
        public void ConnectNearestNodes(int Sw, int Sh)
        {
            float curMinDist = -1;
            int curMinIndex = -1;
            int curMinIndex2 = -1;
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                bool foundLines = false;
                for (int j = 0; j < mapLinesPanel.toggleButtons.Count; j++)
                {
                    // A node is found on a line by comparing each comma-separated token with its
                    // index as text. Whole tokens are compared, so "1" does not match "12" or
                    // "21".
                    string[] splitNumbers = mapLinesPanel.toggleButtons[j].objectText.Split(',');
                    List<string> numbers = new List<string>();
                    for (int z = 0; z < splitNumbers.Length; z++)
                    {
                        numbers.Add(splitNumbers[z]);
                    }
                    for (int z = 0; z < numbers.Count; z++)
                    {
                        if (numbers[z] == i.ToString())
                        {
                            foundLines = true;
                        }
                    }
                }
                // Only nodes that are already on a line, or every node while there are none, may
                // be the near end of the new line.
                if (foundLines || mapLinesPanel.toggleButtons.Count == 0)
                {
                    for (int j = 0; j < mapPanel.toggleButtons.Count; j++)
                    {
                        bool foundLines2 = false;
                        for (int z = 0; z < mapLinesPanel.toggleButtons.Count; z++)
                        {
                            string[] splitNumbers = mapLinesPanel.toggleButtons[z].objectText.Split(',');
                            List<string> numbers = new List<string>();
                            for (int a = 0; a < splitNumbers.Length; a++)
                            {
                                numbers.Add(splitNumbers[a]);
                            }
                            for (int a = 0; a < numbers.Count; a++)
                            {
                                if (numbers[a] == j.ToString())
                                {
                                    foundLines2 = true;
                                }
                            }
                        }
                        // The far end must be on no line at all, and that is what guarantees each
                        // added line brings a new node into the tree.
                        if (!foundLines2)
                        {
                            if (i != j)
                            {
                                bool foundDup = false;

                                for (int z = 0; z < mapLinesPanel.toggleButtons.Count; z++)
                                {
                                    if (mapLinesPanel.toggleButtons[z].objectText == j.ToString() + "," + i.ToString() ||
                                        mapLinesPanel.toggleButtons[z].objectText == i.ToString() + "," + j.ToString())
                                    {
                                        foundDup = true;
                                    }
                                }
                                if (!foundDup)
                                {
                                    // Distance here is between the buttons' percentOffset values,
                                    // while ConnectTwoNodes works in pixel offsets for the angle
                                    // and length.
                                    float dist = Vector2.Distance(mapPanel.toggleButtons[i].percentOffset, mapPanel.toggleButtons[j].percentOffset);
                                    // The strict less-than keeps the first pair found on a tie, so
                                    // lower i, then lower j, wins.
                                    if (curMinIndex == -1 || dist < curMinDist)
                                    {
                                        curMinDist = dist;
                                        curMinIndex = i;
                                        curMinIndex2 = j;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // curMinIndex stays -1 when no node is left off the lines or there are fewer than two
            // nodes, and then no line is added.
            if (curMinIndex != -1)
            {
                ConnectTwoNodes(Sw, Sh, curMinIndex, curMinIndex2);
            }
        }
        /// <summary>
        /// Adds the line button between two map nodes: a bar from the centre of the first node,
        /// rotated toward the second, carrying "first,second" as its text.
        /// </summary>
        public void ConnectTwoNodes(int Sw, int Sh, int curMinIndex, int curMinIndex2)
        {
            // The angle is taken between pixel offsets, so it matches the on-screen direction
            // whatever the panel's aspect ratio. Atan2 gives -pi to pi, measured from the positive
            // X axis.
            float rotation = (float)Math.Atan2((double)(mapPanel.toggleButtons[curMinIndex2].pixelOffset.Y - mapPanel.toggleButtons[curMinIndex].pixelOffset.Y),
                        (double)(mapPanel.toggleButtons[curMinIndex2].pixelOffset.X - mapPanel.toggleButtons[curMinIndex].pixelOffset.X));
            Vector2 newPosition = mapPanel.toggleButtons[curMinIndex].percentOffset;
            float newDist = Vector2.Distance(mapPanel.toggleButtons[curMinIndex].pixelOffset, mapPanel.toggleButtons[curMinIndex2].pixelOffset);
            // The pixel distance is converted to percent units by dividing by the first node's
            // pixels per percent unit in X. A node 40 px wide with percent width 0.02 gives 2000
            // px per unit, so a 300 px gap becomes a bar length of 0.15.
            newDist /= mapPanel.toggleButtons[curMinIndex].pixelDimensions.X / mapPanel.toggleButtons[curMinIndex].percentDimensions.X;
            InterfaceToggleButton newButton = new InterfaceToggleButton();
            // The bar starts at the first node's centre (stored top-left corner plus half the node
            // size). It is newDist long and 0.005 thick, and it is rotated toward the second node.
            newButton.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, newPosition.X + mapNodeDimensions.X / 2, newPosition.Y + mapNodeDimensions.Y / 2, newDist, 0.005, "MM\\WhiteBar", mapLinesPanel, controller);
            newButton.rotation = rotation;
            newButton.InitButton("MM\\BlankPanel", controller.controllerGame.Content);
            newButton.fullscreen = false;
            newButton.hasText = false;
            newButton.textCentered = true;
            newButton.textCenteredVert = true;
            newButton.textColor = new Color(200, 200, 200, 255);
            newButton.fontSize = 0.9f;
            newButton.fontType = 2;
            // This text is the only record of which nodes the line joins. Every connection method
            // and the mapLines rebuild parse it, so the format must stay "first,second" with no
            // spaces.
            newButton.objectText = curMinIndex.ToString() + "," + curMinIndex2.ToString();
            newButton.buttonDown = false;
            newButton.alpha = 0.85f;
            mapLinesPanel.toggleButtons.Add(newButton);
        }
        /// <summary>
        /// Gives node index one more route when it has fewer than maxLines lines: to the nearest of
        /// its nearestCount closest nodes that it is not yet joined to and whose direction is at
        /// least minAngle radians (in pixels, as in ConnectTwoNodes) away from each of its
        /// existing lines.
        /// </summary>
        public void AddConnectingLine(int Sw, int Sh, int index, int maxLines, int nearestCount, float minAngle)
        {
            // Collects the nodes already joined to index, taking the other number from each line
            // whose first or second token matches index exactly.
            List<int> connected = new List<int>();
            for (int j = 0; j < mapLinesPanel.toggleButtons.Count; j++)
            {
                string[] numbers = mapLinesPanel.toggleButtons[j].objectText.Split(',');
                if (numbers.Length > 1)
                {
                    if (numbers[0] == index.ToString())
                    {
                        connected.Add(Convert.ToInt32(numbers[1], System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else if (numbers[1] == index.ToString())
                    {
                        connected.Add(Convert.ToInt32(numbers[0], System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
            // A node that already has maxLines or more neighbours gets nothing, which is what
            // limits each pass.
            if (connected.Count >= maxLines)
            {
                return;
            }
            List<int> candidates = new List<int>();
            for (int j = 0; j < mapPanel.toggleButtons.Count; j++)
            {
                if (j != index)
                {
                    candidates.Add(j);
                }
            }
            // The other nodes are sorted by percent-unit distance from index, nearest first.
            // List.Sort is not stable, so nodes at equal distances may come in either order.
            candidates.Sort((a, b) => Vector2.Distance(mapPanel.toggleButtons[index].percentOffset, mapPanel.toggleButtons[a].percentOffset)
                .CompareTo(Vector2.Distance(mapPanel.toggleButtons[index].percentOffset, mapPanel.toggleButtons[b].percentOffset)));
            // Only the first nearestCount candidates are tried, nearest first. The first one that
            // passes both tests gets the line and the method returns, so each call adds at most
            // one line.
            for (int c = 0; c < candidates.Count && c < nearestCount; c++)
            {
                int other = candidates[c];
                if (connected.Contains(other))
                {
                    continue;
                }
                float angle = (float)Math.Atan2(mapPanel.toggleButtons[other].pixelOffset.Y - mapPanel.toggleButtons[index].pixelOffset.Y,
                    mapPanel.toggleButtons[other].pixelOffset.X - mapPanel.toggleButtons[index].pixelOffset.X);
                bool tooClose = false;
                for (int k = 0; k < connected.Count; k++)
                {
                    float lineAngle = (float)Math.Atan2(mapPanel.toggleButtons[connected[k]].pixelOffset.Y - mapPanel.toggleButtons[index].pixelOffset.Y,
                        mapPanel.toggleButtons[connected[k]].pixelOffset.X - mapPanel.toggleButtons[index].pixelOffset.X);
                    // WrapAngle folds the difference into -pi to pi, so directions on either side
                    // of the pi seam compare correctly. For example, 3.0 and -3.0 differ by 6.0,
                    // which wraps to about -0.283; its absolute value is under 0.3927, so that
                    // candidate is rejected.
                    if (Math.Abs(MathHelper.WrapAngle(angle - lineAngle)) < minAngle)
                    {
                        tooClose = true;
                    }
                }
                if (!tooClose)
                {
                    ConnectTwoNodes(Sw, Sh, index, other);
                    return;
                }
            }
        }
    }
}
