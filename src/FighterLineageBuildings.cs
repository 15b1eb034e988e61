/*
 * Defines two game objects. One is a fighter-bay building that, once its ability is triggered,
 * spawns a fighter group and releases the group's members one by one along a launch line before
 * regrouping them. The other is a marker drawn as a translucent circle to flag a spot where an AI
 * player scouted enemies. In the bay, Update drives FireAbility every frame once the charge timer
 * runs out, and FireAbility calls FireAbilitySpawnProjectile once per launch. The bay keeps the
 * spawned group and the count of released members in fields between frames.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

//FighterLineage
namespace EmpyreanFrontier
{
    //FighterLineage
    public class FModuleFighterBay1 : ShipBuildingModule
    {
        /// <summary>
        /// Sets every field before base.Initialize runs, so the base class sees the final values.
        /// The health values written here are provisional, because both are replaced further down
        /// by the unit-type lookup.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0;
            superWeaponMaxTime = 0;
            // The ability waits 0.25 seconds after it is ordered, and the launch then lasts 1.25
            // seconds of game time.
            abilityModuleChargeTimerMax = 0.25f;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;

            abilityGroundRadius = 100000;

            abilityModuleEnergyCost = 50;

            abilityModuleFiringTimerMax = 1.25f;
            abilityModuleFiringTimer = abilityModuleFiringTimerMax;

            valueCredits = 20000;
            valueMetal = 40000;

            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true;
            isSelectable = true;
            canBuild = true;

            objectModel = content.Load<Model>(@"M\B\U\FFighterBay1");
            glassModel = content.Load<Model>(@"M\B\U\FFighterBay1Glass");
            objectGlassTextureString = "u1";

            maxHealth = 225000;
            currentHealth = 225000;

            speed = 1f;

            size = 10f;
            modelRadius = 8000;

            selectionSize = 0.25f;
            healthBarSize = 1.25f;

            // Starts the rally point 50000 units along -Z from the spawn position, and also uses
            // it as the first destination.
            rallyPoint = initPosition + new Vector3(0f, 0f, -50000);

            typeOfObject = "FFighterBay1";

            // Overwrites the hard-coded health above with the value registered for "FFighterBay1",
            // so the table entry decides health.
            UnitTypeInfo temp = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = temp.maxHealth;
            currentHealth = temp.maxHealth;

            destination = rallyPoint;
            maxRange = 125000;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // Counts the charge timer down in seconds. Once it reaches zero, FireAbility is called
            // on every frame until FireAbility clears superWeaponToldToFire and restores the
            // charge timer.
            if (superWeaponToldToFire == true)
            {
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
                if (abilityModuleChargeTimer <= 0)
                {
                    FireAbility();
                }
            }
            else
            {
                // While no launch is ordered, the spawned group is no longer treated as launching,
                // so FireAbility will not move it.
                tempHasSpawnedUnit = false;
            }
            base.Update(gameTime);
        }
        /// <summary>
        /// Launch state carried between frames: the group being launched, how many of its members
        /// have been released, and whether a launch has spawned a group.
        /// </summary>
        GameObject tempSpawnedUnit;
        int tempSelectionObjectToMove;
        bool tempHasSpawnedUnit;
        /// <summary>
        /// Runs one frame of the launch. It counts the firing timer down, spawns the group on the
        /// first frame, releases more members as the timer passes each threshold, pins unreleased
        /// members to the bay, and gathers everyone at their average position when the timer runs
        /// out.
        /// </summary>
        public void FireAbility()
        {
            // Checked before the decrement, so this only fires on the call after the timer has
            // already reached zero. It stops the ability and rearms the charge delay.
            if (abilityModuleFiringTimer <= 0)
            {
                abilityModuleChargeTimer = abilityModuleChargeTimerMax;
                superWeaponToldToFire = false;
            }

            // Keeping the previous value lets each check below detect the single frame on which
            // the timer crosses a threshold, so every event happens exactly once.
            float lastFiringTimer = abilityModuleFiringTimer;
            abilityModuleFiringTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f);
            // True only on the first frame of the launch, when the timer drops below its full
            // value.
            if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * 1.0f && lastFiringTimer >= abilityModuleFiringTimerMax * 1.0f)
            {
                FireAbilitySpawnProjectile();

                // Starts with one member released. On this same frame the i = 0 threshold below is
                // also 1.0 and is crossed, so two members actually leave on the first frame.
                tempSelectionObjectToMove = 1;
                tempHasSpawnedUnit = true;
            }
            if (tempSpawnedUnit != null && tempHasSpawnedUnit == true)
            {
                for (int i = 0; i < tempSpawnedUnit.selectionObjects.Count; i++)
                {
                    // Spreads the release thresholds from 1.0 down to 0.1 of the firing time. For
                    // example, with 10 members and a 1.25 s timer, member i leaves when the timer
                    // passes 1.25 × (1 − 0.09·i): 1.25, 1.1375, 1.025 and so on, down to 0.2375.
                    float tto = (1.0f - ((float)i / (float)tempSpawnedUnit.selectionObjects.Count * 0.9f));
                    if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * tto && lastFiringTimer >= abilityModuleFiringTimerMax * tto)
                    {
                        tempSelectionObjectToMove++;
                    }
                }

                // Keeps the released count inside the member list, so the loops below cannot index
                // past it.
                if (tempSelectionObjectToMove > tempSpawnedUnit.selectionObjects.Count)
                {
                    tempSelectionObjectToMove = tempSpawnedUnit.selectionObjects.Count;
                }

                Matrix tempUnitBuildingDirectionMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                Vector3 launchOffset = new Vector3(200000 * 1, 0, 0);
                // Members not yet released are held at the bay's position each frame. Setting
                // lastPosition as well keeps them from moving between frames.
                for (int i = tempSelectionObjectToMove; i < tempSpawnedUnit.selectionObjects.Count; i++)
                {
                    tempSpawnedUnit.selectionObjects[i].position = position;
                    tempSpawnedUnit.selectionObjects[i].lastPosition = position;
                }
                // Released members are sent every frame to a point 200000 units along the bay's
                // rotated -X axis. Each axis gets a jitter of -10000 to 9999 units.
                for (int i = 0; i < tempSelectionObjectToMove; i++)
                {
                    tempSpawnedUnit.selectionObjects[i].moveOrders.Clear();
                    // Seeding the generator with the member index gives each member the same
                    // jitter on every frame, so its repeated order always points at the same spot.
                    Random myRandom = new Random(i);
                    Vector3 orderPosition = position - Vector3.Transform(launchOffset + new Vector3(myRandom.Next(-10000, 10000), myRandom.Next(-10000, 10000), myRandom.Next(-10000, 10000)), tempUnitBuildingDirectionMatrix);
                    MoveOrder temp = new MoveOrder();
                    temp.destination = orderPosition;
                    temp.hasTarget = false;
                    temp.isPlayerOrder = true;
                    temp.isAttackMove = false;
                    tempSpawnedUnit.selectionObjects[i].moveOrders.Add(temp);
                }

                // Set on every launch frame while members are being placed individually. The flag
                // is cleared again in the finishing block below.
                tempSpawnedUnit.disableSelectionGroupMovement = true;
                tempSpawnedUnit.disableSelectionGroupMovementTimer = 1.0f;
            }
            // Runs on the frame the timer reaches zero, and once more on the next call before the
            // ability is stopped.
            if(abilityModuleFiringTimer <= 0)
            {
                //finish the building portion of the ability action
                if (tempSpawnedUnit != null && tempHasSpawnedUnit == true)
                {
                    tempSpawnedUnit.disableSelectionGroupMovement = false;

                    // Skipped for an empty group, which also avoids dividing by zero when
                    // averaging.
                    if (tempSpawnedUnit.selectionObjects.Count > 0)
                    {
                        Vector3 UnitsAveragePosition = new Vector3(0, 0, 0);
                        for (int i = 0; i < tempSpawnedUnit.selectionObjects.Count; i++)
                        {
                            UnitsAveragePosition += tempSpawnedUnit.selectionObjects[i].position;
                        }
                        UnitsAveragePosition /= (float)tempSpawnedUnit.selectionObjects.Count;
                        // Both the group and each member are ordered to the members' average
                        // position. The group's own position is then snapped there, so the group
                        // continues from where its members actually are.
                        tempSpawnedUnit.moveOrders.Clear();
                        MoveOrder temp = new MoveOrder();
                        temp.destination = UnitsAveragePosition;
                        temp.hasTarget = false;
                        temp.isPlayerOrder = true;
                        temp.isAttackMove = false;
                        tempSpawnedUnit.moveOrders.Add(temp);
                        for (int i = 0; i < tempSpawnedUnit.selectionObjects.Count; i++)
                        {
                            tempSpawnedUnit.selectionObjects[i].moveOrders.Clear();
                            temp = new MoveOrder();
                            temp.destination = UnitsAveragePosition;
                            temp.hasTarget = false;
                            temp.isPlayerOrder = true;
                            temp.isAttackMove = false;
                            tempSpawnedUnit.selectionObjects[i].moveOrders.Add(temp);
                        }

                        tempSpawnedUnit.position = UnitsAveragePosition;
                        tempSpawnedUnit.lastPosition = UnitsAveragePosition;
                    }
                }
            }
        }
        /// <summary>
        /// Creates the fighter group for one launch at the bay's position, registers it with the
        /// game and the system grid, then plays the launch sound and, if particles are enabled, a
        /// flash effect.
        /// </summary>
        public void FireAbilitySpawnProjectile()
        {
            //Find the position and matrix
            Matrix tempUnitBuildingDirectionMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
            Vector3 launchOffset = new Vector3(200000 * 1, 0, 0);
            Vector3 unitCreatePosition = position - Vector3.Transform(launchOffset, tempUnitBuildingDirectionMatrix);
            Random myRandom = new Random(game.RandomSeed());

            bool particlesEnabled = true;
            // A particle quality of 0 turns the visual effect off. The sound and the spawn happen
            // either way.
            if (game.gameSettings.particleQuality == 0)
            {
                particlesEnabled = false;
            }

            // abilityModuleType picks the group. Types 0 and 2 give UFighterGroup, types 1 and 3
            // give UHeavyFighterGroup, and types 2 and 3 also start with 100000 veterancy
            // experience. Any other value falls back to FighterGroup.
            if(abilityModuleType == 0)
            {
                tempSpawnedUnit = new UFighterGroup();
            }
            else if (abilityModuleType == 1)
            {
                tempSpawnedUnit = new UHeavyFighterGroup();
            }
            else if (abilityModuleType == 2)
            {
                tempSpawnedUnit = new UFighterGroup();
                tempSpawnedUnit.veterancyExp = 100000;
            }
            else if (abilityModuleType == 3)
            {
                tempSpawnedUnit = new UHeavyFighterGroup();
                tempSpawnedUnit.veterancyExp = 100000;
            }
            else
            {
                tempSpawnedUnit = new FighterGroup();
            }
            
            // Owner and system are assigned before Initialize, so the group's setup can use them.
            tempSpawnedUnit.owner = this.owner;
            tempSpawnedUnit.currentSystem = currentSystem;
            tempSpawnedUnit.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
            // Collapses all members onto the group's starting point, so every launch begins from
            // the bay.
            for (int i = 0; i < tempSpawnedUnit.selectionObjects.Count; i++)
            {
                tempSpawnedUnit.selectionObjects[i].position = tempSpawnedUnit.position;
                tempSpawnedUnit.selectionObjects[i].lastPosition = tempSpawnedUnit.position;
            }
            game.ActiveObjects.Add(tempSpawnedUnit);
            currentSystem.objectGrid.AddID(tempSpawnedUnit);

            firingSoundType = "Sounds\\SE\\rocket1";
            game.soundController.PlaySoundEffect(firingSoundType, this.position, 1.0f, 0, 5, false);
            if (particlesEnabled == true)
            {
                //Animations
                Vector3 forwardDirection = new Vector3(0, 0, 0);
                //Change it to forwards, by using the transform function
                forwardDirection = Vector3.Transform(new Vector3(-550 * this.size, 0, 0), tempUnitBuildingDirectionMatrix);
                SpriteEffectExplosion5 temp = new SpriteEffectExplosion5();
                game.ActiveSpriteEffects.Add(temp);
                // Damage and the upgrade flag are set before Initialize. The rate, lifespan and
                // fade are adjusted afterwards, so they change whatever Initialize produced.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + forwardDirection, directionRadians, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                // Halves the lifespan and starts the fade at half of the new lifespan. A lifespan
                // of 40 would become 20, with the fade starting at 10.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 255);
            }
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            //the drawing routine is in the base class
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
    // FighterLineage
    //Represents that an AI player scouted a position and found some enemies
    public class EnemyScoutedMarker : GameObject
    {
        /// <summary>
        /// Public data with no use in this class itself. markerAlpha is the opacity applied to
        /// every mesh in both draw methods.
        /// </summary>
        public int markerOwner;
        public int markerTarget;
        public Model objectModelMoving;
        public float markerAlpha = 1.0f;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;

            typeOfObject = "armyScoutedMarker";
            objectModel = content.Load<Model>(@"M\markerCircleEnemy");
            objectModelMoving = content.Load<Model>(@"M\markerCircleEnemyM");

            size = 100f;
            maxHealth = 100.0f;
            currentHealth = 100.0f;
            isSelectable = true;
            modelRadius = 3000;

            selectionSize = 0.1f;
            healthBarSize = 0.0f;

            visible = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Assigned after base.Initialize, so this radius takes the place of any value the base
            // class sets.
            influenceRadius = 200000;
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice,
                                  Matrix View, Matrix Projection)
        {
            // The custom blend state is replaced at once by BlendState.AlphaBlend, so normal alpha
            // blending is what takes effect. With depth testing off, the marker draws over
            // geometry, and later draws inherit both settings unless they reset them.
            DepthStencilState originalDepthState = new DepthStencilState();

            BlendState tempBlendState = new BlendState();
            tempBlendState.ColorSourceBlend = Blend.SourceAlpha;
            tempBlendState.ColorDestinationBlend = Blend.Zero;
            tempBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            tempBlendState.AlphaDestinationBlend = Blend.Zero;
            tempBlendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = tempBlendState;
            graphicsDevice.BlendState = BlendState.AlphaBlend;

            DepthStencilState tempDepthState = new DepthStencilState();
            tempDepthState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = tempDepthState;

            Matrix[] worldTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(worldTransforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {

                    currentEffect.DiffuseColor = color;
                    currentEffect.Alpha = markerAlpha;
                    // The order of the matrices is bone transform, uniform scale by size, rotation
                    // from directionRadians, then translation to the marker's position.
                    currentEffect.World = worldTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size)
                        * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                        * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    currentEffect.View = View;
                    currentEffect.Projection = Projection;
                    Vector3 tempPos = new Vector3();
                    tempPos = graphicsDevice.Viewport.Project(position, Projection, View, currentEffect.World);
                    Vector3 temp2 = Vector3.Zero;
                    // Projects the model's origin through the world matrix to find its screen
                    // point. The marker counts as visible only if that point lies strictly inside
                    // the viewport.
                    temp2 = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, currentEffect.World);
                    screenPosition.X = temp2.X;
                    screenPosition.Y = temp2.Y;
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
        }
        /// <summary>
        /// Works like Draw but uses the moving-marker model. Its scale keeps Y fixed at 100 while X
        /// and Z follow size, so the marker is only flattened or stretched when size is not 100.
        /// </summary>
        public void DrawMoving(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice,
                                  Matrix View, Matrix Projection)
        {
            DepthStencilState originalDepthState = new DepthStencilState();

            BlendState tempBlendState = new BlendState();
            tempBlendState.ColorSourceBlend = Blend.SourceAlpha;
            tempBlendState.ColorDestinationBlend = Blend.Zero;
            tempBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            tempBlendState.AlphaDestinationBlend = Blend.Zero;
            tempBlendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = tempBlendState;
            graphicsDevice.BlendState = BlendState.AlphaBlend;

            DepthStencilState tempDepthState = new DepthStencilState();
            tempDepthState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = tempDepthState;

            Matrix[] worldTransforms = new Matrix[objectModelMoving.Bones.Count];
            objectModelMoving.CopyAbsoluteBoneTransformsTo(worldTransforms);

            foreach (ModelMesh mesh in objectModelMoving.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {

                    currentEffect.DiffuseColor = color;
                    currentEffect.Alpha = markerAlpha;
                    // With the default size of 100 this scale is uniform (100, 100, 100), the same
                    // as in Draw.
                    currentEffect.World = worldTransforms[mesh.ParentBone.Index] * 
                        Matrix.CreateScale(new Vector3(size, 100.0f, size))
                        * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                        * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    currentEffect.View = View;
                    currentEffect.Projection = Projection;
                    Vector3 tempPos = new Vector3();
                    tempPos = graphicsDevice.Viewport.Project(position, Projection, View, currentEffect.World);
                    Vector3 temp2 = Vector3.Zero;
                    temp2 = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, currentEffect.World);
                    screenPosition.X = temp2.X;
                    screenPosition.Y = temp2.Y;
                    // The same on-screen test as in Draw. The last mesh drawn decides the visible
                    // flag.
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
        }
    }
}
