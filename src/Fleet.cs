/*
 * A fleet is a movable, selectable unit that stands for a group of other objects whose ids it
 * keeps in containedObjectIDs. Each Update first works out whether it is docked in a solar system,
 * then lets fleets in merge mode absorb the contents of nearby fleets. It then swaps targets that
 * point at docked fleets for an object from that system's battle events, and rebuilds its health
 * from its contents before handing over to the base unit. Draw renders the owner-coloured fleet
 * symbol, an optional selection ring and two vertical cylinders that reach toward the layers above
 * and below, and sets visible from the fleet's screen position. The class reads shared game state
 * (level1.solarSystems, selectedObjects, ActiveObjects and nearbyObjects) and writes parentFleet
 * on absorbed objects.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Fleet : Unit
    {
        /// <summary>
        /// Chooses how Update rebuilds health: true sums the contained objects' health, false
        /// scores the fleet by the credit value of its contents out of maxStorageCredits.
        /// </summary>
        public bool unlimitedStorage = false;

        /// <summary>
        /// maxStorageCredits becomes maxHealth in Update whenever unlimitedStorage is false.
        /// </summary>
        public int maxStorageCredits = 100000;
        public int maxStorageOre = 100000;

        public int currentStorageCredits = 100000;
        public int currentStorageOre = 100000;

        float wormholeRotation = 0;

        /// <summary>
        /// owner must already be set before this call, because it picks the branch below and is
        /// copied onto the weapon; base.Initialize runs only after every fleet value here has been
        /// assigned.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            drawTransparent = true;

            hasShields = false;
            ramDamage = 0;

            typeOfObject = "fleet";

            if (owner == "player")
            {
                objectModel = content.Load<Model>("M\\fleetSymbol");
            }
            else
            {
                objectModel = content.Load<Model>("M\\fleetSymbol");
            }
          
            // Matches the undocked size that Update restores every frame; a docked fleet is shrunk
            // to 7.5.
            size = 12.5f;
            displayScale = 2f;

            //Stats
            maxHealth = 10000;
            currentHealth = 10000;

            speed = 50f;
            turningSpeed = 0.005f;

            isSelectable = true;

            // Sets the reach of two checks in Update: merging works within 2.5 times this (about
            // 44194 units), and a docked target counts as reached within the sum of both fleets'
            // radii.
            modelRadius = 17677.67f;

            selectionSize = 0.17f;

            healthBarSize = 1f;

            visible = true;

            isSelectable = true;

            maxRange = 10000;

            // The one weapon starts at the fleet's position with no offset, aims along -Z and
            // carries the fleet's owner.
            FleetWeapon newWeapon = new FleetWeapon();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            newWeapon.relativePosition = new Vector3(0, 0, 0);
            newWeapon.weaponDirection = new Vector3(0, 0, -1);
            newWeapon.owner = owner;
            Weapons.Add(newWeapon as Weapon);

            movable = true;

            causeExplosion = false;

            // Appends ten zero entries rather than resetting the list, so a second Initialize
            // would leave twenty.
            for (int i = 0; i < 10; i++)
            {
                rotationOffsets.Add(0);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Created empty by the field initializer, which runs before Initialize adds its ten zeros.
        /// </summary>
        public List<float> rotationOffsets = new List<float>();

        public override void Update(AdjustedGameTime gameTime)
        {
            // Docked state is worked out from scratch each frame by looking for this id in every
            // system's dockedFleets; if it is found in several systems, the last one in list order
            // sets dockedSystemID.
            isDocked = false;

            for (int i = 0; i < game.level1.solarSystems.Count; i++)
            {
                for (int j = 0; j < game.level1.solarSystems[i].dockedFleets.Count; j++)
                {
                    if (game.level1.solarSystems[i].dockedFleets[j].id == id)
                    {
                        isDocked = true;
                        dockedSystemID = game.level1.solarSystems[i].systemID;
                    }
                }
            }

            // A docked fleet cannot move or collide and is drawn and sized at 7.5 instead of 12.5;
            // leaving dock restores all three.
            if (isDocked)
            {
                movable = false;
                size = 7.5f;

                collidable = false;
            }
            else
            {
                movable = true;
                size = 12.5f;

                collidable = true;
            }

            // Forces only the current order onto the Y = 0 plane, along with its first offset and
            // first intermediate sub-orders; later orders are flattened once they move to the
            // front.
            if (moveOrders.Count > 0)
            {
                if (moveOrders[0].offsetMoveOrders.Count > 0)
                {
                    moveOrders[0].offsetMoveOrders[0].destination.Y = 0;
                }
                if (moveOrders[0].intermediateMoveOrders.Count > 0)
                {
                    moveOrders[0].intermediateMoveOrders[0].destination.Y = 0;
                }
                moveOrders[0].destination.Y = 0;
            }

            // Merge mode ends once the fleet has no move orders left and is no longer in the
            // selection.
            if (fleetMerging && moveOrders.Count == 0)
            {
                bool found = false;
                for (int i = 0; i < game.selectedObjects.Count; i++)
                {
                    if (id == game.selectedObjects[i])
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    fleetMerging = false;
                }
            }

            // The fleet with equal or greater health takes over the other's contents; after that
            // the emptied fleet fails the containedObjectIDs.Count > 0 test, so two fleets of
            // equal health never swap contents back and forth. The loop keeps running even if
            // fleetMerging is cleared below, so one Update can absorb several neighbours.
            if (fleetMerging && containedObjectIDs.Count > 0 && !isDocked)
            {
                for (int i = 0; i < nearbyObjects.Count; i++)
                {
                    if (nearbyObjects[i].fleetMerging && nearbyObjects[i].containedObjectIDs.Count > 0 && !nearbyObjects[i].isDocked && nearbyObjects[i].typeOfObject == "fleet")
                    {
                        if (Vector3.Distance(position, nearbyObjects[i].position) < modelRadius * 2.5f && currentHealth >= nearbyObjects[i].currentHealth)
                        {
                            // Computer-owned fleets always leave merge mode after an absorption. A
                            // player fleet stays in it while more than two selected fleets are
                            // merging: with three it stays on so it can take the third, with two
                            // it stops.
                            bool stopMerging = true;
                            if (owner == "player")
                            {
                                int fleetCount = 0;
                                for (int m = 0; m < game.selectedObjects.Count; m++)
                                {
                                    int q = game.FindObjectWithIndex(game.selectedObjects[m]);
                                    if (q != -1)
                                    {
                                        if (game.ActiveObjects[q].fleetMerging && game.ActiveObjects[q].typeOfObject == "fleet")
                                        {
                                            fleetCount++;
                                        }
                                    }
                                }

                                if (fleetCount > 2)
                                {
                                    stopMerging = false;
                                }
                            }

                            if (stopMerging)
                            {
                                fleetMerging = false;
                            }

                            // Walks backwards so that RemoveAt(m) only shifts entries already
                            // moved. Each id changes lists even when its object is not found; only
                            // found objects have parentFleet pointed at this fleet.
                            for (int m = nearbyObjects[i].containedObjectIDs.Count - 1; m >= 0; m--)
                            {
                                int q = game.FindObjectWithIndex(nearbyObjects[i].containedObjectIDs[m]);
                                if (q != -1)
                                {
                                    game.ActiveObjects[q].parentFleet = this;
                                }
                                game.mainInterface.interfaceController.clearFleetsPanel = true;
                                containedObjectIDs.Add(nearbyObjects[i].containedObjectIDs[m]);
                                nearbyObjects[i].containedObjectIDs.RemoveAt(m);

                            }
                        }
                    }
                }
            }

            // Move orders that target a fleet docked within touching range (the sum of both model
            // radii) are sent to that fleet's system instead. Every battle event is visited, so
            // the last one wins, taking its battle marker id or else its celestial body id; a
            // system with no events leaves the target unchanged.
            if (typeOfObject == "fleet" || typeOfObject == "tradeFleet")
            {
                for (int i = 0; i < moveOrders.Count; i++)
                {
                    if (moveOrders[i].hasTarget)
                    {
                        int q = game.FindObjectWithIndex(moveOrders[i].targetID);
                        if (q != -1)
                        {
                            if (game.ActiveObjects[q].typeOfObject == "fleet" || game.ActiveObjects[q].typeOfObject == "tradeFleet")
                            {
                                if (game.ActiveObjects[q].isDocked)
                                {
                                    if (Vector3.Distance(position, game.ActiveObjects[q].position) <= modelRadius + game.ActiveObjects[q].modelRadius)
                                    {
                                        int w = game.FindSolarSystemWithIndex(game.ActiveObjects[q].dockedSystemID);
                                        if (w != -1)
                                        {
                                            for (int j = 0; j < game.level1.solarSystems[w].associatedBattleEvents.Count; j++)
                                            {
                                                if (game.level1.solarSystems[w].associatedBattleEvents[j].isBattleMarker)
                                                {
                                                    moveOrders[i].targetID = game.level1.solarSystems[w].associatedBattleEvents[j].battleMarker.id;
                                                }
                                                else
                                                {
                                                    moveOrders[i].targetID = game.level1.solarSystems[w].associatedBattleEvents[j].celestialBody.id;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Same retargeting as for move orders, applied to the attack target list.
                for (int i = 0; i < targetObjects.Count; i++)
                {
                    int q = game.FindObjectWithIndex(targetObjects[i]);
                    if (q != -1)
                    {
                        if (game.ActiveObjects[q].typeOfObject == "fleet" || game.ActiveObjects[q].typeOfObject == "tradeFleet")
                        {
                            if (game.ActiveObjects[q].isDocked)
                            {
                                if (Vector3.Distance(position, game.ActiveObjects[q].position) <= modelRadius + game.ActiveObjects[q].modelRadius)
                                {
                                    int w = game.FindSolarSystemWithIndex(game.ActiveObjects[q].dockedSystemID);
                                    if (w != -1)
                                    {
                                        for (int j = 0; j < game.level1.solarSystems[w].associatedBattleEvents.Count; j++)
                                        {
                                            if (game.level1.solarSystems[w].associatedBattleEvents[j].isBattleMarker)
                                            {
                                                targetObjects[i] = game.level1.solarSystems[w].associatedBattleEvents[j].battleMarker.id;
                                            }
                                            else
                                            {
                                                targetObjects[i] = game.level1.solarSystems[w].associatedBattleEvents[j].celestialBody.id;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Health is rebuilt each frame from the contents. An empty fleet gets zero health and
            // loses its targets and rally path while maxHealth is left as it was; otherwise both
            // start at zero before the sum below.
            if (containedObjectIDs.Count == 0)
            {
                currentHealth = 0;
                targetObjects.Clear();
                rallyLines.path.Clear();
            }
            else
            {
                currentHealth = 0;
                maxHealth = 0;
            }

            for (int i = 0; i < containedObjectIDs.Count; i++)
            {
                int q = game.FindObjectWithIndex(containedObjectIDs[i]);
                if (q != -1)
                {
                    // With unlimitedStorage the totals are the summed health of the contents.
                    // Otherwise maxHealth is fixed at maxStorageCredits and each object adds its
                    // valueCredits, or 5000 when that is not positive; contents worth 3000 and 0
                    // credits give 8000 out of 100000. If no contained id is found, maxHealth
                    // stays 0.
                    if (unlimitedStorage)
                    {
                        maxHealth += game.ActiveObjects[q].maxHealth;
                        currentHealth += game.ActiveObjects[q].currentHealth;
                    }
                    else
                    {
                        maxHealth = maxStorageCredits;
                        if (game.ActiveObjects[q].valueCredits > 0)
                        {
                            currentHealth += game.ActiveObjects[q].valueCredits;
                        }
                        else
                        {
                            currentHealth += 5000;
                        }
                    }
                }
            }

            // The base unit update runs only after the fleet's own docking, merging and health
            // work.
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {


            DepthStencilState dss = new DepthStencilState();
            BlendState blendState = new BlendState();

            // Alpha blending with read-only depth, so the symbol blends over the scene without
            // hiding what is drawn after it.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            dss = new DepthStencilState();
            dss = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = dss;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    PlayerData playerInQuestion = new PlayerData();
                    playerInQuestion = game.level1.getPlayerData(owner);
                    // The owner's colour is scaled from 0–255 bytes into the 0–1 range the effect
                    // expects.
                    effect.DiffuseColor = new Vector3(playerInQuestion.color.R / 255.0f, playerInQuestion.color.G / 255.0f, playerInQuestion.color.B / 255.0f);
                    // The symbol is drawn at 1.5 times size (18.75 undocked, 11.25 docked) and
                    // turned a quarter turn further in yaw than the heading.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * 1.5f) * Matrix.CreateFromYawPitchRoll(directionRadians.Y + MathHelper.PiOver2, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 tempPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                    // Projecting the local origin through the world matrix gives the fleet's
                    // centre on screen; visible is true only when that point lies strictly inside
                    // the viewport, and since it is set per effect, the last mesh drawn decides.
                    Vector3 tempCenter = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);

                    screenPosition.X = tempCenter.X;
                    screenPosition.Y = tempCenter.Y;

                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        visible = true;
                    }
                    else
                    {
                        visible = false;
                    }
                }
                mesh.Draw();
            }

            // The selection ring is drawn additively (source alpha plus destination) at 20 × size
            // × selectionSize, which is 42.5 for an undocked fleet, and without the quarter-turn
            // yaw offset.
            if (isSelected && isSelectable)
            {
                blendState = new BlendState();
                blendState.ColorSourceBlend = Blend.SourceAlpha;
                blendState.ColorDestinationBlend = Blend.One;
                blendState.AlphaSourceBlend = Blend.SourceAlpha;
                blendState.AlphaDestinationBlend = Blend.One;
                blendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blendState;

                dss = new DepthStencilState();
                dss = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = dss;

                foreach (ModelMesh mesh in game.selectionModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData playerInQuestion = new PlayerData();
                        playerInQuestion = game.level1.getPlayerData(owner);
                        effect.DiffuseColor = new Vector3(playerInQuestion.color.R / 255.0f, playerInQuestion.color.G / 255.0f, playerInQuestion.color.B / 255.0f);
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(20f * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }

            {
                // Stays 0 when game is null.
                float camDistance = 0;
                if (game != null)
                {
                    camDistance = Vector3.Distance(position, game.cameraPosition);
                }
                blendState = new BlendState();
                blendState.ColorSourceBlend = Blend.SourceAlpha;
                blendState.ColorDestinationBlend = Blend.One;
                blendState.AlphaSourceBlend = Blend.SourceAlpha;
                blendState.AlphaDestinationBlend = Blend.One;
                blendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blendState;

                // Depth testing is switched off, so the cylinders are drawn over everything else.
                dss = new DepthStencilState();
                dss = DepthStencilState.None;
                graphicsDevice.DepthStencilState = dss;

                foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData playerInQuestion = new PlayerData();
                        playerInQuestion = game.level1.getPlayerData(owner);
                        // The colour is left in the 0–255 range here and scaled down by alpha /
                        // 128 below.
                        effect.DiffuseColor = new Vector3(playerInQuestion.color.R, playerInQuestion.color.G, playerInQuestion.color.B);

                        effect.Alpha = 1;
                        if (!isSelected)
                        {
                            // Unselected fleets fade in with camera distance: at 1,250,000 alpha
                            // is 0.25 and it reaches the 0.35 cap near 1,650,000; nearer than
                            // 250,000 it drops below zero. Selected fleets start at 1 and are
                            // clamped to 0.35.
                            effect.Alpha = (camDistance - 250000) / 1000000;
                            effect.Alpha *= 0.25f;
                        }
                        if (effect.Alpha > 0.35)
                        {
                            effect.Alpha = 0.35f;
                        }
                        // At the cap, a full 255 channel becomes 255 × 0.35 / 128, about 0.70.
                        effect.DiffuseColor *= effect.Alpha / 128;

                        float tempScale = 10 * size * selectionSize;
                        Vector3 tempVector = new Vector3(tempScale, tempScale, tempScale);
                        // The height factor is 5 × (layerSpacing − Y) / layerSpacing: 5 at Y = 0,
                        // falling to 0 when the fleet is at the layer above. With tempScale 10 ×
                        // 12.5 × 0.17 = 21.25, a fleet at Y = 0 gets a vertical scale of 106.25.
                        tempVector.Y *= 5 * ((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing);

                        // Only yaw is applied, so the cylinder stays upright whatever the fleet's
                        // pitch and roll.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(tempVector) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }

                foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData playerInQuestion = new PlayerData();
                        playerInQuestion = game.level1.getPlayerData(owner);
                        effect.DiffuseColor = new Vector3(playerInQuestion.color.R, playerInQuestion.color.G, playerInQuestion.color.B);

                        effect.Alpha = 1;
                        if (!isSelected)
                        {
                            effect.Alpha = (camDistance - 250000) / 1000000;
                            effect.Alpha *= 0.25f;
                        }
                        if (effect.Alpha > 0.35)
                        {
                            effect.Alpha = 0.35f;
                        }
                        effect.DiffuseColor *= effect.Alpha / 128;

                        float tempScale = 10 * size * selectionSize;
                        Vector3 tempVector = new Vector3(tempScale, tempScale, tempScale);
                        // Mirror of the upward cylinder: the factor is 5 × (Y + layerSpacing) /
                        // layerSpacing, which is 5 at Y = 0 and 0 at the layer below.
                        tempVector.Y *= 5 * ((position.Y - -currentSystem.layerSpacing) / currentSystem.layerSpacing);

                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(tempVector) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }

                // Rally lines are drawn only for a selected fleet and only once their model has
                // been loaded.
                if (rallyLines.objectModel != null)
                {
                    if (isSelected)
                    {
                        rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
            }
        }
    }
}
