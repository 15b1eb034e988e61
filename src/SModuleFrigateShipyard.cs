/*
 * Drives a frigate shipyard module: Initialize sets its stats and models and attaches a crane
 * sub-weapon, SpawnUnit charges the owner's faction and appends frigate orders to buildingQueue,
 * and Update and Draw animate whatever order sits at the head of that queue. The head order's
 * currentBuildTime as a fraction of its buildTime drives every animation: the crane's slide and
 * fade and the ghost's placement in Update, and six translucent, growing copies of shipGhost in
 * Draw. SpawnUnit recreates shipGhost from the head order, and Update reads ownerCommandShip
 * whenever the module is built and has an order queued.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class SModuleFrigateShipyard : ShipBuildingModule
    {
        public bool harvesterIsDocked;
        public GameObject harvesterDocked; 

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {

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

            objectModel = content.Load<Model>("M\\B\\U\\UFrigateShipyard");
           
            glassModel = content.Load<Model>("M\\B\\U\\UFrigateShipyardGlass");

            maxHealth = 75000;
            currentHealth = 75000;
            speed = 1.0f;
            size = 10.0f;

            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;

            // The default rally point sits 50000 units along -Z from the spawn position in world
            // axes, because initRotation does not rotate this offset; destination starts there
            // too.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "SFrigateShipyard";

            destination = rallyPoint;

            // The crane takes this module's owner as it stands at this point and this module as
            // ownerObject, both set before the crane's own Initialize runs with the same position,
            // rotation and objectID.
            SFrigateShipyardCrane1 frigateShipyardCrane1 = new SFrigateShipyardCrane1();

            frigateShipyardCrane1.owner = owner;
            frigateShipyardCrane1.ownerObject = this;

            frigateShipyardCrane1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Position and offsets are assigned after the crane's Initialize so these are the
            // values it keeps; Update later moves wOffset.X and resets wOffset.Y and Z.
            frigateShipyardCrane1.position = initPosition;

            frigateShipyardCrane1.relativePosition = new Vector3(0, 0, 0);
            frigateShipyardCrane1.weaponDirection = new Vector3(1, 0, 0);
            frigateShipyardCrane1.wOffset = new Vector3(0, 0, 0) * size;

            Weapons.Add(frigateShipyardCrane1);

            maxRange = 0;
        
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // maxRange is assigned both before and after base.Initialize, so the module leaves
            // this method with a range of 0 whatever base initialization assigns.
            maxRange = 0;

        }

       

        /// <summary>
        /// Queues a frigate of type uType only when percentBuilt is exactly 100. It checks whether
        /// a player entry whose factionName equals owner holds at least the required metal, credits
        /// and influence, deducts those amounts, appends a UnitQueueObject for uType 1, 3 or 4, and
        /// then recreates shipGhost from the queue's head entry. A failed resource check changes
        /// nothing, and any other uType queues nothing.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100)
            {

                
                
                // Requirements are reset on every call so a previous order's figures never carry
                // over; the per-type blocks below overwrite them.
                bool isBuildable = false;
                requiredMetal = 0;
                requiredCredits = 0;
                requiredIP = 0;

                if (uType == 0)
                {
                    requiredMetal = 0;      
                }

                if (uType == 1)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;
                }

                if (uType == 2)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;
                }


                // isBuildable becomes true if any matching player entry meets all three thresholds
                // at once; with no matching entry it stays false and the method ends without
                // effect.
                for (int i = 0; i < game.level1.players.Count; i++)
                {

                    if (game.level1.players[i].factionName == owner)
                    {
                        if (game.level1.players[i].metal >= requiredMetal)
                        {
                            if (game.level1.players[i].factionName == owner)
                            {
                                if (game.level1.players[i].credits >= requiredCredits)
                                {
                                    if (game.level1.players[i].factionName == owner)
                                    {
                                        if (game.level1.players[i].influencePoints >= requiredIP)
                                        {
                                            isBuildable = true;
                                        }

                                    }
                                }
                            }
                        }
                    }

                }

                if (isBuildable)
                {

                    // Deduction runs for every entry whose factionName matches, not only the one
                    // that passed the check.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {

                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal = game.level1.players[i].metal - requiredMetal;
                            game.level1.players[i].credits = game.level1.players[i].credits - requiredCredits;
                            game.level1.players[i].influencePoints = game.level1.players[i].influencePoints - requiredIP;
                        }



                    }



                    if (uType == 1)
                    {


                        // Costs come from LookupUnitTypeInfo for the objectType string; remaining
                        // costs start equal to the initial cost, and the Int copies truncate
                        // toward zero, so 1250.7 becomes 1250.
                        UnitQueueObject unitQueueObject = new UnitQueueObject();

                        unitQueueObject.gameObject = new Frigate1GroupU();
                        unitQueueObject.objectType = "frigate1GroupU";


                        unitQueueObject.buildTime = 15;

                        UnitTypeInfo g = game.LookupUnitTypeInfo(unitQueueObject.objectType);
                  
                        unitQueueObject.initialCostCredits = g.baseCostCredits;
                unitQueueObject.remainingCostCredits = g.baseCostCredits;
                unitQueueObject.remainingCostCreditsInt = (int)g.baseCostCredits;

                        unitQueueObject.initialCostOre = g.baseCostOre;
                unitQueueObject.remainingCostOre = g.baseCostOre;
                unitQueueObject.remainingCostOreInt = (int)g.baseCostOre;


                        buildingQueue.Add(unitQueueObject);

                    }

 if (uType == 3)
                    {


                        UnitQueueObject unitQueueObject = new UnitQueueObject();

                       
                            unitQueueObject.gameObject = new Frigate3GroupU();
                            unitQueueObject.objectType = "frigate3GroupU";
                       

                        // A buildTime of 20 against 15 for types 1 and 4 stretches every
                        // percentage phase in Update; the first 10% lasts 2.0 instead of 1.5.
                        unitQueueObject.buildTime = 20;

                        UnitTypeInfo g = game.LookupUnitTypeInfo(unitQueueObject.objectType);
                  
                        unitQueueObject.initialCostCredits = g.baseCostCredits;
                unitQueueObject.remainingCostCredits = g.baseCostCredits;
                unitQueueObject.remainingCostCreditsInt = (int)g.baseCostCredits;

                        unitQueueObject.initialCostOre = g.baseCostOre;
                unitQueueObject.remainingCostOre = g.baseCostOre;
                unitQueueObject.remainingCostOreInt = (int)g.baseCostOre;

    
                buildingQueue.Add(unitQueueObject);

                    }


                     if (uType == 4)
                    {


                        UnitQueueObject unitQueueObject = new UnitQueueObject();

            
                            unitQueueObject.gameObject = new Frigate4GroupU();
                            unitQueueObject.objectType = "frigate4GroupU";
                       

                        unitQueueObject.buildTime = 15;

                        UnitTypeInfo g = game.LookupUnitTypeInfo(unitQueueObject.objectType);
                  
                        unitQueueObject.initialCostCredits = g.baseCostCredits;
                unitQueueObject.remainingCostCredits = g.baseCostCredits;
                unitQueueObject.remainingCostCreditsInt = (int)g.baseCostCredits;

                        unitQueueObject.initialCostOre = g.baseCostOre;
                unitQueueObject.remainingCostOre = g.baseCostOre;
                unitQueueObject.remainingCostOreInt = (int)g.baseCostOre;


                        buildingQueue.Add(unitQueueObject);
                        
                    }

                     // The ghost reflects buildingQueue[0], not the order just added, so while
                     // orders wait it is recreated as the head's type on each call, with objectID
                     // 0, at this module's position and rotation.
                     if (buildingQueue.Count > 0)
                     {
                         if (buildingQueue[0].objectType == "frigate1GroupU")
                         {
                             shipGhost = new Frigate1U();
                             shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                             shipGhost.owner = owner;
                         }

                         else if (buildingQueue[0].objectType == "frigate3GroupU")
                         {
                             shipGhost = new Frigate3U();
                             shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                             shipGhost.owner = owner;
                         }

                        else if (buildingQueue[0].objectType == "frigate4GroupU")
                         {
                             shipGhost = new Frigate4U();
                             shipGhost.Initialize(game, game.Content, game.GraphicsDevice, this.position, this.directionRadians, 0);
                             shipGhost.owner = owner;
                         }

                        else
                        {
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
        /// Animates the crane and places shipGhost for the head order, then calls base.Update;
        /// every phase below is a fraction of the head order's buildTime.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime) {

            float deltaTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

            
            // While unbuilt or idle, each crane's sub-weapons become fully transparent and every
            // weapon's Y and Z offsets return to zero; X keeps whatever the animation last set.
            if (((percentBuilt < 100) || (buildingQueue.Count == 0))) {
                for (int i = 0; i < Weapons.Count; i++) {

                    if (Weapons[i].typeOfObject == "SFrigateShipyardCrane1") {
                        
                        for (int w = 0; w < Weapons[i].Weapons.Count; w++) {
                            Weapons[i].Weapons[w].objectAlpla = 0;
                        }
                        


                    }
                    Weapons[i].wOffset.Z = 0;
                    Weapons[i].wOffset.Y = 0;

                }
            }

                if ((percentBuilt >= 100) && (buildingQueue.Count > 0))
                {

                    // ctrlDir chooses the side of the command ship for the ghost: +1 when this
                    // module's yaw exceeds the command ship's, otherwise -1, including when they
                    // are equal.
                    int ctrlDir = 1;

                    float ghostDirX = this.directionRadians.Y - ownerCommandShip.directionRadians.Y;

                    

                    if (ghostDirX > 0)
                    {
                        ctrlDir = 1;
                    }
                    else
                    {
                        ctrlDir = -1;
                    }

                    // extraZShift ramps linearly from 0 to 12500 between 50% and 60% of build time
                    // and holds 12500 after that. Example with buildTime 15 at currentBuildTime
                    // 8.25: (8.25 - 7.5) / 1.5 * 12500 = 6250.
                    float extraZShift = 0;

                    if ((buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.5f))
                    {
                        if ((buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.6f))
                        {
                            extraZShift = (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.5f)) / (buildingQueue[0].buildTime * 0.1f) * 12500;
                        }
                        else
                        {
                            extraZShift = 12500;
                        }
                    }
                    


                    // The offset of 41000 plus extraZShift along local Z is flipped by ctrlDir,
                    // rotated by the command ship's yaw, pitch and roll and added to its position,
                    // so the ghost is placed relative to the command ship; Draw assigns
                    // shipGhost.position again for each copy it renders.
                    Vector3 shipPickOffset = new Vector3(0, 0, 41000 + extraZShift);
                    shipPickOffset *= ctrlDir;

                    Matrix shipOffsetRotation = Matrix.CreateFromYawPitchRoll(ownerCommandShip.directionRadians.Y, ownerCommandShip.directionRadians.X, ownerCommandShip.directionRadians.Z);

                    Vector3 shipRotatedPosition = Vector3.Transform(shipPickOffset, shipOffsetRotation);

                    shipGhost.position = ownerCommandShip.position + shipRotatedPosition;

                    for (int i = 0; i < Weapons.Count; i++) {

                       
                        // Crane timeline: over the first 10% it slides along X from 0 to -100 *
                        // size, which is -1000 at size 10, and over the last 10% it slides back;
                        // between those, its sub-weapons fade in over 10–20% and out over 80–90%,
                        // and this code leaves their alpha unchanged otherwise.
                        if (Weapons[i].typeOfObject == "SFrigateShipyardCrane1") {
                            
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.1f)
                            {

                                // Example with buildTime 15 at currentBuildTime 0.75: 0.05 / 0.1 =
                                // 0.5, so X = -50 * size = -500.
                                Weapons[i].wOffset.X = ((buildingQueue[0].currentBuildTime) / (buildingQueue[0].buildTime)) / 0.1f * -100 * size;

                            }
                            
                            else if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.9f)
                            {

                                // This mirrors the slide-out: at 95% the factor is again 0.05 /
                                // 0.1 = 0.5, and it reaches 0 as the build completes.
                                Weapons[i].wOffset.X = (1 - ((buildingQueue[0].currentBuildTime) / (buildingQueue[0].buildTime))) / 0.1f * -100 * size;

                            }
                            
                            else
                            {
                                if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.2f)
                                {
                                    for (int w = 0; w < Weapons[i].Weapons.Count; w++)
                                    {
                                        // This maps 10%..20% to alpha 0..1; at 15% the alpha is
                                        // (0.15 - 0.1) / 0.1 = 0.5.
                                        Weapons[i].Weapons[w].objectAlpla = ((buildingQueue[0].currentBuildTime) - (0.1f * buildingQueue[0].buildTime)) / buildingQueue[0].buildTime / 0.1f;
                                    }
                                }

                                if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.8f)
                                {
                                    for (int w = 0; w < Weapons[i].Weapons.Count; w++)
                                    {
                                        // Equal to (0.9 - t) / 0.1 with t the built fraction, so
                                        // alpha falls from 1 at 80% to 0 at 90%; at 85% it is 0.5.
                                        Weapons[i].Weapons[w].objectAlpla = (1 - ((buildingQueue[0].currentBuildTime) + (0.1f * buildingQueue[0].buildTime)) / buildingQueue[0].buildTime) / 0.1f;
                                    }
                                }

                            }
                            
                            
                           
                        }
                    }

                }

            

            

            base.Update(gameTime);

        }
         
        /// <summary>
        /// Draws six translucent copies of the head order's ship over the module in two rows of
        /// three, then the module itself through base.Draw.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {

                // shipGhost.objectModel is read before the queue check, so shipGhost must already
                // exist whenever Draw runs.
                if ((shipGhost.objectModel != null) && (buildingQueue.Count > 0))
                {
                    float ghostAlpha = 0;

                    // ghostAlpha is the head order's built fraction, 0 at the start and 1 when
                    // currentBuildTime reaches buildTime; it drives opacity, percentBuilt and
                    // height.
                    ghostAlpha = (buildingQueue[0].currentBuildTime) / (buildingQueue[0].buildTime);


                    int max = 6;

                    for (int i = 0; i < max; i++)
                    {

                        Vector3 offsetXYZ = new Vector3(0, 0, 0);

                        // Indices 0–2 sit at X = +650 * size and 3–5 at X = -650 * size, each row
                        // at Z = -1125, 0 and 1125 times size; at size 10 that is ±6500 and
                        // -11250, 0, 11250. max / 2 is integer division, giving 3.
                        if (i < max / 2)
                        {
                            offsetXYZ.X = 650 * size;

                            if (i == 0)
                            {
                                offsetXYZ.Z = -1125 * size;
                            }

                            if (i == 1)
                            {
                                offsetXYZ.Z = 0 * size;
                            }

                            if (i == 2)
                            {
                                offsetXYZ.Z = 1125 * size;
                            }                      
                        }

                        else
                        {
                            offsetXYZ.X = -650 * size;

                            if (i == 3)
                            {
                                offsetXYZ.Z = -1125 * size;
                            }

                            if (i == 4)
                            {
                                offsetXYZ.Z = 0 * size;
                            }

                            if (i == 5)
                            {
                                offsetXYZ.Z = 1125 * size;
                            }
                        }


                        // Only the module's yaw rotates the slot offsets, so the module's pitch
                        // and roll do not tilt the layout.
                        Matrix shipOffsetRotationY = Matrix.CreateRotationY(directionRadians.Y);

                        offsetXYZ = Vector3.Transform(offsetXYZ, shipOffsetRotationY);

                        offsetXYZ += position;

                        // One shipGhost instance is reconfigured and drawn once per slot, so after
                        // Draw its position is the last slot's.
                        shipGhost.drawTransparent = true;
                        shipGhost.drawTransparentAlpha = ghostAlpha;
                        shipGhost.objectAlpla = ghostAlpha;
                        shipGhost.percentBuilt = ghostAlpha * 100;
                        // Height leads opacity by 0.1 and is clamped to 1, so copies reach full
                        // height at 90% built; at 50% they stand 0.6 tall at alpha 0.5.
                        shipGhost.buildingScale.Y = (ghostAlpha + 0.1f);
                        if (shipGhost.buildingScale.Y > 1)
                        {
                            shipGhost.buildingScale.Y = 1;                              
                        }
                        
                        shipGhost.position = offsetXYZ;
                        shipGhost.directionRadians = directionRadians;
                        shipGhost.Draw(gameTime, graphicsDevice, View, Projection); 


                    }

                    
                }

            base.Draw(gameTime, graphicsDevice, View, Projection);
            


        }


    }
}
