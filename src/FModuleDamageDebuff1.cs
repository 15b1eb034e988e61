/*
 * Builds a ship module whose ability, once ordered to fire, puts a 30-second damage debuff on
 * every object within a ground radius of a target point whose owner is not an ally. It also spawns
 * ring and sphere sprite effects at that point and on each affected object. Initialize fills in
 * stats and models and then calls the base module's Initialize. Update watches the
 * superWeaponToldToFire flag, which this class only ever clears, and counts the charge timer down
 * before calling FireAbility. FireAbility clears the flag and resets the timer, so one order gives
 * one firing; the target point, game, owner and currentSystem come from inherited state.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class FModuleDamageDebuff1 : ShipBuildingModule
    {
        /// <summary>
        /// Sets the module's stats, models, health and rally point, then calls base.Initialize
        /// last, after every field here has been assigned.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0f;
            superWeaponMaxTime = 0f;
            // The charge maximum is 0, so the timer starts at 0 and a fire order is carried out on
            // the next Update. For example, 0 minus a 0.016-second frame is already at or below 0.
            abilityModuleChargeTimerMax = 0f;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            // Radius of the affected area in world units. FireAbility measures it as straight 3D
            // distance from groundTargetPosition, and its search box reaches 1.5 times as far,
            // 150000 units each way.
            abilityGroundRadius = 100000;
            abilityModuleEnergyCost = 25;

            valueCredits = 20000;
            valueMetal = 40000;
            // The module neither produces nor draws power; all four power figures are zero.
            powerGenerated = 0f;
            powerNeeded = 0f;
            currentPowerGenerated = 0f;
            currentPowerNeeded = 0f;
            
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            // Models are loaded through the content pipeline by asset path; if an asset is
            // missing, Load throws here and base.Initialize is never reached.
            objectModel = content.Load<Model>("M\\B\\U\\FAbilityModule1");
            glassModel = content.Load<Model>("M\\B\\U\\FAbilityModule1Glass");
            objectGlassTextureString = "u1";
            maxHealth = 225000f;
            currentHealth = 225000f;
            speed = 1f;
            size = 10f;
            modelRadius = 8000f;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "FDamageDebuff1";
            // The unit-type table is searched by the typeOfObject string, so that string must
            // match an entry there. The looked-up maxHealth replaces the 225000 assigned above,
            // and the module starts at full health.
            UnitTypeInfo info = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = info.maxHealth;
            currentHealth = info.maxHealth;
            // The rally point lies 50000 units along negative Z from the spawn point, and the
            // module's destination starts there.
            destination = rallyPoint;
            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// While a fire order is pending, the charge timer drains by elapsed seconds (milliseconds
        /// divided by 1000) each frame. FireAbility runs in the same frame that the timer reaches
        /// zero or below. For example, with a 3-second maximum at 60 frames per second, the timer
        /// loses about 0.0167 per call and fires after roughly 180 frames. base.Update runs
        /// afterwards whether or not the ability fired.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            if (superWeaponToldToFire == true)
            {
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                if (abilityModuleChargeTimer <= 0)
                {
                    FireAbility();
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Resets the timer and clears the order flag first, so the next Update does not fire
        /// again. Then it gathers and filters targets, applies the debuff, and spawns the effects.
        /// The filtered unitsInRange list is used both for the buffs and for the per-target effects
        /// at the end.
        /// </summary>
        public void FireAbility()
        {
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            superWeaponToldToFire = false;
            List<GameObject> unitsInRange = new List<GameObject>();
            // Coarse search box centred on the target: 150000 units each way in X and Z (1.5 ×
            // radius) and 1000000 each way in Y. The object grid uses it to narrow the candidates
            // before the exact distance check.
            BoundingBox range = new BoundingBox(
                groundTargetPosition - new Vector3(abilityGroundRadius * 1.5f, 1000000, abilityGroundRadius * 1.5f),
                groundTargetPosition + new Vector3(abilityGroundRadius * 1.5f, 1000000, abilityGroundRadius * 1.5f));
            unitsInRange = currentSystem.objectGrid.FindObjectsInRange(range);
            int i, k;
            // Walks backwards so that RemoveAt does not shift entries not yet visited and skip
            // one. The test is full 3D distance, so a unit 100001 units away, sideways or
            // vertically, is dropped, while one at exactly 100000 is kept.
            for (i = (unitsInRange.Count - 1); i >= 0; i--)
            {
                if (Vector3.Distance(unitsInRange[i].position, groundTargetPosition) > abilityGroundRadius)
                {
                    unitsInRange.RemoveAt(i);
                }
            }
            for (i = 0; i < unitsInRange.Count; i++)
            {
                // Any unit whose owner's relationship to this module's owner is not exactly the
                // string "allies" receives the debuff, whatever other string
                // getPlayersRelationship returns.
                if (game.level1.getPlayersRelationship(unitsInRange[i].owner, owner) != "allies")
                {
                    // Template for a 30-second debuff at strength 0.5; it is added only if the
                    // unit has no timed buff of the same type to refresh.
                    Buff buff = new Buff();
                    buff.type = "damageDebuff";
                    buff.time = 30f;
                    buff.maxTime = 30f;
                    buff.strength = .5f;
                    // Becomes true when an existing timed buff of this type was refreshed; in that
                    // case the template is not added.
                    bool addNewBuff = false;
                    for (k = 0; k < unitsInRange[i].buffs.Count; k++)
                    {
                        // Every matching timed damageDebuff on the unit is reset to a full 30
                        // seconds. Strength is only raised to 0.5, never lowered, so an existing
                        // 0.8 stays 0.8. Buffs with infiniteTime are skipped, so a unit holding
                        // only an infinite one gets a separate timed buff added.
                        if (unitsInRange[i].buffs[k].type == buff.type && unitsInRange[i].buffs[k].infiniteTime == false)
                        {
                            addNewBuff = true;
                            unitsInRange[i].buffs[k].time = buff.time;
                            unitsInRange[i].buffs[k].maxTime = buff.maxTime;
                            if (unitsInRange[i].buffs[k].strength < buff.strength)
                            {
                                unitsInRange[i].buffs[k].strength = buff.strength;
                            }
                        }
                    }
                    if (addNewBuff == false)
                    {
                        unitsInRange[i].buffs.Add(buff);
                    }
                }
            }
                #region blasts
            // All rotation draws below come from one generator seeded by the game. newRotation.Y
            // keeps accumulating across every loop that follows instead of resetting.
            Random rand = new Random(game.RandomSeed());
            Vector3 newRotation = new Vector3(0, 0, 0);
            Vector3 blastPosition = position;
            float height = 2f;
            // First ring wave: ten yellow rings at the target. Height rises by 2 before each use,
            // so sizes run 4, 6, … 22, and the explodeRate multiplier ramps from 0.25 to 0.70 in
            // steps of 0.05.
            for (int i1 = 0; i1 < 10; i1++)
            {
                newRotation.Y += rand.Next(0, 360);
                // Changing blastPosition.Y here has no effect on the rings, which are all placed at
                // groundTargetPosition. The sphere loops below reset blastPosition.Y to 0.
                blastPosition.Y += 500;
                height += 2;
                SpriteEffectRingExplosion1 effect1 = new SpriteEffectRingExplosion1();
                // Each effect is appended and then addressed as the last list element, so the
                // following settings land on the one just added. The lifespan, explodeRate and
                // baseAlpha lines multiply whatever values the effect holds after Initialize, so
                // they must stay after that call.
                game.ActiveSpriteEffects.Add(effect1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, groundTargetPosition, newRotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = height;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (.25f + i1 * .05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= .5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
            }
            // Second ring wave continues from height 22 and shrinks before each use, so sizes run
            // 20, 18, … 2 with the same rate ramp as the first wave.
            for (int i1 = 0; i1 < 10; i1++)
            {
                newRotation.Y += rand.Next(0, 360);
                blastPosition.Y += 500;
                height -= 2;
                SpriteEffectRingExplosion1 effect1 = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(effect1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, groundTargetPosition, newRotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = height;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (.25f + i1 * .05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= .5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
            }
            // Height restarts at 2 for five paler spheres at the target, sized 3 to 7, with rate
            // multipliers 0.5 to 0.7 and alpha quartered.
            height = 2f;
            for (int i1 = 0; i1 < 5; i1++)
            {
                newRotation.Y += rand.Next(0, 360);
                blastPosition.Y = 0;
                height += 1;
                SpriteEffectSphereExplosion1 effect1 = new SpriteEffectSphereExplosion1();
                game.ActiveSpriteEffects.Add(effect1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                    game.GraphicsDevice, groundTargetPosition, newRotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = height;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (.5f + i1 * .05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= .25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 150);
            }
            // For each target that survived the distance filter: five spheres at its position
            // sized 3 to 7, then five rings. For example, four targets add 40 effects to the 25
            // placed at the target point.
            for (i = 0; i < unitsInRange.Count; i++)
            {
                height = 2f;
                for (int i1 = 0; i1 < 5; i1++)
                {
                    newRotation.Y += rand.Next(0, 360);
                    blastPosition.Y = 0;
                    height += 1;
                    SpriteEffectSphereExplosion1 effect1 = new SpriteEffectSphereExplosion1();
                    game.ActiveSpriteEffects.Add(effect1);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                        game.GraphicsDevice, unitsInRange[i].position, newRotation, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = height;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    // Sphere rates here step from 0.125 to 0.225, half those of the spheres at the
                    // target point.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (.125f + i1 * .025f);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= .25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
                }
                // The ring loop never changes height, so all five rings take size 7, left over
                // from the sphere loop.
                for (int i1 = 0; i1 < 5; i1++)
                {
                    newRotation.Y += rand.Next(0, 360);
                    blastPosition.Y += 500;
                    SpriteEffectRingExplosion1 effect1 = new SpriteEffectRingExplosion1();
                    game.ActiveSpriteEffects.Add(effect1);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content,
                        game.GraphicsDevice, unitsInRange[i].position, newRotation, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = height;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    // Ring rates step from 0.2 to 0.25 in steps of 0.0125; these are the only
                    // effects in this method whose typeOfExpansion is set, here to 0.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (.2f + i1 * .0125f);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= .5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
                }
            }
            #endregion
        }

        /// <summary>
        /// Draws nothing beyond the base module's own Draw.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }

}
