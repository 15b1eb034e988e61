/*
 * Holds a serializable save record for a campaign node and a campaign battle marker. Once its
 * system's current battle targets this marker and the countdown has run out, CampaignMarker sums
 * each side's health-weighted experience value in its linked subsystem. It declares the side left
 * standing the winner, moves that side's fleet ships into solar system 0 and closes the battle. It
 * then sizes its health and influence radius from the losers' starting value minus a share of what
 * the winner lost. Draw renders the marker, updates its on-screen visibility flag, and adds a
 * selection ring and vertical cylinders coloured by owner.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using Microsoft.Xna.Framework.Input.Touch;

using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Plain data record whose public parameterless constructor lets XmlSerializer rebuild it.
    /// </summary>
    [Serializable]
    public class CampaignSaveNodeData
    {
        public bool visited = false;
        public int inSeed = 0;
        public CampaignNodeProperties inProperties;
        public int currentDialogueScreen = 0;
        public CampaignSaveNodeData()
        {

        }
    }

    public class CampaignMarker : GameObject
    {
        public int markerOwner = 0;
        public int markerTarget = 0;
        /// <summary>
        /// Set true by UpdateSubSystem when it decides the battle in this marker's subsystem is
        /// over; nothing in this class clears it.
        /// </summary>
        public bool battleFinished = false;
        /// <summary>
        /// Marker values are assigned before base.Initialize runs, and influenceRadius is assigned
        /// after it, so whatever the base puts there is replaced by 50000.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;
            typeOfObject = "campaignMarker";
            objectModel = content.Load<Model>("M\\battleMarker");
            size = 35.0f;
            maxHealth = 100.0f;
            currentHealth = 100.0f;
            isSelectable = true;
            modelRadius = 3000.0f;
            selectionSize = 0.1f;
            healthBarSize = 0.0f;
            visible = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            influenceRadius = 50000.0f;
        }

        /// <summary>
        /// Resolution runs only when all of these hold: a current battle exists, it is a marker
        /// battle aimed at this marker's id, its countdown is at or below zero, it has start
        /// values, hasSubSystem is set, and the linked subsystem is the visible one.
        /// </summary>
        public override void UpdateSubSystem(AdjustedGameTime gameTime)
        {
            // Both sides start as "player". The attacker changes only when no start value belongs
            // to the player, and then it is the first start value's owner, so any battle with the
            // player in it treats the player as the attacker.
            string attackingFleetOwner = "player"; 
            string defendingFleetOwner = "player"; 
            bool basicResult = false;
            if (currentSystem.currentBattle != null)
            {
                if (currentSystem.currentBattle.isBattleMarker && currentSystem.currentBattle.battleMarker.id == id && currentSystem.currentBattle.battleCountdownTimer <= 0)
                {
                    if (currentSystem.currentBattle.startValues.Count > 0)
                    {
                        basicResult = true;
                        bool ownerPlayer = false;
                        for (int i = 0; i < currentSystem.currentBattle.startValues.Count; i++)
                        {
                            if (currentSystem.currentBattle.startValues[i].owner == "player")
                            {
                                ownerPlayer = true;
                            }
                        }
                        if (!ownerPlayer)
                        {
                            attackingFleetOwner = currentSystem.currentBattle.startValues[0].owner;
                        }
                    }
                }
            }

            // This check compares visibleSystem with subSystem directly, while the docked-fleet
            // step below compares it with FindSolarSystemWithIndex(subSystem).
            bool visibleMarker = false; 
            if (game.level1.visibleSystem == subSystem)
            {
                visibleMarker = true;
            }


            if (hasSubSystem && basicResult && visibleMarker) 
            {             
                float attackingValue = 0;
                float defendingValue = 0;
                // Every object in the subsystem grid's full bounding box is gathered once here,
                // and all the steps below reuse this list.
                List<GameObject> objectsInBoundingBox = game.level1.solarSystems[this.subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[this.subSystem].objectGrid.boundingBox);
                for (int i = 0; i < objectsInBoundingBox.Count; i++)
                {
                    // Fleet portals and celestial bodies never count towards either side.
                    if (objectsInBoundingBox[i].owner == attackingFleetOwner && objectsInBoundingBox[i].typeOfObject != "fleetPortal" && !objectsInBoundingBox[i].isCelestialBody)
                    {
                        // Each object counts as expValue scaled by its remaining health: an object
                        // worth 200 at 30 of 60 health adds 100.
                        attackingValue += objectsInBoundingBox[i].expValue * (objectsInBoundingBox[i].currentHealth / objectsInBoundingBox[i].maxHealth);
                    }
                    // Every owner other than the attacker is pooled into one defending total, and
                    // defendingFleetOwner ends as the owner of the last such object in the list.
                    if(objectsInBoundingBox[i].owner != attackingFleetOwner && objectsInBoundingBox[i].typeOfObject != "fleetPortal" && !objectsInBoundingBox[i].isCelestialBody)
                    {                        
                        defendingValue += (objectsInBoundingBox[i].expValue * (objectsInBoundingBox[i].currentHealth / objectsInBoundingBox[i].maxHealth));
                        defendingFleetOwner = objectsInBoundingBox[i].owner;
                    }
                }
                // Attackers are gone while defenders remain, so the defender wins. The block runs
                // once per gathered object: the battle-closing step is reached on every pass,
                // while the move applies only to the object at objectIterator.
                if (attackingValue == 0 && defendingValue != 0)
                {
                    for (int objectIterator = 0; objectIterator < objectsInBoundingBox.Count; objectIterator++)
                    {                        
                        // The marker takes the winner as its owner, and Draw uses that owner to
                        // colour the cylinders.
                        owner = defendingFleetOwner;
                        List<GameObject> objectsInRange = game.level1.solarSystems[this.subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[this.subSystem].objectGrid.boundingBox);
                        {
                            
                            {
                                if (currentSystem.currentBattle != null)
                                {
                                    // Restarts the grid's territory change timer from its maximum
                                    // and records the defender as winner before the battle menu is
                                    // reset.
                                    currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                                    this.battleFinished = true;
                                    currentSystem.currentBattle.battleFinished = true;
                                    currentSystem.currentBattle.battleWinner = defendingFleetOwner;
                                    game.mainInterface.battleMenu.ResetBattleMenu();
                                }

                                {
                                    if (objectsInBoundingBox[objectIterator].owner == defendingFleetOwner)
                                    {
                                        // Only objects that belong to a fleet are handled. Ships
                                        // leave this subsystem for solar system 0, while a fleet
                                        // portal or celestial body in the fleet is set to health 0
                                        // instead.
                                        if (objectsInBoundingBox[objectIterator].parentFleet != null)
                                        {                                            
                                            if(objectsInBoundingBox[objectIterator].typeOfObject != "fleetPortal" && !objectsInBoundingBox[objectIterator].isCelestialBody)
                                            {
                                                // The grid is looked up through the object's own
                                                // current system, and the object is removed from it
                                                // before currentSystem changes, so RemoveID runs on
                                                // the grid the object was actually in.
                                                int targetSystem = game.FindSolarSystemWithIndex(objectsInBoundingBox[objectIterator].currentSystem.systemID);
                                                game.level1.solarSystems[targetSystem].objectGrid.RemoveID(objectsInBoundingBox[objectIterator]);
                                                objectsInBoundingBox[objectIterator].currentSystem = game.level1.solarSystems[0];
                                                // Selection objects are moved to solar system 0
                                                // along with the object they belong to.
                                                for (int j = 0; j < objectsInBoundingBox[objectIterator].selectionObjects.Count; j++)
                                                {
                                                    objectsInBoundingBox[objectIterator].selectionObjects[j].currentSystem = game.level1.solarSystems[0];                                                    
                                                }
                                                game.level1.solarSystems[0].objectGrid.AddID(objectsInBoundingBox[objectIterator]);
                                            }
                                            else
                                            {
                                                objectsInBoundingBox[objectIterator].currentHealth = 0.0f;
                                            }
                                            // The fleet stops waiting for its members and gets a
                                            // fresh immunity period from fleetImmuneMax.
                                            objectsInBoundingBox[objectIterator].parentFleet.waitingForContainedObjects = false;
                                            objectsInBoundingBox[objectIterator].parentFleet.fleetImmuneTimer = objectsInBoundingBox[objectIterator].parentFleet.fleetImmuneMax;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                // Defenders are gone while attackers remain, so the attacker wins. The handling
                // mirrors the branch above, except that the battle is closed once, before the
                // loop. When both totals are zero, neither branch runs.
                if (defendingValue == 0 && attackingValue != 0)
                {
                    owner = attackingFleetOwner;
                    List<GameObject> objectsInRange = game.level1.solarSystems[this.subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[this.subSystem].objectGrid.boundingBox);
                    if (currentSystem.currentBattle != null)
                    {
                        currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                        this.battleFinished = true;
                        currentSystem.currentBattle.battleFinished = true;
                        currentSystem.currentBattle.battleWinner = attackingFleetOwner;
                        game.mainInterface.battleMenu.ResetBattleMenu();
                    }
                    for (int objectIterator = 0; objectIterator < objectsInBoundingBox.Count; objectIterator++)
                    {
                        if (objectsInBoundingBox[objectIterator].owner == attackingFleetOwner)
                        {
                            if (objectsInBoundingBox[objectIterator].parentFleet != null)
                            {
                                if (objectsInBoundingBox[objectIterator].typeOfObject != "fleetPortal" && !objectsInBoundingBox[objectIterator].isCelestialBody)
                                {
                                    int targetSystem = game.FindSolarSystemWithIndex(objectsInBoundingBox[objectIterator].currentSystem.systemID);
                                    game.level1.solarSystems[targetSystem].objectGrid.RemoveID(objectsInBoundingBox[objectIterator]);                                                    
                                    objectsInBoundingBox[objectIterator].currentSystem = game.level1.solarSystems[0];
                                    for (int j = 0; j < objectsInBoundingBox[objectIterator].selectionObjects.Count; j++)
                                    {
                                        objectsInBoundingBox[objectIterator].selectionObjects[j].currentSystem = game.level1.solarSystems[0];
                                    }
                                    game.level1.solarSystems[0].objectGrid.AddID(objectsInBoundingBox[objectIterator]);
                                }
                                else
                                {
                                    objectsInBoundingBox[objectIterator].currentHealth = 0.0f;
                                }
                                objectsInBoundingBox[objectIterator].parentFleet.waitingForContainedObjects = false;
                                objectsInBoundingBox[objectIterator].parentFleet.fleetImmuneTimer = objectsInBoundingBox[objectIterator].parentFleet.fleetImmuneMax;
                            }
                        }
                    }
                }
                // battlefinished stays true unless some battle event tied to this subsystem is
                // unfinished, so a subsystem with no associated events counts as finished.
                int targetSubSystem = game.FindSolarSystemWithIndex(this.subSystem);
                bool battlefinished = true;
                for (int i = 0; i < game.level1.solarSystems[targetSubSystem].associatedBattleEvents.Count;i++)
                {
                    if (!game.level1.solarSystems[targetSubSystem].associatedBattleEvents[i].battleFinished) { battlefinished = false; }
                }
                float totalLossRatio = 0;
                // Because && binds tighter than ||, this reads: (both totals zero and at least one
                // object gathered) or every associated event finished.
                if (defendingValue == 0 && attackingValue == 0 && objectsInBoundingBox.Count > 0 || battlefinished)
                {
                    

                    // The total starts as the sum of the start values of every side other than the
                    // recorded winner.
                    for (int i = 0; i < currentSystem.currentBattle.startValues.Count; i++)
                    {
                        if (currentSystem.currentBattle.battleWinner != currentSystem.currentBattle.startValues[i].owner)
                        {
                            totalLossRatio += currentSystem.currentBattle.startValues[i].value;
                        }
                    }
                    // For each side, winnerMaterialLosses is, despite its name, the
                    // health-weighted value of that side's starting objects that are still among
                    // the gathered objects, which is what survived.
                    for (int i = 0; i < currentSystem.currentBattle.startValues.Count; i++)
                    {
                        float winnerMaterialLosses = 0;
                        for (int j = 0; j < currentSystem.currentBattle.startValues[i].startingIDs.Count; j++)
                        {
                            int currentObject = game.FindObjectWithIndex(currentSystem.currentBattle.startValues[i].startingIDs[j]);
                            // FindObjectWithIndex returns -1 for ids no longer active, and those
                            // objects add nothing to the surviving value.
                            if (currentObject != -1)
                            {
                                for (int k = 0; k < objectsInBoundingBox.Count; k++)
                                {
                                    if (objectsInBoundingBox[k].id == game.ActiveObjects[currentObject].id)
                                    {
                                        winnerMaterialLosses += game.ActiveObjects[currentObject].expValue * (game.ActiveObjects[currentObject].currentHealth / game.ActiveObjects[currentObject].maxHealth);
                                    }
                                }
                            }
                        }
                        // Start value minus surviving value is what the side lost, and only the
                        // winner's loss is used: 75% of it is taken off the total, which is then
                        // clamped at 0. Example: loser started at 1000, winner started at 800 and
                        // kept 600, giving 1000 - 0.75 * 200 = 850.
                        float currentWinnerLossRatio = (currentSystem.currentBattle.startValues[i].value - winnerMaterialLosses);
                        if (currentSystem.currentBattle.battleWinner == currentSystem.currentBattle.startValues[i].owner)
                        {
                            totalLossRatio -= (currentWinnerLossRatio) * 0.75f;
                        }
                        if (totalLossRatio < 0)
                        {
                            totalLossRatio = 0;
                        }
                    }
                }
                // Same condition as above. Here it marks the marker finished and, only when this
                // subsystem is the visible one, releases every docked fleet there and empties
                // dockedFleets.
                if (defendingValue == 0 && attackingValue == 0 && objectsInBoundingBox.Count > 0 || battlefinished)
                {
                    currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;
                    this.battleFinished = true;
                    if (game.FindSolarSystemWithIndex(this.subSystem) == game.level1.visibleSystem)
                    {
                        if (game.level1.solarSystems[targetSubSystem].dockedFleets.Count > 0)
                        {
                            for (int i = 0; i < game.level1.solarSystems[targetSubSystem].dockedFleets.Count; i++)
                            {
                                game.level1.solarSystems[targetSubSystem].dockedFleets[i].waitingForContainedObjects = false;
                                game.level1.solarSystems[targetSubSystem].dockedFleets[i].fleetImmuneTimer = game.level1.solarSystems[targetSubSystem].dockedFleets[i].fleetImmuneMax;
                            }
                            game.level1.solarSystems[targetSubSystem].dockedFleets.Clear();
                        }
                    }
                }
                // Once the battle is finished, every fleet portal among the gathered objects is
                // made destructible and set to health 0.
                if (currentSystem.currentBattle.battleFinished)
                {
                    for (int i = 0; i < objectsInBoundingBox.Count; i++)
                    {
                        if (objectsInBoundingBox[i].typeOfObject == "fleetPortal")
                        {
                            objectsInBoundingBox[i].currentHealth = 0.0f;
                            objectsInBoundingBox[i].isIndestructible = false;
                        }
                    }
                }
                // Health grows with the square root of the loss total, plus 50000. With a total of
                // 850: sqrt(50850) ≈ 225.5, times 300 ≈ 67650. With 0 it is sqrt(50000) ≈ 223.6,
                // about 67082, which is also the result whenever the closing condition above did
                // not hold.
                if (defendingValue > 0 || attackingValue > 0)
                {
                    currentHealth = (((float)System.Math.Sqrt((double)(totalLossRatio + 50000.0f)) * 300.0f)) - 0.0f; 
                    this.maxHealth = (((float)System.Math.Sqrt((double)(totalLossRatio + 50000.0f)) * 300.0f)) - 0.0f;
                    // The influence radius and its maximum follow health, replacing the 50000 set
                    // in Initialize.
                    this.influenceRadius = currentHealth;
                    this.maxInfluenceRadius = maxHealth;
                }
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the marker model with alpha blending and no depth test, and refreshes
        /// screenPosition and visible from where the marker's centre projects. It then draws a
        /// selection ring when the marker is selected and selectable, and two owner-coloured
        /// cylinders in every case.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState previousDepthStencil = new DepthStencilState();
            BlendState previousBlendState = new BlendState();
            previousBlendState.ColorSourceBlend = Blend.SourceAlpha;
            previousBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            previousBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            previousBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            previousBlendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = previousBlendState;
            previousDepthStencil = new DepthStencilState();
            previousDepthStencil = DepthStencilState.None;
            graphicsDevice.DepthStencilState = previousDepthStencil;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    effect.View = View;
                    effect.Projection = Projection;
                    Vector3 temp = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                    // Projecting Vector3.Zero through the world matrix gives the marker's centre
                    // on screen, because the world matrix already translates to position.
                    temp = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                    screenPosition.X = temp.X;
                    screenPosition.Y = temp.Y;
                    // visible is true only when the centre lies strictly inside the viewport; a
                    // centre exactly on an edge counts as off-screen.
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
                previousBlendState = new BlendState();
                previousBlendState.ColorSourceBlend = Blend.SourceAlpha;
                previousBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
                previousBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                previousBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
                previousBlendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = previousBlendState;
                previousDepthStencil = new DepthStencilState();
                previousDepthStencil = DepthStencilState.None;
                graphicsDevice.DepthStencilState = previousDepthStencil;
                foreach (ModelMesh mesh in game.selectionModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        if (this.owner == "player")
                        {
                            effect.DiffuseColor = new Vector3((Color.Green.R), Color.Green.G, Color.Green.B);
                        }
                        else
                        {
                            effect.DiffuseColor = new Vector3((Color.Red.R), Color.Red.G, Color.Red.B);
                        }

                        effect.EnableDefaultLighting();
                        // The ring is scaled by 20 * size * selectionSize, which is 70 with the
                        // size 35 and selectionSize 0.1 set in Initialize.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(20.0f * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;

                    }
                    mesh.Draw();
                }
            }
            {
                // When game is null, cameraDistance stays 0, which gives unselected cylinders an
                // alpha of -0.0625.
                float cameraDistance = 0;
                if(game != null)
                {
                    cameraDistance = Vector3.Distance(position, game.cameraPosition);
                }

                previousBlendState = new BlendState();
                previousBlendState.ColorSourceBlend = Blend.SourceAlpha;
                previousBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
                previousBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                previousBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
                previousBlendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = previousBlendState;
                previousDepthStencil = new DepthStencilState();
                previousDepthStencil = DepthStencilState.None;
                graphicsDevice.DepthStencilState = previousDepthStencil;
                foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData pd = new PlayerData();
                        pd = game.level1.getPlayerData(owner);
                        effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                        effect.Alpha = 1.0f; 
                        if (!isSelected)
                        {
                            // Unselected cylinders fade in with distance: alpha = (d - 250000) /
                            // 1000000 * 0.25. That is 0.1 at d = 650000 and negative below 250000.
                            // Selected cylinders start at 1 and are capped like the rest.
                            effect.Alpha = (cameraDistance - 250000) / 1000000;
                            effect.Alpha *= 0.25f;
                        }
                        // Every alpha is capped at 0.35, which unselected cylinders reach from a
                        // distance of 1650000 on.
                        if (effect.Alpha > 0.35)
                        {
                            effect.Alpha = 0.35f;
                        }
                        // Colour is scaled by alpha / 128 after the cap, so at alpha 0.35 a
                        // channel value of 255 becomes about 0.70.
                        effect.DiffuseColor *= effect.Alpha / 128.0f;
                        float sizeFactor = 10.0f * size * selectionSize;
                        Vector3 scaleVec = new Vector3(sizeFactor, sizeFactor, sizeFactor);
                        // The upward cylinder's height follows the gap up to the next layer: 5 *
                        // (layerSpacing - y) / layerSpacing, which is 5 at y = 0 and 0 at y =
                        // layerSpacing.
                        scaleVec.Y = scaleVec.Y * (5.0f * (((currentSystem.layerSpacing - position.Y)) / currentSystem.layerSpacing));
                        // Only yaw is applied, so the cylinders stay vertical whatever the
                        // marker's pitch and roll.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(scaleVec) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0f, 0f) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;

                    }
                    mesh.Draw();
                }
                foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData pd = new PlayerData();
                        pd = game.level1.getPlayerData(owner);
                        effect.DiffuseColor = new Vector3(pd.color.R, pd.color.G, pd.color.B);
                        effect.Alpha = 1.0f;
                        if (!isSelected)
                        {
                            effect.Alpha = (cameraDistance - 250000) / 1000000;
                            effect.Alpha *= 0.25f;
                        }
                        if (effect.Alpha > 0.35)
                        {
                            effect.Alpha = 0.35f;
                        }
                        effect.DiffuseColor *= effect.Alpha / 128.0f;
                        float sizeFactor = 10.0f * size * selectionSize;
                        Vector3 scaleVec = new Vector3(sizeFactor, sizeFactor, sizeFactor);
                        // The downward cylinder's height follows the gap down to -layerSpacing: 5
                        // * (y + layerSpacing) / layerSpacing, which is 0 at y = -layerSpacing, 5
                        // at y = 0 and 10 at y = layerSpacing.
                        scaleVec.Y = scaleVec.Y * (5.0f * (((position.Y - (-currentSystem.layerSpacing))) / currentSystem.layerSpacing));
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(scaleVec) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0f, 0f) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
                if (rallyLines.objectModel != null)
                {
                    if (isSelected)
                    {

                    }
                }

            }
        }
    }
}
