/*
 * Defines a cruiser-producing main building. Initialize sets its stats and models, adds one crane
 * and 72 light attachments to Weapons, and places six construction nodes around it. Once the
 * building is fully built, SpawnUnit checks and charges the owning faction, appends a cruiser
 * entry to buildingQueue, and rebuilds shipGhost from the head of the queue. Each frame, Update
 * and Draw compare buildingQueue[0].currentBuildTime with buildTime. Update sweeps the crane and
 * lays out and fades the lights, and Draw renders shipGhost growing and fading at the building.
 * Update returns the crane and lights to rest values when the queue is empty.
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
    public class ModuleCruiserShipyard : MainBuildingModule
    {
        /// <summary>
        /// Field values are set before base.Initialize, and attachments and nodes are created after
        /// it. The attachment setup reads owner, and the node ring reads game, position and
        /// buildingRadius, none of which this method assigns.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;

            valueCredits = 40000;
            valueMetal = 30000;


            // Power needed starts at 10 with nothing generated, so the building only draws power.
            powerGenerated = 0;
            powerNeeded = 10;

            currentPowerGenerated = 0;
            currentPowerNeeded = 10;

            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\E\\ECruiserShipyard");
            glassModel = content.Load<Model>("M\\B\\E\\ECruiserShipyardGlass");
            maxHealth = 125000;
            currentHealth = 125000;
            speed = 1.0f;

            size = 10f;
            modelRadius = 8000f;

            selectionSize = 0.5f;
            healthBarSize = 1.5f;

            // The rally point is 50000 units along world -Z from the spawn point and is not
            // rotated by initRotation; it also serves as the first destination.
            rallyPoint = initPosition + new Vector3(0, 0, -50000f);

            typeOfObject = "cruiserShipyard";

            destination = rallyPoint;


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            #region weapons

            // Update finds the crane by typeOfObject, not by index. Its starting wOffset.X of 2800
            // matches the idle value Update restores when the queue is empty.
            CruiserShipyardCrane1 weapon = new CruiserShipyardCrane1();
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            weapon.relativePosition = new Vector3(0, 0, 0) * size;
            weapon.weaponDirection = new Vector3(1, 0, 0);
            weapon.wOffset = new Vector3(2800f, 0f, 0f);
            weapon.owner = owner;
            weapon.ownerObject = this;

            Weapons.Add(weapon);

            // maxRange comes from the crane alone; the lights added below leave it unchanged.
            maxRange = weapon.range;

            CruiserShipyardLights1 weapon2 = new CruiserShipyardLights1();

            // Three passes of 18 give 54 Lights1 attachments. All start fully transparent with no
            // spin, and Update assigns their grid offsets and sizes in the order they sit in
            // Weapons.
            for (int i = 0; i < 3; i++)
            {
                for (int ii = 0; ii < 18; ii++)
                {
                    weapon2 = new CruiserShipyardLights1();
                    weapon2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

                    weapon2.position = initPosition;
                    weapon2.wSpin.Y = 0;
                    weapon2.objectAlpla = 0;
                    weapon2.ambientOnly = true;
                    weapon2.weaponDirection = new Vector3(1, 0, 0);
                    weapon2.owner = owner;
                    weapon2.ownerObject = this;

                    Weapons.Add(weapon2);
                }
            }

            // There are 18 Lights2 attachments. Update sizes each one by its rank among Lights2
            // only, so the order they are added sets their scaling.
            for (int i = 0; i < 18; i++)
            {
                CruiserShipyardLights2 weapon3 = new CruiserShipyardLights2();
                weapon3.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon3.position = initPosition;
                weapon3.wSpin.Y = 0;
                weapon3.objectAlpla = 0;
                weapon3.ambientOnly = true;
                weapon3.weaponDirection = new Vector3(1, 0, 0);
                weapon3.owner = owner;
                weapon3.ownerObject = this;

                Weapons.Add(weapon3);
            }

            #endregion

            #region construction node

            float rotCalc = 0;

            // Six nodes sit evenly on a circle of radius buildingRadius around position. For i = 1
            // the angle is 2π/6 ≈ 1.047 rad, giving an offset of (0.5r, 0, 0.866r), and the node
            // is yawed by that same angle.
            int c = 6;
            for (int i = 0; i < c; i++)
            {
                BuildingNode node = new BuildingNode();

                rotCalc = (float) (Math.PI*2/c*i);

                Vector3 pos = new Vector3(0, 0, 0);
                float radius = buildingRadius;

                Random rand = new Random(game.RandomSeed());

                pos.X = (float) (radius*Math.Cos(rotCalc));
                pos.Y = 0;
                pos.Z = (float) (radius*Math.Sin(rotCalc));

                pos += position;

                node.Initialize(game, content, graphicsDevice, pos, new Vector3(0, rotCalc, 0f));
                node.nodeOwner = this;


                buildingNodes.Add(node);
            }

            

            #endregion
        }

        /// <summary>
        /// Acts only when percentBuilt is exactly 100. Only uType 1 queues a unit; other values
        /// still run the check and the charge but add nothing. Every required amount is zero here,
        /// so nothing is deducted at queue time; the 50000 costs are recorded on the queue entry
        /// instead.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if ((percentBuilt == 100))
            {
                bool enoughResources = false;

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


                // enoughResources becomes true if any player whose factionName equals owner meets
                // all three amounts. If no player matches, nothing is charged or queued.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                        if (game.level1.players[i].metal >= requiredMetal)
                            if (game.level1.players[i].factionName == owner)
                                if (game.level1.players[i].credits >= requiredCredits)
                                    if (game.level1.players[i].factionName == owner)
                                        if (game.level1.players[i].influencePoints >= requiredIP)
                                            enoughResources = true;
                }

                if (enoughResources)
                {
                    // The deduction applies to every player with that faction name, not only the
                    // one that passed the check.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    if (uType == 1)
                    {
                        // buildTime is compared against currentBuildTime in Update and Draw, so a
                        // value of 30 sets the length of every animation window below.
                        UnitQueueObject unit = new UnitQueueObject();
                        unit.gameObject = new Cruiser1();

                        unit.objectType = "cruiser1";
                        unit.buildTime = 30;
                        unit.initialCostCredits = 50000;
                        unit.remainingCostCredits = 50000;
                        unit.remainingCostCreditsInt = 50000;
                        unit.initialCostOre = 50000;
                        unit.remainingCostOre = 50000;
                        unit.remainingCostOreInt = 50000;


                        buildingQueue.Add(unit);
                    }

                    // shipGhost tracks the queue head. While a cruiser leads the queue, a fresh
                    // Cruiser1 is created on each such call; otherwise its model is cleared so
                    // Draw skips it.
                    if (buildingQueue.Count > 0)
                    {
                        if (buildingQueue[0].objectType == "cruiser1")
                        {
                            shipGhost = new Cruiser1();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position,
                                directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else
                            shipGhost.objectModel = null;
                    }
                    else
                        shipGhost.objectModel = null;
                }
            }
        }

        /// <summary>
        /// base.Update runs first. x and y walk the Lights1 grid of xRow columns, i2 counts Lights2
        /// entries, and ilidFactor is the frame time in seconds, so 16.7 ms gives 0.0167.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);

            int xRow = 3;
            int x = 0;
            float y = 1;

            int i2 = 0;
            float ilidFactor = (float) gameTime.ElapsedGameTime.TotalMilliseconds/1000;

            #region lights

            // Attachments are matched by typeOfObject, so several blocks below can run for the
            // same entry in one pass, in the order written.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "cruiserShipyardCrane1")
                {
                    if (buildingQueue.Count > 0)
                    {
                        // Outside the 5% to 95% window the crane keeps the last offset it was
                        // given.
                        if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime*0.05f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*0.95f)
                            {
                                // This is a triangle wave: aTime is one half-sweep, and the window
                                // of 0.9 of buildTime holds exactly xRow full sweeps. With
                                // buildTime 30, aTime is 4.5. At time 12, timeRest is 10.5, which
                                // wraps to 1.5, so X = 2800 − 1.5/4.5·5600 ≈ 933.
                                float timeRest = buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime*0.05f);

                                float aTime = (buildingQueue[0].buildTime/(xRow*2)*0.9f);

                                while (timeRest > aTime*2)
                                {
                                    timeRest -= aTime*2;
                                }

                                if (timeRest > aTime)
                                {
                                    // The second half of each cycle is mirrored so the crane
                                    // travels back; for example, 6 becomes 3 when aTime is 4.5.
                                    timeRest = aTime - (timeRest - aTime);
                                }
                                Weapons[i].wOffset.X = -(timeRest/aTime*5600) + 2800;
                            }
                        }
                    }
                    else
                    {
                        // Idle position, the same offset set in Initialize.
                        Weapons[i].wOffset.X = 2800;
                    }
                }

                if (Weapons[i].typeOfObject == "cruiserShipyardLights2")
                {
                    if (buildingQueue.Count > 0)
                    {
                        if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime*0.05f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*0.95f)
                            {
                                // Lights2 use the same sweep as the crane, so they move across the
                                // window together with it.
                                float timeRest = buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime*0.05f);

                                float aTime = (buildingQueue[0].buildTime/(xRow*2)*0.9f);

                                while (timeRest > aTime*2)
                                {
                                    timeRest -= aTime*2;
                                }

                                if (timeRest > aTime)
                                {
                                    timeRest = aTime - (timeRest - aTime);
                                }
                                Weapons[i].wOffset.X = -(timeRest/aTime*5600) + 2800;
                            }
                        }


                        if (buildingQueue[0].currentBuildTime > 0.05f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*0.9f)
                            {
                                if (Weapons[i].objectAlpla + ilidFactor < 1)
                                    Weapons[i].objectAlpla += ilidFactor/2f;
                                else
                                    Weapons[i].objectAlpla = 1;
                            }
                            else if (Weapons[i].objectAlpla > 0)
                            {
                                Weapons[i].objectAlpla -= ilidFactor/2f;
                            }
                            else
                            {
                                Weapons[i].objectAlpla = 0;
                            }
                        }
                    }
                    else
                    {
                        Weapons[i].wOffset.X = 2800;
                    }

                    // Each Lights2 is sized by its rank i2 among Lights2 only: i2 = 0 gives (3,
                    // 0.99, 1) and i2 = 5 gives (2, 1.00125, 0.75). This runs whether or not a
                    // unit is queued.
                    Weapons[i].wSize = new Vector3(3 - i2*0.2f, 0.99f + i2*0.00225f, 1f - i2*0.05f);

                    i2++;
                }

                if (Weapons[i].typeOfObject == "cruiserShipyardLights1")
                {
                    if (buildingQueue.Count > 0)
                    {
                        if (buildingQueue[0].currentBuildTime > 0.05f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*0.9f)
                            {
                                if (Weapons[i].objectAlpla + ilidFactor < 1)
                                    Weapons[i].objectAlpla += ilidFactor;
                                else
                                    Weapons[i].objectAlpla = 1;
                            }
                            else if (Weapons[i].objectAlpla > 0)
                                Weapons[i].objectAlpla -= ilidFactor;
                            else
                                Weapons[i].objectAlpla = 0;
                        }
                    }
                    else
                    {
                        Weapons[i].objectAlpla = 0;
                    }

                    // Size shrinks with each row y: row 1 gives (1.675, 1.65, 1) and row 2 gives
                    // (1.6, 1.55, 1).
                    Weapons[i].wSize = new Vector3(1.75f - y*0.075f, 1.75f - y*0.1f, 1);
                    // Columns x = 0, 1 and 2 map to X offsets of −300, 0 and 300, scaled by size
                    // 10 to −3000, 0 and 3000.
                    Weapons[i].wOffset = (new Vector3(300*x, 0, 0) - new Vector3(300, 0, 0))*size;
                }

                // This block runs after the one above for the same lights. Its alpha overwrites
                // the earlier one, and x and y advance here, once per light.
                if (Weapons[i].typeOfObject == "cruiserShipyardLights1")
                {
                    if (buildingQueue.Count > 0)
                    {
                        // Alpha rises from 0 to 1 over the first 10% of buildTime, holds at 1
                        // until 90%, then falls to 0 by the end. With buildTime 30, time 1.5 gives
                        // 1.5/3 = 0.5 and time 28.5 gives 1 − 1.5/3 = 0.5.
                        float aRange1 = 0.100f;
                        float aRange4 = 0.900f;

                        if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*aRange1)
                        {
                            Weapons[i].objectAlpla = buildingQueue[0].currentBuildTime/
                                                     (buildingQueue[0].buildTime*aRange1);
                        }
                        else
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*aRange4)
                            {
                                Weapons[i].objectAlpla = 1;
                            }
                            else
                            {
                                Weapons[i].objectAlpla = 1 -
                                                         (buildingQueue[0].currentBuildTime -
                                                          buildingQueue[0].buildTime*aRange4)/
                                                         (buildingQueue[0].buildTime*(1 - aRange4));
                            }
                        }
                    }
                    else
                    {
                        Weapons[i].objectAlpla = 0;
                    }

                    Weapons[i].wSize = new Vector3(1.75f - y*0.075f, 1.75f - y*0.1f, 1);
                    Weapons[i].wOffset = (new Vector3(300*x, 0, 0) - new Vector3(300, 0, 0))*size;

                    // Moves to the next column. After xRow (3) lights it wraps to column 0 and
                    // starts the next row, so 54 lights fill 18 rows.
                    x++;
                    if (x == xRow)
                    {
                        x = 0;
                        y++;
                    }
                }

                if (Weapons[i].typeOfObject == "cruiserShipyardLights2")
                {
                    if (buildingQueue.Count > 0)
                    {
                        // Lights2 get the same 10%, 80%, 10% envelope as Lights1, and this
                        // assignment replaces any alpha set in the earlier Lights2 block during
                        // this pass.
                        float aRange1 = 0.100f;
                        float aRange4 = 0.900f;

                        if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*aRange1)
                        {
                            Weapons[i].objectAlpla = buildingQueue[0].currentBuildTime/
                                                     (buildingQueue[0].buildTime*aRange1);
                        }
                        else
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*aRange4)
                            {
                                Weapons[i].objectAlpla = 1;
                            }
                            else
                            {
                                Weapons[i].objectAlpla = 1 -
                                                         (buildingQueue[0].currentBuildTime -
                                                          buildingQueue[0].buildTime*aRange4)/
                                                         (buildingQueue[0].buildTime*(1 - aRange4));
                            }
                        }
                    }
                    else
                    {
                        Weapons[i].objectAlpla = 0;
                    }
                }

                // Every branch above sets alpha outright before this scaling, so the 0.75 factor
                // does not compound from frame to frame and the lights peak at 0.75.
                if (Weapons[i].typeOfObject == "cruiserShipyardLights1")
                    Weapons[i].objectAlpla *= 0.75f;

                if (Weapons[i].typeOfObject == "cruiserShipyardLights2")
                    Weapons[i].objectAlpla *= 0.75f;
            }

            #endregion
        }


        /// <summary>
        /// After base.Draw, and only while a ghost model exists and a unit is queued, shipGhost is
        /// drawn twice at the building: first with transparency tied to build progress, then with
        /// an alpha that rises and falls.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View,
            Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

            if (shipGhost.objectModel != null)
            {
                if (buildingQueue.Count > 0)
                {
                    float buildPercentage = 0;
                    // Progress is a fraction of the head entry: 15 of 30 gives 0.5, which becomes
                    // an alpha of 0.5 and a percentBuilt of 50.
                    buildPercentage = buildingQueue[0].currentBuildTime/buildingQueue[0].buildTime;

                    shipGhost.drawTransparent = true;
                    shipGhost.drawTransparentAlpha = buildPercentage;
                    shipGhost.objectAlpla = buildPercentage;

                    shipGhost.percentBuilt = buildPercentage*100;

                    // Vertical scale starts at 0.1, so the ghost shows at zero progress, and it is
                    // capped at 1 from 90% progress on.
                    shipGhost.buildingScale.Y = buildPercentage + 0.1f;
                    if (shipGhost.buildingScale.Y > 1f)
                        shipGhost.buildingScale.Y = 1f;

                    shipGhost.alwaysDraws = true;

                    // Position and heading are copied every frame, so the ghost follows the
                    // building.
                    shipGhost.position = position;

                    shipGhost.directionRadians = directionRadians;

                    shipGhost.DrawShipGhost(gameTime, graphicsDevice, View, Projection, true);

                    // The second-pass alpha rises over the first quarter of buildTime and then
                    // falls to 0 over the remaining three quarters. With buildTime 30, time 3.75
                    // gives 0.5, time 7.5 gives 1, and time 18.75 gives 1 − 11.25/22.5 = 0.5.
                    if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime*0.25f)
                    {
                        shipGhost.objectAlpla = buildingQueue[0].currentBuildTime/
                                                (buildingQueue[0].buildTime*0.25f);
                    }
                    else
                    {
                        shipGhost.objectAlpla = 1 -
                                                (buildingQueue[0].currentBuildTime - buildingQueue[0].buildTime*0.25f)/
                                                (buildingQueue[0].buildTime*0.75f);
                    }

                    shipGhost.DrawShipGhost(gameTime, graphicsDevice, View, Projection, false);
                }
            }
        }
    }
}
