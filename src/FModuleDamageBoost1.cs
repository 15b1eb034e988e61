/*
 * Implements a building module whose ability, once ordered to fire, gives a 30-second damage buff
 * to allied objects near a ground target point and spawns yellow ring and sphere effects there and
 * on each object found. Initialize fixes the module's stats and models. Update counts down the
 * charge timer while superWeaponToldToFire is set. FireAbility does the work and clears that flag,
 * so each order runs the ability once. The area search, the buff rule and the effects all use the
 * same filtered object list, and one seeded Random drives the effects.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

    public class FModuleDamageBoost1 : ShipBuildingModule
    {
        /// <summary>
        /// Assigns every field and loads both models first, and calls base.Initialize last, once
        /// these values are in place.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.hasSuperWeaponTimer = true;
            this.superWeaponCountdown = 0f;
            this.superWeaponMaxTime = 0f;
            this.abilityModuleChargeTimerMax = 0f;
            // With a maximum of zero the timer starts at zero, so the first Update after an order
            // fires at once. Raising abilityModuleChargeTimerMax adds a delay, because FireAbility
            // also resets the timer to this maximum.
            this.abilityModuleChargeTimer = this.abilityModuleChargeTimerMax;
            // Radius of the buff area around groundTargetPosition in world units. FireAbility
            // widens it by 1.5 for the coarse grid search.
            this.abilityGroundRadius = 100000f;
            this.abilityModuleEnergyCost = 25f;
            this.valueCredits = 20000f;
            this.valueMetal = 40000f;
            this.powerGenerated = 0f;
            this.powerNeeded = 0f;
            this.currentPowerGenerated = 0f;
            this.currentPowerNeeded = 0f;
            this.isBuilding = true;
            this.isSelectable = true;
            this.canBuild = true;
            this.objectModel = content.Load<Model>(@"M\B\U\FAbilityModule1");
            this.glassModel = content.Load<Model>(@"M\B\U\FAbilityModule1Glass");
            this.objectGlassTextureString = "u1";
            this.maxHealth = 225000f;
            this.currentHealth = 225000f;
            this.speed = 1f;
            this.size = 10f;
            this.modelRadius = 8000f;
            this.selectionSize = 0.25f;
            this.healthBarSize = 1.25f;
            this.rallyPoint = initPosition + new Vector3(0f, 0f, -50000f);
            this.typeOfObject = "FDamageBoost1";
            // Health from the unit type table entry for "FDamageBoost1" replaces the 225000 set
            // above, so that table decides the module's health.
            UnitTypeInfo info = game1.LookupUnitTypeInfo(this.typeOfObject);
            this.maxHealth = info.maxHealth;
            this.currentHealth = info.maxHealth;
            // The destination starts at the rally point, 50000 units along negative Z from the
            // spawn position.
            this.destination = this.rallyPoint;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (this.superWeaponToldToFire)
            {
                // Counts down in seconds, so a 16.7 ms frame removes about 0.0167. The timer only
                // moves while an order is pending.
                this.abilityModuleChargeTimer -= (float) (gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0);
                if (this.abilityModuleChargeTimer <= 0f)
                {
                    this.FireAbility();
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Acts immediately at the current groundTargetPosition. It resets the timer and clears the
        /// order first, so the next Update does not fire again.
        /// </summary>
        public void FireAbility()
        {
            this.abilityModuleChargeTimer = this.abilityModuleChargeTimerMax;
            this.superWeaponToldToFire = false;
            // The grid query takes an axis-aligned box around the target that reaches 1.5 × 100000
            // = 150000 in X and Z and ±1000000 in Y. This is a cheap superset that the loop below
            // trims to a true sphere.
            BoundingBox searchRange = new BoundingBox(this.groundTargetPosition - new Vector3(this.abilityGroundRadius * 1.5f, 1000000f, this.abilityGroundRadius * 1.5f), this.groundTargetPosition + new Vector3(this.abilityGroundRadius * 1.5f, 1000000f, this.abilityGroundRadius * 1.5f));
            List<GameObject> list = this.currentSystem.objectGrid.FindObjectsInRange(searchRange);
            // Walks backwards so RemoveAt does not shift entries not yet visited. An object 120000
            // units from the target along X lies inside the box but is farther than 100000, so it
            // is dropped. One exactly 100000 away stays.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (Vector3.Distance(list[i].position, this.groundTargetPosition) > this.abilityGroundRadius)
                {
                    list.RemoveAt(i);
                }
            }
            for (int j = 0; j < list.Count; j++)
            {
                // Only objects whose owner is reported as "allies" of this module's owner get the
                // buff. The string must match exactly.
                if (this.game.level1.getPlayersRelationship(list[j].owner, this.owner) == "allies")
                {
                    Buff buff = new Buff();
                    buff.type = "damageBuff";
                    buff.time = 30f;
                    buff.maxTime = 30f;
                    buff.strength = 1.5f;
                    // Damage buffs don't stack. An existing "damageBuff" gets its time and maxTime
                    // reset to 30, and its strength is raised to 1.5 only if it is lower. A
                    // stronger buff therefore keeps its strength but takes the 30 s duration.
                    // Every matching entry on the object is refreshed.
                    bool hasDamageBuff = false;
                    for (int k = 0; k < list[j].buffs.Count; k++)
                    {
                        if (list[j].buffs[k].type == "damageBuff")
                        {
                            hasDamageBuff = true;
                            list[j].buffs[k].time = buff.time;
                            list[j].buffs[k].maxTime = buff.maxTime;
                            if (list[j].buffs[k].strength < buff.strength)
                            {
                                list[j].buffs[k].strength = buff.strength;
                            }
                        }
                    }
                    // A new Buff is added only when no damageBuff was found. One instance is
                    // created per ally, so no two objects share a buff.
                    if (!hasDamageBuff)
                    {
                        list[j].buffs.Add(buff);
                    }
                }
            }
            // One Random, seeded from the game, supplies every orientation step below.
            Random rand = new Random(this.game.RandomSeed());
            Vector3 orien = new Vector3(0f, 0f, 0f);
            float size = 2f;
            float savedPositionY = this.position.Y;
            // First burst: ten rings at the target point with sizes 4, 6, ... 22. Each ring's
            // orientation Y is the previous one plus a random 0–359, so the rings are spread
            // around rather than stacked.
            for (int m = 0; m < 10; m++)
            {
                orien.Y += rand.Next(0, 360);
                // These loops also shift and reset the module's own position.Y while they run; it is
                // restored afterwards, since the effects are placed at groundTargetPosition.
                this.position.Y += 500f;
                size += 2f;
                this.game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                // Every write addresses the effect just appended, through Count - 1. Damage is
                // zeroed before Initialize runs.
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.groundTargetPosition, orien, 0);
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].size = size;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = false;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // lifespan and explodeRate are scaled after Initialize, so they multiply whatever
                // Initialize assigned. The explodeRate factors run 0.25, 0.30, ... 0.70, growing
                // with m.
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (m * 0.05f);
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].reColor = true;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(0xff, 0xff, 0f);
            }
            for (int n = 0; n < 10; n++)
            {
                orien.Y += rand.Next(0, 360);
                this.position.Y += 500f;
                // The second burst continues from size 22 downward: 20, 18, ... 2. It uses the
                // same 0.25–0.70 explodeRate factors, so the largest ring gets the smallest
                // factor.
                size -= 2f;
                this.game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.groundTargetPosition, orien, 0);
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].size = size;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = false;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (n * 0.05f);
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].reColor = true;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(0xff, 0xff, 0f);
            }
            // Size resets for five pale spheres at the target point. They have sizes 3 to 7,
            // explodeRate factors 0.50 to 0.70, a quarter of the base alpha and colour (255, 255,
            // 150).
            size = 2f;
            for (int sphere = 0; sphere < 5; sphere++)
            {
                orien.Y += rand.Next(0, 360);
                this.position.Y = 0f;
                size += 1f;
                this.game.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, this.groundTargetPosition, orien, 0);
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].size = size;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = false;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f + (sphere * 0.05f);
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].reColor = true;
                this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(0xff, 0xff, 150f);
            }
            // Marks every object left after the radius filter, including non-allies that got no
            // buff. Each object adds five spheres and five rings, so with 4 objects one call
            // spawns 20 + 5 + 40 = 65 effects.
            for (int target = 0; target < list.Count; target++)
            {
                // Size restarts at 2 for each target, giving spheres of size 3 to 7 with
                // explodeRate factors 0.125 to 0.225.
                size = 2f;
                for (int sphere = 0; sphere < 5; sphere++)
                {
                    orien.Y += rand.Next(0, 360);
                    this.position.Y = 0f;
                    size += 1f;
                    this.game.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, list[target].position, orien, 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].size = size;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = false;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.125f + (sphere * 0.025f);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].reColor = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(0xff, 0xff, 0f);
                }
                // The rings reuse the size 7 left by the sphere loop and take explodeRate factors
                // 0.2 to 0.25. They are the only effects here that set typeOfExpansion.
                for (int ring = 0; ring < 5; ring++)
                {
                    orien.Y += rand.Next(0, 360);
                    this.position.Y += 500f;
                    this.game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, list[target].position, orien, 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].size = size;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = false;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f + (ring * 0.0125f);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].reColor = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = new Vector3(0xff, 0xff, 0f);
                }
            }
            this.position.Y = savedPositionY;
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
