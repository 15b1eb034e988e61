/*
 * Sets up a refinery production building: its costs, power needs, health and models, three
 * RefineryWeapon mounts, and six building nodes on a ring around it. It then lets players queue
 * harvesters. Initialize fills fields before calling the base Initialize, then places the nodes
 * using the position and buildingRadius that call leaves. SpawnUnit acts only once percentBuilt is
 * exactly 100. It checks the owning player's stock, deducts the required amounts from each player
 * whose factionName matches owner, and appends a harvester entry to buildingQueue. Update and Draw
 * pass straight through to the base class.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class ModuleRefinery : MainBuildingModule
    {
        public bool harvesterIsDocked = false;
        public GameObject harvesterDocked;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;

            valueCredits = 20000; //initial credit cost to build
            valueMetal = 40000; //initial ore cost to build

            powerGenerated = 0; //how much power this building generates (positive value)
            powerNeeded = 4; //how much power this building needs (positive value)

            currentPowerGenerated = 0; //how much power this building generates (set by CalculatePower in level1)
            currentPowerNeeded = 4; //how much power this building needs now (set by CalculatePower in level1)

            isBuilding = true;
            isSelectable = true;

            hasRangeCircle = false;

            canBuild = true;

            objectModel = content.Load<Model>(@"M\B\E\ERefinery");
            glassModel = content.Load<Model>(@"M\B\E\ERefineryGlass");

            maxHealth = 75000;
            currentHealth = 75000;
            speed = 1f;
            size = 7f;
            // size ends at 10, and that value scales the weapon offsets below.
            size = 10f;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;

            // The rally point sits 50000 units along negative Z from the spawn position, and the
            // building's destination starts there.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "refinery";
            destination = rallyPoint;

            // All three weapons are set up the same way except for relativePosition. Each copies
            // owner from this building as it stands at this point in Initialize.
            RefineryWeapon tempWeapon = new RefineryWeapon();

            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            // With size 10, this offset is (5000, -10000, 0).
            tempWeapon.relativePosition = new Vector3(500, -1000, 0) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = this.owner;

            Weapons.Add(tempWeapon);

            tempWeapon = new RefineryWeapon();

            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            // The second mount sits at the building's origin, and the third mirrors the first at
            // (-5000, 10000, 0).
            tempWeapon.relativePosition = new Vector3(0, 0, 0) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = this.owner;

            Weapons.Add(tempWeapon);

            tempWeapon = new RefineryWeapon();

            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-500, 1000, 0) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = this.owner;

            Weapons.Add(tempWeapon);

            // Called after the fields are set and Weapons is filled, so the base sees these
            // values.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            float initRot = 0;

            int numNodes = 6;

            for (int i = 0; i < numNodes; i++)
            {
                BuildingNode node = new BuildingNode();

                // Spaces the nodes evenly. With 6 nodes the step is 60 degrees, so node 1 sits at
                // pi/3 radians.
                initRot = (float)((2 * Math.PI / numNodes) * i);

                Vector3 tempPos = new Vector3(0, 0, 0);

                float nodeRad = buildingRadius;

                Random random = new Random(game.RandomSeed());
                

                // Converts polar to the XZ plane. Node 1 at radius r lands at (0.5r, 0, about
                // 0.866r) before the building position is added, and it also gets initRot as its Y
                // rotation.
                tempPos.X = (float)((nodeRad) * Math.Cos(initRot));
                tempPos.Y = 0;
                tempPos.Z = (float)((nodeRad) * Math.Sin(initRot));

                tempPos += position;

                node.Initialize(game, content, graphicsDevice, tempPos, new Vector3(0, initRot, 0));

                node.nodeOwner = this;

                buildingNodes.Add(node);
            }
        }

        /// <summary>
        /// Does nothing unless percentBuilt equals 100.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100)
            {
                bool canSpawn = false;

                // Every requirement is zero for every uType. The affordability check therefore
                // only asks whether some player has factionName equal to owner and metal, credits
                // and influence points of at least zero.
                requiredMetal = 0;
                requiredCredits = 0;
                requiredIP = 0;

                if (uType == 0) //harvester
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;
                }

                // canSpawn turns true if any player passes, and a later player cannot clear it.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].factionName == owner && game.level1.players[i].metal >= requiredMetal && game.level1.players[i].factionName == owner && game.level1.players[i].credits >= requiredCredits && game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                    {
                        canSpawn = true;
                    }
                }


                if (canSpawn)
                {
                    int pIndex;

                    // Deducts from every matching player, not just the first.
                    for (pIndex = 0; pIndex < game.level1.players.Count; pIndex++)
                    {
                        if (game.level1.players[pIndex].factionName == owner)
                        {
                            game.level1.players[pIndex].metal -= requiredMetal;
                            game.level1.players[pIndex].credits -= requiredCredits;
                            game.level1.players[pIndex].influencePoints -= requiredIP;
                        }
                    }

                    // The queued entry is a Harvester whatever uType was passed, with build time
                    // 5, 5000 credits and 10000 ore. The remaining-cost fields start equal to the
                    // initial costs.
                    UnitQueueObject newUnitQueueObject = new UnitQueueObject();
                    newUnitQueueObject.gameObject = new Harvester();
                    newUnitQueueObject.objectType = "harvester";
                    newUnitQueueObject.buildTime = 5;
                    newUnitQueueObject.initialCostCredits = 5000;
                    newUnitQueueObject.remainingCostCredits = 5000;
                    newUnitQueueObject.remainingCostCreditsInt = 5000;
                    newUnitQueueObject.initialCostOre = 10000;
                    newUnitQueueObject.remainingCostOre = 10000;
                    newUnitQueueObject.remainingCostOreInt = 10000;

                    buildingQueue.Add(newUnitQueueObject);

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
