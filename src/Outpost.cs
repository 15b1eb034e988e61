/*
 * Sets up an outpost body. It fixes the outpost's stats, places one building node at its centre
 * and fills that node with a blank module linked back to the outpost, then lays a ring of upgrade
 * nodes around it. The stats are set before base.Initialize, and the node work runs after it. The
 * ring size and the influence radius both come from modelRadius. The centre module is added to the
 * game's active objects and to the current system's object grid, so currentSystem must be set by
 * the time that step runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Outpost : CelestialBody
    {
        public override void Initialize(Game1 game1, ContentManager content,
            GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "outpost";
            objectModel = content.Load<Model>("M\\outpost");
            maxHealth = 25000;
            currentHealth = 25000;
            modelRadius = 2000f;
            healthBarSize = 2.5f;
            isSelectable = true;

            // This reassignment is the radius in effect for base.Initialize, the node count and
            // the ring radius, since the earlier 2000 is overwritten.
            modelRadius = 22097.088f;
            size = 15.625f;
            displayScale = 2f;
            selectionSize = 0.17f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            float angle = 0;
            // The cast truncates the circumference before the integer division. With radius
            // 22097.088, 2π × 44194.176 ≈ 277680.2 becomes 277680, and 277680 / 50000 gives 5
            // nodes.
            int maxNumNodes = (int)((2 * 3.1415926535897931) * (modelRadius * 2f)) / 50000;
            // planetType 2 gets no upgrade ring and, through the lines below, a zero influence
            // radius.
            if (planetType == 2)
            {
                maxNumNodes = 0;
            }

            // Each node adds 10000 of reach, so 5 nodes give a maximum of 50000 and a starting
            // influence of 5000, a tenth of that.
            maxInfluenceRadius = maxNumNodes * 10000;
            influenceRadius = maxInfluenceRadius * 0.1f;

            // Runs once with i = 0, so the angle and the radius are both zero and the single node
            // sits exactly on the outpost's position. That node is doubled in size and goes into
            // buildingNodes, not the upgrade ring.
            for (int i = 0; i < 1; i++)
            {
                BuildingNode node = new BuildingNode();
                angle = (float)(2 * Math.PI * i); //generate an angle starting from 0 and going around 2 PI;
                Vector3 nodePos = new Vector3(0);
                float offSetAngleX = 0; //no inherent offset
                float offSetAngleY = 0; //no up down offset
                float offSetAngleZ = 0; //no inherent offset
                float angleOffset = 0f;
                
                planetRadius = modelRadius;
                Random randOut = new Random(game.RandomSeed());

                nodePos.X = (float)((angleOffset) * Math.Cos(angle)) + offSetAngleX;
                nodePos.Y = 0 + offSetAngleY;
                nodePos.Z = (float)((angleOffset) * Math.Sin(angle)) + offSetAngleZ;
                nodePos += this.position;
                node.Initialize(game, content, graphicsDevice, nodePos, new Vector3(0f, angle, 0));
                node.size *= 2f;
                node.nodeOwner = this;
                buildingNodes.Add(node);
            }

            // Picks the unoccupied node nearest the outpost's centre. A value of -1 in both
            // variables means none is chosen yet, so the first free node always takes that slot.
            // The chosen index comes from activeNodes and is then used to index buildingNodes.
            int centerNodeToUse = -1;
            float bestDistance = -1f;
            List<int> skipNodes = new List<int>();
            List<BuildingNode> activeNodes = new List<BuildingNode>();
            activeNodes = GetNodes(skipNodes);
            for (int i = 0; i < activeNodes.Count; i++)
            {
                if (!activeNodes[i].occupied)
                {
                    if (bestDistance == -1 || Vector3.Distance(activeNodes[i].position, this.position) < bestDistance)
                    {
                        centerNodeToUse = i;
                        bestDistance = Vector3.Distance(activeNodes[i].position, this.position);
                    }
                }
            }
            // With no free node, no module is created and the outpost gets no centre module.
            if (centerNodeToUse != -1)
            {
                CelestialModuleBlank module;
                module = new CelestialModuleBlank();
                module.owner = owner;
                module.Initialize(game, game.Content, game.GraphicsDevice, buildingNodes[centerNodeToUse].position, new Vector3(0f, 0f, 0), game.FindNextNewIndex());
                module.size = this.size * 1.05f;
                module.currentSystem = currentSystem;
                buildingNodes[centerNodeToUse].occupied = true;
                module.centerNode = buildingNodes[centerNodeToUse];

                // Any module node lying within 1 unit of the outpost's position is marked
                // occupied, and the outpost is recorded as its neighbour. Together with the
                // connectingModules.Add below, the link runs both ways.
                for (int i = 0; i < module.buildingNodes.Count; i++)
                {
                    if (Vector3.Distance(module.buildingNodes[i].position, buildingNodes[centerNodeToUse].nodeOwner.position) < 1f)
                    {
                        module.buildingNodes[i].occupied = true;
                        module.connectingModules.Add(buildingNodes[centerNodeToUse].nodeOwner);
                    }
                }

                // The module is added to the game's active objects and to the system grid, so
                // currentSystem must be non-null here.
                game.ActiveObjects.Add(module);
                currentSystem.objectGrid.AddID(module);
                connectingModules.Add(module);
            }



            // Lays maxNumNodes upgrade nodes evenly on a circle of radius modelRadius in the XZ
            // plane, 2500 above the outpost's Y. With 5 nodes the step is 72°, so node 1 sits at
            // (r·cos72°, 2500, r·sin72°) plus the position. Each node's yaw is its angle, and zero
            // nodes leave the ring empty.
            for (int i = 0; i < maxNumNodes; i++)
            {
                BuildingNode node = new BuildingNode();
                angle = (float)(2 * Math.PI / maxNumNodes * i); //generate an angle spliting the circle into even segments
                Vector3 nodePos = new Vector3(0);
                float offSetAngleX = 0;
                float offSetAngleY = 2500;
                float offSetAngleZ = 0;
                float angleOffset = modelRadius;
                planetRadius = modelRadius;
                Random randOut = new Random(game.RandomSeed());

                nodePos.X = (float)((angleOffset) * Math.Cos(angle)) + offSetAngleX;
                nodePos.Y = offSetAngleY;
                nodePos.Z = (float)((angleOffset) * Math.Sin(angle)) + offSetAngleZ;
                nodePos += this.position;
                node.Initialize(game, content, graphicsDevice, nodePos, new Vector3(0f, angle, 0));
                node.nodeOwner = this;
                
                upgradeNodes.Add(node);
            }
        }
        /// <summary>
        /// Adds nothing beyond the base update.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
