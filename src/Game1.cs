using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Steamworks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Marked serializable. The field initializers give each new instance a zero position, a zero
    /// rotation and its own new ObjectQuadTree, so instances never share one tree.
    /// </summary>
    [Serializable]
    public class GameObjectData
    {
        public int id;
        //general object stuff
        public Vector3 position = new Vector3(0, 0, 0);
        /// <summary>
        /// Holds rotation per axis as a Vector3. The name says radians, and nothing in this class
        /// converts the values.
        /// </summary>
        public Vector3 directionRadians = new Vector3(0, 0, 0);
        //quad tree
        public ObjectQuadTree objectQuadTree = new ObjectQuadTree();
    }
    /// <summary>
    /// One link in a singly linked chain. Each node holds a rank, the object placed there, a
    /// position and a direction, and nextNode points onward, with null ending the chain.
    /// </summary>
    public class FormationNode
    {
        public int rank;
        public GameObject gameObject;
        public Vector3 position;
        public Vector3 direction;
        public FormationNode nextNode;
    }
    /// <summary>
    /// Building module that acts once it is ordered to fire at a ground point. It gives allied
    /// objects within abilityGroundRadius of that point a timed chargeEffect buff, then spawns ring
    /// and sphere sprite effects at the point and on every object in range.
    /// </summary>
    public class FModuleSpeedBoost1 : ShipBuildingModule
    {
        /// <summary>
        /// Every field is assigned before base.Initialize runs, so the base call sees these values.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.hasSuperWeaponTimer = true;
            this.superWeaponCountdown = 0;
            this.superWeaponMaxTime = 0;
            // With abilityModuleChargeTimerMax at 0 the charge timer starts at 0. Update therefore
            // fires the ability on the first frame after superWeaponToldToFire is set.
            this.abilityModuleChargeTimerMax = 0;
            this.abilityModuleChargeTimer = this.abilityModuleChargeTimerMax;

            this.abilityGroundRadius = 100000;
            this.abilityModuleEnergyCost = 25;

            this.valueCredits = 20000;
            this.valueMetal = 40000;

            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            this.isBuilding = true;
            this.isSelectable = true;
            this.canBuild = true;
            this.objectModel = content.Load<Model>("M\\B\\U\\FAbilityModule1");
            this.glassModel = content.Load<Model>("M\\B\\U\\FAbilityModule1Glass");
            this.objectGlassTextureString = "u1";

            this.maxHealth = 225000;
            this.currentHealth = 225000;

            speed = 1;
            size = 10; //size of bounding sphere
            modelRadius = 8000;
            selectionSize = 1f / 4f;
            healthBarSize = 5f / 4f;
            // The rally point lies 50000 units along negative Z from the spawn point, and
            // destination starts there as well.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "FSpeedBoost1";
            // Health is then read from the unit type table entry for "FSpeedBoost1", so the
            // table's maxHealth replaces the literal values assigned above.
            UnitTypeInfo typeInfo = game1.LookupUnitTypeInfo(typeOfObject);
            this.maxHealth = typeInfo.maxHealth; this.currentHealth = typeInfo.maxHealth;
            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // The countdown runs only while an order is pending. Elapsed milliseconds are divided
            // by 1000, so the timer counts in seconds.
            if (superWeaponToldToFire == true)
            {
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                if (abilityModuleChargeTimer <= 0)
                {
                    // FireAbility clears superWeaponToldToFire, so each order triggers exactly one
                    // firing.
                    FireAbility();
                }
            }
            base.Update(gameTime);
        }
        public void FireAbility()
        {
            // The timer and the flag are reset first, so the ability cannot fire again on the next
            // frame without a new order.
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            superWeaponToldToFire = false;

            List<GameObject> targetsInSphere = new List<GameObject>();
            // Broad-phase query. It builds a box that extends 1.5 × abilityGroundRadius on X and Z
            // and ±1,000,000 on Y around the target point. With a radius of 100000 the box has a
            // half-width of 150000.
            BoundingBox testBoundingBox = new BoundingBox(groundTargetPosition - new Vector3(abilityGroundRadius * 1.5f, 1000 * 1000, abilityGroundRadius * 1.5f), groundTargetPosition + new Vector3(abilityGroundRadius * 1.5f, 1000 * 1000, abilityGroundRadius * 1.5f));
            targetsInSphere = currentSystem.objectGrid.FindObjectsInRange(testBoundingBox);
            // Narrow phase. The loop walks backwards so that RemoveAt does not shift items it has
            // not yet visited. The 3D distance test keeps only objects within the radius, so an
            // object 120000 away passes the box query but is dropped here.
            for (int i = targetsInSphere.Count - 1; i >= 0; i--)
            {
                if (Vector3.Distance(targetsInSphere[i].position, groundTargetPosition) > abilityGroundRadius)
                {
                    targetsInSphere.RemoveAt(i);
                }
            }
            for (int i = 0; i < targetsInSphere.Count; i++)
            {
                // Only objects whose owner is reported as "allies" with this module's owner get
                // the buff. Other objects stay in the list and still receive the visual effects
                // below.
                if (game.level1.getPlayersRelationship(targetsInSphere[i].owner, this.owner) == "allies")
                {
                    Buff newBuff = new Buff();
                    newBuff.type = "chargeEffect";
                    newBuff.time = 30f;
                    newBuff.maxTime = 30f;
                    newBuff.strength = 2f;
                    bool hasBuff = false;
                    // An existing chargeEffect is refreshed to the full 30 seconds and keeps the
                    // larger of its own strength and 2. Repeated casts therefore never add a
                    // second buff and never lower a stronger one.
                    for (int j = 0; j < targetsInSphere[i].buffs.Count; j++)
                    {
                        if (targetsInSphere[i].buffs[j].type == "chargeEffect")
                        {
                            hasBuff = true;
                            targetsInSphere[i].buffs[j].time = newBuff.time;
                            targetsInSphere[i].buffs[j].maxTime = newBuff.maxTime;
                            if (targetsInSphere[i].buffs[j].strength < newBuff.strength)
                            {
                                targetsInSphere[i].buffs[j].strength = newBuff.strength;
                            }
                        }
                    }
                    // The new buff is added only when the scan found no chargeEffect on the
                    // object.
                    if (hasBuff == false)
                    {
                        (targetsInSphere[i].buffs).Add(newBuff);
                    }
                }
            }
            // A single Random, seeded from game.RandomSeed(), drives every rotation offset below.
            Random randomNumber = new Random(game.RandomSeed());
            // The loops below change position, and this copy is used to put it back at the end.
            Vector3 savedPosition = position;

            Vector3 rotation = new Vector3(0, 0, 0); float size = 2;
            // Ten rings at the target point grow through sizes 4, 6, … 22. Each ring's explodeRate
            // is scaled by 0.25 + 0.05i, from 0.25 up to 0.70, and each gets 1.75× lifespan and
            // half alpha.
            for (int i = 0; i < 10; i++)
            {
                // Each effect adds a random integer from 0 to 359 to rotation.Y, and the offsets
                // keep accumulating across all the loops.
                rotation.Y += randomNumber.Next(0, 360);
                // This moves the module's own position up by 500 each pass; it is restored after
                // the effects are added. The rings are placed at groundTargetPosition.
                position.Y += 500;
                size += 2;
                game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                // The fields set after Initialize take precedence over anything Initialize
                // assigned. Lifespan, explodeRate and baseAlpha are scaled from their existing
                // values, while explode, timeToExplode, counter and currentLife are zeroed so each
                // effect starts fresh.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, rotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.25f + i * 0.05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 000, 175);
            }
            // The second set of ten rings continues from size 22 and shrinks by 2 each time, from
            // 20 down to 2, with the same rate and alpha scaling.
            for (int i = 0; i < 10; i++)
            {
                rotation.Y += randomNumber.Next(0, 360);
                position.Y += 500;
                size -= 2;
                game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, rotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.25f + i * 0.05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 000, 175);
            }

            // size is reset here, so the five spheres at the target point get sizes 3 to 7. Their
            // explodeRate is scaled from 0.5 to 0.7, with 1.25× lifespan and quarter alpha.
            size = 2;
            for (int i = 0; i < 5; i++)
            {
                rotation.Y = rotation.Y + randomNumber.Next(0, 360);
                position.Y = 0;
                size++;
                game.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, rotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.5f + i * 0.05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 150, 200);
            }
            // Every object still in range, allied or not, gets five spheres of sizes 3 to 7 and
            // five rings at its own position. The total is 25 effects plus 10 per object, so 4
            // objects give 65.
            for (int h = 0; h < targetsInSphere.Count; h++)
            {
                size = 2;
                for (int i = 0; i < 5; i++)
                {
                    rotation.Y = rotation.Y + randomNumber.Next(0, 360);
                    position.Y = 0;
                    size++;
                    game.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, targetsInSphere[h].position, rotation, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    // The per-target spheres use a smaller rate scale, 0.125 rising by 0.025 to
                    // 0.225.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.125f + i * 0.025f);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 000, 175);
                }
                // size does not change in this loop, so all five rings use the last sphere size of
                // 7. Their explodeRate scales from 0.2 to 0.25, and typeOfExpansion is set to 0.
                for (int i = 0; i < 5; i++)
                {
                    rotation.Y = rotation.Y + randomNumber.Next(0, 360);
                    position.Y += 500;
                    game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, targetsInSphere[h].position, rotation, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (0.2f + i * 0.0125f);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 000, 175);
                }
            }
            // This also undoes the zeroing of position.Y in the sphere loops, not only the
            // 500-unit steps.
            position = savedPosition;



        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
    /// <summary>
    /// Light weapon on the cruiser shipyard model. It draws transparent, cannot rotate, fires
    /// without a target in a full 360-degree cone, and plays no firing sound.
    /// </summary>
    public class CruiserShipyardLights2 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.drawTransparent = true;
            this.canRotate = false;
            this.hasModel = true;
            typeOfObject = "cruiserShipyardLights2";
            objectModel = content.Load<Model>("M\\P\\EmpireCruiserShipyardLights2");
            size = 10; //size of bounding sphere
            modelRadius = 4000;
            selectionSize = 1f / 2f;
            numProjectiles = 5;
            this.firesWithoutTarget = true;
            baseDamage = 200;
            range = 201000;
            chargeTime = 0f;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            firingCone = 360;
            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // isFiring is forced on every frame before the base update runs.
            this.isFiring = true;
            base.Update(gameTime);
        }
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }
        public override void FireWeapon()
        {
            base.FireWeapon();
        }
        /// <summary>
        /// Empty override, so firing this weapon creates no projectile object here.
        /// </summary>
        public override void SpawnProjectile()
        {

        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
    /// <summary>
    /// Non-rotating weapon that fires LaserBolt1 bolts at targetLocation with a random spread that
    /// grows with distance.
    /// </summary>
    public class Cruiser1RadarBase : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.hasModel = true;
            objectModel = content.Load<Model>("M\\Ships\\empireCruiser1RadarBase");
            size = 15;
            modelRadius = 4000;
            selectionSize = 1f / 2f;
            typeOfObject = "scanner";
            canRotate = false;
            baseDamage = 100;
            range = 0;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.333f;
            firingCone = 15;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }
        public override void FireWeapon()
        {
            base.FireWeapon();
        }
        /// <summary>
        /// Builds one bolt. Owner and damage are copied from the weapon, the aim is offset
        /// randomly, and the bolt is then registered with the game.
        /// </summary>
        public override void SpawnProjectile()
        {
            LaserBolt1 newProjectile = new LaserBolt1();
            newProjectile.owner = owner;
            newProjectile.damage = damage;
            newProjectile.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            newProjectile.damage = damage;
            newProjectile.currentSystem = currentSystem;
            // accuracy is set here on every shot, so any value assigned elsewhere is replaced at
            // the first spawn.
            accuracy = 0.997f;
            Vector3 randomness = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            // Spread per axis is distance × (1 − accuracy) × (Next(0,10) − 5), a factor from −5 to
            // 4. At 10000 units one step is 30, so the X and Z offsets fall between −150 and 120.
            // Y is also scaled by 3/4, giving −112.5 to 90.
            randomness.X = Vector3.Distance(weaponTarget.position, (position)) * (1 - accuracy) * ((rand.Next(0, 10) - 5f));
            randomness.Y = Vector3.Distance(weaponTarget.position, (position)) * (1 - accuracy) * (3f / 4f) * ((rand.Next(0, 10) - 5f));
            randomness.Z = Vector3.Distance(weaponTarget.position, (position)) * (1 - accuracy) * ((rand.Next(0, 10) - 5f));
            // size and displaySize are tripled from whatever LaserBolt1.Initialize set.
            newProjectile.size *= 3;
            newProjectile.displaySize *= 3;
            newProjectile.destination = targetLocation + randomness;
            newProjectile.speed = 100;
            // Lifespan is range / (speed × 1000). For example, a range of 200000 at speed 100
            // gives 2.
            newProjectile.lifespan = this.range / (newProjectile.speed * 1000);
            // This runs only after destination and speed have been assigned above.
            newProjectile.SetMovementDirection();
            AddBuffsToProjectile(newProjectile);
            // The bolt is added to the shared game.ActiveProjectiles list only after all its
            // fields are set.
            game.ActiveProjectiles.Add(newProjectile);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
    /// <summary>
    /// Record for one point on a strategy map. It holds the owner, what was scouted or built there,
    /// the assigned control group, the point's map position and extent, and risk values for
    /// defending or ignoring it.
    /// </summary>
    public class CompStrategicPoint
    {
        public string owner;
        public string type;
        /// <summary>
        /// Starts as an empty list, so it is never null on a new instance. strategicEvents below is
        /// initialized the same way.
        /// </summary>
        public List<CompMapPointData> mapEvents = new List<CompMapPointData>();
        //stuff that is changed in-game and used to determine value of moves and such
        public EnemyScoutedGrouping enemyLocation; //contains everything that was scouted that is valuable
        public CelestialBody celestialBody; //contains anything valuable about the celestialBody
        public GameObject playerBase; //if playerBase is not null, save the base here as well
        public CompControlGroup controlGroup;
        //static unchangeable stuff that still needs to be saved
        public Vector3 mapPosition;
        public float mapPointWidth; //distance from center to outskirts (how far out can a fleet go and be considered passing through or nearby)
        public float mapPointLength;
        public float systemWidth; //size of map
        public float systemLength; //^
        public float scoutingValue; //strategies will have different influences by this - on scouting, how valuable this is to expand to production
        public int index;
        public List<CompStrategicEvent> strategicEvents = new List<CompStrategicEvent>();
        public float timer;
        /// <summary>
        /// timer starts at 0 and maxTime at 0.5. Nothing in this class advances or checks them.
        /// </summary>
        public float maxTime = 0.5f;
        public float riskIfDefend;
        public float riskIfIgnore;
    }
    /// <summary>
    /// Serializable build order with an ID and two lists of entries. Both lists start empty, so
    /// neither is null after construction.
    /// </summary>
    [System.Serializable]
    public class CompBuildOrder
    {
        public int buildOrderID;
        public List<CompBuildOrderObject> initialBuildOrder = new List<CompBuildOrderObject>();
        public List<CompBuildOrderObject> secondaryBuildOrder = new List<CompBuildOrderObject>();
    }
}
