/*
 * Runs a movable defense platform that carries twelve building nodes in two rows, on which the
 * player or an AI flag places ship modules. Each Update first recomputes which nodes built modules
 * occupy and lays those modules out. While a structure is chosen, FindGhostPosition and
 * CheckGhostLayout search the free nodes nearest the cursor for a run that matches the ghost
 * layout, and they fill nodesToBuildC with it. A press and release of the placement button inside
 * the window, or a set buildAI flag, then calls BuildMainModule to spawn the module. BuildModules
 * then sends each chosen node through BuildAtClosestNode and BuildConnectingNode to attach a
 * connecting node to it. Draw shows the free nodes, the ghost preview, a direction circle and an
 * upgrade fade-in.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier;

public class DefensePlatform1 : BuildingModule
{
    /// <summary>
    /// Selection-ring model, drawn in Draw only while the platform is selected.
    /// </summary>
    public Model directionCircleCC;
    /// <summary>
    /// Placement target that FindGhostPosition searches around; Update overwrites it with the 3D
    /// cursor except when buildAI is set, so an AI caller must set it itself.
    /// </summary>
    public Vector3 cursorPos;
    /// <summary>
    /// Most recent main module from BuildMainModule; BuildConnectingNode adds each new connecting
    /// node to its supportingModules, which Update later averages to position it.
    /// </summary>
    public ShipBuildingModule buildingBeingBuilt;
    /// <summary>
    /// When true, BuildMainModule cuts the build time of the first queue entry to 0.1.
    /// </summary>
    public bool buildsInstantly;
    /// <summary>
    /// Absolute yaw that FindGhostPosition picks for the ghost, either platform yaw plus or minus a
    /// quarter turn; new modules and connecting nodes are given it.
    /// </summary>
    public float ghostRotation;
    /// <summary>
    /// Value of ghostRotation when the ghosts were last rebuilt; a mismatch in Update triggers
    /// ChooseStructureGhost again.
    /// </summary>
    public float lastGhostRotation;
    public bool isUpgradingCC;
    /// <summary>
    /// Drives the upgrade fade-in in Draw: the fraction (5 - timer) / 5 grows from 0 to 1 as this
    /// falls from 5 to 0.
    /// </summary>
    public float upgradingCCTimer;
    /// <summary>
    /// One-shot build request: it lets Update place without a selection or a mouse click, and
    /// Update clears it as soon as it triggers a placement attempt.
    /// </summary>
    public bool buildAI;

    public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
        Vector3 initPosition, Vector3 initRotation, int objectID)
    {
        // Fixed stats for this platform type; maxRange 0 and hasRangeCircle false mean it shows no
        // weapon range.
        isBaseDefense = true;
        valueCredits = 0f;
        valueMetal = 10000f;
        typeOfObject = "defensePlatform1";
        objectPlayerData = game1.level1.getPlayerData(owner);
        objectModel = content.Load<Model>("M\\B\\U\\DefensePlatform1");
        glassModel = content.Load<Model>("M\\B\\U\\DefensePlatform1Glass");
        directionCircleCC = content.Load<Model>("M\\selectionCircleDirection");
        ramDamage = 200f;
        maxHealth = 200000f;
        currentHealth = 200000f;
        speed = 15f;
        turningSpeed = 2.5E-4f;
        size = 10f;
        displayScale = 1f;
        isSelectable = true;
        hasRangeCircle = false;
        modelRadius = 3000f;
        selectionSize = 0.2f;
        healthBarSize = 2f;
        maxRange = 0f;
        // The ghost starts with the command-center model and is meant to be shown transparent at
        // 25% alpha; ChooseStructureGhost later swaps in the model of the chosen structure.
        upgradeModel.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
        buildingGhost.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
        buildingGhost.drawTransparent = true;
        var model = content.Load<Model>("M\\B\\E\\ECommandCenter");
        buildingGhost.setObjectModel(model);
        buildingGhost.size = size;
        buildingGhost.objectAlpla = 0.25f;
        isBuilding = true;
        hasUpgradeNodes = true;
        var upgradeNode = new ShipUpgradeNode();
        var weapon = new EmptyWeapon();

        // Two mirrored weapon mounts at local (±800, 275, 0) * size, for example (8000, 2750, 0)
        // and (-8000, 2750, 0) with size 10; each holds an EmptyWeapon with a full 360 degree cone
        // and its own production Unit, and the same offset goes to the node and to the weapon's
        // relativePosition.
        upgradeNode = new ShipUpgradeNode();
        upgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(800f, 275f, 0f) * size,
            new Vector3(0f, 0f, 0f));
        upgradeNode.nodeFiringCone = 360f;
        weapon = new EmptyWeapon();
        weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        weapon.position = initPosition;
        weapon.relativePosition = new Vector3(800f, 275f, 0f) * size;
        weapon.weaponDirection = new Vector3(1f, 0f, 0f);
        weapon.owner = owner;
        weapon.ownerObject = this;
        Weapons.Add(weapon);
        upgradeNode.targetObject = weapon;
        upgradeNode.productionNode = new Unit();
        upgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        upgradeNode.productionNode.owner = owner;
        shipUpgradeNodes.Add(upgradeNode);

        upgradeNode = new ShipUpgradeNode();
        upgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(-800f, 275f, 0f) * size,
            new Vector3(0f, 0f, 0f));
        upgradeNode.nodeFiringCone = 360f;
        weapon = new EmptyWeapon();
        weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        weapon.position = initPosition;
        weapon.relativePosition = new Vector3(-800f, 275f, 0f) * size;
        weapon.weaponDirection = new Vector3(1f, 0f, 0f);
        weapon.owner = owner;
        weapon.ownerObject = this;
        Weapons.Add(weapon);
        upgradeNode.targetObject = weapon;
        upgradeNode.productionNode = new Unit();
        upgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        upgradeNode.productionNode.owner = owner;
        shipUpgradeNodes.Add(upgradeNode);
        // The base initializer runs after the weapons and nodes have been added; movable and
        // percentBuilt are set after it, so these values stand even if the base assigns its own.
        base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        movable = true;
        percentBuilt = 100f;

        // Lays out two rows of six nodes. With spacing 900 and size 10, X = i*9000 - 27000 + 2000,
        // so i = 0..5 gives -25000 up to 20000 in steps of 9000 at Z = 22500. From i = 6 on, Z
        // flips to -22500 and 54000 is taken off X, so i = 6 lands back at -25000.
        var nodeCount = 12;
        for (var i = 0; i < nodeCount; i++)
        {
            var buildingNode = new BuildingNode();
            var nodeOffset = new Vector3(0f, 0f, 0f);
            _ = buildingRadius;
            var random = new Random(game.RandomSeed());
            var nodeSpacing = 900;
            nodeOffset.X = i * nodeSpacing * size - 3 * nodeSpacing * size + 200f * size;
            nodeOffset.Y = 0f;
            nodeOffset.Z = 2250f * size;
            if (i >= nodeCount / 2)
            {
                nodeOffset.Z *= -1f;
                nodeOffset.X -= nodeCount / 2 * nodeSpacing * size;
            }

            // Only offsetPosition is relied on afterward, because Update rebuilds every node's
            // world position from it each frame.
            buildingNode.Initialize(game, content, graphicsDevice, position + nodeOffset, new Vector3(0f, 0f, 0f));
            buildingNode.offsetPosition = nodeOffset;
            buildingNode.nodeOwner = this;
            activeNodes.Add(buildingNode);
        }
    }

    public override void Update(AdjustedGameTime gameTime)
    {
        // Drops any module whose id can no longer be found among the game objects, scanning
        // backward so RemoveAt does not skip entries.
        for (var i = shipBuildingModules.Count - 1; i >= 0; i--)
            if (game.FindObjectWithIndex(shipBuildingModules[i].id) == -1)
                shipBuildingModules.RemoveAt(i);

        // Occupancy is rebuilt from scratch each frame. A node counts as occupied when some
        // supporting module's centerNode lies within 10 units of it; BuildConnectingNode makes
        // centerNode the very node object it used, so the distance there is zero.
        for (var i = 0; i < activeNodes.Count; i++) activeNodes[i].occupied = false;
        for (var j = 0; j < shipBuildingModules.Count; j++)
        for (var k = 0; k < shipBuildingModules[j].supportingModules.Count; k++)
        for (var l = 0; l < activeNodes.Count; l++)
            if (Vector3.Distance(activeNodes[l].position, shipBuildingModules[j].supportingModules[k].centerNode.position) < 10f)
                activeNodes[l].occupied = true;

        if (isSelected || buildAI)
            for (var i = 0; i < connectingGhosts.Count; i++)
            {
                var zero = new Vector3(0f, 0f, 0f);
                _ = connectingGhosts[i].gModuleDistance;
                Math.Cos(-directionRadians.Y + connectingGhosts[i].gModuleAngle);
                _ = connectingGhosts[i].gModuleDistance;
                Math.Sin(-directionRadians.Y + connectingGhosts[i].gModuleAngle);
            }

        // The string "null", not a null reference, means that nothing is chosen; deselecting the
        // platform resets to it unless buildAI is set.
        if (objectToBuild == "null")
            placingBuilding = false;
        else
            placingBuilding = true;

        if (!isSelected && !buildAI) objectToBuild = "null";
        // Rebuilds the ghost set only when the chosen structure has changed, since
        // ChooseStructureGhost reloads models.
        if (objectToBuildChanged)
        {
            ChooseStructureGhost();
            objectToBuildChanged = false;
        }

        // Each main module sits at the mean of its supporting nodes and faces outward from its
        // row: a quarter turn more than platform yaw on the +Z side, a quarter turn less on the -Z
        // side. For example, nodes at X -25000 and -16000 put it at X -20500.
        for (var i = 0; i < shipBuildingModules.Count; i++)
        {
            shipBuildingModules[i].directionRadians = directionRadians;
            if (shipBuildingModules[i].supportingModules.Count > 0)
            {
                shipBuildingModules[i].position = new Vector3(0f, 0f, 0f);
                for (var m = 0; m < shipBuildingModules[i].supportingModules.Count; m++)
                    shipBuildingModules[i].position += shipBuildingModules[i].supportingModules[m].centerNode.position;
                shipBuildingModules[i].position /= shipBuildingModules[i].supportingModules.Count;
                if (shipBuildingModules[i].supportingModules[0].centerNode.offsetPosition.Z > 0f)
                    shipBuildingModules[i].directionRadians.Y = directionRadians.Y + MathHelper.PiOver2;
                else
                    shipBuildingModules[i].directionRadians.Y = directionRadians.Y - MathHelper.PiOver2;
            }

            // Weapons follow their module by the fixed world offset wOffset; that offset is not
            // rotated with the module.
            for (var n = 0; n < shipBuildingModules[i].Weapons.Count; n++)
                shipBuildingModules[i].Weapons[n].position = shipBuildingModules[i].position +
                    shipBuildingModules[i].Weapons[n].wOffset;
        }

        // Each connecting module is pinned to its centerNode, and its own nodes are spread evenly
        // on a circle of buildingRadius. With 4 nodes the angles are 0, π/2, π and 3π/2, each
        // minus the platform yaw, so the ring turns with the platform.
        for (var i = 0; i < connectingModules.Count; i++)
        {
            for (var j = 0; j < connectingModules.Count; j++)
            {
                connectingModules[j].position = connectingModules[j].centerNode.position;
                connectingModules[j].directionRadians = directionRadians;
                for (var k = 0; k < connectingModules[j].buildingNodes.Count; k++)
                {
                    new BuildingNode();
                    var angle = (float)(Math.Tau / connectingModules[j].buildingNodes.Count * k) - directionRadians.Y;
                    new Vector3(0f, 0f, 0f);
                    var radius = buildingRadius;
                    connectingModules[j].buildingNodes[k].position.X = (float)(radius * Math.Cos(angle));
                    connectingModules[j].buildingNodes[k].position.Y = 0f;
                    connectingModules[j].buildingNodes[k].position.Z = (float)(radius * Math.Sin(angle));
                    connectingModules[j].buildingNodes[k].position += connectingModules[j].position;
                }
            }
        }

        if (isSelected || buildAI)
        {
            if (objectToBuild != "null")
            {
                // Placement runs every frame while a structure is chosen, so the ghost keeps
                // following the cursor.
                if (!buildAI) cursorPos = game.cursor3D.position;
                FindGhostPosition(cursorPos);
                // Moving the cursor to the other row changes the facing, so the ghosts are rebuilt
                // for the new rotation.
                if (ghostRotation != lastGhostRotation)
                {
                    ChooseStructureGhost();
                    lastGhostRotation = ghostRotation;
                }

                var pointerInWindow = false;
                var state = Mouse.GetState();
                int coordinate;
                // The pointer counts as inside only when both X and Y lie strictly between 0 and
                // the back-buffer size and it is not over the interface.
                if (state.X > 0)
                {
                    coordinate = Mouse.GetState().X;
                    if (coordinate < game.graphics.PreferredBackBufferWidth)
                    {
                        if (Mouse.GetState().Y > 0)
                        {
                            coordinate = Mouse.GetState().Y;
                            if (coordinate < game.graphics.PreferredBackBufferHeight) pointerInWindow = true;
                        }
                    }
                }

                if (game.mouseOverInterface) pointerInWindow = false;
                var buttonDown = false;
                // Which mouse button places modules comes from the placeModules setting: "Right
                // Click" selects the right button, and any other value selects the left.
                if (game.gameSettings.placeModules == "Right Click")
                {
                    if (Mouse.GetState().RightButton == ButtonState.Pressed) buttonDown = true;
                }
                else
                {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed) buttonDown = true;
                }

                // A placement needs a press inside the window (latched in mousePressed) followed
                // by a release inside the window. buildAI skips the mouse entirely.
                if (buttonDown && pointerInWindow) mousePressed = true;
                var buttonUp = false;
                if (game.gameSettings.placeModules == "Right Click")
                {
                    if (Mouse.GetState().RightButton != ButtonState.Pressed)
                    {
                        buttonUp = true;
                    }
                }
                else
                {
                    if (Mouse.GetState().LeftButton != ButtonState.Pressed) buttonUp = true;
                }

                if ((mousePressed && buttonUp && pointerInWindow) || buildAI)
                {
                    mousePressed = false;
                    buildAI = false;
                    CheckBuildingRequirements();
                    // All gates must pass: a chosen structure, no cooldown, hasMoney, enough tech,
                    // a fully built platform and a non-empty nodesToBuildC from this frame's
                    // FindGhostPosition. If no layout fitted, the list is empty and nothing is
                    // built.
                    if (objectToBuild != "null" && buildingCooldown == 0f && hasMoney &&
                        objectPlayerData.techLevel >= requiredTechLevel && percentBuilt >= 100f &&
                        nodesToBuildC.Count != 0)
                    {
                        // Order matters here. BuildMainModule creates the module, sets
                        // buildingBeingBuilt and leaves the cooldown at 0, so the connecting nodes
                        // built next pass the cooldown check and attach to it. SetBuildingCooldown
                        // then starts the 10 second wait.
                        var mainModuleId = BuildMainModule();
                        BuildModules(mainModuleId);
                        _ = buildingCooldown;
                        _ = objectToBuild;
                        SetBuildingCooldown();
                    }
                }
            }
        }

        if (isSelected || buildAI)
        {
            var nearestFreeDistance = -1f;
            for (var i = 0; i < activeNodes.Count; i++)
            {
                var blocked = 0;
                for (var j = 0; j < connectingModules.Count; j++)
                {
                    for (var k = 0; k < connectingGhosts.Count; k++)
                        if (Vector3.Distance(connectingModules[j].position,
                                activeNodes[i].position - connectingGhosts[k].ghostOffset) < 10f)
                            blocked = 1;
                }

                if (!activeNodes[i].occupied && blocked == 0)
                    if (nearestFreeDistance == -1f || Vector3.Distance(activeNodes[i].position, cursorPos) < nearestFreeDistance)
                        nearestFreeDistance = Vector3.Distance(activeNodes[i].position, cursorPos);
            }

            if (objectToBuild != "null")
            {
                // The connecting ghosts are centred on the building ghost. The mean ghostOffset is
                // subtracted and the remainder is rotated by the platform orientation. For fighter
                // offsets -9000 and 0 the centre is -4500, so the ghosts sit 4500 units to either
                // side.
                var ghostCentre = new Vector3(0f, 0f, 0f);
                for (var i = 0; i < connectingGhosts.Count; i++) ghostCentre += connectingGhosts[i].ghostOffset;
                if (connectingGhosts.Count > 0) ghostCentre /= connectingGhosts.Count;
                var platformRotation = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                for (var i = 0; i < connectingGhosts.Count; i++)
                {
                    connectingGhosts[i].position = buildingGhost.position -
                                                   Vector3.Transform(connectingGhosts[i].ghostOffset - ghostCentre,
                                                       platformRotation);
                    connectingGhosts[i].percentBuilt = 100f;
                }
            }
        }

        // World position is the local offset rotated by X, then Y, then Z, and moved to the
        // platform's position. This runs last, so the occupancy test at the start of the next
        // Update compares against these positions.
        for (var i = 0; i < activeNodes.Count; i++)
        {
            var rotation = Matrix.CreateRotationX(directionRadians.X) *
                           Matrix.CreateRotationY(directionRadians.Y) *
                           Matrix.CreateRotationZ(directionRadians.Z);
            activeNodes[i].position = activeNodes[i].offsetPosition;
            var rotatedOffset = Vector3.Transform(activeNodes[i].position, rotation);
            activeNodes[i].position = position + rotatedOffset;
        }

        base.Update(gameTime);
    }

    /// <summary>
    /// Tests whether the ghost layout, anchored at currentNode, lands on free nodes. Each
    /// ghostOffset plus the anchor offset is matched in platform-local space, within 10 units,
    /// against every active node's offset. Each match is appended to nodesToBuildC and its index to
    /// game.CShipNodesTemp, followed by a 999 entry per call. nodesToBuildC is not cleared here, so
    /// the caller must clear it between attempts. XYZ of the result is the anchor offset minus the
    /// mean offset of the matched nodes, and W is 1 only when every ghost matched.
    /// </summary>
    public virtual Vector4 CheckGhostLayout(BuildingNode currentNode)
    {
        var fitMarker = -1f;
        var fits = false;
        var layoutOffset = new Vector3(0f, 0f, 0f);
        var list = new List<ConnectingGhostModel>();
        for (var g = 0; g < connectingGhosts.Count; g++) list.Add(connectingGhosts[g]);
        var matchCount = 0;
        int i;
        for (i = 0; i < activeNodes.Count; i++)
            for (var j = 0; j < list.Count; j++)
            {
                var distance = Vector3.Distance(list[j].ghostOffset + currentNode.offsetPosition,
                    activeNodes[i].offsetPosition);
                if (distance < 10f && !activeNodes[i].occupied)
                {
                    matchCount++;
                    game.CShipNodesTemp.Add(i);
                    nodesToBuildC.Add(activeNodes[i]);
                }
            }

        // Fighter example with offsets -9000 and 0: an anchor at X -25000 finds only itself, so 1
        // of 2 match and W stays 0. An anchor at -16000 finds -25000 and -16000, whose mean is
        // -20500, so the result is (4500, 0, 0) with W = 1. With no ghosts, 0 matches equal the
        // count of 0, so the layout fits trivially with an empty node list.
        int k;
        if (matchCount == list.Count)
        {
            fits = true;
            fitMarker = 1f;
            for (k = 0; k < nodesToBuildC.Count; k++) layoutOffset += nodesToBuildC[k].offsetPosition;
            if (nodesToBuildC.Count > 0) layoutOffset /= nodesToBuildC.Count;
            layoutOffset = currentNode.offsetPosition - layoutOffset;
        }

        var result = new Vector4(layoutOffset.X, layoutOffset.Y, layoutOffset.Z, 0f);
        game.CShipNodesTemp.Add(999);
        if (fits && fitMarker != -1f)
        {
            result.W = 1f;
            return result;
        }

        return result;
    }

    /// <summary>
    /// Orders the free nodes by distance to gPosition with a selection sort; the &lt;= lets a later
    /// node win a tie. It then tries each one as an anchor in that order. The first fit leaves
    /// nodesToBuildC filled and sets the ghost's position and facing. When none fits, nodesToBuildC
    /// ends empty and the ghost keeps its last position.
    /// </summary>
    public virtual void FindGhostPosition(Vector3 gPosition)
    {
        new List<int>();
        var freeNodes = new List<BuildingNode>();
        var nodesByDistance = new List<BuildingNode>();
        for (var i = 0; i < activeNodes.Count; i++)
            if (!activeNodes[i].occupied)
                freeNodes.Add(activeNodes[i]);

        while (freeNodes.Count > 0)
        {
            var nearestDistance = -1f;
            var index = 0;
            for (var i = 0; i < freeNodes.Count; i++)
                if (Vector3.Distance(freeNodes[i].position, gPosition) <= nearestDistance || nearestDistance == -1f)
                {
                    nearestDistance = Vector3.Distance(freeNodes[i].position, gPosition);
                    index = i;
                }

            nodesByDistance.Add(freeNodes[index]);
            freeNodes.RemoveAt(index);
        }

        nodesToBuildC.Clear();
        for (var i = 0; i < nodesByDistance.Count; i++)
        {
            var layout = CheckGhostLayout(nodesByDistance[i]);
            var layoutOffset = new Vector3(layout.X, layout.Y, layout.Z);
            if (layout.W > 0f)
            {
                // When nodes matched, this offset-based position is replaced by the mean world
                // position of the matched nodes, so the ghost sits over them under any platform
                // rotation.
                buildingGhost.position = nodesByDistance[i].position - layoutOffset;
                if (nodesToBuildC.Count > 0)
                {
                    buildingGhost.position = new Vector3(0f, 0f, 0f);
                    for (var j = 0; j < nodesToBuildC.Count; j++) buildingGhost.position += nodesToBuildC[j].position;
                    buildingGhost.position /= nodesToBuildC.Count;
                }

                buildingGhost.directionRadians = directionRadians;
                // Facing is chosen by which row the anchor lies in, matching the outward facing
                // that Update gives built modules.
                if (nodesByDistance[i].offsetPosition.Z > 0f)
                {
                    buildingGhost.directionRadians.Y = directionRadians.Y + MathHelper.PiOver2;
                    ghostRotation = directionRadians.Y + MathHelper.PiOver2;
                }
                else
                {
                    buildingGhost.directionRadians.Y = directionRadians.Y - MathHelper.PiOver2;
                    ghostRotation = directionRadians.Y - MathHelper.PiOver2;
                }

                // Setting i to the count ends the loop after the first fit.
                i = nodesByDistance.Count;
            }
            else
            {
                // After a failed anchor, its partial matches are discarded and the node is
                // removed. Decrementing i makes the node that shifts into this index the next one
                // tried.
                nodesToBuildC.Clear();
                nodesByDistance.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Builds one structure at the free node nearest buildTargetPos. The caller's objectToBuild is
    /// saved and restored, so building connecting nodes does not lose the player's chosen
    /// structure. The cooldown check returns before the field is touched, so no restore is needed
    /// on that path.
    /// </summary>
    public virtual void BuildAtClosestNode(string objToBuild, Vector3 buildTargetPos, int supportingID)
    {
        var objectToBuild = this.objectToBuild;
        if (buildingCooldown > 0f) return;
        UpdateNodes();
        this.objectToBuild = objToBuild;
        var nearestIndex = -1;
        var nearestDistance = -1f;
        new List<int>();
        for (var i = 0; i < activeNodes.Count; i++)
            if (!activeNodes[i].occupied)
                if (nearestDistance == -1f || Vector3.Distance(activeNodes[i].position, buildTargetPos) < nearestDistance)
                {
                    nearestIndex = i;
                    nearestDistance = Vector3.Distance(activeNodes[i].position, buildTargetPos);
                }

        // For "connectingNode" every requirement is zero, so hasMoney only needs a player record
        // whose factionName matches owner.
        CheckBuildingRequirements();
        // nearestIndex stays -1 when every node is occupied, and nothing is then built.
        if (nearestIndex != -1 && buildingCooldown == 0f && hasMoney)
        {
            var currentNode = activeNodes[nearestIndex];
            if (objToBuild == "connectingNode") BuildConnectingNode(currentNode, supportingID);
        }

        this.objectToBuild = objectToBuild;
    }

    /// <summary>
    /// Creates a connecting node on currentNode for the module with supportingID. It marks that
    /// node occupied so the next BuildAtClosestNode call picks another one. It also occupies those
    /// of its own ring nodes that lie within 100 units of the platform's position, recording the
    /// platform as a connection. It then registers the connecting node with this platform, with the
    /// supported module and with buildingBeingBuilt.
    /// </summary>
    public void BuildConnectingNode(BuildingNode currentNode, int supportingID)
    {
        var moduleConnectingNode = new ModuleConnectingNode();
        if (objectToBuild == "connectingNode")
        {
            moduleConnectingNode = new ModuleConnectingNode();
            buildingCooldown = 0f;
            buildingMaxCooldown = buildingCooldown;
        }

        moduleConnectingNode.owner = owner;
        moduleConnectingNode.directionRadians = directionRadians + new Vector3(0f, ghostRotation, 0f);
        moduleConnectingNode.Initialize(game, game.Content, game.GraphicsDevice, currentNode.position,
            directionRadians + new Vector3(0f, ghostRotation, 0f), game.FindNextNewIndex());
        moduleConnectingNode.supportingModuleID = supportingID;
        moduleConnectingNode.buildingBuildSpeed = 10f / buildingCooldown;
        moduleConnectingNode.currentSystem = currentSystem;
        currentNode.occupied = true;
        moduleConnectingNode.centerNode = currentNode;
        int i;
        for (i = 0; i < moduleConnectingNode.buildingNodes.Count; i++)
            if (Vector3.Distance(moduleConnectingNode.buildingNodes[i].position, currentNode.nodeOwner.position) < 100f)
            {
                moduleConnectingNode.buildingNodes[i].occupied = true;
                moduleConnectingNode.connectingModules.Add(currentNode.nodeOwner);
            }

        connectingModules.Add(moduleConnectingNode);
        // The cast throws if the object found for supportingID is not a ShipBuildingModule.
        var shipBuildingModule = (ShipBuildingModule)game.ActiveObjects[game.FindObjectWithIndex(supportingID)];
        shipBuildingModule.connectingModules.Add(moduleConnectingNode);
        if (buildingBeingBuilt != null) buildingBeingBuilt.supportingModules.Add(moduleConnectingNode);
    }

    /// <summary>
    /// Spawns the chosen main module at the ghost's position and returns its id, which serves as
    /// supportingID for the connecting nodes. Unmatched names still produce a cruiser shipyard but
    /// add no queue entry. Each matched name also queues a UnitQueueObject with its build time and
    /// its credit and ore costs.
    /// </summary>
    public int BuildMainModule()
    {
        var shipBuildingModule = new ShipBuildingModule();
        shipBuildingModule = new SModuleCruiserShipyard();
        buildingCooldown = 10f;
        buildingMaxCooldown = buildingCooldown;
        if (objectToBuild == "SFighterShipyard")
        {
            shipBuildingModule = new SModuleFighterShipyard();
            buildingCooldown = 10f;
            buildingMaxCooldown = buildingCooldown;
            var unitQueueObject = new UnitQueueObject();
            unitQueueObject.gameObject = new SModuleFighterShipyard();
            unitQueueObject.objectType = "SFighterShipyard";
            unitQueueObject.buildTime = 15f;
            unitQueueObject.initialCostCredits = 1E+04f;
            unitQueueObject.remainingCostCredits = 1E+04f;
            unitQueueObject.remainingCostCreditsInt = 10000;
            unitQueueObject.initialCostOre = 20000f;
            unitQueueObject.remainingCostOre = 20000f;
            unitQueueObject.remainingCostOreInt = 20000;
            buildingQueue.Add(unitQueueObject);
        }

        if (objectToBuild == "SFrigateShipyard")
        {
            shipBuildingModule = new SModuleFrigateShipyard();
            buildingCooldown = 10f;
            buildingMaxCooldown = buildingCooldown;
            var unitQueueObject = new UnitQueueObject();
            unitQueueObject.gameObject = new SModuleFrigateShipyard();
            unitQueueObject.objectType = "SFrigateShipyard";
            unitQueueObject.buildTime = 15f;
            unitQueueObject.initialCostCredits = 1E+04f;
            unitQueueObject.remainingCostCredits = 1E+04f;
            unitQueueObject.remainingCostCreditsInt = 10000;
            unitQueueObject.initialCostOre = 20000f;
            unitQueueObject.remainingCostOre = 20000f;
            unitQueueObject.remainingCostOreInt = 20000;
            buildingQueue.Add(unitQueueObject);
        }

        if (objectToBuild == "SColonyStation")
        {
            shipBuildingModule = new SModuleColonyStation();
            buildingCooldown = 10f;
            buildingMaxCooldown = buildingCooldown;
            var unitQueueObject = new UnitQueueObject();
            unitQueueObject.gameObject = new SModuleColonyStation();
            unitQueueObject.objectType = "SColonyStation";
            unitQueueObject.buildTime = 15f;
            unitQueueObject.initialCostCredits = 1E+04f;
            unitQueueObject.remainingCostCredits = 1E+04f;
            unitQueueObject.remainingCostCreditsInt = 10000;
            unitQueueObject.initialCostOre = 20000f;
            unitQueueObject.remainingCostOre = 20000f;
            unitQueueObject.remainingCostOreInt = 20000;
            buildingQueue.Add(unitQueueObject);
        }

        if (objectToBuild == "SRefinery")
        {
            shipBuildingModule = new SModuleRefinery();
            buildingCooldown = 10f;
            buildingMaxCooldown = buildingCooldown;
            var unitQueueObject = new UnitQueueObject();
            unitQueueObject.gameObject = new SModuleRefinery();
            unitQueueObject.objectType = "SRefinery";
            unitQueueObject.buildTime = 15f;
            unitQueueObject.initialCostCredits = 2E+04f;
            unitQueueObject.remainingCostCredits = 2E+04f;
            unitQueueObject.remainingCostCreditsInt = 20000;
            unitQueueObject.initialCostOre = 40000f;
            unitQueueObject.remainingCostOre = 40000f;
            unitQueueObject.remainingCostOreInt = 40000;
            buildingQueue.Add(unitQueueObject);
        }

        if (objectToBuild == "SCruiserShipyard")
        {
            shipBuildingModule = new SModuleCruiserShipyard();
            buildingCooldown = 10f;
            buildingMaxCooldown = buildingCooldown;
            var unitQueueObject = new UnitQueueObject();
            unitQueueObject.gameObject = new SModuleCruiserShipyard();
            unitQueueObject.objectType = "SCruiserShipyard";
            unitQueueObject.buildTime = 10f;
            unitQueueObject.initialCostCredits = 5000f;
            unitQueueObject.remainingCostCredits = 5000f;
            unitQueueObject.remainingCostCreditsInt = 5000;
            unitQueueObject.initialCostOre = 10000f;
            unitQueueObject.remainingCostOre = 10000f;
            unitQueueObject.remainingCostOreInt = 10000;
            buildingQueue.Add(unitQueueObject);
        }

        // Index 0 is the oldest queue entry, which is not necessarily the one just added.
        if (buildingQueue.Count > 0 && buildsInstantly) buildingQueue[0].buildTime = 0.1f;
        // Low power halves the factor, so a 10 second cooldown becomes 20 and buildingBuildSpeed =
        // 10 / 20 = 0.5 instead of 1.
        var powerFactor = 1f;
        if (lowPower) powerFactor = 0.5f;
        buildingCooldown /= powerFactor;
        buildingMaxCooldown /= powerFactor;
        shipBuildingModule.owner = owner;
        shipBuildingModule.directionRadians = directionRadians + new Vector3(0f, ghostRotation, 0f);
        shipBuildingModule.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position,
            directionRadians + new Vector3(0f, ghostRotation, 0f), game.FindNextNewIndex());
        shipBuildingModule.buildingBuildSpeed = 10f / buildingCooldown;
        shipBuildingModule.currentSystem = currentSystem;
        shipBuildingModule.initialRotation = ghostRotation;
        shipBuildingModule.ownerCommandShip = this;
        // Registering the module in ActiveObjects keeps it alive through Update's pruning, which
        // drops ids that FindObjectWithIndex cannot find.
        game.ActiveObjects.Add(shipBuildingModule);
        currentSystem.objectGrid.AddID(shipBuildingModule);
        shipBuildingModules.Add(shipBuildingModule);
        buildingBeingBuilt = shipBuildingModule;
        buildingInProgress = shipBuildingModule;
        // Zeroed so that BuildModules' BuildAtClosestNode calls pass their cooldown check; Update
        // then sets the real cooldown.
        buildingCooldown = 0f;
        buildingMaxCooldown = buildingCooldown;

        return shipBuildingModule.id;
    }

    /// <summary>
    /// Sets the preview for the chosen structure. The number of connecting ghosts is the number of
    /// nodes it needs: fighter 2, frigate 4, colony 3, refinery 1, cruiser 6. They sit on a line
    /// along X at 900 * size spacing. For example, the frigate offsets (j - 2) * 9000 give -18000,
    /// -9000, 0 and 9000. An unknown name leaves the list empty and the previous model in place.
    /// </summary>
    public void ChooseStructureGhost()
    {
        connectingGhosts.Clear();
        if (objectToBuild == "SFighterShipyard")
        {
            var model = game.Content.Load<Model>("M\\B\\U\\UFighterShipyard");
            buildingGhost.setObjectModel(model);
            buildingGhost.size = 10f;
            for (var i = 0; i < 2; i++)
            {
                var connectingGhostModel = new ConnectingGhostModel();
                connectingGhostModel.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position,
                    new Vector3(0f, 0f, 0f), 0);
                model = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                connectingGhostModel.setObjectModel(model);
                // Size 0 on each marker ghost, while the building ghost uses 10.
                connectingGhostModel.size = 0f;
                connectingGhostModel.ghostOffset = new Vector3(900f * size * (i - 1), 0f, 0f);
                connectingGhosts.Add(connectingGhostModel);
            }
        }

        if (objectToBuild == "SFrigateShipyard")
        {
            var model = game.Content.Load<Model>("M\\B\\U\\UFrigateShipyard");
            buildingGhost.setObjectModel(model);
            buildingGhost.size = 10f;
            for (var j = 0; j < 4; j++)
            {
                var connectingGhostModel = new ConnectingGhostModel();
                connectingGhostModel.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position,
                    new Vector3(0f, 0f, 0f), 0);
                model = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                connectingGhostModel.setObjectModel(model);
                connectingGhostModel.size = 0f;
                connectingGhostModel.ghostOffset = new Vector3(900f * size * (j - 2), 0f, 0f);
                connectingGhosts.Add(connectingGhostModel);
            }
        }

        if (objectToBuild == "SColonyStation")
        {
            var model = game.Content.Load<Model>("M\\B\\U\\UColonyStation");
            buildingGhost.setObjectModel(model);
            buildingGhost.size = 10f;
            for (var k = 0; k < 3; k++)
            {
                var connectingGhostModel = new ConnectingGhostModel();
                connectingGhostModel.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position,
                    new Vector3(0f, 0f, 0f), 0);
                model = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                connectingGhostModel.setObjectModel(model);
                connectingGhostModel.size = 0f;
                connectingGhostModel.ghostOffset = new Vector3(900f * size * (k - 1), 0f, 0f);
                connectingGhosts.Add(connectingGhostModel);
            }
        }

        if (objectToBuild == "SRefinery")
        {
            var model = game.Content.Load<Model>("M\\B\\U\\URefinery");
            buildingGhost.setObjectModel(model);
            buildingGhost.size = 10f;
            var connectingGhostModel = new ConnectingGhostModel();
            connectingGhostModel.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position,
                new Vector3(0f, 0f, 0f), 0);
            model = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
            connectingGhostModel.setObjectModel(model);
            connectingGhostModel.size = 0f;
            connectingGhostModel.ghostOffset = new Vector3(0f, 0f, 0f);
            connectingGhosts.Add(connectingGhostModel);
        }

        if (objectToBuild == "SCruiserShipyard")
        {
            var model = game.Content.Load<Model>("M\\B\\U\\UCruiserShipyard");
            buildingGhost.setObjectModel(model);
            buildingGhost.size = 10f;
            for (var l = 0; l < 6; l++)
            {
                var connectingGhostModel = new ConnectingGhostModel();
                connectingGhostModel.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position,
                    new Vector3(0f, 0f, 0f), 0);
                model = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                connectingGhostModel.setObjectModel(model);
                connectingGhostModel.size = 0f;
                connectingGhostModel.ghostOffset = new Vector3(900f * size * (l - 3), 0f, 0f);
                connectingGhosts.Add(connectingGhostModel);
            }
        }
    }

    /// <summary>
    /// Fills the required values for the chosen name and sets hasMoney. hasMoney ends true only
    /// when a player whose factionName matches owner has techLevel at least requiredTechLevel; the
    /// metal and credit comparisons in the first loop do not set it. Names not listed, including
    /// the "S"-prefixed ones used for placement, keep whatever requirement values were last set.
    /// </summary>
    public void CheckBuildingRequirements()
    {
        hasMoney = false;
        // This check stands apart from the else-if chain that follows, but no name matches both.
        if (objectToBuild == "connectingNode")
        {
            requiredMetal = 0f;
            requiredCredits = 0f;
            requiredIP = 0f;
            requiredTechLevel = 0;
        }

        if (objectToBuild == "reactor")
        {
            requiredMetal = 0f;
            requiredCredits = 10000f;
            requiredIP = 0f;
            requiredTechLevel = 1;
        }
        else if (objectToBuild == "fighterShipyard")
        {
            requiredMetal = 0f;
            requiredCredits = 20000f;
            requiredIP = 0f;
            requiredTechLevel = 1;
        }
        else if (objectToBuild == "refinery")
        {
            requiredMetal = 0f;
            requiredCredits = 40000f;
            requiredIP = 0f;
            requiredTechLevel = 1;
        }
        else if (objectToBuild == "MCSModule")
        {
            requiredMetal = 0f;
            requiredCredits = 10000f;
            requiredIP = 0f;
            requiredTechLevel = 2;
        }
        else if (objectToBuild == "gatlingTurret")
        {
            requiredMetal = 0f;
            requiredCredits = 20000f;
            requiredIP = 0f;
            requiredTechLevel = 1;
        }
        else if (objectToBuild == "frigateShipyard")
        {
            requiredMetal = 0f;
            requiredCredits = 30000f;
            requiredIP = 0f;
            requiredTechLevel = 2;
        }
        else if (objectToBuild == "repairBay")
        {
            requiredMetal = 0f;
            requiredCredits = 20000f;
            requiredIP = 0f;
            requiredTechLevel = 3;
        }
        else if (objectToBuild == "plasmaTurret")
        {
            requiredMetal = 0f;
            requiredCredits = 20000f;
            requiredIP = 0f;
            requiredTechLevel = 2;
        }
        else if (objectToBuild == "cruiserShipyard")
        {
            requiredMetal = 0f;
            requiredCredits = 40000f;
            requiredIP = 0f;
            requiredTechLevel = 3;
        }
        else if (objectToBuild == "microwaveTransmitter")
        {
            requiredMetal = 0f;
            requiredCredits = 40000f;
            requiredIP = 0f;
            requiredTechLevel = 3;
        }
        else if (objectToBuild == "microwaveReceiver")
        {
            requiredMetal = 0f;
            requiredCredits = 10000f;
            requiredIP = 0f;
            requiredTechLevel = 3;
        }
        else if (objectToBuild == "shieldGenerator")
        {
            requiredMetal = 0f;
            requiredCredits = 20000f;
            requiredIP = 0f;
            requiredTechLevel = 4;
        }
        else if (objectToBuild == "wormholeGenerator")
        {
            requiredMetal = 0f;
            requiredCredits = 40000f;
            requiredIP = 0f;
            requiredTechLevel = 4;
        }
        else if (objectToBuild == "superLaser")
        {
            requiredMetal = 0f;
            requiredCredits = 75000f;
            requiredIP = 0f;
            requiredTechLevel = 4;
        }
        else if (objectToBuild == "waveTurret")
        {
            requiredMetal = 0f;
            requiredCredits = 30000f;
            requiredIP = 0f;
            requiredTechLevel = 3;
        }
        else if (objectToBuild == "colonyStation")
        {
            requiredMetal = 0f;
            requiredCredits = 20000f;
            requiredIP = 0f;
            requiredTechLevel = 2;
        }

        for (var i = 0; i < game.level1.players.Count; i++)
            if (game.level1.players[i].factionName == owner && game.level1.players[i].factionName == owner &&
                game.level1.players[i].metal >= requiredMetal && game.level1.players[i].factionName == owner &&
                game.level1.players[i].credits >= requiredCredits && game.level1.players[i].factionName == owner)
            {
                _ = game.level1.players[i].influencePoints;
                _ = requiredIP;
            }

        for (var j = 0; j < game.level1.players.Count; j++)
            if (game.level1.players[j].factionName == owner && game.level1.players[j].techLevel >= requiredTechLevel)
                hasMoney = true;
    }

    /// <summary>
    /// Builds a connecting node on each node of the current layout for the main module tempMID.
    /// Since each target is a node's own position, its nearest free node is itself, and
    /// BuildConnectingNode then marks it occupied. The cooldown is zeroed before every call so each
    /// one passes the guard.
    /// </summary>
    public void BuildModules(int tempMID)
    {
        var objectToBuild = this.objectToBuild;
        for (var i = 0; i < nodesToBuildC.Count; i++)
        {
            buildingCooldown = 0f;
            BuildAtClosestNode("connectingNode", nodesToBuildC[i].position, tempMID);
        }

        this.objectToBuild = objectToBuild;
    }

    /// <summary>
    /// Both paths set the same 10 second cooldown; buildingMaxCooldown tracks it.
    /// </summary>
    public void SetBuildingCooldown()
    {
        buildingCooldown = 10f;
        buildingMaxCooldown = buildingCooldown;
        if (objectToBuild == "reactor")
        {
            buildingCooldown = 10f;
            buildingMaxCooldown = buildingCooldown;
        }
    }

    public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
    {
        float nearestFreeDistance;
        int i;
        // Free nodes are drawn 750 * size (7500 with size 10) lower in Y, then moved back, so the
        // positions that Update computed are left unchanged.
        if (isSelected)
        {
            nearestFreeDistance = -1f;
            for (i = 0; i < activeNodes.Count; i++)
                if (!activeNodes[i].occupied)
                {
                    activeNodes[i].position -= new Vector3(0f, 750f * size, 0f);
                    activeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                    activeNodes[i].position += new Vector3(0f, 750f * size, 0f);
                }

            int j;
            for (j = 0; j < activeNodes.Count; j++)
            {
                var blocked = false;
                int k;
                for (k = 0; k < connectingModules.Count; k++)
                {
                    int l;
                    for (l = 0; l < connectingGhosts.Count; l++)
                        if (Vector3.Distance(connectingModules[k].position,
                                activeNodes[j].position - connectingGhosts[l].ghostOffset) < 10f)
                            blocked = true;
                }

                if (!activeNodes[j].occupied && !blocked)
                    if (nearestFreeDistance == -1f || Vector3.Distance(activeNodes[j].position, cursorPos) < nearestFreeDistance)
                        nearestFreeDistance = Vector3.Distance(activeNodes[j].position, cursorPos);
            }

            // Ghosts are drawn only while a structure is chosen; their positions come from the
            // last Update.
            if (objectToBuild != "null")
            {
                buildingGhost.Draw(gameTime, graphicsDevice, View, Projection);
                for (i = 0; i < connectingGhosts.Count; i++)
                {
                    connectingGhosts[i].percentBuilt = 100f;
                    connectingGhosts[i].Draw(gameTime, graphicsDevice, View, Projection);
                }
            }
        }

        base.Draw(gameTime, graphicsDevice, View, Projection);
        var array = new Matrix[directionCircleCC.Bones.Count];
        directionCircleCC.CopyAbsoluteBoneTransformsTo(array);
        var cameraDistance = 0f;
        if (game != null) cameraDistance = Vector3.Distance(position, game.cameraPosition);
        // Draws the direction ring with multiplicative blending, where the result is the source
        // colour times the existing pixel. Depth testing is off, so the ring shows over other
        // geometry.
        if (isSelected && isSelectable && isSelectable)
        {
            var blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.DestinationColor;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.DestinationColor;
            blendState.AlphaDestinationBlend = Blend.Zero;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;
            var depthStencilState = new DepthStencilState();
            depthStencilState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthStencilState;
            foreach (var modelMesh in directionCircleCC.Meshes)
            {
                foreach (BasicEffect basicEffect in modelMesh.Effects)
                {
                    var playerData = new PlayerData();
                    playerData = game.level1.getPlayerData(owner);
                    // Player colour channels are byte values from 0 to 255. With alpha capped at
                    // 0.75, scaling by alpha / 128 gives at most 255 * 0.75 / 128 ≈ 1.49, so under
                    // this blend the ring can brighten what lies beneath it.
                    basicEffect.DiffuseColor =
                        new Vector3(playerData.color.R, playerData.color.G, playerData.color.B);
                    if (game.gameSettings.colorReplacement == "On")
                        basicEffect.DiffuseColor = GetReplacementColorV(game, playerData);
                    basicEffect.Alpha = 1f;
                    if (!isSelected)
                    {
                        basicEffect.Alpha = (cameraDistance - 250000f) / 1000000f;
                        basicEffect.Alpha *= 0.5f;
                    }

                    if (basicEffect.Alpha > 0.75) basicEffect.Alpha = 0.75f;
                    basicEffect.DiffuseColor *= basicEffect.Alpha / 128f;
                    // The ring scale is 15 * size * selectionSize, which is 30 with size 10 and
                    // selectionSize 0.2. It is then turned by the platform's yaw, pitch and roll
                    // and moved to its position.
                    basicEffect.World = array[modelMesh.ParentBone.Index] *
                                  Matrix.CreateScale(15f * size * selectionSize) *
                                  Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                                  Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    basicEffect.View = View;
                    basicEffect.Projection = Projection;
                }

                modelMesh.Draw();
            }
        }

        // The upgrade model fades in and grows upward together. At upgradingCCTimer 2 the fraction
        // is (5 - 2) / 5 = 0.6, which gives 60% alpha, percentBuilt 60 and a Y scale of 0.6.
        if (isUpgradingCC)
        {
            upgradeModel.position = position;
            upgradeModel.directionRadians = directionRadians;
            upgradeModel.drawTransparent = true;
            upgradeModel.drawTransparentAlpha = (5f - upgradingCCTimer) / 5f;
            upgradeModel.objectAlpla = (5f - upgradingCCTimer) / 5f;
            upgradeModel.percentBuilt = (5f - upgradingCCTimer) / 5f * 100f;
            upgradeModel.buildingScale.Y = (5f - upgradingCCTimer) / 5f;
            upgradeModel.Draw(gameTime, graphicsDevice, View, Projection);
            upgradeModel.DrawGlass(gameTime, graphicsDevice, View, Projection);
        }
    }

    /// <summary>
    /// The platform's twelve nodes. Only offsetPosition is fixed, and Update recomputes position
    /// and occupied each frame.
    /// </summary>
    public List<BuildingNode> activeNodes = [];
    /// <summary>
    /// Marker ghosts of the chosen structure, built by ChooseStructureGhost. Their ghostOffset
    /// values set both the layout that CheckGhostLayout matches and the preview positions.
    /// </summary>
    public List<ConnectingGhostModel> connectingGhosts = [];
    /// <summary>
    /// Transparent preview of the chosen structure; its position is where BuildMainModule places
    /// the real module.
    /// </summary>
    public ConnectingGhostModel buildingGhost = new();
    public int techLevelCC = 1;
    public ConnectingGhostModel upgradeModel = new();
    /// <summary>
    /// Nodes of the current fitting layout. CheckGhostLayout fills this list, FindGhostPosition
    /// clears it on failure, and BuildModules consumes it; an empty list blocks placement in
    /// Update.
    /// </summary>
    public List<BuildingNode> nodesToBuildC = [];
}
