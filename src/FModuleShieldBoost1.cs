/*
 * A ship-building module that, once told to fire, waits out a charge timer in Update and then
 * restores shields to allied objects around a ground target, spawning ring and sphere sprite
 * effects at the target and at every object found there. Initialize sets fixed stats, loads the
 * models, takes maximum health from the unit-type table and then hands off to the base class.
 * Update counts the timer down only while superWeaponToldToFire is set. FireAbility clears that
 * flag and refills the timer before doing any work, so each request fires once. FireAbility moves
 * this.position.Y while adding effects and puts the saved height back when it finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class FModuleShieldBoost1 : ShipBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0.0f;
            superWeaponMaxTime = 0f;

            // With a maximum of zero the timer starts at zero, so the first Update after a fire
            // request takes it below zero (0 minus the frame's seconds) and fires at once.
            abilityModuleChargeTimerMax = 0f;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;

            // A radius of 100,000 units; FireAbility uses 1.5 times it for the half-width of the
            // search box and the plain value as the exact distance cut-off.
            abilityGroundRadius = 1000.0f * 100;
            abilityModuleEnergyCost = 25;

           valueCredits = 20000;
           valueMetal = 40000;
           powerGenerated = 0;
           powerNeeded = 0;

           currentPowerGenerated = 0;
           currentPowerNeeded = 0;

           isBuilding = true;
           isSelectable = true;
           canBuild = true;

            objectModel = content.Load<Model>("M\\B\\U\\FAbilityModule1");
            glassModel = content.Load<Model>("M\\B\\U\\FAbilityModule1Glass");
            objectGlassTextureString = "u1";

            // These health values are replaced a few lines below by the unit-type table's
            // maxHealth, so the table entry decides the final health.
            maxHealth = 225000.0f;
            currentHealth = 225000.0f;

            speed = 1f;

            size = 10f;
            modelRadius = 8000f;

            selectionSize = 0.250f;
            healthBarSize = 1.25f;

            // Rally point sits 50,000 units along negative Z from the spawn point; destination is
            // copied from it before base.Initialize runs.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "FShieldBoost1";

            // typeOfObject must be assigned before this lookup because it is the key;
            // "FShieldBoost1" has to match an entry in the unit-type table.
            UnitTypeInfo uType = game1.LookupUnitTypeInfo(typeOfObject);

            maxHealth = uType.maxHealth;
            currentHealth = uType.maxHealth;

            destination = rallyPoint;


            // Base Initialize runs last, so every field set above is already in place when it
            // runs.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
 
        public override void Update(AdjustedGameTime gameTime)
        {
            // The countdown only moves while a fire request is pending; otherwise the timer keeps
            // its value between frames.
            if (superWeaponToldToFire == true)
            {
                // Elapsed milliseconds are turned into seconds, e.g. a 16 ms frame subtracts 0.016
                // from the timer.
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
                if (abilityModuleChargeTimer <= 0)
                {
                    FireAbility();
                }
            }

            base.Update(gameTime);
        }

        public void FireAbility()
        {
            // Resetting the timer and clearing the request first means later Updates will not fire
            // again until superWeaponToldToFire is set anew.
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            superWeaponToldToFire = false;
            // The effect loops below change this.position.Y, so the height is saved here and
            // written back once all effects are added.
            float originalHeight = this.position.Y;

            //Look for objects within range of target!
            List<GameObject> objectsInRadius = new List<GameObject>();
            // Broad phase: an axis-aligned box centred on groundTargetPosition, reaching 1.5 times
            // the radius in X and Z (150,000 with the default radius) and 1,000,000 up and down in
            // Y, handed to the object grid.
            BoundingBox bbObjectsInRadius = new BoundingBox(this.groundTargetPosition - new Vector3(this.abilityGroundRadius * 1.5f, 1000000, this.abilityGroundRadius * 1.5f), this.groundTargetPosition + new Vector3(this.abilityGroundRadius * 1.5f, 1000000, this.abilityGroundRadius * 1.5f));
            objectsInRadius = currentSystem.objectGrid.FindObjectsInRange(bbObjectsInRadius);

            //thin it again to ensure they are within radius
            for (int i = objectsInRadius.Count - 1; i >= 0; i--)
            {
                // Narrow phase uses full 3D distance, Y included, to the target; walking the list
                // backwards keeps RemoveAt from skipping the element after a removed one.
                if (Vector3.Distance(objectsInRadius[i].position, this.groundTargetPosition) > this.abilityGroundRadius)
                {
                    objectsInRadius.RemoveAt(i);
                }
            }

            //Fire ability!

            for (int i = 0; i < objectsInRadius.Count; i++)
            {
                // Only owners whose relationship to this module's owner is the string "allies"
                // gain shields; objects that fail this test stay in the list and still get the
                // per-object effects further down.
                if (game.level1.getPlayersRelationship(objectsInRadius[i].owner, this.owner) == "allies")
                {
                    // For a group the boost goes to each member in selectionObjects, not to the
                    // group object itself.
                    if (objectsInRadius[i].isGroup == true)
                    {
                        for (int j = 0; j < objectsInRadius[i].selectionObjects.Count; j++)
                        {
                            // The gain is (max × 0.5 + 500) × 0.5, i.e. a quarter of max plus 250;
                            // with maxShields 2000 a unit gains 750, so from 1500 it would reach
                            // 2250 and is clamped back to 2000 below.
                            objectsInRadius[i].selectionObjects[j].currentShields += (objectsInRadius[i].selectionObjects[j].maxShields * 0.5f + 500) * 0.5f;
                            if (objectsInRadius[i].selectionObjects[j].currentShields > objectsInRadius[i].selectionObjects[j].maxShields)
                            {
                                objectsInRadius[i].selectionObjects[j].currentShields = objectsInRadius[i].selectionObjects[j].maxShields;
                            }
                        }
                    }
                    else
                    {
                        objectsInRadius[i].currentShields += (objectsInRadius[i].maxShields * 0.5f + 500) * 0.5f;
                        if (objectsInRadius[i].currentShields > objectsInRadius[i].maxShields)
                        {
                            objectsInRadius[i].currentShields = objectsInRadius[i].maxShields;
                        }
                    }
                }
            }

            // A fresh Random seeded from game.RandomSeed(); it only feeds the random Y rotation of
            // the effects.
            Random random1 = new Random(game.RandomSeed());
            Vector3 weaponRotation = new Vector3(0, 0, 0);

            float size = 2.0f;
            // First ring burst: ten rings at the target whose size grows 4, 6, … 22; each ring's
            // rotation adds another random 0–359 to the running Y angle.
            for (int i = 0; i < 10; i++)
            {
                weaponRotation.Y = weaponRotation.Y + random1.Next(0, 360);
                this.position.Y += 500;
                size = size + 2.0f;

                SpriteEffectRingExplosion1 newSpriteEffect = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(newSpriteEffect);
                // Setup goes through the last element of ActiveSpriteEffects, which is the effect
                // just added, so nothing else may be added to that list between Add and these
                // assignments.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, weaponRotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                // lifespan and explodeRate scale whatever values Initialize gave the effect; the
                // explodeRate factor runs from 0.25 at i = 0 to 0.70 at i = 9.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (float)(i) * 0.05f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0, 255, 255);
            }

            // Second ring burst carries on from size 22 and shrinks by 2 each pass, giving 20, 18,
            // … 2.
            for (int i = 0; i < 10; i++)
            {
                weaponRotation.Y = weaponRotation.Y + random1.Next(0, 360);
                this.position.Y += 500;
                size = size - 2.0f;

                SpriteEffectRingExplosion1 newSpriteEffect = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(newSpriteEffect);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, weaponRotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (float)(i) * 0.05f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0, 255, 255);
            }

            // Size restarts for five sphere effects at the target sized 3 to 7, tinted (150, 255,
            // 255) and faded to a quarter of their base alpha.
            size = 2.0f;
            for (int i = 0; i < 5; i++)
            {
                weaponRotation.Y = weaponRotation.Y + random1.Next(0, 360);
                this.position.Y = 0;
                size = size + 1.0f;

                SpriteEffectSphereExplosion1 newSpriteEffect = new SpriteEffectSphereExplosion1();
                game.ActiveSpriteEffects.Add(newSpriteEffect);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, weaponRotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.50f + (float)(i) * 0.05f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(150, 255, 255);
            }


            // Every object left inside the radius, allied or not, gets five spheres and five rings
            // at its own position, so each such object adds ten effects.
            for (int j = 0; j < objectsInRadius.Count; j++)
            {
                size = 2.0f;
                for (int i = 0; i < 5; i++)
                {
                    weaponRotation.Y = weaponRotation.Y + random1.Next(0, 360);
                    this.position.Y = 0;
                    size = size + 1.0f;

                    SpriteEffectSphereExplosion1 newSpriteEffect = new SpriteEffectSphereExplosion1();
                    game.ActiveSpriteEffects.Add(newSpriteEffect);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, objectsInRadius[j].position, weaponRotation, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    // Per-object spheres expand more slowly than the target spheres: the
                    // explodeRate factor runs from 0.125 to 0.225.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.125f + (float)(i) * 0.025f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0, 255, 255);
                }

                // These rings keep the final sphere size of 7 because size is not changed in this
                // loop; they are also the only effects here that set typeOfExpansion.
                for (int i = 0; i < 5; i++)
                {
                    weaponRotation.Y = weaponRotation.Y + random1.Next(0, 360);
                    this.position.Y += 500;

                    SpriteEffectRingExplosion1 newSpriteEffect = new SpriteEffectRingExplosion1();
                    game.ActiveSpriteEffects.Add(newSpriteEffect);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, objectsInRadius[j].position, weaponRotation, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = size;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f + (float)(i) * 0.0125f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0, 255, 255);
                }
            }
            // Restores the height saved at the start, undoing the Y changes made by the effect
            // loops.
            this.position.Y = originalHeight;
        }

        /// <summary>
        /// Draw adds nothing of its own and only calls the base class.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
