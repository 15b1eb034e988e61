/*
 * Defines a frigate shipyard building that queues frigate groups and animates their construction.
 * Initialize sets the building's economy and health stats, attaches a crane and six light fixtures
 * as entries in Weapons, and places six building nodes in a ring. SpawnUnit checks and deducts the
 * owner's resources, appends a UnitQueueObject and picks a ghost ship matching the head of
 * buildingQueue. Update drives the crane and light angles and opacity from the head entry's build
 * progress and spawns its light sprite effects once. Draw renders the ghost ship six times around
 * the yard with progress-based transparency, and all three treat buildingQueue[0] as the item
 * under construction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class ModuleFrigateShipyard : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;

            valueCredits = 20000;
            valueMetal = 40000;
            powerGenerated = 0;
            powerNeeded = 5;
            currentPowerGenerated = 0;
            currentPowerNeeded = 5;
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\E\\EFrigateShipyard");
            glassModel = content.Load<Model>("M\\B\\E\\EFrigateShipyardGlass");

            maxHealth = 100000;
            currentHealth = 100000;
            speed = 1f;

            size = 10f;
            modelRadius = 8000f;

            selectionSize = 0.5f;
            healthBarSize = 1.5f;

            // The rally point sits 50000 units along -Z from the spawn position, and destination
            // starts there too.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "frigateShipyard";

            // shipGhost starts null; SpawnUnit assigns a ghost when something is queued, and Draw
            // reads shipGhost.objectModel.
            shipGhost = null;

            destination = rallyPoint;

            // The attachments and nodes below are created after the base Initialize, and the node
            // ring is offset by position rather than initPosition.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            #region Weapons
            // Update matches attachments by the typeOfObject strings "frigateShipyardCrane" and
            // "frigateShipyardLights", not by their index in Weapons.
            FrigateShipyardCrane weapon1 = new FrigateShipyardCrane();
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;
            weapon1.relativePosition = new Vector3(0, 0, 0) * size;
            weapon1.weaponDirection = new Vector3(1, 0, 0);
            weapon1.owner = owner;
            weapon1.ownerObject = this;
            Weapons.Add(weapon1);

            // maxRange is copied from the crane's range, so the crane class controls it.
            maxRange = weapon1.range;

            FrigateShipyardLights weapon2 = new FrigateShipyardLights();
            // Six lights in one row, each starting rotated by a sixth of a full turn times its
            // index (0, about 1.047, 2.094 … radians), invisible at alpha 0 and ambient-lit.
            // Update counts lights in the same order and uses the same 2π/6 step with a hard-coded
            // 6 as their resting angle, so a different light count here has to be matched there.
            int numberOfLights = 6;
            int numberOfRows = 1;
            for (int i = 0; i < numberOfLights; i++)
            {
                for (int j = 0; j < numberOfRows; j++)
                {
                    weapon2 = new FrigateShipyardLights();
                    weapon2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                    weapon2.position = initPosition;
                    weapon2.wSpin.Y = (float)(6.2831853 / numberOfLights * i);
                    weapon2.objectAlpla = 0f;
                    weapon2.ambientOnly = true;

                    weapon2.relativePosition = new Vector3(0, 0, 0) * size;
                    weapon2.weaponDirection = new Vector3(1, 0, 0);
                    weapon2.owner = owner;
                    weapon2.ownerObject = this;
                    Weapons.Add(weapon2);
                }
            }
            #endregion

            #region Nodes
            // Six building nodes are spaced evenly on a circle of buildingRadius around the
            // building. For i = 1 the angle is π/3, giving X = 0.5·r and Z ≈ 0.866·r, and the
            // node's yaw is set to that same angle.
            float nodeAngle = 0f;
            int numberOfNodes = 6;
            for (int i = 0; i < numberOfNodes; i++)
            {
                BuildingNode buildingNode = new BuildingNode();
                nodeAngle = (float)(6.2831853 / numberOfNodes * i);
                Vector3 nodePosition = new Vector3(0, 0, 0);
                float currentBuildingRadius = buildingRadius;
                Random rand = new Random(game.RandomSeed());
                nodePosition.X = (float)(currentBuildingRadius * Math.Cos(nodeAngle));
                nodePosition.Y = 0;
                nodePosition.Z = (float)(currentBuildingRadius * Math.Sin(nodeAngle));
                nodePosition += position;
                buildingNode.Initialize(game, content, graphicsDevice, nodePosition, new Vector3(0, nodeAngle, 0));
                buildingNode.nodeOwner = this;
                buildingNodes.Add(buildingNode);
            }
            #endregion
        }
        #region UnitBuilding
        /// <summary>
        /// Queues a frigate group of type uType (1 to 5) once the shipyard is fully built. Any
        /// other value, including 0, passes the cost check but queues nothing.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            #region Cost
            if (percentBuilt == 100)
            {
                // A local that hides the canBuild field set in Initialize; it only records whether
                // the owner can afford this order.
                bool canBuild = false;
                // Every required cost resolves to 0 for all uType values, so the check below
                // reduces to finding a player whose factionName matches owner, and the deduction
                // subtracts nothing. The credit and ore costs recorded on the queue entries
                // further down are separate from these fields.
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
                if (uType == 3)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;

                }
                if (uType == 4)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;

                }
                if (uType == 5)
                {
                    requiredMetal = 0;
                    requiredCredits = 0;
                    requiredIP = 0;
                }


                // canBuild becomes true if any player with a matching factionName has enough
                // metal, credits and influence points. With no matching player nothing is queued.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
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
                                                canBuild = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (canBuild)
                {
                    // Deducts from every player whose factionName matches owner, not just the
                    // first.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }
                    #endregion
                    // Each branch builds a queue entry holding a new group object, a build time,
                    // and equal initial and remaining costs stored both as float and int. For
                    // example, uType 2 takes 25 with 20000 credits and 15000 ore.
                    if (uType == 1)
                    {
                        #region Frigate1Group
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new Frigate1Group();
                        uqo.objectType = "frigate1Group";
                        uqo.buildTime = 15;
                        uqo.initialCostCredits = 12500f;
                        uqo.remainingCostCredits = 12500f;
                        uqo.remainingCostCreditsInt = 12500;
                        uqo.initialCostOre = 12500f;
                        uqo.remainingCostOre = 12500f;
                        uqo.remainingCostOreInt = 12500;
                        buildingQueue.Add(uqo);
                        #endregion
                    }
                    if (uType == 2)
                    {
                        #region ArmoredCarrier
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new Frigate2Group();
                        uqo.objectType = "frigate2Group";
                        uqo.buildTime = 25;
                        uqo.initialCostCredits = 20000f;
                        uqo.remainingCostCredits = 20000f;
                        uqo.remainingCostCreditsInt = 20000;
                        uqo.initialCostOre = 15000f;
                        uqo.remainingCostOre = 15000f;
                        uqo.remainingCostOreInt = 15000;
                        buildingQueue.Add(uqo);
                        #endregion
                    }
                    if (uType == 3)
                    {
                        #region Frigate3Group
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new Frigate3Group();
                        uqo.objectType = "frigate3Group";
                        uqo.buildTime = 20;
                        uqo.initialCostCredits = 17500f;
                        uqo.remainingCostCredits = 17500f;
                        uqo.remainingCostCreditsInt = 17500;
                        uqo.initialCostOre = 17500f;
                        uqo.remainingCostOre = 17500f;
                        uqo.remainingCostOreInt = 17500;
                        buildingQueue.Add(uqo);
                        #endregion
                    }
                    if (uType == 4)
                    {
                        #region Frigate4Group
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new Frigate4Group();
                        uqo.objectType = "frigate4Group";
                        uqo.buildTime = 15;
                        uqo.initialCostCredits = 15000f;
                        uqo.remainingCostCredits = 15000f;
                        uqo.remainingCostCreditsInt = 15000;
                        uqo.initialCostOre = 15000f;
                        uqo.remainingCostOre = 15000f;
                        uqo.remainingCostOreInt = 15000;
                        buildingQueue.Add(uqo);
                        #endregion
                    }
                    if (uType == 5)
                    {
                        #region Frigate5Group
                        UnitQueueObject uqo = new UnitQueueObject();
                        uqo.gameObject = new Frigate5Group();
                        uqo.objectType = "frigate5Group";
                        uqo.buildTime = 25;
                        uqo.initialCostCredits = 20000f;
                        uqo.remainingCostCredits = 20000f;
                        uqo.remainingCostCreditsInt = 20000;
                        uqo.initialCostOre = 17500f;
                        uqo.remainingCostOre = 17500f;
                        uqo.remainingCostOreInt = 17500;
                        buildingQueue.Add(uqo);
                        #endregion
                    }

                    // The ghost is chosen from the head of the queue, not the newest entry, so
                    // queuing a second order rebuilds the ghost for the entry already at the head.
                    // Group names map to single ship classes, with frigate2Group giving
                    // BombFrigate and frigate5Group giving ArtilleryFrigate.
                    if (buildingQueue.Count > 0)
                    {


                        if (buildingQueue[0].objectType == "frigate1Group")
                        {
                            shipGhost = new Frigate1();
                            // The ghost is initialised at the shipyard's own position and
                            // directionRadians with id 0; Draw repositions it for each of its six
                            // slots.
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else if (buildingQueue[0].objectType == "frigate2Group")
                        {
                            shipGhost = new BombFrigate();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else if (buildingQueue[0].objectType == "frigate3Group")
                        {
                            shipGhost = new Frigate3();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else if (buildingQueue[0].objectType == "frigate4Group")
                        {
                            shipGhost = new Frigate4();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else if (buildingQueue[0].objectType == "frigate5Group")
                        {
                            shipGhost = new ArtilleryFrigate();
                            shipGhost.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, 0);
                            shipGhost.owner = owner;
                        }
                        else
                        {
                            // Clearing the model makes Draw skip ghost rendering.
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
        #endregion
        #region Update
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
            int counter = 0;
            float counter2 = 1f;
            // Elapsed seconds this frame, used directly as radians and alpha per second. At 60
            // frames per second each frame adds about 0.0167, so the crane needs about 31 frames,
            // roughly half a second, to reach π/6 ≈ 0.5236.
            float timer = (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f;
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "frigateShipyardCrane")
                {
                    if (buildingQueue.Count > 0)
                    {

                        if (buildingQueue[0].currentBuildTime > 0)
                        {
                            // During the first 90% of the build the crane swings up to π/6 and is
                            // clamped there; in the last 10% it swings back toward 0. With
                            // buildTime 15 the switch comes at currentBuildTime 13.5. While
                            // currentBuildTime is 0 the crane keeps its current angle.
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.9f)
                            {
                                if (Weapons[i].wSpin.Y + timer < (float)(Math.PI / 6f))
                                    Weapons[i].wSpin.Y += timer;
                                else
                                    Weapons[i].wSpin.Y = (float)(Math.PI / 6f);
                            }
                            else
                            {
                                // The decrement can go below 0 by up to one frame's timer; the
                                // next frame clamps it to 0.
                                if (Weapons[i].wSpin.Y > (float)0f)
                                    Weapons[i].wSpin.Y -= timer;
                                else
                                    Weapons[i].wSpin.Y = 0f;
                            }
                        }
                    }
                    else
                    {
                        // An empty queue snaps the crane back to 0 at once.
                        Weapons[i].wSpin.Y = (float)0f;
                    }
                }
                // counter is this light's index among the lights (0 to 5), so its resting angle
                // 2π/6·counter matches the one set in Initialize. Lights swing open to that angle
                // plus π/6, using the same 90% switch as the crane.
                if (Weapons[i].typeOfObject == "frigateShipyardLights")
                {

                    if (buildingQueue.Count > 0)
                    {
                        int numberOfLights = 6;
                        if (buildingQueue[0].currentBuildTime > 0f)
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.9f)
                            {
                                if (Weapons[i].wSpin.Y + timer < (float)(Math.PI / 6f) + (float)(6.2831853 / numberOfLights * counter))
                                    Weapons[i].wSpin.Y += timer;
                                else
                                    Weapons[i].wSpin.Y = (float)(Math.PI / 6f) + (float)(6.2831853 / numberOfLights * counter);
                            }
                            else
                            {
                                if (Weapons[i].wSpin.Y > (float)0f + (float)(6.2831853 / numberOfLights * counter))
                                    Weapons[i].wSpin.Y -= timer;
                                else
                                    Weapons[i].wSpin.Y = (float)(6.2831853 / numberOfLights * counter);
                            }
                        }
                        // Opacity uses its own window: once currentBuildTime passes 0.1 the light
                        // fades in at one unit per second until 80% of buildTime, then fades out.
                        if (buildingQueue[0].currentBuildTime > (float)(0.1f))
                        {
                            if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.8f)
                            {
                                if (Weapons[i].objectAlpla + timer < 1f)
                                    Weapons[i].objectAlpla += timer;
                                else
                                    Weapons[i].objectAlpla = 1f;
                            }
                            else
                            {
                                if (Weapons[i].objectAlpla > (float)0f)
                                    Weapons[i].objectAlpla -= timer;
                                else
                                    Weapons[i].objectAlpla = 0f;
                            }
                        }
                        if (counter >= numberOfLights)
                        {
                            Weapons[i].objectAlpla = 0f;
                        }
                    }
                    else
                    {
                        // With nothing queued every light is hidden and snapped to its resting
                        // angle.
                        Weapons[i].objectAlpla = 0f;
                        Weapons[i].wSpin.Y = (float)(6.2831853 / 6 * counter);
                    }
                    // counter2 starts at 1 and only increments after every sixth light, so each of
                    // the six lights added in Initialize gets wSize (0.99, 1, 1.4).
                    Weapons[i].wSize = new Vector3(1f - counter2 * 0.01f, 1f, 1.5f - counter2 * 0.1f);
                    counter++;
                    if (counter == 6)
                    {
                        counter = 0;
                        counter2++;
                    }
                }
            }


            // Effects are spawned once per queue entry. The buildEffectsSpawned flag lives on the
            // entry, so the next entry to reach the head spawns a new set.
            if (buildingQueue.Count > 0)
            {
                if (buildingQueue[0].buildEffectsSpawned == false)
                {
                    Vector3 rotation1 = new Vector3(0f, 0f, 0f);
                    int counter3 = 0;
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        if (Weapons[i].typeOfObject == "frigateShipyardLights")
                        {
                            counter3++;
                            bool shouldSpawnNow = true;
                            if (shouldSpawnNow)
                            {
                                // Nine layered sprites per light, 54 in all for six lights. j runs
                                // from 9 down to 1, giving sizes 19.55 to 19.95 and shape Z values
                                // from 0.95 to 1.35.
                                for (int j = 9; j > 0; j--)
                                {
                                    SpriteEffectEFrSLights sprite1 = new SpriteEffectEFrSLights();

                                    // The sprite is added to the list first and then configured
                                    // through the last list element, which is the sprite just
                                    // added.
                                    game.ActiveSpriteEffects.Add(sprite1);

                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, Weapons[i].position, rotation1, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 20f - j * 0.05f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].displayShape = new Vector3(1f, 1f - j * 0.01f, 1.4f - j * 0.05f);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].directionRadians.Y = Weapons[i].wSpin.Y;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                    // With lifespan 4000, fade-in ends at 1600 and fade-out starts
                                    // at 2800.
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 4000;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeInEnd = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.4f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOut = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOutStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.7f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 5f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(150, 200, 200);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].usesFixedTimer = true;
                                    // A random multiplier in [-0.25, -0.15), so each layer's timer
                                    // runs at a slightly different rate.
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fixedTimerMultiplier = -0.25f + (float)(unitRand.NextDouble() * 0.10f);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].followsUnit = true;
                                    // Each sprite is tied to this building's id and to weapon
                                    // index i, the light it was spawned on, and its timing follows
                                    // the production bar.
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].unitIDToFollow = id;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].alsoFollowsUnitWeapon = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].weaponIndexToFollow = i;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeBasedOnUnitProductionBar = true;
                                }
                            }
                        }
                    }
                    // The flag is set after the loop, so every light's sprites are spawned in the
                    // same frame.
                    buildingQueue[0].buildEffectsSpawned = true;
                }
            }
        }
        #endregion

        #region DrawPreShip
        /// <summary>
        /// Renders the head entry's ghost as six copies around the yard, each drawn in two passes
        /// with different opacity. Nothing is drawn when the ghost has no model or the queue is
        /// empty.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (shipGhost.objectModel != null)
            {
                if (buildingQueue.Count > 0)
                {
                    float percentageConstructed = 0;
                    percentageConstructed = buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime;
                    float angleSkew = 0;
                    int numberOfShips = 6;
                    for (int i = 0; i < numberOfShips; i++)
                    {
                        // Ghost i sits at angle 5π/6 − i·π/3 minus the building's yaw, so the ring
                        // turns with the building. For i = 0 and yaw 0 that is 5π/6, placing it at
                        // X ≈ −20785, Z = 12000 on a 24000 radius, 7000 above the building.
                        angleSkew = -directionRadians.Y - (float)(6.2831853 / numberOfShips * i) + (float)(Math.PI / 6f) + (float)(4*Math.PI / 6f);
                        Vector3 shipPosition = new Vector3(0, 0, 0);
                        float currentBuildingRadius = 24000;
                        shipPosition.X = (float)(currentBuildingRadius * Math.Cos(angleSkew));
                        shipPosition.Y = 7000f;
                        shipPosition.Z = (float)(currentBuildingRadius * Math.Sin(angleSkew));
                        shipPosition += position;
                        shipGhost.drawTransparent = true;
                        shipGhost.drawTransparentAlpha = percentageConstructed;
                        shipGhost.objectAlpla = percentageConstructed;
                        shipGhost.percentBuilt = percentageConstructed * (float)(100f);
                        shipGhost.buildingScale.Y = percentageConstructed + 0.1f;
                        if (shipGhost.buildingScale.Y > 1f)
                            shipGhost.buildingScale.Y = 1f;
                        shipGhost.position = shipPosition;
                        // The ghost's yaw is −angleSkew + π, so each copy turns with its slot on
                        // the ring.
                        shipGhost.directionRadians = new Vector3(0f, -angleSkew + (float)Math.PI, 0f);
                        

                        // Progress is remapped so the first 10% of buildTime shows nothing and the
                        // rest stretches to 0..1: buildTime 15 and currentBuildTime 6 give (6 −
                        // 1.5) / 13.5 ≈ 0.33. Values below 0 are clamped. buildingScale.Y is
                        // progress + 0.1 capped at 1, so the ghost grows from 0.1 and reaches full
                        // height at 90% progress.
                        float skewer = (0.1f);
                        percentageConstructed = (buildingQueue[0].currentBuildTime - buildingQueue[0].buildTime * skewer) / (buildingQueue[0].buildTime * (1f - skewer));
                        if (percentageConstructed < 0f)
                            percentageConstructed = 0f;
                        shipGhost.drawTransparent = true;
                        shipGhost.drawTransparentAlpha = percentageConstructed;
                        shipGhost.objectAlpla = percentageConstructed;
                        shipGhost.percentBuilt = percentageConstructed * (float)(100f);
                        shipGhost.buildingScale.Y = percentageConstructed + 0.1f;
                        if (shipGhost.buildingScale.Y > 1f)
                            shipGhost.buildingScale.Y = 1f;
                        shipGhost.DrawShipGhost(gameTime, graphicsDevice, View, Projection, true);
                        shipGhost.DrawShipGhostGlass(gameTime, graphicsDevice, View, Projection, true);

                        // Second-pass alpha is 0 before 10% of buildTime, rises linearly to 1 at
                        // 50% and falls back to 0 at 100%. With buildTime 20, currentBuildTime 6
                        // gives (6 − 2) / (10 − 2) = 0.5, and 15 gives 1 − 5/10 = 0.5.
                        if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * skewer)
                        {
                            shipGhost.objectAlpla = 0f;
                        }
                        else if (buildingQueue[0].currentBuildTime < buildingQueue[0].buildTime * 0.5f)
                        {
                            shipGhost.objectAlpla = (buildingQueue[0].currentBuildTime - buildingQueue[0].buildTime * skewer) / (buildingQueue[0].buildTime * 0.5f - buildingQueue[0].buildTime * skewer);
                        }
                        else
                        {
                            shipGhost.objectAlpla = 1f - (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * 0.5f)) / ((buildingQueue[0].buildTime * 0.5f));
                        }
                        shipGhost.DrawShipGhost(gameTime, graphicsDevice, View, Projection, false);
                        shipGhost.DrawShipGhostGlass(gameTime, graphicsDevice, View, Projection, false);
                    }
                    
                }
            }
        }
        #endregion

    }
}
