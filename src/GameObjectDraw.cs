/*
 * Holds much of a game object's per-unit state and draws its main model and its glass model with
 * XNA BasicEffect. Both draw methods follow the same path: move every weapon to the object's
 * position, choose blend and depth states from the texture flag and build progress, light and
 * place each mesh effect, and project the model origin to the screen to decide visibility before
 * drawing. As they run they write visible, healthBarVisible, screenPosition and
 * drawTransparentAlpha, and the device states they set stay in place for whatever draws next.
 * RepairUnit turns the player's money into health, and DestroyGameObject tears down each weapon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        #region Variables

        public Vector3 highlightColor = new Vector3(1, 1, 1);
        public float highlightAlpha = 1;

        public float weaponUpdateCounterT = 1, weaponUpdateCounterTMax = 1;
        public string typeOfAbilitySelected = "null";
        public bool isAttackable = true;
        public bool isAttackableByEnemies = true;
        public float fighterShieldPulseRate = 1;

        public float energyRechargeRate = 1;

        public float markerTimerMax = 1;
        public float markerTimer = 1;
        public bool markerInfiniteRefresh = true;
        public bool markerBlinks = true;
        public float minimapAlpla = 1;
         public float disableSelectionGroupMovementTimer = 5;

         public float pushStrength = 1;

         public bool isTargetable = true;
         public bool isTargetableByEnemies = true;
         public bool hasHealthBar = true;

        public string capturingPlayer = "neutral";
        public float captureTimerMax = 5;
        /// <summary>
        /// Works out to 250000, the same product used for influenceRadius below.
        /// </summary>
        public float captureRange = 25000 * 10;
        public bool isLeader = true;

        public string objectTextureString = "n";
        public string objectGlassTextureString = "n";
        public Vector3 visiblePosition = new Vector3(0,0,0);

        public Vector3 modelOffset = new Vector3(0,0,0);

        public string chargingSoundType = "null";
        public string firingSoundType = "null";

        public float fleetImmuneMax = 3;
        public List<string> fleetShipyardShipsToBuild = new List<string>();

        public List<Buff> buffs = new List<Buff>();

        public float weaponFiringRateModifier = 1;
        public int celestialBaseLevel = 1;
        public int dockedSystemID = -1;
        public Vector3 fleetPortalPosition = new Vector3(0,0,0);

        public List<TubeObject> tubeObjects = new List<TubeObject>();

        public List<int> formerIDs = new List<int>();

        /// <summary>
        /// The countdown starts equal to its maximum, so both begin at 300.
        /// </summary>
        public float superWeaponCountdown = 300;
        public float superWeaponMaxTime = 300; 

        /// <summary>
        /// Renders objectModel for this object; inIsTextured selects between a lit, opaque or
        /// alpha-blended textured pass and an untextured additive ghost pass.
        /// </summary>
        public virtual void DrawShipGhost(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool inIsTextured)
        {
            // Keeps each weapon's position matched to the object's position before drawing.
            for (int j = 0; j < Weapons.Count; j++)
            {
                Weapons.ElementAt(j).position = position;
            }
            
            BlendState bs = new BlendState();
            DepthStencilState ds = new DepthStencilState();
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            // A local copy, so forcing transparency for an unfinished build below never changes
            // the drawTransparent field itself.
            bool drawTransparentTemp = drawTransparent;

            // The percentBuilt check below runs afterwards and can override this: with isBuilding
            // set and percentBuilt at 40, drawTransparentAlpha ends up as 0.4, not 1.
            if (isBuilding)
            {
                drawTransparentAlpha = 1.0f;
            }



            // Any build under 100 percent is treated as transparent; for example percentBuilt 25
            // gives drawTransparentAlpha 0.25.
            if (percentBuilt < 100)
            {
                drawTransparentTemp = true;
                drawTransparentAlpha = percentBuilt / 100.0f;
            }

            // The untextured pass blends additively (source times its alpha, plus the
            // destination), so the ghost brightens whatever is behind it.
            if (!inIsTextured)
            {
                bs = new BlendState();
                bs.ColorSourceBlend = Blend.SourceAlpha;
                bs.ColorDestinationBlend = Blend.One;
                bs.AlphaSourceBlend = Blend.SourceAlpha;
                bs.AlphaDestinationBlend = Blend.One;
                bs.ColorBlendFunction = Microsoft.Xna.Framework.Graphics.BlendFunction.Add;
                graphicsDevice.BlendState = bs;

                ds = new DepthStencilState();
                // DepthRead tests against depth but does not write it, so the additive ghost never
                // hides objects drawn after it.
                ds = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = ds;

            }
            else
            {
                ds = new DepthStencilState();
                ds = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = ds;

                // The textured pass starts opaque with full depth read and write; only a
                // transparent or unfinished object switches to alpha blending.
                graphicsDevice.BlendState = BlendState.Opaque;
                
                if (drawTransparentTemp)
                {
                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    ds = new DepthStencilState();
                    ds = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = ds;
                }

            }


            // Every mesh goes through the effect setup below, but a mesh is drawn only when the
            // visibility test and the building rules allow it.
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // objectAlpla is the starting alpha; a disabled object has it replaced with
                    // 0.75 further down.
                    effect.Alpha = objectAlpla;

                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                    effect.DirectionalLight0.Direction = direction;
                    // Points the light from the sun's position toward this object, then scales it
                    // by 1.5 for everything except asteroids.
                    Vector3 tempVector = position-this.currentSystem.Sun.position;
                    tempVector.Normalize();
                    effect.DirectionalLight0.Direction = tempVector;
                    if (typeOfObject != "asteroid") effect.DirectionalLight0.Direction *= 1.5f;

                    effect.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularPower = 128;
                    effect.AmbientLightColor = ambientColor;

                    // ambientOnly nearly removes the directional light, so the ambient color
                    // dominates.
                    if (ambientOnly)
                    {
                        effect.DirectionalLight0.SpecularColor = new Vector3(.01f, .01f, .01f);
                        effect.DirectionalLight0.DiffuseColor = new Vector3(.01f, .01f, .01f);
                    }

                    // A disabled object first gets a pure red ambient color here.
                    if (isDisabled)
                    {
                        effect.AmbientLightColor = new Vector3(1, 0, 0);
                    }

                    if (inIsTextured)
                    {
                        effect.TextureEnabled = true;
                    }
                    else
                    {
                        effect.TextureEnabled = false;
                    }

                    // These assignments run after the ones above, so they are the values the
                    // effect keeps: the light direction becomes the object's direction field, and
                    // ambient becomes a fixed (.5, .5, .75) whatever ambientColor, ambientOnly or
                    // the red tint set earlier.
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                    effect.DirectionalLight0.Direction = direction;
                    effect.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularPower = 128;
                    effect.AmbientLightColor = new Vector3(.5f, .5f, .75f);

                    // The final look of a disabled object comes from here: alpha 0.75 and a
                    // reddish (1, 0.25, 0.25) ambient.
                    if (isDisabled)
                    {
                        effect.Alpha = 0.75f;
                        effect.AmbientLightColor = new Vector3(1, 0.25f, 0.25f);
                    }
                

                    // Order matters: bone transform, then scaling per axis by size times
                    // buildingScale times warpScale, then rotation from directionRadians (Y as
                    // yaw, X as pitch, Z as roll), then translation to position plus warpOffset.
                    // With size 0.25 and both scale vectors at 1, every axis is scaled by 0.25.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size*buildingScale*warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + this.warpOffset);
                    effect.View = View;
                    effect.Projection = Projection;

                        Vector3 vector = Vector3.Zero;
                        Viewport viewport = graphicsDevice.Viewport;
                        // Projects the model's origin through the full World, View and Projection,
                        // so screenPosition is the object's center in viewport pixels.
                        Vector3 projectOrigin = viewport.Project(vector, Projection, View, effect.World);
                        screenPosition.X = projectOrigin.X;
                        screenPosition.Y = projectOrigin.Y;

                        // The bounds are strict, so a center lying exactly on a viewport edge, or
                        // with a coordinate of 0, counts as off screen.
                        if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width &&
                            screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                        {
                            visible = true;
                        }
                        else
                        {
                            visible = false;
                            if (isBuilding)
                            {

                                effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale*warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + this.warpOffset);

                            }

           
                        }



                        // Planets and objects flagged alwaysDraws count as visible even when their
                        // center is off screen.
                        if (typeOfObject == "planet" || alwaysDraws) visible = true;
                        // The health bar's visibility follows the same result.
                        healthBarVisible = visible;

                }

                // visible is a field overwritten for each effect, so the last effect of this mesh
                // decides whether the mesh is drawn.
                if (visible)
                {
                    // While isBuilding is set, only a CommandShip, or a defensePlatform1 still
                    // under 100 percent built, is drawn; every other building-mode object is
                    // skipped.
                    if (!isBuilding || 
                        (typeOfObject == "CommandShip")||
                        (typeOfObject == "defensePlatform1" && percentBuilt < 100))
                    {
                        mesh.Draw();
                    }
                }
                
            }
        }

        /// <summary>
        /// Runs the same pipeline as DrawShipGhost on glassModel, so the glass layer gets the same
        /// blending, lighting, placement and visibility rules as the main model.
        /// </summary>
        public virtual void DrawShipGhostGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool inIsTextured)
        {

            for (int j = 0; j < Weapons.Count; j++)
            {
                Weapons.ElementAt(j).position = position;
            }

            BlendState bs = new BlendState();
            DepthStencilState ds = new DepthStencilState();
            // Bone transforms come from glassModel, which can have a different bone count from
            // objectModel.
            Matrix[] transforms = new Matrix[glassModel.Bones.Count];
            glassModel.CopyAbsoluteBoneTransformsTo(transforms);

            bool drawTransparentTemp = drawTransparent;

            if (isBuilding)
            {
                drawTransparentAlpha = 1.0f;
            }

            // The same build-progress rule applies, so an unfinished object's glass is alpha
            // blended along with its hull.
            if (percentBuilt < 100)
            {
                drawTransparentTemp = true;
                drawTransparentAlpha = percentBuilt / 100.0f;
            }

            if (!inIsTextured)
            {
                bs = new BlendState();
                bs.ColorSourceBlend = Blend.SourceAlpha;
                bs.ColorDestinationBlend = Blend.One;
                bs.AlphaSourceBlend = Blend.SourceAlpha;
                bs.AlphaDestinationBlend = Blend.One;
                bs.ColorBlendFunction = Microsoft.Xna.Framework.Graphics.BlendFunction.Add;
                graphicsDevice.BlendState = bs;

                ds = new DepthStencilState();
                ds = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = ds;

            }
            else
            {

                ds = new DepthStencilState();
                ds = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = ds;

                graphicsDevice.BlendState = BlendState.Opaque;
                if (drawTransparentTemp)
                {
                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    ds = new DepthStencilState();
                    ds = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = ds;
                }

            }

   
            // Each glass mesh again writes visible, screenPosition and healthBarVisible, so after
            // both draw methods run these fields reflect the glass model's last mesh.
            foreach (ModelMesh mesh in glassModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = objectAlpla;
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                    effect.DirectionalLight0.Direction = direction;
                    Vector3 tempVector = position - this.currentSystem.Sun.position;
                    tempVector.Normalize();
                    effect.DirectionalLight0.Direction = tempVector;
                    if (typeOfObject != "asteroid") effect.DirectionalLight0.Direction *= 1.5f;

                    effect.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularPower = 128;
                    effect.AmbientLightColor = ambientColor;

                    if (ambientOnly)
                    {
                        effect.DirectionalLight0.SpecularColor = new Vector3(.01f, .01f, .01f);
                        effect.DirectionalLight0.DiffuseColor = new Vector3(.01f, .01f, .01f);
                    }

                    if (isDisabled)
                    {
                        effect.AmbientLightColor = new Vector3(1, 0, 0);
                    }

                    if (inIsTextured)
                    {
                        effect.TextureEnabled = true;
                    }
                    else
                    {
                        effect.TextureEnabled = false;
                    }


                    // As in DrawShipGhost, these later assignments decide the final light
                    // direction, specular and ambient values.
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                    effect.DirectionalLight0.Direction = direction;
                    effect.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                    effect.SpecularPower = 128;
                    effect.AmbientLightColor = new Vector3(.5f, .5f, .75f);

                    if (isDisabled)
                    {
                        effect.Alpha = 0.75f;
                        effect.AmbientLightColor = new Vector3(1, 0.25f, 0.25f);
                    }


                    // Uses the same world matrix as the main model, so glass and hull stay aligned
                    // as long as both models share a model-space origin.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + this.warpOffset);
                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 vector = Vector3.Zero;
                    Viewport viewport = graphicsDevice.Viewport;
                    Vector3 projectOrigin = viewport.Project(vector, Projection, View, effect.World);
                    screenPosition.X = projectOrigin.X;
                    screenPosition.Y = projectOrigin.Y;

                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width &&
                        screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        visible = true;
                    }
                    else
                    {
                        visible = false;
                        if (isBuilding)
                        {

                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * buildingScale * warpScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + this.warpOffset);
                        }


                    }


                    // Planets and alwaysDraws objects are forced visible here too, overriding the
                    // on-screen test.
                    if (typeOfObject == "planet" || alwaysDraws) visible = true;
                    healthBarVisible = visible;


                }

                if (visible)
                {
                    // Glass follows the same building-mode rule as the main model.
                    if (!isBuilding ||
                        (typeOfObject == "CommandShip") ||
                        (typeOfObject == "defensePlatform1" && percentBuilt < 100))
                    {
                        mesh.Draw();
                    }
                }

            }
        }


        /// <summary>
        /// Only the first ambient value applied to each effect; the fixed ambient set later in both
        /// draw methods replaces it.
        /// </summary>
        public Vector3 ambientColor = new Vector3(.1f, .1f, .1f);

        public List<UnitQueueObject> buildingQueue = new List<UnitQueueObject>();
        public float maxVeterancyExp = 10000, expValue = 1000;

        public string objectToBuild = "null";

        public List<GameObject> selectionObjects = new List<GameObject>();

        /// <summary>
        /// Base alpha given to every mesh effect in both draw methods.
        /// </summary>
        public float objectAlpla = 1;
        public string objectName = "null";

        public float ramDamage = 10, ramRetributiveDamage = 10;
        public bool collidable = true;
        public List<int> collidedObjectIDs = new List<int>();
        public List<int> containedObjectIDs = new List<int>();
        public List<int> targetObjects = new List<int>();
        public RallyLine rallyLines = new RallyLine();
        /// <summary>
        /// 100 means complete; any lower value makes both draw methods alpha blend the object and
        /// sets drawTransparentAlpha to percentBuilt / 100.
        /// </summary>
        public float percentBuilt = 100;
        /// <summary>
        /// Multiplies the size scale per axis in the world matrix.
        /// </summary>
        public Vector3 buildingScale = new Vector3(1, 1, 1);
        public int groupMemberID = -1;
        public string typeOfObject = "unknown";
        public float size = 0.25f;
        public Vector3 color = new Vector3(1, 1, 1);

        public bool hasRangeCircle = true;

        public float modelRadius = 1;
        public BoundingSphere boundingSphere = new BoundingSphere();
        public Vector3 position = Vector3.Zero;
        public Vector3 lastPosition = Vector3.Zero;

        public Vector3 destination = new Vector3(1, 0, 0);
        public Vector3 lastDestination = new Vector3(1, 0, 0);
        public Vector3 lastDestinationR = new Vector3(1, 0, 0);

        public Vector3 lastMovementPosition = Vector3.Zero;


        public Vector3 direction = new Vector3(1, 0, 0); 
        public Vector3 lastDirection = new Vector3(1, 0, 0); 
        public Vector3 targetDirection = new Vector3(1, 0, 0); 
        public Vector3 directionRadians = new Vector3(0, 0, 0);
        public Vector3 lastDirectionRadians = new Vector3(0, 0, 0);
        public Vector3 collideDirection = new Vector3(0, 0, 0);
        /// <summary>
        /// Written by both draw methods with the projected pixel position of the model origin.
        /// </summary>
        public Vector2 screenPosition = new Vector2(0,0);
        
        public float speed = 2.0f;
        public float turningSpeed = .001f, baseTurningSpeed = .001f;

        public float acceleration = 1, accelerationLow = 0.05f, accelerationFactor = 1;

        public float turningAcceleration = 1, turningAccelerationLow = 0.05f, turningAccelerationFactor = 1;

        public List<MoveOrder> moveOrders = new List<MoveOrder>();
        public List<MoveOrder> formationCheckMoveOrders = new List<MoveOrder>();
        public int fighterOrbitDir = 1;
        public int fighterVerticalDir = 1;
        public int maxFighterVertical = 5000;

        public float circlingSpeed = 1.0f;
        public float selectionSize = 1;
        public float healthBarSize = 1;

        public List<ExhaustTrail> exhaustTrails = new List<ExhaustTrail>();
        public Vector3 rotationOrder = new Vector3(0, 0, 0);
        public float displayScale = 1;

        public List<Vector3> shipGhostLocations = new List<Vector3>();

        public List<Weapon> Weapons = new List<Weapon>();
        public float ambientLightStrength = 1;
        public bool hasShields = true;

        /// <summary>
        /// The typical radius of influence for a unit
        /// </summary>
        public float influenceRadius = 25000 * 10;
        /// <summary>
        /// The largest radius of influence a unit can possess
        /// </summary>
        public float maxInfluenceRadius = 500000;

        /// <summary>
        /// The default of 0.66 is overwritten by the draw methods whenever isBuilding is set or
        /// percentBuilt is under 100.
        /// </summary>
        public float drawTransparentAlpha = 0.66f;
        public float drawMarkerAlpha = 1;

        public string unitStance = "defensive";
        public float chargeUpTime = 5;
        public Vector3 groundTargetPosition = new Vector3(0,0,0);
        public string typeOfGroundTarget = "null";
        public int currentEfficiency = 50;
        public bool causeExplosion = true;
        public bool regeneratesEnergy = true;
        public List<string> currentAbilities = new List<string>();

        public float rangePercentUpgrade = 0.2f;

        public List<GameObject> ownedObjects = new List<GameObject>();

        public List<ShipUpgradeNode> shipUpgradeNodes = new List<ShipUpgradeNode>();

        public List<BoundingSphere> multipleHitSpheres = new List<BoundingSphere>();
        public List<GameObject> projectileHitTargets = new List<GameObject>();
        public float modifiedBuildRate = 1;

        public List<GameObject> nearbyAsteroids = new List<GameObject>();
        public int asteroidUpdateCounter = 30;
        public float asteroidSpeedModifier = 0.5f;
        public float asteroidUpdateCounterT = 1, asteroidUpdateCounterTMax = 1;

        public List<GameObject> collidedObjects = new List<GameObject>();
        public List<GameObject> nearbyObjects = new List<GameObject>();
        public List<GameObject> nearbyObjectsSorted = new List<GameObject>();
        public List<Unit> PotentialTargets = new List<Unit>();
        public List<Unit> CurrentTargets = new List<Unit>();
         
        public int attacker = -1;

        /// <summary>
        /// Both warp fields feed the world matrix: warpScale multiplies the scale, warpOffset is
        /// added to the translation.
        /// </summary>
        public Vector3 warpScale = new Vector3(1,1,1);
        public Vector3 warpOffset = new Vector3(0,0,0);
        public float warpSpeed = 10;

        public Vector3 asteroidRotationDir = new Vector3(1,0,0);


        public List<string> visibleToPlayers = new List<string>();
        public float sightRange = 750000;
        public float maxScanRange = 100000;
        public float maxRange = 100000;
        public float unitRangeOffset = 10000;

        public PlayerData objectPlayerData = new PlayerData();

        /// <summary>
        /// Destroys the Game Object, wiping out any Weapon's effects and other goings on.
        /// </summary>
        public void DestroyGameObject()
        {
            // Calls DeleteWeapons on each weapon in turn.
            for (int j = 0; j < Weapons.Count; j++)
            {
                Weapons.ElementAt(j).DeleteWeapons();
            }
        }


        /// <summary>
        /// Repairs health only for player-owned objects, charging 10 money per point of health
        /// restored.
        /// </summary>
        public void RepairUnit()
        {

            if (owner == "player")
            {
                // The repair amount grows with frame time: a 16 ms frame gives 3.2 health at a
                // cost of 32.
                float timeBasedRepair = (float)game.time.ElapsedGameTime.TotalMilliseconds/5;
                // If the player cannot pay for a full frame's repair, nothing is repaired at all,
                // with no partial repair.
                if (game.playerMoney >= timeBasedRepair*10)
                {
                    // Below the cap, the full amount is applied and charged.
                    if (currentHealth + timeBasedRepair < maxHealth)
                    {
                        currentHealth += timeBasedRepair;
                        game.playerMoney -= timeBasedRepair * 10;
                    }
                    else
                    {
                        // Near the cap, only the gap to maxHealth is restored and charged: with 98
                        // of 100 health and 3.2 available, 2 health is added for 20 money.
                        float remainingRepair = maxHealth - currentHealth;
                        currentHealth += remainingRepair;
                        game.playerMoney -= remainingRepair * 10;
                    }

                }

            }



        }

        #endregion
    }
}
