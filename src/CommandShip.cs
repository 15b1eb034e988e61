/*
 * Runs a movable command hull that carries twelve fixed attachment nodes and builds multi-node
 * modules onto them. Initialize loads a model for the owner's tech level, sets stats and hit
 * spheres, and lays out the nodes in hull-local space. Update runs every frame: it follows the
 * owner's tech level with a five-second upgrade fade, re-marks which nodes are occupied, and keeps
 * attached modules and their weapons on the hull. For the owning player's selected ship, or for a
 * pending AI request, Update also finds a ghost placement near the cursor and builds when the
 * player clicks. A placement goes through FindGhostPosition and CheckGhostLayout, which fill
 * nodesToBuildC; BuildMainModule then creates the module and BuildModules puts a connecting node
 * on each chosen node. BuildPresetStation uses the same path through buildAI, and these steps
 * share objectToBuild, ghostRotation, nodesToBuildC and buildingBeingBuilt.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EmpyreanFrontier
{
    //-----------------------------------------------------------------
    // CommandShip Class
    //
    // The command ship on each opponent's ships
    //-----------------------------------------------------------------
    public class CommandShip : BuildingModule
    {
        /// <summary>
        /// The twelve hull nodes made in Initialize. Each node's offsetPosition is fixed in
        /// hull-local space, and its world position is rebuilt from the hull's position and
        /// rotation on every Update. Its occupied flag is also cleared and worked out again on
        /// every Update.
        /// </summary>
        public List<BuildingNode> activeNodes = new List<BuildingNode>();
        /// <summary>
        /// One ghost for each hull node the selected module type needs, rebuilt by
        /// ChooseStructureGhost. Their ghostOffset values form the spacing pattern that
        /// CheckGhostLayout matches against free hull nodes.
        /// </summary>
        public List<ConnectingGhostModel> connectingGhosts = new List<ConnectingGhostModel>();
        /// <summary>
        /// Transparent preview of the module being placed. BuildMainModule creates the real module
        /// at this ghost's position.
        /// </summary>
        public ConnectingGhostModel buildingGhost = new ConnectingGhostModel();

        /// <summary>
        /// Passed to BuildMainModule. A value of -1 takes a fresh index from game.FindNextNewIndex;
        /// any other value is used as the id and marks the module as placed from a save game.
        /// </summary>
        public int idToBuild = -1;

        public Model directionCircleCC;

        /// <summary>
        /// World point that FindGhostPosition measures node distances from. Update copies it from
        /// the 3D cursor for player builds; for AI builds BuildPresetStation sets it from an offset
        /// to the hull.
        /// </summary>
        public Vector3 cursorPos = new Vector3();

        /// <summary>
        /// Last module made by BuildMainModule. BuildConnectingNode adds each new connecting node
        /// to this module's supportingModules, and Update averages those nodes to place the module.
        /// </summary>
        public ShipBuildingModule buildingBeingBuilt = null;

        /// <summary>
        /// Tech level the hull model currently shows. When it differs from the owner's techLevel,
        /// Update starts an upgrade and then sets this field to the new level, so each change
        /// triggers only once.
        /// </summary>
        public int techLevelCC = 1;

        /// <summary>
        /// Set only for the length of BuildPresetStation. While it is true, SetBuildingCooldown
        /// leaves no cooldown and BuildMainModule sets the first queue entry's build time to zero.
        /// </summary>
        public bool buildsInstantly = false;
        
        /// <summary>
        /// Yaw the ghost and new modules face: the hull's yaw plus π/2 for nodes on the +Z side,
        /// and minus π/2 for nodes on the -Z side.
        /// </summary>
        public float ghostRotation = 0;
        /// <summary>
        /// Lets Update rebuild the ghosts only on frames when ghostRotation has changed, rather
        /// than on every frame.
        /// </summary>
        public float lastGhostRotation = 0;

        public bool isUpgradingCC = false;
        /// <summary>
        /// Seconds left in the upgrade fade. It starts at 5 and counts down by real frame time.
        /// </summary>
        public float upgradingCCTimer = 0;

        /// <summary>
        /// Model of the next tier, drawn transparent and growing in over the current hull while
        /// isUpgradingCC is set.
        /// </summary>
        public ConnectingGhostModel upgradeModel = new ConnectingGhostModel();

        /// <summary>
        /// Hull nodes the current ghost would cover. FindGhostPosition clears it and
        /// CheckGhostLayout fills it, and BuildModules puts one connecting node on each entry.
        /// Update refuses to build while it is empty.
        /// </summary>
        public List<BuildingNode> nodesToBuildC = new List<BuildingNode>();

        /// <summary>
        /// One-shot request to place objectToBuild at cursorPos without the mouse. Update clears it
        /// as soon as it runs the build check, whether or not the build succeeds.
        /// </summary>
        public bool buildAI = false;

        /// <summary>
        /// Fills in this type's stats, models and hit spheres before base.Initialize, then sets
        /// movable and creates the nodes afterwards. The node loop reads the game and position
        /// fields rather than the parameters.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            isNonCombat = true;

            valueCredits = 15000;
            valueMetal = 30000;

            typeOfObject = "CommandShip";

            // Looked up by owner, so owner has to be set before Initialize is called. The result
            // is kept and read on every Update to follow tech level changes.
            objectPlayerData = game1.level1.getPlayerData(owner);

        
            // Tech levels 1 to 4 each pick their own hull and glass models, and any other value
            // falls back to tier 1. Update repeats this same mapping both for the upgrade preview
            // and for the final model swap.
            if (objectPlayerData.techLevel == 1)
            {
                objectModel = content.Load<Model>("M/B/U/UCommandShip1");
                glassModel = content.Load<Model>("M/B/U/UCommandShip1Glass");
            }
            else if (objectPlayerData.techLevel == 2)
            {
                objectModel = content.Load<Model>("M/B/U/UCommandShip2");
                glassModel = content.Load<Model>("M/B/U/UCommandShip2Glass");
            }
            else if (objectPlayerData.techLevel == 3)
            {
                objectModel = content.Load<Model>("M/B/U/UCommandShip3");
                glassModel = content.Load<Model>("M/B/U/UCommandShip3Glass");
            }
            else if (objectPlayerData.techLevel == 4)
            {
                objectModel = content.Load<Model>("M/B/U/UCommandShip4");
                glassModel = content.Load<Model>("M/B/U/UCommandShip4Glass");
            }
            else
            {
                objectModel = content.Load<Model>("M/B/U/UCommandShip1");
                glassModel = content.Load<Model>("M/B/U/UCommandShip1Glass");
            }

            directionCircleCC = content.Load<Model>("M/selectionCircleDirection");
            
            ramDamage = 200;
            maxHealth = 200000;
            currentHealth = 200000;
            // 250 / 20 gives 12.5; turningSpeed below works out to 0.00025.
            speed = 250f / 20;
            turningSpeed = .25f / 1000f;
            size = 10;

            displayScale = 1;
            
            isSelectable = true;
            hasRangeCircle = false;
            modelRadius = 3000;
            selectionSize = .45f;

            healthBarSize = 2;

            maxRange = 0;

            // Id 0 and the spawn point are placeholders here, because Update replaces this model's
            // meshes when an upgrade starts and Draw moves it onto the hull.
            upgradeModel.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);

            // Starts with a placeholder model at a quarter alpha. ChooseStructureGhost swaps in
            // the selected module's model.
            buildingGhost.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            buildingGhost.drawTransparent = true;
            Model tempModel = content.Load<Model>("M/B/E/ECommandCenter");
            buildingGhost.setObjectModel(tempModel);
            buildingGhost.size = size;
            buildingGhost.objectAlpla = .25f;

            isBuilding = true;

            // Six hit spheres in mirrored pairs along local X, centred at ±20000, ±30000 and
            // ±40000. Their radii are 18000, about 17000 (5666.67 × 3) and 20000.
            hasMultipleHitSpheres = true;
            BoundingSphere newSphereInfo;

            newSphereInfo = new BoundingSphere();
            newSphereInfo.Center = new Vector3(20000, 0, 0);
            newSphereInfo.Radius = 6000 * 3;
            multipleHitSpheres.Add(newSphereInfo);

            newSphereInfo = new BoundingSphere();
            newSphereInfo.Center = new Vector3(-20000, 0, 0);
            newSphereInfo.Radius = 6000 * 3;
            multipleHitSpheres.Add(newSphereInfo);

            newSphereInfo = new BoundingSphere();
            newSphereInfo.Center = new Vector3(30000, 0, 0);
            newSphereInfo.Radius = 5666.666666f * 3;
            multipleHitSpheres.Add(newSphereInfo);

            newSphereInfo = new BoundingSphere();
            newSphereInfo.Center = new Vector3(-30000, 0, 0);
            newSphereInfo.Radius = 5666.666666f * 3;
            multipleHitSpheres.Add(newSphereInfo);

            newSphereInfo = new BoundingSphere();
            newSphereInfo.Center = new Vector3(40000, 0, 0);
            newSphereInfo.Radius = 20000;
            multipleHitSpheres.Add(newSphereInfo);

            newSphereInfo = new BoundingSphere();
            newSphereInfo.Center = new Vector3(-40000, 0, 0);
            newSphereInfo.Radius = 20000;
            multipleHitSpheres.Add(newSphereInfo);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            movable = true;

            // The hull starts complete. This matters because Update's build check requires
            // percentBuilt to be at least 100.
            percentBuilt = 100;

            // With size 10 and hScale 900, the spacing is 9000. Nodes 0 to 5 get X = 9000i − 25000
            // (so −25000, −16000, …, 20000) and Z = 22500. Nodes 6 to 11 are moved back by 54000
            // in X and mirrored to Z = −22500, giving a second row of six with the same X values.
            for (int i = 0; i < 12; i++)
            {
                BuildingNode newNode = new BuildingNode();
                Vector3 nodeOffset = new Vector3(0, 0, 0);

                Random rand = new Random(game.RandomSeed());
                
                float hScale = 150 * 6;
                
                nodeOffset.X = (i * hScale * size - 3 * hScale * size ) + (200 * size);
                nodeOffset.Y = 0;
                nodeOffset.Z = 1500 * 1.5f * size;

                if (i >= 6)
                {
                    nodeOffset.Z = nodeOffset.Z * -1;
                    nodeOffset.X = nodeOffset.X - 6 * hScale * size;
                }

                newNode.Initialize(game, content, graphicsDevice, position + nodeOffset, new Vector3(0, 0, 0));
                // The sign of offsetPosition.Z records which side of the hull a node is on. That
                // side later decides the ±π/2 yaw of any module built there.
                newNode.offsetPosition = nodeOffset;
                // BuildConnectingNode follows nodeOwner back to this hull to link new connecting
                // nodes to it.
                newNode.nodeOwner = this;
                activeNodes.Add(newNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Moves attached modules into the hull's current star system, removing each one from
            // the old system's object grid and adding it to the new one.
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                if (shipBuildingModules[i].currentSystem.systemID != currentSystem.systemID)
                {
                    shipBuildingModules[i].currentSystem.objectGrid.RemoveID(shipBuildingModules[i]);
                    shipBuildingModules[i].currentSystem = currentSystem;
                    currentSystem.objectGrid.AddID(shipBuildingModules[i]);
                }
            }
            
            // Example: the owner goes from level 1 to 2. The timer is set to 5, the tier-2 meshes
            // load into upgradeModel, and techLevelCC becomes 2 so this branch does not fire
            // again. The hull itself keeps its old model until the timer runs out.
            if (objectPlayerData.techLevel != techLevelCC)
            {
                isUpgradingCC = true;
                upgradingCCTimer = 5;
                techLevelCC = objectPlayerData.techLevel;
                if (objectPlayerData.techLevel == 1)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M/B/U/UCommandShip1");
                    upgradeModel.glassModel = game.Content.Load<Model>("M/B/U/UCommandShip1Glass");
                }
                else if (objectPlayerData.techLevel == 2)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M/B/U/UCommandShip2");
                    upgradeModel.glassModel = game.Content.Load<Model>("M/B/U/UCommandShip2Glass");
                }
                else if (objectPlayerData.techLevel == 3)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M/B/U/UCommandShip3");
                    upgradeModel.glassModel = game.Content.Load<Model>("M/B/U/UCommandShip3Glass");
                }
                else if (objectPlayerData.techLevel == 4)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M/B/U/UCommandShip4");
                    upgradeModel.glassModel = game.Content.Load<Model>("M/B/U/UCommandShip4Glass");
                }
                else
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M/B/U/UCommandShip1");
                    upgradeModel.glassModel = game.Content.Load<Model>("M/B/U/UCommandShip1Glass");
                }
            }

            // At tech level 1 any upgrade in progress is cancelled, so that level never shows the
            // fade.
            if (objectPlayerData.techLevel == 1)
            {
                isUpgradingCC = false;
                upgradingCCTimer = 0;
                techLevelCC = objectPlayerData.techLevel;
            }

            if (isUpgradingCC)
            {
                // Milliseconds divided by 1000 gives seconds. At about 16.7 ms per frame, the
                // 5-second timer runs out after roughly 300 frames.
                upgradingCCTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                
            }

            // The model swap happens only once the timer has run out. This keeps the old hull
            // visible under the growing preview until then.
            if (isUpgradingCC && upgradingCCTimer <= 0)
            {
                if (objectPlayerData.techLevel == 1)
                {
                    objectModel = game.Content.Load<Model>("M/B/U/UCommandShip1");
                    glassModel = game.Content.Load<Model>("M/B/U/UCommandShip1Glass");
                }
                else if (objectPlayerData.techLevel == 2)
                {
                    objectModel = game.Content.Load<Model>("M/B/U/UCommandShip2");
                    glassModel = game.Content.Load<Model>("M/B/U/UCommandShip2Glass");
                }
                else if (objectPlayerData.techLevel == 3)
                {
                    objectModel = game.Content.Load<Model>("M/B/U/UCommandShip3");
                    glassModel = game.Content.Load<Model>("M/B/U/UCommandShip3Glass");
                }
                else if (objectPlayerData.techLevel == 4)
                {
                    objectModel = game.Content.Load<Model>("M/B/U/UCommandShip4");
                    glassModel = game.Content.Load<Model>("M/B/U/UCommandShip4Glass");
                }
                else
                {
                    objectModel = game.Content.Load<Model>("M/B/U/UCommandShip1");
                    glassModel = game.Content.Load<Model>("M/B/U/UCommandShip1Glass");
                }
                isUpgradingCC = false;
            }

            // Drops modules whose id no longer resolves in the game's object list. The loop runs
            // backwards so that RemoveAt does not skip the entry that moves into the freed slot.
            for (int i = shipBuildingModules.Count - 1; i >= 0; i--)
            {
                if (game.FindObjectWithIndex(shipBuildingModules[i].id) == -1)
                {
                    shipBuildingModules.RemoveAt(i);
                }
            }

            // Occupancy is rebuilt from scratch each frame. A node counts as occupied only while
            // some attached module has a supporting connecting node centred within 10 units of it,
            // so nodes free up as soon as their modules disappear.
            for (int i = 0; i < activeNodes.Count; i++)
            {
                activeNodes[i].occupied = false;
            }

            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                for (int j = 0; j < shipBuildingModules[i].supportingModules.Count; j++)
                {
                    for (int k = 0; k < activeNodes.Count; k++)
                    {
                        if (Vector3.Distance(activeNodes[k].position, shipBuildingModules[i].supportingModules[j].centerNode.position) < 10)
                        {
                            activeNodes[k].occupied = true;
                        }
                    }
                }
            }

            // The "null" text is a sentinel string for 'nothing selected', not a null reference,
            // and the whole class compares against it.
            if (objectToBuild == "null")
            {
                placingBuilding = false;
            }
            else
            {
                placingBuilding = true;
            }
            // A ship that is not selected drops its pending choice, unless an AI build is waiting
            // to use it.
            if(!isSelected && !buildAI)
            {
                objectToBuild = "null";
            }

            // The ghost set is rebuilt once for each change of objectToBuild, before the placement
            // code below reads it.
            if (objectToBuildChanged)
            {
                ChooseStructureGhost();
                objectToBuildChanged = false;
            }

            // Each module sits at the average of its supporting nodes. For example, nodes at X
            // −25000 and −16000 in the same row place it at −20500. Its yaw is the hull's yaw plus
            // π/2 if the first support lies on the +Z side, otherwise minus π/2, and weapons
            // follow at their wOffset.
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                shipBuildingModules[i].directionRadians = this.directionRadians;
                if (shipBuildingModules[i].supportingModules.Count > 0)
                {
                    shipBuildingModules[i].position = new Vector3(0, 0, 0);

                    for (int j = 0; j < shipBuildingModules[i].supportingModules.Count; j++)
                    {
                        shipBuildingModules[i].position += shipBuildingModules[i].supportingModules[j].centerNode.position;
                    }

                    shipBuildingModules[i].position /= shipBuildingModules[i].supportingModules.Count;


                    if (shipBuildingModules[i].supportingModules[0].centerNode.offsetPosition.Z > 0)
                    {
                        shipBuildingModules[i].directionRadians.Y = directionRadians.Y + (float)(Math.PI / 2);
                    }
                    else
                    {
                        shipBuildingModules[i].directionRadians.Y = directionRadians.Y - (float)(Math.PI / 2);
                    }
                }

                for (int j = 0; j < shipBuildingModules[i].Weapons.Count; j++)
                {
                    shipBuildingModules[i].Weapons[j].position = shipBuildingModules[i].position + shipBuildingModules[i].Weapons[j].wOffset;
                }
            }


            // Each connecting module sits on its centre node. Its own buildingNodes are spaced
            // evenly on a circle of buildingRadius, at angle 2πj/n minus the hull's yaw; with n =
            // 4 that gives 0, π/2, π and 3π/2, shifted by the yaw.
            for (int i = 0; i < connectingModules.Count; i++)
            {
                connectingModules[i].position = connectingModules[i].centerNode.position;
                connectingModules[i].directionRadians = this.directionRadians;

                for (int j = 0; j < connectingModules[i].buildingNodes.Count; j++)
                {
                    float radAngle = (float)( 2 * Math.PI / connectingModules[i].buildingNodes.Count * j) - directionRadians.Y;

                    float gRadius = buildingRadius;

                    connectingModules[i].buildingNodes[j].position.X = (float)(gRadius * Math.Cos(radAngle));
                    connectingModules[i].buildingNodes[j].position.Y = 0;
                    connectingModules[i].buildingNodes[j].position.Z = (float)(gRadius * Math.Sin(radAngle));

                    connectingModules[i].buildingNodes[j].position += connectingModules[i].position;
                }
            }

            // The placement logic runs only for the owning player's selected ship or for an AI
            // build request.
            if ((isSelected && owner == "player") || buildAI)
            {
                if (objectToBuild != "null")
                {
                    if (!buildAI)
                    {
                        // AI builds keep the cursorPos that BuildPresetStation set, instead of
                        // following the mouse.
                        cursorPos = game.cursor3D.position;
                    }
                    FindGhostPosition(cursorPos);

                    // ghostRotation changes when FindGhostPosition moves the ghost to the other
                    // side of the hull. When that happens the ghost set is rebuilt and the new
                    // value is remembered.
                    if(ghostRotation != lastGhostRotation)
                    {
                        ChooseStructureGhost();
                        lastGhostRotation = ghostRotation;
                    }

                    bool mouseOverGame = false;

                    // The pointer counts as over the game only when it is strictly inside the back
                    // buffer and not over the interface.
                    if (Mouse.GetState().X > 0 && Mouse.GetState().X < game.graphics.PreferredBackBufferWidth && Mouse.GetState().Y > 0 && Mouse.GetState().Y < game.graphics.PreferredBackBufferHeight)
                    {
                        mouseOverGame = true;
                    }

                    if(game.mouseOverInterface)
                    {
                        mouseOverGame = false;
                    }

                    bool leftButtonDown = false;

                    // The placeModules setting picks which mouse button places modules;
                    // leftButtonDown holds the state of whichever button was chosen.
                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed)
                        {
                            leftButtonDown = true;
                        }
                    }
                    else
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                        {
                            leftButtonDown = true;
                        }
                    }

                    
                    // A press over the game area is latched in mousePressed and stays set across
                    // frames until a placement attempt uses it.
                    if (leftButtonDown)
                    {
                        if (mouseOverGame)
                        {
                            mousePressed = true;
                        }
                    }

                    // This flag is true while the placement button is up. Combined with the
                    // latched press, placement fires when the button is released after a press
                    // inside the game area.
                    bool leftButtonDownPrevFrame = false;

                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Released)
                        {
                            leftButtonDownPrevFrame = true;
                        }
                    }
                    else
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Released)
                        {
                            leftButtonDownPrevFrame = true;
                        }
                    }

                    // Both flags are cleared before the checks run, so a failed attempt is not
                    // retried on the next frame.
                    if ((mousePressed && leftButtonDownPrevFrame != false && mouseOverGame != false) || buildAI)
                    {
                        mousePressed = false;
                        buildAI = false;
                        CheckBuildingRequirements();
                        // All of these must hold: a type is chosen, the cooldown is zero, hasMoney
                        // is set, the tech level is high enough, the hull is fully built, and
                        // FindGhostPosition found at least one node. Note that hasMoney is set by
                        // CheckBuildingRequirements from the tech level alone.
                        if (objectToBuild != "null" && buildingCooldown == 0 && hasMoney == true && objectPlayerData.techLevel >= requiredTechLevel && percentBuilt >= 100 && nodesToBuildC.Count != 0)
                        {
                            // The main module is built first so that its id can be passed on as
                            // supportingID. Each connecting node made by BuildModules is then
                            // attached to it through buildingBeingBuilt.
                            int tempMID = BuildMainModule(idToBuild);
                            BuildModules(tempMID);

                            // The cooldown is set only after BuildModules runs. BuildMainModule
                            // and BuildModules both zero it, so the early-return guard in
                            // BuildAtClosestNode does not block the node builds.
                            SetBuildingCooldown();

                            // Holding the QueueMove binding keeps the same module type selected,
                            // so the player can place it again.
                            if (!game.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
                            {
                                objectToBuild = "null";
                            }
                        }
                    }
                }


                
            }

            // Centres the ghost pattern on buildingGhost and turns it with the hull. Example: the
            // fighter shipyard offsets −9000 and 0 average to −4500, so the two ghosts sit 4500 to
            // either side of the ghost along the rotated X axis.
            if ((isSelected && owner == "player") || buildAI)
            {
                if (objectToBuild != "null")
                {
                    Vector3 avgOffset = new Vector3(0, 0, 0);
                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        avgOffset += connectingGhosts[i].ghostOffset;
                    }
                    if (connectingGhosts.Count > 0)
                    {
                        avgOffset /= connectingGhosts.Count;
                    }
                    Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        connectingGhosts[i].position = buildingGhost.position - Vector3.Transform(connectingGhosts[i].ghostOffset - avgOffset, rotationMatrix);
                        connectingGhosts[i].percentBuilt = 100;
                    }
                }
            }

            // Each node's world position is the hull position plus its local offset rotated by X,
            // then Y, then Z.
            for (int i = 0; i < activeNodes.Count; i++)
            {
                Matrix testMatrix = Matrix.CreateRotationX(directionRadians.X) * Matrix.CreateRotationY(directionRadians.Y) * Matrix.CreateRotationZ(directionRadians.Z);

                activeNodes[i].position = activeNodes[i].offsetPosition;

                Vector3 tNOffset = Vector3.Transform(activeNodes[i].position, testMatrix);

                activeNodes[i].position = position + tNOffset;
            }

            // The node and module passes are repeated after base.Update, so they use the hull's
            // position and rotation as they stand at the end of the frame.
            base.Update(gameTime);

            for (int i = 0; i < activeNodes.Count; i++)
            {
                Matrix testMatrix = Matrix.CreateRotationX(directionRadians.X) * Matrix.CreateRotationY(directionRadians.Y) * Matrix.CreateRotationZ(directionRadians.Z);

                activeNodes[i].position = activeNodes[i].offsetPosition;

                Vector3 tNOffset = Vector3.Transform(activeNodes[i].position, testMatrix);

                activeNodes[i].position = position + tNOffset;

            }

            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                shipBuildingModules[i].directionRadians = this.directionRadians;
                if (shipBuildingModules[i].supportingModules.Count > 0)
                {
                    shipBuildingModules[i].position = new Vector3(0, 0, 0);

                    for (int j = 0; j < shipBuildingModules[i].supportingModules.Count; j++)
                    {
                        shipBuildingModules[i].position += shipBuildingModules[i].supportingModules[j].centerNode.position;
                    }

                    shipBuildingModules[i].position /= shipBuildingModules[i].supportingModules.Count;


                    if (shipBuildingModules[i].supportingModules[0].centerNode.offsetPosition.Z > 0)
                    {
                        shipBuildingModules[i].directionRadians.Y = directionRadians.Y + (float)(Math.PI / 2);
                    }
                    else
                    {
                        shipBuildingModules[i].directionRadians.Y = directionRadians.Y - (float)(Math.PI / 2);
                    }
                }

                for (int j = 0; j < shipBuildingModules[i].Weapons.Count; j++)
                {
                    shipBuildingModules[i].Weapons[j].position = shipBuildingModules[i].position + shipBuildingModules[i].Weapons[j].wOffset;
                }
            }
        }

        /// <summary>
        /// Tests whether the ghost pattern fits when currentNode is the anchor. For each ghost it
        /// looks for a free hull node within 10 units of anchor offset plus ghost offset. X, Y and
        /// Z return the anchor offset minus the mean of the matched nodes' offsets, and W is 1 only
        /// when every ghost matched. Matched nodes are appended to nodesToBuildC, and node indices
        /// go into game.CShipNodesTemp.
        /// </summary>
        public virtual Vector4 CheckGhostLayout(BuildingNode currentNode)
        {
            float ghostDistance = -1;
            bool placementOkay = false;

            Vector3 ghostOffset = new Vector3(0, 0, 0);

            // Works on a copy of the ghost list; the node loop below only reads it.
            List<ConnectingGhostModel> tempGhosts = new List<ConnectingGhostModel>();

            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                tempGhosts.Add(connectingGhosts[i]);
            }

            int modulesAtNode = 0;
            
            for (int i = 0; i < activeNodes.Count; i++)
            {
                for (int j = 0; j < tempGhosts.Count; j++)
                {
                    float testNodeDistance = Vector3.Distance(tempGhosts[j].ghostOffset + currentNode.offsetPosition, activeNodes[i].offsetPosition);

                    // Nodes sit 9000 apart, so at most one node can fall within 10 units of any
                    // target. This makes the count equal the ghost count only when every ghost
                    // found its own free node.
                    if (testNodeDistance < 10 && activeNodes[i].occupied == false)
                    {
                        modulesAtNode++;
                        game.CShipNodesTemp.Add(i);
                        nodesToBuildC.Add(activeNodes[i]);
                    }
                }
            }

            // Example: fighter shipyard offsets −9000 and 0 anchored on node 1 (X −16000) look for
            // X −25000 and −16000. Nodes 0 and 1 are found, so the mean is −20500 and the returned
            // X is −16000 − (−20500) = 4500.
            if(modulesAtNode == tempGhosts.Count )
            {
                placementOkay = true;
                ghostDistance = 1;

                for(int i = 0; i < nodesToBuildC.Count; i++)
                {
                    ghostOffset += nodesToBuildC[i].offsetPosition;
                }
                if (nodesToBuildC.Count > 0)
                {
                    ghostOffset /= nodesToBuildC.Count;
                }
                ghostOffset = currentNode.offsetPosition - ghostOffset;

            }
            Vector4 returnInfo = new Vector4(ghostOffset.X, ghostOffset.Y, ghostOffset.Z, 0);
            // The 999 entry is appended after the indices on every call, whether or not the layout
            // fits.
            game.CShipNodesTemp.Add(999);
            if (placementOkay && ghostDistance != -1)
            {
                returnInfo.W = 1;
                return returnInfo;
            }

            return returnInfo;
        }

        /// <summary>
        /// Sorts the free nodes by distance to gPosition, then tries each one in order as an anchor
        /// through CheckGhostLayout. The first fit places the ghost at the average world position
        /// of the matched nodes, sets its yaw from the anchor's side, and stops. If nothing fits,
        /// nodesToBuildC is left empty and the ghost stays where it was.
        /// </summary>
        public virtual void FindGhostPosition(Vector3 gPosition)
        {
            List<BuildingNode> listOfNodes = new List<BuildingNode>();
            List<BuildingNode> listOfSortedNodes = new List<BuildingNode>();

            for(int i = 0; i < activeNodes.Count; i++)
            {
                if(!activeNodes[i].occupied)
                {
                    listOfNodes.Add(activeNodes[i]);
                }
            }

            // Selection sort over at most twelve nodes. Because the comparison uses <=, a later
            // node wins a tie in distance.
            while(listOfNodes.Count > 0)
            {
                float closestDistance = -1;
                int closestNode = 0;
                for(int i = 0; i < listOfNodes.Count; i++)
                {
                    float testDistance = Vector3.Distance(listOfNodes[i].position, gPosition);
                    if (testDistance <= closestDistance || closestDistance == -1)
                    {
                        closestDistance = Vector3.Distance(listOfNodes[i].position, gPosition);
                        closestNode = i;
                    }
                }

                listOfSortedNodes.Add(listOfNodes[closestNode]);
                listOfNodes.RemoveAt(closestNode);
            }
            

            nodesToBuildC.Clear();
            for(int i = 0; i < listOfSortedNodes.Count; i++)
            {
                Vector4 ghostInfo = CheckGhostLayout(listOfSortedNodes[i]);
                Vector3 ghostOffset = new Vector3(ghostInfo.X, ghostInfo.Y, ghostInfo.Z);
                if (ghostInfo.W > 0)
                {
                    // With no connecting ghosts, the fit passes trivially with an empty node list.
                    // The ghost then lands at the anchor minus its own local offset, and Update
                    // refuses the build because nodesToBuildC is empty.
                    buildingGhost.position = listOfSortedNodes[i].position - ghostOffset;

                    
                    if (nodesToBuildC.Count > 0)
                    {
                        buildingGhost.position = new Vector3(0, 0, 0);

                        for (int j = 0; j < nodesToBuildC.Count; j++)
                        {
                            buildingGhost.position += nodesToBuildC[j].position;
                        }

                        buildingGhost.position /= nodesToBuildC.Count;
                    }
                    buildingGhost.directionRadians = this.directionRadians;
                    // Nodes on the +Z side turn the module by +π/2 from the hull's yaw, and nodes
                    // on the -Z side turn it by −π/2. ghostRotation records this so
                    // BuildMainModule and BuildConnectingNode can use it.
                    if (listOfSortedNodes[i].offsetPosition.Z > 0)
                    {
                        buildingGhost.directionRadians.Y = directionRadians.Y + (float)(Math.PI / 2);
                        ghostRotation = directionRadians.Y + (float)(Math.PI / 2);
                    }
                    else
                    {
                        buildingGhost.directionRadians.Y = directionRadians.Y - (float)(Math.PI / 2);
                        ghostRotation = directionRadians.Y - (float)(Math.PI / 2);
                    }
                    
                    // Setting i to the list length ends the loop after the first anchor that fits.
                    i = listOfSortedNodes.Count;
                }
                else
                {
                    // A failed anchor's partial matches are thrown away. The node is then removed
                    // and i is stepped back, so the next candidate, which shifts into slot i, is
                    // tried next.
                    nodesToBuildC.Clear();
                    listOfSortedNodes.RemoveAt(i);
                    i--; 
                }


            }
        }

        /// <summary>
        /// Builds one item at the free hull node nearest to buildTargetPos, with the first node
        /// winning a tie, and only "connectingNode" produces anything. objectToBuild is overwritten
        /// only after the cooldown guard and is restored at the end. When BuildModules passes a
        /// node's own position, that node is the nearest one, because earlier calls have already
        /// marked their nodes occupied.
        /// </summary>
        public virtual void BuildAtClosestNode(string objToBuild, Vector3 buildTargetPos, int supportingID)
        {
            string storedObjToBuild = objectToBuild;
            
            if (buildingCooldown > 0)
            {
                return;
            }

            UpdateNodes();
            objectToBuild = objToBuild;
            int closestNode = -1;
            float closestDistance = -1;

            for (int i = 0; i < activeNodes.Count; i++)
            {
                if (!activeNodes[i].occupied)
                {
                    if (closestDistance == -1 || Vector3.Distance(activeNodes[i].position, buildTargetPos) < closestDistance)
                    {
                        closestNode = i;
                        closestDistance = Vector3.Distance(activeNodes[i].position, buildTargetPos);
                    }
                }
            }

            // For "connectingNode" the required tech level is 0, so hasMoney comes out true
            // whenever a player with this owner's faction name exists.
            CheckBuildingRequirements();

            if (closestNode != -1 && buildingCooldown == 0 && hasMoney == true)
            {
                BuildingNode currentNode = activeNodes[closestNode];
                if (objToBuild == "connectingNode")
                {
                    BuildConnectingNode(currentNode, supportingID);
                }

            }
            objectToBuild = storedObjToBuild;
        }

        /// <summary>
        /// Creates a connecting node on currentNode, facing the hull's yaw plus ghostRotation. Its
        /// own buildingNodes that lie within 100 units of the hull are marked occupied and linked
        /// back to the hull. Only when supportingID resolves to an object whose type derives from
        /// ShipBuildingModule is the node added to this hull, to that module and to
        /// buildingBeingBuilt.
        /// </summary>
        public void BuildConnectingNode(BuildingNode currentNode, int supportingID)
        {
            ModuleConnectingNode newObject = new ModuleConnectingNode();
            if (objectToBuild == "connectingNode")
            {
                newObject = new ModuleConnectingNode();
                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;
            }
            
            newObject.owner = owner;
            newObject.directionRadians = this.directionRadians + new Vector3(0, ghostRotation, 0);
            newObject.Initialize(game, game.Content, game.GraphicsDevice, currentNode.position, this.directionRadians + new Vector3(0, ghostRotation, 0), game.FindNextNewIndex());
            newObject.supportingModuleID = supportingID;


            newObject.buildingBuildSpeed = 10 / buildingCooldown;
            newObject.currentSystem = currentSystem;

            // The node is marked occupied at once, so later calls in the same BuildModules loop
            // skip it. The next Update then rebuilds occupancy from the modules'
            // supportingModules.
            currentNode.occupied = true;
            newObject.centerNode = currentNode;
            for (int i = 0; i < newObject.buildingNodes.Count; i++)
            {
                if (Vector3.Distance(newObject.buildingNodes[i].position, currentNode.nodeOwner.position) < 100)
                {
                    newObject.buildingNodes[i].occupied = true;
                    newObject.connectingModules.Add(currentNode.nodeOwner);
                }
            }

            int iPlace = game.FindObjectWithIndex(supportingID);
            // IsSubclassOf is false for ShipBuildingModule itself, so only derived module types
            // pass this check.
            if (iPlace != -1 && iPlace < game.ActiveObjects.Count && game.ActiveObjects[game.FindObjectWithIndex(supportingID)].GetType().IsSubclassOf(typeof(ShipBuildingModule)) == true)
            {
                connectingModules.Add(newObject);

                ShipBuildingModule newSBM = (ShipBuildingModule)game.ActiveObjects[game.FindObjectWithIndex(supportingID)];
                newSBM.connectingModules.Add(newObject);

                if(buildingBeingBuilt != null)
                {
                    buildingBeingBuilt.supportingModules.Add(newObject);
                }
            }
        }

        /// <summary>
        /// Creates the module named by objectToBuild and queues a UnitQueueObject with its build
        /// time and the credit and ore costs from LookupUnitTypeInfo. It places the module at the
        /// ghost, facing the hull's yaw plus ghostRotation, and registers it with the game, the
        /// grid and this hull. It then records it as buildingBeingBuilt and returns its id. Any
        /// other name leaves the cruiser shipyard object with a cooldown of 10 and adds no queue
        /// entry.
        /// </summary>
        public int BuildMainModule(int inID)
        {
            UnitTypeInfo uti = new UnitTypeInfo();
            uti = game.LookupUnitTypeInfo(objectToBuild);
            ShipBuildingModule newObject = new ShipBuildingModule();
            newObject = new SModuleCruiserShipyard();

            buildingCooldown = 10;
            buildingMaxCooldown = buildingCooldown;

            if (objectToBuild == "SFighterShipyard")
            {
                newObject = new SModuleFighterShipyard();
                buildingCooldown = 15;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newQueueObject = new UnitQueueObject();
                newQueueObject.gameObject = new SModuleFighterShipyard();
                newQueueObject.objectType = "SFighterShipyard";
                newQueueObject.buildTime = 15;
                newQueueObject.initialCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCreditsInt = (int)uti.baseCostCredits;
                newQueueObject.initialCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOreInt = (int)uti.baseCostOre;
                buildingQueue.Add(newQueueObject);
            }

            if (objectToBuild == "SFrigateShipyard")
            {
                newObject = new SModuleFrigateShipyard();
                buildingCooldown = 20;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newQueueObject = new UnitQueueObject();
                newQueueObject.gameObject = new SModuleFrigateShipyard();
                newQueueObject.objectType = "SFrigateShipyard";
                newQueueObject.buildTime = 20;
                newQueueObject.initialCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCreditsInt = (int)uti.baseCostCredits;
                newQueueObject.initialCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOreInt = (int)uti.baseCostOre;
                buildingQueue.Add(newQueueObject);
            }
            if (objectToBuild == "SColonyStation")
            {
                newObject = new SModuleColonyStation();
                buildingCooldown = 20;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newQueueObject = new UnitQueueObject();
                newQueueObject.gameObject = new SModuleColonyStation();
                newQueueObject.objectType = "SColonyStation";
                newQueueObject.buildTime = 20;
                newQueueObject.initialCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCreditsInt = (int)uti.baseCostCredits;
                newQueueObject.initialCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOreInt = (int)uti.baseCostOre;
                buildingQueue.Add(newQueueObject);
            }
            if (objectToBuild == "SRefinery")
            {
                newObject = new SModuleRefinery();
                buildingCooldown = 20;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newQueueObject = new UnitQueueObject();
                newQueueObject.gameObject = new SModuleRefinery();
                newQueueObject.objectType = "SRefinery";
                newQueueObject.buildTime = 20;
                newQueueObject.initialCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCreditsInt = (int)uti.baseCostCredits;
                newQueueObject.initialCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOreInt = (int)uti.baseCostOre;
                buildingQueue.Add(newQueueObject);
            }
            if (objectToBuild == "SCruiserShipyard")
            {
                newObject = new SModuleCruiserShipyard();
                buildingCooldown = 30;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newQueueObject = new UnitQueueObject();
                newQueueObject.gameObject = new SModuleCruiserShipyard();
                newQueueObject.objectType = "SCruiserShipyard";
                newQueueObject.buildTime = 30;
                newQueueObject.initialCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCreditsInt = (int)uti.baseCostCredits;
                newQueueObject.initialCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOreInt = (int)uti.baseCostOre;
                buildingQueue.Add(newQueueObject);
            }
            if (objectToBuild == "SSuperMissile")
            {
                newObject = new SModuleSuperMissile();
                buildingCooldown = 30;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newQueueObject = new UnitQueueObject();
                newQueueObject.gameObject = new SModuleSuperMissile();
                newQueueObject.objectType = "SSuperMissile";
                newQueueObject.buildTime = 30;
                newQueueObject.initialCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCredits = uti.baseCostCredits;
                newQueueObject.remainingCostCreditsInt = (int)uti.baseCostCredits;
                newQueueObject.initialCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOre = uti.baseCostOre;
                newQueueObject.remainingCostOreInt = (int)uti.baseCostOre;
                buildingQueue.Add(newQueueObject);
            }

            // Only the first entry in the queue has its build time set to zero.
            if (buildingQueue.Count > 0 && buildsInstantly)
            {
                buildingQueue[0].buildTime = 0;
            }

            float buildSpeedP = 1;

            if (lowPower)
            {
                buildSpeedP = .5f;
            }

            // Low power halves the build speed, so a fighter shipyard's cooldown of 15 becomes 30.
            // buildingBuildSpeed below is 10 divided by that result.
            buildingCooldown /= buildSpeedP;
            buildingMaxCooldown /= buildSpeedP;

            newObject.owner = owner;
            newObject.directionRadians = this.directionRadians + new Vector3(0, ghostRotation, 0);

            // A real id means the module is being restored from a save game, and it keeps that id
            // instead of taking a new index.
            if (inID != -1)
            {
                newObject.isPlacedFromSaveGame = true;
                newObject.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, this.directionRadians + new Vector3(0, ghostRotation, 0), inID);
            }
            else
            {
                newObject.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, this.directionRadians + new Vector3(0, ghostRotation, 0), game.FindNextNewIndex());
            }

            if (buildingQueue.Count > 0)
            {
                buildingQueue.Last().gameObject = newObject;
            }

            newObject.buildingBuildSpeed = 10 / buildingCooldown;
            newObject.currentSystem = currentSystem;
            newObject.initialRotation = ghostRotation;
            newObject.ownerCommandShip = this;
            newObject.connectedCC = this;
            
            game.ActiveObjects.Add(newObject);
            currentSystem.objectGrid.AddID(newObject);

            shipBuildingModules.Add(newObject);

            buildingBeingBuilt = newObject;
            buildingInProgress = newObject;

            // The cooldown is cleared here so that BuildModules can place connecting nodes
            // straight away. Update calls SetBuildingCooldown afterwards to set the real one.
            buildingCooldown = 0;
            buildingMaxCooldown = buildingCooldown;

            return newObject.id;
        }
        
        /// <summary>
        /// Rebuilds connectingGhosts for objectToBuild, one ghost for each hull node the module
        /// covers. The counts are fighter shipyard 2, colony station 3, refinery 1, frigate
        /// shipyard 4, and cruiser shipyard and super missile 6 each; any other name leaves the
        /// list empty. The integer division 150 / 15 gives a ghost size of 10.
        /// </summary>
        public void ChooseStructureGhost()
        {
            connectingGhosts.Clear();

            if (objectToBuild == "SFighterShipyard")
            {
                Model tempModel = game.Content.Load<Model>("M/B/U/UFighterShipyard");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 150 / 15;

                for (int i = 0; i < 2; i++)
                {
                    ConnectingGhostModel tempCGM = new ConnectingGhostModel();
                    tempCGM.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M/B/E/EWeaponNode");
                    tempCGM.setObjectModel(tempModel);
                    tempCGM.size = 0;
                    // size here is the hull's own size (10), so ghosts are spaced 9000 apart, the
                    // same as hull nodes. That lets CheckGhostLayout match them within 10 units;
                    // for the fighter shipyard the offsets are −9000 and 0.
                    tempCGM.ghostOffset = new Vector3(150 * size * 6 * (i - 1), 0, 0);
                    connectingGhosts.Add(tempCGM);
                }
            }

            if (objectToBuild == "SFrigateShipyard")
            {
                Model tempModel = game.Content.Load<Model>("M/B/U/UFrigateShipyard");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 150 / 15;

                for (int i = 0; i < 4; i++)
                {
                    ConnectingGhostModel tempCGM = new ConnectingGhostModel();
                    tempCGM.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M/B/E/EWeaponNode");
                    tempCGM.setObjectModel(tempModel);
                    tempCGM.size = 0;
                    // For the frigate shipyard the offsets are −18000, −9000, 0 and 9000, which
                    // covers four neighbouring nodes in one row.
                    tempCGM.ghostOffset = new Vector3(150 * size * 6 * (i - 2), 0, 0);
                    connectingGhosts.Add(tempCGM);
                }
            }

            if (objectToBuild == "SColonyStation")
            {
                Model tempModel = game.Content.Load<Model>("M/B/U/UColonyStation");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 150 / 15;

                for (int i = 0; i < 3; i++)
                {
                    ConnectingGhostModel tempCGM = new ConnectingGhostModel();
                    tempCGM.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M/B/E/EWeaponNode");
                    tempCGM.setObjectModel(tempModel);
                    tempCGM.size = 0;
                    tempCGM.ghostOffset = new Vector3(150 * size * 6 * (i - 1), 0, 0);
                    connectingGhosts.Add(tempCGM);
                }
            }

            if (objectToBuild == "SRefinery")
            {
                Model tempModel = game.Content.Load<Model>("M/B/U/URefinery");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 150 / 15;

                for (int i = 0; i < 1; i++)
                {
                    ConnectingGhostModel tempCGM = new ConnectingGhostModel();
                    tempCGM.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M/B/E/EWeaponNode");
                    tempCGM.setObjectModel(tempModel);
                    tempCGM.size = 0;
                    // The multiplier is zero, so the single refinery ghost sits exactly on the
                    // anchor node.
                    tempCGM.ghostOffset = new Vector3(0 * size * 6 * (i - 2), 0, 0);
                    connectingGhosts.Add(tempCGM);
                }
            }

            if (objectToBuild == "SCruiserShipyard")
            {
                Model tempModel = game.Content.Load<Model>("M/B/U/UCruiserShipyard");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 150 / 15;

                for (int i = 0; i < 6; i++)
                {
                    ConnectingGhostModel tempCGM = new ConnectingGhostModel();
                    tempCGM.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M/B/E/EWeaponNode");
                    tempCGM.setObjectModel(tempModel);
                    tempCGM.size = 0;
                    // Six offsets from −27000 to 18000 cover a whole row. Anchored on node 3 (X
                    // 2000), they reach every node from X −25000 to 20000.
                    tempCGM.ghostOffset = new Vector3(150 * size * 6 * (i - 3), 0, 0);
                    connectingGhosts.Add(tempCGM);
                }
            }

            if (objectToBuild == "SSuperMissile")
            {
                Model tempModel = game.Content.Load<Model>("M/B/U/USuperMissile");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 150 / 15;

                for (int i = 0; i < 6; i++)
                {
                    ConnectingGhostModel tempCGM = new ConnectingGhostModel();
                    tempCGM.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M/B/E/EWeaponNode");
                    tempCGM.setObjectModel(tempModel);
                    tempCGM.size = 0;
                    tempCGM.ghostOffset = new Vector3(150 * size * 6 * (i - 3), 0, 0);
                    connectingGhosts.Add(tempCGM);
                }
            }
        }
        
        /// <summary>
        /// Sets requiredTechLevel for the listed names; any other name keeps the previous value.
        /// hasMoney becomes true only when a player whose factionName equals owner has a techLevel
        /// at least that high. Example: SCruiserShipyard needs 2, so an owner at level 1 leaves
        /// hasMoney false.
        /// </summary>
        public void CheckBuildingRequirements()
        {
            hasMoney = false;

            if (objectToBuild == "connectingNode")
            {
                requiredTechLevel = 0;
            }
            else if (objectToBuild == "SFighterShipyard")
            {
                requiredTechLevel = 1;
                
            }
            else if (objectToBuild == "SRefinery")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "SCruiserShipyard")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "defensePlatform1")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "SFrigateShipyard")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "SRepairBay")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "SSuperMissile")
            {
                requiredTechLevel = 4;
            }
            else if (objectToBuild == "SColonyStation")
            {
                requiredTechLevel = 2;
            }


            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    if (game.level1.players[i].techLevel >= requiredTechLevel)
                    {
                        hasMoney = true;
                    }
                }
            }

        }

        /// <summary>
        /// Puts one connecting node on each node chosen for the current ghost, all supporting
        /// module tempMID. The cooldown is zeroed before each call to get past BuildAtClosestNode's
        /// guard, and objectToBuild is restored afterwards.
        /// </summary>
        public void BuildModules(int tempMID)
        {
            string buildStore = objectToBuild;

            for (int i = 0; i < nodesToBuildC.Count; i++)
            {
                buildingCooldown = 0;
                BuildAtClosestNode("connectingNode", nodesToBuildC[i].position, tempMID);
            }
            
            objectToBuild = buildStore;
        }

        /// <summary>
        /// Sets the cooldown that follows a placement: 10 by default and 0 while buildsInstantly is
        /// set.
        /// </summary>
        public void SetBuildingCooldown()
        {
            buildingCooldown = 10;
            buildingMaxCooldown = buildingCooldown;
            if (objectToBuild == "reactor")
            {
                buildingCooldown = 10;
                buildingMaxCooldown = buildingCooldown;
            }
            if (buildsInstantly)
            {
                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;
            }
        }

        /// <summary>
        /// Lays out a station from a list of entries. An entry belongs to this hull when the number
        /// of "CommandShip" entries before it equals inCSNumber. Building entries are placed
        /// through the buildAI path at the hull position plus their offset, and unit entries are
        /// spawned directly. The owner's tech level is raised to 4 for each entry, then put back.
        /// </summary>
        public void BuildPresetStation(List<SubSystemBuilding> inSubBuildings, int inCSNumber)
        {
            buildsInstantly = true;
            int tempCCTracker = 0;
            for(int i = 0; i < inSubBuildings.Count; i++)
            {
                int storeTL = techLevelCC;

                for (int j = 0; j < game.level1.players.Count; j++)
	            {
                    if(game.level1.players[j].factionName == owner)
                    {
                        storeTL = game.level1.players[j].techLevel;
                        // Raising the level to 4 lets every building pass its tech requirement.
                        // Both the player's level and techLevelCC are set back after each entry,
                        // so later Updates compare against the real level.
                        game.level1.players[j].techLevel = 4;
                    }
	            }

                if (!inSubBuildings[i].isUnit)
                {
                    // The first entry in the list is never placed as a building.
                    if (i > 0 && tempCCTracker == inCSNumber)
                    {
                        objectToBuild = inSubBuildings[i].type;
                        objectToBuildChanged = true;
                        cursorPos = position + inSubBuildings[i].offset;
                        buildAI = true;
                        // The first call rebuilds the ghosts, finds a fit near cursorPos, and,
                        // when the checks pass, uses up buildAI to build. The later calls run the
                        // occupancy and positioning passes again with the new module attached.
                        Update(game.time);
                        Update(game.time);
                        Update(game.time);
                    }
                }
                else
                {
                    if (inCSNumber == tempCCTracker)
                    {
                        GameObject tempObject = new GameObject();

                        // Any type name not listed here leaves a plain GameObject, which is still
                        // initialized and added to the game.
                        if (inSubBuildings[i].type == "UFighterGroup")
                        {
                            tempObject = new UFighterGroup();
                        }
                        else if (inSubBuildings[i].type == "UHeavyFighterGroup")
                        {
                            tempObject = new UHeavyFighterGroup();
                        }
                        else if (inSubBuildings[i].type == "frigate1GroupU")
                        {
                            tempObject = new Frigate1GroupU();
                        }
                        else if (inSubBuildings[i].type == "frigate3GroupU")
                        {
                            tempObject = new Frigate3GroupU();
                        }
                        else if (inSubBuildings[i].type == "frigate4GroupU")
                        {
                            tempObject = new Frigate4GroupU();
                        }
                        else if (inSubBuildings[i].type == "uAssaultCruiser")
                        {
                            tempObject = new UAssaultCruiser();
                        }
                        else if (inSubBuildings[i].type == "UHarvester")
                        {
                            tempObject = new UnionHarvester();
                        }
                        else if (inSubBuildings[i].type == "UColonyShip1")
                        {
                            tempObject = new UColonyShip();
                        }
                        else if (inSubBuildings[i].type == "UColonyShip2")
                        {
                            tempObject = new UColonyShip2();
                        }
                        else if (inSubBuildings[i].type == "UColonyShip3")
                        {
                            tempObject = new UColonyShip3();
                        }
                        else if (inSubBuildings[i].type == "UColonyShip4")
                        {
                            tempObject = new UColonyShip4();
                        }

                        tempObject.owner = owner;
                        // Units spawn at the hull position plus the entry's offset, with a yaw of
                        // 3.1415 × 2 / 4, or about 1.571 radians.
                        tempObject.Initialize(game, game.Content, game.GraphicsDevice, position + inSubBuildings[i].offset, new Vector3(0, 3.1415f * 2 / 4, 0), game.FindNextNewIndex());
                        game.ActiveObjects.Add(tempObject);

                        tempObject.currentSystem = currentSystem;
                        currentSystem.objectGrid.AddID(tempObject);
                    }
                }

                for (int j = 0; j < game.level1.players.Count; j++)
                {
                    if (game.level1.players[j].factionName == owner)
                    {
                        game.level1.players[j].techLevel = storeTL;
                        techLevelCC = storeTL;
                    }
                }

                // The counter is stepped after the entry has been handled, so a "CommandShip"
                // entry itself still counts toward the group before it.
                if (inSubBuildings[i].type == "CommandShip")
                {
                    tempCCTracker++;
                }
            }

            // Clears targetObjects and switches instant building off again once the preset is
            // complete.
            targetObjects.Clear();
            buildsInstantly = false;
        }

        /// <summary>
        /// For the owning player's selected ship, draws the free nodes, plus the ghost and its
        /// connecting ghosts while a type is chosen. It then draws the hull, and after that the
        /// direction circle with additive blending and no depth test, followed by the upgrade
        /// preview.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isSelected && owner == "player")
            {
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    if (!activeNodes[i].occupied)
                    {
                        // Free nodes are drawn 150 × size × 5 = 7500 units lower. Their Y is then
                        // put back so that the placement logic keeps using the true positions.
                        activeNodes[i].position.Y -= (150 * size) * 5;
                        activeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                        activeNodes[i].position.Y += (150 * size) * 5;
                    }
                }

                if (objectToBuild != "null")
                {
                    buildingGhost.Draw(gameTime, graphicsDevice, View, Projection);
                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        connectingGhosts[i].percentBuilt = 100;
                        connectingGhosts[i].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
            }

            base.Draw(gameTime, graphicsDevice, View, Projection);

            Matrix[] tempTransforms = new Matrix[directionCircleCC.Bones.Count];
            directionCircleCC.CopyAbsoluteBoneTransformsTo(tempTransforms);

            float distanceFromCamera = 0;
            if (game != null)
            {
                distanceFromCamera = Vector3.Distance(this.position, game.cameraPosition);
            }
            if (isSelected && owner == "player" && isSelectable == true)
            {
                // SourceAlpha and One with Add blend the circle additively over whatever is
                // already drawn.
                BlendState tBlendState = new BlendState();
                tBlendState.ColorSourceBlend = Blend.SourceAlpha;
                tBlendState.ColorDestinationBlend = Blend.One;
                tBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                tBlendState.AlphaDestinationBlend = Blend.One;
                tBlendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = tBlendState;

                DepthStencilState dSS = new DepthStencilState();
                dSS = DepthStencilState.None;
                graphicsDevice.DepthStencilState = dSS;
                foreach (ModelMesh mesh in directionCircleCC.Meshes)
                {
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        PlayerData pData = new PlayerData();

                        pData = game.level1.getPlayerData(owner);

                        currentEffect.DiffuseColor = new Vector3(pData.color.R, pData.color.G, pData.color.B);
                        if (game.gameSettings.colorReplacement == "On")
                        {
                            currentEffect.DiffuseColor = GetReplacementColorV(game, pData);
                        }
                        currentEffect.Alpha = 1;
                        if (!isSelected)
                        {
                            currentEffect.Alpha = (distanceFromCamera - 250000) / 1000000;
                            currentEffect.Alpha *= .5f;
                        }
                        // Alpha is capped at 0.75. With the non-replacement colour, a channel of
                        // 255 scaled by 0.75 / 128 ends up at about 1.49.
                        if (currentEffect.Alpha > .75)
                        {
                            currentEffect.Alpha = .75f;
                        }
                        currentEffect.DiffuseColor *= (currentEffect.Alpha / 128);

                        // The circle is scaled by 15 × size × selectionSize = 15 × 10 × 0.45 =
                        // 67.5, then turned with the hull and moved to its position.
                        currentEffect.World = tempTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(15 * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                        currentEffect.View = View;
                        currentEffect.Projection = Projection;
                    }

                    mesh.Draw();
                }
            }

            // Progress p is (5 − timer) / 5, so a timer of 5, 2.5 and 0 gives 0, 0.5 and 1. Alpha,
            // percentBuilt (p × 100) and vertical scale all grow with p, so the new tier fades in
            // and rises over the old hull.
            if (isUpgradingCC)
            {
                upgradeModel.position = this.position;
                upgradeModel.directionRadians = this.directionRadians;
                upgradeModel.drawTransparent = true;
                upgradeModel.drawTransparentAlpha = (5-upgradingCCTimer) / 5;
                upgradeModel.objectAlpla = (5 - upgradingCCTimer) / 5;
                upgradeModel.percentBuilt = (5 - upgradingCCTimer) / 5 * 100;
                upgradeModel.buildingScale.Y = (5 - upgradingCCTimer) / 5;
                upgradeModel.Draw(gameTime, graphicsDevice, View, Projection);
                upgradeModel.DrawGlass(gameTime, graphicsDevice, View, Projection);
            }
        }
        
    }
}
