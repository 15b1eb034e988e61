/*
 * Defines a production building that produces harvesters. Initialize sets its values and a rally
 * point away from it before the shared module setup. Once the building is complete and an owning
 * player is found, SpawnUnit adds one harvester entry to buildingQueue. Update and Draw pass
 * straight to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class SModuleRefinery : ShipBuildingModule
    {
        /// <summary>
        /// This is public docking state: a flag and the docked object. Neither is read or written
        /// by the methods in this file.
        /// </summary>
        public bool harvesterIsDocked = false;
        public GameObject harvesterDocked;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            valueCredits = 20000;
            valueMetal = 40000;

            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true;
            isSelectable = true;
            canBuild = true;


            objectModel = content.Load<Model>("M\\B\\U\\URefinery");
            glassModel = content.Load<Model>("M\\B\\U\\URefineryGlass");

            maxHealth = 75000;
            currentHealth = 75000;
            speed = 1;

            size = 10;
            modelRadius = 8000;

            selectionSize = 0.25f;
            healthBarSize = 1f;

            // The rally point and the initial destination are 50000 units along negative Z from
            // the spawn position.
            rallyPoint = initPosition + new Vector3(0f, 0f, -50000);
            typeOfObject = "SRefinery";
            destination = rallyPoint;
            maxRange = 0f;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100)
            {
                bool hasResources = false;
                requiredMetal = 0f;
                requiredCredits = 0f;
                requiredIP = 0f;
                // Costs are zero for type 0 and stay zero for any other type. The check below
                // therefore only needs an owning player whose metal, credits and influence points
                // are not negative.
                if (uType == 0)
                {
                    requiredMetal = 0f;
                    requiredCredits = 0f;
                    requiredIP = 0f;
                    
                }
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].factionName == owner && game.level1.players[i].metal >= requiredMetal
                        && game.level1.players[i].factionName == owner && game.level1.players[i].credits >= requiredCredits && game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                    {
                        hasResources = true;
                    }
                }
                if (hasResources == true)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        // The deduction runs on each matching player entry, and with zero costs it
                        // leaves the balances unchanged.
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }
                    // A harvester is queued for every uType that passes the check, not only 0. The
                    // entry's own cost is 5000 credits and 10000 ore with a build time of 5, kept
                    // in float and int fields that start equal.
                    UnitQueueObject q = new UnitQueueObject();
                    q.gameObject = new UnionHarvester();
                    q.objectType = "UHarvester";
                    q.buildTime = 5;
                    q.initialCostCredits = 5000f;
                    q.remainingCostCredits = 5000f;
                    q.remainingCostCreditsInt = 5000;

                    q.initialCostOre = 10000f;
                    q.remainingCostOre = 10000f;
                    q.remainingCostOreInt = 10000;
                    buildingQueue.Add(q);
                   
                }
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
