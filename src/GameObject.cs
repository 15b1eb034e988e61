/*
 * Holds the shared state of every game object (units, buildings, projectiles, groups, celestial
 * bodies) and the base setup and bookkeeping that all of them use. Initialize reads flags and
 * stats that must already be set on the object (isCapturable, isUnit, maxHealth, objectModel,
 * size, hasUpgradeNodes, typeOfObject) and fills in costs, shields, positions, model radius and
 * upgrade node positions, then derives veterancy. SetCurrentMatrices caches the rotation and
 * translation matrices and recurses into group members. SetVeterancyLevels turns experience into
 * three level flags and copies them to group members and weapons, while ChangeOwner and
 * UpdateWeaponVisibility push owner and visibility down to every weapon.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        /// <summary>
        /// Assigned by Initialize; isVisible reads the viewport through it and SetVeterancyLevels
        /// reads isSteamRunning from it, so neither should run before Initialize.
        /// </summary>
        public Game1 game;
        public ContentManager goContent;
        public GraphicsDevice goGraphics;
        /// <summary>
        /// Initialize creates a new SolarSystem only when this is still null, so a system assigned
        /// before Initialize is kept.
        /// </summary>
        public SolarSystem currentSystem;

        //Identifiable Variables
        public int id;
        public string owner;
        public bool isProductionBuilding, isBuilding, isColony, isIndestructible, isUnit, isProjectile, isHarvester,
            beingMined, isSelectable, visible;

        //Stat Variables
        public bool isHighlighted;
        /// <summary>
        /// Initialize may overwrite maxShields from the unit type lookup and always resets
        /// currentShields to maxShields.
        /// </summary>
        public float maxHealth, currentHealth, maxPopulation, currentPopulation, maxShields, currentShields;
        public float simpleUnitUpdateTimer;
        public bool collidedThisUpdate;
        public float remainingLoadCredits;
        public float remainingLoadOre;
        public bool isPlacedFromSaveGame;
        public int timesAbilityModuleFired;
        public bool markerNeedsUpdate;
        public bool weaponsVisible;
        public bool groupMemberVisible;
        public bool groupObjetMembersVisible;
        public WormholeExit wormholeExit;
        public bool buildsEntireQueueAtOnce;
        public bool isShieldedFighter;
        public float fighterShieldPulse;
        public bool markerDrawFromMain;
        public bool markerHasTimer;
        public float markerGrowthTime;
        public bool markerDrawMinimapOnly;
        public float markerFadeOutTime;
        public float markerGrowthRate;
        public float markerAlphaRate;
        public bool disableSelectionGroupMovement;
        public int abilityModuleType;
        public float abilityModuleChargeTimer;
        public float abilityModuleChargeTimerMax;
        public float abilityGroundRadius;
        public float abilityModuleEnergyCost;
        public float abilityModuleFiringTimer;
        public float abilityModuleFiringTimerMax;

        /// <summary>
        /// SetVeterancyLevels grants the max-veterancy achievement only once this exceeds 0.5, so
        /// an object that starts out at max experience does not trigger it.
        /// </summary>
        public float timeInLevel;
        public bool isDisplayModel;
        public float captureScanTimer;
        public BoundingBox captureScanRange;
        /// <summary>
        /// Allocated by Initialize only when isCapturable is already true; for other objects it
        /// stays null.
        /// </summary>
        public List<GameObject> capturingUnits;
        public float captureTimer;
        public bool isCapturing;
        public bool isCapturable;
        public int leaderToFollow;
        public bool isWeapon;

        public SelectionGroup ownerSelectionGroup;
        public BuildingModule ownerCommandShip;
        public bool isFighterGroup;

        public bool isFighter;

        public bool hasUnitFarFromCenter;
        public bool isFromFleet;
        public int scrapGroupCounter;
        public bool modelUpToDate;
        public bool lowPower;
        public bool buildsUpgradesInstantly;
        public float fleetImmuneTimer;
        public bool fleetMerging;
        public bool isPlanningFleet;
        public List<GameObject> nearbyCCModuleObjects;
        public List<GameObject> collidedCCModuleObjects;
        /// <summary>
        /// Filled by SetCurrentMatrices: the rotation from directionRadians and the translation
        /// from position plus warpOffset.
        /// </summary>
        public Matrix currentRotMatrix, currentOffMatrix;
        public bool currentMatrixUpdated;
        public float oreSpentThisUpdate, creditsSpentThisUpdate, influencePointsSpentThisUpdate;
        public List<SubSystemBuilding> subSystemBuildings;
        public bool isDocked;
        public bool unsellable;
        public PlayerData tubePlayerData;
        public bool sellNextFrame;
        public bool sellHighlighted;
        public bool repairHighlighted;
        public bool repairing;
        public bool alwaysPlaysSound;
        public int soundImportance;
        public bool hasSuperWeaponTimer;
        public float valueMetal;
        public float valueCredits;
        public float valueIP;
        public bool productionOnHold;
        public float baseSpeed, bonusSpeed;
        public float movingDuration;
        /// <summary>
        /// Replaced with a new empty list on every Initialize call.
        /// </summary>
        public List<float> previousRotations;
        public Matrix worldTransforms;
        public float timeSinceMoveReset;
        public float fighterOrbit;
        public float timeUntilVerticalTurn;
        public float timeUntilTurn;
        public bool rotationOrderActive;
        public bool ambientOnly;
        public Model shipBuildingGhost;
        public bool drawTransparent;
        public bool hasMoney;
        public bool isPulled;
        public bool groupMemberPulled;
        public float pulledModelRadius;
        public bool isSpriteEffect;
        /// <summary>
        /// Initialize sets this for buildings that are neither base defenses nor of type
        /// "flagship"; Initialize never sets it back to false.
        /// </summary>
        public bool isNonCombat;
        public bool isBaseDefense;
        public bool isDisabled;
        public float disabledTimer;
        public float currentChargeTime;
        public bool superWeaponToldToFire;
        public bool superWeaponFiring;
        public float groundTargetRadius;
        public bool superWeaponFireWithoutTarget;
        public bool groundTargetActivated;
        public bool alwaysDraws;
        public float currentEnergy, maxEnergy;
        public bool hasReversePolarity;
        public bool hasDeploy;
        public bool hasCharge;
        public bool hasRangeUpgrade;
        public int upgradeWith;
        public ShipUpgradeNode activeUpgradeNode;
        /// <summary>
        /// When true, Initialize places each entry of shipUpgradeNodes in world space from its
        /// offsetPosition.
        /// </summary>
        public bool hasUpgradeNodes;
        public bool hasMultipleHitSpheres;
        public bool hitsMultipleTargets, hitsMultipleCelestialBodies;
        public bool moving;
        public bool rotating;
        public float lastRotationStep;
        public bool hasSetInitialMatricies;
        public bool healthBarVisible;
        public bool collidedWithAsteroid;
        public float justLostBattleTimer;
        public List<GameObject> activeObjectsNear;
        public float attackedTimer;
        public float neighborAttackedTimer;
        public float shieldsAttackedTimer;
        public bool warpActive, spawnWarpActive;
        public WormholeExit spawnWarpTarget;
        public bool fleetWarpActive;
        public bool backwardsWarp;
        public WormholeEntrance warpTarget;
        public Portal fleetWarpTarget;
        public bool visibleToPlayer;

        public float experienceGranted, creditsGranted;
        public float progressBarPercent;

        public bool placingBuilding;

        public int killCount;
        /// <summary>
        /// Clamped to maxVeterancyExp by SetVeterancyLevels; buildings have it forced to 0.
        /// </summary>
        public float veterancyExp;
        /// <summary>
        /// Set only to true by SetVeterancyLevels, never cleared there, so lowering veterancyExp
        /// afterwards does not remove a level.
        /// </summary>
        public bool veterancyLevel1, veterancyLevel2, veterancyLevel3;

        //for kill count events:
        public GameObject lastHitObj;

        public bool isDead;

        public float buildingCooldown, buildingMaxCooldown;
        public bool isCelestialBody;
        public bool objectToBuildChanged;

        public bool isInFormation;
        public bool isInGroup;
        public bool isGroup;
        public bool isHit;
        public float hitDuration;
        public ForceField forcefield;
        public bool movable;
        public float currentTimeStep;

        public bool underAttack;
        public bool waitingForContainedObjects;

        //Fleet variables
        public GameObject parentFleet;

        //SubSystem variables
        public bool hasSubSystem;
        public int subSystem;

        //Transform Variables
        public Microsoft.Xna.Framework.Graphics.Model objectModel, glassModel, shieldModel, objectModelLowRes;
        public BillboardEffect objectBillboard;
        public bool displayLowVersion;
        public float modelRotation;
        public Microsoft.Xna.Framework.Graphics.Model firingConeModelLeft;
        public Microsoft.Xna.Framework.Graphics.Model firingConeModelRight;
        public Microsoft.Xna.Framework.Graphics.Model firingConeModel;
        public bool firingConeVisible;

        //Group variables
        public bool groupSelected;
        public bool isSelected;

        //Movement variables
        public float lastDistanceMoved;
        public float rotateTimer, rotateTimer2, frontRotationOffset;

        //Hit variables
        public bool hasCollided;

        /// <summary>
        /// Sets up a new object from its id, start position and Euler rotation. The caller must set
        /// type and flag fields first, because the shields, capture and non-combat branches read
        /// them before anything else is assigned.
        /// </summary>
        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {
            if (currentSystem == null)
            {
                currentSystem = new SolarSystem();
            }

            if (isCapturable)
            {
                captureScanRange = new BoundingBox();
                capturingUnits = new List<GameObject>();
            }

            previousRotations = new List<float>();

            // If the type is found, ore and credit cost and maxShields come from the table.
            // Otherwise a unit with no shields gets maxShields equal to its maxHealth at this
            // point.
            UnitTypeInfo tempInfo = game1.LookupUnitTypeInfo(typeOfObject);
            if (tempInfo.foundType == true)
            {
                valueMetal = tempInfo.baseCostOre;
                valueCredits = tempInfo.baseCostCredits;
                maxShields = tempInfo.maxShields;
            }
            else if (isUnit && maxShields == 0)
            {
                //no defined value, shields = (before damage) hp
                maxShields = maxHealth;
            }

            // Shields start full, using whichever maxShields the branch above left.
            currentShields = maxShields;

            id = objectID;

            game = game1;

            // Position, destination and lastPosition all start at the spawn point, so the object
            // begins with nothing left to travel.
            position = initPosition;

            destination = initPosition;

            lastPosition = initPosition;

            directionRadians = initRotation;
            // Experience value is the summed base cost; for example 100 ore plus 50 credits gives
            // 150.
            expValue = valueMetal + valueCredits;

            maxScanRange = maxRange;

            // Rally lines are set up only for selectable objects.
            if (isSelectable)
            {
                rallyLines.Initialize(game1, content, graphicsDevice);
            }

            // Each pass overwrites modelRadius, so the result comes from the last mesh only: its
            // bounding radius times 100 times size. For example, a radius of 0.5 and a size of 2
            // give 100.
            if (objectModel != null)
            {
                for (int i = 0; i < objectModel.Meshes.Count; i++)
                {
                    modelRadius = objectModel.Meshes[i].BoundingSphere.Radius * 100 * size;
                }
            }

            if (hasUpgradeNodes)
            {
                for (int i = 0; i < shipUpgradeNodes.Count; i++)
                {

                    // The Euler rotation is built as X then Y then Z, which is not the
                    // yaw-pitch-roll form used by SetCurrentMatrices.
                    Matrix tempMatrix = Matrix.CreateRotationX(directionRadians.X) *
                                        Matrix.CreateRotationY(directionRadians.Y) *
                                        Matrix.CreateRotationZ(directionRadians.Z);

                    // The node's local offset is rotated by the object's orientation and then
                    // moved by the object's position to get its world position.
                    shipUpgradeNodes[i].position = shipUpgradeNodes[i].offsetPosition;
                    Vector3 rotatedPosition = Vector3.Transform(shipUpgradeNodes[i].position, tempMatrix);

                    shipUpgradeNodes[i].position = position + rotatedPosition;
                }
            }

            // Plain buildings are marked non-combat. Base defenses and the flagship keep their
            // combat status.
            if (isBuilding && !isBaseDefense && typeOfObject != "flagship")
            {
                isNonCombat = true;
            }

            // This runs last, after game is assigned, because SetVeterancyLevels can read
            // game.isSteamRunning.
            SetVeterancyLevels();
        }

        /// <summary>
        /// Rebuilds the cached matrices: yaw from directionRadians.Y, pitch from X, roll from Z.
        /// The translation adds warpOffset to position. For a group it recurses into every member
        /// so their caches are refreshed at the same time.
        /// </summary>
        public void SetCurrentMatrices()
        {
            currentMatrixUpdated = true;
            currentRotMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y,
                                                                 directionRadians.X,
                                                                 directionRadians.Z);

            currentOffMatrix = Matrix.CreateTranslation(new Vector3(position.X, position.Y,
                                                                        position.Z) + warpOffset);

            if (isGroup == true)
            {
                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    selectionObjects[i].SetCurrentMatrices();
                }
            }
        }

        public Model getObjectModel()
        {
            return objectModel;
        }

        public void setObjectModel(Model incomingModel)
        {
            objectModel = incomingModel;
        }

        public virtual void SetupSubSystemBase()
        {

        }

        /// <summary>
        /// Copies this object's weaponsVisible onto each weapon first, then lets the weapon update
        /// itself with the new value.
        /// </summary>
        public void UpdateWeaponVisibility()
        {
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].weaponsVisible = this.weaponsVisible;
                Weapons[i].UpdateWeaponVisibility();
            }
        }

        /// <summary>
        /// The new owner goes to this object and to each weapon, so the weapons are never left with
        /// the old owner.
        /// </summary>
        public void ChangeOwner(string inOwner)
        {
            owner = inOwner;

            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].ChangeOwner(inOwner);
            }
        }

        /// <summary>
        /// Uses screenPosition as it stands and does not compute it. The bounds are strict, so a
        /// point exactly on the left or top edge (0) or on the width or height counts as not
        /// visible.
        /// </summary>
        public bool isVisible()
        {
            if (screenPosition.X > 0)
            {
                if (screenPosition.X < game.GraphicsDevice.Viewport.Width)
                {
                    if (screenPosition.Y > 0 && screenPosition.Y < game.GraphicsDevice.Viewport.Height)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Three thresholds for units only: 20% and 50% of maxVeterancyExp, each floored, then the
        /// full value. For example, with a max of 25 the levels start at 5, 12 and 25. Projectiles
        /// and objects with zero experience gain no level. The result is then copied to group
        /// members and weapons.
        /// </summary>
        public void SetVeterancyLevels()
        {
            //experience for building set to 0
            if (isBuilding)
            {
                veterancyExp = 0;
            }

            if (veterancyExp > 0 && isProjectile == false && isUnit)
            {
                if (veterancyExp >= Math.Floor(maxVeterancyExp * 0.2f))
                {
                    veterancyLevel1 = true;
                }
                if (veterancyExp >= Math.Floor(maxVeterancyExp * 0.5f))
                {
                    veterancyLevel2 = true;
                }
                if (veterancyExp >= maxVeterancyExp)
                {
                    // The achievement fires only on the step where level 3 is first reached, and
                    // only for a player-owned cruiser1 or uCruiser1 while Steam is running.
                    if (veterancyLevel3 == false && timeInLevel > 0.5f && owner == "player" && game.isSteamRunning)
                    {
                        if (typeOfObject == "cruiser1" || typeOfObject == "uCruiser1")
                        {
                            game.UpdateAchievements("Achievement_Ultimate_Warship");
                        }
                    }

                    veterancyLevel3 = true;
                }
            }

            // Clamping happens after the level checks, so extra experience still counts as
            // reaching level 3.
            if (veterancyExp > maxVeterancyExp)
            {
                veterancyExp = maxVeterancyExp;
            }

            // Group members copy the group's flags exactly, including false values, so this can
            // also clear a level a member had on its own.
            if (isGroup)
            {
                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    selectionObjects[i].veterancyLevel1 = veterancyLevel1;
                    selectionObjects[i].veterancyLevel2 = veterancyLevel2;
                    selectionObjects[i].veterancyLevel3 = veterancyLevel3;
                }
            }

            // Weapons take the same flags, presumably so their behaviour follows the owner's rank.
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].veterancyLevel1 = veterancyLevel1;
                Weapons[i].veterancyLevel2 = veterancyLevel2;
                Weapons[i].veterancyLevel3 = veterancyLevel3;
            }
        }

        private float tempModifiedDamage;
    }
}
