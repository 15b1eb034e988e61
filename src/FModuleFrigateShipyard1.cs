/*
 * Runs a frigate shipyard module that queues frigate groups, shows a translucent preview of the
 * frigate being built, and animates an attached crane while the build is in progress. Initialize
 * creates the crane weapon and adds it to Weapons. SpawnUnit charges the owning player and appends
 * a UnitQueueObject to buildingQueue, then rebuilds shipGhost from the head of the queue. Update
 * reads that head's currentBuildTime against its buildTime to place the ghost and to slide and
 * fade the crane parts. Draw then renders the same shipGhost six times around the module, its
 * opacity and vertical scale growing with build progress.
 */
namespace EmpyreanFrontier
{
    using System;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Steamworks;

    public class FModuleFrigateShipyard1 : ShipBuildingModule
    {
        public bool harvesterIsDocked;
        public GameObject harvesterDocked;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            valueCredits = 20000.0f;
            valueMetal = 40000.0f;
            powerGenerated = 0.0f;
            powerNeeded = 0.0f;
            currentPowerGenerated = 0.0f;
            currentPowerNeeded = 0.0f;
            isBuilding = true;

            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\U\\UFrigateShipyard");
            glassModel = content.Load<Model>("M\\B\\U\\UFrigateShipyardGlass");
            objectGlassTextureString = "u1";
            // These health values are placeholders: the unit-type lookup a few lines down replaces
            // both with unitInfo.maxHealth.
            maxHealth = 225000;
            currentHealth = 225000;
            speed = 1.0f;
            size = 10.0f;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;
            // The rally point is a world-space offset of 50000 along -Z and ignores initRotation.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "FFrigateShipyard1";
            UnitTypeInfo unitInfo;
            unitInfo = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = unitInfo.maxHealth;
            currentHealth = unitInfo.maxHealth;
            destination = rallyPoint;

            // crane
            SFrigateShipyardCrane1 newWeapon = new SFrigateShipyardCrane1();
            // Owner and ownerObject are set before the crane's Initialize, so the crane already
            // knows its owner when it sets itself up.
            newWeapon.owner = owner;
            newWeapon.ownerObject = this;
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // The position is set after the crane's Initialize, which keeps it on the module's
            // spawn point with zero relative offset. Update later changes wOffset to animate the
            // crane.
            newWeapon.position = initPosition;
            newWeapon.relativePosition = new Vector3(0, 0, 0);
            newWeapon.weaponDirection = new Vector3(1, 0, 0);
            newWeapon.wOffset = new Vector3(0, 0, 0) * size;

