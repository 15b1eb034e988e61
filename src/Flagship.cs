/*
 * Runs a flagship: a movable building-type hull with a fixed pattern of mounting nodes, on which a
 * player or a script places modules, either in live play or as a display model backed by campaign
 * fleet data. Initialize picks the hull model, stats, hit spheres and node layout from
 * flagshipType. Each Update rebuilds node occupancy and searches for a ghost placement. It turns a
 * click or buildAI into BuildMainModule followed by BuildModules, handles selling, and keeps
 * modules on the hull before and after base.Update. Draw and DrawGlass add showroom lighting,
 * free-node markers and ghosts for display models and otherwise defer to the base class.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Build state such as objectToBuild, shipBuildingModules, connectingModules, buildingCooldown,
    /// hasMoney and isDisplayModel is inherited from BuildingModule. The fields declared below hold
    /// the flagship's node layout, its placement and sell previews, and its links to campaign fleet
    /// data.
    /// </summary>
    public class Flagship : BuildingModule
    {  



        /// <summary>
        /// With a display model and this flag true, Update places the ghost from the mouse through
        /// FindDisplayGhostPosition; otherwise it uses FindGhostPosition2 over savedNodePositions.
        /// BuildMainModule also requires it before attaching an existing fleet unit.
        /// </summary>
        public bool useMouseForModules = true;
        /// <summary>
        /// Only matters for display models. True charges or refunds campaign credits and adds or
        /// removes CampaignFleetUnit entries. False leaves credits alone and instead attaches or
        /// detaches the existing fleet unit at indexOfNewModule.
        /// </summary>
        public bool addToFleetUnits = true;

        /// <summary>
        /// Diffuse color of directional light 0 when Draw and DrawGlass render a display model; a
        /// locked flagship replaces it with a near-black value.
        /// </summary>
        public Vector3 showRoomLight = new Vector3(1, 1, 1);
        /// <summary>
        /// Direction of that same showroom light, used for both the hull and its glass.
        /// </summary>
        public Vector3 showRoomLightDir = new Vector3(0.5f, -1, 0.5f);

        /// <summary>
        /// Index into campaignFleetData.fleetUnits of the unit to attach in BuildMainModule; it is
        /// range-checked there, and an out-of-range value attaches nothing.
        /// </summary>
        public int indexOfNewModule;

        /// <summary>
        /// Read throughout Initialize, so it must be set before that call. It picks the models,
        /// extra hit spheres, stat row and node layout, and Update runs the mine ability only for
        /// "The Regent". "default" loads the same models as "Flagship 1" but gets no nodes.
        /// </summary>
        public string flagshipType = "default";

        /// <summary>
        /// When false, both draw methods turn off ambient light and dim the diffuse and specular
        /// light on display models.
        /// </summary>
        public bool isUnlockedFlagship;

        /// <summary>
        /// Names for gameSettings values: particleQuality 0 is the lowest setting, which turns
        /// launch effects off.
        /// </summary>
        public static class gameSettingTerms
        {
            public enum ParticleQuality
            {
                Low = 0
            }
        }

        /// <summary>
        /// Transparent, disabled preview that Update moves onto the module nearest the mouse while
        /// objectToBuild is "sell"; Draw shows it only while at least one module exists.
        /// </summary>
        public ConnectingGhostModel sellGhost = new ConnectingGhostModel();
        /// <summary>
        /// Type name of the module whose model sellGhost currently shows. It starts as "null", so
        /// the first target found replaces the placeholder model.
        /// </summary>
        public string sellGhostType = "null";
        /// <summary>
        /// Recomputed in the sell and build branches of Update. Clicks count only while it is true.
        /// For a display model it means the cursor is in the panel region and off its buttons; for
        /// a live flagship in build mode it is always true.
        /// </summary>
        public bool flagShipMouseInScreen;
        /// <summary>
        /// Its pixelOffset and pixelDimensions, together with those of the three buttons below,
        /// define the rectangles tested in Update. They are read without a null check, so they must
        /// be assigned before Update runs for a display model or in sell mode.
        /// </summary>
        public InterfacePanel flagshipBackgroundPanel;
        public InterfaceButton flagshipLeftArrowPanel;
        public InterfaceButton flagshipRightArrowPanel;
        public InterfaceButton flagshipSellButtonPanel;

        /// <summary>
        /// FindDisplayGhostPosition only anchors on nodes whose isWeaponNode equals this flag. It
        /// is copied into a new fleet unit's isWeaponModule, and Draw lifts the ghost while it is
        /// set.
        /// </summary>
        public bool isPlacingWeapon;

        /// <summary>
        /// Set to true whenever Update swaps the sell ghost's model; this class only ever sets it
        /// to true.
        /// </summary>
        public bool sellGhostTypeChanged;

        /// <summary>
        /// Second, blue-highlighted preview sharing the placeholder model. Draw shows it only while
        /// sellGhost2Highlighted is true and at least one module exists.
        /// </summary>
        public ConnectingGhostModel sellGhost2 = new ConnectingGhostModel();
        public string sellGhost2Type = "null";
        public bool sellGhost2TypeChanged;
        public bool sellGhost2Highlighted;


        /// <summary>
        /// Direction-circle model loaded in Initialize.
        /// </summary>
        public Model directionCircleCC;

        /// <summary>
        /// Reference point for the preview loops in Update and Draw, which measure free-node
        /// distances from it. BuildPresetStation sets it to the hull position plus each entry's
        /// offset.
        /// </summary>
        public Vector3 cursorPos;
        /// <summary>
        /// Set by FindDisplayGhostPosition when a fitting anchor was found; Draw hides the
        /// placement ghost while it is false.
        /// </summary>
        public bool ghostHasPosition;


        /// <summary>
        /// The main module BuildMainModule created last. BuildConnectingNode appends every new
        /// connecting node to its supportingModules, so it has to be set before BuildModules runs.
        /// </summary>
        public ShipBuildingModule buildingBeingBuilt;
        /// <summary>
        /// Absolute ghost yaw, hull yaw included, chosen by the ghost searches. BuildMainModule and
        /// BuildConnectingNode orient new modules from it.
        /// </summary>
        public float ghostRotation;

        /// <summary>
        /// Update compares ghostRotation against this and rebuilds the ghost set when the yaw
        /// changes.
        /// </summary>
        public float lastGhostRotation;

        /// <summary>
        /// Yaw of the node CheckGhostLayout checked last, relative to the hull;
        /// FindDisplayGhostPosition adds it to the hull yaw.
        /// </summary>
        public float ghostNodeRotation;

        /// <summary>
        /// Hull-relative node offsets that FindGhostPosition2 and BuildAtClosestNode accept,
        /// matched within 1 unit. When it is empty, FindGhostPosition2 finds no candidate, while
        /// BuildAtClosestNode accepts every node.
        /// </summary>
        public List<Vector3> savedNodePositions = new List<Vector3>();
        /// <summary>
        /// Every mounting node created in Initialize. offsetPosition is hull-relative; position is
        /// recomputed in world space during each Update.
        /// </summary>
        public List<BuildingNode> activeNodes = new List<BuildingNode>();

        /// <summary>
        /// One marker per node that the selected module occupies; their ghostOffset values describe
        /// the pattern CheckGhostLayout must match.
        /// </summary>
        public List<ConnectingGhostModel> connectingGhosts = new List<ConnectingGhostModel>();
        /// <summary>
        /// Translucent preview of the module being placed; the ghost searches move it and
        /// ChooseStructureGhost sets its model.
        /// </summary>
        public ConnectingGhostModel buildingGhost = new ConnectingGhostModel();

        /// <summary>
        /// While true, SetBuildingCooldown leaves no cooldown after a build. It starts true and is
        /// left false once BuildPresetStation finishes.
        /// </summary>
        public bool buildsInstantly = true;

        /// <summary>
        /// Tech level last seen by Update; a difference from the player's level starts a hull
        /// upgrade.
        /// </summary>
        public int techLevelCC = 1;
        /// <summary>
        /// Holds the next tech level's command ship models while an upgrade timer runs.
        /// </summary>
        public ConnectingGhostModel upgradeModel = new ConnectingGhostModel();
        public bool isUpgradingCC;
        /// <summary>
        /// Seconds left before the hull's own models are swapped; started at 5 by Update.
        /// </summary>
        public float upgradingCCTimer;

        /// <summary>
        /// Nodes chosen by the last successful layout check. CheckGhostLayout fills it, the ghost
        /// searches clear it, BuildModules puts a connecting node on each, and display builds save
        /// their offsets into the fleet unit.
        /// </summary>
        public List<BuildingNode> nodesToBuildC = new List<BuildingNode>();

        /// <summary>
        /// Acts as a scripted click: while set, Update treats the flagship as selected and runs a
        /// sell or build without mouse input. Both click branches clear it once they consume it.
        /// </summary>
        public bool buildAI;
        

        /// <summary>
        /// Sets the hull's fixed stats and models and lets a matching game1.flagshipsList entry
        /// replace some stats. It prepares the ghost and sell previews, adds one engine weapon,
        /// runs the base initialization, and finally lays out the building and weapon nodes for the
        /// chosen flagshipType. A type with no layout branch ends with no activeNodes, so nothing
        /// can be placed on it.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            // These values hold for every flagshipType; only health, energy, speed and turning
            // speed can be replaced further down by the flagshipsList lookup.
            isProductionBuilding = true;
            pushStrength = 25f;


            valueCredits = 15000f;
            valueMetal = 30000f;

            // typeOfObject is "flagship" for every hull; which hull it is lives only in
            // flagshipType.
            typeOfObject = "flagship";
            // Hull and glass models follow flagshipType, and any name not listed falls to the last
            // else and loads the command ship pair. Update can later replace both models when the
            // owner's tech level changes.
            if (flagshipType == "default")
            {
                objectModel = content.Load<Model>("M\\B\\U\\flagship1");
                glassModel = content.Load<Model>("M\\B\\U\\flagship1Glass");
            }
            else
            {
                if (flagshipType == "Flagship 1")
                {
                    objectModel = content.Load<Model>("M\\B\\U\\flagship1");
                    glassModel = content.Load<Model>("M\\B\\U\\flagship1Glass");
                }
                else if (flagshipType == "Flagship 2")
                {
                    objectModel = content.Load<Model>("M\\B\\U\\flagship2");
                    glassModel = content.Load<Model>("M\\B\\U\\flagship2Glass");
                }
                else if (flagshipType == "The Phoenix")
                {
                    objectModel = content.Load<Model>("M\\B\\U\\flagshipFireHawks1");
                    glassModel = content.Load<Model>("M\\B\\U\\flagshipFireHawks1Glass");
                }
                else if (flagshipType == "The Bastion")
                {
                    objectModel = content.Load<Model>("M\\B\\U\\flagshipCorsairBastion1");
                    glassModel = content.Load<Model>("M\\B\\U\\flagshipCorsairBastion1Glass");
                }
                else if (flagshipType == "The Reclaimer")
                {
                    objectModel = content.Load<Model>("M\\B\\U\\flagshipWreckers1");
                    glassModel = content.Load<Model>("M\\B\\U\\flagshipWreckers1Glass");
                }
                else if (flagshipType == "The Regent")
                {
                    objectModel = content.Load<Model>("M\\B\\U\\flagshipAlpha1");
                    glassModel = content.Load<Model>("M\\B\\U\\flagshipAlpha1Glass");
                }
                else if (flagshipType == "CommandCenterBoss")
                {
                    objectModel = content.Load<Model>("M\\B\\E\\ECommandCenter");
                    glassModel = content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
                }
                else
                {
                    objectModel = content.Load<Model>("M\\B\\U\\UCommandShip1");
                    glassModel = content.Load<Model>("M\\B\\U\\UCommandShip1Glass");
                }
            }

            directionCircleCC = content.Load<Model>("M\\selectionCircleDirection");

            ramDamage = 200;


            // These are the fallback stats when flagshipsList has no entry for the type. size 10
            // is also the factor that every node offset below and every ghost offset in
            // ChooseStructureGhost is multiplied by.
            maxHealth = 250000f;
            currentHealth = maxHealth;

            speed = 25;
            turningSpeed = 0.0005f;
            size = 10;

            displayScale = 1f;

            isSelectable = true;

            hasRangeCircle = false;

            // Update adds modelRadius to the range taken from weapon modules, so a module weapon
            // with range 50000 gives maxRange 0.9 * 50000 + 3000 = 48000.
            modelRadius = 3000;

            selectionSize = 0.45f;
            healthBarSize = 2f;
            maxRange = 100000;

            regeneratesEnergy = false;

            // Every entry is scanned and each one whose type equals flagshipType copies its stats,
            // so with duplicate entries the last one wins. With no match the literal values above
            // stay. currentHealth and currentEnergy are reset to the new maxima so the ship starts
            // full.
            for (int i = 0; i < game1.flagshipsList.Count; i++)
            {
                if (game1.flagshipsList[i].type == flagshipType)
                {
                    maxHealth = game1.flagshipsList[i].maxHealth;
                    currentHealth = maxHealth;

                    maxEnergy = game1.flagshipsList[i].maxEnergy;
                    currentEnergy = maxEnergy;


                    // baseSpeed is set only here, so a type with no flagshipsList entry keeps
                    // whatever baseSpeed it already had.
                    baseSpeed = game1.flagshipsList[i].speed;
                    speed = game1.flagshipsList[i].speed;

                    turningSpeed = game1.flagshipsList[i].turningSpeed;
                }
            }

            // Starts at the spawn point; Update loads the next tech level's models into it when an
            // upgrade begins.
            upgradeModel.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);

            // The placement ghost starts with a placeholder model at quarter alpha;
            // ChooseStructureGhost replaces its model and size once objectToBuild is chosen.
            buildingGhost.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            buildingGhost.drawTransparent = true;
            Model modelNodeGhost = content.Load<Model>("M\\B\\E\\ECommandCenter");
            buildingGhost.setObjectModel(modelNodeGhost);
            buildingGhost.size = size;
            buildingGhost.objectAlpla = 0.25f;

            // isBuilding makes Draw and DrawGlass also test the buildingNodes for visibility when
            // the hull origin projects off screen. It also forces alpha 1 in Draw. unsellable is
            // set here as it is on every module BuildMainModule creates.
            isBuilding = true;
            unsellable = true;

            // Created disabled and transparent; in sell mode Update moves it onto the target
            // module and copies that module's model and size.
            sellGhost.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            sellGhost.drawTransparent = true;
            sellGhost.isDisabled = true;
            modelNodeGhost = content.Load<Model>("M\\B\\E\\ECommandCenter");
            sellGhost.setObjectModel(modelNodeGhost);
            sellGhost.size = size;
            sellGhost.objectAlpla = 0.25f;

            // Shares the placeholder model set on sellGhost just above, but draws with the blue
            // highlight flag.
            sellGhost2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            sellGhost2.drawTransparent = true;
            sellGhost2.isBlueHighlight = true;
            sellGhost2.setObjectModel(modelNodeGhost);
            sellGhost2.size = size;
            sellGhost2.objectAlpla = 0.25f;

            // Only "Flagship 1" and "Flagship 2" get extra hit spheres. The spheres added here lie
            // on the hull's X axis at ±20000 and ±30000 with radii 18000 and 17000, so neighbours
            // overlap and cover the long hull without gaps.
            if (flagshipType == "Flagship 1")
            {
                hasMultipleHitSpheres = true;

                BoundingSphere boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(0, 0, 0);
                boundingSphere2.Radius = 18000f;
                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(20000, 0, 0);
                boundingSphere2.Radius = 18000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(-20000, 0, 0);
                boundingSphere2.Radius = 18000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(30000, 0, 0);
                boundingSphere2.Radius = 17000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(-30000, 0, 0);
                boundingSphere2.Radius = 17000f;
                multipleHitSpheres.Add(boundingSphere2);
            }
            else if (flagshipType == "Flagship 2")
            {
                hasMultipleHitSpheres = true;

                BoundingSphere boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(0, 0, 0);
                boundingSphere2.Radius = 18000f;
                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(20000, 0, 0);
                boundingSphere2.Radius = 18000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(-20000, 0, 0);
                boundingSphere2.Radius = 18000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(30000, 0, 0);
                boundingSphere2.Radius = 17000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(-30000, 0, 0);
                boundingSphere2.Radius = 17000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(40000, 0, 0);
                boundingSphere2.Radius = 20000f;
                multipleHitSpheres.Add(boundingSphere2);

                boundingSphere2 = new BoundingSphere();
                boundingSphere2.Center = new Vector3(-40000, 0, 0);
                boundingSphere2.Radius = 20000f;
                multipleHitSpheres.Add(boundingSphere2);
            }

            // Every flagship carries one built-in EngineCruiser at its center, pointing along +X;
            // Draw pins its position to the hull each frame. It is created before base.Initialize
            // and takes owner as it stands at that moment.
            EngineCruiser weapon1;
            weapon1 = new EngineCruiser();
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;
            weapon1.relativePosition = new Vector3(0, 0, 0) * size;
            weapon1.weaponDirection = new Vector3(1, 0, 0);
            weapon1.owner = owner;
            Weapons.Add(weapon1);

            // The base call comes after the stats above and before the node layout, which reads
            // the inherited game and position fields to place each node.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Written after the base call, so these values replace whatever base.Initialize
            // assigned; percentBuilt 100 makes the hull start fully built, which Draw and the
            // build check in Update both rely on.
            this.maxRange = 100000f;
            this.movable = true;
            this.percentBuilt = 100f;

            // Each layout places module nodes, with displayOffset.Y = -750 * size, and weapon
            // nodes, with isWeaponNode and displayOffset.Y = 75 * size. offsetPosition is the
            // hull-relative spot that Update turns by the hull angles each frame; the position
            // given to Initialize is only the starting world spot. Module nodes on +Z face yaw π/2
            // and on -Z face -π/2, and CheckGhostLayout turns ghost patterns by that yaw minus
            // π/2.
            if (flagshipType == "Flagship 1")
            {
                int numberOfWings = 8;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    // Eight module nodes in two mirrored rows of four, 900 * size apart along X.
                    // With size 10, X = 9000i - 16000, so i = 0..3 gives -16000, -7000, 2000 and
                    // 11000 at Z = 25500.
                    nPosition.X = (i * offset) * size - (2 * offset) * size + 200 * size;
                    nPosition.Y = 0;

                    nPosition.Z = 2550 * size;
                    // The second half mirrors the first: Z flips to -25500, X is pulled back by 4
                    // * 9000 = 36000 so i = 4..7 repeat -16000..11000, and the yaw flips to -π/2
                    // so those nodes face the other side.
                    if (i >= numberOfWings / 2)
                    {
                        nPosition.Z = nPosition.Z * -1;
                        nPosition.X -= (numberOfWings / 2) * offset * size;

                        nRotation = nRotation * -1;
                    }

                    // nodeOwner ties each node back to this hull; BuildConnectingNode reads it to
                    // find the hull position when wiring a new connecting node.
                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    // displayOffset only lifts the marker while Draw shows free nodes on a display
                    // model; Draw adds it and removes it again, so placement keeps the true spot.
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                //weapon nodes
                numberOfWings = 4;
                // Four weapon nodes on the centerline (Z = 0), each further along +X and higher
                // than the last. Each branch below sets the final X and Y, so the X from the
                // shared formula is replaced for every i.
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.X = (i * offset) * size - (2 * offset) * size + 200 * size;
                    if (i == 0)
                    {
                        nPosition.X = -1550 * size;
                        nPosition.Y = 1575 * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.X = -650 * size;
                        nPosition.Y = 1700 * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.X = 250 * size;
                        nPosition.Y = 1800 * size;
                    }
                    else if (i == 3)
                    {
                        nPosition.X = 1150 * size;
                        nPosition.Y = 1900 * size;
                    }
                    nPosition.Z = 0;
                    // Set before Initialize. FindDisplayGhostPosition offers these nodes only
                    // while isPlacingWeapon is true. Update treats any module whose connecting
                    // node sits on one as a weapon module for range, move orders and drawing.
                    buildingNode1.isWeaponNode = true;

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, new Vector3(0, 0, 0));
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = 75 * size;
                    activeNodes.Add(buildingNode1);
                }
            }
            else if (flagshipType == "Flagship 2")
            {
                // Flagship 2 stretches the same scheme to two rows of six: X = 9000i - 25000 for i
                // = 0..5, from -25000 to 20000. The mirror pulls back 6 * 9000 = 54000, so i =
                // 6..11 repeat those X values on the -Z side.
                int numberOfWings = 12;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.X = (i * offset) * size - (3 * offset) * size + 200 * size;
                    nPosition.Y = 0;

                    nPosition.Z = 2550 * size;
                    if (i >= numberOfWings / 2)
                    {
                        nPosition.Z = nPosition.Z * -1;
                        nPosition.X -= (numberOfWings / 2) * offset * size;

                        nRotation = nRotation * -1;
                    }

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                //weapon nodes
                numberOfWings = 6;
                // Six weapon nodes on the centerline from X = -24500 to 20500 with size 10,
                // stepping 9000 apart and rising from Y = 15750 to 21000.
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.X = (i * offset) * size - (2 * offset) * size + 200 * size;
                    if (i == 0)
                    {
                        nPosition.X = -2450 * size;
                        nPosition.Y = 1575 * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.X = -1550 * size;
                        nPosition.Y = 1700 * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.X = -650 * size;
                        nPosition.Y = 1800 * size;
                    }
                    else if (i == 3)
                    {
                        nPosition.X = 250 * size;
                        nPosition.Y = 1900 * size;
                    }
                    else if (i == 4)
                    {
                        nPosition.X = 1150 * size;
                        nPosition.Y = 2000 * size;
                    }
                    else if (i == 5)
                    {
                        nPosition.X = 2050 * size;
                        nPosition.Y = 2100 * size;
                    }
                    nPosition.Z = 0;

                    buildingNode1.isWeaponNode = true;

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, new Vector3(0, 0, 0));
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = 75 * size;
                    activeNodes.Add(buildingNode1);
                }
            }
            else if (flagshipType == "The Phoenix")
            {
                // The Phoenix uses explicit coordinates: eight +Z nodes along a diagonal, each
                // about 886 * size further along X and about 156 * size further out in Z than the
                // one before.
                int numberOfWings = 8;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    nPosition.Y = 0;
                    // Subtracting π/18 (10 degrees) turns each node to follow that diagonal, so
                    // CheckGhostLayout turns a multi-node pattern by -10 degrees and its 900 *
                    // size steps land on neighbouring nodes of the row.
                    nRotation.Y -= (float)(Math.PI / 18);
                    if (i == 0)
                    {
                        nPosition.Z = 2687.9f * size;
                        nPosition.X = -3517 * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.Z = 2844.2f * size;
                        nPosition.X = -2630.7f * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.Z = 3000.5f * size;
                        nPosition.X = -1744.3f * size;
                    }
                    else if (i == 3)
                    {
                        nPosition.Z = 3156.8f * size;
                        nPosition.X = -858 * size;
                    }
                    else if (i == 4)
                    {
                        nPosition.Z = 3313.1f * size;
                        nPosition.X = 28.3f * size;
                    }
                    else if (i == 5)
                    {
                        nPosition.Z = 3469.4f * size;
                        nPosition.X = 914.7f * size;
                    }
                    else if (i == 6)
                    {
                        nPosition.Z = 3625.6f * size;
                        nPosition.X = 1801f * size;
                    }
                    else if (i == 7)
                    {
                        nPosition.Z = 3781.9f * size;
                        nPosition.X = 2687.3f * size;
                    }


                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }


                // Only three nodes on the -Z side; they share the X of the last three +Z nodes (i
                // = 5..7) with Z negated.
                numberOfWings = 3;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    // Starts at -π/2 because these nodes face -Z; adding π/18 mirrors the tilt of
                    // the upper row.
                    Vector3 nRotation = new Vector3(0, (float)(-Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    nPosition.Y = 0;
                    nRotation.Y += (float)(Math.PI / 18);
                    if (i == 0)
                    {
                        nPosition.Z = -3469.4f * size;
                        nPosition.X = 914.7f * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.Z = -3625.6f * size;
                        nPosition.X = 1801f * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.Z = -3781.9f * size;
                        nPosition.X = 2687.3f * size;
                    }


                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                //weapon nodes
                numberOfWings = 8;
                // Eight Phoenix weapon nodes: two on the centerline, a pair at X = 3473 * size on
                // either side of it, and four low ones (Y = 100 * size) on the -Z side.
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    if (i == 0)
                    {
                        nPosition.X = 500 * size;
                        nPosition.Y = 1750 * size;
                        nPosition.Z = 0 * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.X = 2000 * size;
                        nPosition.Y = 1850 * size;
                        nPosition.Z = 0 * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.X = 3473 * size;
                        nPosition.Y = 1950 * size;
                        nPosition.Z = 610 * size;
                    }
                    else if (i == 3)
                    {
                        nPosition.X = 3473 * size;
                        nPosition.Y = 1950 * size;
                        nPosition.Z = -610 * size;
                    }
                    else if (i == 4)
                    {
                        nPosition.X = -3326 * size;
                        nPosition.Y = 100 * size;
                        nPosition.Z = -1605 * size;
                    }
                    else if (i == 5)
                    {
                        nPosition.X = -2341 * size;
                        nPosition.Y = 100 * size;
                        nPosition.Z = -1778 * size;
                    }
                    else if (i == 6)
                    {
                        nPosition.X = -1356 * size;
                        nPosition.Y = 100 * size;
                        nPosition.Z = -1952 * size;
                    }
                    else if (i == 7)
                    {
                        nPosition.X = -372 * size;
                        nPosition.Y = 100 * size;
                        nPosition.Z = -2126 * size;
                    }


                    buildingNode1.isWeaponNode = true;

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, new Vector3(0, 0, 0));
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = 75 * size;
                    activeNodes.Add(buildingNode1);
                }
            }
            else if (flagshipType == "The Bastion")
            {
                // The Bastion: two mirrored rows of four with X = 9000i - 13500, giving -13500,
                // -4500, 4500 and 13500 with size 10.
                int numberOfWings = 8;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.X = (i * offset) * size - (1.5f * offset) * size;
                    nPosition.Y = 0;

                    nPosition.Z = 3470 * size;
                    nPosition.Z = 5000 * size;
                    // The row ends at Z = 5000 * size, 50000 with size 10. For i >= 4 it flips to
                    // -50000 and X drops by 36000, so the second row repeats the first row's X
                    // values.
                    if (i >= numberOfWings / 2)
                    {
                        nPosition.Z = nPosition.Z * -1;
                        nPosition.X -= (numberOfWings / 2) * offset * size;

                        nRotation = nRotation * -1;
                    }

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                // Four more module nodes in a line at X = -5500 * size, with Z at -13500, -4500,
                // 4500 and 13500 for size 10, all with yaw 0. CheckGhostLayout turns patterns by
                // yaw - π/2, so a multi-node pattern anchored here runs along Z instead of X.
                numberOfWings = 4;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.Z = (i * offset) * size - (1.5f * offset) * size;


                    nPosition.Y = 0;
                    nPosition.X = -5500 * size;
                    nRotation = new Vector3(0, 0, 0);

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);

                    // Passes 0 and 3 each add one more node at X = 5000 * size, at Z = 1850 * size
                    // for i = 0 and -1850 * size for i = 3, facing yaw π. The variable is refilled
                    // with a fresh node after the first one is already in activeNodes. The Bastion
                    // ends with 8 + 4 + 2 = 14 module nodes.
                    if (i == 0 || i == 3)
                    {
                        buildingNode1 = new BuildingNode();
                        if (i == 0)
                        {
                            nPosition.Z = 1850 * size;
                        }
                        else
                        {
                            nPosition.Z = -1850 * size;
                        }
                        nPosition.Y = 0;
                        nPosition.X = 5000 * size;
                        nRotation = new Vector3(0, (float)(Math.PI), 0);

                        buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                        buildingNode1.offsetPosition = nPosition;
                        buildingNode1.nodeOwner = this;
                        buildingNode1.displayOffset.Y = -750 * size;
                        activeNodes.Add(buildingNode1);
                    }
                }

                //weapon nodes
                numberOfWings = 10;
                // Ten Bastion weapon nodes: two high pairs on either side of the centerline (Y
                // 2450 and 2300 times size), four low ones around the -X end at Z = ±3000 and
                // ±4000 times size, and two low ones at X = 3000 * size, Z = ±3500 * size.
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    if (i == 0)
                    {
                        nPosition.X = -1250 * size;
                        nPosition.Y = 2450 * size;
                        nPosition.Z = -1750 * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.X = -1250 * size;
                        nPosition.Y = 2450 * size;
                        nPosition.Z = 1750 * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.X = 1500 * size;
                        nPosition.Y = 2300 * size;
                        nPosition.Z = -1700 * size;
                    }
                    else if (i == 3)
                    {
                        nPosition.X = 1500 * size;
                        nPosition.Y = 2300 * size;
                        nPosition.Z = 1700 * size;
                    }
                    else if (i == 4)
                    {
                        nPosition.X = -4000 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = 3000 * size;
                    }
                    else if (i == 5)
                    {
                        nPosition.X = -3000 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = 4000 * size;
                    }
                    else if (i == 6)
                    {
                        nPosition.X = -4000 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = -3000 * size;
                    }
                    else if (i == 7)
                    {
                        nPosition.X = -3000 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = -4000 * size;
                    }
                    else if (i == 8)
                    {
                        nPosition.X = 3000 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = 3500 * size;
                    }
                    else if (i == 9)
                    {
                        nPosition.X = 3000 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = -3500 * size;
                    }

                    buildingNode1.isWeaponNode = true;

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, new Vector3(0, 0, 0));
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = 75 * size;
                    activeNodes.Add(buildingNode1);
                }
            }
            else if (flagshipType == "The Reclaimer")
            {
                // The Reclaimer: with size 10 the rows sit at X = 9000i (0, 9000, 18000, 27000)
                // and Z = ±32900, mirrored for i >= 4 as before.
                int numberOfWings = 8;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.X = (i * offset) * size - (2 * offset) * size + 1800 * size;
                    nPosition.Y = 0;

                    nPosition.Z = 3290 * size;
                    if (i >= numberOfWings / 2)
                    {
                        nPosition.Z = nPosition.Z * -1;
                        nPosition.X -= (numberOfWings / 2) * offset * size;

                        nRotation = nRotation * -1;
                    }

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                // Two lines of three at X = -5440 * size with yaw 0. This loop steps Z up from
                // 13500 (13500, 22500, 31500 with size 10), and the next loop mirrors it to
                // -13500, -22500, -31500, leaving the centerline free.
                numberOfWings = 3;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.Z = (i * offset) * size + (1.5f) * offset * size;


                    nPosition.Y = 0;
                    nPosition.X = -5440 * size;
                    nRotation = new Vector3(0, 0, 0);

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                numberOfWings = 3;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.Z = (i * -offset) * size - (1.5f) * offset * size;


                    nPosition.Y = 0;
                    nPosition.X = -5440 * size;
                    nRotation = new Vector3(0, 0, 0);

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                //weapon nodes
                numberOfWings = 5;
                // Five Reclaimer weapon nodes: one on each flank at Z = ±3950 * size and three
                // raised on the centerline, 1200 * size apart.
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    if (i == 0)
                    {
                        nPosition.X = -1900 * size;
                        nPosition.Y = 0 * size;
                        nPosition.Z = 3950 * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.X = -1900 * size;
                        nPosition.Y = 0 * size;
                        nPosition.Z = -3950 * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.X = 2050 * size;
                        nPosition.Y = 1800 * size;
                        nPosition.Z = 0 * size;
                    }
                    else if (i == 3)
                    {
                        nPosition.X = 3250 * size;
                        nPosition.Y = 1800 * size;
                        nPosition.Z = 0 * size;
                    }
                    else if (i == 4)
                    {
                        nPosition.X = 4450 * size;
                        nPosition.Y = 1800 * size;
                        nPosition.Z = 0 * size;
                    }

                    buildingNode1.isWeaponNode = true;

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, new Vector3(0, 0, 0));
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = 75 * size;
                    activeNodes.Add(buildingNode1);
                }
            }
            else if (flagshipType == "The Regent")
            {
                // The Regent: two outer rows of five at Z = ±3940 * size with X = 9000i - 9000,
                // from -9000 to 27000 for size 10. For i >= 5 the mirror subtracts 5 * 9000.
                int numberOfWings = 10;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.X = (i * offset) * size - (2 * offset) * size + 900 * size;
                    nPosition.Y = 0;

                    nPosition.Z = 3940 * size;
                    if (i >= numberOfWings / 2)
                    {
                        nPosition.Z = nPosition.Z * -1;
                        nPosition.X -= (numberOfWings / 2) * offset * size;

                        nRotation = nRotation * -1;
                    }

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                // Two inner rows of three at Z = ±2440 * size, further toward -X. X = 9000i -
                // 45000 gives -45000, -36000 and -27000 with size 10, and i >= 3 subtracts 27000
                // to repeat them on -Z.
                numberOfWings = 6;
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    Vector3 nRotation = new Vector3(0, (float)(Math.PI * 0.5f), 0);

                    int buildingRadius1 = (int)buildingRadius;
                    Random random = new Random(game.RandomSeed());

                    int offset = 900;
                    nPosition.X = (i * offset) * size - (2 * offset) * size - 2700  * size;


                    nPosition.Y = 0;
                    nPosition.Z = 2440 * size;
                    if (i >= numberOfWings / 2)
                    {
                        nPosition.Z = nPosition.Z * -1;
                        nPosition.X -= (numberOfWings / 2) * offset * size;

                        nRotation = nRotation * -1;
                    }

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, nRotation);
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = -750 * size;
                    activeNodes.Add(buildingNode1);
                }

                //weapon nodes
                numberOfWings = 5;
                // Five Regent weapon nodes: three across the -X end at Z = 0 and ±1500 * size, and
                // two at X = 4350 * size on the flanks at Z = ±3000 * size.
                for (int i = 0; i < numberOfWings; i++)
                {
                    BuildingNode buildingNode1 = new BuildingNode();
                    Vector3 nPosition = new Vector3(0, 0, 0);

                    if (i == 0)
                    {
                        nPosition.X = -6150 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = 0 * size;
                    }
                    else if (i == 1)
                    {
                        nPosition.X = -6150 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = 1500 * size;
                    }
                    else if (i == 2)
                    {
                        nPosition.X = -6150 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = -1500 * size;
                    }
                    else if (i == 3)
                    {
                        nPosition.X = 4350 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = 3000 * size;
                    }
                    else if (i == 4)
                    {
                        nPosition.X = 4350 * size;
                        nPosition.Y = 400 * size;
                        nPosition.Z = -3000 * size;
                    }

                    buildingNode1.isWeaponNode = true;

                    buildingNode1.Initialize(game, content, graphicsDevice, position + nPosition, new Vector3(0, 0, 0));
                    buildingNode1.offsetPosition = nPosition;
                    buildingNode1.nodeOwner = this;
                    buildingNode1.displayOffset.Y = 75 * size;
                    activeNodes.Add(buildingNode1);
                }
            }


        }

        /// <summary>
        /// Launches one wave of ten mine projectiles from fixed points on the hull and aims them at
        /// a ring around the ship. inRadius is the wave number from Update's ability chain: it
        /// scales the ring radius (150000 * inRadius) and each mine's lifespan, and turns the ring
        /// 36 degrees per wave. inTime goes into captureRange. Each mine gets a first move order
        /// above its launch point, a destination between the ring and the hull, and a
        /// targetPosition 200000 above that destination.
        /// </summary>
        public void LaunchAlphaMines(float inRadius, float inTime)
        {
            for (int m = 0; m < 10; m++)
            {


                // worldMatrix2 turns hull-relative points by the hull yaw only. worldMatrix1 adds
                // 36 degrees per mine (m * 2π * 0.1) and another 36 per wave past the first
                // ((inRadius - 1) * 2π * 0.1), plus pitch and roll. Example: mine 3 of wave 2 aims
                // at hull yaw + 108 + 36 = 144 degrees.
                Matrix worldMatrix2 = Matrix.CreateRotationY(directionRadians.Y);
                Matrix worldMatrix1 = Matrix.CreateFromYawPitchRoll(directionRadians.Y + (float)(m * Math.PI * 2f * 0.1) + (inRadius - 1f) * 2f * (float)(Math.PI) * 0.1f, directionRadians.X, directionRadians.Z);
                Vector3 mPosition1 = new Vector3(0, 0, 0);
                // Fallback launch point; the branches below replace it for every m from 0 to 9.
                Vector3 mPosition2 = new Vector3(-650 * size, 200 * size, 0);

                // Ten launch points at Y = 1358.7 * size: five along +Z at Z = 1430.5 * size
                // running from X = -706.3 to 2918.2 times size, then m = 5..9 run the same X
                // values in reverse order on -Z.
                if (m == 0)
                {
                    mPosition2 = new Vector3(-706.3f * size, 1358.7f * size, 1430.5f * size);
                }
                else if (m == 1)
                {
                    mPosition2 = new Vector3(206.9f * size, 1358.7f * size, 1430.5f * size);
                }
                else if (m == 2)
                {
                    mPosition2 = new Vector3(1106.9f * size, 1358.7f * size, 1430.5f * size);
                }
                else if (m == 3)
                {
                    mPosition2 = new Vector3(2006.9f * size, 1358.7f * size, 1430.5f * size);
                }
                else if (m == 4)
                {
                    mPosition2 = new Vector3(2918.2f * size, 1358.7f * size, 1430.5f * size);
                }
                else if (m == 5)
                {
                    mPosition2 = new Vector3(2918.2f * size, 1358.7f * size, -1430.5f * size);
                }
                else if (m == 6)
                {
                    mPosition2 = new Vector3(2006.9f * size, 1358.7f * size, -1430.5f * size);
                }
                else if (m == 7)
                {
                    mPosition2 = new Vector3(1106.9f * size, 1358.7f * size, -1430.5f * size);
                }
                else if (m == 8)
                {
                    mPosition2 = new Vector3(206.9f * size, 1358.7f * size, -1430.5f * size);
                }
                else if (m == 9)
                {
                    mPosition2 = new Vector3(-706.3f * size, 1358.7f * size, -1430.5f * size);
                }

                // mPosition1 is the launch point turned to the hull's heading, relative to the
                // hull center; it is reused for the spawn point, the first move order and the
                // launch flash.
                mPosition1 = Vector3.Transform(mPosition2, worldMatrix2);
                // A single pass, so each m yields exactly one mine.
                for (int v = 0; v < 1; v++)
                {
                    FMineMissile1 newMissile = new FMineMissile1();
                    float mDamage = 10000f;
                    // Ring radius for this wave: 150000 for wave 1, 300000 for wave 2, 450000 for
                    // wave 3, 600000 for wave 4.
                    float tempDistance = 150000 * inRadius;

                    // Ring point for this mine: the hull center minus the ring vector turned by
                    // worldMatrix1, then moved another 75000 along the hull's -X by the yaw-only
                    // transform.
                    Vector3 mPosition = this.position - Vector3.Transform(new Vector3(tempDistance, 0, 0), worldMatrix1) - Vector3.Transform(new Vector3(75000, 0, 0), worldMatrix2);

                    // finalPosition lies twice as far from the hull center as the launch point;
                    // the destination is the midpoint between it and the ring point, flattened to
                    // Y = 0.
                    Vector3 finalPosition = this.position + mPosition1 * 2;

                    Vector3 targetPosition2 = (mPosition + finalPosition) * 0.5f;
                    targetPosition2.Y = 0;

                    // Seeded per mine from game.RandomSeed(); it only supplies the initial
                    // rotation, each axis drawn from -50 to 49.
                    System.Random rand1 = new System.Random(game.RandomSeed());

                    newMissile.owner = owner;
                    newMissile.damage = mDamage;

                    Vector3 movement2;
                    movement2 = new Vector3();
                    // A vertical vector of 50000; the target position sits four of these, 200000,
                    // above the ground-level destination.
                    movement2 = new Vector3(0, 150000f / 3f, 0);

                    // explodesAtTargetLocation, owner, damage, targetPosition and currentSystem
                    // are all set before Initialize.
                    newMissile.explodesAtTargetLocation = true;
                    newMissile.targetPosition = targetPosition2 + movement2 * 4;
                    newMissile.currentSystem = currentSystem;

                    // Spawns at the launch point. damage and currentSystem are assigned again
                    // right after the call, so they hold these values after Initialize too.
                    newMissile.Initialize(game, game.Content, game.GraphicsDevice, position + mPosition1, new Vector3((rand1.Next(0, 100) - 50), (rand1.Next(0, 100) - 50), (rand1.Next(0, 100) - 50)), id);
                    newMissile.damage = mDamage;
                    newMissile.collidable = false;
                    newMissile.objectAlpla = 0.5f;


                    newMissile.currentSystem = currentSystem;

                    float rotationSpeed = 0.9915f;

                    Vector3 tempMovement = Vector3.Zero;

                    System.Random rand3 = new System.Random(game.RandomSeed());
                    if (Vector3.Distance(targetPosition2, position) >= 75000)
                    {
                        tempMovement += new Vector3(0, -1, 0) * 600 * rand3.Next(0, 10);
                    }
                    else if (Vector3.Distance(targetPosition2, position) >= 50000)
                    {
                        tempMovement += new Vector3(0, -1, 0) * 2500 * rand3.Next(0, 10);
                    }
                    else if (Vector3.Distance(targetPosition2, position) >= 25000)
                    {
                        tempMovement += new Vector3(0, -1, 0) * 20000 * rand3.Next(0, 10);
                    }

                    newMissile.size *= 1;
                    // Only the drawn size changes: displaySize is doubled.
                    newMissile.displaySize *= 2;

                    // Each mesh overwrites the value, so modelRadius ends as the last mesh's
                    // bounding-sphere radius times 100 times size.
                    for (int k = 0; k < newMissile.getObjectModel().Meshes.Count; k++)
                    {
                        newMissile.modelRadius = ((newMissile.getObjectModel().Meshes[k].BoundingSphere.Radius) * 100) * newMissile.size;
                    }

                    newMissile.destination = targetPosition2;

                    newMissile.speed = 20f;
                    // lifespan = tempDistance / (speed * 1000) * 10; with speed 20, wave 1 gets
                    // 150000 / 20000 * 10 = 75 and wave 3 gets 225, so outer rings get
                    // proportionally longer.
                    newMissile.lifespan = (float)(tempDistance / (newMissile.speed * 1000));
                    newMissile.lifespan *= 10;

                    // Called only once destination and speed are in place.
                    newMissile.SetMovementDirection();

                    // Receives inTime: 175000 for the Small and Large chains, 10.5 down to 9 for
                    // the T chain.
                    newMissile.captureRange = inTime;

                    // First waypoint: a formation order at the launch point raised by movement2
                    // (50000) plus a quarter of its length (12500), 62500 above the launch point
                    // in all.
                    MoveOrder newMO2 = new MoveOrder();
                    newMO2.isFormationOrder = true;
                    newMO2.destination = position + movement2 + mPosition1;
                    newMO2.destination.Y += movement2.Length() * 0.25f;
                    newMissile.moveOrders.Add(newMO2);

                    // Buffs go on before the mine enters game.ActiveProjectiles.
                    AddBuffsToProjectile(newMissile);

                    game.ActiveProjectiles.Add(newMissile);
                }

                // Sound and flash run per mine and only while the flagship is visible, so a full
                // wave plays the rocket sound ten times. Particles are skipped when
                // particleQuality equals ParticleQuality.Low.
                if (visible)
                {
                    bool useParticles = true;

                    if (game.gameSettings.particleQuality == (int)gameSettingTerms.ParticleQuality.Low)
                    {
                        useParticles = false;
                    }

                    firingSoundType = "Sounds\\SE\\rocket1";
                    game.soundController.PlaySoundEffect(firingSoundType, position, 1f * 1f, 0, 5, false);

                    if (useParticles)
                    {

                        // The flash is added first and then configured through the last index of
                        // game.ActiveSpriteEffects. It explodes at the launch point with
                        // explodeRate twenty times the value Initialize left, half that lifespan,
                        // a fade starting midway through the shortened lifespan, and base alpha
                        // 0.5.
                        SpriteEffectExplosion5 newLine3 = new SpriteEffectExplosion5();
                        game.ActiveSpriteEffects.Add(newLine3);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + mPosition1, directionRadians, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 255);
                    }
                }
            }
        }


        /// <summary>
        /// Per-frame flagship logic in this order: module updates or weapon range, the Regent's
        /// mine ability, system moves, tech upgrades, pruning, node occupancy, build bookkeeping, a
        /// first attach pass, selling, placing, ghost preview, node world positions, base.Update
        /// for live ships, then a second attach pass. The first attach pass uses node positions
        /// from the previous frame. The second uses positions recomputed after base.Update, so
        /// modules end each frame on the hull's latest pose.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {

            // A display model drives each module's Update here; a live flagship instead derives
            // its own range from its weapon modules.
            if (isDisplayModel)
            {
                for (int i = 0; i < shipBuildingModules.Count; i++)
                {
                    shipBuildingModules[i].Update(gameTime);
                }
            }
            else
            {
                // rangeSet makes the first weapon found this frame always replace maxRange; each
                // later weapon replaces it when 90% of its range is below the current maxRange.
                // Example with modelRadius 3000: weapons of 50000 then 40000 give 48000, then
                // 36000 < 48000 so 39000. With no module on a weapon node, maxRange and
                // maxScanRange keep their earlier values.
                bool rangeSet = false;
                for (int i = 0; i < shipBuildingModules.Count; i++)
                {
                    // A module counts as a weapon module when the center node of any of its
                    // connecting modules is a weapon node; the same test recurs for move orders
                    // and in both draw methods.
                    bool hasWeaponNode = false;
                    for (int k = 0; k < shipBuildingModules[i].connectingModules.Count; k++)
                    {
                        if (shipBuildingModules[i].connectingModules[k].centerNode.isWeaponNode)
                        {
                            hasWeaponNode = true;
                        }
                    }
                    if (hasWeaponNode)
                    {
                        for (int j = 0; j < shipBuildingModules[i].Weapons.Count; j++)
                        {
                            if (shipBuildingModules[i].Weapons[j].maxRange * 0.9f < maxRange || !rangeSet)
                            {
                                maxRange = (shipBuildingModules[i].Weapons[j].maxRange * 0.9f) + modelRadius;
                                maxScanRange = maxRange;
                                rangeSet = true;
                            }
                        }
                    }
                }
            }

            // Only "The Regent" acts on a fire order. While superWeaponToldToFire holds,
            // abilityModuleChargeTimer counts down in seconds, and each time it reaches zero the
            // selected step fires and names the next step. "proximityMinesLarge1" runs waves 1 to
            // 3 at 0.75 s intervals; the "T" chain runs waves 1 to 4 with captureRange 10.5, 10,
            // 9.5 and 9. After the last wave the selection is "null", so the next expiry hits the
            // else branch and clears the fire order.
            if (superWeaponToldToFire)
            {
                if (flagshipType == "The Regent")
                {
                    abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f);
                    if (abilityModuleChargeTimer <= 0)
                    {
                        if (typeOfAbilitySelected == "proximityMinesSmall1")
                        {
                            // The small variant fires one wave and clears the selection and the
                            // fire order at once.
                            LaunchAlphaMines(1f, 175000f);
                            typeOfAbilitySelected = "null";
                            superWeaponToldToFire = false;
                        }
                        else if (typeOfAbilitySelected == "proximityMinesLarge1")
                        {
                            LaunchAlphaMines(1f, 175000f);
                            abilityModuleChargeTimer = 0.75f;
                            typeOfAbilitySelected = "proximityMinesLarge2";
                        }
                        else if (typeOfAbilitySelected == "proximityMinesLarge2")
                        {
                            LaunchAlphaMines(2f, 175000f);
                            abilityModuleChargeTimer = 0.75f;
                            typeOfAbilitySelected = "proximityMinesLarge3";
                        }
                        else if (typeOfAbilitySelected == "proximityMinesLarge3")
                        {
                            LaunchAlphaMines(3f, 175000f);
                            abilityModuleChargeTimer = 0.75f;
                            typeOfAbilitySelected = "null";
                        }
                        else if (typeOfAbilitySelected == "proximityMinesLarge1T")
                        {
                            LaunchAlphaMines(1f, 10.5f);
                            abilityModuleChargeTimer = 0.75f;
                            typeOfAbilitySelected = "proximityMinesLarge2T";
                        }
                        else if (typeOfAbilitySelected == "proximityMinesLarge2T")
                        {
                            LaunchAlphaMines(2f, 10f);
                            abilityModuleChargeTimer = 0.75f;
                            typeOfAbilitySelected = "proximityMinesLarge3T";
                        }
                        else if (typeOfAbilitySelected == "proximityMinesLarge3T")
                        {
                            LaunchAlphaMines(3f, 9.5f);
                            abilityModuleChargeTimer = 0.75f;
                            typeOfAbilitySelected = "proximityMinesLarge4T";
                        }
                        else if (typeOfAbilitySelected == "proximityMinesLarge4T")
                        {
                            LaunchAlphaMines(4f, 9f);
                            abilityModuleChargeTimer = 0.75f;
                            typeOfAbilitySelected = "null";
                        }
                        else
                        {
                            superWeaponToldToFire = false;
                        }
                    }
                }
            }
            else
            {
                // Without a fire order the timer rests at 0, so the first Update after a Regent
                // fire order launches its first wave immediately.
                abilityModuleChargeTimer = 0;
            }

            // A module whose currentSystem differs from the hull's is removed from the old
            // system's objectGrid, reassigned and added to the hull's grid, so modules follow the
            // flagship between systems.
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                if (shipBuildingModules[i].currentSystem.systemID != currentSystem.systemID)
                {
                    shipBuildingModules[i].currentSystem.objectGrid.RemoveID(shipBuildingModules[i]);
                    shipBuildingModules[i].currentSystem = currentSystem;
                    currentSystem.objectGrid.AddID(shipBuildingModules[i]);
                }
            }

            // A tech level different from techLevelCC starts a 5-second upgrade and loads that
            // level's command ship models into upgradeModel; levels outside 1 to 4 use the level 1
            // pair. techLevelCC is updated at once, so each change starts only one upgrade.
            if (objectPlayerData.techLevel != techLevelCC)
            {
                isUpgradingCC = true;
                upgradingCCTimer = 5f;
                techLevelCC = objectPlayerData.techLevel;
                if (objectPlayerData.techLevel == 1)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1Glass");
                }
                else if (objectPlayerData.techLevel == 2)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip2");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip2Glass");
                }
                else if (objectPlayerData.techLevel == 3)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip3");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip3Glass");
                }
                else if (objectPlayerData.techLevel == 4)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip4");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip4Glass");
                }
                else
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1Glass");
                }
            }

            // Level 1 cancels any upgrade in progress, so a change to level 1 never reaches the
            // model swap below and the hull keeps its current models.
            if (objectPlayerData.techLevel == 1)
            {
                isUpgradingCC = false;
                upgradingCCTimer = 0;
                techLevelCC = objectPlayerData.techLevel;
            }

            if (isUpgradingCC)
            {
                upgradingCCTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f);
            }

            // When the countdown ends, the hull's own objectModel and glassModel become the
            // command ship pair for the current tech level, replacing the pair Initialize picked
            // from flagshipType.
            if (isUpgradingCC)
            {
                if (upgradingCCTimer <= 0)
                {
                    if (objectPlayerData.techLevel == 1)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1");
                        glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1Glass");
                    }
                    else if (objectPlayerData.techLevel == 2)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip2");
                        glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip2Glass");
                    }
                    else if (objectPlayerData.techLevel == 3)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip3");
                        glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip3Glass");
                    }
                    else if (objectPlayerData.techLevel == 4)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip4");
                        glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip4Glass");
                    }
                    else
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1");
                        glassModel = game.Content.Load<Model>("M\\B\\U\\UCommandShip1Glass");
                    }
                    isUpgradingCC = false;
                }
            }


            // Modules whose id game.FindObjectWithIndex no longer finds are dropped. The loop runs
            // backward so RemoveAt never shifts an unchecked module into a slot already passed.
            for (int i = shipBuildingModules.Count - 1; i >= 0; i--)
            {
                if (game.FindObjectWithIndex(shipBuildingModules[i].id) == -1)
                {
                    shipBuildingModules.RemoveAt(i);
                }
            }

            // Occupancy is rebuilt every frame: all flags are cleared, then a node is occupied
            // when any module's supporting connecting node lies within 10 units of it. A
            // connecting node's centerNode is the very node it was built on, so the distance is 0
            // for it; the flag BuildConnectingNode sets therefore survives only through
            // supportingModules.
            for (int i = 0; i < activeNodes.Count; i++)
            {
                activeNodes[i].occupied = false;
            }

            //mark the active nodes that modules already sit on
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                for (int k = 0; k < shipBuildingModules[i].supportingModules.Count; k++)
                {
                    for (int m = 0; m < activeNodes.Count; m++)
                    {
                        if (Vector3.Distance(activeNodes[m].position, shipBuildingModules[i].supportingModules[k].centerNode.position) < 10)
                        {
                            activeNodes[m].occupied = true;
                        }
                    }
                }
            }

            if (isSelected || buildAI)
            {
                for (int k = 0; k < connectingGhosts.Count; k++)
                {
                    Vector3 gPosition = new Vector3(0, 0, 0);
                    gPosition.X = ((connectingGhosts[k].gModuleDistance) * (float)Math.Cos(-(directionRadians.Y) + connectingGhosts[k].gModuleAngle));
                    gPosition.Z = ((connectingGhosts[k].gModuleDistance) * (float)Math.Sin(-(directionRadians.Y) + connectingGhosts[k].gModuleAngle));
                }
            }

            // placingBuilding reads objectToBuild before the deselection reset below, so it turns
            // false one frame after deselection.
            if (objectToBuild == "null" || objectToBuild == "sell")
            {
                placingBuilding = false;
            }
            else
            {
                placingBuilding = true;
            }

            // Without selection or a scripted build, any pending build or sell choice is dropped.
            if (!isSelected && !buildAI)
            {
                objectToBuild = "null";
            }

            // ChooseStructureGhost rebuilds the ghost model and its connecting ghosts for the new
            // choice; BuildPresetStation sets the flag before its scripted updates.
            if (objectToBuildChanged)
            {
                ChooseStructureGhost();
                objectToBuildChanged = false;
            }


            // Every module receives the hull's PotentialTargets and nearbyObjects; only weapon
            // modules also receive its moveOrders.
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                shipBuildingModules[i].PotentialTargets = PotentialTargets;
                shipBuildingModules[i].nearbyObjects = nearbyObjects;


                bool hasWeaponNode = false;
                for (int k = 0; k < shipBuildingModules[i].connectingModules.Count; k++)
                {
                    if (shipBuildingModules[i].connectingModules[k].centerNode.isWeaponNode)
                    {
                        hasWeaponNode = true;
                    }
                }

                if (hasWeaponNode)
                {
                    shipBuildingModules[i].moveOrders = moveOrders;
                }
            }

            {
                // First attach pass. A module with supporting nodes is centered on the average of
                // their positions: nodes at X = -16000 and -7000 put it at -11500. The inner loop
                // overwrites the yaw at every step, so it ends as the hull yaw plus the last
                // supporting node's yaw. Weapons follow the module center plus wOffset. Modules
                // without supporting nodes keep their position and take only the hull's angles.
                for (int i = 0; i < shipBuildingModules.Count; i++)
                {
                    shipBuildingModules[i].directionRadians = directionRadians;
                    if (shipBuildingModules[i].supportingModules.Count > 0)
                    {
                        shipBuildingModules[i].position = new Vector3(0, 0, 0);
                        for (int k = 0; k < shipBuildingModules[i].supportingModules.Count; k++)
                        {
                            shipBuildingModules[i].position += shipBuildingModules[i].supportingModules[k].centerNode.position;
                        }
                        shipBuildingModules[i].position /= shipBuildingModules[i].supportingModules.Count;

                        if (shipBuildingModules[i].supportingModules[0].centerNode.offsetPosition.Z > 0)
                        {
                            shipBuildingModules[i].directionRadians.Y = directionRadians.Y + (float)(Math.PI * 0.5f);
                        }
                        else
                        {
                            shipBuildingModules[i].directionRadians.Y = directionRadians.Y - (float)(Math.PI * 0.5f);
                        }
                        for (int k = 0; k < shipBuildingModules[i].supportingModules.Count; k++)
                        {

                            shipBuildingModules[i].directionRadians.Y = directionRadians.Y + shipBuildingModules[i].supportingModules[k].centerNode.directionRadians.Y;
                        }
                    }
                    for (int k = 0; k < shipBuildingModules[i].Weapons.Count; k++)
                    {
                        shipBuildingModules[i].Weapons[k].position = shipBuildingModules[i].position + shipBuildingModules[i].Weapons[k].wOffset;
                    }
                }
                // Each connecting module sits on its center node, and its own buildingNodes are
                // spread evenly on a circle of radius buildingRadius around it, starting at angle
                // -yaw. With four nodes and yaw 0 they lie at 0, 90, 180 and 270 degrees, level
                // with the module center.
                for (int i = 0; i < connectingModules.Count; i++)
                {
                    connectingModules[i].position = connectingModules[i].centerNode.position;
                    connectingModules[i].directionRadians = directionRadians;
                    for (int k = 0; k < connectingModules[i].buildingNodes.Count; k++)
                    {
                        float gModuleAngle = ((float)(Math.PI * 2 / (float)(connectingModules[i].buildingNodes.Count)) * k) - directionRadians.Y;
                        Vector3 gPosition = new Vector3(0, 0, 0);
                        float gModuleDistance = buildingRadius;
                        connectingModules[i].buildingNodes[k].position.X = ((gModuleDistance) * (float)Math.Cos(gModuleAngle));
                        connectingModules[i].buildingNodes[k].position.Y = 0;
                        connectingModules[i].buildingNodes[k].position.Z = ((gModuleDistance) * (float)Math.Sin(gModuleAngle));
                        connectingModules[i].buildingNodes[k].position += connectingModules[i].position;
                    }
                }
            }


            // Sell mode. FindDisplayGhostPosition runs first, refreshing isClosestNode and
            // ghostHasPosition from the mouse. The sell target is the module whose center projects
            // nearest the mouse; ties go to the later module because the test uses <=. With no
            // modules closestID stays -1 and the branch does nothing.
            if (isSelected || buildAI)
            {
                if (objectToBuild == "sell")
                {
                    FindDisplayGhostPosition(game.mousePosition);

                    float closestNode = -1;
                    int closestID = -1;

                    for (int i = 0; i < shipBuildingModules.Count; i++)
                    {
                        Matrix worldMatrix = Matrix.CreateTranslation(new Vector3(shipBuildingModules[i].position.X, shipBuildingModules[i].position.Y, shipBuildingModules[i].position.Z));
                        Vector3 projectedPosition = game.GraphicsDevice.Viewport.Project(Vector3.Zero, game.projectionMatrix, game.viewMatrix, worldMatrix);
                        Vector2 screenPosition = new Vector2(0, 0);
                        screenPosition.X = projectedPosition.X;
                        screenPosition.Y = projectedPosition.Y;
                        if (Vector2.Distance(screenPosition, game.mousePosition) <= closestNode || closestNode == -1)
                        {
                            closestNode = (Vector2.Distance(screenPosition, game.mousePosition));
                            closestID = i;
                        }
                    }

                    if (closestID != -1)
                    {
                        sellGhost.position = shipBuildingModules[closestID].position;
                        sellGhost.directionRadians = shipBuildingModules[closestID].directionRadians;
                        // The model and size are replaced only when the target's type differs from
                        // the one already shown.
                        if (sellGhostType != shipBuildingModules[closestID].typeOfObject)
                        {
                            sellGhost.setObjectModel(shipBuildingModules[closestID].objectModel);
                            sellGhost.size = shipBuildingModules[closestID].size;
                            sellGhostType = shipBuildingModules[closestID].typeOfObject;
                            sellGhostTypeChanged = true;
                        }

                        // The cursor counts as inside when it is right of the left arrow's left
                        // edge, left of the background panel's right edge and within the panel's
                        // height, but not over the left arrow, right arrow or sell button. Every
                        // test is strict, so a cursor exactly on an edge counts as outside.
                        flagShipMouseInScreen = false;
                        if (Mouse.GetState().X > flagshipLeftArrowPanel.pixelOffset.X)
                        {
                            if (Mouse.GetState().X < flagshipBackgroundPanel.pixelOffset.X + flagshipBackgroundPanel.pixelDimensions.X)
                            {
                                if (Mouse.GetState().Y > flagshipBackgroundPanel.pixelOffset.Y)
                                {
                                    if (Mouse.GetState().Y < flagshipBackgroundPanel.pixelOffset.Y + flagshipBackgroundPanel.pixelDimensions.Y)
                                    {
                                        flagShipMouseInScreen = true;
                                        if (Mouse.GetState().X > flagshipLeftArrowPanel.pixelOffset.X)
                                        {
                                            if (Mouse.GetState().X < flagshipLeftArrowPanel.pixelOffset.X + flagshipLeftArrowPanel.pixelDimensions.X)
                                            {
                                                if (Mouse.GetState().Y > flagshipLeftArrowPanel.pixelOffset.Y)
                                                {
                                                    if (Mouse.GetState().Y < flagshipLeftArrowPanel.pixelOffset.Y + flagshipLeftArrowPanel.pixelDimensions.Y)
                                                    {
                                                        flagShipMouseInScreen = false;
                                                    }
                                                }
                                            }
                                        }
                                        if (Mouse.GetState().X > flagshipRightArrowPanel.pixelOffset.X)
                                        {
                                            if (Mouse.GetState().X < flagshipRightArrowPanel.pixelOffset.X + flagshipRightArrowPanel.pixelDimensions.X)
                                            {
                                                if (Mouse.GetState().Y > flagshipRightArrowPanel.pixelOffset.Y)
                                                {
                                                    if (Mouse.GetState().Y < flagshipRightArrowPanel.pixelOffset.Y + flagshipRightArrowPanel.pixelDimensions.Y)
                                                    {
                                                        flagShipMouseInScreen = false;
                                                    }
                                                }
                                            }
                                        }
                                        if (Mouse.GetState().X > flagshipSellButtonPanel.pixelOffset.X)
                                        {
                                            if (Mouse.GetState().X < flagshipSellButtonPanel.pixelOffset.X + flagshipSellButtonPanel.pixelDimensions.X)
                                            {
                                                if (Mouse.GetState().Y > flagshipSellButtonPanel.pixelOffset.Y)
                                                {
                                                    if (Mouse.GetState().Y < flagshipSellButtonPanel.pixelOffset.Y + flagshipSellButtonPanel.pixelDimensions.Y)
                                                    {
                                                        flagShipMouseInScreen = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A press inside the region latches mousePressed, and a later release
                        // while still inside completes the click. && binds tighter than ||, so
                        // buildAI alone also triggers the sell; both flags are cleared together.
                        bool leftClicked = game.mouseOverInterface;
                        bool tempMousePressed = false;
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                        {
                            tempMousePressed = true;
                        }

                        if (tempMousePressed && flagShipMouseInScreen)
                        {
                            mousePressed = true;
                        }
                        bool tempMouseReleased = false;
                        if (Mouse.GetState().LeftButton == ButtonState.Released)
                        {
                            tempMouseReleased = true;
                        }
                        if (mousePressed && tempMouseReleased && flagShipMouseInScreen || buildAI)
                        {
                            mousePressed = false;
                            buildAI = false;
                            // Only a display model touches campaign data; with addToFleetUnits the
                            // module type's baseCostCreditsCampaign is refunded.
                            if (isDisplayModel)
                            {
                                float tempBuildingCost = 0;
                                UnitTypeInfo tempBuildingInfo = game.LookupUnitTypeInfo(shipBuildingModules[closestID].typeOfObject);

                                tempBuildingCost = tempBuildingInfo.baseCostCreditsCampaign;
                                if (addToFleetUnits)
                                {
                                    game.campaignData.campaignFleetData.credits += tempBuildingCost;
                                }


                                //remove units as well
                                int moduleUnitsToRemove = -1;
                                // Finds the fleet unit that lists every connecting-node offset of
                                // the target module, comparing Vector3 values exactly against the
                                // offsets saved when it was placed. If several units match, the
                                // last index wins. A module with no connecting modules passes the
                                // test for every unit, selecting the last one.
                                for (int k1 = 0; k1 < game.campaignData.campaignFleetData.fleetUnits.Count; k1++)
                                {
                                    bool tempCheck2 = true;
                                    for (int i = 0; i < shipBuildingModules[closestID].connectingModules.Count; i++)
                                    {
                                        bool hasUnitPos = false;
                                        for (int u = 0; u < game.campaignData.campaignFleetData.fleetUnits[k1].moduleNodePositions.Count; u++)
                                        {
                                            if (shipBuildingModules[closestID].connectingModules[i].centerNode.offsetPosition == game.campaignData.campaignFleetData.fleetUnits[k1].moduleNodePositions[u])
                                            {
                                                //unit has node position at this module
                                                hasUnitPos = true;
                                            }
                                        }
                                        if (!hasUnitPos)
                                        {
                                            tempCheck2 = false;
                                        }
                                    }
                                    if (tempCheck2)
                                    {
                                        moduleUnitsToRemove = k1;
                                    }

                                }
                                // With addToFleetUnits the unit leaves the fleet; otherwise it
                                // stays in the fleet, detached and without node positions.
                                if (moduleUnitsToRemove != -1)
                                {
                                    if (addToFleetUnits)
                                    {
                                        game.campaignData.campaignFleetData.fleetUnits.RemoveAt(moduleUnitsToRemove);
                                    }
                                    else
                                    {
                                        game.campaignData.campaignFleetData.fleetUnits[moduleUnitsToRemove].isAttachedToFlagship = false;
                                        game.campaignData.campaignFleetData.fleetUnits[moduleUnitsToRemove].moduleNodePositions.Clear();
                                    }
                                }

                            }
                            // The module leaves shipBuildingModules for live and display flagships
                            // alike; closestID is still valid because the campaign updates above
                            // do not touch this list.
                            shipBuildingModules.RemoveAt(closestID);
                        }

                    }

                }
            }

            // Placement mode for any choice other than "null" or "sell". The ghost search fills
            // nodesToBuildC and moves buildingGhost. A display model using the mouse ranks nodes
            // by screen distance; otherwise FindGhostPosition2 searches the saved positions.
            if (isSelected || buildAI)
            {
                if (objectToBuild != "null" && objectToBuild != "sell")
                {
                    if (isDisplayModel && useMouseForModules)
                    {
                        FindDisplayGhostPosition(game.mousePosition);
                    }
                    else
                    {
                        FindGhostPosition2();
                    }

                    // A new ghost yaw rebuilds the ghost set; ChooseStructureGhost clears
                    // connectingGhosts and recreates them.
                    if (ghostRotation != lastGhostRotation)
                    {
                        ChooseStructureGhost();
                        lastGhostRotation = ghostRotation;
                    }
                    flagShipMouseInScreen = false;
                    // Only a display model limits clicks to its panel region; a live flagship
                    // accepts clicks anywhere.
                    if (isDisplayModel)
                    {
                        if (Mouse.GetState().X > flagshipLeftArrowPanel.pixelOffset.X)
                        {
                            if (Mouse.GetState().X < flagshipBackgroundPanel.pixelOffset.X + flagshipBackgroundPanel.pixelDimensions.X)
                            {
                                if (Mouse.GetState().Y > flagshipBackgroundPanel.pixelOffset.Y)
                                {
                                    if (Mouse.GetState().Y < flagshipBackgroundPanel.pixelOffset.Y + flagshipBackgroundPanel.pixelDimensions.Y)
                                    {
                                        flagShipMouseInScreen = true;
                                        if (Mouse.GetState().X > flagshipLeftArrowPanel.pixelOffset.X)
                                        {
                                            if (Mouse.GetState().X < flagshipLeftArrowPanel.pixelOffset.X + flagshipLeftArrowPanel.pixelDimensions.X)
                                            {
                                                if (Mouse.GetState().Y > flagshipLeftArrowPanel.pixelOffset.Y)
                                                {
                                                    if (Mouse.GetState().Y < flagshipLeftArrowPanel.pixelOffset.Y + flagshipLeftArrowPanel.pixelDimensions.Y)
                                                    {
                                                        flagShipMouseInScreen = false;
                                                    }
                                                }
                                            }
                                        }
                                        if (Mouse.GetState().X > flagshipRightArrowPanel.pixelOffset.X)
                                        {
                                            if (Mouse.GetState().X < flagshipRightArrowPanel.pixelOffset.X + flagshipRightArrowPanel.pixelDimensions.X)
                                            {
                                                if (Mouse.GetState().Y > flagshipRightArrowPanel.pixelOffset.Y)
                                                {
                                                    if (Mouse.GetState().Y < flagshipRightArrowPanel.pixelOffset.Y + flagshipRightArrowPanel.pixelDimensions.Y)
                                                    {
                                                        flagShipMouseInScreen = false;
                                                    }
                                                }
                                            }
                                        }
                                        if (Mouse.GetState().X > flagshipSellButtonPanel.pixelOffset.X)
                                        {
                                            if (Mouse.GetState().X < flagshipSellButtonPanel.pixelOffset.X + flagshipSellButtonPanel.pixelDimensions.X)
                                            {
                                                if (Mouse.GetState().Y > flagshipSellButtonPanel.pixelOffset.Y)
                                                {
                                                    if (Mouse.GetState().Y < flagshipSellButtonPanel.pixelOffset.Y + flagshipSellButtonPanel.pixelDimensions.Y)
                                                    {
                                                        flagShipMouseInScreen = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        flagShipMouseInScreen = true;
                    }

                    bool leftClicked = game.mouseOverInterface;
                    bool tempMousePressed = false;
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                    {
                        tempMousePressed = true;
                    }
                    if (tempMousePressed && flagShipMouseInScreen)
                    {
                        mousePressed = true;
                    }
                    bool tempMouseReleased = false;
                    if (Mouse.GetState().LeftButton == ButtonState.Released)
                    {
                        tempMouseReleased = true;
                    }
                    // Same press-then-release latch as in sell mode; buildAI bypasses it.
                    if (mousePressed && tempMouseReleased && flagShipMouseInScreen || buildAI)
                    {

                        mousePressed = false;
                        buildAI = false;
                        // CheckBuildingRequirements refreshes hasMoney first. The build also needs
                        // a choice still set, no cooldown, a fully built hull and at least one
                        // chosen node. A choice whose ghost set is empty never fills
                        // nodesToBuildC, so it cannot be built.
                        CheckBuildingRequirements();
                        if (objectToBuild != "null" && buildingCooldown == 0 && hasMoney && percentBuilt >= 100 && nodesToBuildC.Count != 0)
                        {
                            if (isDisplayModel)
                            {
                                // A display model charges the campaign credit cost. With
                                // addToFleetUnits it also records a new fleet unit holding the
                                // hull-relative offset of every chosen node, which is how selling
                                // finds the unit again.
                                float tempBuildingCost = 0;
                                UnitTypeInfo tempBuildingInfo = game.LookupUnitTypeInfo(objectToBuild);

                                tempBuildingCost = tempBuildingInfo.baseCostCreditsCampaign;
                                if (addToFleetUnits)
                                {
                                    game.campaignData.campaignFleetData.credits -= tempBuildingCost;
                                }

                                if (isDisplayModel && addToFleetUnits)
                                {
                                    CampaignFleetUnit flagshipModule = new CampaignFleetUnit();
                                    flagshipModule.type = objectToBuild;
                                    for (int k = 0; k < nodesToBuildC.Count; k++)
                                    {
                                        flagshipModule.moduleNodePositions.Add(nodesToBuildC[k].offsetPosition);
                                    }
                                    flagshipModule.currentHealth = tempBuildingInfo.maxHealth;
                                    flagshipModule.isFlagshipModule = true;
                                    flagshipModule.isWeaponModule = isPlacingWeapon;
                                    flagshipModule.id = game.NextNewCampaignUnitID();

                                    game.campaignData.campaignFleetData.fleetUnits.Add(flagshipModule);
                                }
                            }
                            // The order matters. BuildMainModule creates the module, sets
                            // buildingBeingBuilt and returns its id. BuildModules then places a
                            // connecting node on each chosen node and links it to that module. The
                            // cooldown is applied last so it cannot block those connecting builds.
                            int tempMID = BuildMainModule();
                            BuildModules(tempMID);
                            SetBuildingCooldown();

                        }
                    }
                }
            }



            if (isSelected || buildAI)
            {
                float maxDistance = -1;
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    bool tempCheck1 = false;
                    //check if we have connectingModules at this location for preview purposes
                    for (int s = 0; s < connectingModules.Count; s++)
                    {
                        for (int t = 0; t < connectingGhosts.Count; t++)
                        {
                            if (Vector3.Distance(connectingModules[s].position, activeNodes[i].position - connectingGhosts[t].ghostOffset) < 10)
                            {
                                tempCheck1 = true;
                            }
                        }
                    }


                    if (!activeNodes[i].occupied && tempCheck1 == false)
                    {
                        if (maxDistance == -1 || Vector3.Distance(activeNodes[i].position, cursorPos) < maxDistance)
                        {
                            maxDistance = Vector3.Distance(activeNodes[i].position, cursorPos);
                        }
                    }
                }

                // Preview layout: the ghost offsets are centered on their average, turned by the
                // hull's yaw, pitch and roll, and subtracted from the ghost position. With four
                // offsets -18000, -9000, 0 and 9000 the average is -4500, so with zero angles the
                // markers sit at +13500, +4500, -4500 and -13500 along X from the ghost.
                if (objectToBuild != "null")
                {
                    Vector3 tempCenterModulePos = new Vector3(0, 0, 0);
                    for (int p = 0; p < connectingGhosts.Count; p++)
                    {
                        tempCenterModulePos += connectingGhosts[p].ghostOffset;
                    }
                    if (connectingGhosts.Count > 0)
                    {
                        tempCenterModulePos /= (float)(connectingGhosts.Count);
                    }

                    Matrix worldMatrix2 = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                    for (int p = 0; p < connectingGhosts.Count; p++)
                    {
                        connectingGhosts[p].position = buildingGhost.position - Vector3.Transform(connectingGhosts[p].ghostOffset - tempCenterModulePos, worldMatrix2);
                        connectingGhosts[p].percentBuilt = 100;
                    }
                }
            }
            // Node world positions: each offset is turned about X, then Y, then Z by the hull
            // angles and added to position. With yaw π/2 and no pitch or roll, offset (-16000, 0,
            // 25500) becomes (25500, 0, 16000) from the hull center.
            for (int i = 0; i < activeNodes.Count; i++)
            {
                Vector3 temptransformedPosition = new Vector3(0, 0, 0);
                Matrix worldMatrix3 = Matrix.CreateRotationX(directionRadians.X) * Matrix.CreateRotationY(directionRadians.Y) * Matrix.CreateRotationZ(directionRadians.Z);
                activeNodes[i].position = activeNodes[i].offsetPosition;
                temptransformedPosition = Vector3.Transform(activeNodes[i].position, worldMatrix3);
                activeNodes[i].position = position + temptransformedPosition;
            }



            // base.Update runs only for live flagships, and owner is pushed to every module before
            // and after it so the modules match the hull's owner on both sides of that call.
            if (isDisplayModel == false)
            {
                for (int i = 0; i < shipBuildingModules.Count; i++)
                {
                    shipBuildingModules[i].owner = owner;
                }
                base.Update(gameTime);
                for (int i = 0; i < shipBuildingModules.Count; i++)
                {
                    shipBuildingModules[i].owner = owner;
                }
            }

            // Recomputed after base.Update so the nodes, and the modules placed on them below,
            // follow the position and angles the hull has after that call.
            for (int i = 0; i < activeNodes.Count; i++)
            {
                Vector3 temptransformedPosition = new Vector3(0, 0, 0);
                Matrix worldMatrix3 = Matrix.CreateRotationX(directionRadians.X) * Matrix.CreateRotationY(directionRadians.Y) * Matrix.CreateRotationZ(directionRadians.Z);
                activeNodes[i].position = activeNodes[i].offsetPosition;
                temptransformedPosition = Vector3.Transform(activeNodes[i].position, worldMatrix3);
                activeNodes[i].position = position + temptransformedPosition;
            }





            // Second attach pass, the same rules as the first for modules, now on the refreshed
            // node positions; connecting modules are not moved again.
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                shipBuildingModules[i].directionRadians = directionRadians;
                if (shipBuildingModules[i].supportingModules.Count > 0)
                {
                    shipBuildingModules[i].position = new Vector3(0, 0, 0);
                    for (int k = 0; k < shipBuildingModules[i].supportingModules.Count; k++)
                    {
                        shipBuildingModules[i].position += shipBuildingModules[i].supportingModules[k].centerNode.position;
                    }
                    shipBuildingModules[i].position /= shipBuildingModules[i].supportingModules.Count;

                    if (shipBuildingModules[i].supportingModules[0].centerNode.offsetPosition.Z > 0)
                    {
                        shipBuildingModules[i].directionRadians.Y = directionRadians.Y + (float)(Math.PI * 0.5f);
                    }
                    else
                    {
                        shipBuildingModules[i].directionRadians.Y = directionRadians.Y - (float)(Math.PI * 0.5f);
                    }
                    for (int k = 0; k < shipBuildingModules[i].supportingModules.Count; k++)
                    {

                        shipBuildingModules[i].directionRadians.Y = directionRadians.Y + shipBuildingModules[i].supportingModules[k].centerNode.directionRadians.Y;
                    }

                }
                for (int k = 0; k < shipBuildingModules[i].Weapons.Count; k++)
                {
                    shipBuildingModules[i].Weapons[k].position = shipBuildingModules[i].position + shipBuildingModules[i].Weapons[k].wOffset;
                }
            }

            // Modules of the four FW weapon types get an extra Update with a new AdjustedGameTime
            // whose timeFactor is 0, after owner is set once more.
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                shipBuildingModules[i].owner = owner;
                if (shipBuildingModules[i].typeOfObject == "FWShotgun1" || shipBuildingModules[i].typeOfObject == "FWPlasma1" || shipBuildingModules[i].typeOfObject == "FWShotgun2" || shipBuildingModules[i].typeOfObject == "FWPlasma2")
                {
                    AdjustedGameTime tempTime3 = new AdjustedGameTime();
                    tempTime3.timeFactor = 0;
                    shipBuildingModules[i].Update(tempTime3);
                }
            }
        }

        /// <summary>
        /// Tests whether the selected module's ghost pattern fits when anchored at currentNode, and
        /// collects the nodes it would use. It appends to nodesToBuildC and game.CShipNodesTemp
        /// without clearing them, so callers clear nodesToBuildC before a search and after each
        /// failed try. It returns (offset, W). W is 1 when the match count equals the ghost count,
        /// and then XYZ is currentNode's offset minus the chosen nodes' average offset; otherwise W
        /// is 0 and XYZ is zero. Every call stores currentNode's yaw in ghostNodeRotation.
        /// </summary>
        public virtual Vector4 CheckGhostLayout(BuildingNode currentNode, List<BuildingNode> inValidNodes)
        {
            float modFitment = -1;
            bool foundValidPosition = false;
            //modifies position based off of shape of different modules
            Vector3 newPosition = new Vector3(0, 0, 0);

            // A copy of connectingGhosts; the required match count is its length, one node per
            // ghost.
            List<ConnectingGhostModel> gModulesToFit = new List<ConnectingGhostModel>();
            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                gModulesToFit.Add(connectingGhosts[i]);
            }
            int checkCount = 0;

            // List mode, used by FindGhostPosition2: every node in inValidNodes is accepted
            // without a pattern test, so the check passes only when the list is exactly as long as
            // the ghost set. For each, the index of an active node within 100 units of its offset
            // is logged in CShipNodesTemp; the last such index wins, and 0 is logged when none is
            // that close.
            if (inValidNodes != null)
            {
                for (int iii = 0; iii < inValidNodes.Count; iii++)
                {
                    int closestID = 0;
                    for (int c = 0; c < activeNodes.Count; c++)
                    {

                        float nodeDist = Vector3.Distance(activeNodes[c].offsetPosition, inValidNodes[iii].offsetPosition);
                        if (nodeDist < 100)
                        {
                            closestID = c;
                        }

                    }
                    checkCount += 1;
                    game.CShipNodesTemp.Add(closestID);
                    nodesToBuildC.Add(inValidNodes[iii]);
                }
            }
            else
            {
                // Pattern mode: each ghost offset is turned, added to the anchor's offset, and any
                // free node within 100 units of that spot counts. Example on Flagship 1 with a
                // two-ghost pattern at X -9000 and 0: anchored at +Z node 1 (X = -7000) it needs
                // nodes at X = -16000 and -7000, which nodes 0 and 1 provide.
                for (int j = 0; j < activeNodes.Count; j++)
                {
                    // isClosestNode is cleared on every node before matching; only a successful
                    // fit sets it again, on the chosen nodes.
                    activeNodes[j].isClosestNode = false;
                    for (int i = 0; i < gModulesToFit.Count; i++)
                    {
                        // The pattern is turned by the anchor yaw minus π/2, so a +Z module node
                        // (π/2) keeps it as listed and a -Z node (-π/2) reverses its X offsets,
                        // turning -9000 into +9000.
                        Vector3 tempGOffset = Vector3.Transform(gModulesToFit[i].ghostOffset, Matrix.CreateRotationY(currentNode.directionRadians.Y - ((float)(Math.PI) * 0.5f)));
                        // The 100-unit tolerance is far below the 900 * size node spacing, so only
                        // a node at the intended spot can match.
                        float nDist = Vector3.Distance(tempGOffset + currentNode.offsetPosition, activeNodes[j].offsetPosition);
                        if (nDist < 100 && activeNodes[j].occupied == false)
                        {
                            checkCount += 1;
                            game.CShipNodesTemp.Add(j);
                            nodesToBuildC.Add(activeNodes[j]);
                        }
                    }
                }
            }


            // A count equal to the ghost count means the layout fits; an empty ghost set passes
            // with no nodes chosen. Example: chosen offsets at X -16000 and -7000 average -11500,
            // so an anchor at -7000 returns X = 4500.
            if (checkCount == gModulesToFit.Count)
            {
                foundValidPosition = true;
                modFitment = 1;

                for (int i = 0; i < nodesToBuildC.Count; i++)
                {
                    newPosition += nodesToBuildC[i].offsetPosition;
                }
                if (nodesToBuildC.Count > 0)
                {
                    newPosition /= nodesToBuildC.Count;
                }
                newPosition = currentNode.offsetPosition - newPosition;
            }

            Vector4 tempV4 = new Vector4(newPosition, 0);
            ghostNodeRotation = currentNode.directionRadians.Y;
            // 999 is appended to CShipNodesTemp after every check, whether or not it succeeded.
            game.CShipNodesTemp.Add(999);
            if (foundValidPosition && modFitment != -1)
            {

                for (int i = 0; i < nodesToBuildC.Count; i++)
                {
                    nodesToBuildC[i].isClosestNode = true;
                }
                // Callers treat W > 0 as success.
                tempV4.W = 1;
                return tempV4;
            }
            else
            {
                return tempV4;
            }
        }
        /// <summary>
        /// Places the ghost for builds that do not follow the mouse, using only free nodes whose
        /// offset matches a savedNodePositions entry within 1 unit. Candidates are ordered by world
        /// distance from the origin and tried with CheckGhostLayout in list mode, passing the whole
        /// remaining list. Each failure removes the node just tried, so the list shrinks until its
        /// length equals the ghost count. Example: three saved free nodes and a two-ghost module
        /// fail once, drop the node nearest the origin, then fit with the other two.
        /// </summary>
        public virtual void FindGhostPosition2()
        {
            List<int> invalidIDs = new List<int>();
            Vector3 screenCenter = new Vector3(0, 0, 0);
            List<BuildingNode> availableNodes = new List<BuildingNode>();
            List<BuildingNode> sortedNodes = new List<BuildingNode>();
            for (int i = 0; i < activeNodes.Count; i++)
            {
                bool tempCheck = false;

                // An empty savedNodePositions leaves no candidates, so nodesToBuildC ends empty
                // and the ghost keeps its previous place.
                for (int k = 0; k < savedNodePositions.Count; k++)
                {
                    if (Vector3.Distance(savedNodePositions[k], activeNodes[i].offsetPosition) < 1)
                    {
                        tempCheck = true;
                    }
                }

                if (activeNodes[i].occupied == false)
                {
                    if (tempCheck)
                    {
                        availableNodes.Add(activeNodes[i]);
                    }

                }
            }

            float gScore;
            // Selection sort: each pass moves the remaining node nearest screenCenter, the world
            // origin here, into sortedNodes, with ties going to the later node. The work grows
            // with the square of the node count.
            while (availableNodes.Count > 0)
            {
                gScore = -1;
                int closestID = 0;
                for (int i = 0; i < availableNodes.Count; i++)
                {

                    if (Vector3.Distance(availableNodes[i].position, screenCenter) <= gScore || gScore == -1)
                    {
                        gScore = Vector3.Distance(availableNodes[i].position, screenCenter);
                        closestID = i;
                    }
                }

                sortedNodes.Add(availableNodes[closestID]);
                availableNodes.RemoveAt(closestID);
            }
            nodesToBuildC.Clear();
            for (int h = 0; h < sortedNodes.Count; h++)
            {
                Vector4 tempHolding = CheckGhostLayout(sortedNodes[h], sortedNodes);
                Vector3 tempHolding2 = new Vector3(tempHolding.X, tempHolding.Y, tempHolding.Z);

                // On success the ghost sits at the average world position of the chosen nodes,
                // which replaces the first assignment whenever any node was chosen. It faces the
                // anchor's side: hull yaw + π/2 for a positive Z offset, - π/2 otherwise. Setting
                // h to the count ends the loop.
                if (tempHolding.W > 0)
                {
                    buildingGhost.position = sortedNodes[h].position - tempHolding2;
                    if (nodesToBuildC.Count > 0)
                    {
                        buildingGhost.position = new Vector3(0, 0, 0);
                        for (int k = 0; k < nodesToBuildC.Count; k++)
                        {

                            buildingGhost.position += nodesToBuildC[k].position;
                        }
                        buildingGhost.position /= nodesToBuildC.Count;
                    }
                    buildingGhost.directionRadians = directionRadians;
                    if (sortedNodes[h].offsetPosition.Z > 0)
                    {
                        buildingGhost.directionRadians.Y = directionRadians.Y + (float)(Math.PI * 0.5f);
                        ghostRotation = directionRadians.Y + (float)(Math.PI * 0.5f);
                    }
                    else
                    {
                        buildingGhost.directionRadians.Y = directionRadians.Y - (float)(Math.PI * 0.5f);
                        ghostRotation = directionRadians.Y - (float)(Math.PI * 0.5f);
                    }
                    h = sortedNodes.Count;
                }
                else
                {
                    // On failure the partial node list is cleared and the anchor removed; h is
                    // stepped back so the loop increment revisits the same index, which now holds
                    // the next node.
                    nodesToBuildC.Clear();
                    sortedNodes.RemoveAt(h);
                    h -= 1;
                }
            }
        }
        /// <summary>
        /// Ranks every free node by world distance to gPosition and tries each as an anchor in
        /// pattern mode, keeping the first whose ghost pattern fits. Nodes that fail are removed in
        /// turn, so the nearest fitting anchor wins. It applies no weapon-node filter, leaves
        /// ghostHasPosition alone, and faces the ghost to the anchor's side as FindGhostPosition2
        /// does.
        /// </summary>
        public virtual void FindGhostPosition(Vector3 gPosition)
        {
            List<int> invalidIDs = new List<int>();
            List<BuildingNode> availableNodes = new List<BuildingNode>();
            List<BuildingNode> sortedNodes = new List<BuildingNode>();
            for (int i = 0; i < activeNodes.Count; i++)
            {
                if (activeNodes[i].occupied == false)
                {
                    availableNodes.Add(activeNodes[i]);
                }
            }

            float gScore;
            while (availableNodes.Count > 0)
            {
                gScore = -1;
                int closestID = 0;
                for (int i = 0; i < availableNodes.Count; i++)
                {
                    // Same selection sort as in FindGhostPosition2, measured from gPosition
                    // instead of the origin.
                    if (Vector3.Distance(availableNodes[i].position, gPosition) <= gScore || gScore == -1)
                    {
                        gScore = Vector3.Distance(availableNodes[i].position, gPosition);
                        closestID = i;
                    }
                }

                sortedNodes.Add(availableNodes[closestID]);
                availableNodes.RemoveAt(closestID);
            }

            nodesToBuildC.Clear();
            //try each node, starting position
            for (int h = 0; h < sortedNodes.Count; h++)
            {
                // Pattern mode: the anchor must fit the whole ghost pattern around itself among
                // free nodes.
                Vector4 tempHolding = CheckGhostLayout(sortedNodes[h], null);
                Vector3 tempHolding2 = new Vector3(tempHolding.X, tempHolding.Y, tempHolding.Z);

                if (tempHolding.W > 0)
                {
                    buildingGhost.position = sortedNodes[h].position - tempHolding2;
                    if (nodesToBuildC.Count > 0)
                    {
                        buildingGhost.position = new Vector3(0, 0, 0);
                        for (int k = 0; k < nodesToBuildC.Count; k++)
                        {

                            buildingGhost.position += nodesToBuildC[k].position;
                        }
                        buildingGhost.position /= nodesToBuildC.Count;
                    }
                    buildingGhost.directionRadians = directionRadians;

                    // The ghost's facing depends only on which side of the hull the anchor's
                    // offset lies.
                    if (sortedNodes[h].offsetPosition.Z > 0)
                    {
                        buildingGhost.directionRadians.Y = directionRadians.Y + (float)(Math.PI * 0.5f);
                        ghostRotation = directionRadians.Y + (float)(Math.PI * 0.5f);
                    }
                    else
                    {
                        buildingGhost.directionRadians.Y = directionRadians.Y - (float)(Math.PI * 0.5f);
                        ghostRotation = directionRadians.Y - (float)(Math.PI * 0.5f);
                    }
                    h = sortedNodes.Count;
                }
                else
                {
                    nodesToBuildC.Clear();
                    sortedNodes.RemoveAt(h);
                    h -= 1;
                }
            }
        }
        /// <summary>
        /// Mouse-driven ghost search for display models and for sell mode. Free nodes are ranked by
        /// the screen distance between their projected position and gPosition. Each node whose
        /// weapon flag matches isPlacingWeapon is tried as an anchor in pattern mode. The first fit
        /// sets ghostHasPosition, puts the ghost at the average of the chosen nodes and sets its
        /// yaw to the hull yaw plus the anchor's yaw. If none fits, ghostHasPosition stays false
        /// and Draw hides the ghost.
        /// </summary>
        public virtual void FindDisplayGhostPosition(Vector2 gPosition)
        {
            List<int> invalidIDs = new List<int>();
            List<BuildingNode> availableNodes = new List<BuildingNode>();
            List<BuildingNode> sortedNodes = new List<BuildingNode>();

            for (int i = 0; i < activeNodes.Count; i++)
            {
                activeNodes[i].isClosestNode = false;
                // Reset on every node, occupied or not, so old highlights disappear even when no
                // fit is found.
                if (activeNodes[i].occupied == false)
                {
                    availableNodes.Add(activeNodes[i]);
                }
            }

            float gScore;
            while (availableNodes.Count > 0)
            {
                gScore = -1;
                int closestID = 0;
                for (int i = 0; i < availableNodes.Count; i++)
                {
                    // Projects the node's world position with the game's current view and
                    // projection; only screen X and Y are compared with the mouse, so depth does
                    // not affect the ranking.
                    Matrix worldMatrix4 = Matrix.CreateTranslation(new Vector3(availableNodes[i].position.X, availableNodes[i].position.Y, availableNodes[i].position.Z));
                    Vector3 projectedPosition = game.GraphicsDevice.Viewport.Project(Vector3.Zero, game.projectionMatrix, game.viewMatrix, worldMatrix4);
                    Vector2 screenPosition = new Vector2(0, 0);
                    screenPosition.X = projectedPosition.X;
                    screenPosition.Y = projectedPosition.Y;
                    if (Vector2.Distance(screenPosition, gPosition) <= gScore || gScore == -1)
                    {
                        gScore = Vector2.Distance(screenPosition, gPosition);
                        closestID = i;
                    }
                }

                sortedNodes.Add(availableNodes[closestID]);
                availableNodes.RemoveAt(closestID);
            }

            ghostHasPosition = false;
            nodesToBuildC.Clear();
            //try each node, starting position
            for (int h = 0; h < sortedNodes.Count; h++)
            {
                bool goodGhostOption = false;
                // Weapon modules may only anchor on weapon nodes, and other modules only on module
                // nodes. Nodes of the wrong kind stay in the list and h simply moves past them.
                if (sortedNodes[h].isWeaponNode == isPlacingWeapon)
                {
                    goodGhostOption = true;
                }


                if (goodGhostOption)
                {
                    //check if this ghost option fits
                    Vector4 tempHolding = CheckGhostLayout(sortedNodes[h], null);
                    Vector3 tempHolding2 = new Vector3(tempHolding.X, tempHolding.Y, tempHolding.Z);

                    if (tempHolding.W > 0)
                    {
                        ghostHasPosition = true;
                        buildingGhost.position = sortedNodes[h].position - tempHolding2;
                        if (nodesToBuildC.Count > 0)
                        {
                            buildingGhost.position = new Vector3(0, 0, 0);
                            for (int k = 0; k < nodesToBuildC.Count; k++)
                            {

                                buildingGhost.position += nodesToBuildC[k].position;
                            }
                            buildingGhost.position /= nodesToBuildC.Count;
                        }
                        // ghostNodeRotation was just set to the anchor's yaw, so a +Z module node
                        // (π/2) turns the ghost a quarter turn from the hull, while a weapon node
                        // (yaw 0) keeps the hull heading.
                        buildingGhost.directionRadians = directionRadians + new Vector3(0, ghostNodeRotation, 0);
                        buildingGhost.directionRadians.Y = directionRadians.Y + ghostNodeRotation;
                        ghostRotation = directionRadians.Y + ghostNodeRotation;
                        h = sortedNodes.Count;
                    }
                    else
                    {
                        nodesToBuildC.Clear();
                        sortedNodes.RemoveAt(h);
                        h -= 1;
                        // A failed anchor still sets the ghost yaw, so when nothing fits the ghost
                        // keeps the yaw of the last matching-kind node tried.
                        buildingGhost.directionRadians.Y = directionRadians.Y + ghostNodeRotation;
                        ghostRotation = directionRadians.Y + ghostNodeRotation;
                    }
                }
            }
        }


        /// <summary>
        /// Builds objToBuild at the free node nearest buildTargetPos and attaches it to the module
        /// with id supportingID; only "connectingNode" builds anything. objectToBuild is switched
        /// to objToBuild for the duration so BuildConnectingNode and CheckBuildingRequirements see
        /// it, and then restored. While buildingCooldown is above zero it returns at once.
        /// </summary>
        public virtual void BuildAtClosestNode(string objToBuild, Vector3 buildTargetPos, int supportingID)
        {
            string tempObjectToBuild = objectToBuild;

            if (buildingCooldown > 0)
            {
                return;
            }
            UpdateNodes();
            objectToBuild = objToBuild;


            int closestNode = -1;

            float closestDistance = -1;

            List<int> invalidIDs = new List<int>();
            // A node qualifies when it is free and either its offset matches a saved position
            // within 1 unit, the flagship is a display model, or no positions are saved. The
            // comparison is strict, so the first node found at the smallest distance wins ties.
            for (int i = 0; i < activeNodes.Count; i++)
            {
                bool tempCheck = false;

                for (int k = 0; k < savedNodePositions.Count; k++)
                {
                    if (Vector3.Distance(savedNodePositions[k], activeNodes[i].offsetPosition) < 1)
                    {
                        tempCheck = true;
                    }
                }

                //if this is a display module, all node positions are open
                if (isDisplayModel || savedNodePositions.Count == 0)
                {
                    tempCheck = true;
                }

                if (activeNodes[i].occupied == false)
                {
                    if (tempCheck)
                    {
                        if (closestDistance == -1 || Vector3.Distance(activeNodes[i].position, buildTargetPos) < closestDistance)
                        {
                            closestNode = i;
                            closestDistance = Vector3.Distance(activeNodes[i].position, buildTargetPos);
                        }
                    }
                }

            }

            CheckBuildingRequirements();
            // With no qualifying node, a cooldown or hasMoney false nothing is built;
            // objectToBuild is restored either way.
            if (closestNode != -1 && buildingCooldown == 0 && hasMoney)
            {
                BuildingNode newNode = activeNodes[closestNode];
                if (objToBuild == "connectingNode")
                {
                    BuildConnectingNode(newNode, supportingID);
                }
            }

            objectToBuild = tempObjectToBuild;
        }
        /// <summary>
        /// Creates a connecting module on currentNode and links it three ways: into the flagship's
        /// connectingModules, into the connectingModules of the module with id supportingID, and
        /// into buildingBeingBuilt's supportingModules. supportingID must name a module already in
        /// shipBuildingModules, because the lookup result is used without a null check;
        /// BuildModules passes the id BuildMainModule just returned.
        /// </summary>
        public void BuildConnectingNode(BuildingNode currentNode, int supportingID)
        {
            ModuleConnectingNode tempM = new ModuleConnectingNode();
            if (objectToBuild == "connectingNode")
            {
                tempM = new ModuleConnectingNode();
                buildingCooldown = 0f;
                buildingMaxCooldown = buildingCooldown;

            }
            tempM.owner = owner;
            // The connecting module faces ghostRotation plus a quarter turn.
            tempM.directionRadians = new Vector3(0, ghostRotation + (float)(Math.PI) * 0.5f, 0);
            tempM.Initialize(game, game.Content, game.GraphicsDevice, currentNode.position, new Vector3(0, ghostRotation + (float)(Math.PI) * 0.5f, 0), game.FindNextNewIndex());
            tempM.supportingModuleID = supportingID;
            tempM.buildingBuildSpeed = 10 / buildingCooldown;
            tempM.currentSystem = currentSystem;
            // Marking the node occupied now keeps the next BuildAtClosestNode call in the same
            // frame from picking it again; Update later rederives the flag from supportingModules.
            currentNode.occupied = true;
            tempM.centerNode = currentNode;


            // The module's own buildingNodes are turned by the node's yaw minus π/2, the same
            // correction CheckGhostLayout applies to ghost offsets. Any that end within 100 units
            // of the hull position are marked occupied, and the hull is recorded in the module's
            // connectingModules.
            for (int i = 0; i < tempM.buildingNodes.Count; i++)
            {
                tempM.buildingNodes[i].position = Vector3.Transform(tempM.buildingNodes[i].position, Matrix.CreateRotationY(currentNode.directionRadians.Y - (float)(Math.PI * 0.5f)));
                if (Vector3.Distance(tempM.buildingNodes[i].position, currentNode.nodeOwner.position) < 100)
                {
                    tempM.buildingNodes[i].occupied = true;
                    tempM.connectingModules.Add(currentNode.nodeOwner);
                }
            }

            connectingModules.Add(tempM);

            ShipBuildingModule supportingModule = null;
            // If several modules share the id, the last one is used.
            for (int s = 0; s < shipBuildingModules.Count; s++)
            {
                if (shipBuildingModules[s].id == supportingID)
                {
                    supportingModule = shipBuildingModules[s];
                }
            }

            supportingModule.connectingModules.Add(tempM);



            // Adding the connecting module to the main module's supportingModules is what Update's
            // attach passes and occupancy rebuild read.
            if (buildingBeingBuilt != null)
            {
                buildingBeingBuilt.supportingModules.Add(tempM);
            }

            return;
        }
        /// <summary>
        /// Creates the module named by objectToBuild at buildingGhost's position, registers it with
        /// the game and the flagship, and returns its id. Every recognised name sets a module
        /// class, a cooldown and a queue entry. The module is always created fully built and
        /// unsellable, and buildingCooldown is zeroed before returning so BuildModules can place
        /// the connecting nodes.
        /// </summary>
        public int BuildMainModule()
        {

            ShipBuildingModule tempM = new ShipBuildingModule();
            // SModuleCruiserShipyard with a 10-second cooldown is the fallback, kept for any name
            // not matched below.
            tempM = new SModuleCruiserShipyard();
            buildingCooldown = 10.0f;
            buildingMaxCooldown = buildingCooldown;



            // Each branch pairs a module class with its build time and its credit and ore costs
            // for a UnitQueueObject; the cooldown equals the build time.
            if (objectToBuild == "SFighterShipyard")
            {
                tempM = new SModuleFighterShipyard();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new SModuleFighterShipyard();
                queueObject.objectType = "SFighterShipyard";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "SFrigateShipyard")
            {
                tempM = new SModuleFrigateShipyard();
                buildingCooldown = 20.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new SModuleFrigateShipyard();
                queueObject.objectType = "SFrigateShipyard";
                queueObject.buildTime = 20f;
                queueObject.initialCostCredits = 20000;
                queueObject.remainingCostCredits = 20000;
                queueObject.remainingCostCreditsInt = 20000;
                queueObject.initialCostOre = 40000;
                queueObject.remainingCostOre = 40000;
                queueObject.remainingCostOreInt = 40000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "SColonyStation")
            {
                tempM = new SModuleColonyStation();
                buildingCooldown = 20.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new SModuleColonyStation();
                queueObject.objectType = "SColonyStation";
                queueObject.buildTime = 20f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "SRefinery")
            {
                tempM = new SModuleRefinery();
                buildingCooldown = 20.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new SModuleRefinery();
                queueObject.objectType = "SRefinery";
                queueObject.buildTime = 20f;
                queueObject.initialCostCredits = 20000;
                queueObject.remainingCostCredits = 20000;
                queueObject.remainingCostCreditsInt = 20000;
                queueObject.initialCostOre = 40000;
                queueObject.remainingCostOre = 40000;
                queueObject.remainingCostOreInt = 40000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "SCruiserShipyard")
            {
                tempM = new SModuleCruiserShipyard();
                buildingCooldown = 30.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new SModuleCruiserShipyard();
                queueObject.objectType = "SCruiserShipyard";
                queueObject.buildTime = 30f;
                queueObject.initialCostCredits = 30000;
                queueObject.remainingCostCredits = 30000;
                queueObject.remainingCostCreditsInt = 30000;
                queueObject.initialCostOre = 40000;
                queueObject.remainingCostOre = 40000;
                queueObject.remainingCostOreInt = 40000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "SSuperMissile")
            {
                tempM = new SModuleSuperMissile();
                buildingCooldown = 30.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new SModuleSuperMissile();
                queueObject.objectType = "SSuperMissile";
                queueObject.buildTime = 30f;
                queueObject.initialCostCredits = 75000;
                queueObject.remainingCostCredits = 75000;
                queueObject.remainingCostCreditsInt = 75000;
                queueObject.initialCostOre = 75000;
                queueObject.remainingCostOre = 75000;
                queueObject.remainingCostOreInt = 75000;
                buildingQueue.Add(queueObject);
            }
            // The four FW weapon names share FWModuleWeapon and keep their exact name in
            // typeOfObject, which Update uses to give those modules their extra update.
            if (objectToBuild == "FWShotgun1" || objectToBuild == "FWPlasma1" || objectToBuild == "FWShotgun2" || objectToBuild == "FWPlasma2")
            {
                tempM = new FWModuleWeapon();
                tempM.typeOfObject = objectToBuild;
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FWModuleWeapon();
                queueObject.objectType = objectToBuild;
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FRefinery1")
            {
                tempM = new FModuleRefinery1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleRefinery1();
                queueObject.objectType = "FRefinery1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FFighterShipyard1")
            {
                tempM = new FModuleFighterShipyard1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleFighterShipyard1();
                queueObject.objectType = "FFighterShipyard1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FFrigateShipyard1")
            {
                tempM = new FModuleFrigateShipyard1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleFrigateShipyard1();
                queueObject.objectType = "FFrigateShipyard1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FArmor1")
            {
                tempM = new FModuleArmor1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleArmor1();
                queueObject.objectType = "FArmor1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FAbility1")
            {
                tempM = new FModuleAbility1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleAbility1();
                queueObject.objectType = "FAbility1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FSpeedBoost1")
            {
                tempM = new FModuleSpeedBoost1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleSpeedBoost1();
                queueObject.objectType = "FSpeedBoost1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FShieldBoost1")
            {
                tempM = new FModuleShieldBoost1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleShieldBoost1();
                queueObject.objectType = "FShieldBoost1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FDamageBoost1")
            {
                tempM = new FModuleDamageBoost1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleDamageBoost1();
                queueObject.objectType = "FDamageBoost1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FArmorBoost1")
            {
                tempM = new FModuleArmorBoost1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleArmorBoost1();
                queueObject.objectType = "FArmorBoost1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FDamageDebuff1")
            {
                tempM = new FModuleDamageDebuff1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleDamageDebuff1();
                queueObject.objectType = "FDamageDebuff1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FClusterMissile1")
            {
                tempM = new FModuleClusterMissile1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleClusterMissile1();
                queueObject.objectType = "FClusterMissile1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FLaserGrid1")
            {
                tempM = new FModuleLaserGrid1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleLaserGrid1();
                queueObject.objectType = "FLaserGrid1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FPlasmaGun1")
            {
                tempM = new FModulePlasmaGun1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModulePlasmaGun1();
                queueObject.objectType = "FPlasmaGun1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FArtillery1")
            {
                tempM = new FModuleArtillery1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleArtillery1();
                queueObject.objectType = "FArtillery1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FShredder1")
            {
                tempM = new FModuleShredder1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleShredder1();
                queueObject.objectType = "FShredder1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            if (objectToBuild == "FFighterBay1")
            {
                tempM = new FModuleFighterBay1();
                buildingCooldown = 15.0f;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject queueObject = new UnitQueueObject();
                queueObject.gameObject = new FModuleFighterBay1();
                queueObject.objectType = "FFighterBay1";
                queueObject.buildTime = 15f;
                queueObject.initialCostCredits = 10000;
                queueObject.remainingCostCredits = 10000;
                queueObject.remainingCostCreditsInt = 10000;
                queueObject.initialCostOre = 20000;
                queueObject.remainingCostOre = 20000;
                queueObject.remainingCostOreInt = 20000;
                buildingQueue.Add(queueObject);
            }
            buildingQueue.Clear();
            if (buildingQueue.Count > 0 && buildsInstantly)
            {
                buildingQueue[0].buildTime = 0;
            }



            // Low power halves the multiplier, and dividing by it doubles the cooldown: 15 s
            // becomes 30 s.
            float lowPowerCooldownMult = 1f;
            if (lowPower)
            {
                lowPowerCooldownMult = 0.5f;
            }
            buildingCooldown /= lowPowerCooldownMult;

            buildingMaxCooldown /= lowPowerCooldownMult;
            tempM.owner = owner;
            // The module starts at the ghost position with the hull angles plus ghostRotation;
            // once BuildModules links its supporting nodes, Update's attach passes move it to
            // their average and set its yaw from them.
            tempM.directionRadians = directionRadians + new Vector3(0, ghostRotation, 0);
            tempM.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, directionRadians + new Vector3(0, ghostRotation, 0), game.FindNextNewIndex());
            // Attaching an existing fleet unit: a display model with addToFleetUnits off and mouse
            // placement marks the unit at indexOfNewModule as attached and replaces its node list
            // with the offsets just chosen. An out-of-range index attaches nothing.
            if (isDisplayModel && addToFleetUnits == false && useMouseForModules)
            {
                if (indexOfNewModule >= 0 && indexOfNewModule < game.campaignData.campaignFleetData.fleetUnits.Count)
                {
                    game.campaignData.campaignFleetData.fleetUnits[indexOfNewModule].isAttachedToFlagship = true;
                    game.campaignData.campaignFleetData.fleetUnits[indexOfNewModule].moduleNodePositions.Clear();
                    for (int k = 0; k < nodesToBuildC.Count; k++)
                    {
                        game.campaignData.campaignFleetData.fleetUnits[indexOfNewModule].moduleNodePositions.Add(nodesToBuildC[k].offsetPosition);
                    }
                }
            }
            // Uses the cooldown after the low-power adjustment: 10 / 15 ≈ 0.67, or 10 / 30 ≈ 0.33
            // on low power.
            tempM.buildingBuildSpeed = 10 / buildingCooldown;
            tempM.currentSystem = currentSystem;
            // initialRotation keeps the ghost yaw, and ownerCommandShip ties the module back to
            // this flagship.
            tempM.initialRotation = ghostRotation;
            tempM.ownerCommandShip = this;
            // Draw copies isDisplayModel to every module each frame as well; this sets it from the
            // start.
            tempM.isDisplayModel = isDisplayModel;
            tempM.percentBuilt = 100;
            tempM.unsellable = true;
            // Update keeps a module only while game.FindObjectWithIndex finds its id. Live
            // flagships also enter it into the system's objectGrid, and display models do not.
            game.ActiveObjects.Add(tempM);

            if (isDisplayModel == false)
            {
                currentSystem.objectGrid.AddID(tempM);
            }

            shipBuildingModules.Add(tempM);

            // Must point at this module before BuildModules runs, because BuildConnectingNode adds
            // each new connecting node to its supportingModules.
            buildingBeingBuilt = tempM;
            buildingInProgress = tempM;
            // The real cooldown is applied by SetBuildingCooldown after BuildModules.
            buildingCooldown = 0f;
            buildingMaxCooldown = buildingCooldown;


            return tempM.id;
        }

        /// <summary>
        /// Rebuilds the placement preview for objectToBuild: sets buildingGhost's model and size
        /// and creates one connecting ghost per node the module occupies, each with a node marker
        /// model, size 0 and an offset that is a multiple of 900 * size along X. CheckGhostLayout
        /// requires exactly that many nodes. Counts: 2 for fighter shipyards and FShredder1, 3 for
        /// the colony station, 4 for frigate shipyards, 6 for SCruiserShipyard and SSuperMissile, 1
        /// for every other listed name. Any other name leaves the list empty.
        /// </summary>
        public void ChooseStructureGhost()
        {
            connectingGhosts.Clear();
            if (objectToBuild == "SFighterShipyard")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UFighterShipyard");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                for (int i = 0; i < 2; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    // With size 10 the offsets are -9000 and 0. Both the preview and
                    // CheckGhostLayout center on the pattern's average, so it need not be
                    // symmetric about zero.
                    newCG.ghostOffset = new Vector3(900 * size * (i-1), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "SFrigateShipyard")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UFrigateShipyard");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                for (int i = 0; i < 4; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    // Offsets -18000, -9000, 0 and 9000 with size 10.
                    newCG.ghostOffset = new Vector3(900 * size * (i - 2), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "SColonyStation")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UColonyStation");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                for (int i = 0; i < 3; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    // Offsets -9000, 0 and 9000, centered on the anchor.
                    newCG.ghostOffset = new Vector3(900 * size * (i - 1), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "SRefinery")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\URefinery");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                // A single zero offset: the module fits on any one free node of the right kind.
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "SCruiserShipyard")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UCruiserShipyard");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                for (int i = 0; i < 6; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    // Offsets -27000 to 18000 in steps of 9000, so six free nodes spaced along the
                    // anchor's row are needed.
                    newCG.ghostOffset = new Vector3(900 * size * (i - 3), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "SSuperMissile")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\USuperMissile");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                for (int i = 0; i < 6; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    newCG.ghostOffset = new Vector3(900 * size * (i - 3), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "FWShotgun1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\flagshipShotgunTurret1");
                buildingGhost.setObjectModel(modelNodeGhost);
                // Turret ghosts draw at size 6 instead of 10.
                buildingGhost.size = 6f;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FWPlasma1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UHeavyLaserTurretCruiser");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 6f;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FWShotgun2")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\flagshipShotgunTurret1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 6f;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FWPlasma2")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UHeavyLaserTurretCruiser");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 6f;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }

            if (objectToBuild == "FRefinery1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FRefinery1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FFighterShipyard1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UFighterShipyard");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                for (int i = 0; i < 2; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    newCG.ghostOffset = new Vector3(900 * size * (i - 1), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "FFrigateShipyard1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\UFrigateShipyard");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                for (int i = 0; i < 4; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    newCG.ghostOffset = new Vector3(900 * size * (i - 2), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "FArmor1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FArmor1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FAbility1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FAbilityModule1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FSpeedBoost1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FAbilityModule1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FShieldBoost1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FAbilityModule1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FDamageBoost1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FAbilityModule1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FArmorBoost1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FAbilityModule1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FDamageDebuff1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FAbilityModule1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FClusterMissile1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FAbilityModule1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FLaserGrid1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FLaserGrid1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FPlasmaGun1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FPlasmaCannon1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FArtillery1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FArtillery1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
            if (objectToBuild == "FShredder1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FShredder1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;
                for (int i = 0; i < 2; i++)
                {
                    ConnectingGhostModel newCG = new ConnectingGhostModel();
                    newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newCG.setObjectModel(modelNodeGhost);

                    newCG.size = 0;
                    newCG.ghostOffset = new Vector3(900 * size * (i - 1), 0, 0);
                    connectingGhosts.Add(newCG);
                }
            }
            if (objectToBuild == "FFighterBay1")
            {
                Model modelNodeGhost = game.Content.Load<Model>("M\\B\\U\\FFighterBay1");
                buildingGhost.setObjectModel(modelNodeGhost);
                buildingGhost.size = 10;

                ConnectingGhostModel newCG = new ConnectingGhostModel();
                newCG.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                modelNodeGhost = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newCG.setObjectModel(modelNodeGhost);

                newCG.size = 0;
                newCG.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newCG);
            }
        }
        /// <summary>
        /// Sets requiredTechLevel for the listed structure names and leaves it unchanged for any
        /// other name. It ends with hasMoney true on every path; both callers test hasMoney right
        /// after calling it.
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

            hasMoney = true;
        }

        /// <summary>
        /// Places one connecting node on each node in nodesToBuildC, all attached to the main
        /// module with id tempMID. nodesToBuildC still holds the nodes chosen by the ghost search
        /// earlier in the same Update. objectToBuild is saved and restored because each call
        /// switches it to "connectingNode".
        /// </summary>
        public void BuildModules(int tempMID)
        {
            string tempObjectToBuild = objectToBuild;


            for (int i = 0; i < nodesToBuildC.Count; i++)
            {
                // Zeroed before every call because BuildAtClosestNode returns early while the
                // cooldown is above zero.
                buildingCooldown = 0;
                // The target is the node's own world position, so the nearest free node is
                // normally that node itself; the previous call has already marked its node
                // occupied.
                BuildAtClosestNode("connectingNode", nodesToBuildC[i].position, tempMID);
            }

            objectToBuild = tempObjectToBuild;
        }
        /// <summary>
        /// Applies the cooldown after a build: 10 seconds, or none while buildsInstantly is set.
        /// </summary>
        public void SetBuildingCooldown()
        {
            buildingCooldown = 10.0f;
            buildingMaxCooldown = buildingCooldown;
            if (objectToBuild == "reactor")
            {
                buildingCooldown = 10.0f;
                buildingMaxCooldown = buildingCooldown;
            }
            if (buildsInstantly)
            {
                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;
            }
        }
        /// <summary>
        /// Builds a preset layout for one command ship from inSubBuildings. An entry is handled
        /// only while the number of "CommandShip" entries before it equals inCSNumber. For
        /// [CommandShip, A, B, CommandShip, C] with inCSNumber 1, A and B are handled and C is not.
        /// Structures go through scripted Update calls, and units are spawned directly. Instant
        /// building is on for the whole run and off afterwards.
        /// </summary>
        public void BuildPresetStation(List<SubSystemBuilding> inSubBuildings, int inCSNumber)
        {
            buildsInstantly = true;
            int tempCommandCount = 0;
            for (int i = 0; i < inSubBuildings.Count; i++)
            {
                // For each entry the owner's player record is raised to techLevel 4, with the old
                // value saved. Afterwards the old value is written back to the player and to
                // techLevelCC. If no player's factionName equals owner, nothing is raised and
                // techLevelCC is left as it was.
                int tempTechLevel = techLevelCC;
                for (int j = 0; j < game.level1.players.Count; j++)
                {
                    if (game.level1.players[j].factionName == owner)
                    {
                        tempTechLevel = game.level1.players[j].techLevel;
                        game.level1.players[j].techLevel = 4;
                    }
                }

                // Structure entries at index 0 are never built. A matching structure sets
                // objectToBuild, requests a ghost rebuild and sets buildAI so the next Update acts
                // as a click.
                if (!inSubBuildings[i].isUnit)
                {
                    if (i > 0)
                    {
                        if (tempCommandCount == inCSNumber)
                        {
                            objectToBuild = inSubBuildings[i].type;
                            objectToBuildChanged = true;

                            // The entry offset relative to the hull becomes the point the preview
                            // loops measure node distances from.
                            cursorPos = position + inSubBuildings[i].offset;
                            buildAI = true;

                            // Update clears buildAI in whichever click branch first consumes it,
                            // so only the first of these three calls can place the module. If the
                            // flagship is not selected, the next call also resets objectToBuild to
                            // "null".
                            Update(game.time);
                            Update(game.time);
                            Update(game.time);
                        }
                    }
                }
                else
                {
                    if (inCSNumber == tempCommandCount)
                    {


                        // Unit entries map type names to classes; a name not listed leaves a plain
                        // GameObject, which is still initialized and added. Units spawn at the
                        // hull position plus the entry offset, go into ActiveObjects and are
                        // registered in the current system's grid.
                        GameObject tempUnit = new GameObject();
                        if (inSubBuildings[i].type == "UFighterGroup")
                        {
                            tempUnit = new UFighterGroup();
                        }
                        if (inSubBuildings[i].type == "UHeavyFighterGroup")
                        {
                            tempUnit = new UHeavyFighterGroup();
                        }
                        if (inSubBuildings[i].type == "frigate1GroupU")
                        {
                            tempUnit = new Frigate1GroupU();
                        }
                        if (inSubBuildings[i].type == "frigate3GroupU")
                        {
                            tempUnit = new Frigate3GroupU();
                        }
                        if (inSubBuildings[i].type == "frigate4GroupU")
                        {
                            tempUnit = new Frigate4GroupU();
                        }
                        if (inSubBuildings[i].type == "uAssaultCruiser")
                        {
                            tempUnit = new UAssaultCruiser();
                        }
                        if (inSubBuildings[i].type == "UHarvester")
                        {
                            tempUnit = new UnionHarvester();
                        }
                        if (inSubBuildings[i].type == "UColonyShip1")
                        {
                            tempUnit = new UColonyShip();
                        }
                        if (inSubBuildings[i].type == "UColonyShip2")
                        {
                            tempUnit = new UColonyShip2();
                        }
                        if (inSubBuildings[i].type == "UColonyShip3")
                        {
                            tempUnit = new UColonyShip3();
                        }
                        if (inSubBuildings[i].type == "UColonyShip4")
                        {
                            tempUnit = new UColonyShip4();
                        }

                        tempUnit.owner = owner;
                        tempUnit.Initialize(game, game.Content, game.GraphicsDevice, position + inSubBuildings[i].offset, new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
                        game.ActiveObjects.Add(tempUnit);
                        tempUnit.currentSystem = currentSystem;
                        currentSystem.objectGrid.AddID( tempUnit);
                    }
                }

                for (int j = 0; j < game.level1.players.Count; j++)
                {
                    if (game.level1.players[j].factionName == owner)
                    {
                        game.level1.players[j].techLevel = tempTechLevel;
                        techLevelCC = tempTechLevel;
                    }
                }
                // The count moves past a "CommandShip" entry only after that entry is handled,
                // which produces the grouping described above.
                if (inSubBuildings[i].type == "CommandShip")
                {
                    tempCommandCount += 1;
                }



            }


            // Once the preset is done, targetObjects is cleared and instant building is turned
            // off, so later builds get the normal 10-second cooldown.
            targetObjects.Clear();
            buildsInstantly = false;

            return;
        }
        /// <summary>
        /// Draws the glass pass. A display model draws its glass meshes under showroom light with
        /// alpha blending and depth reading only, then every module's glass; a live flagship uses
        /// the base class instead. The pass also updates visible and healthBarVisible, and
        /// LaunchAlphaMines reads visible to decide on sound and particles.
        /// </summary>
        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isDisplayModel)
            {
                if (glassModel != null)
                {
                    BlendState originalBlend = new BlendState();
                    DepthStencilState originalDepth = new DepthStencilState();

                    // Absolute bone transforms are copied once per call and combined with each
                    // mesh's parent bone in its World matrix.
                    Matrix[] bones1 = new Matrix[glassModel.Bones.Count];

                    glassModel.CopyAbsoluteBoneTransformsTo(bones1);


                    originalDepth = new DepthStencilState();
                    originalDepth = DepthStencilState.Default;


                    graphicsDevice.DepthStencilState = originalDepth;
                    graphicsDevice.BlendState = BlendState.AlphaBlend;

                    // An unfinished hull fades its glass by build progress, so 40% built draws at
                    // alpha 0.4; otherwise drawTransparentAlpha keeps its last value, which Draw
                    // sets to 1 for a hull flagged isBuilding.
                    if (percentBuilt < 100)
                    {
                        drawTransparentAlpha = percentBuilt / 100f;
                    }

                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    originalDepth = new DepthStencilState();
                    // DepthRead tests depth without writing it, so translucent glass does not
                    // block geometry drawn after it.
                    originalDepth = DepthStencilState.DepthRead;
                    graphicsDevice.DepthStencilState = originalDepth;

                    foreach (ModelMesh mesh in glassModel.Meshes)
                    {
                        foreach (BasicEffect be in mesh.Effects)
                        {
                            be.Alpha = drawTransparentAlpha;
                            be.LightingEnabled = true;
                            be.DirectionalLight0.DiffuseColor = showRoomLight;
                            be.DirectionalLight0.Direction = showRoomLightDir;
                            be.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                            be.SpecularPower = 128;
                            be.AmbientLightColor = ambientColor * ambientLightStrength;

                            // A locked flagship draws almost black: no ambient light, a 0.05
                            // diffuse light and a weak 0.1 specular color.
                            if (isUnlockedFlagship == false)
                            {
                                be.AmbientLightColor = new Vector3(0, 0, 0);
                                be.DirectionalLight0.DiffuseColor = new Vector3(0.05f, 0.05f, 0.05f);
                                be.SpecularColor = new Vector3(0.1f, 0.1f, 0.1f);
                            }

                            be.TextureEnabled = true;
                            // World transform order: bone transform, uniform scale size *
                            // buildingScale * warpScale, yaw, pitch and roll, then translation to
                            // position plus warpOffset.
                            be.World = bones1[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale)
                                   * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                    * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + warpOffset);
                            be.View = View;
                            be.Projection = Projection;


                            // Visibility comes from projecting the model origin: strictly inside
                            // the viewport counts as visible. This runs for every effect, so the
                            // last effect decides the flag.
                            Vector3 screenspace = new Vector3(0, 0, 0);
                            Vector3 nullVector = new Vector3(0, 0, 0);
                            screenspace = graphicsDevice.Viewport.Project(nullVector, Projection, View, be.World);

                            screenPosition.X = screenspace.X;
                            screenPosition.Y = screenspace.Y;

                            if (screenPosition.X > 0)
                            {
                                if (screenPosition.X < graphicsDevice.Viewport.Width)
                                {
                                    if (screenPosition.Y > 0)
                                    {
                                        if (screenPosition.Y < graphicsDevice.Viewport.Height)
                                        {
                                            visible = true;
                                        }
                                        else
                                        {
                                            visible = false;
                                        }
                                    }
                                    else
                                    {
                                        visible = false;
                                    }
                                }
                                else
                                {
                                    visible = false;
                                }
                            }
                            else
                            {
                                visible = false;
                            }
                            // When the origin is off screen, a hull flagged isBuilding still
                            // counts as visible if any of its buildingNodes projects on screen.
                            // be2 is the same BasicEffect object as be, so the node test
                            // overwrites be.World. The World set afterwards puts the glass back at
                            // position, enlarged with camera distance: 500000 units gives tempZoom
                            // 1 and scale 1.02 times normal.
                            if (isBuilding && visible == false)
                            {
                                //set extra nodes if this uses them
                                BuildingModule bm = this;
                                for (int i = 0; i < bm.buildingNodes.Count; i++)
                                {
                                    BasicEffect be2 = be;

                                    be2.World = bones1[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale)
                                       * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                       * Matrix.CreateTranslation(new Vector3(bm.buildingNodes[i].position.X, bm.buildingNodes[i].position.Y, bm.buildingNodes[i].position.Z) + warpOffset);

                                    Vector3 check2 = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, be2.World);
                                    if (check2.X > 0)
                                    {
                                        if (check2.X < graphicsDevice.Viewport.Width)
                                        {
                                            if (check2.Y > 0)
                                            {
                                                if (check2.Y < graphicsDevice.Viewport.Height)
                                                {
                                                    visible = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                float tempZoom = Vector3.Distance(position, game.cameraPosition) / 500000f;

                                be.World = bones1[mesh.ParentBone.Index] * Matrix.CreateScale((1.00f + 0.02f * tempZoom) * size * buildingScale * warpScale)
                                       * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                        * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + warpOffset);


                            }



                        }
                        // Drawn once all of the mesh's effects are configured.
                        mesh.Draw();
                    }
                    // Planets always count as visible, and the health bar follows the final
                    // visibility.
                    if (typeOfObject == "planet")
                    {
                        visible = true;
                    }
                    healthBarVisible = visible;

                    // Inside this display branch every module's glass is drawn, weapon modules
                    // included.
                    for (int i = 0; i < shipBuildingModules.Count; i++)
                    {

                        bool hasWeaponNode = false;
                        for (int k = 0; k < shipBuildingModules[i].connectingModules.Count; k++)
                        {
                            if (shipBuildingModules[i].connectingModules[k].centerNode.isWeaponNode)
                            {
                                hasWeaponNode = true;
                            }
                        }
                        if (hasWeaponNode == false || isDisplayModel)
                        {
                            shipBuildingModules[i].DrawGlass(gameTime, graphicsDevice, View, Projection);
                        }
                    }
                }
            }
            // Live flagships draw glass through the base class only.
            if (isDisplayModel == false)
            {
                base.DrawGlass(gameTime, graphicsDevice, View, Projection);
            }
        }
        /// <summary>
        /// Draws the flagship. Weapons are pinned to the hull first. A display model draws the hull
        /// under showroom lighting, then every module, free node markers, the placement ghost and
        /// the sell ghosts. A live flagship draws its modules and rally lines and hands the hull to
        /// the base class.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {


            // Weapons sit at the hull center each frame, matching the zero relativePosition set in
            // Initialize.
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].position = this.position;
            }

            BlendState originalBlend = new BlendState();
            DepthStencilState originalDepth = new DepthStencilState();

            Matrix[] bones1 = new Matrix[objectModel.Bones.Count];

            objectModel.CopyAbsoluteBoneTransformsTo(bones1);

            bool tempDrawTransparent = drawTransparent;
            // isBuilding forces alpha 1 before the progress check, so a finished hull draws opaque
            // and an unfinished one fades by percentBuilt; 25 gives alpha 0.25 under alpha
            // blending.
            if (isBuilding)
            {
                drawTransparentAlpha = 1f;
            }
            if (percentBuilt < 100)
            {
                tempDrawTransparent = true;
                drawTransparentAlpha = percentBuilt / 100f;
            }


            // Display models draw with default depth testing, using opaque blending unless the
            // hull is transparent.
            if (isDisplayModel)
            {
                originalDepth = new DepthStencilState();
                originalDepth = DepthStencilState.Default;


                graphicsDevice.DepthStencilState = originalDepth;
                graphicsDevice.BlendState = BlendState.Opaque;

                if (tempDrawTransparent)
                {

                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    originalDepth = new DepthStencilState();
                    originalDepth = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = originalDepth;
                }


                foreach (ModelMesh mesh in objectModel.Meshes)
                {

                    foreach (BasicEffect be in mesh.Effects)
                    {
                        // objectAlpla is the alpha for a normal draw; build-progress transparency
                        // replaces it.
                        be.Alpha = objectAlpla;
                        if (tempDrawTransparent)
                        {
                            be.Alpha = drawTransparentAlpha;
                        }
                        be.LightingEnabled = true;
                        be.DirectionalLight0.DiffuseColor = showRoomLight;
                        be.DirectionalLight0.Direction = showRoomLightDir;
                        be.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        be.SpecularPower = 128;
                        be.AmbientLightColor = ambientColor;
                        be.DiffuseColor = new Vector3(1, 1, 1);

                        if (isUnlockedFlagship == false)
                        {
                            be.AmbientLightColor = new Vector3(0, 0, 0);
                            be.DirectionalLight0.DiffuseColor = new Vector3(0.05f, 0.05f, 0.05f);
                            be.SpecularColor = new Vector3(0.1f, 0.1f, 0.1f);
                        }

                        be.TextureEnabled = true;
                        be.World = bones1[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale)
                            * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                            * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + warpOffset);
                        be.View = View;
                        be.Projection = Projection;


                        Vector3 screenspace = new Vector3(0, 0, 0);
                        Vector3 nullVector = new Vector3(0, 0, 0);
                        screenspace = graphicsDevice.Viewport.Project(nullVector, Projection, View, be.World);


                        screenPosition.X = screenspace.X;
                        screenPosition.Y = screenspace.Y;

                        if (screenPosition.X > 0)
                        {
                            if (screenPosition.X < graphicsDevice.Viewport.Width)
                            {
                                if (screenPosition.Y > 0)
                                {
                                    if (screenPosition.Y < graphicsDevice.Viewport.Height)
                                    {
                                        visible = true;
                                    }
                                    else
                                    {
                                        visible = false;
                                    }
                                }
                                else
                                {
                                    visible = false;
                                }
                            }
                            else
                            {
                                visible = false;
                            }
                        }
                        else
                        {
                            visible = false;
                        }
                        // Same off-screen node test as in DrawGlass. Because be2 and be are the
                        // same effect object, be.World is rebuilt afterwards at normal scale.
                        if (isBuilding && visible == false)
                        {
                            //set extra nodes if this uses them
                            BuildingModule bm = this;
                            for (int i = 0; i < bm.buildingNodes.Count; i++)
                            {
                                BasicEffect be2 = be;

                                be2.World = bones1[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale)
                                   * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                   * Matrix.CreateTranslation(new Vector3(bm.buildingNodes[i].position.X, bm.buildingNodes[i].position.Y, bm.buildingNodes[i].position.Z) + warpOffset);

                                Vector3 check2 = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, be2.World);
                                if (check2.X > 0)
                                {
                                    if (check2.X < graphicsDevice.Viewport.Width)
                                    {
                                        if (check2.Y > 0)
                                        {
                                            if (check2.Y < graphicsDevice.Viewport.Height)
                                            {
                                                visible = true;
                                            }
                                        }
                                    }
                                }
                            }
                            be.World = bones1[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale)
                                   * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                    * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + warpOffset);
                        }


                        // Planets and objects with alwaysDraws count as visible whatever the
                        // projection says.
                        if (typeOfObject == "planet" || alwaysDraws)
                        {
                            visible = true;
                        }
                        healthBarVisible = visible;
                    }
                    mesh.Draw();
                }
            }

            // Modules draw in both modes. isDisplayModel is copied to each module after its Draw,
            // so a module sees a change on the following frame.
            for (int i = 0; i < shipBuildingModules.Count; i++)
            {
                bool hasWeaponNode = false;
                for (int k = 0; k < shipBuildingModules[i].connectingModules.Count; k++)
                {
                    if (shipBuildingModules[i].connectingModules[k].centerNode.isWeaponNode)
                    {
                        hasWeaponNode = true;
                    }
                }
                shipBuildingModules[i].Draw(gameTime, graphicsDevice, View, Projection);
                shipBuildingModules[i].isDisplayModel = isDisplayModel;
            }


            // Each free node is drawn twice, raised by displayOffset: once with useDepthRead at
            // alpha 1, then without it at alpha 0.5. The offset is removed afterwards so placement
            // keeps the true node positions.
            if (isDisplayModel)
            {
                float closestDistance = -1;
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    if (activeNodes[i].occupied == false)
                    {
                        activeNodes[i].position += activeNodes[i].displayOffset;
                        activeNodes[i].useDepthRead = true;
                        activeNodes[i].alpha = 1;
                        activeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                        activeNodes[i].useDepthRead = false;
                        activeNodes[i].alpha = 0.5f;
                        activeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                        activeNodes[i].position -= activeNodes[i].displayOffset;
                    }
                }
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    bool tempCheck1 = false;
                    //check if we have connectingModules at this location for preview purposes
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        for (int k = 0; k < connectingGhosts.Count; k++)
                        {
                            if (Vector3.Distance(connectingModules[j].position, activeNodes[i].position - connectingGhosts[k].ghostOffset) < 10)
                            {
                                tempCheck1 = true;
                            }
                        }
                    }


                    if (activeNodes[i].occupied == false && tempCheck1 == false)
                    {
                        if (closestDistance == -1 || Vector3.Distance(activeNodes[i].position, cursorPos) < closestDistance)
                        {
                            closestDistance = Vector3.Distance(activeNodes[i].position, cursorPos);
                        }
                    }
                }
                // The ghost draws only when the last search found a fit; a weapon ghost is lifted
                // 2000 units for drawing only.
                if (objectToBuild != "null" && objectToBuild != "sell" && ghostHasPosition)
                {


                    if (isPlacingWeapon)
                    {
                        buildingGhost.position += new Vector3(0, 2000, 0);
                        buildingGhost.Draw(gameTime, graphicsDevice, View, Projection);
                        buildingGhost.position -= new Vector3(0, 2000, 0);
                    }
                    else
                    {

                        buildingGhost.Draw(gameTime, graphicsDevice, View, Projection);
                    }


                    // Connecting ghosts are marked fully built before drawing; their positions
                    // come from Update's preview layout.
                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        connectingGhosts[i].percentBuilt = 100;
                        connectingGhosts[i].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
                if (objectToBuild == "sell" && shipBuildingModules.Count > 0)
                {
                    sellGhost.Draw(gameTime, graphicsDevice, View, Projection);
                }
                if (sellGhost2Highlighted && shipBuildingModules.Count > 0)
                {
                    sellGhost2.Draw(gameTime, graphicsDevice, View, Projection);
                }
                // Selling with no modules left turns sell mode off.
                if (objectToBuild == "sell" && shipBuildingModules.Count == 0)
                {
                    objectToBuild = "null";
                }
            }

            // Rally lines draw only for a selected flagship whose rallyLines model is loaded.
            if (rallyLines.objectModel != null && isSelected)
            {
                rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
            }

            // Live flagships draw the hull through the base class; the display branch above has
            // already drawn it.
            if (isDisplayModel == false)
            {
                base.Draw(gameTime, graphicsDevice, View, Projection);
            }
        }

    }
}
