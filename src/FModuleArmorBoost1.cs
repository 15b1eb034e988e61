/*
 * Runs an area ability for a capital-ship module. Initialize sets costs, models and stats, then
 * takes maximum health from the unit-type table. Update counts the charge timer down while an
 * order to fire stands and calls FireAbility when it reaches zero. FireAbility gives every allied
 * object within abilityGroundRadius of groundTargetPosition a 30-second "armorBuff" of strength
 * 0.5. ShipBuildingModule.ApplyDamage reads the strength of that buff. It then spawns layered ring
 * and sphere sprite effects at the target and on every object caught in the radius.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace EmpyreanFrontier
{
    public class FModuleArmorBoost1 : ShipBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasSuperWeaponTimer = true;

            superWeaponCountdown = 0;

            superWeaponMaxTime = 0;
            abilityModuleChargeTimerMax = 0;
            // With a maximum of 0 the timer starts at zero, so the ability fires on the first
            // Update after superWeaponToldToFire is set.
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;

            // FireAbility uses this as the exact 3D radius, and uses 1.5 times it for the coarse
            // box query.
            abilityGroundRadius = 100000;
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

            maxHealth = 225000;
            currentHealth = maxHealth;

            speed = 1;
            size = 10;
            modelRadius = 8000;

            selectionSize = 0.25f;

            healthBarSize = 1.25f;
            // The rally point sits 50000 units along -Z from the spawn point, and the destination
            // copies it below.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "FArmorBoost1";

            // typeOfObject must be set before this line, since it is the lookup key. The table's
            // maxHealth then replaces the hard-coded 225000.
            UnitTypeInfo info = game1.LookupUnitTypeInfo(typeOfObject);

            maxHealth = info.maxHealth;
            currentHealth = info.maxHealth;
            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (superWeaponToldToFire)
            {
                // Counts down in seconds of adjusted game time.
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
            // The timer is reset and the order cleared first, so each order fires once.
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;

            superWeaponToldToFire = false;
            // The effect loops below move position.Y, and it is restored at the end of the method.
            float savedPositionY = position.Y;
            
            List<GameObject> tempObjects = new List<GameObject>();
            // The box query is coarse: 1.5 radii on each side horizontally and 1,000,000
            // vertically. The loop then keeps only true 3D distances within the radius. With
            // radius 100000, an object offset (120000, 0, 0) is inside the box but is dropped.
            BoundingBox boundingBoxToCheck = new BoundingBox(groundTargetPosition - new Vector3(abilityGroundRadius * 1.5f, 1000000, abilityGroundRadius * 1.5f),
                groundTargetPosition + new Vector3(abilityGroundRadius * 1.5f, 1000000, abilityGroundRadius * 1.5f));

            tempObjects = currentSystem.objectGrid.FindObjectsInRange(boundingBoxToCheck);
            for (int i = tempObjects.Count - 1; i >= 0; i--)
            {
                if (Vector3.Distance(tempObjects[i].position, groundTargetPosition) > abilityGroundRadius)
                {
                    tempObjects.RemoveAt(i);
                }
            }

            for (int k = 0; k < tempObjects.Count; k++)
            {
                // Only objects whose owner has the relationship "allies" with this module's owner
                // receive the buff. Every object in range still gets the visual effects further
                // down.
                if (game.level1.getPlayersRelationship(tempObjects[k].owner, owner) == "allies")
                {
                    Buff newBuff = new Buff();
                    newBuff.type = "armorBuff";
                    newBuff.time = 30;
                    newBuff.maxTime = 30;
                    newBuff.strength = 0.5f;

                    // An existing armorBuff is refreshed to 30 s and raised to at least 0.5, never
                    // lowered; if there are several, each is refreshed. A new buff is added only
                    // when none exists, so the buffs never stack.
                    bool alreadyHasBuff = false;
                    for (int j = 0; j < tempObjects[k].buffs.Count; j++)
                    {
                        if (tempObjects[k].buffs[j].type == newBuff.type)
                        {
                            alreadyHasBuff = true;
                            tempObjects[k].buffs[j].time = newBuff.time;
                            tempObjects[k].buffs[j].maxTime = newBuff.maxTime;

                            if (tempObjects[k].buffs[j].strength < newBuff.strength)
                            {
                                tempObjects[k].buffs[j].strength = newBuff.strength;
                            }

                        }
                    }

                    if (!alreadyHasBuff)
                    {
                        tempObjects[k].buffs.Add(newBuff);
                    }
                }
            }

            // Each effect gets a yaw that adds a new random 0 to 359 degrees to the previous one.
            Random random1 = new Random(game.RandomSeed());
            Vector3 randomDirection = new Vector3(0, 0, 0);

            // The first loop spawns ten yellow rings at the target with sizes 4, 6 and so on up to
            // 22. The second brings them back down through 20 to 2. Each effect is added first and
            // then set up through the last list index.
            float explosionSize = 2;
            for (int i = 0; i < 10; i++)
            {
                randomDirection.Y += random1.Next(0, 360);
                position.Y += 500;
                explosionSize += 2;
                SpriteEffectRingExplosion1 explosion1 = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(explosion1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, randomDirection, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                // explodeRate is scaled by 0.25 + 0.05i, from 0.25 for the first ring to 0.70 for
                // the tenth.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (float)i * 0.05f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
            }
            for (int i = 0; i < 10; i++)
            {
                randomDirection.Y += random1.Next(0, 360);
                position.Y += 500;
                explosionSize -= 2;
                SpriteEffectRingExplosion1 explosion1 = new SpriteEffectRingExplosion1();
                game.ActiveSpriteEffects.Add(explosion1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, randomDirection, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (float)i * 0.05f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
            }

            // The size is reset, and five pale-yellow spheres at the target get sizes 3 through 7.
            explosionSize = 2;
            for (int i = 0; i < 5; i++)
            {
                randomDirection.Y += random1.Next(0, 360);
                position.Y = 0;
                explosionSize += 1;
                SpriteEffectSphereExplosion1 explosion1 = new SpriteEffectSphereExplosion1();
                game.ActiveSpriteEffects.Add(explosion1);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, groundTargetPosition, randomDirection, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f + (float)i * 0.05f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 150);
            }

            // Every object in range, allied or not, gets five yellow spheres of sizes 3 to 7. Five
            // rings follow, all at size 7, because the ring loop leaves explosionSize unchanged.
            for (int k = 0; k < tempObjects.Count; k++)
            {
                explosionSize = 2;
                for (int i = 0; i < 5; i++)
                {
                    randomDirection.Y += random1.Next(0, 360);
                    position.Y = 0;
                    explosionSize += 1;
                    SpriteEffectSphereExplosion1 explosion1 = new SpriteEffectSphereExplosion1();
                    game.ActiveSpriteEffects.Add(explosion1);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempObjects[k].position, randomDirection, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = explosionSize;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.125f + (float)i * 0.025f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
                }
                for (int i = 0; i < 5; i++)
                {
                    randomDirection.Y += random1.Next(0, 360);

                    position.Y += 500;
                    SpriteEffectRingExplosion1 explosion1 = new SpriteEffectRingExplosion1();
                    game.ActiveSpriteEffects.Add(explosion1);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempObjects[k].position, randomDirection, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = explosionSize;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f + (float)i * 0.0125f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 0);
                }
            }
            // Undoes the Y changes made by the effect loops, so the module's own position is left
            // as it was.
            position.Y = savedPositionY;
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
