/*
 * Builds a Union cruiser whose Initialize places every part relative to the hull, with each offset
 * multiplied by size (7.5). The parts are one forward rocket launcher, four mounts that start as
 * EmptyWeapon entries paired with ShipUpgradeNodes facing front, both sides and rear, two rear
 * engines and three overlapping hit spheres, and the base Initialize runs last. Draw adds a
 * direction ring in the owner's colour while the ship is selected, drawn over the other geometry.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Union long range cruiser: an artillery rocket launcher, four upgrade mounts (radar or
    /// anti-fighter shotgun laser) and two engines, all kept in Weapons and placed relative to the hull.
    /// </summary>
    public class UArtilleryCruiser : Unit
    {
        /// <summary>
        /// The ring model is loaded in Initialize and drawn by Draw while the cruiser is selected.
        /// </summary>
        public Model directionCircleCruiser;
        public override void Initialize(Game1 game1, ContentManager content,
            GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Everything is set before base.Initialize at the end, so the base sees the cruiser's
            // values.
            pushStrength = 10;
            frontRotationOffset = (float)Math.PI / 2f;

            valueMetal = 17500;
            valueCredits = 20000;

            currentEnergy = 100;
            maxEnergy = 100;

            typeOfObject = "uArtilleryCruiser";

            objectModel = content.Load<Model>("M\\Ships\\unionArtilleryCruiser");
            glassModel = content.Load<Model>("M\\Ships\\unionArtilleryCruiserGlass");
            directionCircleCruiser = content.Load<Model>("M\\selectionCircleDirection2");
            objectTextureString = "u1";

            ramDamage = 100;
            maxHealth = 30000;
            currentHealth = 30000;
            // Speed 25 and turningSpeed 0.00075 are well below the 37.5 and 0.005 of the Union
            // fighters.
            speed = 25;
            turningSpeed = 0.00075f;
            // size 7.5 also multiplies every part offset below and the ring scale in Draw.
            size = 7.5f;
            selectionSize = 0.333f;
            isSelectable = true;
            modelRadius = 8000f;

            healthBarSize = 2.0f;

            // The long range main battery: salvos of artillery rockets fired forward (-X is the
            // front, frontRotationOffset turns it a quarter turn).
            ArtilleryRocketLauncher rocketLauncher = new ArtilleryRocketLauncher();
            rocketLauncher.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            rocketLauncher.position = initPosition;
            // (-1800, 200, 0) * 7.5 places the launcher at (-13500, 1500, 0), toward the front.
            rocketLauncher.relativePosition = new Vector3(-1800, 200, 0) * size;
            rocketLauncher.weaponDirection = new Vector3(-1, 0, 0);
            // owner is copied at this point, so it must already be set when Initialize is called.
            rocketLauncher.owner = owner;
            rocketLauncher.ownerObject = this;
            Weapons.Add(rocketLauncher);

            // Upgrade mounts: every node on this hull has a nodeType below 4, so each takes either
            // of the hull's two modules (GameObject.UpgradeWeaponNode).
            ShipUpgradeNode shipUpgradeNode;
            Weapon uCruiserWeapon1;
            hasUpgradeNodes = true;

            shipUpgradeNode = new ShipUpgradeNode();
            // The node and its EmptyWeapon get the same scaled offset, here (-9000, 1875, 0), so
            // the mount and the weapon slot coincide.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(-1200, 250, 0) * size, new Vector3(0, 0, 0));
            shipUpgradeNode.nodeFiringCone = 360;
            // nodeType runs from 0 to 3 across the four mounts: front, +Z side, -Z side and rear.
            shipUpgradeNode.nodeType = 0;

            // The mount starts with an EmptyWeapon in Weapons, pointing the same way the node lies
            // from the hull centre.
            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(-1200, 250, 0) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(-1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            // Each node targets the weapon created just before it, so the two stay built in pairs.
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            // Each node gets its own Unit as productionNode, initialized with the cruiser's
            // objectID and given the cruiser's owner.
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            // (0,250,450) * 7.5 = (0,1875,3375), the +Z side mount, which faces +Z.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(0, 250, 450) * size, new Vector3(0, 0, 0));
            shipUpgradeNode.nodeFiringCone = 360;
            shipUpgradeNode.nodeType = 1;

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(0, 250, 450) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(0, 0, 1);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            // Each node targets the weapon created just before it, so the two stay built in pairs.
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            // (0,1875,-3375) is the -Z side mount, which faces -Z.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(0, 250, -450) * size, new Vector3(0, 0, 0));
            shipUpgradeNode.nodeFiringCone = 360;
            shipUpgradeNode.nodeType = 2;

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(0, 250, -450) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(0, 0, -1);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            // Each node targets the weapon created just before it, so the two stay built in pairs.
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);

            shipUpgradeNode = new ShipUpgradeNode();
            // (9000,1875,0) is the rear mount, which faces +X.
            shipUpgradeNode.Initialize(game1, content, graphicsDevice, new Vector3(1200, 250, 0) * size, new Vector3(0, 0, 0));
            shipUpgradeNode.nodeFiringCone = 360;
            shipUpgradeNode.nodeType = 3;

            uCruiserWeapon1 = new EmptyWeapon();
            uCruiserWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            uCruiserWeapon1.position = initPosition;
            uCruiserWeapon1.relativePosition = new Vector3(1200, 250, 0) * size;
            uCruiserWeapon1.weaponDirection = new Vector3(1, 0, 0);
            uCruiserWeapon1.owner = owner;
            uCruiserWeapon1.ownerObject = this;
            Weapons.Add(uCruiserWeapon1);
            // Each node targets the weapon created just before it, so the two stay built in pairs.
            shipUpgradeNode.targetObject = uCruiserWeapon1;
            shipUpgradeNode.productionNode = new Unit();
            shipUpgradeNode.productionNode.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipUpgradeNode.productionNode.owner = owner;

            shipUpgradeNodes.Add(shipUpgradeNode);

            // Engines also go into Weapons, so anything that walks Weapons sees them as well.
            EngineCruiser engineCruiser;

            engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            // Both engines sit at x = 2600*7.5 = 19500, one on each side at z = ±2250, and point
            // along +X, toward the rear.
            engineCruiser.relativePosition = new Vector3(2600, 0, 300) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);

            engineCruiser = new EngineCruiser();
            engineCruiser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiser.position = initPosition;
            engineCruiser.relativePosition = new Vector3(2600, 0, -300) * size;
            engineCruiser.weaponDirection = new Vector3(1, 0, 0);
            engineCruiser.owner = owner;
            Weapons.Add(engineCruiser);

            // Three hit spheres along the hull instead of one large one.
            hasMultipleHitSpheres = true;
            // Together the spheres span x from -27000 to 27000. Neighbours overlap by 9000, since
            // their centres are 15000 apart and each radius is 12000.
            BoundingSphere temp;
            temp = new BoundingSphere();
            temp.Center = new Vector3(0, 0, 0);
            temp.Radius = 12000f;
            multipleHitSpheres.Add(temp);
            temp = new BoundingSphere();
            temp.Center = new Vector3(15000, 0, 0);
            temp.Radius = 12000f;
            multipleHitSpheres.Add(temp);
            temp = new BoundingSphere();
            temp.Center = new Vector3(-15000, 0, 0);
            temp.Radius = 12000f;
            multipleHitSpheres.Add(temp);

            // The launcher is the longest ranged weapon on the hull.
            maxRange = rocketLauncher.range;

            movable = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // base.Draw runs only when drawTransparent is set; the ring below is drawn
            // independently of it.
            if (drawTransparent)
            {
                base.Draw(gameTime, graphicsDevice, View, Projection);
            }

            // Absolute bone transforms place each mesh within the ring model before the world
            // transform is applied.
            Matrix[] transforms2 = new Matrix[directionCircleCruiser.Bones.Count];
            directionCircleCruiser.CopyAbsoluteBoneTransformsTo(transforms2);

            float distanceFromCamera = 0;
            if (game != null)
            {
                // The camera distance is measured only when a game reference is present.
                distanceFromCamera = Vector3.Distance(position, game.cameraPosition);
            }



            // The ring is drawn only for a selected, selectable cruiser.
            if (isSelected && isSelectable && isSelectable)
            {
                
                    // One/Zero blending writes the ring's colour and alpha over whatever is below,
                    // with no transparency mixing.
                    BlendState bs = new BlendState();
                    bs.ColorSourceBlend = Blend.One;
                    bs.ColorDestinationBlend = Blend.Zero;
                    bs.AlphaSourceBlend = Blend.One;
                    bs.AlphaDestinationBlend = Blend.Zero;
                    bs.ColorBlendFunction = BlendFunction.Add;
                    graphicsDevice.BlendState = bs;


                    DepthStencilState depthStencilState = new DepthStencilState();
                    // DepthStencilState.None turns off depth testing and writing, so the ring
                    // shows through the hull and other models.
                    depthStencilState = DepthStencilState.None;
                    graphicsDevice.DepthStencilState = depthStencilState;
                    foreach (ModelMesh mesh in directionCircleCruiser.Meshes)
                    {
                        foreach (BasicEffect currentEffect in mesh.Effects)
                        {
                            PlayerData pd = new PlayerData();

                            // The owner's PlayerData supplies the ring colour; when colour
                            // replacement is on, GetReplacementColorV supplies it instead.
                            pd = game.level1.getPlayerData(owner);
                            currentEffect.DiffuseColor = new Vector3((float)pd.color.R, (float)pd.color.G, (float)pd.color.B);
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                currentEffect.DiffuseColor = GetReplacementColorV(game, pd);
                            }
                            // Inside this block isSelected is true, so alpha starts at 1 and the
                            // cap below lowers it to 0.75.
                            currentEffect.Alpha = 1;
                            if (!isSelected)
                            {
                                currentEffect.Alpha = (distanceFromCamera - 250000) / 1000000;
                                currentEffect.Alpha *= 0.5f;
                            }
                            if (currentEffect.Alpha > 0.75)
                            {
                                currentEffect.Alpha = 0.75f;
                            }
                            // Colour channels are scaled by alpha/128. A channel of 128 with alpha
                            // 0.75 becomes 0.75, and a channel of 255 becomes about 1.49.
                            currentEffect.DiffuseColor *= currentEffect.Alpha / 128;

                            // The scale follows the hull size and selection size. The yaw adds
                            // frontRotationOffset so the ring points along the ship's front.
                            currentEffect.World = transforms2[mesh.ParentBone.Index] * Matrix.CreateScale(12.5f * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y + frontRotationOffset, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                            currentEffect.View = View;
                            currentEffect.Projection = Projection;
                        }

                        // Each mesh is drawn once, after all of its effects are set.
                        mesh.Draw();
                    }

                }

        }


    }
}
