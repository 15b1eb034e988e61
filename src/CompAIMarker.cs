/*
 * Implements a battle marker object that decides who holds a sub-system and draws itself with a
 * selection ring and vertical height cylinders. UpdateSubSystem scans every object in the
 * sub-system's grid and counts combatants for "player" and for any other owner. When one side has
 * none, it hands the marker to the other, ends the current battle and moves the winners' fleet
 * members back into solarSystems[0]; with nobody left in the visible sub-system it releases all
 * docked fleets. Draw renders the marker without depth testing, updates visible from its screen
 * position, and adds the ring and cylinders tinted by owner.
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
    public class CompAIMarker : GameObject
    {
        public int markerOwner;
        public int markerTarget;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            hasShields = false;
            typeOfObject = "compAIMarker";

            objectModel = content.Load<Model>("M\\battleMarker");
            size = 35f;

            maxHealth = 100f;
            currentHealth = 100f;

            isSelectable = true;
            modelRadius = 3000f;
            selectionSize = 0.1f;
            healthBarSize = 0f;

            visible = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            // influenceRadius is set after base.Initialize, so this value holds whatever the base
            // setup assigns.
            influenceRadius = 200000f;
        }
        public override void UpdateSubSystem(AdjustedGameTime gameTime)
        {
            // Only markers linked to a sub-system take part; subSystem is used directly as an
            // index into solarSystems.
            if (hasSubSystem)
            {
                //loseconditions
                List<GameObject> objectsInRange = game.level1.solarSystems[subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[subSystem].objectGrid.boundingBox);
                // Fleet portals and celestial bodies are left out of both counts. otherPlayer ends
                // as the owner of the last non-player object scanned, or stays "player" if none is
                // found.
                int numPlayerObjects = 0;
                int numOtherObjects = 0;
                string otherPlayer = "player";
                for (int i = 0; i < objectsInRange.Count; i++)
                {
                    if (objectsInRange[i].owner == "player" && objectsInRange[i].typeOfObject != "fleetPortal" && !objectsInRange[i].isCelestialBody)
                    {
                        numPlayerObjects += 1;
                    }
                    if (objectsInRange[i].owner != "player" && objectsInRange[i].typeOfObject != "fleetPortal" && !objectsInRange[i].isCelestialBody)
                    {
                        numOtherObjects += 1;
                        otherPlayer = objectsInRange[i].owner;
                    }
                }
                // Defeat branch: the player has nothing left while another owner still does, so
                // the marker, the battle result and the evacuation all go to otherPlayer.
                if (numPlayerObjects == 0 && numOtherObjects > 0)
                {
                    for (int i = 0; i < objectsInRange.Count; i++)
                    {
                        // These steps run inside the object loop, so owner, battleFinished,
                        // battleWinner and the menu reset are applied once per object in range,
                        // with the same values each time.
                        owner = otherPlayer;
                        game.level1.solarSystems[subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[subSystem].objectGrid.boundingBox);

                        if (currentSystem.currentBattle != null)
                        {


                            currentSystem.currentBattle.battleFinished = true;
                            currentSystem.currentBattle.battleWinner = otherPlayer;

                            game.mainInterface.battleMenu.ResetBattleMenu();

                        }

                        // Each winning-owner object that belongs to a fleet is handled here.
                        // Combat objects are removed from the grid of the system they are in,
                        // given solarSystems[0] as their system along with their selection
                        // objects, and added to that system's grid. Fleet-owned portals and
                        // celestial bodies get zero health instead.
                        if (objectsInRange[i].owner == otherPlayer)
                        {
                            if (objectsInRange[i].parentFleet != null)
                            {
                                if (objectsInRange[i].typeOfObject != "fleetPortal" && !objectsInRange[i].isCelestialBody)
                                {
                                    // Removal looks up the object's own systemID through
                                    // FindSolarSystemWithIndex, so it works from the system the
                                    // object records rather than from subSystem.
                                    game.level1.solarSystems[game.FindSolarSystemWithIndex(objectsInRange[i].currentSystem.systemID)].objectGrid.RemoveID(objectsInRange[i]);
                                    objectsInRange[i].currentSystem = game.level1.solarSystems[0];
                                    for (int u = 0; u < objectsInRange[i].selectionObjects.Count; u++)
                                    {
                                        objectsInRange[i].selectionObjects[u].currentSystem = game.level1.solarSystems[0];
                                    }
                                    
                                    game.level1.solarSystems[0].objectGrid.AddID(objectsInRange[i]);
                                    
                                }
                                else
                                {
                                    objectsInRange[i].currentHealth = 0f;
                                }
                                // This flag on the parent fleet is cleared for both kinds of
                                // object, so the fleet no longer waits on them.
                                objectsInRange[i].parentFleet.waitingForContainedObjects = false;
                            }
                        }
                    }
                }
                // Victory branch: only player objects remain. otherPlayer was never reassigned in
                // the scan, so battleWinner is set to "player". The evacuation below mirrors the
                // defeat branch for player-owned fleet members.
                if (numOtherObjects == 0 && numPlayerObjects > 0)
                {
                    owner = "player";
                    game.level1.solarSystems[subSystem].objectGrid.FindObjectsInRange(game.level1.solarSystems[subSystem].objectGrid.boundingBox);

                    if (currentSystem.currentBattle != null)
                    {


                        currentSystem.currentBattle.battleFinished = true;
                        currentSystem.currentBattle.battleWinner = otherPlayer;

                        game.mainInterface.battleMenu.ResetBattleMenu();

                    }
                    // Unlike the defeat branch, the battle is ended once before this loop, not
                    // once per object.
                    for (int i = 0; i < objectsInRange.Count; i++)
                    {
                        if (objectsInRange[i].owner == "player")
                        {
                            if (objectsInRange[i].parentFleet != null)
                            {
                                if (objectsInRange[i].typeOfObject != "fleetPortal" && !objectsInRange[i].isCelestialBody)
                                {
                                    game.level1.solarSystems[game.FindSolarSystemWithIndex(objectsInRange[i].currentSystem.systemID)].objectGrid.RemoveID(objectsInRange[i]);
                                    objectsInRange[i].currentSystem = game.level1.solarSystems[0];
                                    for (int u = 0; u < objectsInRange[i].selectionObjects.Count; u++)
                                    {
                                        objectsInRange[i].selectionObjects[u].currentSystem = game.level1.solarSystems[0];
                                    }
                                    
                                    game.level1.solarSystems[0].objectGrid.AddID(objectsInRange[i]);
                                    
                                }
                                else
                                {
                                    objectsInRange[i].currentHealth = 0f;
                                }
                                objectsInRange[i].parentFleet.waitingForContainedObjects = false;
                            }
                        }
                    }
                }
                // Empty branch: nobody remains and the sub-system is the one shown, so every
                // docked fleet stops waiting on contained objects and the list is emptied. When
                // both sides still have objects, none of the three branches runs and the battle
                // goes on.
                if (numOtherObjects == 0 && numPlayerObjects == 0 && game.FindSolarSystemWithIndex(subSystem) == game.level1.visibleSystem)
                {
                    if (game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Count > 0)
                    {
                        for (int i = 0; i < game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Count; i++)
                        {
                            game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets[i].waitingForContainedObjects = false;
                        }
                        game.level1.solarSystems[game.FindSolarSystemWithIndex(subSystem)].dockedFleets.Clear();
                    }
                }
            }
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            #region DefaultSetup
            // Blend output is source colour times source colour with the destination discarded.
            // Depth testing is off, so the marker is drawn over whatever is already on screen.
            DepthStencilState depthState = new DepthStencilState();
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceColor;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.SourceColor;
            blendState.AlphaDestinationBlend = Blend.Zero;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;

            depthState = new DepthStencilState();
            depthState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthState;
            #endregion
            // Absolute bone transforms place each mesh before the scale, yaw-pitch-roll and
            // translation built from size, directionRadians and position.
            Matrix[] terrainTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(terrainTransforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.World = terrainTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.size)
                        * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *

                    Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 projectedPosition = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                    // Only the second projection is kept: Vector3.Zero run through effect.World,
                    // which already includes the translation to position, gives the screen point
                    // of the marker's origin.
                    projectedPosition = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                    screenPosition.X = projectedPosition.X;
                    screenPosition.Y = projectedPosition.Y;

                    effect.DiffuseColor = color;

                    // visible is true only when that point lies strictly inside the viewport; with
                    // several effects, the last one sets the flag.
                    if (screenPosition.X > 0f && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0f && screenPosition.Y < graphicsDevice.Viewport.Height)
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
            // The selection ring is drawn green for the player's marker and red otherwise. It is
            // scaled by 20 × size × selectionSize, which is 20 × 35 × 0.1 = 70 with the values
            // from Initialize.
            if (isSelected && isSelectable == true)
            {
                #region DefaultSetup
                blendState = new BlendState();
                blendState.ColorSourceBlend = Blend.SourceColor;
                blendState.ColorDestinationBlend = Blend.Zero;
                blendState.AlphaSourceBlend = Blend.SourceColor;
                blendState.AlphaDestinationBlend = Blend.Zero;
                blendState.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blendState;

                depthState = new DepthStencilState();
                depthState = DepthStencilState.None;
                graphicsDevice.DepthStencilState = depthState;
                #endregion

                foreach (ModelMesh mesh in game.selectionModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        if (owner == "player")
                        {
                            effect.DiffuseColor = new Vector3(Color.Green.R, Color.Green.G, Color.Green.B);
                        }
                        else
                        {
                            effect.DiffuseColor = new Vector3(Color.Red.R, Color.Red.G, Color.Red.B);
                        }
                        effect.EnableDefaultLighting();
                        effect.World = terrainTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(20 * size * selectionSize) *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                            Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }

            // Distance from the camera stays zero when game is null and drives the cylinder fade
            // below.
            float distanceFromCamera = 0f;
            PlayerData playerData;
            if (game != null)
            {
                distanceFromCamera = Vector3.Distance(position, game.cameraPosition);
            }
            #region DefaultSetup
            blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceColor;
            blendState.ColorDestinationBlend = Blend.Zero;
            blendState.AlphaSourceBlend = Blend.SourceColor;
            blendState.AlphaDestinationBlend = Blend.Zero;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;

            depthState = new DepthStencilState();
            depthState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthState;
            #endregion

            // Two cylinders, one upward and one downward, are tinted with the owner's colour from
            // getPlayerData and faded by camera distance.
            foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    playerData = new PlayerData();
                    playerData = game.level1.getPlayerData(owner);

                    effect.DiffuseColor = new Vector3(playerData.color.R, playerData.color.G, playerData.color.B);
                    effect.Alpha = 1;
                    // Selected markers start at alpha 1; others use (distance − 250000) / 1000000
                    // × 0.25, so 1250000 gives 0.25. Any result above 0.35 is capped, which
                    // includes the selected case.
                    if (isSelected == false)
                    {
                        effect.Alpha = (distanceFromCamera - 250000f) / 1000000f;
                        effect.Alpha *= 0.25f;
                    }
                    if (effect.Alpha > 0.35)
                    {
                        effect.Alpha = 0.35f;
                    }

                    // The colour is scaled by alpha / 128: a 255 component at alpha 0.35 becomes
                    // about 0.70.
                    effect.DiffuseColor *= effect.Alpha / 128f;
                    float selectionSizeCalc = 10 * size * selectionSize;
                    Vector3 selectionVector = new Vector3(selectionSizeCalc, selectionSizeCalc, selectionSizeCalc);
                    // Height is 5 × (layerSpacing − Y) / layerSpacing times the base 10 × size ×
                    // selectionSize, which is 35 here. At Y = 0 the factor is 5, and it reaches 0
                    // at Y = layerSpacing.
                    selectionVector.Y = selectionVector.Y * (5 * ((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing));
                    // Only yaw is applied, so the cylinders stay vertical whatever the marker's
                    // pitch and roll.
                    effect.World = terrainTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(selectionVector) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *

                    Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }

            foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    playerData = new PlayerData();
                    playerData = game.level1.getPlayerData(owner);

                    effect.DiffuseColor = new Vector3(playerData.color.R, playerData.color.G, playerData.color.B);
                    effect.Alpha = 1;
                    if (isSelected == false)
                    {
                        effect.Alpha = (distanceFromCamera - 250000f) / 1000000f;
                        effect.Alpha *= 0.25f;
                    }
                    if (effect.Alpha > 0.35)
                    {
                        effect.Alpha = 0.35f;
                    }

                    effect.DiffuseColor *= effect.Alpha / 128f;
                    float selectionSizeCalc = 10 * size * selectionSize;
                    Vector3 selectionVector = new Vector3(selectionSizeCalc, selectionSizeCalc, selectionSizeCalc);
                    // The downward factor is 5 × (Y + layerSpacing) / layerSpacing, which is 5 at
                    // Y = 0 and 0 at Y = −layerSpacing; the two factors always add up to 10.
                    selectionVector.Y = selectionVector.Y * (5 * ((position.Y - -currentSystem.layerSpacing) / currentSystem.layerSpacing));
                    effect.World = terrainTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(selectionVector) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *

                    Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }

        }
    }
}
