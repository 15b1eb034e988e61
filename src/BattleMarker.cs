/*
 * Represents a selectable marker for a battle and decides who won it. On each sub-system update,
 * it acts only when the current battle in currentSystem is a marker battle tied to this marker,
 * its countdown has run out and it has start values. It then scans every object in the shown
 * sub-system's grid and sums health-weighted experience for the side named ownerName and for
 * everyone else. When one side has nothing left, it gives ownership to the survivor, marks the
 * battle finished and moves that side's fleet members into solar system 0. It then works out an
 * experience total from the battle's start values and uses it to size its own health and influence
 * radius. Draw renders the marker model, a selection ring when selected, and two owner-coloured
 * cylinders above and below it whose heights depend on position.Y relative to
 * currentSystem.layerSpacing.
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
    public class BattleMarker : GameObject
    {
        public int markerOwner;
        public int markerTarget;

        /// <summary>
        /// Set to true when either side wins or when the battle ends; the battle object keeps its
        /// own battleFinished flag alongside this one.
        /// </summary>
        public bool battleFinished;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;

            typeOfObject = "battleMarker";
            objectModel = content.Load<Model>("M\\battleMarker");
            size = 35;
            maxHealth = 100.0f;
            currentHealth = 100.0f;

            isSelectable = true;
            modelRadius = 3000f;
            selectionSize = 0.1f;
            healthBarSize = 0f;

            visible = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Assigned after base.Initialize, so it replaces any value the base sets.
            // UpdateSubSystem later resizes it along with the marker's health.
            influenceRadius = 50000;
        }

        public override void UpdateSubSystem(AdjustedGameTime gameTime)
        {
            // Both names start as "player". ownerName changes only when no start value belongs to
            // "player". enemyName is overwritten by the owner of the last non-owner object in the
            // scan.
            String ownerName = "player";
            String enemyName = "player";

            // If battle was just created, use ownership of most participated fleet before it
            bool battleMarkerInit = false;
            // battleMarkerInit becomes true only when the system's current battle is a marker
            // battle, this marker is that battle's marker, its countdown is at or below zero, and
            // it recorded at least one start value. All later logic depends on it.
            if (currentSystem.currentBattle != null && currentSystem.currentBattle.isBattleMarker)
            {
                if (currentSystem.currentBattle.battleMarker.id == id &&
                    currentSystem.currentBattle.battleCountdownTimer <= 0 &&
                    currentSystem.currentBattle.startValues.Count > 0)
                {
                    battleMarkerInit = true;

                    // Find player start value first, just in case multiple concurrent battles occur
                    bool foundPlayerValue = false;
                    // The loop only checks whether "player" appears. If it does, ownerName stays
                    // "player"; if not, the first start value's owner is used. For example, start
                    // values owned by "red" and "blue" give ownerName "red".
                    for (int i = 0; i < currentSystem.currentBattle.startValues.Count; i++)
                    {
                        if (currentSystem.currentBattle.startValues[i].owner == "player")
                            foundPlayerValue = true;
                    }

                    // Otherwise use first start value!
                    if (!foundPlayerValue)
                        ownerName = currentSystem.currentBattle.startValues[0].owner;
                }
            }

            bool visibleSystem = false;
            // The scan below runs only while this marker's sub-system is the one being shown.
            if (game.level1.visibleSystem == subSystem)
            {
                visibleSystem = true;
            }

            // Without a sub-system the marker does no battle logic at all.
            if (hasSubSystem)
            {
                if (battleMarkerInit)
                {
                    if (visibleSystem)
                    {
                        // The query covers the grid's whole bounding box, so sensorObjects holds
                        // every object the sub-system's grid returns.
                        List<GameObject> sensorObjects = game.level1.solarSystems[subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[subSystem].objectGrid.boundingBox);

                        float ownerValue = 0;
                        float enemyValue = 0;
                        for (int i = 0; i < sensorObjects.Count; i++)
                        {
                            // Ignore all fleet portals
                            if (sensorObjects[i].owner == ownerName && sensorObjects[i].typeOfObject != "fleetPortal" &&
                                sensorObjects[i].isCelestialBody == false)
                            {
                                // Each side's value is expValue times the remaining health
                                // fraction, with trade ships counted as 1 whatever their expValue.
                                // For example, a ship with expValue 40 at 50 of 200 health adds 40
                                // × 0.25 = 10. Celestial bodies are skipped along with fleet
                                // portals.
                                float value = sensorObjects[i].expValue;
                                if (sensorObjects[i].typeOfObject == "tradeShip")
                                    value = 1;
                                
                                ownerValue += value * (sensorObjects[i].currentHealth / sensorObjects[i].maxHealth);
                            }

                            // Every counted object not owned by ownerName adds to the enemy side,
                            // whoever owns it, so several opposing owners are pooled into
                            // enemyValue.
                            if (sensorObjects[i].owner != ownerName && sensorObjects[i].typeOfObject != "fleetPortal" && sensorObjects[i].isCelestialBody == false)
                            {
                                float value = sensorObjects[i].expValue;
                                if (sensorObjects[i].typeOfObject == "tradeShip")
                                    value = 1;

                                enemyValue += (value * (sensorObjects[i].currentHealth / sensorObjects[i].maxHealth));
                                enemyName = sensorObjects[i].owner;
                            }
                        }

                        // The owner side is gone while the other side still has value. The marker
                        // passes to enemyName; the territoryChangeTimer is reset; the marker and
                        // the battle are marked finished with enemyName as winner; the battle menu
                        // is reset; and the winning side's fleet members leave the sub-system.
                        if (ownerValue == 0 && enemyValue != 0)
                        {
                            for (int i = 0; i < sensorObjects.Count; i++)
                            {
                                // Change owership if owner ship destroyed (and no further ships)
                                owner = enemyName;

                                if (currentSystem.currentBattle != null)
                                {
                                    currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                                    battleFinished = true;
                                    currentSystem.currentBattle.battleFinished = true;
                                    currentSystem.currentBattle.battleWinner = enemyName;

                                    game.mainInterface.battleMenu.ResetBattleMenu();
                                }

                                // Only winning-side objects that belong to a fleet are handled.
                                // Ordinary ones move into solar system 0 together with their
                                // selectionObjects, while fleet portals and celestial bodies among
                                // them are set to 0 health. Either way the fleet stops waiting for
                                // contained objects and its immunity timer is refilled.
                                if (sensorObjects[i].owner == enemyName && sensorObjects[i].parentFleet != null)
                                {
                                    if (sensorObjects[i].typeOfObject != "fleetPortal" &&
                                        sensorObjects[i].isCelestialBody == false)
                                    {
                                        // The object is removed from the grid of the system it
                                        // currently reports before its currentSystem is changed.
                                        // Doing it in the reverse order would look up solar system
                                        // 0 instead of the system it came from.
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(sensorObjects[i].currentSystem.systemID)].objectGrid.RemoveID(sensorObjects[i]);
                                        sensorObjects[i].currentSystem = game.level1.solarSystems[0];
                                        for (int j = 0; j < sensorObjects[i].selectionObjects.Count; j++)
                                        {
                                            sensorObjects[i].selectionObjects[j].currentSystem = game.level1.solarSystems[0];
                                        }

                                        game.level1.solarSystems[0].objectGrid.AddID(sensorObjects[i]);
                                    }
                                    else
                                    {
                                        sensorObjects[i].currentHealth = 0;
                                    }

                                    sensorObjects[i].parentFleet.waitingForContainedObjects = false;
                                    sensorObjects[i].parentFleet.fleetImmuneTimer = sensorObjects[i].parentFleet.fleetImmuneMax;
                                }
                            }
                        }

                        // The mirror case: the enemy side is gone, the marker goes to ownerName,
                        // and the owner side's fleet members are sent to solar system 0 in the
                        // same way.
                        if (enemyValue == 0 && ownerValue != 0)
                        {
                            // Change owership if owner ship destroyed (and no further ships)
                            owner = ownerName;

                            if (currentSystem.currentBattle != null)
                            {
                                currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                                battleFinished = true;
                                currentSystem.currentBattle.battleFinished = true;
                                currentSystem.currentBattle.battleWinner = ownerName;

                                game.mainInterface.battleMenu.ResetBattleMenu();
                            }

                            for (int i = 0; i < sensorObjects.Count; i++)
                            {
                                if (sensorObjects[i].owner == ownerName && sensorObjects[i].parentFleet != null)
                                {
                                    if (sensorObjects[i].typeOfObject != "fleetPortal" &&
                                        sensorObjects[i].isCelestialBody == false)
                                    {
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(sensorObjects[i].currentSystem.systemID)].objectGrid.RemoveID(sensorObjects[i]);
                                        sensorObjects[i].currentSystem = game.level1.solarSystems[0];
                                        for (int j = 0; j < sensorObjects[i].selectionObjects.Count; j++)
                                        {
                                            sensorObjects[i].selectionObjects[j].currentSystem = game.level1.solarSystems[0];
                                        }

                                        game.level1.solarSystems[0].objectGrid.AddID(sensorObjects[i]);
                                    }
                                    else
                                    {
                                        sensorObjects[i].currentHealth = 0;
                                    }

                                    sensorObjects[i].parentFleet.waitingForContainedObjects = false;
                                    sensorObjects[i].parentFleet.fleetImmuneTimer = sensorObjects[i].parentFleet.fleetImmuneMax;
                                }
                            }
                        }

                        // If all battle events in system are done -- declare winner
                        int systemIndex = game.FindSolarSystemWithIndex(subSystem);
                        // systemDone stays true when FindSolarSystemWithIndex returns -1 or when
                        // the system has no associated battle events, so both cases count as done.
                        bool systemDone = true;
                        if (systemIndex != -1)
                        {
                            for (int i = 0; i < game.level1.solarSystems[systemIndex].associatedBattleEvents.Count; i++)
                            {
                                if (!game.level1.solarSystems[systemIndex].associatedBattleEvents[i].battleFinished)
                                    systemDone = false;
                            }
                        }
                        // totalExp is raised only in the block below. Otherwise it stays 0, and
                        // the marker's health later falls to the floor given by the 50000 term.
                        float totalExp = 0;

                        // && binds tighter than ||, so this reads as (both sides empty and at
                        // least one object scanned) or systemDone.
                        if (enemyValue == 0 && ownerValue == 0 && sensorObjects.Count > 0 || systemDone)
                        {
                            // If no ships remain, ignore damage from original start values.

                            for (int i = 0; i < currentSystem.currentBattle.startValues.Count; i++)
                            {
                                // Only add values from start value associated with failed owner
                                if (currentSystem.currentBattle.battleWinner != currentSystem.currentBattle.startValues[i].owner)
                                {
                                    // totalExp starts as the sum of every start value whose owner
                                    // is not the recorded battleWinner.
                                    totalExp += currentSystem.currentBattle.startValues[i].value;
                                }
                            }

                            for (int i = 0; i < currentSystem.currentBattle.startValues.Count; i++)
                            {
                                float currentValue = 0;

                                // Go through all starting ids and remove battle xp which was already collected
                                for (int j = 0; j < currentSystem.currentBattle.startValues[i].startingIDs.Count; j++)
                                {
                                    // Each starting id is looked up in game.ActiveObjects and
                                    // counted only if it also appears in sensorObjects. Units that
                                    // died or left the sub-system therefore add nothing to
                                    // currentValue.
                                    int objIndex = game.FindObjectWithIndex(currentSystem.currentBattle.startValues[i].startingIDs[j]);

                                    if (objIndex != -1)
                                    {
                                        for (int k = 0; k < sensorObjects.Count; k++)
                                        {
                                            if (sensorObjects[k].id == game.ActiveObjects[objIndex].id)
                                            {
                                                currentValue += game.ActiveObjects[objIndex].expValue * (game.ActiveObjects[objIndex].currentHealth / game.ActiveObjects[objIndex].maxHealth);
                                            }
                                        }
                                    }
                                }
                                
                                // remainingValue is how much the start value has lost. For the
                                // winner's entries, three quarters of that loss is taken off
                                // totalExp. For example, losers start at 1000 and the winner
                                // started at 400 and keeps 200, so the loss is 200 and the total
                                // becomes 1000 − 0.75 × 200 = 850.
                                float remainingValue = currentSystem.currentBattle.startValues[i].value - currentValue;

                                if (currentSystem.currentBattle.battleWinner == currentSystem.currentBattle.startValues[i].owner)
                                {
                                    totalExp -= remainingValue * 0.75f;
                                }

                                // The clamp runs after each start value, so the next deduction
                                // starts from 0 rather than from a negative total.
                                if (totalExp < 0)
                                    totalExp = 0;
                            }
                        }

                        // Check for battle finished
                        if (enemyValue == 0 && ownerValue == 0 && sensorObjects.Count > 0 || systemDone)
                        {
                            // The same territoryChangeTimer reset as in a win is applied when the
                            // whole battle is over.
                            currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                            battleFinished = true;

                            // Reset all docked fleets if no more battle events present
                            if (game.FindSolarSystemWithIndex(subSystem) == game.level1.visibleSystem && game.level1.solarSystems[systemIndex].dockedFleets.Count > 0)
                            {
                                for (int i = 0; i < game.level1.solarSystems[systemIndex].dockedFleets.Count; i++)
                                {
                                    game.level1.solarSystems[systemIndex].dockedFleets[i].waitingForContainedObjects = false;
                                    game.level1.solarSystems[systemIndex].dockedFleets[i].fleetImmuneTimer = game.level1.solarSystems[systemIndex].dockedFleets[i].fleetImmuneMax;
                                    if (game.level1.solarSystems[systemIndex].dockedFleets[i].owner != owner)
                                    {
                                        game.level1.solarSystems[systemIndex].dockedFleets[i].justLostBattleTimer = game.level1.solarSystems[systemIndex].dockedFleets[i].fleetImmuneMax * 2;
                                    }
                                }

                                game.level1.solarSystems[systemIndex].dockedFleets.Clear();
                            }
                        }

                        // Kill off any remaining fleet portals
                        if (currentSystem.currentBattle.battleFinished)
                        {
                            // This reads the battle object's flag, which the win branches set, so
                            // any remaining portals become destructible and are set to 0 health
                            // once a side has won.
                            for (int i = 0; i < sensorObjects.Count; i++)
                            {
                                if (sensorObjects[i].typeOfObject == "fleetPortal")
                                {
                                    sensorObjects[i].currentHealth = 0;
                                    sensorObjects[i].isIndestructible = false;
                                }
                            }
                        }

                        // So the marker doesn't immediately go away
                        if (enemyValue > 0 || ownerValue > 0)
                        {
                            // While either side still has value, health and influence become
                            // sqrt(totalExp + 50000) × 300. With totalExp 0 that is about 223.6 ×
                            // 300 ≈ 67082; with 850 it is about 225.5 × 300 ≈ 67650. If both sides
                            // are at 0, the previous values stay.
                            currentHealth = (float)Math.Sqrt(totalExp + 50000f) * 300;
                            maxHealth = (float)Math.Sqrt(totalExp + 50000f) * 300;
                            influenceRadius = currentHealth;
                            maxInfluenceRadius = maxHealth;
                        }
                    }
                }
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Every pass uses a blend that multiplies the source colour by its alpha and discards the
        /// destination, and every pass has depth testing off. Each draw therefore replaces what
        /// lies behind it, regardless of depth.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState dss = new DepthStencilState();
            BlendState abr = new BlendState();

            abr.ColorSourceBlend = Blend.SourceAlpha;
            abr.ColorDestinationBlend = Blend.Zero;
            abr.AlphaSourceBlend = Blend.SourceAlpha;
            abr.AlphaDestinationBlend = Blend.Zero;
            abr.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = abr;

            dss = new DepthStencilState();
            dss = DepthStencilState.None;
            graphicsDevice.DepthStencilState = dss;

            // Bone transforms are taken once from objectModel. The selection and cylinder models
            // reuse them through each of their meshes' parent bone index.
            Matrix[] modelTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    // The world matrix applies scale, then yaw/pitch/roll from directionRadians (Y
                    // as yaw, X as pitch, Z as roll), then translation to position.
                    currentEffect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    currentEffect.View = View;
                    currentEffect.Projection = Projection;

                    // Also, calculate the billboards 2d location
                    Vector3 testPosition = Vector3.Zero;
                    // Projecting the local origin through the world matrix gives the marker's
                    // screen point. visible is recomputed every draw and is true only while that
                    // point lies strictly inside the viewport.
                    testPosition = graphicsDevice.Viewport.Project(testPosition, Projection, View, currentEffect.World);
                    screenPosition.X = testPosition.X;
                    screenPosition.Y = testPosition.Y;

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

            if (isSelected && isSelectable)
            {
                abr = new BlendState();

                abr.ColorSourceBlend = Blend.SourceAlpha;
                abr.ColorDestinationBlend = Blend.Zero;
                abr.AlphaSourceBlend = Blend.SourceAlpha;
                abr.AlphaDestinationBlend = Blend.Zero;
                abr.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = abr;

                dss = new DepthStencilState();
                dss = DepthStencilState.None;
                graphicsDevice.DepthStencilState = dss;

                foreach (ModelMesh mesh in game.selectionModel.Meshes)
                {
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        // The ring is green for "player" markers and red for any other owner.
                        if (owner == "player")
                        {
                            currentEffect.DiffuseColor = new Vector3(Color.Green.R, Color.Green.G, Color.Green.B);
                        }
                        else
                        {
                            currentEffect.DiffuseColor = new Vector3(Color.Red.R, Color.Red.G, Color.Red.B);
                        }
                        currentEffect.EnableDefaultLighting();

                        // With the Initialize values, the ring scale is 20 × 35 × 0.1 = 70.
                        currentEffect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(20f * size * selectionSize) *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                            Matrix.CreateTranslation(position);
                        currentEffect.View = View;
                        currentEffect.Projection = Projection;
                    }

                    mesh.Draw();
                }
            }

            // Draw cylinder for battle marker
            float distanceToCamera = 0;
            if (game != null)
            {
                // distanceToCamera stays 0 when there is no game reference.
                distanceToCamera = Vector3.Distance(position, game.cameraPosition);
            }

            abr = new BlendState();

            abr.ColorSourceBlend = Blend.SourceAlpha;
            abr.ColorDestinationBlend = Blend.Zero;
            abr.AlphaSourceBlend = Blend.SourceAlpha;
            abr.AlphaDestinationBlend = Blend.Zero;
            abr.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = abr;

            dss = new DepthStencilState();
            dss = DepthStencilState.None;
            graphicsDevice.DepthStencilState = dss;

            // Draw Rally Cylinder Up
            {
                foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                {
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        PlayerData tempPlayerData = new PlayerData();
                        // Cylinder colour comes from the owner's PlayerData.
                        tempPlayerData = game.level1.getPlayerData(owner);

                        currentEffect.DiffuseColor = new Vector3(tempPlayerData.color.R, tempPlayerData.color.G, tempPlayerData.color.B);

                        currentEffect.Alpha = 1f;
                        // Unselected markers fade in with distance: alpha = (d − 250000) / 1000000
                        // × 0.25. That gives 0.25 at d = 1250000, reaches the 0.35 cap at 1650000,
                        // and is negative closer than 250000. Selected markers start at 1 and are
                        // capped to 0.35.
                        if (isSelected == false)
                        {
                            currentEffect.Alpha = (distanceToCamera - 250000) / 1000000;
                            currentEffect.Alpha = currentEffect.Alpha * 0.25f;
                        }
                        if (currentEffect.Alpha > 0.35)
                        {
                            currentEffect.Alpha = 0.35f;
                        }

                        // Dividing by 128 brings the 0–255 colour bytes down: at alpha 0.35 a
                        // component of 255 becomes about 0.70.
                        currentEffect.DiffuseColor *= (currentEffect.Alpha / 128);

                        float tempScale = 10f * size * selectionSize;
                        Vector3 scaleVector = new Vector3(tempScale, tempScale, tempScale);
                        // The upward height factor is 5 × (layerSpacing − position.Y) /
                        // layerSpacing. With tempScale 10 × 35 × 0.1 = 35, the Y scale is 175 at Y
                        // = 0 and 0 at Y = layerSpacing.
                        scaleVector.Y = scaleVector.Y * (5.0f * ((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing));
                        currentEffect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(scaleVector) *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0f, 0f) *
                            Matrix.CreateTranslation(position);
                        currentEffect.View = View;
                        currentEffect.Projection = Projection;
                    }

                    mesh.Draw();
                }
            }

            // Draw Rally Cylinder Down
            {
                foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                {
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        PlayerData tempPlayerData = new PlayerData();
                        // Uses the same colour, fade and cap rules as the upward cylinder.
                        tempPlayerData = game.level1.getPlayerData(owner);

                        currentEffect.DiffuseColor = new Vector3(tempPlayerData.color.R, tempPlayerData.color.G, tempPlayerData.color.B);

                        currentEffect.Alpha = 1f;
                        if (isSelected == false)
                        {
                            currentEffect.Alpha = (distanceToCamera - 250000) / 1000000;
                            currentEffect.Alpha = currentEffect.Alpha * 0.25f;
                        }
                        if (currentEffect.Alpha > 0.35)
                        {
                            currentEffect.Alpha = 0.35f;
                        }

                        currentEffect.DiffuseColor *= (currentEffect.Alpha / 128);

                        float tempScale = 10f * size * selectionSize;
                        Vector3 scaleVector = new Vector3(tempScale, tempScale, tempScale);
                        // The downward height factor is 5 × (position.Y + layerSpacing) /
                        // layerSpacing: 5 × tempScale at Y = 0, 0 at Y = −layerSpacing, and 10 ×
                        // tempScale at Y = layerSpacing.
                        scaleVector.Y = scaleVector.Y * (5.0f * ((position.Y - (-currentSystem.layerSpacing)) / currentSystem.layerSpacing));
                        currentEffect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(scaleVector) *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0f, 0f) *
                            Matrix.CreateTranslation(position);
                        currentEffect.View = View;
                        currentEffect.Projection = Projection;
                    }

                    mesh.Draw();
                }
            }
        }
    }
}
