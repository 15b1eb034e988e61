/*
 * Builds and draws a large cruiser unit. Initialize sets its cost, energy, health and movement
 * values and loads the hull, glass and direction-circle models. It then creates twelve ship
 * upgrade nodes, each tied through targetObject to an EmptyWeapon placed at the same hull offset,
 * and adds six engines and two wheel attachments to Weapons. Five hit spheres are added last, and
 * base.Initialize runs after all of this. Attachment offsets are given in model units and
 * multiplied by size. Draw paints the hull through the base class only when drawTransparent is
 * set, and for a selected unit overlays a player-coloured direction circle turned to its heading.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class UCruiser1 : Unit
    {
        /// <summary>
        /// Direction-circle model loaded in Initialize and drawn under the selected cruiser. Draw
        /// reads its bones on every call, so Initialize has to run before Draw.
        /// </summary>
        public Model directionCircleCruiser;
        public override void Initialize(Game1 game1, ContentManager content,
            GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            pushStrength = 10;
            // Quarter turn (π/2 radians) that Draw adds to directionRadians.Y when it builds the
            // circle's rotation.
            frontRotationOffset = (float)Math.PI / 2f;

            valueMetal = 60000;
            valueCredits = 60000;

            currentEnergy = 100;
            maxEnergy = 100;

            typeOfObject = "uCruiser1";

            objectModel = content.Load<Model>("M\\Ships\\unionCruiser1");
            glassModel = content.Load<Model>("M\\Ships\\unionCruiser1Glass");
            directionCircleCruiser = content.Load<Model>("M\\selectionCircleDirection2");
            objectTextureString = "u1";

            ramDamage = 100;
            maxHealth = 225000;
            currentHealth = 225000;
            speed = 25;
            turningSpeed = 0.0005f;
            // Scale for every attachment offset below; the first node's (-3100, -100, 0) becomes
            // (-38750, -1250, 0). Draw also feeds it into the circle's scale.
            size = 12.5f;
            selectionSize = 0.333f;
            isSelectable = true;
            modelRadius = 8000f;

            healthBarSize = 2.5f;

            ShipUpgradeNode shipUpgradeNode = new ShipUpgradeNode();
            Weapon uCruiserWeapon1 = new EmptyWeapon();
                // Marks the unit as carrying the upgrade nodes built below.
                hasUpgradeNodes = true;
            shipUpgradeNode = new ShipUpgradeNode();
            // Each node is initialised at the same scaled offset as the EmptyWeapon it is paired
            // with. That weapon becomes its targetObject, so a node and its weapon mark one hull
            // slot.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(-3100, -100, 0) * size, new Vector3(0, 0, 0));
            // Full-circle cone for this node; the ten side nodes further down keep whatever cone
            // ShipUpgradeNode.Initialize gave them.
            shipUpgradeNode.nodeFiringCone = 360;
            // This node is enlarged by 1.5 and given nodeType 1. The second node is doubled and
            // given type 2, and the side nodes set neither.
            shipUpgradeNode.size *= 1.5f;
            shipUpgradeNode.nodeType = 1;

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(-3100, -100, 0)*size;
            // Points along +Z, unlike the other eleven EmptyWeapons, which point along +X or -X.
            uCruiserWeapon1.weaponDirection = new Vector3(0, 0, 1);
            uCruiserWeapon1.owner = owner;
            // ownerObject links each EmptyWeapon back to this cruiser; the engine and wheel
            // attachments added later are not given one here.
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            // Each node gets its own plain Unit as productionNode. It is initialised at the
            // cruiser's position and rotation with the cruiser's objectID and given the same
            // owner.
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            // Each node is appended right after its weapon, so the n-th node built here pairs with
            // the n-th EmptyWeapon this method adds to Weapons.
            shipUpgradeNodes.Add(shipUpgradeNode);



            shipUpgradeNode = new ShipUpgradeNode();
            // The second slot sits at (2775, 350, 0) × 12.5 = (34687.5, 4375, 0).
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(2775, 350, 0) * size, new Vector3(0, 0, 0));
            shipUpgradeNode.nodeFiringCone = 360;
            shipUpgradeNode.size *= 2;
            shipUpgradeNode.nodeType = 2;

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(2775, 350, 0) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);

            // Shared second (Y) coordinate of the ten side slots, -175 × 12.5 = -2187.5 after
            // scaling.
            float xL = -175;

            // The ten side slots come in pairs at X = 1200, 600, 0, -600 and -1200. Each pair has
            // one slot at Z = +650 facing +X and one at Z = -650 facing -X. This first one lands
            // at (15000, -2187.5, 8125).
            shipUpgradeNode = new ShipUpgradeNode();
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(1200, xL, 650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(1200, xL, 650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            // Mirror of the previous slot across Z, with its weapon facing the opposite way.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(1200, xL, -650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(1200, xL, -650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(-1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;


            shipUpgradeNodes.Add(shipUpgradeNode);



            shipUpgradeNode = new ShipUpgradeNode();
            // Next pair, 600 units further toward -X, at (7500, -2187.5, ±8125) after scaling.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(600, xL, 650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(600, xL, 650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;


            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(600, xL, -650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(600, xL, -650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(-1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);



            shipUpgradeNode = new ShipUpgradeNode();
            // Centre pair at X = 0, so these slots are offset only in Y and Z.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(0, xL, 650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(0, xL, 650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;


            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(0, xL, -650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(0, xL, -650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(-1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);



            shipUpgradeNode = new ShipUpgradeNode();
            // Pair at X = -600, which is -7500 after scaling.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(-600, xL, 650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(-600, xL, 650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;


            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(-600, xL, -650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(-600, xL, -650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(-1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;


            shipUpgradeNodes.Add(shipUpgradeNode);



            shipUpgradeNode = new ShipUpgradeNode();
            // Last pair at X = -1200. The weapon made for its -Z slot is the one still held in
            // uCruiserWeapon1 when maxRange is read below.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(-1200, xL, 650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(-1200, xL, 650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(-1200, xL, -650) * size, new Vector3(0, 0, 0));

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(-1200, xL, -650) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(-1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);


            // Six engines follow the twelve EmptyWeapons in Weapons, all facing +X. Two sit at X =
            // 3400 just off the centre line (Z = ±50). The other four sit at X = 3160 on the
            // corners of a Y = ±340, Z = ±590 rectangle.
            EngineCruiser engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            // Scaled, this is (42500, 0, 625).
            engineCruiser.relativePosition = new Vector3(3400, 0, 50) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);
            engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            engineCruiser.relativePosition = new Vector3(3400, 0, -50) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);


            engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            engineCruiser.relativePosition = new Vector3(3160, -340, 590) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);
            engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            engineCruiser.relativePosition = new Vector3(3160, -340, -590) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);

            engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            engineCruiser.relativePosition = new Vector3(3160, 340, 590) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);
            engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            engineCruiser.relativePosition = new Vector3(3160, 340, -590) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);

            // Two wheel attachments on the centre line at Y = 400, at X = 1400 and 1700 (17500 and
            // 21250 after scaling).
            UCruiserWheel uCruiserWheel = new UCruiserWheel();
            uCruiserWheel.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWheel.position = initPosition;
            uCruiserWheel.relativePosition = new Vector3(1400, 400, 0) * size;
            uCruiserWheel.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWheel.owner = owner;
            Weapons.Add(uCruiserWheel);

            uCruiserWheel = new UCruiserWheel();
            uCruiserWheel.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWheel.position = initPosition;
            uCruiserWheel.relativePosition = new Vector3(1700, 400, 0) * size;
            uCruiserWheel.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWheel.owner = owner;
            Weapons.Add(uCruiserWheel);



            // Five spheres are used, centred at X = -40000, -20000, 0, 20000 and 40000 with
            // radius 20000, so the centre of the hull is covered.
            hasMultipleHitSpheres = true;
            // Unlike the attachment offsets, these spheres are not multiplied by size. They are
            // added in the order 0, +20000, -20000, +40000, -40000; neighbours overlap by half a
            // diameter, and together they span X = -60000 to 60000.
            BoundingSphere temp;

            temp = new BoundingSphere();
            temp.Center = new Vector3(0, 0, 0);
            temp.Radius = 20000f;
            multipleHitSpheres.Add(temp);
            temp = new BoundingSphere();
            temp.Center = new Vector3(20000, 0, 0);
            temp.Radius = 20000f;
            multipleHitSpheres.Add(temp);
            temp = new BoundingSphere();
            temp.Center = new Vector3(-20000, 0, 0);
            temp.Radius = 20000f;
            multipleHitSpheres.Add(temp);
            temp = new BoundingSphere();
            temp.Center = new Vector3(40000, 0, 0);
            temp.Radius = 20000f;
            multipleHitSpheres.Add(temp);
            temp = new BoundingSphere();
            temp.Center = new Vector3(-40000, 0, 0);
            temp.Radius = 20000f;
            multipleHitSpheres.Add(temp);

            // maxRange comes from the last EmptyWeapon created, the one at (-1200, xL, -650), not
            // from the engines or wheels added after it.
            maxRange = uCruiserWeapon1.range;

            movable = true;

            // Runs after every field, attachment and hit sphere is in place, so the base class
            // works with the finished setup.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The hull goes through the base class only when drawTransparent is set; the direction
            // circle below is handled separately.
            if (drawTransparent)
            {
                base.Draw(gameTime, graphicsDevice, View, Projection);
            }

            // Bone transforms are copied afresh on every Draw into an array sized to the model's
            // bone count, then indexed by each mesh's ParentBone.
            Matrix[] transforms2 = new Matrix[directionCircleCruiser.Bones.Count];
            directionCircleCruiser.CopyAbsoluteBoneTransformsTo(transforms2);

            float distanceFromCamera = 0;
            // Stays 0 when game is null.
            if (game != null)
            {
                distanceFromCamera = Vector3.Distance(position, game.cameraPosition);
            }



            // The circle is drawn only for a selected, selectable cruiser.
            if (isSelected && isSelectable && isSelectable)
            {
                
                    // Source × One plus destination × Zero makes the circle's pixels replace what
                    // is already in the target, colour and alpha alike.
                    BlendState bs = new BlendState();
                    bs.ColorSourceBlend = Blend.One;
                    bs.ColorDestinationBlend = Blend.Zero;
                    bs.AlphaSourceBlend = Blend.One;
                    bs.AlphaDestinationBlend = Blend.Zero;
                    bs.ColorBlendFunction = BlendFunction.Add;
                    graphicsDevice.BlendState = bs;


                    // Depth testing and depth writes are off, so the circle shows even where the
                    // hull or other geometry is nearer the camera.
                    DepthStencilState depthStencilState = new DepthStencilState();
                    depthStencilState = DepthStencilState.None;
                    graphicsDevice.DepthStencilState = depthStencilState;
                    foreach (ModelMesh mesh in directionCircleCruiser.Meshes)
                    {
                        foreach (BasicEffect currentEffect in mesh.Effects)
                        {
                            PlayerData pd = new PlayerData();

                            // Colour comes from the owner's PlayerData in level1.
                            pd = game.level1.getPlayerData(owner);
                            // Colour bytes are copied as floats in the 0–255 range; the division
                            // further down scales them back down.
                            currentEffect.DiffuseColor = new Vector3((float)pd.color.R, (float)pd.color.G, (float)pd.color.B);
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                // When the colorReplacement setting is the string "On", the colour
                                // from GetReplacementColorV is used instead.
                                currentEffect.DiffuseColor = GetReplacementColorV(game, pd);
                            }
                            currentEffect.Alpha = 1;
                            if (!isSelected)
                            {
                                // Fades with distance. At 1,250,000 units from the camera this
                                // gives (1,250,000 - 250,000) / 1,000,000 × 0.5 = 0.5; any
                                // distance under 250,000 gives a negative value.
                                currentEffect.Alpha = (distanceFromCamera - 250000) / 1000000;
                                currentEffect.Alpha *= 0.5f;
                            }
                            // Caps alpha at 0.75, so a starting alpha of 1 ends at 0.75.
                            if (currentEffect.Alpha > 0.75)
                            {
                                currentEffect.Alpha = 0.75f;
                            }
                            // Weights by alpha and divides by 128. A red byte of 255 at alpha 0.75
                            // becomes 255 × 0.75 / 128 ≈ 1.49.
                            currentEffect.DiffuseColor *= currentEffect.Alpha / 128;

                            // Applied left to right: bone transform, then uniform scale 12.5 ×
                            // size × selectionSize (12.5 × 12.5 × 0.333 ≈ 52 with the Initialize
                            // values). Next comes yaw directionRadians.Y plus frontRotationOffset,
                            // with pitch from X and roll from Z, then a move to the unit's
                            // position.
                            currentEffect.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateScale(12.5f * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y + frontRotationOffset, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                            currentEffect.View = View;
                            currentEffect.Projection = Projection;
                        }

                        // Each mesh is drawn once, after all of its effects have been set up.
                        mesh.Draw();
                    }

                }

        }


    }
}
