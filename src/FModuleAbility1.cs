/*
 * A ship-building module with a triggered area ability. When superWeaponToldToFire is set, Update
 * counts the charge timer down and calls FireAbility. FireAbility resets the timer and the flag,
 * finds objects within abilityGroundRadius of groundTargetPosition, and gives every allied one a
 * 30-second charge buff. It then pushes a burst of ring and sphere sprite effects into the shared
 * game.ActiveSpriteEffects list. During the visual pass it temporarily moves this object's own
 * position.Y and restores it at the end.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Inherits production and module behaviour from ShipBuildingModule and adds only the ability
    /// and its visuals.
    /// </summary>
    public class FModuleAbility1 : ShipBuildingModule
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0f;
            superWeaponMaxTime = 0f;

            // With a maximum of 0, the first Update after superWeaponToldToFire is set takes the
            // timer to zero or below and fires at once.
            abilityModuleChargeTimerMax = 0f;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            // This radius is the spherical area of the buff. The search box in FireAbility extends
            // 1.5 times this, 150000, in X and Z.
            abilityGroundRadius = 100000f;

            abilityModuleEnergyCost = 25f;

            valueCredits = 20000;
            valueMetal = 40000;

            powerGenerated = 0;
            powerNeeded = 0f;
            currentPowerGenerated = 0f;
            currentPowerNeeded = 0f;

            isBuilding = true;
            isSelectable = true;
            canBuild = true;

            // Load the model
            objectModel = content.Load<Model>("M\\B\\U\\FAbilityModule1");
            glassModel = content.Load<Model>("M\\B\\U\\FAbilityModule1Glass");
            objectGlassTextureString = "u1";

            // These health values are overwritten at 318–319 from the unit type table.
            maxHealth = 225000f;
            currentHealth = 225000f;
            speed = 1f;
            size = 10f;
            modelRadius = 8000f;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;
            // The rally point is 50000 units along -Z from the spawn position. It is also used as
            // the initial destination.
            rallyPoint = (initPosition + new Vector3(0, 0 ,-50000));
            typeOfObject = "FAbility1";

            // The lookup uses typeOfObject, so it has to come after that field is assigned.
            UnitTypeInfo thisTypeInfo = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = thisTypeInfo.maxHealth;
            currentHealth = thisTypeInfo.maxHealth;

            destination = rallyPoint;

            // Load the base object's content and set up the object
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // The countdown only advances while the fire order stands. Without an order the timer
            // keeps whatever value FireAbility last reset it to.
            if (superWeaponToldToFire == true)
            {
                // Elapsed milliseconds are converted to seconds. For example, a 16.7 ms frame
                // subtracts 0.0167.
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f);
                if (abilityModuleChargeTimer <= 0f)
                {
                    FireAbility();
                }
            }
            // Update the underlying object's routines
            // the last thing that needs to be done in this update
            base.Update(gameTime);
        }

        /// <summary>
        /// Called from Update once the charge timer reaches zero. It works on groundTargetPosition,
        /// which must already be set by whatever issued the fire order.
        /// </summary>
        public void FireAbility()
        {
            // The timer and flag are reset before the effects are created, so the ability fires
            // once per order rather than on every later frame.
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            superWeaponToldToFire = false;
            // Give nearby friendlies a charge buff
            List<GameObject> gridRefObjects = new List<GameObject>();
            // The box spans ±1,000,000 vertically so height is ignored in the coarse grid query.
            // The exact radius test follows.
            BoundingBox endBox = new BoundingBox(
                    new Vector3(
                        groundTargetPosition.X - (abilityGroundRadius * 1.5f),
                        groundTargetPosition.Y - 1000000f,
                        groundTargetPosition.Z - (abilityGroundRadius * 1.5f)),
                    new Vector3(
                        groundTargetPosition.X + (abilityGroundRadius * 1.5f),
                        groundTargetPosition.Y + 1000000f,
                        groundTargetPosition.Z + (abilityGroundRadius * 1.5f))
                );
            gridRefObjects = currentSystem.objectGrid.FindObjectsInRange(endBox);

            // The loop walks backwards so RemoveAt does not shift unvisited elements and skip any
            // of them.
            for (int p = gridRefObjects.Count - 1; p >= 0; p--)
            {
                // This is a full 3D distance, so Y counts here. With a radius of 100000, an object
                // at an X/Z offset of 120000 is inside the box but gets removed.
                if (Vector3.Distance(gridRefObjects[p].position, groundTargetPosition) > abilityGroundRadius)
                {
                    // This object falls outside our circlish radius
                    gridRefObjects.RemoveAt(p);
                }
            }
            // Only objects whose relationship is exactly "allies" get the buff. Other objects in
            // range still receive the ground shockwave visuals further down.
            for (int o = 0; o < gridRefObjects.Count; o++)
            {
                // Apply the charge buff to allied objects
                if (game.level1.getPlayersRelationship(gridRefObjects[o].owner, this.owner) == "allies")
                {
                    // Friendly
                    Buff chargeBuff = new Buff();
                    chargeBuff.type = "chargeEffect";
                    chargeBuff.time = 30f;
                    chargeBuff.maxTime = 30f;
                    chargeBuff.strength = 2f;
                    bool bufferFound = false;
                    for (int bi = 0; bi < gridRefObjects[o].buffs.Count; bi++)
                    {
                        // new replaces old
                        if (gridRefObjects[o].buffs[bi].type == "chargeEffect")
                        {
                            // An existing charge buff has its timers refreshed to 30 s rather than
                            // gaining a second entry. If several match, each one is refreshed.
                            bufferFound = true;
                            gridRefObjects[o].buffs[bi].time = chargeBuff.time;
                            gridRefObjects[o].buffs[bi].maxTime = chargeBuff.maxTime;
                            // Strength is only raised, never lowered, so a stronger existing buff
                            // keeps its strength but gets the new duration.
                            if (gridRefObjects[o].buffs[bi].strength < chargeBuff.strength)
                            {
                                gridRefObjects[o].buffs[bi].strength = chargeBuff.strength;
                            }
                        }
                    }
                    // A new buff is added only when no charge buff was present.
                    if (!bufferFound)
                    {
                        gridRefObjects[o].buffs.Add(chargeBuff);
                    }
                }
            }
            // Visual Appearance
            Random randomGenerator = new Random(game.RandomSeed());
            // eftPosition.Y accumulates a random 0–359 step before each effect, so each effect
            // gets a different value in its fifth Initialize argument.
            Vector3 eftPosition = new Vector3(0, 0, 0);
            float effectSize = 2f;
            // The saved height is written back at the end, after the loops below have moved
            // position.Y.
            float savedPositionY = this.position.Y;
            // Create ring explosions which get larger
            for (int i = 0; i < 10; i ++)
            {
                // This object's own height is raised by 500 per ring and reset to 0 by the sphere
                // loops while they run; it is restored after the last loop.
                eftPosition.Y += (float)randomGenerator.Next(0, 360);
                // The effects are placed at groundTargetPosition, not at this object's position.
                this.position.Y += 500f;
                // Starting from 2, the ten growing rings get sizes 4, 6, … 22.
                effectSize += 2f;
                SpriteEffectRingExplosion1 powerEffect1;
                powerEffect1 = new SpriteEffectRingExplosion1();
                // Each effect is appended to the shared list and then configured through the last
                // index. This relies on nothing else appending to the list between these
                // statements.
                game.ActiveSpriteEffects.Add(powerEffect1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(
                    game,
                    game.Content, game.GraphicsDevice,
                    this.groundTargetPosition,
                    eftPosition, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = effectSize;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // These multiplications scale whatever lifespan, explode rate and alpha Initialize
                // left, so they must come after the Initialize call.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                // The right-hand side is evaluated first, so the explode rate is scaled by 0.25
                // for the first ring up to 0.70 for the tenth.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (float)(i * 0.05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 0, 175);
            }
            // Create ring explosions which get smaller
            for (int i = 0; i < 10; i++)
            {
                eftPosition.Y += (float)randomGenerator.Next(0, 360);
                this.position.Y += 500f;
                // Continuing from 22, the ten shrinking rings get sizes 20, 18, … 2.
                effectSize -= 2f;
                SpriteEffectRingExplosion1 powerEffect1;
                powerEffect1 = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(powerEffect1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(
                    game,
                    game.Content, game.GraphicsDevice,
                    this.groundTargetPosition,
                    eftPosition, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = effectSize;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (float)(i * 0.05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 0, 175);
            }
            // Create sphere shockwave
            effectSize = 2f;
            // The sphere burst restarts at size 2, so the five spheres get sizes 3 to 7.
            for (int i = 0; i < 5; i++)
            {
                eftPosition.Y += (float)randomGenerator.Next(0, 360);
                // This sets the object's height to 0, overriding the raise from the ring loops.
                this.position.Y = 0;
                effectSize += 1f;
                SpriteEffectSphereExplosion1 powerEffect1;
                powerEffect1 = new SpriteEffectSphereExplosion1();
                game.ActiveSpriteEffects.Add(powerEffect1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(
                    game,
                    game.Content, game.GraphicsDevice,
                    this.groundTargetPosition,
                    eftPosition, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = effectSize;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                // The scale factor runs from 0.5 to 0.70 across the five spheres.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f + (float)(i * 0.05f);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 150, 200);
            }
            // Create ground shockwave
            for (int b = 0; b < gridRefObjects.Count; b++)
            {
                // Each object left in range, allied or not, gets its own five spheres (sizes 3–7)
                // and five rings at its position. With three objects the call adds 20 + 5 + 30 =
                // 55 effects.
                effectSize = 2f;
                for (int i = 0; i < 5; i++)
                {
                    eftPosition.Y += (float)randomGenerator.Next(0, 360);
                    this.position.Y = 0;
                    effectSize += 1f;
                    SpriteEffectSphereExplosion1 powerEffect1;
                    powerEffect1 = new SpriteEffectSphereExplosion1();
                    game.ActiveSpriteEffects.Add(powerEffect1);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(
                        game,
                        game.Content, game.GraphicsDevice,
                        gridRefObjects[b].position,
                        eftPosition, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = effectSize;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    // The scale factor runs from 0.125 to 0.225, which is slower than the central
                    // burst.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.125f + (float)(i * 0.025f);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 0, 175);
                }
                // effectSize is not changed in this loop, so all five rings use the last sphere
                // size, 7.
                for (int i = 0; i < 5; i++)
                {
                    eftPosition.Y += (float)randomGenerator.Next(0, 360);
                    this.position.Y += 500f;
                    SpriteEffectRingExplosion1 powerEffect1;
                    powerEffect1 = new SpriteEffectRingExplosion1();
                    game.ActiveSpriteEffects.Add(powerEffect1);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(
                        game,
                        game.Content, game.GraphicsDevice,
                        gridRefObjects[b].position,
                        eftPosition, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = effectSize;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    // The scale factor runs from 0.2 to 0.25.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f + (float)(i * 0.0125f);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 0, 175);
                }
            }
            // This restores the height saved before the visual pass, undoing every change made to
            // position.Y by the loops.
            this.position.Y = savedPositionY;
        }

        /// <summary>
        /// Adds no drawing of its own. The module, including its glass model, is drawn by the base
        /// class.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
