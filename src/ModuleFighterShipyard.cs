/*
 * A production building that charges the owning player, queues fighter groups and shows build
 * progress with light models and translucent ship ghosts. Initialize sets stats, calls the base
 * class, then adds 24 FighterShipyardLights to Weapons and six BuildingNodes spaced evenly round
 * the building. SpawnUnit checks and deducts the owner's resources, appends a UnitQueueObject for
 * the chosen type and rebuilds shipGhost to match the head of the queue. Update places and fades
 * the lights using slot counts from the front queue item, and Draw uses the same slot layout to
 * draw shipGhost once per slot, scaled by build progress.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class ModuleFighterShipyard : MainBuildingModule
    {
        #region ModuleSpace Methods


        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            valueCredits = 10000;
            valueMetal = 20000;
            powerGenerated = 0;
            powerNeeded = 3;

            currentPowerGenerated = 0;
            currentPowerNeeded = 3;

            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\E\\EFighterShipyard");
            glassModel = content.Load<Model>("M\\B\\E\\EFighterShipyardGlass");

            maxHealth = 60000.0f;
            currentHealth = 60000.0f;

            speed = 1f;

            size = 10.0f;
            modelRadius = 8000f;

            selectionSize = 0.250f;
            healthBarSize = 1.50f;

            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "fighterShipyard";

            destination = rallyPoint;

            // Lights and nodes are created after base.Initialize; the node loop reads position,
            // buildingRadius and game rather than the method's parameters.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Add lights on shipyard for production 
            FighterShipyardLights objectFSL = new FighterShipyardLights();

            // Twelve passes of two give 24 lights; both lights in a pass share the same spin, and
            // all start with alpha 0 so they stay hidden until Update shows them during
            // production.
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    objectFSL = new FighterShipyardLights();
                    objectFSL.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                    objectFSL.position = initPosition;
                    // Spin is i × 60°, so across twelve passes it makes two full turns; for
                    // example i = 6 gives 2π, the same direction as i = 0.
                    objectFSL.wSpin.Y = MathHelper.TwoPi / 6f * i;
                    objectFSL.objectAlpla = 0f;
                    objectFSL.ambientOnly = true;
                    // Zero times size is still zero; Update overwrites relativePosition every
                    // frame while the queue has an item.
                    objectFSL.relativePosition = new Vector3(0f, 0f, 0f) * size;
                    objectFSL.weaponDirection = new Vector3(1f, 0f, 0f);
                    // Owner is copied from the building at this moment, so the lights carry
                    // whatever owner value the building holds when Initialize runs.
                    objectFSL.owner = owner;
                    objectFSL.ownerObject = this;
                    this.Weapons.Add(objectFSL);
                }
            }

            // Set up building nodes
            float angle = 0;

            // j fixes the node count at six, so nodes sit 60° apart on a circle of buildingRadius
            // in the XZ plane around the building.
            for (int j = 6, i = 0; i < j; i++)
            {
                BuildingNode objectNode = new BuildingNode();

                // circle round is 6.28 radians, divide by number of nodes around to get spacing
                angle = MathHelper.TwoPi / j * i;

                Vector3 nodePosition = new Vector3(0.0f, 0.0f, 0.0f);

                float distance = buildingRadius;
                Random random = new Random(game.RandomSeed());

                nodePosition.X = (float)(distance * Math.Cos(angle));
                nodePosition.Y = 0.0f;
                nodePosition.Z = (float)(distance * Math.Sin(angle));

                nodePosition = nodePosition + position;
                // Each node is rotated about Y by its own angle on the circle.
                objectNode.Initialize(game, content, graphicsDevice, nodePosition, new Vector3(0.0f, angle, 0.0f));
                objectNode.nodeOwner = this;

                buildingNodes.Add(objectNode);
            }
        }

        public override void SpawnUnit(int uType)
        {
            // Units can only be ordered once the building is exactly 100 percent built.
            if (percentBuilt == 100.0f)
            {
                bool hasMetalCreditsandIP = false;
                float costThisUnitinMetal;
                float costThisUnitinCredits;

                // Per-unit metal and credit costs here are all zero, so the resource check below
                // depends only on influencePoints against requiredIP.
                costThisUnitinMetal = 0;
                costThisUnitinCredits = 0;

                if (uType == 0)
                {
                    costThisUnitinMetal = 0;
                }
                if (uType == 1)
                {
                    costThisUnitinMetal = 0;
                    costThisUnitinCredits = 0;
                }
                if (uType == 2)
                {
                    costThisUnitinMetal = 0;
                    costThisUnitinCredits = 0;
                }

                // The flag becomes true if any player whose factionName equals owner has enough
                // metal, credits and influence points at the same time.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            if (game.level1.players[i].metal >= costThisUnitinMetal)
                            {
                                if (game.level1.players[i].factionName == owner)
                                {
                                    if (game.level1.players[i].credits >= costThisUnitinCredits)
                                    {
                                        if (game.level1.players[i].factionName == owner)
                                        {
                                            if (game.level1.players[i].influencePoints >= requiredIP)
                                            {
                                                hasMetalCreditsandIP = true;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                if (hasMetalCreditsandIP)
                {
                    // Resources are deducted from every player whose factionName equals owner.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= costThisUnitinMetal;
                            game.level1.players[i].credits -= costThisUnitinCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }


                    // Unit types 1, 2 and 3 queue fighter, heavy fighter and advanced fighter
                    // groups with build times of 5, 10 and 15.
                    if (uType == 1)
                    {
                        UnitQueueObject unit = new UnitQueueObject();

                        unit.gameObject = new FighterGroup();
                        unit.objectType = "fighterGroup";
                        unit.buildTime = 5;

                        // The queued unit's costs come from the unit-type table, not from the
                        // per-unit costs above; each is stored as initial, remaining and a
                        // truncated int copy.
                        UnitTypeInfo uTypeInfo = game.LookupUnitTypeInfo(unit.objectType);

                        unit.initialCostCredits = uTypeInfo.baseCostCredits;
                        unit.remainingCostCredits = uTypeInfo.baseCostCredits;
                        unit.remainingCostCreditsInt = (int)uTypeInfo.baseCostCredits;

                        unit.initialCostOre = uTypeInfo.baseCostOre;
                        unit.remainingCostOre = uTypeInfo.baseCostOre;
                        unit.remainingCostOreInt = (int)uTypeInfo.baseCostOre;

                        buildingQueue.Add(unit);
                    }
                    if (uType == 2)
                    {
                        UnitQueueObject unit = new UnitQueueObject();
                        unit.objectType = "heavyFighterGroup";
                        unit.gameObject = new HeavyFighterGroup();
                        unit.buildTime = 10;

                        UnitTypeInfo uTypeInfo = game.LookupUnitTypeInfo(unit.objectType);

                        unit.initialCostCredits = uTypeInfo.baseCostCredits;
                        unit.remainingCostCredits = uTypeInfo.baseCostCredits;
                        unit.remainingCostCreditsInt = (int)uTypeInfo.baseCostCredits;

                        unit.initialCostOre = uTypeInfo.baseCostOre;
                        unit.remainingCostOre = uTypeInfo.baseCostOre;
                        unit.remainingCostOreInt = (int)uTypeInfo.baseCostOre;

                        buildingQueue.Add(unit);
                    }
                    if (uType == 3)
                    {
                        UnitQueueObject unit = new UnitQueueObject();

                        unit.objectType = "advancedFighterGroup1";
                        unit.gameObject = new AdvancedFighterGroup1();
                        unit.buildTime = 15;

                        UnitTypeInfo uTypeInfo = game.LookupUnitTypeInfo(unit.objectType);

                        unit.initialCostCredits = uTypeInfo.baseCostCredits;
                        unit.remainingCostCredits = uTypeInfo.baseCostCredits;
                        unit.remainingCostCreditsInt = (int)uTypeInfo.baseCostCredits;

                        unit.initialCostOre = uTypeInfo.baseCostOre;
                        unit.remainingCostOre = uTypeInfo.baseCostOre;
                        unit.remainingCostOreInt = (int)uTypeInfo.baseCostOre;

                        buildingQueue.Add(unit);
                    }

                    // The ghost follows buildingQueue[0], not the unit just added; a fighter group
                    // ordered behind a heavy fighter group still shows a heavy fighter ghost.
                    if (buildingQueue.Count > 0)
                    {
                        if (buildingQueue[0].objectType == "fighterGroup")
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
                        else
                        {
                            // Clearing objectModel on the existing shipGhost makes Draw skip the
                            // ghost; this branch expects shipGhost to hold an object already.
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

        public override void Update(AdjustedGameTime gameTime)
        {
            // Base Update runs first; the light layout below is worked out afterwards.
            base.Update(gameTime);

            // Update weapon rotation / positions
            int pNumShipyardLights = 24;
            // tubenumber is the slot index of the current light; it counts only lights typed
            // "fighterShipyardLights" and wraps to 0 once it reaches the slot count.
            int tubenumber = 0;
                
            float scale = 1;
            float dt = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;


            for (int i = 0; i < this.Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "fighterShipyardLights")
                {
                    if (buildingQueue.Count > 0)
                    {
                        UnitTypeInfo uTypeInfo = game.LookupUnitTypeInfo(buildingQueue[0].objectType);

                        // Slot count comes from the front queue item's numSelectionObjects; with
                        // the queue empty it stays at the default 24.
                        pNumShipyardLights = uTypeInfo.numSelectionObjects;
                        Vector3 lightPosition = new Vector3(0, 0, 0);
                        float radianAngle = 0;
                        float radius = 17320f;

                        // First half of the slots sit on an inner ring (radius 8660) at −120°·n −
                        // 30°, the second half on an outer ring (radius 17320) at −120°·n + 30°;
                        // e.g. slots 0, 1, 2 land at −30°, −150°, −270°.
                        if (tubenumber < pNumShipyardLights / 2)
                        {
                            radianAngle = -MathHelper.TwoPi / 3f * tubenumber - MathHelper.TwoPi /12;
                            radius = 8660f;
                        }
                        else
                        {
                            radius = 17320f;
                            radianAngle = -MathHelper.TwoPi / 3f * tubenumber + MathHelper.TwoPi /12;
                        }

                       lightPosition.X = (float)(radius * Math.Cos(radianAngle));
                       lightPosition.Y = 13800;
                       lightPosition.Z = (float)(radius * Math.Sin(radianAngle));

                        // Slots in [N/4, N/2) and [3N/4, N) move below the building; with N = 12,
                        // slots 0–2 are inner top, 3–5 inner bottom, 6–8 outer top and 9–11 outer
                        // bottom.
                        if ((tubenumber >= pNumShipyardLights / 4f && tubenumber < pNumShipyardLights / 2f) ||
                            (tubenumber >= pNumShipyardLights * 0.75f && tubenumber < pNumShipyardLights))
                        {
                            lightPosition.Y = -13800;
                        }

                        Weapons[i].relativePosition = lightPosition;
                        Weapons[i].directionRadians = this.directionRadians;

                        // Lights fade in at one alpha unit per second, capped at 1, while build
                        // time is between 0.05 s and 90 percent of buildTime, then fade out;
                        // before 0.05 s alpha is left as it was.
                        if (buildingQueue[0].currentBuildTime > 0.05f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.9f)
                            {
                                if (Weapons[i].objectAlpla + dt < 1.0f)
                                {
                                    Weapons[i].objectAlpla += dt;
                                }
                                else
                                {
                                    Weapons[i].objectAlpla = 1.0f;
                                }
                            }
                            else
                            {
                                if (Weapons[i].objectAlpla > 0.0f)
                                {
                                    Weapons[i].objectAlpla -= dt;
                                }
                                else
                                {
                                    Weapons[i].objectAlpla = 0.0f;
                                }
                            }

                        }

                        // Only reached when the slot count is zero or less, since tubenumber
                        // otherwise wraps before reaching it; such lights are hidden.
                        if (tubenumber >= pNumShipyardLights)
                        {
                            Weapons[i].objectAlpla = 0f;
                        }
                    }
                    else
                    {
                        Weapons[i].objectAlpla = 0.0f;
                    }

                    // Each full round of slots shrinks the lights: with N = 6 the 24 lights form
                    // four rounds sized 1.4, 1.3, 1.2 and 1.1.
                    Weapons[i].wSize = new Vector3(1.5f - scale * 0.1f, 1.5f - scale * 0.1f, 1.5f - scale * 0.1f);
                    tubenumber++;
                    if (tubenumber == pNumShipyardLights)
                    {
                        tubenumber = 0;
                        scale++;
                    }
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

            // Draw reads shipGhost.objectModel without a null check on shipGhost, so a ghost
            // object must exist before the first Draw.
            if (shipGhost.objectModel != null)
            {
                if (buildingQueue.Count > 0)
                {

                    float buildTimeThisFrame = 0;

                    // Progress fraction from 0 to 1; e.g. 2.5 s of a 5 s build gives 0.5, which
                    // becomes alpha 0.5, percentBuilt 50 and a height scale of 0.6.
                    buildTimeThisFrame = buildingQueue[0].currentBuildTime/buildingQueue[0].buildTime;

                    int pNumShipyardLights = 24;
                    UnitTypeInfo uTypeInfo = game.LookupUnitTypeInfo(buildingQueue[0].objectType);
                    pNumShipyardLights = uTypeInfo.numSelectionObjects;

                    // One shipGhost instance is repositioned and drawn once per slot; the layout
                    // matches Update's light slots but also subtracts the building's Y rotation
                    // from each angle.
                    for (int i = 0; i < pNumShipyardLights; i++)
                    {
                        Vector3 shipPosition = new Vector3(0, 0, 0);

                        float radianAngle = 0;

                        float radius = 17320f;

                        if (i < pNumShipyardLights / 2)
                        {
                            radianAngle = -this.directionRadians.Y - MathHelper.TwoPi / 3f * i - MathHelper.TwoPi / 12;
                            radius = 8660f;
                        }
                        else
                        {
                            radius = 17320f;
                            radianAngle = -this.directionRadians.Y - MathHelper.TwoPi / 3f * i + MathHelper.TwoPi / 12;
                        }

                        shipPosition.X = (float)(radius * Math.Cos(radianAngle));
                        shipPosition.Y = 13800;
                        shipPosition.Z = (float)(radius * Math.Sin(radianAngle));

                        if ((i >= pNumShipyardLights / 4f && i < pNumShipyardLights / 2f) ||
                            (i >= pNumShipyardLights * 0.75f && i < pNumShipyardLights))
                        {
                            shipPosition.Y = -13800;
                        }

                        // The slot offset is relative, so the building's position is added to get
                        // a world position.
                        shipPosition = shipPosition + this.position;

                        shipGhost.drawTransparent = true;
                        shipGhost.drawTransparentAlpha = buildTimeThisFrame;
                        shipGhost.objectAlpla = buildTimeThisFrame;
                        shipGhost.percentBuilt = buildTimeThisFrame * 100;

                        // Height scale stays 0.1 ahead of progress and is capped at 1, so it
                        // reaches full height at 90 percent progress.
                        shipGhost.buildingScale.Y = buildTimeThisFrame + 0.1f;
                        if (shipGhost.buildingScale.Y > 1f)
                        {
                            shipGhost.buildingScale.Y = 1f;
                        }

                        shipGhost.alwaysDraws = true;
                        shipGhost.position = shipPosition;
                        shipGhost.directionRadians = this.directionRadians;
                        shipGhost.Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
            }
        }
        #endregion

    }
}