            // The crane is added to Weapons before base.Initialize, so the base setup already
            // finds it in the list.
            this.Weapons.Add(newWeapon);
            maxRange = 0;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void SpawnUnit(int uType)
        {
            // Queueing is only possible when percentBuilt equals exactly 100, so a module that is
            // still under construction ignores every request.
            if (this.percentBuilt == 100f)
            {
                // check resources
                Boolean canAfford = false;
                // The required amounts are reset to zero on every call, and each per-type branch
                // below also leaves them at zero.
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

                // Only the players whose factionName matches this module's owner are checked, and
                // every balance must cover its requirement for canAfford to become true.
                for (int i = 0; i < (int)game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == this.owner && game.level1.players[i].factionName == this.owner)
                    {
                        if (game.level1.players[i].metal >= requiredMetal)
                        {
                            if (game.level1.players[i].factionName == this.owner)
                            {
                                {
                                    if (game.level1.players[i].credits >= requiredCredits)
                                    {
                                        if (game.level1.players[i].factionName == this.owner)
                                        {
                                            if (game.level1.players[i].influencePoints >= requiredIP)
                                            {
                                                canAfford = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // canAfford is set to true here whatever the loop found, so the queueing below
                // runs whenever the module is fully built.
                canAfford = true;

                if (canAfford == true)
                {
                    // The requirements are taken from every player entry whose faction matches
                    // owner, so duplicate entries for one faction are each charged.
                    for (int i = 0; i < (int)game.level1.players.Count(); i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    // Only uType values 1, 3 and 4 add an entry. Any other value, including 0 and
                    // 2, charges the zero requirements and queues nothing.
                    if (uType == 1)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.gameObject = new Frigate1GroupU();
                        newObject.objectType = "frigate1GroupU";
                        // buildTime is in the same units as currentBuildTime, and Update and Draw
                        // divide by it. For example, 15 makes the 10% crane phase end at a
                        // currentBuildTime of 1.5.
                        newObject.buildTime = 15;
                        UnitTypeInfo info = game.LookupUnitTypeInfo(newObject.objectType);
                        newObject.initialCostCredits = info.baseCostCredits;
                        newObject.remainingCostCredits = info.baseCostCredits;
                        // The Int copies are truncated toward zero by the cast, so a base cost of
                        // 1234.9 is stored as 1234.
                        newObject.remainingCostCreditsInt = (int)info.baseCostCredits;
                        newObject.initialCostOre = info.baseCostOre;
                        newObject.remainingCostOre = info.baseCostOre;
                        newObject.remainingCostOreInt = (int)info.baseCostOre;

                        buildingQueue.Add(newObject);
                    }
                    if (uType == 3)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.objectType = "frigate3GroupU";
                        newObject.gameObject = new Frigate3GroupU();
                        newObject.buildTime = 20;
                        UnitTypeInfo info = game.LookupUnitTypeInfo(newObject.objectType);
                        newObject.initialCostCredits = info.baseCostCredits;
                        newObject.remainingCostCredits = info.baseCostCredits;
                        newObject.remainingCostCreditsInt = (int)info.baseCostCredits;
                        newObject.initialCostOre = info.baseCostOre;
                        newObject.remainingCostOre = info.baseCostOre;
                        newObject.remainingCostOreInt = (int)info.baseCostOre;

                        buildingQueue.Add(newObject);
                    }
                    if (uType == 4)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.objectType = "frigate4GroupU";
                        newObject.gameObject = new Frigate4GroupU();
                        newObject.buildTime = 15;
                        UnitTypeInfo info = game.LookupUnitTypeInfo(newObject.objectType);
                        newObject.initialCostCredits = info.baseCostCredits;
                        newObject.remainingCostCredits = info.baseCostCredits;
                        newObject.remainingCostCreditsInt = (int)info.baseCostCredits;
                        newObject.initialCostOre = info.baseCostOre;
                        newObject.remainingCostOre = info.baseCostOre;
                        newObject.remainingCostOreInt = (int)info.baseCostOre;

                        buildingQueue.Add(newObject);
                    }

                    // The ghost always reflects buildingQueue[0], not the entry just added. A
                    // fresh ghost instance is built on each call while the queue is not empty.
                    if (buildingQueue.Count > 0)
                    {
                        if (buildingQueue[0].objectType == "frigate1GroupU")
                        {
                            shipGhost = new Frigate1U();
                            // The ghost is initialized at the module's position and rotation with
                            // object id 0. Its drawn position is reassigned later in Update and
                            // again in Draw.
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
                            // A queue head of an unknown type clears the model on the existing
                            // ghost, and Draw then skips the preview.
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
            float elapsedSeconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;

            // When the module is unbuilt or idle, each crane child is made fully transparent and
            // each weapon's Y and Z offsets are set back to zero. X is left as the build animation
            // last set it.
            if (percentBuilt < 100f || buildingQueue.Count == 0)
            {
                for (int i = 0; i < (int)Weapons.Count; i++)
                {
                    if (Weapons[i].typeOfObject == "SFrigateShipyardCrane1")
                    {
                        for (int j = 0; j < (int)Weapons[i].Weapons.Count; j++)
                        {
                            Weapons[i].Weapons[j].objectAlpla = 0;
                        }
                    }
                    Weapons[i].wOffset.Z = 0;
                    Weapons[i].wOffset.Y = 0;
                }
            }

            if (percentBuilt >= 100f && buildingQueue.Count > 0)
            {
                int direction = 1;

                float moveDistance;
                // The sign of the yaw difference between this module and ownerCommandShip picks
                // the side for the ghost. A positive difference gives 1, and zero or a negative
                // difference gives -1.
                float shipYRotation = directionRadians.Y - this.ownerCommandShip.directionRadians.Y;
                if (shipYRotation > 0)
                {
                    direction = 1;
                }
                else
                {
                    direction = -1;
                }

                moveDistance = 0f;
                // The ghost slides outward only between 50% and 60% of the build time, then stays
                // 12500 further out. For example, with buildTime 20 and currentBuildTime 11, (11 -
                // 10) / 2 * 12500 = 6250.
                if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.5f)
                {
                    if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.6f)
                    {
                        moveDistance = (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.5f)) / (buildingQueue[0].buildTime * 0.1f) * 12500f;
                    }
                    else
                    {
                        moveDistance = 12500f;
                    }
                }
                // The offset lies along local Z of the command ship, 41000 plus the slide
                // distance, on the side chosen above. Rotating it by the command ship's yaw, pitch
                // and roll keeps it fixed relative to that ship.
                Vector3 offset = new Vector3(0, 0, (41000f + moveDistance) * direction);
                Matrix rotation = Matrix.CreateFromYawPitchRoll(ownerCommandShip.directionRadians.Y, ownerCommandShip.directionRadians.X, ownerCommandShip.directionRadians.Z);
                shipGhost.position = ownerCommandShip.position + Vector3.Transform(offset, rotation);

                for (int i = 0; i < (int)Weapons.Count; i++)
                {
                    if (Weapons[i].typeOfObject == "SFrigateShipyardCrane1")
                    {
                        if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.1f)
                        {
                            // The crane slides out over the first 10% of the build. With size 10
                            // and buildTime 15, a currentBuildTime of 0.75 gives 0.5 * -100 * 10 =
                            // -500, and the slide reaches -1000 at 1.5.
                            Weapons[i].wOffset.X = (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime / 0.1f) * -100.0f * size;
                        }
                        else if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.9f)
                        {
                            // This is the mirror of the slide-out: over the last 10% the X offset
                            // returns from -100 * size to 0 as currentBuildTime reaches buildTime.
                            Weapons[i].wOffset.X = ((1 - (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime)) / 0.1f) * -100.0f * size;
                        }
                        else
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.2f)
                            {
                                for (int j = 0; j < (int)Weapons[i].Weapons.Count; j++)
                                {
                                    // Between 10% and 20% of the build, the crane parts fade in
                                    // from 0 to 1. For example, with buildTime 15 and
                                    // currentBuildTime 2.25, (2.25 - 1.5) / 15 / 0.1 = 0.5.
                                    Weapons[i].Weapons[j].objectAlpla = (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.1f)) / buildingQueue[0].buildTime / 0.1f;
                                }
                            }
                            if (buildingQueue[0].currentBuildTime > buildingQueue[0].buildTime * 0.8f)
                            {
                                for (int j = 0; j < (int)Weapons[i].Weapons.Count; j++)
                                {
                                    // Between 80% and 90% of the build, they fade out. At 0.8 *
                                    // buildTime the result is (1 - 0.9) / 0.1 = 1, and at 0.9 *
                                    // buildTime it is 0. Between 20% and 80% the alpha keeps its
                                    // last value.
                                    Weapons[i].Weapons[j].objectAlpla = (1 - (buildingQueue[0].currentBuildTime + (buildingQueue[0].buildTime * 0.1f)) / buildingQueue[0].buildTime) / 0.1f;
                                }
                            }
                        }
                    }
                }
            }

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The preview depends on shipGhost already holding a model, which SpawnUnit assigns
            // and clears.
            if (this.shipGhost.objectModel != null)
            {
                if (buildingQueue.Count > 0)
                {
                    float alpha = 0;
                    // Opacity is the build progress, the head entry's currentBuildTime divided by
                    // its buildTime, so it runs from 0 toward 1 as the build goes on.
                    alpha = buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime;

                    // Six copies are placed at X of plus or minus 650 * size and Z of -1125, 0 and
                    // 1125 times size. With size 10 these are X of plus or minus 6500 and Z of
                    // -11250, 0 and 11250.
                    for (int i = 0; i < 6; i++)
                    {
                        Vector3 rearPosition = new Vector3(0, 0, 0);
                        if (i < 3)
                        {
                            rearPosition.X = 650f * size;
                            if (i == 0)
                            {
                                rearPosition.Z = -1125f * size;
                            }
                            if (i == 1)
                            {
                                rearPosition.Z = 0f * size;
                            }
                            if (i == 2)
                            {
                                rearPosition.Z = 1125f * size;
                            }
                        }
                        else
                        {
                            rearPosition.X = -650f * size;
                            if (i == 3)
                            {
                                rearPosition.Z = -1125f * size;
                            }
                            if (i == 4)
                            {
                                rearPosition.Z = 0f * size;
                            }
                            if (i == 5)
                            {
                                rearPosition.Z = 1125f * size;
                            }
                        }
                        // Each slot is rotated by the module's yaw only and then moved to its
                        // position, so the layout turns with the module.
                        Matrix rotation = Matrix.CreateRotationY(directionRadians.Y);
                        rearPosition = Vector3.Transform(rearPosition, rotation);
                        rearPosition += position;

                        shipGhost.drawTransparent = true;
                        shipGhost.drawTransparentAlpha = alpha;
                        this.shipGhost.objectAlpla = alpha;
                        // percentBuilt on the ghost follows the same progress as a 0 to 100 value.
                        shipGhost.percentBuilt = alpha * 100;
                        shipGhost.buildingScale.Y = alpha + 0.1f;
                        // The vertical scale begins at 0.1 so the ghost is never flat, and it is
                        // capped at 1.0 once progress reaches 90%.
                        if (shipGhost.buildingScale.Y > 1.0f) shipGhost.buildingScale.Y = 1.0f;

                        // Drawing the copies moves the one shared ghost, which overrides the
                        // position that Update computed. After Draw it stays at the last slot.
                        shipGhost.position = rearPosition;
                        shipGhost.directionRadians = directionRadians;

                        shipGhost.Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
            }
            // The module itself is drawn after the ghost copies, whether or not a preview was
            // shown.
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
