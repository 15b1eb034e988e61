/*
 * Builds a shipyard that puts a rig of crane and light sub-objects around itself, takes ship
 * orders into a build queue, and animates the rig and a see-through preview of the ship being
 * built. Initialize adds the rig to Weapons in a fixed order, and Update later finds those parts
 * again both by typeOfObject string and by list index. SpawnUnit charges the owner, appends a
 * UnitQueueObject and rebuilds shipGhost from the head of buildingQueue. Every animation phase in
 * Update and Draw is a window of t = currentBuildTime / buildTime for the head order, so lights
 * fading, cranes swinging, parts sliding and the ghost fading in all follow the production bar
 * rather than a wall clock. Update puts the rig back at rest whenever the yard is unfinished or
 * the queue is empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Update looks up every crane and light this yard creates by typeOfObject and by position in
    /// Weapons, so the order of the Weapons.Add calls in Initialize matters.
    /// </summary>
    public class SModuleCruiserShipyard : ShipBuildingModule
    {
        /// <summary>
        /// Initialize adds all seven SCruiserShipyardLights2 objects to this list. For
        /// defensePlatform1, uAssaultCruiser and uArtilleryCruiser orders, Update rewrites their
        /// alpha on every frame.
        /// </summary>
        public List<Weapon> innerLights = new List<Weapon>();
        /// <summary>
        /// Initialize adds nothing here. Update reads it only for the three smaller order types and
        /// sets the alpha of each Lights2 entry to 0.
        /// </summary>
        public List<Weapon> outerLights = new List<Weapon>();
        /// <summary>
        /// Initialize adds nothing here. For the three smaller order types Update sets these lights
        /// to alpha 0. For other orders it resizes each entry by its index every frame.
        /// </summary>
        public List<Weapon> innerLights2 = new List<Weapon>();

        /// <summary>
        /// Builds the rig first and calls base.Initialize after it, then lays out the building
        /// nodes. The crane loop runs before the lights, so the crane parts are the first 18
        /// entries this method adds to Weapons, which is what the i &lt; 9 and i &lt; 18 index
        /// tests in Update depend on.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            valueCredits = 40000f;
            valueMetal = 30000f;

            powerGenerated = 0;
            powerNeeded = 0;

            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true;
            isSelectable = true;
            canBuild = true;

            objectModel = content.Load<Model>(@"M\B\U\UCruiserShipyard");
            glassModel = content.Load<Model>(@"M\B\U\UCruiserShipyardGlass");

            maxHealth = 125000;
            currentHealth = 125000;

            speed = 1f;

            size = 10f;
            modelRadius = 8000;

            selectionSize = 0.35f;
            healthBarSize = 1.5f;

            // The rally point is 50000 units along negative Z from the spawn point, whatever
            // initRotation is. It is copied into destination further down.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "SCruiserShipyard";

            // Six passes. Each pass adds three parts at the same slot: a Crane1, a Crane2, and a
            // second Crane2 retagged as Crane2B, for 18 crane parts in all.
            for (int i2 = 0; i2 < 6; i2++)
            {
                float leftPos = 20.75f; //Larger Values makes it to the left
                float forwardPos = 1.25f; //larger values makes it to fwd

                // Only forwardPos changes from slot to slot. The six values form mirrored pairs at
                // ±1.4, ±15.1 and ±17.9 before scaling and the ×1000 factor.
                if (i2 == 0)
                    forwardPos = 1.4f;
                if (i2 == 1)
                    forwardPos = 17.9f;
                if (i2 == 2)
                    forwardPos = -15.1f;
                if (i2 == 3)
                    forwardPos = -1.4f;
                if (i2 == 4)
                    forwardPos = 15.1f;
                if (i2 == 5)
                    forwardPos = -17.9f;

                // Both coordinates shrink by 1/1.1. For example leftPos 20.75 becomes about
                // 18.864, and slot 1's 17.9 becomes about 16.273, which gives a relativePosition
                // of about (-18864, 0, 16273).
                leftPos *= (1f/1.1f);
                forwardPos *= (1f/ 1.1f);

                SCruiserShipyardCrane1 ShipYardParts = new SCruiserShipyardCrane1();
                ShipYardParts.owner = owner;
                ShipYardParts.ownerObject = this;
                // Each part is initialized at the yard's spawn point. Its position is then set
                // again and its offset from the yard is stored in relativePosition.
                ShipYardParts.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                ShipYardParts.position = initPosition;
                ShipYardParts.relativePosition = new Vector3(-leftPos * 1000f, 0, forwardPos * 1000f);
                ShipYardParts.weaponDirection = new Vector3(1, 0, 0);
                // The offset starts at zero. Update slides it along Y and Z while a build is
                // running.
                ShipYardParts.wOffset = new Vector3(0, 00f, 0.00f) * size;
                Weapons.Add(ShipYardParts);

                SCruiserShipyardCrane2 ShipYardParts2 = new SCruiserShipyardCrane2();
                ShipYardParts2.owner = owner;
                ShipYardParts2.ownerObject = this;
                ShipYardParts2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                ShipYardParts2.position = initPosition;
                ShipYardParts2.relativePosition = new Vector3(-leftPos * 1000f, 0, forwardPos * 1000f);
                ShipYardParts2.weaponDirection = new Vector3(1, 0, 0);
                ShipYardParts2.wOffset = new Vector3(0, 00f, 0.00f) * size;
                Weapons.Add(ShipYardParts2);

                SCruiserShipyardCrane2 ShipYardParts3 = new SCruiserShipyardCrane2();
                ShipYardParts3.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                // The new tag is set after Initialize so that Update can tell this part from the
                // other Crane2 in the same slot. Crane2B gets the 136.5° swing and plain Crane2
                // gets the 42.75° pull.
                ShipYardParts3.typeOfObject = "SCruiserShipyardCrane2B";
                ShipYardParts3.position = initPosition;
                ShipYardParts3.relativePosition = new Vector3(-leftPos * 1000f, 0, forwardPos * 1000f);
                ShipYardParts3.weaponDirection = new Vector3(1, 0, 0);
                ShipYardParts3.wOffset = new Vector3(0, 00f, 0.00f) * size;
                ShipYardParts3.owner = owner;
                ShipYardParts3.ownerObject = this;
                Weapons.Add(ShipYardParts3);

            }

            /*Lights Outside*/
            float light0x = 7.42f;
            // Three lights on the line X = -7420: the first at Z 0, then one at Z +15000 and one
            // at Z -15000.
            float light0y = 0f;

            SCruiserShipyardLights2 ShipYardLights = new SCruiserShipyardLights2();
            ShipYardLights.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            ShipYardLights.position = initPosition;
            ShipYardLights.wSpin.Y = 0;
            ShipYardLights.objectAlpla = 1f;
            ShipYardLights.ambientOnly = true;
            ShipYardLights.relativePosition = new Vector3(-light0x * 1000f, 0, light0y * 1000f);
            ShipYardLights.size = 0.01f;
            ShipYardLights.weaponDirection = new Vector3(1, 0, 0);
            ShipYardLights.owner = owner;
            ShipYardLights.ownerObject = this;
            Weapons.Add(ShipYardLights);
            // Each light also goes into innerLights, so Update can set its alpha directly without
            // searching Weapons.
            innerLights.Add(ShipYardLights);

            light0y = 15f;

            ShipYardLights = new SCruiserShipyardLights2();
            ShipYardLights.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            ShipYardLights.position = initPosition;
            ShipYardLights.wSpin.Y = 0;
            ShipYardLights.objectAlpla = 1f;
            ShipYardLights.ambientOnly = true;
            ShipYardLights.relativePosition = new Vector3(-light0x * 1000f, 0, light0y * 1000f);
            ShipYardLights.size = 0.01f;
            ShipYardLights.weaponDirection = new Vector3(1, 0, 0);
            ShipYardLights.owner = owner;
            ShipYardLights.ownerObject = this;
            Weapons.Add(ShipYardLights);
            innerLights.Add(ShipYardLights);

            light0y = -15f;

            ShipYardLights = new SCruiserShipyardLights2();
            ShipYardLights.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            ShipYardLights.position = initPosition;
            ShipYardLights.wSpin.Y = 0;
            ShipYardLights.objectAlpla = 1f;
            ShipYardLights.ambientOnly = true;
            ShipYardLights.relativePosition = new Vector3(-light0x * 1000f, 0, light0y * 1000f);
            ShipYardLights.size = 0.01f;
            ShipYardLights.weaponDirection = new Vector3(1, 0, 0);
            ShipYardLights.owner = owner;
            ShipYardLights.ownerObject = this;
            Weapons.Add(ShipYardLights);
            innerLights.Add(ShipYardLights);

            // Four corner lights. l = 0 sits at (-5125, 7148, 39110), l = 1 flips Y, l = 2 flips Z
            // and l = 3 flips both, which covers the four ±Y/±Z corners.
            for (int l = 0; l < 4; l++)
            {
                float lightYPos = 5.125f;
                float lightYPos2 = 7.148f;
                float lightFPos = 39.11f;
                if (l == 1 || l == 3)
                {
                    lightYPos2 *= -1;
                }
                if (l == 2 || l == 3)
                {
                    lightFPos *= -1;
                }
                ShipYardLights = new SCruiserShipyardLights2();
                ShipYardLights.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                ShipYardLights.position = initPosition;
                ShipYardLights.wSpin.Y = 0;
                ShipYardLights.objectAlpla = 1f;
                ShipYardLights.ambientOnly = true;
                ShipYardLights.relativePosition = new Vector3(-lightYPos * 1000f, lightYPos2 * 1000f, lightFPos * 1000f);
                ShipYardLights.size = 0.01f;
                ShipYardLights.weaponDirection = new Vector3(1, 0, 0);
                ShipYardLights.owner = owner;
                ShipYardLights.ownerObject = this;
                Weapons.Add(ShipYardLights);
                innerLights.Add(ShipYardLights);
            }

            // The yard's destination starts as the rally point computed above.
            destination = rallyPoint;

            // Runs only after all 18 crane parts and all 7 lights are in Weapons.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Set after the base call, so the final value is 0 whatever base.Initialize assigned.
            maxRange = 0;

            // Six nodes spaced 60° apart on a circle of buildingRadius in the XZ plane around
            // position. For example i = 1 gives angle π/3, which places the node at (0.5r, 0,
            // 0.866r) from the centre.
            float angle2 = 0;
            int numOfNodes = 6;
            for (int i = 0; i < numOfNodes; i++)
            {
                BuildingNode buildingNode1 = new BuildingNode();

                angle2 = (float)(2 * Math.PI / numOfNodes * i);

                Vector3 workingVector1 = new Vector3(0, 0, 0);
                float radius = buildingRadius;

                Random rnd = new Random(game.RandomSeed());
                workingVector1.X = (float)((radius) * Math.Cos(angle2));
                workingVector1.Y = 0;
                workingVector1.Z = (float)((radius) * Math.Sin(angle2));
                workingVector1 += position;

                // The node's yaw is its angle on the circle, and the yard is stored as its
                // nodeOwner.
                buildingNode1.Initialize(game, content, graphicsDevice, workingVector1, new Vector3(0, angle2, 0));
                buildingNode1.nodeOwner = this;
                buildingNodes.Add(buildingNode1);

            }
        }

        /// <summary>
        /// Acts only when percentBuilt is exactly 100. It charges the owner, queues an order for
        /// uType 0, 1, 3, 4 or 5, and then rebuilds shipGhost from the head of the queue, which may
        /// be an earlier order rather than the one just added.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100f)
            {
                bool requirementsMet = false;
                // Every required amount is 0, including in the type 0 and type 1 branches, so the
                // check below passes for any player entry whose factionName equals owner. The cost
                // fields on the queue objects are not charged by this method.
                requiredMetal = 0;
                requiredCredits = 0;
                requiredIP = 0;

                if (uType == 0)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;
                }

                if (uType == 1)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;
                }

                // requirementsMet becomes true if any player entry matching owner has enough
                // metal, credits and influence. When there are several matching entries, one is
                // enough.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner &&
                        game.level1.players[i].factionName == owner &&
                        game.level1.players[i].metal >= requiredMetal &&
                        game.level1.players[i].factionName == owner &&
                        game.level1.players[i].credits >= requiredCredits &&
                        game.level1.players[i].factionName == owner &&
                        game.level1.players[i].influencePoints >= requiredIP)
                    {
                        requirementsMet = true;
                    }
                }

                if (requirementsMet)
                {
                    // Every player entry whose factionName equals owner is debited, not only the
                    // entry that passed the check.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    // Type codes: 0 is the defense platform (buildTime 10, 10000 credits, 10000
                    // ore) and 1 is the command ship (30, 15000, 30000). Any other code, such as
                    // 2, queues nothing but still goes through the charge and ghost steps.
                    if (uType == 0)
                    {
                        UnitQueueObject nQObject1 = new UnitQueueObject();
                        nQObject1.gameObject = new DefensePlatform1();
                        // These objectType strings must match the ones compared in the ghost step,
                        // in Update's small-order checks and in the sprite-effect filter.
                        nQObject1.objectType = "defensePlatform1";
                        nQObject1.buildTime = 10f;
                        nQObject1.initialCostCredits = 10000;
                        nQObject1.remainingCostCredits = 10000;
                        nQObject1.remainingCostCreditsInt = 10000;
                        nQObject1.initialCostOre = 10000;
                        nQObject1.remainingCostOre = 10000;
                        nQObject1.remainingCostOreInt = 10000;
                        buildingQueue.Add(nQObject1);
                    }

                    if (uType == 1)
                    {
                        UnitQueueObject nQObject1 = new UnitQueueObject();
                        nQObject1.gameObject = new CommandShip();
                        nQObject1.objectType = "CommandShip";
                        nQObject1.buildTime = 30f;
                        nQObject1.initialCostCredits = 15000;
                        nQObject1.remainingCostCredits = 15000;
                        nQObject1.remainingCostCreditsInt = 15000;
                        nQObject1.initialCostOre = 30000;
                        nQObject1.remainingCostOre = 30000;
                        nQObject1.remainingCostOreInt = 30000;
                        buildingQueue.Add(nQObject1);
                    }

                    // Types 3 and 4 have the same buildTime and costs and differ only in which
                    // unit class they create.
                    if (uType == 3)
                    {
                        UnitQueueObject nQObject1 = new UnitQueueObject();
                        nQObject1.gameObject = new UAssaultCruiser();
                        nQObject1.objectType = "uAssaultCruiser";
                        nQObject1.buildTime = 20f;
                        nQObject1.initialCostCredits = 20000;
                        nQObject1.remainingCostCredits = 20000;
                        nQObject1.remainingCostCreditsInt = 20000;
                        nQObject1.initialCostOre = 17500;
                        nQObject1.remainingCostOre = 17500;
                        nQObject1.remainingCostOreInt = 17500;
                        buildingQueue.Add(nQObject1);
                    }
                    if (uType == 4)
                    {
                        UnitQueueObject nQObject1 = new UnitQueueObject();
                        nQObject1.gameObject = new UArtilleryCruiser();
                        nQObject1.objectType = "uArtilleryCruiser";
                        nQObject1.buildTime = 20f;
                        nQObject1.initialCostCredits = 20000;
                        nQObject1.remainingCostCredits = 20000;
                        nQObject1.remainingCostCreditsInt = 20000;
                        nQObject1.initialCostOre = 17500;
                        nQObject1.remainingCostOre = 17500;
                        nQObject1.remainingCostOreInt = 17500;
                        buildingQueue.Add(nQObject1);
                    }

                    // Type 5 is the largest order here, at buildTime 30 with 60000 credits and
                    // 60000 ore.
                    if (uType == 5)
                    {
                        UnitQueueObject nQObject1 = new UnitQueueObject();
                        nQObject1.gameObject = new UCruiser1();
                        nQObject1.objectType = "uCruiser1";
                        nQObject1.buildTime = 30f;
                        nQObject1.initialCostCredits = 60000;
                        nQObject1.remainingCostCredits = 60000;
                        nQObject1.remainingCostCreditsInt = 60000;
                        nQObject1.initialCostOre = 60000;
                        nQObject1.remainingCostOre = 60000;
                        nQObject1.remainingCostOreInt = 60000;
                        buildingQueue.Add(nQObject1);
                    }

                    /*Ship Ghost*/
                    if (buildingQueue.Count > 0)
                    {
                        // The ghost is a new instance of the head order's type, created at the
                        // yard's position and rotation. Update moves it to the build slot on every
                        // active frame.
                        if (buildingQueue[0].objectType == "CommandShip")
                        {
                            shipGhost = new CommandShip();
                            shipGhost.owner = owner;
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                        }
                        else if (buildingQueue[0].objectType == "defensePlatform1")
                        {
                            shipGhost = new DefensePlatform1();
                            shipGhost.owner = owner;
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                        }
                        else if (buildingQueue[0].objectType == "uAssaultCruiser")
                        {
                            shipGhost = new UAssaultCruiser();
                            shipGhost.owner = owner;
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                        }
                        else if (buildingQueue[0].objectType == "uArtilleryCruiser")
                        {
                            shipGhost = new UArtilleryCruiser();
                            shipGhost.owner = owner;
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                        }
                        else if (buildingQueue[0].objectType == "uCruiser1")
                        {
                            shipGhost = new UCruiser1();
                            shipGhost.owner = owner;
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                        }
                        else
                        {
                            // An unrecognized head type, or an empty queue, clears the ghost's
                            // model. Draw checks the model before it renders anything.
                            shipGhost.objectModel = null;
                        }
                    }
                    else
                    {
                        shipGhost.objectModel = null;
                    }
                }
            }
        }

        /// <summary>
        /// Two exclusive branches: one puts the rig at rest, the other poses every part from the
        /// head order's progress. base.Update runs last, after all poses are set.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Frame time converted from milliseconds to seconds. Only the crane fade uses it.
            float elapsedTimeF = ((float)gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f;

            // Rest branch, taken while the yard is unfinished or nothing is queued. Every shipyard
            // light is hidden and crane spins and offsets go back to zero, so a finished order
            // leaves no part halfway through a move.
            if (percentBuilt < 100f || buildingQueue.Count == 0)
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].typeOfObject == "SCruiserShipyardLights1")
                    {
                        Weapons[i].objectAlpla = 0f;
                    }
                    if (Weapons[i].typeOfObject == "SCruiserShipyardLights2")
                    {
                        Weapons[i].objectAlpla = 0f;
                    }
                    // Entries 0–8 get +1 and later entries get −1. In this branch the sign has no
                    // effect because every value it multiplies is zero.
                    int multiplier2 = 1;
                    if (i < 9)
                    {
                        multiplier2 = 1;
                    }
                    else
                    {
                        multiplier2 = -1;
                    }

                    if (Weapons[i].typeOfObject == "SCruiserShipyardCrane1")
                    {
                        Weapons[i].wSpin.Z = 00 * multiplier2;

                        for (int i2 = 0; i2 < Weapons[i].Weapons.Count; i2++)
                        {
                            if (Weapons[i].Weapons[i2].typeOfObject == "SCruiserShipyardLights1")
                            {
                                Weapons[i].Weapons[i2].objectAlpla = 00f;
                            }
                        }
                    }
                    if (Weapons[i].typeOfObject == "SCruiserShipyardCrane2B")
                    {
                        Weapons[i].wSpin.Z = 00 * multiplier2;
                    }

                    if (Weapons[i].typeOfObject == "SCruiserShipyardCrane2")
                    {
                        Weapons[i].wSpin.Z = 00 * multiplier2;
                    }

                    Weapons[i].wOffset.Z = 0;
                    Weapons[i].wOffset.Y = 00;
                }
            }

            // Active branch: the yard is complete and an order is at the head of the queue.
            if (percentBuilt >= 100f && buildingQueue.Count > 0)
            {
                int multip = 1;
                float diffAngle = 0;

                if (ownerCommandShip != null)
                {
                    // multip picks which side the ghost is placed on: +1 when the yard's yaw is
                    // larger than the command ship's, and −1 otherwise. That includes the case
                    // with no command ship, where diffAngle stays 0.
                    diffAngle = this.directionRadians.Y - this.ownerCommandShip.directionRadians.Y;
                }

                if (diffAngle > 0)
                {
                    multip = 1;
                }
                else
                {
                    multip = -1;
                }

                float backLength = 0;

                // backLength pushes the ghost out by an extra 0 to 12500 units between 50% and 60%
                // of buildTime and holds 12500 after that. For example buildTime 20 and
                // currentBuildTime 11 give (11 − 10) / 2 × 12500 = 6250, so relPosition Z is 47250
                // × multip.
                if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.5f)
                {

                    if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.6f)
                    {
                        backLength = (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.5f)) / (buildingQueue[0].buildTime * 0.1f) * (12500);
                    }
                    else
                    {
                        backLength = (12500);
                    }
                }

                Vector3 relPosition = new Vector3(0, 0, (41000f + backLength) * multip);

                if (ownerCommandShip != null)
                {
                    // With a command ship, the offset is rotated by the ship's yaw, pitch and roll
                    // and added to the ship's position.
                    Matrix shipTransformMatrix = Matrix.CreateFromYawPitchRoll(ownerCommandShip.directionRadians.Y, ownerCommandShip.directionRadians.X, ownerCommandShip.directionRadians.Z);

                    shipGhost.position = ownerCommandShip.position + Vector3.Transform(relPosition, shipTransformMatrix);
                }
                else
                {
                    // Without a command ship, the offset is rotated by the yard's own orientation
                    // plus a quarter turn of yaw. Draw adds the same quarter turn to the ghost's
                    // rotation so the two stay aligned.
                    Matrix shipTransformMatrix = Matrix.CreateFromYawPitchRoll(this.directionRadians.Y + ((float)Math.PI/2), this.directionRadians.X, this.directionRadians.Z);
                    shipGhost.position = position + Vector3.Transform(relPosition, shipTransformMatrix);
                }

                if (buildingQueue.Count > 0)
                {
                    // Sprite effects are created once per queue entry. The flag set after the loop
                    // stops them being created again on later frames.
                    if (!buildingQueue[0].buildEffectsSpawned)
                    {
                        Vector3 scale = new Vector3(0, 0, 0);

                        int outerLightCount = 0;

                        // outerLightCount numbers the Lights2 entries in Weapons order, starting
                        // at 1. For the three smaller order types only the first three of those
                        // lights get effects.
                        for (int i = 0; i < Weapons.Count; i++)
                        {
                            if (Weapons[i].typeOfObject == "SCruiserShipyardLights2")
                            {
                                outerLightCount++;

                                bool doSpriteEffect = true;

                                if (outerLightCount > 3)
                                {
                                    if (buildingQueue[0].objectType == "defensePlatform1" ||
                                        buildingQueue[0].objectType == "uAssaultCruiser" ||
                                        buildingQueue[0].objectType == "uArtilleryCruiser")
                                    {
                                        doSpriteEffect = false;
                                    }
                                }

                                if (doSpriteEffect)
                                {
                                    // Six stacked effects per light, with i2 running from 6 down
                                    // to 1. For the first light i2 = 6 gives displayShape (1.5,
                                    // 7/6, 1) and i2 = 1 gives (1.25, 1/3, 1). Lights two and
                                    // three start 0.1 narrower, and later lights 0.2 narrower.
                                    for (int i2 = 6; i2 > 0; i2--)
                                    {
                                        SpriteEffectUCSLights nSpriteEffect = new SpriteEffectUCSLights();
                                        // Each effect is added first and then configured through
                                        // the last index of ActiveSpriteEffects, so nothing may be
                                        // appended to that list between the Add and these
                                        // assignments.
                                        game.ActiveSpriteEffects.Add(nSpriteEffect);
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, Weapons[i].position, scale, 0);
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 25;

                                        if (outerLightCount > 3)
                                        {
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 20;
                                        }
                                        if (outerLightCount == 1)
                                        {
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].displayShape = new Vector3(1.2f + (i2 * 0.05f), (i2 + 1f) / 6f, 1f);
                                        }
                                        else if (outerLightCount <= 3)
                                        {
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].displayShape = new Vector3(1.1f + (i2 * 0.05f), (i2 + 1f) / 6f, 1f);
                                        }
                                        else
                                        {
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].displayShape = new Vector3(1.0f + (i2 * 0.05f), (i2 + 1f) / 6f, 1f);
                                        }
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                        // A lifespan of 4000 gives fadeInEnd 2000 and fadeOutStart
                                        // 3200. The effect follows this unit and the Weapons entry
                                        // at index i, and its timing is tied to the production
                                        // bar.
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 4000f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeInEnd = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.5f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOut = true;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOutStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.8f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 1f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(150, 200, 200);
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].usesFixedTimer = true;
                                        // unitRand gives each layer a timer factor between −0.25
                                        // and −0.15, so the six layers differ slightly in speed.
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fixedTimerMultiplier = -0.25f + (float)(unitRand.NextDouble() * 0.1f);
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].followsUnit = true;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].unitIDToFollow = id;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].alsoFollowsUnitWeapon = true;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].weaponIndexToFollow = i;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeBasedOnUnitProductionBar = true;
                                    }
                                }
                            }
                        }

                        buildingQueue[0].buildEffectsSpawned = true;
                    }

                    // pushes and pulls are set while scanning for Crane2B parts. pulls then
                    // controls whether the Crane2 pull loop further down does anything.
                    int multiplier2 = 1;
                    bool pushes = false;
                    bool pulls = false;

                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        if (i < 9)
                        {
                            multiplier2 = 1;
                        }
                        else
                        {
                            multiplier2 = -1;
                        }

                        // Lights2 entries below index 48 fade in to 0.15 over the first 10% of the
                        // build and out over the last 10%. For example t = 0.05 gives 0.05 / 0.1 ×
                        // 0.15 = 0.075. Between those windows their alpha is left unchanged.
                        if (i < 48)
                        {
                            if (Weapons[i].typeOfObject == "SCruiserShipyardLights2")
                            {
                                if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.1f)
                                {
                                    Weapons[i].objectAlpla = ((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - 0) / 0.10f * 0.15f;
                                }

                                if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.9f)
                                {
                                    Weapons[i].objectAlpla = (1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime)) / 0.10f * 0.15f;
                                }
                            }
                        }
                        else
                        {
                            // Entries at index 48 or later fade in between 50% and 60% of the
                            // build and fade out over the last 10%.
                            if (Weapons[i].typeOfObject == "SCruiserShipyardLights2")
                            {
                                if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.5f
                                   && buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.6f)
                                {
                                    Weapons[i].objectAlpla = (((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - 0.5f) / 0.10f) * 0.15f;
                                }

                                if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.9f)
                                {
                                    Weapons[i].objectAlpla = ((1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime)) / 0.10f) * 0.15f;
                                }
                            }
                        }

                        // Crane1 swings out to 45° (45 / 57.2958 ≈ 0.785 rad) over the first 10%
                        // and back to 0 over the last 10%, with the sign taken from multiplier2.
                        // For example t = 0.05 gives about 0.393 rad.
                        if (Weapons[i].typeOfObject == "SCruiserShipyardCrane1")
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.1f)
                            {
                                Weapons[i].wSpin.Z = ((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) / 0.10f * 45f/57.2958f) * multiplier2;
                            }

                            if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.9f)
                            {
                                Weapons[i].wSpin.Z = ((1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime)) / 0.10f * 45f / 57.2958f) * multiplier2;
                            }

                            // Child Lights1 parts are sized in groups of three. The first three
                            // get wSize (1.05, 1.05, 0.25), the next three (1.1, 1.1, 0.5), and so
                            // on.
                            int counter = 0;
                            float increaseFactor = 1f;

                            for (int i2 = 0; i2 < Weapons[i].Weapons.Count; i2++)
                            {
                                if (Weapons[i].Weapons[i2].typeOfObject == "SCruiserShipyardLights1")
                                {
                                    // Each child light fades from 0 to 0.05 between 15% and 20% of
                                    // the build. After 90% its alpha equals 1 − t, which falls
                                    // from 0.1 to 0.
                                    if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.15f
                                       && buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.2f)
                                    {
                                        Weapons[i].Weapons[i2].objectAlpla = (((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - 0.15f) / 0.05f) * 0.05f;
                                    }

                                    if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.9f)
                                    {
                                        Weapons[i].Weapons[i2].objectAlpla = ((1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime)) / 0.05f) * 0.05f;
                                    }
                                    // While t < 0.9 the crane's own alpha rises toward 1 by
                                    // elapsedTimeF, and after that it falls. This block runs once
                                    // for each Lights1 child, so the step is applied once per such
                                    // child on each frame. The 0.05 test uses the raw build time,
                                    // not the fraction.
                                    if (buildingQueue.Count > 0)
                                    {
                                        if (buildingQueue[0].currentBuildTime > 0.05f)
                                        {


                                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.9f)
                                            {
                                                if (Weapons[i].objectAlpla + elapsedTimeF < 1)
                                                {
                                                    Weapons[i].objectAlpla += elapsedTimeF;
                                                }
                                                else
                                                {
                                                    Weapons[i].objectAlpla = 1f;
                                                }
                                            }
                                            else
                                            {
                                                if (Weapons[i].objectAlpla > 0)
                                                {
                                                    Weapons[i].objectAlpla -= elapsedTimeF;
                                                }
                                                else
                                                {
                                                    Weapons[i].objectAlpla = 0f;
                                                }
                                            }
                                        }
                                    }

                                    // increaseFactor only moves up every third child light, so
                                    // lights in the same group share a size.
                                    Weapons[i].Weapons[i2].wSize = new Vector3(1 + ((float)increaseFactor * 0.05f), 1 + ((float)increaseFactor * 0.05f), 0 + ((float)increaseFactor * 0.25f));

                                    counter++;

                                    if (counter == 3)
                                    {
                                        counter = 0;
                                        increaseFactor += 1f;
                                    }
                                }
                            }
                        }

                        // Crane2B swings out to 136.5° (about 2.382 rad) over the first 10% and
                        // swings back to 0 between 50% and 60%. For example t = 0.55 gives (1 −
                        // 0.5) × 2.382 ≈ 1.191 rad.
                        if (Weapons[i].typeOfObject == "SCruiserShipyardCrane2B")
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.1f)
                            {
                                Weapons[i].wSpin.Z = ((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) / 0.10f * (136.5f / 57.2958f)) * multiplier2;
                            }

                            if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.5f
                                && buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.6f)
                            {
                                Weapons[i].wSpin.Z = (1 - (((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - 0.5f) / 0.10f)) * (136.5f / 57.2958f) * multiplier2;
                            }

                            if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.1f
                                && buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 1f)
                            {
                                pushes = true;
                            }

                            // pulls becomes true once any Crane2B exists and t is between 6.65%
                            // and 100%.
                            if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.0665f
                                && buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 1f)
                            {
                                pulls = true;
                            }
                        }
                    }

                    // Smaller orders: the outer lights and the second set of inner lights are
                    // switched off, and innerLights glow only in the second half of the build.
                    if (buildingQueue[0].objectType == "defensePlatform1" ||
                        buildingQueue[0].objectType == "uAssaultCruiser" ||
                        buildingQueue[0].objectType == "uArtilleryCruiser")
                    {
                        for (int i = 0; i < outerLights.Count; i++)
                        {
                            if (outerLights[i].typeOfObject == "SCruiserShipyardLights2")
                            {
                                if (buildingQueue.Count > 0)
                                {
                                    outerLights[i].objectAlpla = 0;
                                }
                            }
                        }

                        for (int i = 0; i < innerLights2.Count; i++)
                        {
                            if (innerLights2[i].typeOfObject == "SCruiserShipyardLights2")
                            {
                                if (buildingQueue.Count > 0)
                                {
                                    innerLights2[i].objectAlpla = 0;
                                }
                            }
                        }

                        for (int i = 0; i < innerLights.Count; i++)
                        {
                            if (innerLights[i].typeOfObject == "SCruiserShipyardLights2")
                            {
                                if (buildingQueue.Count > 0)
                                {
                                    innerLights[i].objectAlpla = 0;

                                    if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.5f
                                   && buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.9f)
                                    {
                                        innerLights[i].objectAlpla = (((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - 0.5f) / 0.10f) * 0.15f;
                                        // The value actually applied ramps from 0 to 1 between 50%
                                        // and 90% of buildTime. For example t = 0.7 gives 0.2 /
                                        // 0.4 = 0.5.
                                        innerLights[i].objectAlpla = (((buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.5f)) / (buildingQueue[0].buildTime * (0.9f-0.5f))));
                                    }

                                    if (buildingQueue[0].currentBuildTime >= buildingQueue[0].buildTime * 0.9f)
                                    {
                                        innerLights[i].objectAlpla = ((1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime)) / 0.1f) * 0.15f;
                                        // From 90% onward the value ramps from 1 back to 0. For
                                        // example t = 0.95 gives 1 − 0.05 / 0.1 = 0.5.
                                        innerLights[i].objectAlpla = 1f-(((buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.9f)) / (buildingQueue[0].buildTime * (1f-0.9f))));
                                    }

                                    // Scaling by 0.15 caps these lights at alpha 0.15, the same
                                    // ceiling as the other light fades. The 0.5 examples above
                                    // become 0.075.
                                    innerLights[i].objectAlpla *= 0.15f;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Larger orders: each innerLights2 entry is sized by its index, with
                        // multipl = 15 − i, so earlier entries are bigger. i = 0 gives wSize (1.25
                        // × workingFactor, 1.55, 2.48). The width factor grows from 0.25 at t = 0
                        // to 0.75 just before t = 0.5, then jumps to 1.
                        for (int i = 0; i < innerLights2.Count; i++)
                        {
                            if (innerLights2[i].typeOfObject == "SCruiserShipyardLights2")
                            {
                                if (buildingQueue.Count > 0)
                                {
                                    int multipl = (15 - i);
                                    float workingFactor = 0;

                                    if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.5f)
                                    {
                                        workingFactor = 1f;
                                    }
                                    else
                                    {
                                        workingFactor = (buildingQueue[0].currentBuildTime / (buildingQueue[0].buildTime * 0.5f)) * 0.5f + 0.25f;
                                    }

                                    innerLights2[i].wSize = new Vector3((0.5f + ((float)multipl * 0.025f * 2)) * workingFactor, (0.5f + ((float)multipl * 0.035f * 2)), (0.5f + ((float)multipl * 0.066f * 2)));
                                }
                            }
                        }
                    }
                    

                    // Once pulls is set, Crane2 swings from 0 at 6.65% to 42.75° (about 0.746 rad)
                    // at 9.95%, keeps that value, and returns to 0 over the last 10%. For example
                    // t = 0.083 gives 0.0165 / 0.033 × 0.746 ≈ 0.373 rad.
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        if (pulls)
                        {
                            if (i < 9)
                            {
                                multiplier2 = 1;
                            }
                            else
                            {
                                multiplier2 = -1;
                            }

                            if (Weapons[i].typeOfObject == "SCruiserShipyardCrane2")
                            {
                                float pullAmount = 42.75f;
                                float pullLSpin = (float)Math.Abs(Weapons[i].wSpin.Z);

                                // pulls is only true after 6.65%, so inside this window the ramp
                                // starts at 0 and never goes negative.
                                if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.0995f)
                                {
                                    Weapons[i].wSpin.Z = ((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - (0.0665f)) / 0.0330f * pullAmount / 57.2958f * multiplier2;
                                }

                                if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.9f)
                                {
                                    Weapons[i].wSpin.Z = ((1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime)) / 0.1f * pullAmount / 57.2958f) * multiplier2;
                                }
                            }
                        }
                    }

                    bool moveRight = false;

                    // Every Weapons entry slides along Y. It moves from 0 at 10% to ±70 at 12.5%,
                    // stays at ±70 until 97.5%, and returns to 0 at 100%. For example t = 0.9875
                    // gives 0.0125 / 0.025 × 70 = 35. Before 10% this loop leaves wOffset.Y alone.
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        if (i < 9)
                        {
                            multiplier2 = 1;
                        }
                        else
                        {
                            multiplier2 = -1;
                        }

                        //After 0.1
                        if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.1f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.125f)
                            {
                                Weapons[i].wOffset.Y = ((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - 0.1f) / 0.025f * (70 * multiplier2);
                            }
                            else if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.975f)
                            {
                                Weapons[i].wOffset.Y = (70 * multiplier2);
                                moveRight = true;
                            }
                            else
                            {
                                Weapons[i].wOffset.Y = ((1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime))) / 0.025f * (70 * multiplier2);
                            }
                        }
                    }


                    // Only the first 18 entries slide along Z, which is the number of crane parts
                    // Initialize adds first. Their signs are the reverse of the Y slide: −125 for
                    // entries 0–8 and +125 for entries 9–17.
                    for (int i = 0; i < 18; i++)
                    {
                        if (i < 9)
                        {
                            multiplier2 = -1;
                        }
                        else
                        {
                            multiplier2 = 1;
                        }

                        if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.125f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.15f)
                            {
                                // The Z slide ramps out between 12.5% and 15% and is not updated
                                // again until 95%, so it holds at full travel in between.
                                Weapons[i].wOffset.Z = ((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) - 0.125f) / 0.025f * (125 * multiplier2);
                            }

                            if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.95f
                                && buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.975f)
                            {
                                // Ramps back from 125 at 95% to 0 at 97.5%. For example t = 0.9625
                                // gives 0.0125 / 0.025 × 125 = 62.5.
                                Weapons[i].wOffset.Z = ((1 - ((buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime) + 0.025f) )) / 0.025f * (125 * multiplier2);
                            }
                        }
                    }
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the yard, then draws the ghost of the head order in two passes whose fades come
        /// from fractions of its build time. shipGhost.objectModel is read before the queue is
        /// checked, so shipGhost must already have been created.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

            if (shipGhost.objectModel != null)
            {
                if (buildingQueue.Count > 0)
                {
                    float startPoint = 0.3f;
                    float workingAlpha = 0;

                    // workingAlpha stays at 0 until 30% and then rises linearly to 1 at 100%. For
                    // example t = 0.65 gives 0.35 / 0.7 = 0.5. It also drives the ghost's
                    // percentBuilt and a vertical build scale of workingAlpha + 0.1, capped at 1.
                    workingAlpha = (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * startPoint)) / (buildingQueue[0].buildTime *(1- startPoint));

                    if (workingAlpha < 0f)
                    {
                        workingAlpha = 0f;
                    }

                    shipGhost.drawTransparent = true;
                    shipGhost.drawTransparentAlpha = workingAlpha;
                    shipGhost.objectAlpla = workingAlpha;
                    shipGhost.percentBuilt = workingAlpha * 100f;
                    shipGhost.buildingScale.Y = workingAlpha +0.1f;
                    if (shipGhost.buildingScale.Y > 1f)
                    {
                        shipGhost.buildingScale.Y = 1f;
                    }

                    // The rotation matches the placement in Update: the command ship's orientation
                    // if there is one, or else the yard's orientation plus a quarter turn of yaw.
                    if (ownerCommandShip != null)
                    {
                        shipGhost.directionRadians = ownerCommandShip.directionRadians;
                    }
                    else
                    {
                        shipGhost.directionRadians = this.directionRadians;
                        shipGhost.directionRadians.Y += (float)Math.PI / 2;
                    }
                    // First pass, drawn with the true flag and with workingAlpha set as both the
                    // transparent alpha and objectAlpla.
                    shipGhost.DrawShipGhost(gameTime, graphicsDevice, View, Projection, true);
                    shipGhost.DrawShipGhostGlass(gameTime, graphicsDevice, View, Projection, true);
                    
                    
                    // Alpha for the second pass: 0 before 30%, rising to 1 at 50%, then falling
                    // back to 0 at 100%. For example t = 0.4 gives 0.1 / 0.2 = 0.5, and t = 0.75
                    // also gives 0.5.
                    if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * startPoint)
                    {
                        shipGhost.objectAlpla = 0;
                    }
                    else if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.5f)
                    {
                        shipGhost.objectAlpla = (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * startPoint)) / ((buildingQueue[0].buildTime * 0.5f) - (buildingQueue[0].buildTime * startPoint));
                    }
                    else
                    {
                        shipGhost.objectAlpla = 1f - (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.5f)) / (buildingQueue[0].buildTime * 0.5f);
                    }

                    // Second pass, drawn with the false flag using the objectAlpla just computed.
                    shipGhost.DrawShipGhost(gameTime, graphicsDevice, View, Projection, false);
                    shipGhost.DrawShipGhostGlass(gameTime, graphicsDevice, View, Projection, false);
                }
            }
        }
    }
}
