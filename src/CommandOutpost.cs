/*
 * Runs a movable command building that lays out and spawns station structures around itself.
 * Initialize puts six building nodes in a ring. While the owner has it selected, or a build flag
 * is set, Update snaps a ghost of the chosen structure to free nodes: ChooseStructureGhost builds
 * the ghost layout and FindGhostPosition with CheckGhostLayout places it. A click, or the third
 * flagged frame, calls BuildMainModule, then BuildModules, which spawns connecting nodes through
 * BuildModuleAtClosestNode and BuildConnectingNode. Last comes SetBuildingCooldown. Every frame
 * Update also prunes destroyed modules, balances power, re-lays nodes as the hull turns and
 * re-centres main modules, spreading node refreshes over frames with needsModuleCheck; DrawWeapons
 * and Draw render the portal effects, ghosts and selection circle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Extends MainBuildingModule. The lists and counters it uses without declaring them, such as
    /// buildingNodes, connectingModules, buildingModules, buildingQueue, objectToBuild and
    /// buildingCooldown, are inherited, so the other modules it spawns share those same member
    /// names.
    /// </summary>
    [Serializable]
    public class CommandOutpost : MainBuildingModule
    {
        /// <summary>
        /// When true, FindGhostPosition adds a second pass. If the ghost ended up more than 10
        /// units from cursorPos, it re-snaps the ghost to whichever fitting node puts it closest to
        /// the requested position, instead of taking the first fit by node distance.
        /// </summary>
        public bool isBuildingFromSavedData = false;
        /// <summary>
        /// Passed to BuildMainModule when a placement fires. The default -1 makes the new module
        /// take a fresh id from FindNextNewIndex; any other value is used as the module id and also
        /// sets its isPlacedFromSaveGame flag.
        /// </summary>
        public int idToBuild = -1;

        /// <summary>
        /// Free and occupied placement nodes across the whole station. GetNodes refills the list
        /// during a module check and in BuildModuleAtClosestNode. FindGhostPosition sorts it by
        /// cursor distance, and Draw shows only its unoccupied entries.
        /// </summary>
        public List<BuildingNode> activeNodes = new List<BuildingNode>();

        public int ghostNode = -1;
        public int lastGhostNode = -1;

        /// <summary>
        /// Written only by BuildPresetStation, which raises it to 4 for each preset building and
        /// then puts the previous tech level back.
        /// </summary>
        public int techLevelCC = 1;

        /// <summary>
        /// Drawn over the hull only while isUpgradingCC is set. Draw derives its transparency,
        /// percentBuilt and vertical scale from upgradingCCTimer.
        /// </summary>
        public ConnectingGhostModel upgradeModel = new ConnectingGhostModel();
        public Model directionCircleCC; // Used to draw the Command Centers, targeting range when selected
        /// <summary>
        /// Update resets this to 100000 before each rescan and only raises it, so after a rescan it
        /// never drops below 100000. turningSpeed = 20 / farthestDistance therefore peaks at
        /// 0.0002; a connecting module 200000 units out gives 0.0001.
        /// </summary>
        float farthestDistance = 100000f; // This is updated only so often, this number will be used for the turning speed. When assigning center modules, re-set to something small to force recalculation
        /// <summary>
        /// Countdown in seconds until farthestDistance is rescanned. Update resets it to 1 after
        /// each scan. BuildModules and the destruction pass set it to 0, so the next Update rescans
        /// at once.
        /// </summary>
        float farthestDistanceUpdate;
        /// <summary>
        /// Accumulates seconds while the outpost itself is under construction and visible within
        /// the effects distance. DrawWeapons spawns a column of ring effects and zeroes it each
        /// time it passes 0.333.
        /// </summary>
        float portalCCTimer;

        /// <summary>
        /// Filled from game.cursor3D.position only when buildAI is false. Scripted placement, such
        /// as BuildPresetStation, writes its target here directly.
        /// </summary>
        public Vector3 cursorPos; // The ghost building hangs around the cursor, so we can't call it directly or there is a feedback loop

        /// <summary>
        /// ChooseStructureGhost refills this list for the chosen structure type. Each entry keeps a
        /// polar offset (gModuleAngle, gModuleDistance) that Update turns into ghostOffset, and
        /// every ghost sits at buildingGhost.position minus its ghostOffset.
        /// </summary>
        public List<ConnectingGhostModel> connectingGhosts = new List<ConnectingGhostModel>(); // Use these models to fit the planning of the layout of buildings
        /// <summary>
        /// Preview of the main structure. FindGhostPosition moves it onto a node, and BuildModules
        /// subtracts each connecting ghost's offset from its position to get the spot where a
        /// connecting node must be built.
        /// </summary>
        public ConnectingGhostModel buildingGhost = new ConnectingGhostModel();
        public List<ConnectingGhostModel> buildingLayout = new List<ConnectingGhostModel>();

        /// <summary>
        /// Three-stage flag for placement without a mouse. Update promotes buildAI to buildAI2 and
        /// buildAI2 to buildAI3, one step per frame, and fires the build only when buildAI and
        /// buildAI3 are both set. A structure requested this way is placed on the third Update,
        /// after the ghost has been positioned twice.
        /// </summary>
        public bool buildAI = false;
        public bool buildAI2 = false;
        public bool buildAI3 = false;

        /// <summary>
        /// The main module most recently spawned by BuildMainModule. BuildConnectingNode adds every
        /// new connecting node to its supportingModules, and DrawWeapons draws portals at those
        /// supporting modules.
        /// </summary>
        public MainBuildingModule buildingBeingBuilt;
        /// <summary>
        /// When set, SetBuildingCooldown leaves no cooldown and BuildMainModule zeroes the build
        /// time of the front queue entry. BuildPresetStation turns it on for the whole preset and
        /// off again at the end.
        /// </summary>
        public bool buildsInstantly = false;

        // Use these for the Portal Effect
        public Projectile buildingPortal = new Projectile();
        /// <summary>
        /// Ten portal projectiles, filled in Initialize. DrawWeapons draws each one several times
        /// per frame at different spots, tapering its width and stretching its height by its index.
        /// </summary>
        public List<Projectile> buildingPortals = new List<Projectile>();

        /// <summary>
        /// Target positions of connecting nodes that could not be built because no free node lay
        /// within tolerance. BuildModules keeps retrying them with a wider tolerance until the list
        /// is empty; BuildModuleAtClosestNode adds and removes entries.
        /// </summary>
        public List<Vector3> retryConnectingModulesList = new List<Vector3>();

        /// <summary>
        /// Extra yaw for the structure being placed. ChooseStructureGhost subtracts it from every
        /// ghost angle, Update adds it to the ghost's direction, and BuildMainModule stores it as
        /// the module's initialRotation. When it differs from lastGhostRotation, Update rebuilds
        /// the ghost layout once and syncs the two.
        /// </summary>
        public float ghostRotation = 0f;
        public float lastGhostRotation = 0f;

        /// <summary>
        /// While set, Update counts upgradingCCTimer down in seconds and swaps in the model for the
        /// owner's tech level once it reaches zero; DrawWeapons and Draw animate the upgrade
        /// meanwhile.
        /// </summary>
        public bool isUpgradingCC = false;
        /// <summary>
        /// Draw reads progress as (5 - upgradingCCTimer) / 5, so a timer of 2.5 draws the upgrade
        /// model half built. DrawWeapons grows the portals while the timer is at least 3 and fades
        /// them once it reaches 0.
        /// </summary>
        public float upgradingCCTimer = 0f;

        /// <summary>
        /// Frame countdown for node upkeep. Any change to the module graph sets it to 3. While it
        /// is at least 1, Update re-lays node positions and rebuilds occupancy and links, then
        /// lowers it by one, so each change is processed on three frames in a row.
        /// </summary>
        public int needsModuleCheck = 3;




        /// <summary>
        /// Sets stats and flags, loads models, prepares the ghost and portal helpers, then calls
        /// base.Initialize and builds the node ring. percentBuilt and the movement flags are set
        /// after the base call, so those values are the ones that hold. The ring code reads game,
        /// position and buildingRadius, so it comes last.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            buildsEntireQueueAtOnce = true;
            
            valueCredits = 25000f;
            valueMetal = 50000f;

            // Looks up the owner's player data by name, so owner must be assigned before
            // Initialize is called. Update reads its techLevel for the upgrade models and for the
            // placement check.
            objectPlayerData = game1.level1.getPlayerData(owner);

            needsModuleCheck = 3;

            powerGenerated = 0f;
            powerNeeded = 0f;
            currentPowerGenerated = 0f;
            currentPowerNeeded = 0f;

            // Marks the outpost as a building that can be selected and can build, with no range
            // circle of the generic kind; Draw paints its own direction circle from
            // directionCircleCC instead.
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;

            canBuild = true;

            // Asset paths are content-pipeline names. The same outpost model is loaded again in
            // ChooseStructureGhost for the "moduleCommandOutpost" ghost.
            objectModel = content.Load<Model>("M\\B\\E\\ECommandOutpost1");
            glassModel = content.Load<Model>("M\\B\\E\\ECommandOutpost1Glass");
            directionCircleCC = content.Load<Model>("M\\selectionCircleDirection"); // Used to draw the Command Centers, targeting range when selected

            maxHealth = 100000;
            currentHealth = 100000;
            speed = 10f;
            size = 8f * 6f / 8f; // Subtly different from the model, prioritize more nodes to be drawn at once early in the queue
            // The final size of 10 is the value copied into buildingGhost.size below and used in
            // Draw for the selection-circle scale: 15 * 10 * 0.275 = 41.25.
            size = 10f;
            modelRadius = 8000f;
            selectionSize = 0.275f;
            healthBarSize = 1.5f;

            // Default rally point, 50000 units along negative Z from the spawn point. It is also
            // copied into destination just before base.Initialize runs.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "CommandOutpost";


            // Both helpers are initialised at the outpost's spawn point with id 0. buildingGhost
            // draws transparent at alpha 0.25 and starts with the command centre model until
            // ChooseStructureGhost picks a structure.
            upgradeModel.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            buildingGhost.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            buildingGhost.drawTransparent = true;

            Model tempModel = content.Load<Model>("M\\B\\E\\ECommandCenter");
            buildingGhost.setObjectModel(tempModel);
            buildingGhost.size = size;
            buildingGhost.objectAlpla = 0.25f;

            // Creates ten portal projectiles, all with the same construction-effect model. They
            // start fully transparent, with displaySize 12 and a flattened Y shape of 0.25; these
            // are the same values DrawWeapons restores when nothing is being built.
            for (int i = 0; i < 10; i++)
            {
                buildingPortal = new Projectile();
                buildingPortal.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
                tempModel = content.Load<Model>("M\\P\\constructionEffect1");
                buildingPortal.setObjectModel(tempModel);
                buildingPortal.displaySize = 12f;
                buildingPortal.objectAlpla = 0f;
                buildingPortal.displayShape.Y = 0.25f;
                buildingPortal.directionRadians.Y = 0f;

                buildingPortals.Add(buildingPortal);
            }

            // destination is set before base.Initialize so the base setup sees the rally point as
            // the first move target.
            destination = rallyPoint;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Forced to 100 after the base call, so a freshly initialised outpost counts as
            // finished. Update only lets it move and place structures while percentBuilt is at
            // least 100.
            percentBuilt = 100f;

            canMove = true;
            movable = true;
            // Starting turn rate only; from the first Update onward it is overwritten with 20 /
            // farthestDistance.
            turningSpeed = 0.001f;
            


            // Places six nodes evenly on a circle of buildingRadius around the outpost, each
            // facing outward. Node i sits at angle i * 2π / 6, so node 0 is at position + (r, 0,
            // 0), node 1 at 60 degrees and node 3 at position + (-r, 0, 0). Update later
            // recomputes these same positions, minus the current yaw, whenever the hull turns or
            // moves.
            float tempAngle = 0f;
            for (int i = 0; i < 6; i++)
            {
                BuildingNode b = new BuildingNode();
                tempAngle = (float)(Math.PI * 2 / 6 * i);
                Vector3 newPosition = new Vector3(0, 0, 0);
                float buildingRadius = this.buildingRadius;
                Random rand = new Random(game.RandomSeed());
                newPosition.X = (float)(buildingRadius * Math.Cos(tempAngle));
                newPosition.Y = 0f; 
                newPosition.Z = (float)(buildingRadius * Math.Sin(tempAngle));
                newPosition += position;
                b.Initialize(game, content, graphicsDevice, newPosition, new Vector3(0, tempAngle, 0));
                // The outpost is both owner and command link for its own ring nodes.
                // BuildConnectingNode reads nodeOwner to find the module a new connecting node
                // attaches to, so a node built here attaches to the outpost itself.
                b.nodeOwner = this;
                b.nodeCommandConnected = this;
                buildingNodes.Add(b);
            }
        }


        /// <summary>
        /// Rebuilds the ghost preview for objectToBuild: it sets the main ghost's model and size,
        /// then adds one connecting ghost per connecting node the structure will need. A type with
        /// no branch leaves the list empty and the ghost model as it was. Ghost angles subtract
        /// ghostRotation, so the whole layout turns with the ghost. A single connecting ghost makes
        /// FindGhostPosition snap straight to the nearest node.
        /// </summary>
        public void ChooseStructureGhost()
        {
            // Cleared first so that repeated calls, one per change of type or rotation, replace
            // the layout instead of adding to it.
            connectingGhosts.Clear();

            // Single-node layout. The one connecting ghost has ghostOffset zero and keeps whatever
            // gModuleAngle and gModuleDistance ConnectingGhostModel starts with, so the connecting
            // node goes directly under the structure.
            if (objectToBuild == "reactor")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            if (objectToBuild == "fighterShipyard")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EFighterShipyard");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    // Three ghosts, at nodes 0, 2 and 4. Angles are i * π/3 + π/6 - ghostRotation,
                    // so with no rotation they are π/6, 5π/6 and 3π/2. The negative distance flips
                    // each polar offset: a distance -d at angle θ lands where d at θ + π would, so
                    // π/6 behaves like 7π/6.
                    if (i == 0 || i == 2 || i == 4)
                    {
                        ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                        modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                        tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                        modulePart1.setObjectModel(tempModel);
                        modulePart1.size = 10f;
                        modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                        modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation + (float)(Math.PI / 6);
                        modulePart1.gModuleDistance = -17321f;
                        connectingGhosts.Add(modulePart1);
                    }
                }
            }
            // Two ghosts, from nodes 0 and 3, at angles 0 and π (less ghostRotation). Each is half
            // a buildingRadius from the ghost centre, so the pair sit opposite each other.
            if (objectToBuild == "refinery")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\ERefinery");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    if (i == 0 || i == 3)
                    {
                        ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                        modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                        tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                        modulePart1.setObjectModel(tempModel);
                        modulePart1.size = 10f;
                        modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                        modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation;
                        modulePart1.gModuleDistance = buildingRadius / 2;
                        connectingGhosts.Add(modulePart1);
                    }
                }
            }
            // Weapon-style single ghost: the weapon-node model both as the preview and as its one
            // connecting ghost at zero offset.
            if (objectToBuild == "gatlingTurret")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            // Seven ghosts: one at the centre with zero offset, plus one for each of the six ring
            // nodes at angle i * π/3 - ghostRotation and full buildingRadius. This mirrors the
            // outpost's own node ring.
            if (objectToBuild == "frigateShipyard")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EFrigateShipyard");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);


                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    modulePart1 = new ConnectingGhostModel();
                    modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    modulePart1.setObjectModel(tempModel);
                    modulePart1.size = 10f;
                    modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                    modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation;
                    modulePart1.gModuleDistance = buildingRadius;
                    connectingGhosts.Add(modulePart1);
                }
            }
            // Uses the same three-ghost layout as the fighter shipyard: nodes 0, 2 and 4, shifted
            // by π/6 and flipped by the negative distance.
            if (objectToBuild == "MCSModule")
            {
                Model tempModel = game.Content.Load<Model>("M\\Ships\\empireMCS1");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    if (i == 0 || i == 2 || i == 4)
                    {
                        ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                        modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                        tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                        modulePart1.setObjectModel(tempModel);
                        modulePart1.size = 10f;
                        modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                        modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation + (float)(Math.PI / 6);
                        modulePart1.gModuleDistance = -17321f;
                        connectingGhosts.Add(modulePart1);
                    }
                }
            }
            // Single connecting ghost at the centre, previewed with the outpost's own model.
            if (objectToBuild == "moduleCommandOutpost")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\ECommandOutpost1");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            if (objectToBuild == "repairBay")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\ERepairBay");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    if (i == 0 || i == 2 || i == 4)
                    {
                        ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                        modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                        tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                        modulePart1.setObjectModel(tempModel);
                        modulePart1.size = 10f;
                        modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                        modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation + (float)(Math.PI / 6);
                        modulePart1.gModuleDistance = -17321f;
                        connectingGhosts.Add(modulePart1);
                    }
                }
            }
            // The main ghost is drawn at three quarters of normal size (10 * 3 / 4 = 7.5); the
            // connecting ghost stays at 10.
            if (objectToBuild == "plasmaTurret")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f * 3 / 4;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            // The largest layout. It has the centre ghost, the six-ghost ring at buildingRadius,
            // two ghosts at twice buildingRadius at angles 0 and π, and four more at fixed angles
            // mirrored across the axis. That makes thirteen connecting ghosts in total.
            if (objectToBuild == "cruiserShipyard")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\ECruiserShipyard");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    modulePart1 = new ConnectingGhostModel();
                    modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    modulePart1.setObjectModel(tempModel);
                    modulePart1.size = 10f;
                    modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                    modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation;
                    modulePart1.gModuleDistance = buildingRadius;
                    connectingGhosts.Add(modulePart1);
                }


                modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                // The (buildingRadius * 2, 0, 0) offset written here is replaced in Update, which
                // recomputes ghostOffset from gModuleAngle and gModuleDistance whenever the
                // outpost is selected or buildAI is set.
                modulePart1.ghostOffset = new Vector3(buildingRadius*2, 0, 0);
                modulePart1.gModuleAngle = 0 - ghostRotation;
                modulePart1.gModuleDistance = buildingRadius*2;
                connectingGhosts.Add(modulePart1);

                modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(buildingRadius * 2, 0, 0);
                modulePart1.gModuleAngle = (float)Math.PI - ghostRotation;
                modulePart1.gModuleDistance = buildingRadius * 2;
                connectingGhosts.Add(modulePart1);

                // Four ghosts on a wider ring. i = 0 and 1 take the positive and negative Atan
                // angle; i = 2 and 3 add π to mirror those to the other side. All four share one
                // fixed distance, and their stored ghostOffset is zero until Update converts the
                // polar values.
                for (int i = 0; i < 4; i++)
                {
                    modulePart1 = new ConnectingGhostModel();
                    modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    modulePart1.setObjectModel(tempModel);
                    modulePart1.size = 10f;
                    modulePart1.ghostOffset = new Vector3(0, 0, 0);
                    if (i == 0)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(5.1962 / 9) - ghostRotation;
                    }
                    if (i == 1)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(-5.1962 / 9) - ghostRotation;
                    }
                    if (i == 2)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(5.1962 / 9) + (float)Math.PI - ghostRotation;
                    }
                    if (i == 3)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(-5.1962 / 9) + (float)Math.PI - ghostRotation;
                    }
                    modulePart1.gModuleDistance = (float)Math.Sqrt(2700.012361) * 1000f;
                    connectingGhosts.Add(modulePart1);
                }
            }
            // Single connecting ghost at the centre, under the transmitter model.
            if (objectToBuild == "microwaveTransmitter")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EMicrowaveTransmitter1");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            // The main ghost shows the weapon-node model and its single connecting ghost shows the
            // reactor model, both at full size.
            if (objectToBuild == "microwaveReceiver")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            // Same pairing as the receiver, but with the main ghost at nine tenths size (10 * 9 /
            // 10 = 9).
            if (objectToBuild == "shieldGenerator")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f * 9/10;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            // Three-ghost layout on nodes 0, 2 and 4 with the π/6 shift and negative distance, as
            // for the fighter shipyard.
            if (objectToBuild == "wormholeGenerator")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EWormholeGenerator");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    if (i == 0 || i == 2 || i == 4)
                    {
                        ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                        modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                        tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                        modulePart1.setObjectModel(tempModel);
                        modulePart1.size = 10f;
                        modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                        modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation + (float)(Math.PI / 6);
                        modulePart1.gModuleDistance = -17321f;
                        connectingGhosts.Add(modulePart1);
                    }
                }
            }
            // Like the cruiser shipyard but with one outer ghost at angle 0 only: centre ghost,
            // six-ghost ring, one ghost at twice buildingRadius and the four wider-ring ghosts,
            // twelve in all.
            if (objectToBuild == "superLaser")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\ESuperLaser");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    modulePart1 = new ConnectingGhostModel();
                    modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    modulePart1.setObjectModel(tempModel);
                    modulePart1.size = 10f;
                    modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                    modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation;
                    modulePart1.gModuleDistance = buildingRadius;
                    connectingGhosts.Add(modulePart1);
                }


                modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(buildingRadius * 2, 0, 0);
                modulePart1.gModuleAngle = 0 - ghostRotation;
                modulePart1.gModuleDistance = buildingRadius * 2;
                connectingGhosts.Add(modulePart1);

                for (int i = 0; i < 4; i++)
                {
                    modulePart1 = new ConnectingGhostModel();
                    modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                    tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    modulePart1.setObjectModel(tempModel);
                    modulePart1.size = 10f;
                    modulePart1.ghostOffset = new Vector3(0, 0, 0);
                    if (i == 0)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(5.1962 / 9) - ghostRotation;
                    }
                    if (i == 1)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(-5.1962 / 9) - ghostRotation;
                    }
                    if (i == 2)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(5.1962 / 9) + (float)Math.PI - ghostRotation;
                    }
                    if (i == 3)
                    {
                        modulePart1.gModuleAngle = (float)Math.Atan(-5.1962 / 9) + (float)Math.PI - ghostRotation;
                    }
                    modulePart1.gModuleDistance = (float)Math.Sqrt(2700.012361) * 1000f;
                    connectingGhosts.Add(modulePart1);
                }
            }
            // Single connecting ghost, with the main ghost at three quarters size as for the
            // plasma turret.
            if (objectToBuild == "waveTurret")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f * 3 / 4;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);
            }
            // Three ghosts: the centre one plus two from nodes 0 and 3 at angles 0 and π, each a
            // full buildingRadius out.
            if (objectToBuild == "colonyStation")
            {
                Model tempModel = game.Content.Load<Model>("M\\B\\E\\EColonyStation");
                buildingGhost.setObjectModel(tempModel);
                buildingGhost.size = 10f;

                ConnectingGhostModel modulePart1 = new ConnectingGhostModel();
                modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                modulePart1.setObjectModel(tempModel);
                modulePart1.size = 10f;
                modulePart1.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(modulePart1);

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    if (i == 0 || i == 3)
                    {
                        modulePart1 = new ConnectingGhostModel();
                        modulePart1.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);
                        tempModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                        modulePart1.setObjectModel(tempModel);
                        modulePart1.size = 10f;
                        modulePart1.ghostOffset = buildingNodes[i].offsetPosition;
                        modulePart1.gModuleAngle = (float)(i * Math.PI * 2 / 6) - ghostRotation;
                        modulePart1.gModuleDistance = buildingRadius;
                        connectingGhosts.Add(modulePart1);
                    }
                }
            }
        }

        /// <summary>
        /// Sets requiredTechLevel from objectToBuild, then sets hasMoney only when a player whose
        /// factionName matches owner has a techLevel at least that high. No cost is checked here.
        /// For example, a tech-2 owner choosing "repairBay" (level 3) leaves hasMoney false. A type
        /// missing from the list keeps the previous requiredTechLevel.
        /// </summary>
        public void CheckBuildingRequirements()
        {
            // Cleared first, so a missing or under-levelled owner entry always leaves the build
            // blocked.
            hasMoney = false;

            // "connectingNode" is set to 0 in its own if. The else-if chain below matches none of
            // its branches for it, so the zero stands, and BuildModuleAtClosestNode passes for any
            // owner whose player entry exists.
            if (objectToBuild == "connectingNode") 
            {
                requiredTechLevel = 0;
            }
            if (objectToBuild == "reactor") 
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "fighterShipyard")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "refinery")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "MCSModule")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "moduleCommandOutpost")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "gatlingTurret")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "frigateShipyard")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "repairBay")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "plasmaTurret")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "cruiserShipyard")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "microwaveTransmitter")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "microwaveReceiver")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "shieldGenerator")
            {
                requiredTechLevel = 4;
            }
            else if (objectToBuild == "wormholeGenerator")
            {
                requiredTechLevel = 4;
            }
            else if (objectToBuild == "superLaser")
            {
                requiredTechLevel = 4;
            }
            else if (objectToBuild == "waveTurret")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "colonyStation")
            {
                requiredTechLevel = 2;
            }

            // Scans every player, because the owner's entry is found by name rather than by index.
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner && game.level1.players[i].techLevel >= requiredTechLevel)
                {
                    hasMoney = true;
                }
            }
        }

        /// <summary>
        /// Spawns the connecting nodes for the structure just placed. It orders the connecting
        /// ghosts by their distance to existing connecting modules and builds at the nearest first,
        /// then re-measures and re-orders what is left after each build. tempMID becomes each
        /// node's supportingModuleID. Any target without a node in reach goes to the retry list,
        /// which is drained with a growing tolerance.
        /// </summary>
        public void BuildModules(int tempMID)
        {
            // Zeroing this makes the next Update rescan farthestDistance, since new modules may
            // lie farther out and need a slower turn rate.
            farthestDistanceUpdate = 0f;

            // Connecting modules of the layout are built in order of their distance to the nearest existing connecting module

            List<ConnectingGhostModel> tempConnectingGhostList = new List<ConnectingGhostModel>();
            List<ConnectingGhostModel> tempConnectingGhostListOrderedByDistance = new List<ConnectingGhostModel>();
            CommandCenter tempCC; 
            // When no builder is recorded, a new CommandCenter is created that shares this
            // outpost's connectingGhosts and buildingGhost lists, and it is stored as builtByCC.
            // The first ordering below then reads the same layout.
            if (builtByCC == null)
            {
                tempCC = new CommandCenter();
                tempCC.connectingGhosts = this.connectingGhosts;
                tempCC.buildingGhost = this.buildingGhost;
                builtByCC = tempCC;
            }
            tempCC = (CommandCenter)builtByCC;
            // (1) Use the Command Center the layout was generated from (connectingGhosts and buildingGhost)
            // (2) Calculate for each ghost node the minimum distance to any existing connecting module
            // (3) Order the ghosts by that distance, build at the closest and recalculate

            for (int i = 0; i < tempCC.connectingGhosts.Count; i++)
            {
                // -1 means no distance yet. With no connecting modules at all, every ghost keeps
                // sortingDistance -1.
                float tempMinDist = -1f;
                for (int j = connectingModules.Count - 1; j >= 0; j--)
                {
                    if (Vector3.Distance(tempCC.connectingGhosts[i].position, connectingModules[j].position) < tempMinDist || tempMinDist == -1f)
                    {
                        tempMinDist = Vector3.Distance(tempCC.connectingGhosts[i].position, connectingModules[j].position);
                    }
                }
                // sortingDistance lives on the ghost objects themselves, so the re-measure inside
                // the build loop below overwrites these values.
                tempCC.connectingGhosts[i].sortingDistance = tempMinDist;
            }
            for (int i = 0; i < tempCC.connectingGhosts.Count; i++)
            {
                tempConnectingGhostList.Add(tempCC.connectingGhosts[i]);
            }
            // Selection sort, smallest distance first. A value of -1 is smaller than any real
            // distance, so ghosts with no module in range come first. When every value is -1 the
            // "tempMinDist == -1" test stays true on each index, so each pass takes the last entry
            // and the order comes out reversed.
            while (tempConnectingGhostList.Count > 0)
            {
                float tempMinDist = -1f;
                int tempClosestIndex = -1;
                for (int i = 0; i < tempConnectingGhostList.Count; i++)
                {
                    // Kept as a strict less-than: among real distances, ties go to the earlier
                    // index.
                    if (tempConnectingGhostList[i].sortingDistance < tempMinDist || tempMinDist == -1)
                    {
                        tempMinDist = tempConnectingGhostList[i].sortingDistance;
                        tempClosestIndex = i;
                    }
                }
                tempConnectingGhostListOrderedByDistance.Add(tempConnectingGhostList[tempClosestIndex]);
                tempConnectingGhostList.RemoveAt(tempClosestIndex);
            }
            // So now we have an ordered list of potential layout positions, CLOSEST to the existing modules, FIRST

            retryConnectingModulesList.Clear();

            // Saved because BuildModuleAtClosestNode swaps objectToBuild to "connectingNode" while
            // it works. The value is put back at the end so that SetBuildingCooldown sees the main
            // structure type.
            string buildingType = objectToBuild;
            // Passed as the inTolerance of BuildModuleAtClosestNode, the largest distance allowed
            // between a target and the free node picked for it. The retry loop below widens it in
            // steps of 10.
            float CCBuildingCooldown = 10f;
            List<Vector3> tempPosList = new List<Vector3>();
            
            // Runs once for each ghost in the first ordering. Each pass builds at the head of the
            // current ordering, then rebuilds the ordering without any ghost whose offset was
            // already used.
            for (int j = tempConnectingGhostListOrderedByDistance.Count, i = 0; i < j; i++)
            {
                // BuildModuleAtClosestNode returns at once while buildingCooldown is above zero,
                // so it is zeroed before every call.
                buildingCooldown = 0;

                // Build a connecting module at the first point, keep track of where we just built it
                BuildModuleAtClosestNode("connectingNode", buildingGhost.position - tempConnectingGhostListOrderedByDistance[0].ghostOffset, tempMID, CCBuildingCooldown);
                // Stores the offset, not the world position, so the re-ordering can drop used
                // ghosts by matching offsets within 10 units even if the ghost has moved since.
                tempPosList.Add(tempConnectingGhostListOrderedByDistance[0].ghostOffset);
                
                // Each new connecting node changes the node graph, so the next three Updates
                // re-lay nodes and rebuild occupancy.
                needsModuleCheck = 3;


                // Update the list
                tempConnectingGhostList.Clear();
                tempConnectingGhostListOrderedByDistance.Clear();
                for (int ii = 0; ii < connectingGhosts.Count; ii++)
                {
                    float tempMinDist = -1f;
                    for (int jj = connectingModules.Count - 1; jj >= 0; jj--)
                    {
                        if (Vector3.Distance(connectingGhosts[ii].position, connectingModules[jj].position) < tempMinDist || tempMinDist == -1f)
                        {
                            tempMinDist = Vector3.Distance(connectingGhosts[ii].position, connectingModules[jj].position);
                        }
                    }
                    connectingGhosts[ii].sortingDistance = tempMinDist;
                }
                // And then reorder the list of new layout points
                for (int ii = 0; ii < connectingGhosts.Count; ii++)
                {
                    tempConnectingGhostList.Add(connectingGhosts[ii]);
                }
                while (tempConnectingGhostList.Count > 0)
                {
                    float tempMinDist = -1f;
                    int tempClosestIndex = -1;
                    for (int ii = 0; ii < tempConnectingGhostList.Count; ii++)
                    {
                        if (tempConnectingGhostList[ii].sortingDistance < tempMinDist || tempMinDist == -1)
                        {
                            tempMinDist = tempConnectingGhostList[ii].sortingDistance;
                            tempClosestIndex = ii;
                        }
                    }
                    // A ghost whose offset lies within 10 units of one already built is dropped
                    // from the new ordering, so no layout point is built twice.
                    bool alreadyExistsInPosList = false;
                    for (int jj = 0; jj < tempPosList.Count; jj++)
                    {
                        if (Vector3.Distance(tempPosList[jj], tempConnectingGhostList[tempClosestIndex].ghostOffset) < 10f)
                        {
                            alreadyExistsInPosList = true;
                        }
                    }
                    if (!alreadyExistsInPosList)
                    {
                        tempConnectingGhostListOrderedByDistance.Add(tempConnectingGhostList[tempClosestIndex]);
                    }
                    tempConnectingGhostList.RemoveAt(tempClosestIndex);
                }
            }

            // Checking again for ones to retry, to make sure that I got everthing, which can happen when the connecting modules show up before the items that require them
            while (retryConnectingModulesList.Count > 0)
            {
                // Every pass over the leftovers widens the tolerance by 10: the first retry allows
                // 20 units, the next 30, and so on. A successful build removes the entry, and the
                // loop ends only when the list is empty.
                CCBuildingCooldown += 10f;
                for (int i = retryConnectingModulesList.Count - 1; i >= 0; i--)
                {
                    buildingCooldown = 0;
                    BuildModuleAtClosestNode("connectingNode", retryConnectingModulesList[i], tempMID, CCBuildingCooldown);
                    needsModuleCheck = 3;
                }
            }


            // Puts back the main structure type, so the SetBuildingCooldown call that follows in
            // Update picks the right cooldown.
            objectToBuild = buildingType;
        }


        /// <summary>
        /// Sets the pause before the next placement. Update only places a structure while
        /// buildingCooldown is exactly 0, so this call must come after BuildMainModule and
        /// BuildModules, which both need the cooldown at zero.
        /// </summary>
        public void SetBuildingCooldown()
        {
            buildingCooldown = 10f; // Most everything takes 10 seconds to build
            buildingMaxCooldown = buildingCooldown;
            if (objectToBuild == "reactor")
            {
                buildingCooldown = 10f; // But some things take more
                buildingMaxCooldown = buildingCooldown;
            }
            // Overrides everything above, so BuildPresetStation can place one structure per pass
            // of three Updates with no cooldown in between.
            if (buildsInstantly)
            {
                buildingCooldown = 0f; // if it's not going to be instant, modify it after the fact
                buildingMaxCooldown = buildingCooldown;
            }
            
        }

        /// <summary>
        /// Creates the main module for objectToBuild and spawns it into the world at the outpost's
        /// position. It also queues a UnitQueueObject carrying that type's build time and its
        /// credit and ore costs from LookupUnitTypeInfo. It returns the new module's id, which
        /// BuildModules passes on as the supporting id of the connecting nodes.
        /// </summary>
        public int BuildMainModule(int inID)
        {
            UnitTypeInfo objectToBuildInfo = game.LookupUnitTypeInfo(objectToBuild);
            MainBuildingModule b = new MainBuildingModule();

            // Default module and cooldown. A type that matches none of the branches below still
            // spawns a ModuleReactor, with no queue entry added.
            b = new ModuleReactor();
            buildingCooldown = 10f;
            buildingMaxCooldown = buildingCooldown;
            if (objectToBuild == "reactor")
            {
                b = new ModuleReactor();
                buildingCooldown = 10f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleReactor();
                newQObject.objectType = "reactor";
                newQObject.buildTime = 10f;
                // Initial and remaining costs start equal. The Int copies are truncated casts, so
                // a base cost of 1499.7 is stored as 1499.
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "refinery")
            {
                b = new ModuleRefinery();
                buildingCooldown = 15f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleRefinery();
                newQObject.objectType = "refinery";
                newQObject.buildTime = 15f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "fighterShipyard")
            {
                b = new ModuleFighterShipyard();
                buildingCooldown = 10f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleFighterShipyard();
                newQObject.objectType = "fighterShipyard";
                newQObject.buildTime = 10f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "frigateShipyard")
            {
                b = new ModuleFrigateShipyard();
                buildingCooldown = 20f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleFrigateShipyard();
                newQObject.objectType = "frigateShipyard";
                newQObject.buildTime = 20f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "gatlingTurret")
            {
                b = new ModuleGatlingTurret();
                buildingCooldown = 10f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleGatlingTurret();
                newQObject.objectType = "gatlingTurret";
                newQObject.buildTime = 10f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "repairBay")
            {
                b = new ModuleRepairBay();
                buildingCooldown = 15f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleRepairBay();
                newQObject.objectType = "repairBay";
                newQObject.buildTime = 15f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "colonyStation")
            {
                b = new ModuleColonyStation();
                buildingCooldown = 20f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleColonyStation();
                newQObject.objectType = "colonyStation";
                newQObject.buildTime = 20f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "MCSModule")
            {
                b = new ModuleMCS();
                buildingCooldown = 20f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleMCS();
                newQObject.objectType = "MCSModule";
                newQObject.buildTime = 20f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "moduleCommandOutpost")
            {
                b = new ModuleCommandOutpost();
                buildingCooldown = 15f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleCommandOutpost();
                newQObject.objectType = "moduleCommandOutpost";
                newQObject.buildTime = 15f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "plasmaTurret")
            {
                b = new ModulePlasmaTurret();
                buildingCooldown = 15f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModulePlasmaTurret();
                newQObject.objectType = "plasmaTurret";
                newQObject.buildTime = 15f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "cruiserShipyard")
            {
                b = new ModuleCruiserShipyard();
                buildingCooldown = 30f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleCruiserShipyard();
                newQObject.objectType = "cruiserShipyard";
                newQObject.buildTime = 30f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "waveTurret")
            {
                b = new ModuleWaveTurret();
                buildingCooldown = 15f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleWaveTurret();
                newQObject.objectType = "waveTurret";
                newQObject.buildTime = 15f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "microwaveTransmitter")
            {
                b = new ModuleMicrowaveTransmitter();
                buildingCooldown = 15f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleMicrowaveTransmitter();
                newQObject.objectType = "microwaveTransmitter";
                newQObject.buildTime = 15f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "wormholeGenerator")
            {
                b = new ModuleWormholeGenerator();
                buildingCooldown = 10f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleWormholeGenerator();
                newQObject.objectType = "wormholeGenerator";
                newQObject.buildTime = 10f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            else if (objectToBuild == "superLaser")
            {
                b = new ModuleSuperLaser();
                buildingCooldown = 30f;
                buildingMaxCooldown = buildingCooldown;

                UnitQueueObject newQObject = new UnitQueueObject();
                newQObject.gameObject = new ModuleSuperLaser();
                newQObject.objectType = "superLaser";
                newQObject.buildTime = 30f;
                newQObject.initialCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCredits = objectToBuildInfo.baseCostCredits;
                newQObject.remainingCostCreditsInt = (int)objectToBuildInfo.baseCostCredits;
                newQObject.initialCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOre = objectToBuildInfo.baseCostOre;
                newQObject.remainingCostOreInt = (int)objectToBuildInfo.baseCostOre;
                buildingQueue.Add(newQObject);
            }
            // Marks the last queue entry so it does not take resources.
            if (buildingQueue.Count > 0)
            {
                buildingQueue.Last().spendsResources = false;
            }
            // In instant mode the front of the queue gets a zero build time. Update's weapon
            // animation skips a zero build time, and DrawWeapons skips the progress override while
            // currentBuildTime is 0.
            if (buildingQueue.Count > 0 && buildsInstantly)
            {
                buildingQueue[0].buildTime = 0f;
            }

            // Low power halves build speed by doubling the cooldown: a 20-second frigate shipyard
            // becomes 40 seconds.
            float lowPowerMult = 1;
            if (lowPower) { lowPowerMult = 0.5f; }
            buildingCooldown /= lowPowerMult;
            buildingMaxCooldown /= lowPowerMult;

            b.owner = owner;
            b.directionRadians = directionRadians;
            // A given id marks the module as coming from a save and reuses that id. -1 takes a
            // fresh index from the game.
            if (inID != -1)
            {
                b.isPlacedFromSaveGame = true;
                b.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, inID); // This means we can spawn at this position
            }
            else
            {
                b.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, game.FindNextNewIndex()); // This means we can spawn at this position
            }
            if (buildingQueue.Count > 0)
            {
                // Points the queue entry at the spawned module, so the queue and the world share
                // one object in place of the copy made in the branch above.
                buildingQueue.Last().gameObject = b;
            }

            // Build speed is the inverse of the cooldown, scaled by 10: a 20-second build gives
            // 0.5 and a low-power 40-second build gives 0.25.
            b.buildingBuildSpeed = 10f / buildingCooldown;
            b.currentSystem = currentSystem;
            // Fixes the module's yaw relative to the outpost. Each Update sets its direction to
            // the outpost's direction plus this value, so it turns with the hull.
            b.initialRotation = ghostRotation;
            b.connectedCC = this;
            b.builtByCC = this.builtByCC;

            for(int i = 0; i < b.buildingNodes.Count; i++)
            {
                b.buildingNodes[i].nodeCommandConnected = this;
            }

            // Registers the module with the game, the system grid and this outpost.
            // buildingBeingBuilt must be set before BuildModules runs, because BuildConnectingNode
            // adds each new node to its supportingModules.
            game.ActiveObjects.Add(b); // You could spawn units directly into game, or into a buffer of "units to be spawned"
            currentSystem.objectGrid.AddID(b); // We add it to the correct grid here
            buildingModules.Add(b);
            buildingBeingBuilt = b;
            buildingInProgress = b;

            // We reset the current cooldown to prevent feedback loops
            buildingCooldown = 0f;
            // Zeroed here so that the BuildModules call that follows can build connecting nodes;
            // SetBuildingCooldown then sets the real pause.
            buildingMaxCooldown = buildingCooldown;

            return b.id;
        }

        /// <summary>
        /// Per-frame logic. It runs the upgrade timer, prunes links to vanished or destroyed
        /// modules, balances power, re-lays nodes after base.Update turns or moves the hull, runs
        /// the placement input and re-centres main modules. When needsModuleCheck is set it also
        /// rebuilds node lists, occupancy and links. BuildPresetStation calls it several times in a
        /// row to place structures without a mouse.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // An unfinished outpost cannot move. The placement branch below also requires
            // percentBuilt of at least 100.
            if (percentBuilt < 100f)
            {
                movable = false;
            }
            else
            {
                movable = true;
            }

            // Overrides the 8000 set in Initialize on every frame, and keeps modelUpToDate set.
            modelRadius = 48057.36f;
            modelUpToDate = true;

            // Timer in seconds, from the game-time milliseconds.
            if (isUpgradingCC)
            {
                upgradingCCTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            }
            // At the end of the upgrade the hull and glass models switch to the pair for the
            // owner's current tech level; any level outside 1 to 4 falls back to the first pair.
            // The flag is cleared so this runs once.
            if (isUpgradingCC && upgradingCCTimer <= 0)
            {
                if (objectPlayerData.techLevel == 1)
                {
                    objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter");
                    glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
                }
                else if (objectPlayerData.techLevel == 2)
                {
                    objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter2");
                    glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter2Glass");
                }
                else if (objectPlayerData.techLevel == 3)
                {
                    objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter3");
                    glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter3Glass");
                }
                else if (objectPlayerData.techLevel == 4)
                {
                    objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter4");
                    glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter4Glass");
                }
                else
                {
                    objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter");
                    glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
                }
                isUpgradingCC = false;
            }

            // If the module is reference in a list somewhere, cleanup and remove it. Otherwise, do nothing
            for (int i = connectingModules.Count - 1; i >= 0; i--)
            {
                // Both loops go backwards so that RemoveAt does not skip entries. A link, or a
                // whole connecting module, is dropped when FindObjectWithIndex returns -1 for its
                // supportingModuleID, meaning its main module is no longer in the game.
                for (int j = connectingModules[i].connectingModules.Count - 1; j >= 0; j--)
                {
                    if (game.FindObjectWithIndex(connectingModules[i].connectingModules[j].supportingModuleID) == -1)
                    {
                        connectingModules[i].connectingModules.RemoveAt(j);
                        needsModuleCheck = 3;
                    }
                }
                if (game.FindObjectWithIndex(connectingModules[i].supportingModuleID) == -1) 
                { 
                    connectingModules.RemoveAt(i);
                    needsModuleCheck = 3;
                }
            }

            // Polar-to-offset conversion: ghostOffset = gModuleDistance * (cos(a), 0, sin(a)) with
            // a = gModuleAngle - yaw. For distance 1000, angle 0 and yaw π/2, that gives (0, 0,
            // -1000). It runs again after base.Update with the new yaw.
            buildingGhost.directionRadians = directionRadians + new Vector3(0, ghostRotation, 0);
            if ((isSelected && owner == "player") || buildAI) 
            {
                 for (int i = 0; i < connectingGhosts.Count; i++)
                 {
                     Vector3 newOffset = new Vector3(0, 0, 0);
                     newOffset.X = (float)(connectingGhosts[i].gModuleDistance * Math.Cos(-directionRadians.Y + connectingGhosts[i].gModuleAngle));
                     newOffset.Y = 0f;
                     newOffset.Z = (float)(connectingGhosts[i].gModuleDistance * Math.Sin(-directionRadians.Y + connectingGhosts[i].gModuleAngle));

                     connectingGhosts[i].ghostOffset = newOffset;
                 }
            }

            // Animates the commandCenterWeapon height from the progress of the front queue entry,
            // p = currentBuildTime / buildTime. Below p = 0.1 it rises linearly: p = 0.05 gives
            // 5000. From 0.1 to 0.9 it holds at 10000. Entries with a build time of 0 are skipped,
            // which also avoids dividing by zero.
            for (int i = 0; i < Weapons.Count; i++)
            {  
                if (Weapons[i].typeOfObject == "commandCenterWeapon")
                {
                    Weapons[i].directionRadians = directionRadians;
                    if (buildingQueue.Count > 0 && buildingQueue[0].buildTime != 0)
                    {
                        if (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime < 0.1f)
                        {
                            Weapons[i].relativePosition.Y = (buildingQueue[0].currentBuildTime / (buildingQueue[0].buildTime * 0.1f) * 10000f); 
                        }
                        else if (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime < 0.9f)
                        {
                            Weapons[i].relativePosition.Y = 10000f;
                        }
                        else
                        {
                            Weapons[i].relativePosition.Y = (1-((buildingQueue[0].currentBuildTime - buildingQueue[0].buildTime*(0.9f)) / (buildingQueue[0].buildTime * 0.1f)) * 10000f);
                        }
                    }
                }
            }

            // Only one destroyed module is handled per frame, the last one found at zero health,
            // with building modules taking precedence. Others still at zero health are picked up
            // on later frames.
            int destroyedID = -1;
            for (int i = 0; i < connectingModules.Count; i++)
            {
                if (connectingModules[i].currentHealth <= 0)
                {
                    destroyedID = connectingModules[i].id;
                }
            }
            for (int i = 0; i < buildingModules.Count; i++)
            {
                if (buildingModules[i].currentHealth <= 0)
                {
                    destroyedID = buildingModules[i].id;
                }
            }
            // Destruction cleanup: first remove every link to the destroyed id and the module
            // itself, then free all node occupancy, reload nodes and reassign centre nodes.
            // Connecting modules left without a centre node are removed together with the main
            // modules they support.
            if (destroyedID != -1)
            {
                needsModuleCheck = 3;

                // Links are removed before the module, so no remaining connecting module refers to
                // it.
                for (int j = connectingModules.Count - 1; j >= 0; j--)
                {
                    for (int i = connectingModules[j].connectingModules.Count - 1; i >= 0; i--)
                    {
                        if(connectingModules[j].connectingModules[i].id == destroyedID)
                        {
                            connectingModules[j].connectingModules.RemoveAt(i);
                        }
                    }
                }
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {
                    if (connectingModules[i].id == destroyedID)
                    {
                        connectingModules.RemoveAt(i);
                    }
                }

                // Free up the node the module was on
                for (int j = connectingModules.Count - 1; j >= 0; j--)
                {
                    for (int i = 0; i < connectingModules[j].buildingNodes.Count; i++)
                    {
                        connectingModules[j].buildingNodes[i].occupied = false;
                    }
                }
                // Occupancy is rebuilt from scratch: every node is freed here, and UpdateNodes, on
                // the outpost and on each connecting module, reloads the nodes that are still in
                // use.
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    buildingNodes[i].occupied = false;
                }
                // Load up all of the pre-existing nodes 
                UpdateNodes();
                for (int j = connectingModules.Count - 1; j >= 0; j--)
                {
                    connectingModules[j].UpdateNodes();
                }

                // Centre nodes are cleared before ReAssignCenterNodes, so any module that gets no
                // new centre stays null and is removed below.
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {
                    connectingModules[i].centerNode = null;
                }
                ReAssignCenterNodes(connectingModules);

                for (int i = buildingModules.Count - 1; i >= 0; i--)
                {
                    if (buildingModules[i].id == destroyedID)
                    {
                        buildingModules[i].UpdateTubes();
                        buildingModules.RemoveAt(i);
                    }
                }

                // A connecting module left without a centre node takes down every main module it
                // supports, and UpdateTubes runs on each before removal. Losing one connecting
                // node can therefore remove a whole structure.
                for (int j = connectingModules.Count - 1; j >= 0; j--)
                {
                    if (connectingModules[j].centerNode == null)
                    {
                        for (int i = buildingModules.Count - 1; i >= 0; i--)
                        {
                            if (connectingModules[j].supportingModuleID == buildingModules[i].id)
                            {
                                buildingModules[i].UpdateTubes();
                                buildingModules.RemoveAt(i);
                            }
                        }
                        connectingModules.RemoveAt(j);
                    }
                }
                // Forces the turning-speed rescan on this same frame, since the farthest module
                // may be gone.
                farthestDistanceUpdate = 0f; 
            }


            // Recalculate the farthest distance turning speed on occasion
            farthestDistanceUpdate -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f);
            // Rescanned once per second. Only modules beyond 100000 units can raise the value, so
            // a small station turns at the top rate of 0.0002.
            if (farthestDistanceUpdate <= 0)
            {
                farthestDistance = 100000f;
                for (int i = 0; i < connectingModules.Count; i++)
                {
                    if (Vector3.Distance(connectingModules[i].position, this.position) > farthestDistance)
                    {
                        farthestDistance = Vector3.Distance(connectingModules[i].position, this.position);
                    }
                }
                farthestDistanceUpdate = 1f;
            }
            if (farthestDistance != 0)
            {
                turningSpeed = 20f / farthestDistance;
            }

            // placingBuilding mirrors whether objectToBuild holds a real type; the string "null"
            // means nothing is chosen.
            if (objectToBuild == "null")
            {
                placingBuilding = false;
            }
            else
            {
                placingBuilding = true;
            }


            // This is specific to the building system - cutoff building system when command center is no longer selected
            if (!isSelected && !buildAI)
            {
                objectToBuild = "null";
            }


            // The layout is rebuilt once per change of type, not every frame. Placement also
            // rebuilds it whenever ghostRotation changes.
            if (objectToBuildChanged)
            {
                ChooseStructureGhost();
                objectToBuildChanged = false;
            }

            // Adds the outpost's own power to that of every main module. With generation 100 and
            // demand 150 the station is in low power: the hull gets a red ambient tint, and only
            // modules that need power get their lowPower flag, and their weapons', set. Modules
            // needing no power keep their previous flags.
            totalPowerGenerated = currentPowerGenerated; totalPowerNeeded = currentPowerNeeded;
            for (int i = 0; i < buildingModules.Count; i++)
            {
                totalPowerGenerated += buildingModules[i].currentPowerGenerated;
                totalPowerNeeded += buildingModules[i].currentPowerNeeded;
            }
            if (totalPowerGenerated >= totalPowerNeeded)
            {
                lowPower = false;
                ambientColor = new Vector3(0.1f, 0.1f, 0.1f);
                for (int i = 0; i < buildingModules.Count; i++)
                {
                    for (int j = 0; j < buildingModules[i].Weapons.Count; j++)
                    {
                        buildingModules[i].Weapons[j].lowPower = false;
                    }
                    buildingModules[i].lowPower = false;
                    ambientColor = new Vector3(0.1f, 0.1f, 0.1f);
                }
            }
            else
            {
                lowPower = true;
                ambientColor = new Vector3(0.1f, 0f, 0f);
                for (int i = 0; i < buildingModules.Count; i++)
                {
                    if (buildingModules[i].currentPowerNeeded != 0)
                    {
                        for (int j = 0; j < buildingModules[i].Weapons.Count; j++)
                        {
                            buildingModules[i].Weapons[j].lowPower = true;
                        }
                        buildingModules[i].lowPower = true;
                        ambientColor = new Vector3(0.1f, 0f, 0f);
                    }
                }
            }

            // offsetPosition points from each node to the outpost centre, here and for every
            // connecting module and its nodes.
            for (int i = 0; i < buildingNodes.Count; i++)
            {
                buildingNodes[i].offsetPosition = position - buildingNodes[i].position;
            }
            for (int i = 0; i < connectingModules.Count; i++)
            {
                connectingModules[i].offsetPosition = position - connectingModules[i].position;
                for (int j = 0; j < connectingModules[i].buildingNodes.Count; j++)
                {
                    connectingModules[i].buildingNodes[j].offsetPosition = position - connectingModules[i].buildingNodes[j].position;
                }
            }

            // These 4 lines allow us to track the angle of rotation as the command center turns, so that similar angles can be used in the building ghosts
            Vector3 tempDirection = directionRadians;
            // base.Update may change the direction. X and Z are restored afterwards so only yaw
            // can change, and changeInRotation holds this frame's yaw change, which triggers the
            // node re-layout below.
            base.Update(gameTime);
            directionRadians.X = tempDirection.X;
            directionRadians.Z = tempDirection.Z;
            float changeInRotation = directionRadians.Y - tempDirection.Y;


            // Recomputed with the post-update yaw so the ghost and layout points match the hull's
            // new heading on this frame.
            buildingGhost.directionRadians = directionRadians + new Vector3(0, ghostRotation, 0);
            if ((isSelected && owner == "player") || buildAI)
            {
                for (int i = 0; i < connectingGhosts.Count; i++)
                {
                    Vector3 newOffset = new Vector3(0, 0, 0);
                    newOffset.X = (float)(connectingGhosts[i].gModuleDistance * Math.Cos(-directionRadians.Y + connectingGhosts[i].gModuleAngle));
                    newOffset.Y = 0f;
                    newOffset.Z = (float)(connectingGhosts[i].gModuleDistance * Math.Sin(-directionRadians.Y + connectingGhosts[i].gModuleAngle));

                    connectingGhosts[i].ghostOffset = newOffset;
                }
            }

            // Change the position of the nodes, so that the connecting modules stay fixed in place as the command center turns

            int numberOfNodes = buildingNodes.Count;
            // Re-lays nodes when the hull turned, moved, or a module check is pending. Ring node i
            // goes to angle 2π/n * i - yaw: with n = 6, i = 1 and yaw π/3 the angle is 0, so the
            // node sits at position + (r, 0, 0). Each connecting module snaps to its centre node
            // and rebuilds its own ring at the outpost's buildingRadius.
            if (changeInRotation != 0 || this.position != lastPosition || needsModuleCheck >= 1)
            {
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    float tempAngle = (float)(Math.PI * 2 / numberOfNodes * i) - this.directionRadians.Y;
                    Vector3 newPosition = new Vector3(0, 0, 0);
                    newPosition.X = (float)(buildingRadius * Math.Cos(tempAngle));
                    newPosition.Y = 0f;
                    newPosition.Z = (float)(buildingRadius * Math.Sin(tempAngle));
                    buildingNodes[i].position.X = (newPosition.X);
                    buildingNodes[i].position.Y = (newPosition.Y);
                    buildingNodes[i].position.Z = (newPosition.Z);
                    buildingNodes[i].position += position;
                }

                for (int i = 0; i < connectingModules.Count; i++)
                {
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        // And update the position so it's fixed in place
                        connectingModules[j].position = connectingModules[j].centerNode.position;
                        // This reads centerNode of every connecting module. The destruction pass
                        // above removes any module whose centre node could not be reassigned, so
                        // no null centre reaches this loop.
                        connectingModules[j].directionRadians = directionRadians;
                        for (int k = 0; k < connectingModules[j].buildingNodes.Count; k++)
                        {
                            float tempAngle = (float)(Math.PI * 2 / connectingModules[j].buildingNodes.Count * k) - directionRadians.Y;
                            Vector3 newPosition = new Vector3(0, 0, 0);
                            float connectingModuleRadius = buildingRadius;
                            newPosition.X = (float)(connectingModuleRadius * Math.Cos(tempAngle));
                            newPosition.Y = 0f;
                            newPosition.Z = (float)(connectingModuleRadius * Math.Sin(tempAngle));
                            connectingModules[j].buildingNodes[k].position.X = (newPosition.X);
                            connectingModules[j].buildingNodes[k].position.Y = (newPosition.Y);
                            connectingModules[j].buildingNodes[k].position.Z = (newPosition.Z);
                            connectingModules[j].buildingNodes[k].position += connectingModules[j].position;
                        }
                    }
                }
            }

            // Keeps the maximum in step once the cooldown is over. DrawWeapons scales its portal
            // fades by buildingMaxCooldown.
            if (buildingCooldown == 0)
            {
                buildingMaxCooldown = 0;
            }

            // Placement runs for the owning player's selection or for scripted building. The ghost
            // follows cursorPos, snapped by FindGhostPosition; a click then fires the build once
            // the requirements pass.
            if ((isSelected && owner == "player") || buildAI)
            {
                if (objectToBuild != "null")
                {
                    if (!buildAI)
                    {
                        cursorPos = game.cursor3D.position;
                    }
                    FindGhostPosition(cursorPos);
                    // Rotation changes the ghost angles stored in the layout, so the layout is
                    // rebuilt and the last rotation recorded.
                    if (ghostRotation != lastGhostRotation)
                    {
                        ChooseStructureGhost();
                        lastGhostRotation = ghostRotation;
                    }

                    
                    // The pointer must lie strictly inside the back buffer and not over the
                    // interface. A press or release elsewhere cannot start or finish a placement.
                    bool mouseOverScreen = false;
                    if (Mouse.GetState().X > 0 && Mouse.GetState().X < game.graphics.PreferredBackBufferWidth)
                    {
                        if (Mouse.GetState().Y > 0 && Mouse.GetState().Y < game.graphics.PreferredBackBufferHeight)
                        {
                            mouseOverScreen = true;
                        }
                    }
                    if (game.mouseOverInterface)
                    {
                        mouseOverScreen = false;
                    }

                    // The setting picks the right or the left mouse button. A press while over the
                    // screen sets the mousePressed latch, which survives into the frame of the
                    // release.
                    bool clickDetected = false;
                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed)
                        {
                            clickDetected = true;
                        }
                    }
                    else
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                        {
                            clickDetected = true;
                        }
                    }
                    if (clickDetected)
                    {
                        if (mouseOverScreen)
                        {
                            mousePressed = true;
                        }
                    }

                    // The release test is true on every frame the button is up. The build
                    // therefore fires on the first frame after a latched press when the button is
                    // up and the pointer is on screen.
                    bool unClickDetected = false;
                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Released)
                        {
                            unClickDetected = true;
                        }
                    }
                    else
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Released)
                        {
                            unClickDetected = true;
                        }
                    }
                    // Build the structure!
                    if ((mousePressed && unClickDetected != false && mouseOverScreen != false) || buildAI && buildAI3)
                    {
                        // The latch and all three scripted flags are cleared before the checks, so
                        // a placement attempt uses them up even if the build is refused.
                        mousePressed = false;
                        buildAI = false; buildAI2 = false; buildAI3 = false;

                        // The build needs a chosen type, no cooldown, enough tech (hasMoney from
                        // CheckBuildingRequirements and the objectPlayerData comparison) and a
                        // fully built outpost.
                        CheckBuildingRequirements();
                        if (objectToBuild != "null" && buildingCooldown == 0 && hasMoney && objectPlayerData.techLevel >= requiredTechLevel && percentBuilt >= 100)
                        {
                            // Order matters: BuildMainModule provides the id and sets
                            // buildingBeingBuilt, which BuildModules needs for the connecting
                            // nodes, and SetBuildingCooldown must come last because both earlier
                            // calls rely on a zero cooldown.
                            int tempMID = BuildMainModule(idToBuild);
                            BuildModules(tempMID);

                            SetBuildingCooldown();

                            // Holding the QueueMove binding keeps the same type chosen, so several
                            // copies can be placed in a row.
                            if (!game.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
                            {
                                objectToBuild = "null"; // Resetting these variables will cutoff all actions, but some like the connecting nodes need this to stay to finish the set
                            }
                        }
                    }
                    // Promotion runs in this order, so a flag set on one frame moves up only one
                    // stage per frame. buildAI set on frame 1 sets buildAI2 on frame 1 and
                    // buildAI3 on frame 2, and the build fires on frame 3.
                    if (buildAI2) { buildAI3 = true; }
                    if (buildAI) { buildAI2 = true; }
                }
            }

            // FInd the closest node in this frame
            if ((isSelected && owner == "player") || buildAI)
            {
                // Measures the cursor distance to free nodes, leaving out any node where an
                // existing connecting module already sits at that node minus some ghost offset.
                float minDist = -1f;
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    bool noModuleOnNode = false;
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        for (int k = 0; k < connectingGhosts.Count; k++)
                        {
                            if(Vector3.Distance(connectingModules[j].position, activeNodes[i].position - connectingGhosts[k].ghostOffset) < 10f)
                            {
                                noModuleOnNode = true;
                            }
                        }
                    }
                    if (!activeNodes[i].occupied && !noModuleOnNode)
                    {
                        if (minDist == -1 || Vector3.Distance(activeNodes[i].position, cursorPos) < minDist)
                        {
                            minDist = Vector3.Distance(activeNodes[i].position, cursorPos);
                        }
                    }
                }

                if (objectToBuild != "null")
                {
                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        // Each connecting ghost is placed at the ghost position minus its offset,
                        // the same rule BuildModules uses for build targets, and is shown as fully
                        // built.
                        connectingGhosts[i].position = buildingGhost.position - connectingGhosts[i].ghostOffset;
                        connectingGhosts[i].percentBuilt = 100;
                    }
                }
            }

            // Each main module sits at the center of its supporting connecting modules
            for (int i = 0; i < buildingModules.Count; i++)
            {
                // Each main module takes the outpost's yaw plus its own initialRotation and sits
                // at the average of its supporting modules: supports at (0,0,0) and (2000,0,0) put
                // it at (1000,0,0). It therefore follows its connecting nodes as the hull turns.
                buildingModules[i].directionRadians = directionRadians + new Vector3(0, buildingModules[i].initialRotation, 0);
                buildingModules[i].position = new Vector3(0, 0, 0);
                for (int j = 0; j < buildingModules[i].supportingModules.Count; j++)
                {
                    buildingModules[i].position += buildingModules[i].supportingModules[j].position;
                }
                buildingModules[i].position /= (float)buildingModules[i].supportingModules.Count;
            }

            // Node refresh: reload node data, update tubes, refill activeNodes, then rebuild
            // occupancy. Every node is freed, then marked occupied when it lies within 1000 units
            // of a connecting module or of the outpost centre.
            if (needsModuleCheck >= 1)
            {
                UpdateNodes();
                for (int i = 0; i < buildingModules.Count; i++)
                {
                    buildingModules[i].UpdateTubes();
                }
                List<int> tempNodeOrderInt = new List<int>();
                activeNodes = GetNodes(tempNodeOrderInt);

                List<BuildingNode> allNodes = new List<BuildingNode>();
                List<int> allNodeOrderInt = new List<int>();
                allNodes = GetAllNodes(allNodeOrderInt);
                // GetAllNodes is called twice, once to free every node and once to mark nodes near
                // modules, so the marks start from a clean slate.
                for (int i = 0; i < allNodes.Count; i++)
                {
                    allNodes[i].occupied = false;
                }

                allNodes = new List<BuildingNode>();
                allNodeOrderInt = new List<int>();
                // The outpost-centre test sits inside the connecting-module loop, so it only runs
                // while at least one connecting module exists.
                allNodes = GetAllNodes(allNodeOrderInt);
                for (int i = 0; i < allNodes.Count; i++)
                {
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        if (Vector3.Distance(allNodes[i].position, connectingModules[j].position) < 1000f)
                        {
                            allNodes[i].occupied = true;
                        }
                        if (Vector3.Distance(allNodes[i].position, position) < 1000f)
                        {
                            allNodes[i].occupied = true;
                        }
                    }
                }

                // Every connecting module is linked to the full list of connecting modules, itself
                // included, so links are rebuilt whole on each check.
                for (int i = 0; i < connectingModules.Count; i++)
                {
                    connectingModules[i].connectingModules.Clear();
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        connectingModules[i].connectingModules.Add(connectingModules[j]);
                    }
                }
            }
            // Stops at zero. A value of 3 gives three refresh frames.
            if (needsModuleCheck > 0)
            {
                needsModuleCheck--;
            }
        }
        /// <summary>
        /// Tries to fit the ghost layout so that one of its connecting ghosts lands on currentNode.
        /// Each ghost is tried as the anchor, nearest first. A fit puts no ghost within 10 units of
        /// an existing connecting module or the outpost centre, and the fit nearest the cursor
        /// wins. The result is minus that anchor ghost's offset, so FindGhostPosition's position -
        /// offset puts the anchor ghost exactly on the node.
        /// </summary>
        public virtual Vector3 CheckGhostLayout(BuildingNode currentNode)
        {
            List<ConnectingGhostModel> tempConnectingGhostList = new List<ConnectingGhostModel>();
            List<ConnectingGhostModel> tempConnectingGhostListOrderedByDistance = new List<ConnectingGhostModel>();

            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                tempConnectingGhostList.Add(connectingGhosts[i]);
            }
            // Selection sort by distance from each ghost's current world position to the node.
            // With <= ties go to the later index.
            while (tempConnectingGhostList.Count > 0)
            {
                float tempMinDist = -1f;
                int tempClosestIndex = 0;
                for (int i = 0; i < tempConnectingGhostList.Count; i++)
                {
                    // Should originate at the top of this function from the node to check
                    if (Vector3.Distance(tempConnectingGhostList[i].position, currentNode.position) <= tempMinDist || tempMinDist == -1)
                    {
                        tempMinDist = Vector3.Distance(tempConnectingGhostList[i].position, currentNode.position);
                        tempClosestIndex = i;
                    }
                }
                tempConnectingGhostListOrderedByDistance.Add(tempConnectingGhostList[tempClosestIndex]);
                tempConnectingGhostList.RemoveAt(tempClosestIndex);
            }


            // The sort emptied tempConnectingGhostList, so it is refilled with every ghost for the
            // fit test. layoutCenter is the sum of all ghost offsets, not their average, and is
            // used only to rank fits against the cursor.
            Vector3 layoutCenter = new Vector3(0, 0, 0);
            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                tempConnectingGhostList.Add(connectingGhosts[i]);
                layoutCenter += connectingGhosts[i].ghostOffset;
            }
            float tempMinDistance = -1f;
            bool fitsCheck = false;
            Vector3 tempOffset = new Vector3(0f, 0f, 0f);
            for (int i = 0; i < tempConnectingGhostListOrderedByDistance.Count; i++)
            {
                // Candidate ghost centre when ghost i is the anchor. Ghost j then lands at
                // tempPosition - ghostOffset[j], which is the point tested below.
                Vector3 tempPosition = currentNode.position + tempConnectingGhostListOrderedByDistance[i].ghostOffset;
                fitsCheck = true;
                for (int j = 0; j < tempConnectingGhostList.Count; j++)
                {
                    bool fitsCheckFine = true;
                    // does this layout match to an existing node?
                    for (int k = 0; k < connectingModules.Count; k++)
                    {
                        // A 10-unit match counts as a clash: an existing connecting module already
                        // stands where ghost j would go.
                        float tempDistance = Vector3.Distance(connectingModules[k].position, -tempConnectingGhostList[j].ghostOffset + tempPosition);
                        if (tempDistance < 10f)
                        {
                            fitsCheckFine = false;
                        }
                    }
                    float tempDistance2 = Vector3.Distance(this.position, -tempConnectingGhostList[j].ghostOffset + tempPosition);
                    if (tempDistance2 < 10f)
                    {
                        fitsCheckFine = false;
                    }
                    if (!fitsCheckFine)
                    {
                        fitsCheck = false;
                    }
                }
                // Among fitting anchors, the one whose node + layoutCenter + offset is closest to
                // the cursor wins.
                if (fitsCheck)
                {
                    if (tempMinDistance == -1 || Vector3.Distance(currentNode.position + layoutCenter + tempConnectingGhostListOrderedByDistance[i].ghostOffset, cursorPos) < tempMinDistance)
                    {
                        tempOffset = -tempConnectingGhostListOrderedByDistance[i].ghostOffset;
                        tempMinDistance = Vector3.Distance(currentNode.position + layoutCenter + tempConnectingGhostListOrderedByDistance[i].ghostOffset, cursorPos);
                    }
                }
            }
            // Both paths return tempOffset. With no fit it is still the zero vector, which
            // FindGhostPosition reads as no fit.
            if (fitsCheck)
            {
                return tempOffset;
            }
            return tempOffset;
        }

        /// <summary>
        /// Moves buildingGhost to the best node for gPosition. Nodes are sorted by distance, then
        /// for a layout of one ghost or none the nearest node wins outright. For larger layouts the
        /// first node that CheckGhostLayout can fit wins, and nodes that cannot fit are dropped
        /// from the list. If no node fits, the ghost keeps last frame's position.
        /// </summary>
        public virtual void FindGhostPosition(Vector3 gPosition)
        {
            List<BuildingNode> activeNodesTemp = new List<BuildingNode>();
            List<BuildingNode> tempNodeOrderByDistance = new List<BuildingNode>();
            for (int i = 0; i < activeNodes.Count; i++)
            {
                activeNodesTemp.Add(activeNodes[i]);
            }
            // Selection sort of a copy of activeNodes, nearest first; with <= ties go to the later
            // index.
            while(activeNodesTemp.Count > 0)
            {
                float tempMinDist = -1f;
                int tempClosestIndex = 0;
                for (int i = 0; i < activeNodesTemp.Count; i++)
                {
                    // Should originate at the top of this function from the node to check
                    if (Vector3.Distance(activeNodesTemp[i].position, gPosition) <= tempMinDist || tempMinDist == -1)
                    {
                        tempMinDist = Vector3.Distance(activeNodesTemp[i].position, gPosition);
                        tempClosestIndex = i;
                    }
                }
                tempNodeOrderByDistance.Add(activeNodesTemp[tempClosestIndex]);
                activeNodesTemp.RemoveAt(tempClosestIndex);
            }


            for (int i = 0; i < tempNodeOrderByDistance.Count; i++)
            {
                // One ghost or none needs no layout check: the ghost goes straight onto the
                // nearest node, and setting i to Count ends the loop.
                if (connectingGhosts.Count <= 1)
                {
                    buildingGhost.position = tempNodeOrderByDistance[i].position;
                    i = tempNodeOrderByDistance.Count;
                }
                else
                {
                    // A non-zero offset means CheckGhostLayout found a fit. The ghost goes to node
                    // position - offset, which puts the anchor ghost on the node.
                    Vector3 newGhostOffset = CheckGhostLayout(tempNodeOrderByDistance[i]);
                    if (newGhostOffset != new Vector3(0f,0f,0f))
                    {
                        buildingGhost.position = tempNodeOrderByDistance[i].position - newGhostOffset;
                        i = tempNodeOrderByDistance.Count;
                    }
                    else
                    {
                        // Failing nodes are removed and i is stepped back, so the next node slides
                        // into this index. The saved-data pass below then sees only nodes that fit
                        // or were never tested.
                        tempNodeOrderByDistance.RemoveAt(i);
                        i--;
                    }
                }
            }

            if (isBuildingFromSavedData)
            {
                // When placing from saved data, snap the ghost to the fitting node closest to the target position
                float tempDistance = Vector3.Distance(buildingGhost.position, cursorPos);
                // The snap only runs when the ghost ended up more than 10 units from cursorPos. It
                // tries every remaining node and keeps the fitting one that puts the ghost nearest
                // gPosition; if none fit, the position is left as it is.
                if (tempDistance > 10.0f)
                {
                    Vector3 newGhostOffset = new Vector3(0f, 0f, 0f);
                    Vector3 bestGhostOffset = new Vector3(0f, 0f, 0f);
                    float tempMinDist = -1;
                    int nodeIndex = 0;
                    for (int i = 0; i < tempNodeOrderByDistance.Count; i++)
                    {
                        newGhostOffset = CheckGhostLayout(tempNodeOrderByDistance[i]); 
                        if (newGhostOffset != new Vector3(0f,0f,0f))
                        {
                            if (Vector3.Distance(tempNodeOrderByDistance[i].position - newGhostOffset, gPosition) <= tempMinDist || tempMinDist == -1)
                            {
                                tempMinDist = Vector3.Distance(tempNodeOrderByDistance[i].position - newGhostOffset, gPosition);
                                nodeIndex = i;
                                bestGhostOffset = newGhostOffset;
                            }
                        }
                    }
                    if (tempMinDist != -1)
                    {
                        buildingGhost.position = tempNodeOrderByDistance[nodeIndex].position - bestGhostOffset;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one module of type objToBuild on the free active node nearest buildTargetPos.
        /// Only "connectingNode" does anything here. If that node lies within inTolerance it builds
        /// and clears nearby retry entries. Otherwise it records the target for retry. With
        /// tolerance 10 a node 25 away is queued, fails the retry at 20, and is built at 30.
        /// </summary>
        public virtual void BuildModuleAtClosestNode(string objToBuild, Vector3 buildTargetPos, int supportingID, float inTolerance)
        {
            string oldString = objectToBuild;
            // Does nothing while a cooldown is running; callers zero buildingCooldown before each
            // call for this reason.
            if (buildingCooldown > 0f)
            {
                return;
            }
            UpdateNodes();
            // objectToBuild is swapped for the duration, so CheckBuildingRequirements checks the
            // connecting node (tech 0) and BuildConnectingNode sees "connectingNode"; the saved
            // value is restored at the end.
            objectToBuild = objToBuild;

            int closestActiveNode1 = -1; float closestDistance1 = -1f;
            List<int> tempNodeOrderInt = new List<int>();
            activeNodes = GetNodes(tempNodeOrderInt);
            // Only unoccupied nodes are candidates. If every node is occupied, closestActiveNode1
            // stays -1 and nothing is built or queued.
            for (int i = 0; i < activeNodes.Count; i++)
            {
                if (!activeNodes[i].occupied)
                {
                    float tempDist = Vector3.Distance(activeNodes[i].position, buildTargetPos);
                    if (closestDistance1 == -1 || tempDist < closestDistance1)
                    {
                        closestActiveNode1 = i;
                        closestDistance1 = tempDist;
                    }
                }
            }
            // Needs a free node, a zero cooldown and the owner's player entry; for a connecting
            // node the tech level is 0, so only a missing player entry blocks it.
            CheckBuildingRequirements();
            if (closestActiveNode1 != -1 && buildingCooldown == 0 && hasMoney)
            {
                BuildingNode tempNode = activeNodes[closestActiveNode1];
                if (objToBuild == "connectingNode")
                {
                    if (closestDistance1 < inTolerance)
                    {
                        BuildConnectingNode(tempNode, supportingID);
                        // A successful build clears every retry entry within tolerance of this
                        // target, which ends the retry loop in BuildModules for that spot.
                        if (retryConnectingModulesList.Count > 0)
                        {
                            for (int i = retryConnectingModulesList.Count - 1; i >= 0; i--)
                            {
                                if (Vector3.Distance(buildTargetPos, retryConnectingModulesList[i]) < inTolerance)
                                {
                                    retryConnectingModulesList.RemoveAt(i);
                                }
                            }
                        }
                    }
                    else
                    {
                        // It's being built before the connecting module it requires!
                        bool alreadyExists = false;
                        // Avoids queuing the same target twice: an entry within tolerance of this
                        // target already counts.
                        for (int i = retryConnectingModulesList.Count - 1; i >= 0; i--)
                        {
                            if (Vector3.Distance(buildTargetPos, retryConnectingModulesList[i]) < inTolerance)
                            {
                                alreadyExists = true;
                            }
                        }
                        if (!alreadyExists)
                        {
                            retryConnectingModulesList.Add(buildTargetPos);
                        }
                    }
                }
            }
            // Restores the caller's structure type whether or not anything was built.
            objectToBuild = oldString;

        }

        /// <summary>
        /// Spawns a ModuleConnectingNode on currentNode, marks that node occupied and makes it the
        /// module's centre node. It links the new module to the module that owns the node and adds
        /// it to the outpost's connectingModules and to the supporting modules of the structure
        /// being built.
        /// </summary>
        public void BuildConnectingNode(BuildingNode currentNode, int supportingID)
        {
            ModuleConnectingNode b = new ModuleConnectingNode();
            if (objectToBuild == "connectingNode")
            {
                b = new ModuleConnectingNode();
                buildingCooldown = 0f;
                buildingMaxCooldown = buildingCooldown;
            }

            b.owner = owner;
            b.directionRadians = directionRadians;
            b.Initialize(game, game.Content, game.GraphicsDevice, currentNode.position, directionRadians, game.FindNextNewIndex()); // This means we can spawn at this position
            b.supportingModuleID = supportingID;

            b.buildingBuildSpeed = 10f / buildingCooldown;
            b.currentSystem = currentSystem;
            // The node taken is marked at once, so the next BuildModuleAtClosestNode call in the
            // same BuildModules loop picks a different one.
            currentNode.occupied = true;
            b.centerNode = currentNode;

            // One of the new module's ring nodes lands on the centre of the module that owns
            // currentNode, since both rings use the same radius. That node, within 100 units, is
            // marked occupied and the owner is linked in. For the outpost's own ring nodes the
            // owner is the outpost itself.
            for (int i = 0; i < b.buildingNodes.Count; i++)
            {
                if (Vector3.Distance(b.buildingNodes[i].position, currentNode.nodeOwner.position) < 100f)
                {
                    b.buildingNodes[i].occupied = true;
                    currentNode.nodeOwner.connectedCC = this;
                    b.connectingModules.Add(currentNode.nodeOwner);
                }
            }


            // Adding to buildingBeingBuilt.supportingModules is what makes Update place the main
            // module at the average of its connecting nodes.
            connectingModules.Add(b);
            if (buildingBeingBuilt != null)
            {
                buildingBeingBuilt.supportingModules.Add(b);
            }
        }


        /// <summary>
        /// Builds a preset station straight away. Building entries after the first are placed by
        /// scripted placement: the type, cursor offset, rotation and buildAI are set, and Update
        /// runs six times. Unit entries, at any index, are spawned directly by type name; an
        /// unknown name spawns a plain GameObject. The preset runs in instant mode, and
        /// targetObjects is cleared at the end.
        /// </summary>
        public void BuildPresetStation(List<SubSystemBuilding> inSubBuildings)
        {
            // X is Right Left
            // Y is Up Down
            // Z is forward back
            buildsInstantly = true;
            for (int k = 0; k < inSubBuildings.Count; k++)
            {
                if (!inSubBuildings[k].isUnit)
                {
                    // Index 0 is not placed as a building; unit entries are spawned whatever their
                    // index.
                    if (k > 0)
                    {
                        // The owner's tech level is raised to 4, the highest level
                        // CheckBuildingRequirements asks for, so every preset structure passes the
                        // check; the old level is put back afterwards.
                        int techLevel = objectPlayerData.techLevel;
                        techLevelCC = 4;
                        objectPlayerData.techLevel = 4;

                        objectToBuild = inSubBuildings[k].type;
                        objectToBuildChanged = true;
                        cursorPos = position + inSubBuildings[k].offset;
                        buildAI = true;
                        ghostRotation = inSubBuildings[k].rotation;

                        // The first three Updates run the buildAI stages: the layout is built and
                        // the ghost placed on the first, and the build fires on the third.
                        // needsModuleCheck is then reset to 3, and three more Updates re-lay nodes
                        // and occupancy before the next entry is placed.
                        Update(game.time);
                        Update(game.time);
                        Update(game.time);
                        needsModuleCheck = 3;
                        Update(game.time);
                        Update(game.time);
                        Update(game.time);

                        // Restored after every entry, so the raised level never outlasts a single
                        // placement.
                        techLevelCC = techLevel;
                        objectPlayerData.techLevel = techLevel;
                    }
                }
                else
                {
                    GameObject newGameObject = new GameObject();
                    if (inSubBuildings[k].type == "fighterGroup")
                    {
                        newGameObject = new FighterGroup();
                    }
                    else if (inSubBuildings[k].type == "heavyFighterGroup")
                    {
                        newGameObject = new HeavyFighterGroup();
                    }
                    else if (inSubBuildings[k].type == "advancedFighterGroup1")
                    {
                        newGameObject = new AdvancedFighterGroup1();
                    }
                    else if (inSubBuildings[k].type == "frigate1Group")
                    {
                        newGameObject = new Frigate1Group();
                    }
                    else if (inSubBuildings[k].type == "frigate2Group")
                    {
                        newGameObject = new Frigate2Group();
                    }
                    else if (inSubBuildings[k].type == "frigate3Group")
                    {
                        newGameObject = new Frigate3Group();
                    }
                    else if (inSubBuildings[k].type == "frigate4Group")
                    {
                        newGameObject = new Frigate4Group();
                    }
                    else if (inSubBuildings[k].type == "harvester")
                    {
                        newGameObject = new Harvester();
                    }
                    else if (inSubBuildings[k].type == "colonyShip1")
                    {
                        newGameObject = new ColonyShip();
                    }
                    else if (inSubBuildings[k].type == "colonyShip2")
                    {
                        newGameObject = new ColonyShip2();
                    }
                    else if (inSubBuildings[k].type == "colonyShip3")
                    {
                        newGameObject = new ColonyShip3();
                    }
                    else if (inSubBuildings[k].type == "colonyShip4")
                    {
                        newGameObject = new ColonyShip4();
                    }
                    // owner is set before Initialize, and units spawn at the outpost position plus
                    // the entry offset with a fixed yaw.
                    newGameObject.owner = owner;
                    newGameObject.Initialize(game, game.Content, game.GraphicsDevice, position + inSubBuildings[k].offset, new Vector3(0, 1.570750f, 0), game.FindNextNewIndex());
                    game.ActiveObjects.Add(newGameObject);
                    newGameObject.currentSystem = currentSystem;
                    currentSystem.objectGrid.AddID(newGameObject);
                }
            }
            // Clears the target list; buildsInstantly is turned off so later placements get normal
            // cooldowns again.
            targetObjects.Clear();
            buildsInstantly = false;
        }

        /// <summary>
        /// Animates the construction portals. One branch runs while a structure is being built,
        /// another while the outpost upgrades, a third while the outpost itself is under
        /// construction, and otherwise the portals are reset. Each draw changes displayShape only
        /// for that draw: portal i is narrowed by 1 - i/20 and stretched by 1 + (i-10)²/75, so
        /// portal 0 is full width and about 2.33 tall and portal 9 is 0.55 wide and about 1.01
        /// tall.
        /// </summary>
        public override void DrawWeapons(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Both references are needed: buildingInProgress is cleared once the cooldown runs
            // out, ending this branch, and buildingBeingBuilt supplies the spots where the portals
            // are drawn.
            if (buildingInProgress != null && buildingBeingBuilt != null)
            {
                for (int i = 0; i < buildingPortals.Count; i++)
                {
                    {
                        // Reset the ones created here to the center, then transform the others and draw them at an altered size
                        buildingPortals[i].directionRadians = directionRadians;
                        // The shape is saved before each draw and restored after, so the per-index
                        // scaling never builds up across draws or frames.
                        Vector3 tempDisplayShape = buildingPortals[i].displayShape;

                        // While the outpost itself is unfinished, a portal is also drawn at each
                        // of its connecting modules.
                        if (percentBuilt < 100)
                        {
                            for (int j = 0; j < connectingModules.Count; j++)
                            {
                                buildingPortals[i].position = connectingModules[j].position;

                                // Generate the transformed shape
                                tempDisplayShape = buildingPortals[i].displayShape;
                                buildingPortals[i].displayShape.X *= (float)(1.0 - ((float)i / 20f));
                                buildingPortals[i].displayShape.Z *= (float)(1.0 - ((float)i / 20f));
                                buildingPortals[i].displayShape.Y *= (1.0f + ((float)(i - 10f) * (float)(i - 10f) / 75f));

                                // Draw
                                buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);

                                // Reset so we can use it again
                                buildingPortals[i].displayShape = tempDisplayShape;
                            }
                        }

                        // One portal is drawn at each supporting connecting node of the structure
                        // being built.
                        for (int j = 0; j < buildingBeingBuilt.supportingModules.Count; j++)
                        {
                            buildingPortals[i].position = buildingBeingBuilt.supportingModules[j].position;

                            // Generate the transformed shape
                            tempDisplayShape = buildingPortals[i].displayShape;
                            buildingPortals[i].displayShape.X *= (float)(1.0 - ((float)i / 20f));
                            buildingPortals[i].displayShape.Z *= (float)(1.0 - ((float)i / 20f));
                            buildingPortals[i].displayShape.Y *= (1.0f + ((float)(i - 10f) * (float)(i - 10f) / 75f));

                            // Draw
                            buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);

                            // Reset so we can use it again
                            buildingPortals[i].displayShape = tempDisplayShape;
                        }

                        // Fade keyed to the cooldown: alpha grows 0.15 per second (twice that
                        // while the outpost is unfinished) and the Y shape 1.05 per second, while
                        // the cooldown is above two thirds of its maximum. Both shrink once it
                        // drops to a sixth or less.
                        if (buildingCooldown >= buildingMaxCooldown * 2f / 3f)
                        {
                            if (percentBuilt < 100)
                            {
                                buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.15f);
                                buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f;
                            }
                            buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.15f);
                            buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f;
                        }
                        // Caps shared by every branch: alpha 0.33 and Y shape 2.
                        if (buildingPortals[i].objectAlpla > 0.33)
                        {
                            buildingPortals[i].objectAlpla = 0.33f;
                        }
                        if (buildingPortals[i].displayShape.Y > 2)
                        {
                            buildingPortals[i].displayShape.Y = 2f;
                        }
                        if (buildingCooldown <= buildingMaxCooldown * 1f / 6f)
                        {
                            buildingPortals[i].objectAlpla -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.15f);
                            buildingPortals[i].displayShape.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f;
                        }

                        // Once the front queue entry has progress, the cooldown fade is replaced
                        // by a triangle on p = currentBuildTime / buildTime. Alpha is 3 * min(p, 1
                        // - p) and Y is 10 * min(p, 1 - p), clamped to 0.33 and 2. At p = 0.1 that
                        // gives alpha 0.3 and Y 1; at p = 0.3 both hit their caps.
                        if (buildingQueue.Count > 0 && buildingQueue[0].currentBuildTime > 0)
                        {
                            float percentOfBuild = buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime;
                            if (percentOfBuild < 0.5)
                            {
                                buildingPortals[i].objectAlpla = percentOfBuild;
                                buildingPortals[i].displayShape.Y = percentOfBuild;
                            }
                            else
                            {
                                buildingPortals[i].objectAlpla = 1f - percentOfBuild;
                                buildingPortals[i].displayShape.Y = 1f - percentOfBuild;
                            }
                            buildingPortals[i].objectAlpla *= 3;

                            buildingPortals[i].displayShape.Y *= 10;
                            if (buildingPortals[i].objectAlpla > 0.33)
                            {
                                buildingPortals[i].objectAlpla = 0.33f;
                            }
                            if (buildingPortals[i].displayShape.Y > 2)
                            {
                                buildingPortals[i].displayShape.Y = 2f;
                            }
                        }
                    }
                }
                // Ends the build animation when the cooldown has run out.
                if (buildingCooldown <= 0)
                {
                    buildingInProgress = null;
                }
            }
            else if (isUpgradingCC)
            {
                // Upgrade branch: every portal is drawn at each of the outpost's ring nodes. It
                // grows at 0.3 per second while upgradingCCTimer is at least 3 and fades once the
                // timer reaches 0, at the same moment Update swaps in the upgraded model.
                for (int i = 0; i < buildingPortals.Count;i++)
                {
                    
                    // Reset the ones created here to the center, then transform the others and draw them at an altered size
                    Vector3 tempDisplayShape = buildingPortals[i].displayShape;
                    for (int j = 0; j < buildingNodes.Count; j++)
                    {
                        buildingPortals[i].position = buildingNodes[j].position;

                        // Generate the transformed shape
                        tempDisplayShape = buildingPortals[i].displayShape;
                        buildingPortals[i].displayShape.X *= (float)(1.0 - ((float)i / 20f));
                        buildingPortals[i].displayShape.Z *= (float)(1.0 - ((float)i / 20f));
                        buildingPortals[i].displayShape.Y *= (1.0f + ((float)(i - 10f) * (float)(i - 10f) / 75f));

                        // Draw
                        buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);

                        // Reset so we can use it again
                        buildingPortals[i].displayShape = tempDisplayShape;
                    }

                    if (upgradingCCTimer >= 3f)
                    {
                        if (percentBuilt < 100)
                        {
                            buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.3f);
                            buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f;
                        }
                        buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.3f);
                        buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f;
                    }
                    if (buildingPortals[i].objectAlpla > 0.33)
                    {
                        buildingPortals[i].objectAlpla = 0.33f;
                    }
                    if (buildingPortals[i].displayShape.Y > 2)
                    {
                        buildingPortals[i].displayShape.Y = 2f;
                    }
                    if (upgradingCCTimer <= 0f)
                    {
                        buildingPortals[i].objectAlpla -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.3f);
                        buildingPortals[i].displayShape.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f;
                    }
                    
                }

                
            }
            else if(percentBuilt < 100f)
            {
                // The outpost's own construction. Each portal is drawn three ways: at the centre
                // scaled by 1.25, three times 11000 units above at a quarter size with a gentler
                // stretch, and at each ring node. Portals grow while percentBuilt is below 40 and
                // fade three times faster from 85 on.
                for (int i = 0; i < buildingPortals.Count; i++)
                {

                    {
                        // Reset the ones created here to the center, then transform the others and draw them at an altered size
                        buildingPortals[i].directionRadians = directionRadians;
                        buildingPortals[i].position = position;
                        Vector3 tempDisplayShape = buildingPortals[i].displayShape;
                        buildingPortals[i].displayShape.X *= (float)(1.0 - ((float)i / 20f));
                        buildingPortals[i].displayShape.Z *= (float)(1.0 - ((float)i / 20f));
                        buildingPortals[i].displayShape.Y *= (1.0f + ((float)(i - 10f) * (float)(i - 10f) / 75f));
                        buildingPortals[i].displayShape *= 1.25f;

                        // Draw
                        buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);

                        // Reset so we can use it again
                        buildingPortals[i].displayShape = tempDisplayShape;

                        {
                            // Reset the ones created here to the center, then transform the others and draw them at an altered size

                            buildingPortals[i].position = position + new Vector3(0, 11000f, 0);

                            // Generate the transformed shape
                            tempDisplayShape = buildingPortals[i].displayShape;
                            buildingPortals[i].displayShape.X *= (float)(1.0 - ((float)i / 20f));
                            buildingPortals[i].displayShape.Z *= (float)(1.0 - ((float)i / 20f));
                            // The upper portals stretch by (2 + (i-10)²/75) / 2, half the extra of
                            // the others: portal 0 gives about 1.67 against 2.33.
                            buildingPortals[i].displayShape.Y *= ((2f + ((float)(i - 10f) * (float)(i - 10f) / 75f)) / 2f);
                            buildingPortals[i].displayShape *= 0.25f;
                            // Draw
                            buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                            buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                            buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);

                            // Reset so we can use it again
                            buildingPortals[i].displayShape = tempDisplayShape;
                        }

                        for (int j = 0; j < buildingNodes.Count; j++)
                        {
                            buildingPortals[i].position = buildingNodes[j].position;

                            // Generate the transformed shape
                            tempDisplayShape = buildingPortals[i].displayShape;
                            buildingPortals[i].displayShape.X *= (float)(1.0 - ((float)i / 20f));
                            buildingPortals[i].displayShape.Z *= (float)(1.0 - ((float)i / 20f));
                            buildingPortals[i].displayShape.Y *= (1.0f + ((float)(i - 10f) * (float)(i - 10f) / 75f));

                            // Draw
                            buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);

                            // Reset so we can use it again
                            buildingPortals[i].displayShape = tempDisplayShape;
                        }

                        if (percentBuilt < 40)
                        {
                            buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.3f);
                            buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f;
                        }
                        if (buildingPortals[i].objectAlpla > 0.33)
                        {
                            buildingPortals[i].objectAlpla = 0.33f;
                        }
                        if (buildingPortals[i].displayShape.Y > 2)
                        {
                            buildingPortals[i].displayShape.Y = 2f;
                        }
                        if (percentBuilt >= 85f)
                        {
                            buildingPortals[i].objectAlpla -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * (0.3f) * 3;
                            buildingPortals[i].displayShape.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.05f * 3;
                        }
                    }
                }
                // Ring effects spawn only while the outpost is visible and the camera is within
                // the effects distance setting. portalCCTimer spaces the bursts about a third of a
                // second apart.
                if (visible)
                {
                    float distance = Vector3.Distance(position, game.cameraPosition);
                    if (distance < game.gameSettings.effectsViewSlider)
                    {
                        Random rand = new Random(game.RandomSeed());
                        Vector3 effectDirection = new Vector3(0, 0, 0);
                        Vector3 positionIn = new Vector3(0, 0, 0);
                        portalCCTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f);
                        if (portalCCTimer > 0.333f)
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                // Six rings stacked at heights (i - 3) * 500 + 7500, from 6000 for
                                // i = 0 to 8500 for i = 5. They do no damage, last six times their
                                // default life and expand at a twentieth of the default rate.
                                positionIn.Y = (i - 3) * 500 + 7500;
                                game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, graphicsDevice, position + positionIn, effectDirection, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 6f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.05f;

                            }

                            portalCCTimer = 0f;
                        }
                    }
                }
            }
            else
            {
                // Idle: every portal returns to the hidden state set in Initialize, so the next
                // animation starts from alpha 0.
                for (int i = 0; i < buildingPortals.Count; i++)
                {
                    buildingPortals[i].objectAlpla = 0f;
                    buildingPortals[i].displaySize = 12f;
                    buildingPortals[i].displayShape.Y = 0.25f;
                }
            }


            base.DrawWeapons(gameTime, graphicsDevice, View, Projection);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Placement visuals appear only for the owning player's selection: every unoccupied
            // active node, then the ghost and its connecting ghosts when a type is chosen.
            if ((isSelected && owner == "player"))
            {
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    if (!activeNodes[i].occupied)
                    {
                        activeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
                // Repeats the free-node distance scan from Update. Nodes where a connecting module
                // already sits at node minus a ghost offset are left out.
                float minDist = -1f;
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    bool noModuleOnNode = false;
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        for (int k = 0; k < connectingGhosts.Count; k++)
                        {
                            if (Vector3.Distance(connectingModules[j].position, activeNodes[i].position - connectingGhosts[k].ghostOffset) < 10f)
                            {
                                noModuleOnNode = true;
                            }
                        }
                    }
                    if (!activeNodes[i].occupied && !noModuleOnNode)
                    {
                        if (minDist == -1 || Vector3.Distance(activeNodes[i].position, cursorPos) < minDist)
                        {
                            minDist = Vector3.Distance(activeNodes[i].position, cursorPos);
                        }
                    }
                }

                if (objectToBuild != "null")
                {
                    buildingGhost.Draw(gameTime, graphicsDevice, View, Projection);

                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        // Ghost positions are set again here so the drawn layout matches the
                        // ghost's position at draw time.
                        connectingGhosts[i].position = buildingGhost.position - connectingGhosts[i].ghostOffset;
                        connectingGhosts[i].percentBuilt = 100;
                        connectingGhosts[i].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
            }
            base.Draw(gameTime, graphicsDevice, View, Projection);

            // Bone transforms of the direction-circle model, used below to place each mesh of the
            // selection circle.
            Matrix[] transforms = new Matrix[directionCircleCC.Bones.Count];
            directionCircleCC.CopyAbsoluteBoneTransformsTo(transforms);
            float distance = 0;
            if (game != null)
            {
                distance = Vector3.Distance(position, game.cameraPosition);
            }

            // The direction circle is drawn with alpha blending and no depth test, so it shows
            // through the hull and other models.
            if (isSelected && owner == "player" && isSelectable)
            {
                BlendState blendState = new BlendState();
                blendState.ColorSourceBlend = Blend.SourceAlpha;
                blendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
                blendState.AlphaSourceBlend = Blend.SourceAlpha;
                blendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
                blendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blendState;
                DepthStencilState depthState = new DepthStencilState();
                depthState = DepthStencilState.None;
                graphicsDevice.DepthStencilState = depthState;

                foreach (ModelMesh mesh in directionCircleCC.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData p = new PlayerData();
                        p = game.level1.getPlayerData(owner);
                        // Tints with the owner's player colour, or the replacement colour when
                        // that setting is "On". The colour components are read from 0-255 byte
                        // values, which the scaling below brings down.
                        effect.DiffuseColor = new Vector3(p.color.R, p.color.G, p.color.B);
                        if (game.gameSettings.colorReplacement == "On")
                        {
                            effect.DiffuseColor = this.GetReplacementColorV(game, p);
                        }
                        effect.Alpha = 1f;
                        if (!isSelected) 
                        { 
                            // Update the CC circle alpha based on distance
                            effect.Alpha = (distance - 250000f) / 1000000f; effect.Alpha *= 0.5f; 
                        }
                        // Alpha is capped at 0.75, and the colour is then scaled by alpha / 128: a
                        // red of 255 at alpha 0.75 becomes about 1.49.
                        if (effect.Alpha > 0.75)
                        {
                            effect.Alpha = 0.75f;
                        }
                        effect.DiffuseColor *= effect.Alpha / 128;
                        // World transform: bone, then a uniform scale of 15 * size * selectionSize
                        // (41.25 at the sizes set in Initialize), then the outpost's yaw, pitch
                        // and roll, then its position.
                        effect.World = transforms[mesh.ParentBone.Index] *
                            Matrix.CreateScale(15f * size * selectionSize) *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y,
                                directionRadians.X, directionRadians.Z) *
                            Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }

            // The upgrade model grows in with progress f = (5 - upgradingCCTimer) / 5. f sets its
            // alpha and Y scale and, times 100, its percentBuilt, so a timer of 2.5 draws it half
            // built and half transparent. Glass is drawn after the hull.
            if (isUpgradingCC)
            {
                upgradeModel.position = position;
                upgradeModel.directionRadians = directionRadians;
                upgradeModel.drawTransparent = true;
                upgradeModel.drawTransparentAlpha = ((5f - upgradingCCTimer) / 5f) ;
                upgradeModel.objectAlpla = ((5f - upgradingCCTimer) / 5f) ;
                upgradeModel.percentBuilt = ((5f - upgradingCCTimer) / 5f) * 100f;
                upgradeModel.buildingScale.Y = ((5f - upgradingCCTimer) / 5f);
                upgradeModel.Draw(gameTime, graphicsDevice, View, Projection);
                upgradeModel.DrawGlass(gameTime, graphicsDevice, View, Projection);
            }
        }
        

    }
}
