using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#if !__MOBILE__
using Steamworks;
#endif

namespace EmpyreanFrontier
{
    public class MCS : Unit
    {
        public bool spawningCC = false;
        public bool builtCC = false;
        public float spawnCCCounter = 0;
        public float buildSpeed = 0.01f;
        public int buildingCC = -1;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, 
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isNonCombat = true;
            valueCredits = 25000;
            valueMetal = 50000;
            canBuild = true;
            hasDeploy = true;
            typeOfObject = "mcs";

            objectModel = content.Load<Model>("M\\Ships\\empireMCS1");
            glassModel = content.Load<Model>("M\\Ships\\empireMCS1Glass");
            maxHealth = 100000;
            currentHealth = 100000;
            speed = 20;
            size = 10;
            isSelectable = true;
            hasRangeCircle = false;
            modelRadius = 8000;
            healthBarSize = 2;
            selectionSize = 0.333f;
            maxRange = 0;

            movable = true;

            MCSWeapon tempWeapon = new MCSWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(0, -1400, 0) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = owner;
            tempWeapon.ownerObject = this;
            tempWeapon.size *= 0.5f;
            Weapons.Add(tempWeapon);

            CommandCenterWeapon tempWeapon2 = new CommandCenterWeapon();
            tempWeapon2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon2.position = initPosition;
            tempWeapon2.relativePosition = new Vector3(0, 0, 0) * size;
            tempWeapon2.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon2.owner = owner;
            tempWeapon2.ownerObject = this;
            Weapons.Add(tempWeapon2);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public void SpawnBuilding(int bType)
        {
            if (!spawningCC)
            {
                spawningCC = true;
                spawnCCCounter = 8;
                movable = false;
                canMove = false;
            }
        }

        public void buildCC()
        {
            int newId = 0;
            newId = game.FindNextNewIndex();
            buildingCC = newId;

            CommandCenter newCommandCenter;
            newCommandCenter = new CommandCenter();
            newCommandCenter.formerIDs.Add(id);
            newCommandCenter.owner = owner;
            newCommandCenter.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, newId);
            newCommandCenter.percentBuilt = 0;
            newCommandCenter.buildingCooldown = 5;
            newCommandCenter.buildingMaxCooldown = 5;
            newCommandCenter.buildingBuildSpeed = (10.0f / newCommandCenter.buildingCooldown);
            newCommandCenter.buildingInProgress = newCommandCenter;
            newCommandCenter.buildingBeingBuilt = newCommandCenter;

            game.ActiveObjects.Add(newCommandCenter);
            newCommandCenter.currentSystem = currentSystem;
            currentSystem.objectGrid.AddID(newCommandCenter);
        }

        public void ConstructBuilding()
        {
            BoundingBox helperBox = new BoundingBox(position - new Vector3(10000, 10000, 10000), position + new Vector3(10000, 10000, 10000));
            List<GameObject> nearbyObjects = currentSystem.objectGrid.FindObjectsInRange(helperBox);

            if (targetObjects.Count > 0 && game.FindObjectWithIndex(targetObjects[0]) != -1 &&
                game.ActiveObjects[game.FindObjectWithIndex(targetObjects[0])].percentBuilt < 100 &&
                game.ActiveObjects[game.FindObjectWithIndex(targetObjects[0])].isBuilding)
            {
                game.ActiveObjects[game.FindObjectWithIndex(targetObjects[0])].percentBuilt += 
                    buildSpeed * (float)game.time.ElapsedGameTime.TotalMilliseconds;
            }
            if (nearbyObjects.Count > 0)
            {
                for (int j = 0; j < nearbyObjects.Count; j++)
                {
                    if (nearbyObjects[j].percentBuilt < 100)
                    {
                        nearbyObjects[j].percentBuilt += 
                            buildSpeed * (float)game.time.ElapsedGameTime.TotalMilliseconds;
                    }
                }
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (spawningCC)
            {
                spawnCCCounter -= ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);

                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].hasSetInitialMatricies = false;

                    if (Weapons[i].typeOfObject == "MCSWeapon")
                    {
                        if (spawnCCCounter > 7)
                        {
                            Weapons[i].size = (1 - ((spawnCCCounter - 7) / 2)) * 10;
                        }
                        else
                        {
                            Weapons[i].size = 10;
                            if(spawnCCCounter > 5)
                            {
                                Weapons[i].relativePosition.Y = (spawnCCCounter - 5) * -14000f * 0.5f;
                            }
                            else
                            {
                                Weapons[i].relativePosition.Y = 0;
                            }
                        }
                    }

                    if (Weapons[i].typeOfObject == "commandCenterWeapon")
                    {
                        Weapons[i].directionRadians = directionRadians;

                        if (spawnCCCounter < 1)
                        {
                            Weapons[i].relativePosition.Y = spawnCCCounter * 1 * 10000;
                        }
                        else if(spawnCCCounter < 5)
                        {
                            Weapons[i].relativePosition.Y = 1 * 10000;
                        }
                        else if (spawnCCCounter < 6)
                        {
                            Weapons[i].relativePosition.Y = (6 - spawnCCCounter) * 10000;
                        }
                    }
                }

                if (spawnCCCounter < 5 && !builtCC)
                {
                    buildCC();
                    builtCC = true;
                }
                if(spawnCCCounter <= 0)
                {
                    causeExplosion = false;
                    currentHealth = 0;
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
