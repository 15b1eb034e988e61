/*
 * Builds a union fighter shipyard module and turns build requests into queue entries. Initialize
 * fixes its model, costs and a rally point 50000 units along -Z, then takes its health from the
 * unit type table. SpawnUnit acts only once the module is fully built. It checks and charges the
 * owning faction's players, then appends a UnitQueueObject for squadron type 1, 2 or 3 with costs
 * from the type table. Last, it rebuilds the ghost ship from whatever entry is then at the front
 * of buildingQueue. Update and Draw only pass through to ShipBuildingModule.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Fighter shipyard module of the union command ship: charges its owner and queues fighter,
    /// heavy fighter and advanced fighter squadrons, and shows a ghost of the ship at the front of
    /// the queue.
    /// </summary>
    public class SModuleFighterShipyard : ShipBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;

            valueCredits = 20000;
            valueMetal = 40000;

            powerGenerated = 0.0f;
            powerNeeded = 0.0f;
            currentPowerGenerated = 0.0f;
            currentPowerNeeded = 0.0f;

            isBuilding = true;
            isSelectable = true;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\U\\UFighterShipyard");
            glassModel = content.Load<Model>("M\\B\\U\\UFighterShipyardGlass");
            objectGlassTextureString = "u1";

            // Health first takes 1500 * 150 = 225000, but both fields are overwritten below with
            // the type table's maxHealth for "SFighterShipyard".
            maxHealth = 1500 * 150;
            currentHealth = 1500 * 150;
            speed = 1f;

            size = 10;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;
            // The rally point, and the destination set from it, lie 50000 units along -Z from
            // where the module is placed; for an initPosition of (0, 0, 0) that is (0, 0, -50000).
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "SFighterShipyard";

            UnitTypeInfo typeModel = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = typeModel.maxHealth;
            currentHealth = typeModel.maxHealth;
            destination = rallyPoint;
            maxRange = 0;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void SpawnUnit(int uType)
        {
            // Only a fully built module can queue units. At any percentBuilt other than 100 the
            // request is dropped with no charge and no change to the ghost.
            if (percentBuilt == 100)
            {
                bool enoughResources = false;

                //uType 1 - builds Interceptor/UFighter
                //uType 2 - builds AssaultFighter/UHeavyFighter

                requiredMetal = 0;
                // With requiredMetal above, the requirements are reset on each call, and every
                // branch below keeps them at zero. The check therefore passes whenever the owner
                // has a player entry with non-negative metal, credits and influence points.
                requiredCredits = 0;
                requiredIP = 0;

                // uType 0 sets no cost and queues nothing, yet it still goes through the charge
                // and the ghost rebuild.
                if (uType == 0)
                {
                    requiredMetal = 0;
                }

                if (uType == 1)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 00;
                }

                if (uType == 2)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;
                }
                // enoughResources becomes true if any player entry whose factionName equals owner
                // has at least the required metal, credits and influence points. If no player
                // matches owner, nothing is charged or queued.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].factionName == owner && game.level1.players[i].metal >= requiredMetal && game.level1.players[i].factionName == owner && game.level1.players[i].credits >= requiredCredits && game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                    {
                        enoughResources = true;
                    }
                }

                if (enoughResources == true)
                {
                    // Charges every player entry with the owner's factionName, not only the one
                    // that passed the check.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    // Type 1 queues a UFighterGroup with build time 5. Types 2 and 3 below use 10
                    // and 15, and any other value queues nothing.
                    if (uType == 1)
                    {
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new UFighterGroup();
                        uqo.objectType = "UFighterGroup";
                        uqo.buildTime = 5;

                        // Costs come from the type table entry for the group's type name, and
                        // initial and remaining costs start equal. The Int fields hold the cast
                        // value, so a fractional cost such as 1250.7 would be kept as 1250.
                        UnitTypeInfo typeModel = game.LookupUnitTypeInfo(uqo.objectType);
                        uqo.initialCostCredits = typeModel.baseCostCredits;
                        uqo.remainingCostCredits = typeModel.baseCostCredits;
                        uqo.remainingCostCreditsInt = (int)typeModel.baseCostCredits;

                        uqo.initialCostOre = typeModel.baseCostOre;
                        uqo.remainingCostOre = typeModel.baseCostOre;
                        uqo.remainingCostOreInt = (int)typeModel.baseCostOre;

                        // Appended at the back, so any earlier entry stays at the front of the
                        // queue.
                        buildingQueue.Add(uqo);
                    }

                    if (uType == 2)
                    {
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.objectType = "UHeavyFighterGroup";

                        uqo.gameObject = new UHeavyFighterGroup();
                        uqo.buildTime = 10;

                        UnitTypeInfo typeModel = game.LookupUnitTypeInfo(uqo.objectType);
                        uqo.initialCostCredits = typeModel.baseCostCredits;
                        uqo.remainingCostCredits = typeModel.baseCostCredits;
                        uqo.remainingCostCreditsInt = (int)typeModel.baseCostCredits;

                        uqo.initialCostOre = typeModel.baseCostOre;
                        uqo.remainingCostOre = typeModel.baseCostOre;
                        uqo.remainingCostOreInt = (int)typeModel.baseCostOre;

                        buildingQueue.Add(uqo);
                    }

                    if (uType == 3)
                    {
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.objectType = "UAdvancedFighterGroup1";

                        uqo.gameObject = new UAdvancedFighterGroup1();
                        uqo.buildTime = 15;

                        UnitTypeInfo typeModel = game.LookupUnitTypeInfo(uqo.objectType);
                        uqo.initialCostCredits = typeModel.baseCostCredits;
                        uqo.remainingCostCredits = typeModel.baseCostCredits;
                        uqo.remainingCostCreditsInt = (int)typeModel.baseCostCredits;

                        uqo.initialCostOre = typeModel.baseCostOre;
                        uqo.remainingCostOre = typeModel.baseCostOre;
                        uqo.remainingCostOreInt = (int)typeModel.baseCostOre;

                        buildingQueue.Add(uqo);
                    }

                    //creates the ghost
                    if (buildingQueue.Count > 0)
                    {
                        // The ghost follows buildingQueue[0], not the entry just added: queuing a
                        // heavy group behind a fighter group still builds a UFighter ghost. The
                        // ghost is a single ship of the group's type, placed at the module's
                        // position and rotation with objectID 0.
                        if (buildingQueue[0].objectType == "UFighterGroup")
                        {
                            shipGhost = new UFighter();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else if (buildingQueue[0].objectType == "UHeavyFighterGroup")
                        {
                            shipGhost = new UHeavyFighter();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else if (buildingQueue[0].objectType == "UAdvancedFighterGroup1")
                        {
                            shipGhost = new UAdvancedFighter1();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else
                        {
                            // A front entry of any other type, like an empty queue below, keeps
                            // the existing ghost object but clears its model.
                            shipGhost.objectModel = null;
                        }
                        //creates the ghost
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
            //essential
            base.Update(gameTime);

        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

        }
    }
}
