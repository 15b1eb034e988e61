/*
 * Defines a large movable cruiser unit. Initialize sets its stats and models, builds ten
 * hardpoints and six engines, adds five collision spheres, and only then hands over to the base
 * Unit initializer. Each hardpoint is a ShipUpgradeNode bound to an EmptyWeapon at the same scaled
 * offset, plus a placeholder Unit for production. Every hardpoint weapon and engine goes into the
 * shared Weapons list. Update defers wholly to the base class. Draw may draw the base model and,
 * for a selected cruiser, overlays a player-coloured direction circle turned to the hull's
 * heading.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;



namespace EmpyreanFrontier
{
    /// <summary>
    /// Relies on fields inherited from Unit (size, Weapons, shipUpgradeNodes, multipleHitSpheres,
    /// owner), which Initialize fills before calling the base version.
    /// </summary>
    public class Cruiser1 : Unit
    {
        /// <summary>
        /// Loaded in Initialize, and Draw reads its Bones and Meshes, so Draw must not run before
        /// Initialize.
        /// </summary>
        public Model directionCircleCruiser;

        /// <summary>
        /// The position, rotation and objectID passed in are forwarded unchanged to every weapon,
        /// node and placeholder Unit created here.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)//movable, but only on 2d plane
        {
            pushStrength = 10;
            frontRotationOffset = MathHelper.PiOver2;
            // currentEnergy copies maxEnergy, so maxEnergy must be assigned first on this line;
            // both start at 100.
            valueMetal = 50000; valueCredits = 50000;  maxEnergy = 100; currentEnergy = maxEnergy;
            typeOfObject = "cruiser1";
            objectModel = content.Load<Model>(@"M\Ships\empireCruiser1");
            glassModel = content.Load<Model>(@"M\Ships\empireCruiser1Glass");
            directionCircleCruiser = content.Load<Model>(@"M\selectionCircleDirection2");

            // Health starts full, since currentHealth and maxHealth are both 200000.
            ramDamage = 100f; maxHealth = 200000; currentHealth = 200000;
            // size 12.5 must be set here, before any hardpoint or engine offset below is
            // multiplied by it; changing it moves all of them. selectionSize only scales the
            // direction circle in Draw.
            speed = 25; turningSpeed = 0.0005f; size = 12.5f; selectionSize = 0.333f;
            isSelectable = true;           

            Weapon tempWeapon = new EmptyWeapon();
            modelRadius = 8000f;
            healthBarSize = 2.5f;

            // Each hardpoint block below follows one pattern: a node at an offset times size, an
            // EmptyWeapon at the same offset so node and weapon coincide, the weapon linked as the
            // node's targetObject, and a fresh Unit with the cruiser's owner as the node's
            // productionNode.
            hasUpgradeNodes = true;
            ShipUpgradeNode tempNode = new ShipUpgradeNode();
            // Offset example: (-1850, 470, 0) * 12.5 = (-23125, 5875, 0); the weapon a few lines
            // down is given the same offset.
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(-1850, 470, 0) * size, new Vector3(0, 0, 0));
            // Only this node and the next get a 360 firing cone, a larger size and an explicit
            // nodeType (1 here, 2 next); the other eight keep ShipUpgradeNode defaults.
            tempNode.nodeFiringCone = 360f;
            tempNode.size *= 1.5f;
            tempNode.nodeType = 1;
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-1850, 470, 0) * size;
            tempWeapon.weaponDirection = new Vector3(0, 0, 1);
            // owner is taken from this unit's owner field as it stands while Initialize runs;
            // ownerObject links the weapon back to the cruiser.
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            // This method adds ten EmptyWeapons to Weapons, one per hardpoint, and then six
            // engines: sixteen entries in that order.
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            // Each node gets its own placeholder Unit, initialized with the cruiser's position,
            // rotation and objectID.
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            // The second hardpoint sits at (2430, 435, 0) * 12.5 = (30375, 5437.5, 0), faces +X,
            // and is scaled by 2 rather than 1.5.
            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(2430, 435, 0) * size, new Vector3(0, 0, 0));
            tempNode.nodeFiringCone = 360f;
            tempNode.size *= 2f;
            tempNode.nodeType = 2;
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(2430, 435, 0) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            // The next eight hardpoints come in mirrored pairs at Z = +412 and -412 (±5150 after
            // scaling), with X stepping by 540 from 390 down to -1230. The +Z member of each pair
            // faces +X and the -Z member faces -X.
            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(390, -140, 412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(390, -140, 412) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            // Mirror of the previous hardpoint across Z; only the sign of the Z offset and the
            // weapon direction change.
            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(390, -140, -412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(390, -140, -412) * size;
            tempWeapon.weaponDirection = new Vector3(-1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            // Next pair, at X = -150, that is 390 - 540.
            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(-150, -140, 412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-150, -140, 412) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(-150, -140, -412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-150, -140, -412) * size;
            tempWeapon.weaponDirection = new Vector3(-1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            // Pair at X = -690.
            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(-690, -140, 412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-690, -140, 412) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(-690, -140, -412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-690, -140, -412) * size;
            tempWeapon.weaponDirection = new Vector3(-1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            // Last pair, at X = -1230.
            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(-1230, -140, 412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-1230, -140, 412) * size;
            tempWeapon.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);

            // Final hardpoint. Its EmptyWeapon stays in tempWeapon and is the one whose range
            // becomes maxRange below.
            tempNode = new ShipUpgradeNode();
            tempNode.Initialize(game1, content, graphicsDevice, new Vector3(-1230, -140, -412) * size, new Vector3(0, 0, 0));
            tempWeapon = new EmptyWeapon();
            tempWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon.position = initPosition;
            tempWeapon.relativePosition = new Vector3(-1230, -140, -412) * size;
            tempWeapon.weaponDirection = new Vector3(-1, 0, 0);
            tempWeapon.owner = owner; tempWeapon.ownerObject = this;
            Weapons.Add(tempWeapon);
            tempNode.targetObject = tempWeapon;
            tempNode.productionNode = new Unit();
            tempNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempNode.productionNode.owner = owner;
            shipUpgradeNodes.Add(tempNode);


            // Engines use a separate variable, so tempWeapon keeps pointing at the last hardpoint
            // weapon. The six engines sit at scaled X 42500 (3400 * 12.5) or 39500 (3160 * 12.5),
            // mirrored in Z, and all face +X.
            EngineCruiser tempWeapon4;
            tempWeapon4 = new EngineCruiser();
            tempWeapon4.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon4.position = initPosition;
            tempWeapon4.relativePosition = new Vector3(3400, 0f, 50f) * size;
            tempWeapon4.weaponDirection = new Vector3(1, 0, 0);
            // Unlike the hardpoint weapons, the engines are given owner here but no ownerObject.
            tempWeapon4.owner = owner;
            Weapons.Add(tempWeapon4);

            tempWeapon4 = new EngineCruiser();
            tempWeapon4.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon4.position = initPosition;
            tempWeapon4.relativePosition = new Vector3(3400, 0f, -50f) * size;
            tempWeapon4.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon4.owner = owner;
            Weapons.Add(tempWeapon4);

            // The outer four engines form a rectangle at Y ±340 and Z ±590 before scaling, that is
            // ±4250 and ±7375 after.
            tempWeapon4 = new EngineCruiser();
            tempWeapon4.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon4.position = initPosition;
            tempWeapon4.relativePosition = new Vector3(3160, -340f, 590f) * size;
            tempWeapon4.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon4.owner = owner;
            Weapons.Add(tempWeapon4);

            tempWeapon4 = new EngineCruiser();
            tempWeapon4.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon4.position = initPosition;
            tempWeapon4.relativePosition = new Vector3(3160, -340f, -590f) * size;
            tempWeapon4.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon4.owner = owner;
            Weapons.Add(tempWeapon4);

            tempWeapon4 = new EngineCruiser();
            tempWeapon4.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon4.position = initPosition;
            tempWeapon4.relativePosition = new Vector3(3160, 340f, 590f) * size;
            tempWeapon4.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon4.owner = owner;
            Weapons.Add(tempWeapon4);

            tempWeapon4 = new EngineCruiser();
            tempWeapon4.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tempWeapon4.position = initPosition;
            tempWeapon4.relativePosition = new Vector3(3160, 340f, -590f) * size;
            tempWeapon4.weaponDirection = new Vector3(1, 0, 0);
            tempWeapon4.owner = owner;
            Weapons.Add(tempWeapon4);




            // Five spheres with radius 15000 are centred at -30000, -15000, 0, 15000 and 30000 on X.
            // They overlap to cover the hull from -45000 to 45000, with the central sphere
            // covering the middle of the hull.
            hasMultipleHitSpheres = true;
            // Hit sphere centres and radii are not multiplied by size, unlike the hardpoint and
            // engine offsets.
            BoundingSphere newHitSphere = new BoundingSphere();
            newHitSphere.Center = new Vector3(0, 0, 0);
            newHitSphere.Radius = 15000;
            // The sphere centred at the origin is registered first, so five spheres are
            // registered.
            multipleHitSpheres.Add(newHitSphere);

            newHitSphere = new BoundingSphere();
            newHitSphere.Center = new Vector3(15000, 0, 0);
            newHitSphere.Radius = 15000;
            multipleHitSpheres.Add(newHitSphere);

            newHitSphere = new BoundingSphere();
            newHitSphere.Center = new Vector3(-15000, 0, 0);
            newHitSphere.Radius = 15000;
            multipleHitSpheres.Add(newHitSphere);

            newHitSphere = new BoundingSphere();
            newHitSphere.Center = new Vector3(30000, 0, 0);
            newHitSphere.Radius = 15000;
            multipleHitSpheres.Add(newHitSphere);

            newHitSphere = new BoundingSphere();
            newHitSphere.Center = new Vector3(-30000, 0, 0);
            newHitSphere.Radius = 15000;
            multipleHitSpheres.Add(newHitSphere);

            // maxRange comes from the final hardpoint's EmptyWeapon, not from any engine, because
            // the engines were assigned to tempWeapon4.
            maxRange = tempWeapon.range;
            movable = true;
            // Base initialization runs last, after all stats, weapons, nodes and hit spheres are
            // in place.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Adds nothing to the base update.
            base.Update(gameTime);
        }

        /// <summary>
        /// Draw needs Initialize to have loaded directionCircleCruiser. The selected branch uses
        /// game without a null check, so game must be set for a selected cruiser.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            var bugfix = this.size;
            // The base class is drawn only when drawTransparent is set; otherwise this method
            // draws at most the selection circle.
            if (drawTransparent)
            {
                base.Draw(gameTime, graphicsDevice, View, Projection);
            }



            // Bone transforms are copied on every call, even when the circle is not drawn.
            Matrix[] selectionTransforms = new Matrix[directionCircleCruiser.Bones.Count];
            directionCircleCruiser.CopyAbsoluteBoneTransformsTo(selectionTransforms);
            // distanceToCamera stays 0 when game is null.
            float distanceToCamera = 0f;
            if (game != null)
            {
                distanceToCamera = Vector3.Distance(position, game.cameraPosition);
            }
            // The circle is drawn only when the cruiser is both selected and selectable.
            if (isSelected == true && (isSelectable == true && isSelectable == true))
            {

                // Source One with destination Zero makes the circle overwrite what lies behind it
                // instead of blending, for colour and alpha alike.
                BlendState tBlendState = new BlendState();
                tBlendState.ColorSourceBlend = Blend.One;
                tBlendState.ColorDestinationBlend = Blend.Zero;
                tBlendState.AlphaSourceBlend = Blend.One;
                tBlendState.AlphaDestinationBlend = Blend.Zero;
                tBlendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = tBlendState;

                DepthStencilState tDepthState = new DepthStencilState();
                // With no depth test, the circle is drawn over any geometry in front of it.
                // Neither this state nor the blend state is restored, so later draws inherit both.
                tDepthState = DepthStencilState.None;
                graphicsDevice.DepthStencilState = tDepthState;


                foreach (ModelMesh mesh2 in directionCircleCruiser.Meshes)
                {
                    foreach (BasicEffect effect2 in mesh2.Effects)
                    {
                        PlayerData tempPlayerData = new PlayerData();

                        // Player data is looked up again for each effect of each mesh; the new
                        // PlayerData above is replaced at once by this lookup.
                        tempPlayerData = game.level1.getPlayerData(owner);

                        // Colour bytes from 0 to 255 are used here as floats and are scaled down
                        // at the end by Alpha / 128.
                        effect2.DiffuseColor = new Vector3((float)(tempPlayerData.color.R), (float)(tempPlayerData.color.G), (float)(tempPlayerData.color.B));
                        if (game.gameSettings.colorReplacement == "On")
                        {
                            // When colour replacement is on, the replacement colour takes the
                            // place of the player colour before the same scaling.
                            effect2.DiffuseColor = GetReplacementColorV(game, tempPlayerData);
                        }
                        effect2.Alpha = 1;
                        if (!isSelected)
                        {
                            effect2.Alpha = (distanceToCamera - 250000) / 1000000;
                            effect2.Alpha *= 0.5f;
                        }
                        // A selected circle starts at Alpha 1, so in this branch the cap always
                        // lowers it to 0.75.
                        if (effect2.Alpha > 0.75)
                        {
                            effect2.Alpha = 0.75f;
                        }
                        // Example: a channel of 128 at Alpha 0.75 gives 128 * 0.75 / 128 = 0.75,
                        // and a channel of 255 gives about 1.49.
                        effect2.DiffuseColor = effect2.DiffuseColor * effect2.Alpha / 128;


                        // With the default values the scale is 12.5 * 12.5 * 0.333 ≈ 52. Yaw adds
                        // the same frontRotationOffset that Initialize sets, and the circle is
                        // then translated to the cruiser's position.
                        effect2.World = (selectionTransforms[mesh2.ParentBone.Index]) * Matrix.CreateScale(12.5f * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y + frontRotationOffset, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                        effect2.View = View;
                        effect2.Projection = Projection;
                    }

                    mesh2.Draw();
                }
            }
        }


    }
}
