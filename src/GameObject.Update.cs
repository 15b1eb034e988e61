/*
 * Advances one game object by one frame. It ticks its timers, turns a pending sale into a refund
 * and zero health, and applies veterancy. It works out speed and turning speed from acceleration
 * ramps and buffs, and hands buffs down to its weapons. It also keeps formation speed, recomputes
 * range, places and picks ship upgrade nodes, regenerates energy and drives the spawn, fleet and
 * wormhole warp effects. Timers are mostly in seconds (ElapsedGameTime milliseconds divided by
 * 1000), while warp scale and offset steps are per millisecond. Order matters: speed comes from
 * the acceleration factor before buffs multiply it and formation caps lower it, and buffs are
 * copied to weapons and read for abilities before expired ones are removed and the rest tick down.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        /// <summary>
        /// Called once per frame with the adjusted frame time. Nothing is returned; its effects are
        /// writes to this object, its weapons, its group members, other active objects, the
        /// players' resources and the solar systems' object grids.
        /// </summary>
        public virtual void Update(AdjustedGameTime gameTime)
        {
            // timeInLevel accumulates seconds across updates. While it is below 1.0, the
            // acceleration and turning ramps further down are overridden to 1, so for roughly the
            // first second the object moves and turns at full rate.
            timeInLevel += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            // Clamps construction progress at zero from below. For buildings this value is copied
            // onto each weapon, and the scanner and booster checks later compare weapon progress
            // against 100.
            if (percentBuilt < 0)
            {
                percentBuilt = 0;
            }
            // Indestructible objects have health refilled to maxHealth at the start of each
            // update, so damage taken since the previous update is undone here.
            if (isIndestructible == true)
            {
                currentHealth = maxHealth;
            }
            if (isUnit == true)
            {
                // Only the X component is tested. If it has gone NaN or infinite, the unit snaps
                // back to lastPosition, and lastMovementPosition is reset with it so both hold the
                // same last good point.
                if (float.IsNaN(position.X) == true || float.IsInfinity(position.X) == true)
                {
                    position = lastPosition;
                    lastMovementPosition = lastPosition;
                }
            }
            //handle the "sell" command ----------------------------------------------------------------------------------------
            if (sellNextFrame == true)
            {
                // A sale is credited to each player whose factionName equals owner. A finished
                // object refunds half its credit and metal value, scaled by remaining health:
                // valueCredits 400 at 300 of 600 health gives 400 / 2 * 0.5 = 100 credits.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (owner == game.level1.players[i].factionName)
                    {
                        if (percentBuilt >= 100.0f)
                        {
                            game.level1.players[i].credits += valueCredits / 2.0f * (currentHealth / maxHealth);
                            game.level1.players[i].metal += valueMetal / 2.0f * (currentHealth / maxHealth);
                        }
                        else
                        {
                            // An unfinished object being sold is cast to BuildingModule, so this
                            // branch requires this object to be one; any other type throws
                            // InvalidCastException here.
                            BuildingModule bm = (BuildingModule)(this);
                            bool hasBeenFound = false;
                            // Searches every active object's building queue for entries whose
                            // gameObject has this object's id. Entries that spent resources refund
                            // what was already paid, initial cost minus remaining:
                            // initialCostCredits 200 with remainingCostCreditsInt 50 returns 150.
                            // Each queue is walked from the end so RemoveAt does not shift entries
                            // still to be visited.
                            for (int j = 0; j < game.ActiveObjects.Count; j++)
                            {
                                for (int k = game.ActiveObjects[j].buildingQueue.Count - 1; k >= 0; k--)
                                {
                                    if (game.ActiveObjects[j].buildingQueue[k].gameObject.id == id)
                                    {
                                        if (game.ActiveObjects[j].buildingQueue[k].spendsResources == true)
                                        {
                                            game.level1.players[i].credits += game.ActiveObjects[j].buildingQueue[k].initialCostCredits - game.ActiveObjects[j].buildingQueue[k].remainingCostCreditsInt;
                                            game.level1.players[i].metal += game.ActiveObjects[j].buildingQueue[k].initialCostOre - game.ActiveObjects[j].buildingQueue[k].remainingCostOreInt;
                                        }
                                        hasBeenFound = true;
                                        game.ActiveObjects[j].buildingQueue.RemoveAt(k);
                                    }
                                }
                            }
                            // If no queue held this id, the fallback uses connectedCC's queue and
                            // matches by typeOfObject instead of id. The loop keeps going after a
                            // match, so every queued entry of that type there is refunded and
                            // removed.
                            if (hasBeenFound == false)
                            {
                                if (bm.connectedCC != null)
                                {
                                    BuildingModule connectedCC = bm.connectedCC;
                                    for (int j = connectedCC.buildingQueue.Count - 1; j >= 0; j--)
                                    {
                                        if (connectedCC.buildingQueue[j].objectType == typeOfObject)
                                        {
                                            if (connectedCC.buildingQueue[j].spendsResources == true)
                                            {
                                                game.level1.players[i].credits += connectedCC.buildingQueue[j].initialCostCredits - connectedCC.buildingQueue[j].remainingCostCreditsInt;
                                                game.level1.players[i].metal += connectedCC.buildingQueue[j].initialCostOre - connectedCC.buildingQueue[j].remainingCostOreInt;
                                            }
                                            connectedCC.buildingQueue.RemoveAt(j);
                                        }
                                    }
                                }
                            }
                        }
                        // Both steps run only inside the owner match, so if no player's
                        // factionName equals owner, nothing is refunded and the object keeps its
                        // health.
                        causeExplosion = false;
                        currentHealth = 0;
                    }
                }
            }
            //fleet immune timer ---------------------------------------
            if (fleetImmuneTimer > 0)
            {
                // fleetImmuneTimer and justLostBattleTimer count down in seconds and stop at zero,
                // where zero means the timer is over. While justLostBattleTimer is above zero, a
                // fleet gets half again its speed further down.
                fleetImmuneTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                if (fleetImmuneTimer < 0)
                {
                    fleetImmuneTimer = 0;
                }
            }
            //main objective just lost timer
            if(justLostBattleTimer > 0) 
            {
                justLostBattleTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                if (justLostBattleTimer < 0) 
                {
                    justLostBattleTimer = 0;
                }
            }
            //update the weapons
            for (int i = 0; i < Weapons.Count; i++)
            {
                // Buildings push their construction progress onto each weapon, so a weapon's
                // percentBuilt follows its host, and the scanner and booster checks below see it
                // reach 100. Every weapon, on a building or not, takes the host's buildingScale.
                if (isBuilding == true)
                {
                    Weapons[i].percentBuilt = percentBuilt;
                }
                Weapons[i].buildingScale = buildingScale;
            }

            //check for veterancy levels
            SetVeterancyLevels();

            //veterancy bonuses -------------------------------------------
            if (veterancyLevel1 == true)
            {
                // The veterancy checks run in sequence without else, so when several flags are set
                // the later one wins: level 2 replaces level 1's bonusSpeed of 2 with 5. Level 3
                // does not touch bonusSpeed and keeps whatever the lower levels set. A group
                // copies the same bonus onto each of its selectionObjects.
                bonusSpeed = 2;
                if (isGroup == true)
                {
                    for (int i = 0; i < selectionObjects.Count; i++)
                    {
                        selectionObjects[i].bonusSpeed = 2;
                    }
                }
            }
            if (veterancyLevel2 == true)
            {
                bonusSpeed = 5;
                if (isGroup == true)
                {
                    for (int i = 0; i < selectionObjects.Count; i++)
                    {
                        selectionObjects[i].bonusSpeed = 5;
                    }
                }  
            }
            if (veterancyLevel3 == true)
            {
                // Level 3 gives each group member's weapons two bonus projectiles, except the two
                // gatlingLaser types named, and also heals. Only groups get the projectile bonus;
                // a lone unit gets just the healing.
                int i;

                if (isGroup == true)
                {
                    for (i = 0; i < selectionObjects.Count; i++)
                    {
                        for (int j = 0; j < selectionObjects[i].Weapons.Count; j++)
                        {
                            if (selectionObjects[i].Weapons[j].typeOfObject != "gatlingLaser2" && selectionObjects[i].Weapons[j].typeOfObject != "gatlingLaser3")
                            {
                                selectionObjects[i].Weapons[j].bonusNumProjectiles = 2;
                            }
                        }
                    }
                }

                float healthAmount = 0;
                if (isGroup == true)
                {
                    for (i = 0; i < selectionObjects.Count; i++)
                    {
                        // Members at zero health or below are skipped, so veterancy healing cannot
                        // raise a dead member.
                        if (selectionObjects[i].currentHealth > 0)
                        {
                            // The heal rate is 1/60 of max health per 10 s. Example: maxHealth 600
                            // at 16 ms heals 0.016. Single units are capped at maxHealth too,
                            // like group members.
                            healthAmount = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 10000.0f * (0.016666668f * selectionObjects[i].maxHealth);
                            selectionObjects[i].currentHealth += healthAmount;
                            if (selectionObjects[i].currentHealth >= selectionObjects[i].maxHealth)
                            {
                                selectionObjects[i].currentHealth = selectionObjects[i].maxHealth;
                            }
                        }
                    }
                }
                else
                {
                    if (currentHealth > 0)
                    {
                        healthAmount = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 10000.0f * (0.016666668f * maxHealth);
                        currentHealth += healthAmount;
                        if (currentHealth >= maxHealth)
                        {
                            currentHealth = maxHealth;
                        }
                    }
                }
            }

            // The super weapon countdown ticks in seconds only while the object is not a building,
            // and is clamped at zero instead of going negative.
            if (hasSuperWeaponTimer == true && isBuilding == false)
            {
                superWeaponCountdown -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                if (superWeaponCountdown < 0)
                {
                    superWeaponCountdown = 0;
                }
            }
            for (int i = 0; i < Weapons.Count; i++)
            {
                // The null check comes first because the systemID comparison after it dereferences
                // the weapon's currentSystem. Together they move each weapon into its host's
                // system whenever the host changes system. Low power is mirrored onto the weapons
                // the same way.
                if (Weapons[i].currentSystem == null)
                {
                    Weapons[i].currentSystem = currentSystem;
                }
                if (Weapons[i].currentSystem.systemID != currentSystem.systemID)
                {
                    Weapons[i].currentSystem = currentSystem;
                }
                Weapons[i].lowPower = lowPower;
            }
            // These flags are cleared at the start of each update, so a value set during an
            // earlier frame does not carry into this one. groundTargetActivated is cleared only
            // for unselected objects.
            isPulled = false;
            healthBarVisible = false;
            visibleToPlayer = false;
            if (isSelected == false)
            {
                groundTargetActivated = false;
            }
            // Projectiles skip this whole block, so their speed and turningSpeed are not
            // recomputed from base values here.
            if (isProjectile == false)
            {
                //adjust the ship acceleration factor
                if (accelerationFactor < 1)
                {
                    // accelerationFactor climbs by acceleration * 3 per second, timed from
                    // game.time rather than the gameTime argument. With acceleration 0.5 and a 16
                    // ms frame it gains 0.016 * 0.5 * 3 = 0.024, taking about 33 frames to go from
                    // 0.2 to 1.
                    accelerationFactor += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f) * acceleration * 3.0f;
                }
                if (accelerationFactor > 1)
                {
                    accelerationFactor = 1;
                }

                if (moving == false)
                {
                    // A stopped object drops to 0.01, and so do its members that are not moving.
                    // The 0.2 floor below then lifts this object's own value straight back to 0.2
                    // in the same update, so a stopped unit restarts from a fifth of its speed.
                    accelerationFactor = 0.01f;
                    for (int i = 0; i < selectionObjects.Count; i++)
                    {
                        if (selectionObjects[i].moving == false)
                        {
                            selectionObjects[i].accelerationFactor = 0.01f;
                        }
                    }
                    turningAccelerationFactor = 0.01f;
                }
                else
                {
                    //for groups, try to keep the formation
                    if (isGroup == true && isFighterGroup == false)
                    {
                        // Applies to moving non-fighter groups already at 0.25 or more. If the
                        // group covered less than 10% of baseSpeed * currentTimeStep since
                        // lastPosition, and any move order has a target or is an attack move,
                        // acceleration drops back to 0.25 for the group and its stopped members.
                        // Example: baseSpeed 20 and currentTimeStep 1 give a threshold of 2 units.
                        // The turning value of 0.01 set here is replaced by 1 later in this
                        // update, because groups always get full turning.
                        if (accelerationFactor >= 0.25f)
                        {
                            if (Vector3.Distance(position, lastPosition) < baseSpeed * currentTimeStep * 0.1f)
                            {
                                bool hasTarget = false;
                                for (int i = 0; i < moveOrders.Count; i++)
                                {
                                    if (moveOrders[i].hasTarget == true || moveOrders[i].isAttackMove == true)
                                    {
                                        hasTarget = true;
                                    }
                                }
                                if (hasTarget == true)
                                {
                                    turningAccelerationFactor = 0.01f;
                                    accelerationFactor = 0.25f;
                                    for (int i = 0; i < selectionObjects.Count; i++)
                                    {
                                        if (selectionObjects[i].moving == false)
                                        {
                                            selectionObjects[i].accelerationFactor = 0.25f;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // After this floor, accelerationFactor is at least 0.2, so a ramping object moves
                // at no less than 20% of its full speed. During the first second in the level, and
                // always for fighters, the factor is forced to 1.
                if (accelerationFactor < 0.2f)
                {
                    accelerationFactor = 0.2f;
                }
                if (timeInLevel < 1.0f)
                {
                    accelerationFactor = 1;
                }
                if (isFighter == true)
                {
                    accelerationFactor = 1;
                }
                // Example: baseSpeed 10, bonusSpeed 2, circlingSpeed 1 and accelerationFactor 0.5
                // give speed 6. Buffs then multiply this value and the formation logic may cap it,
                // so speed read after this update is the adjusted result.
                speed = (baseSpeed + bonusSpeed) * circlingSpeed * accelerationFactor;

                if (typeOfObject == "fleet")
                {
                    // A fleet that has just lost gets half again its speed while
                    // justLostBattleTimer runs: speed 6 becomes 9.
                    if (justLostBattleTimer > 0)
                    {
                        speed = speed * 1.5f;
                    }
                }

                //adjust the ship turning acceleration factor
                if (turningAccelerationFactor < 1)
                {
                    // Turning ramps up more slowly than speed, at turningAcceleration * 0.2 per
                    // second. With turningAcceleration 1 over a 16 ms frame it adds 0.0032, so
                    // going from 0.5 to 1 takes about 156 frames.
                    turningAccelerationFactor += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f) * turningAcceleration * 0.2f;
                }
                if (turningAccelerationFactor > 1)
                {
                    turningAccelerationFactor = 1;
                }

                if (moving == false)
                {
                    // Grouped objects that stop lose their turning ramp, except an
                    // artilleryFrigate or an object carrying out a rotation order. Objects outside
                    // any group instead keep at least half their turning speed.
                    if (isGroup == true || isInGroup == true)
                    {
                        if (typeOfObject != "artilleryFrigate")
                        {
                            if (rotationOrderActive == false)
                            {
                                turningAccelerationFactor = 0.01f;
                            }
                        }
                    }
                }

                if (isGroup == false && isInGroup == false)
                {
                    if (turningAccelerationFactor < 0.5f)
                    {
                        turningAccelerationFactor = 0.5f;
                    }
                }
                // These overrides come last, so they beat every clamp above. Objects in their
                // first second in the level, fighters, shielded fighters and groups turn at full
                // baseTurningSpeed, whatever the earlier steps set.
                if (timeInLevel < 1.0f)
                {
                    turningAccelerationFactor = 1;
                }
                if (isFighter == true)
                {
                    turningAccelerationFactor = 1;
                }
                if (isShieldedFighter == true)
                {
                    turningAccelerationFactor = 1;
                }
                if (isGroup == true)
                {
                    turningAccelerationFactor = 1;
                }
                turningSpeed = baseTurningSpeed * turningAccelerationFactor;
            }
            // weaponFiringRateModifier is rebuilt from 1 every update and only lowered by active
            // buffs below, so a tractor beam's firing slowdown lasts only while its buff is
            // active.
            weaponFiringRateModifier = 1.0f;
            //buffs etc.
            for (int i = 0; i < buffs.Count; i++)
            {
                // A buff counts as active while its time is positive or it has infiniteTime.
                // Engine and slow buffs multiply speed by strength, so several stack
                // multiplicatively: strengths 1.5 and 0.5 together give 0.75.
                if (buffs[i].time > 0 || buffs[i].infiniteTime == true)
                {
                    if (buffs[i].type == "engines1" || buffs[i].type == "engines2" || buffs[i].type == "engines3")
                    {
                        speed *= buffs[i].strength;
                    }
                    if (buffs[i].type == "slowEffect")
                    {
                        speed *= buffs[i].strength;
                    }
                    if (buffs[i].type == "chargeEffect")
                    {
                        // A charge with strength below 1 is a plain slow. Otherwise the boost
                        // eases in over the first 10% of maxTime and out over the last 10%, with
                        // time counting down. Example, maxTime 10 and strength 3: at time 9.5 the
                        // factor is (10 - 9.5) / 1 = 0.5 and speed is multiplied by 0.5 * 3 + 0.5
                        // = 2; between 9 and 1 it is multiplied by 3; at time 0.5 by 2 again.
                        if (buffs[i].strength < 1)
                        {
                            speed *= buffs[i].strength;
                        }
                        else
                        {
                            float chargeFactor = 1;
                            float percentRampDown = 0.1f;
                            if (buffs[i].time < buffs[i].maxTime * percentRampDown)
                            {
                                chargeFactor = buffs[i].time / (buffs[i].maxTime * percentRampDown);
                            }
                            if (buffs[i].time > buffs[i].maxTime * (1 - percentRampDown))
                            {
                                chargeFactor = (buffs[i].maxTime - buffs[i].time) / (buffs[i].maxTime * percentRampDown);
                            }
                            speed *= (chargeFactor * buffs[i].strength + (1 - chargeFactor));
                        }
                    }
                    if (buffs[i].type == "tractorBeamEffect")
                    {
                        // A tractor beam cuts speed to a quarter, less a further 5% scaled by the
                        // remaining time fraction, and firing rate by up to half. Example: at time
                        // equal to maxTime, speed is multiplied by 0.95 * 0.25 = 0.2375 and
                        // weaponFiringRateModifier by 0.5; at half time by 0.975 * 0.25 and 0.75.
                        speed *= 1.0f - ((buffs[i].time / buffs[i].maxTime) * 0.05f);
                        speed *= 0.25f;
                        weaponFiringRateModifier *= 1 - ((buffs[i].time / buffs[i].maxTime) * 0.5f);
                    }
                    if (buffs[i].type == "debuffEMP")
                    {
                        // disabledTimer is refilled to strength on every update while the EMP buff
                        // is active, and the countdown only happens further down. So the object
                        // stays disabled for the buff's whole duration and then for about strength
                        // more seconds.
                        isDisabled = true;
                        disabledTimer = buffs[i].strength;
                    }

                    if (buffs[i].type == "pushEffect")
                    {
                        if (movable == true)
                        {
                            // The push moves position directly by direction * strength per
                            // millisecond of game.time, not per second, and only for movable
                            // objects. direction is used as stored, so its length scales the push
                            // as well.
                            position += buffs[i].direction * buffs[i].strength * (float)game.time.ElapsedGameTime.TotalMilliseconds;
                        }
                    }

                    //charge effect ship direction stuff
                    if (buffs[i].type == "chargeEffect")
                    {
                        // Setting time to 0 on a non-movable object lets the cleanup pass later in
                        // this update remove the charge in the same frame, unless it has
                        // infiniteTime.
                        if (movable == false)
                        {
                            //not a ship, so kill the charge
                            buffs[i].time = 0;
                        }
                    }
                }

                //tractor beam, subsystem effect, special ability thing
                for (int j = 0; j < Weapons.Count; j++)
                {
                    // This copy to weapons runs for each buff on the object, active or not. A buff
                    // reaches a weapon if it is a tractor beam or charge, has appliesToWeapons, or
                    // the owner has a tech of the same name whose scope covers the weapon. That
                    // scope is any weapon, beams only, non-beams only, or a listed
                    // weaponTypesToBuff entry, tried in that order, so a tech marked for any
                    // weapon never consults its type list.
                    bool appliesToWeaponType = false;
                    for (int k = 0; k < game.level1.players.Count; k++)
                    {
                        if (game.level1.players[k].factionName == owner)
                        {
                            for (int m = 0; m < game.level1.players[k].playerTechs.Count; m++)
                            {
                                if (game.level1.players[k].playerTechs[m].name == buffs[i].type)
                                {
                                    if (game.level1.players[k].playerTechs[m].buffAnyWeaponType == true)
                                    {
                                        appliesToWeaponType = true;
                                    }
                                    else if (game.level1.players[k].playerTechs[m].buffAnyBeamWeapon == true && Weapons[j].isBeam == true)
                                    {
                                        appliesToWeaponType = true;
                                    }
                                    else if (game.level1.players[k].playerTechs[m].buffAnyNonBeamWeapon == true && Weapons[j].isBeam == false)
                                    {
                                        appliesToWeaponType = true;
                                    }
                                    else
                                    {
                                        for (int n = 0; n < game.level1.players[k].playerTechs[m].weaponTypesToBuff.Count; n++)
                                        {
                                            if (game.level1.players[k].playerTechs[m].weaponTypesToBuff[n] == Weapons[j].typeOfObject)
                                            {
                                                appliesToWeaponType = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (buffs[i].type == "tractorBeamEffect" || buffs[i].type == "chargeEffect" || appliesToWeaponType == true || buffs[i].appliesToWeapons == true)
                    {
                        // Weapon buffs are matched by type. Each existing weapon buff of the same
                        // type is overwritten field by field, and a new Buff is appended only when
                        // none matched. cooldownTimer is not among the copied fields, so each
                        // weapon's copy keeps its own cooldown.
                        bool alreadyExists = false;
                        for (int k = 0; k < Weapons[j].buffs.Count; k++)
                        {
                            if (Weapons[j].buffs[k].type == buffs[i].type)
                            {
                                alreadyExists = true;
                                Weapons[j].buffs[k].time = buffs[i].time;
                                Weapons[j].buffs[k].maxTime = buffs[i].maxTime;
                                Weapons[j].buffs[k].strength = buffs[i].strength;
                                Weapons[j].buffs[k].strength2 = buffs[i].strength2;
                                Weapons[j].buffs[k].infiniteTime = buffs[i].infiniteTime;
                                Weapons[j].buffs[k].cooldownTimerMax = buffs[i].cooldownTimerMax;
                                Weapons[j].buffs[k].firesProjectile = buffs[i].firesProjectile;
                                Weapons[j].buffs[k].grantsAbility = buffs[i].grantsAbility;
                                Weapons[j].buffs[k].groundCursorSize = buffs[i].groundCursorSize;
                                Weapons[j].buffs[k].groundCursorFilename = buffs[i].groundCursorFilename;
                                Weapons[j].buffs[k].useUnitMaxRange = buffs[i].useUnitMaxRange;
                                Weapons[j].buffs[k].abilityMaxRangeMultiplier = buffs[i].abilityMaxRangeMultiplier;
                                Weapons[j].buffs[k].abilityRange = buffs[i].abilityRange;
                                Weapons[j].buffs[k].abilityEnergyCost = buffs[i].abilityEnergyCost;
                                Weapons[j].buffs[k].displayInBuffList = buffs[i].displayInBuffList;
                                Weapons[j].buffs[k].isTechBuff = buffs[i].isTechBuff;
                                Weapons[j].buffs[k].appliesToWeapons = buffs[i].appliesToWeapons;
                                Weapons[j].buffs[k].sourceObjectID = buffs[i].sourceObjectID;
                            }
                        }
                        if(alreadyExists == false)
                        {
                            // The new copy starts from a fresh Buff and takes the same listed
                            // fields; any Buff field not set here keeps its default on the weapon.
                            Buff b = new Buff();
                            b.type = buffs[i].type;
                            b.time = buffs[i].time;
                            b.maxTime = buffs[i].maxTime;
                            b.strength = buffs[i].strength;
                            b.strength2 = buffs[i].strength2;
                            b.infiniteTime = buffs[i].infiniteTime;
                            b.cooldownTimerMax = buffs[i].cooldownTimerMax;
                            b.firesProjectile = buffs[i].firesProjectile;
                            b.grantsAbility = buffs[i].grantsAbility;
                            b.groundCursorSize = buffs[i].groundCursorSize;
                            b.groundCursorFilename = buffs[i].groundCursorFilename;
                            b.useUnitMaxRange = buffs[i].useUnitMaxRange;
                            b.abilityMaxRangeMultiplier = buffs[i].abilityMaxRangeMultiplier;
                            b.abilityRange = buffs[i].abilityRange;
                            b.abilityEnergyCost = buffs[i].abilityEnergyCost;
                            b.displayInBuffList = buffs[i].displayInBuffList;
                            b.isTechBuff = buffs[i].isTechBuff;
                            b.appliesToWeapons = buffs[i].appliesToWeapons;
                            b.sourceObjectID = buffs[i].sourceObjectID;
                            Weapons[j].buffs.Add(b);
                        }
                    }
                }
            }
            //poll the buffs for abilities
            if (currentAbilities.Count > 0)
            {
                // currentAbilities is rebuilt from scratch every update from buffs with
                // grantsAbility. This runs before expired buffs are removed, so a buff whose time
                // has already reached zero still grants its ability during this update.
                currentAbilities.Clear();
            }
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].grantsAbility == true)
                {
                    currentAbilities.Add(buffs[i].type);
                }
            }
            //final buff cleanup
            for (int i = buffs.Count - 1; i >= 0; i--)
            {
                // Expired buffs (time at or below zero and not infinite) are removed walking
                // backwards, so RemoveAt does not skip the entry after each removal.
                if (buffs[i].time <= 0 && buffs[i].infiniteTime == false)
                {
                    buffs.RemoveAt(i);
                }
            }
            //remove overridden buffs
            for (int i = buffs.Count - 1; i >= 0; i--)
            {
                // A buff is also removed when the owner's player has a tech of the same name
                // flagged buffIsOverridden. This applies to infinite buffs too.
                bool isOverridden = false;
                for (int j = 0; j < game.level1.players.Count; j++)
                {
                    if (game.level1.players[j].factionName == owner)
                    {
                        for (int k = 0; k < game.level1.players[j].playerTechs.Count; k++)
                        {
                            if (buffs[i].type == game.level1.players[j].playerTechs[k].name)
                            {
                                if (game.level1.players[j].playerTechs[k].buffIsOverridden == true)
                                {
                                    isOverridden = true;
                                }
                            }
                        }
                    }
                }
                if (isOverridden == true)
                {
                    buffs.RemoveAt(i);
                }
            }

            //move here to line up with new position, for now try to avoid losing formation and ending up so far away from LRs
            if (moveOrders.Count > 0)
            {
                // Matches formation speed for the object's first move order, only when it is a
                // move-in-formation order. Syncing is skipped as soon as any member found in
                // ActiveObjects has not moved since the last update, meaning its position equals
                // lastPosition; members that are not found are ignored.
                if (moveOrders[0].isMoveInFormationOrder == true)
                {
                    bool shouldSynch = true;
                    for (int i = 0; i < moveOrders[0].moveInFormationMembers.Count; i++)
                    {
                        int actObjectID = game.FindObjectWithIndex(moveOrders[0].moveInFormationMembers[i]);
                        if (actObjectID != -1)
                        {
                            if (game.ActiveObjects[actObjectID].position == game.ActiveObjects[actObjectID].lastPosition)
                            {
                                shouldSynch = false;
                            }
                        }
                    }

                    if (shouldSynch == true)
                    {
                        // When syncing, speed is capped at the formation speed and then lowered to
                        // match asteroid-slowed members. A slowed member counts only if baseSpeed
                        // * asteroidSpeedModifier is below the current speed and at least half the
                        // formation speed. Example, formation speed 20: a member at 30 * 0.5 = 15
                        // lowers speed to 15, while one at 30 * 0.2 = 6 falls under the floor of
                        // 10 and is ignored. Each comparison uses the speed already lowered, so
                        // the result is the lowest qualifying value.
                        if (speed > moveOrders[0].moveInFormationSpeed)
                        {
                            speed = moveOrders[0].moveInFormationSpeed;
                        }
                        // An object that has itself hit an asteroid keeps its capped speed and
                        // does not match other members.
                        if (collidedWithAsteroid == false)
                        {
                            for (int i = 0; i < moveOrders[0].moveInFormationMembers.Count; i++)
                            {
                                int actObjectID = game.FindObjectWithIndex(moveOrders[0].moveInFormationMembers[i]);
                                if (actObjectID != -1)
                                {
                                    if (game.ActiveObjects[actObjectID].movable == true)
                                    {
                                        if (game.ActiveObjects[actObjectID].collidedWithAsteroid == true)
                                        {
                                            if (game.ActiveObjects[actObjectID].baseSpeed * game.ActiveObjects[actObjectID].asteroidSpeedModifier < speed &&
                                            game.ActiveObjects[actObjectID].baseSpeed * game.ActiveObjects[actObjectID].asteroidSpeedModifier >= moveOrders[0].moveInFormationSpeed * 0.5f)
                                            {
                                                speed = game.ActiveObjects[actObjectID].baseSpeed * game.ActiveObjects[actObjectID].asteroidSpeedModifier;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                // A member of a selection group follows its group's formation order instead, with
                // the same cap and asteroid matching but without the check that all members have
                // moved. This block sits inside the test for the object's own move orders, so a
                // member with an empty moveOrders list is not capped here.
                if (isInGroup == true && ownerSelectionGroup != null)
                {
                    if (ownerSelectionGroup.moveOrders.Count > 0)
                    {
                        if (ownerSelectionGroup.moveOrders[0].isMoveInFormationOrder == true)
                        {
                            if (speed > ownerSelectionGroup.moveOrders[0].moveInFormationSpeed)
                            {
                                speed = ownerSelectionGroup.moveOrders[0].moveInFormationSpeed;
                            }
                            if (ownerSelectionGroup.collidedWithAsteroid == false)
                            {
                                for (int i = 0; i < ownerSelectionGroup.moveOrders[0].moveInFormationMembers.Count; i++)
                                {
                                    int actObjectID = game.FindObjectWithIndex(ownerSelectionGroup.moveOrders[0].moveInFormationMembers[i]);
                                    if (actObjectID != -1)
                                    {
                                        if (game.ActiveObjects[actObjectID].movable == true)
                                        {
                                            if (game.ActiveObjects[actObjectID].collidedWithAsteroid == true)
                                            {
                                                if (game.ActiveObjects[actObjectID].baseSpeed * game.ActiveObjects[actObjectID].asteroidSpeedModifier < speed &&
                                                game.ActiveObjects[actObjectID].baseSpeed * game.ActiveObjects[actObjectID].asteroidSpeedModifier >= ownerSelectionGroup.moveOrders[0].moveInFormationSpeed * 0.5f)
                                                {
                                                    speed = game.ActiveObjects[actObjectID].baseSpeed * game.ActiveObjects[actObjectID].asteroidSpeedModifier;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }


            //now deal with buffs with a time
            for (int i = 0; i < buffs.Count; i++)
            {
                // Buff timers and cooldowns tick down only after this update's effects, copies and
                // cleanup have used the old values. A buff that reaches zero here stays in the
                // list until the next update's cleanup. In that update its speed effects no longer
                // apply, since they need time above zero, but it is still copied to weapons and
                // still grants its ability.
                buffs[i].time -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                if (buffs[i].cooldownTimer > 0)
                {
                    buffs[i].cooldownTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                }
            }
            if (isDisabled == true)
            {
                // When the timer runs out it is pinned to 0 and isDisabled is cleared in the same
                // step, so the two change together.
                disabledTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                if (disabledTimer <= 0)
                {
                    disabledTimer = 0;
                    isDisabled = false;
                }
            }

            // hasRangeUpgrade and hasCharge are recomputed from scratch every update. Each is true
            // only while a fully built weapon of one of the listed scanner or booster types is
            // mounted, so losing that weapon, or its progress dropping below 100, turns the flag
            // off on the next update.
            hasRangeUpgrade = false;
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "scanner" || Weapons[i].typeOfObject == "scannerU" || Weapons[i].typeOfObject == "scannerU2")
                {
                    if (Weapons[i].percentBuilt >= 100)
                    {
                        hasRangeUpgrade = true;
                    }
                }
            }

            hasCharge = false;
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "boosters" || Weapons[i].typeOfObject == "boostersU" || Weapons[i].typeOfObject == "boostersU2" || Weapons[i].typeOfObject == "shipBoosters")
                {
                    if (Weapons[i].percentBuilt >= 100)
                    {
                        hasCharge = true;
                    }
                }
            }

            //max weapon range change
            if (hasRangeUpgrade == true)
            {
                // With a range upgrade, each weapon's bonusRange becomes baseRange *
                // rangePercentUpgrade, and maxRange follows the longest resulting weapon range
                // less unitRangeOffset. Example: weapons of 800 and 1000 with rangePercentUpgrade
                // 0.2 reach 960 and 1200, and an offset of 50 makes maxRange 1150. A flagship's
                // maxRange is left alone, but maxScanRange still copies it.
                float maxWaypointRange = 0;
                for (int i = 0; i < Weapons.Count; i++)
                {
                    Weapons[i].bonusRange = Weapons[i].baseRange * rangePercentUpgrade;
                    if (Weapons[i].baseRange + Weapons[i].bonusRange > maxWaypointRange)
                    {
                        maxWaypointRange = Weapons[i].baseRange + Weapons[i].bonusRange;
                    }
                }
                if (typeOfObject != "flagship")
                {
                    maxRange = maxWaypointRange - unitRangeOffset;
                }
                maxScanRange = maxRange;
            }
            else
            {
                // Without the upgrade, only these three types reset bonusRange to 0 and recompute
                // maxRange from base ranges; other types keep whatever bonusRange and maxRange
                // they had. With no weapons the maximum stays 0, so maxRange becomes
                // -unitRangeOffset.
                if (typeOfObject == "cruiser1" || typeOfObject == "uCruiser1" || typeOfObject == "uArtilleryCruiser")
                {
                    float maxWaypointRange = 0;
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        Weapons[i].bonusRange = 0;
                        if (Weapons[i].baseRange + Weapons[i].bonusRange > maxWaypointRange)
                        {
                            maxWaypointRange = Weapons[i].baseRange + Weapons[i].bonusRange;
                        }
                    }
                    maxRange = maxWaypointRange - unitRangeOffset;
                    maxScanRange = maxWaypointRange - unitRangeOffset;
                }
            }

            //upgrade nodes update script
            if (hasUpgradeNodes == true)
            {
                for (int i = 0; i < shipUpgradeNodes.Count; i++)
                {
                    // Each node's world position is its offsetPosition rotated by the object's
                    // directionRadians (X, then Y, then Z, in XNA's row-vector order) and then
                    // moved to the object's position. The same matrix is rebuilt for every node.
                    // Example: with no rotation and position (100, 0, 0), an offset of (0, 0, 5)
                    // gives (100, 0, 5).
                    Matrix nodeRotationMatrix = Matrix.CreateRotationX(directionRadians.X) * Matrix.CreateRotationY(directionRadians.Y) * Matrix.CreateRotationZ(directionRadians.Z);
                    shipUpgradeNodes[i].position = shipUpgradeNodes[i].offsetPosition;
                    Vector3 pointToAdd = Vector3.Transform(shipUpgradeNodes[i].position, nodeRotationMatrix);
                    shipUpgradeNodes[i].position = position + pointToAdd;
                }
            }
            if (hasUpgradeNodes == true && isSelected == true)
            {
                // For a selected object, picks the node nearest game.cursor3D; lastDistanceFound
                // -1 means no candidate yet, so the first eligible node is accepted.
                // shipUpgradeType below 4 looks for a free node of that nodeType, 4 for any
                // occupied node, and above 4 for an occupied node whose nodeType is
                // shipUpgradeType - 5, so type 6 matches nodeType 1.
                int closestUpgradeNode = -1;
                float lastDistanceFound = -1;
                for (int i = 0; i < shipUpgradeNodes.Count; i++)
                {
                    float distance = Vector3.Distance(shipUpgradeNodes[i].position, game.cursor3D.position);
                    if (game.shipUpgradeType >= 4)
                    {
                        // Node colours are reset on each pass, yellow in the occupied-node modes
                        // (4 and above) and white in the free-node modes; only the chosen node is
                        // recoloured afterwards.
                        shipUpgradeNodes[i].color = new Vector3(1, 1, 0);
                        if (game.shipUpgradeType == 4)
                        {
                            if (distance < lastDistanceFound || lastDistanceFound == -1)
                            {
                                if (shipUpgradeNodes[i].occupied == true)
                                {
                                    lastDistanceFound = distance;
                                    closestUpgradeNode = i;
                                }
                            }
                        }
                        else
                        {
                            if (distance < lastDistanceFound || lastDistanceFound == -1)
                            {
                                if (shipUpgradeNodes[i].occupied == true && game.shipUpgradeType - 5 == shipUpgradeNodes[i].nodeType)
                                {
                                    lastDistanceFound = distance;
                                    closestUpgradeNode = i;
                                }
                            }
                        }
                    }
                    else
                    {
                        shipUpgradeNodes[i].color = new Vector3(1, 1, 1);
                        if (distance < lastDistanceFound || lastDistanceFound == -1)
                        {
                            if (shipUpgradeNodes[i].occupied == false)
                            {
                                if (game.shipUpgradeType == shipUpgradeNodes[i].nodeType)
                                {
                                    lastDistanceFound = distance;
                                    closestUpgradeNode = i;
                                }
                            }
                        }
                    }
                }
                // activeUpgradeNode is written only when a candidate was found, so with no
                // eligible node it keeps the node chosen in an earlier update. The chosen node
                // turns red in the occupied-node modes and green in the free-node modes.
                if (closestUpgradeNode != -1)
                {
                    if (game.shipUpgradeType >= 4)
                    {
                        activeUpgradeNode = shipUpgradeNodes[closestUpgradeNode];
                        shipUpgradeNodes[closestUpgradeNode].color = new Vector3(1, 0, 0);
                    }
                    else
                    {
                        activeUpgradeNode = shipUpgradeNodes[closestUpgradeNode];
                        shipUpgradeNodes[closestUpgradeNode].color = new Vector3(0, 1, 0);
                    }
                }
            }
            if (isSelected == false)
            {
                // upgradeWith is reset to 0 on every update in which the object is not selected.
                upgradeWith = 0;
            }
            //give units an energy pool where it is needed (e.g. energy beams)
            if (currentEnergy < maxEnergy && regeneratesEnergy == true)
            {
                // Energy regenerates at energyRechargeRate per second only while regeneratesEnergy
                // is set, but the clamp after it runs regardless. So lowering maxEnergy cuts
                // currentEnergy down even on objects that do not regenerate. A single step can
                // overshoot, as in 95 + 10 = 105 of 100, and the clamp brings it back to 100.
                currentEnergy += energyRechargeRate * (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            }
            if (currentEnergy > maxEnergy)
            {
                currentEnergy = maxEnergy;
            }
            //pass warp settings
            for (int i = 0; i < Weapons.Count; i++)
            {
                // Weapons receive warpScale before the warp effects below change it, so they hold
                // the value the previous update left, one update behind the hull.
                Weapons[i].warpScale = warpScale;
            }
            //ship spawn warp effect
            if (spawnWarpActive == true)
            {
                // The spawn warp grows each axis of warpScale by 0.001 per millisecond, so from 0
                // it reaches 1 in about one second. It ends only once all three axes are at 1 in
                // the same update; an axis at or above 1 is pinned to exactly 1.
                bool allScalesOne = true;
                if (warpScale.X < 1.0f)
                {
                    warpScale.X += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                    allScalesOne = false;
                }
                else
                {
                    warpScale.X = 1.0f;
                }
                if (warpScale.Y < 1.0f)
                {
                    warpScale.Y += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                    allScalesOne = false;
                }
                else
                {
                    warpScale.Y = 1.0f;
                }
                if (warpScale.Z < 1.0f)
                {
                    warpScale.Z += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                    allScalesOne = false;
                }
                else
                {
                    warpScale.Z = 1.0f;
                }
                if (allScalesOne == true)
                {
                    spawnWarpActive = false;
                }
            }
            //ship fleet warp to point
            if (fleetWarpActive == false)
            {
                // warpSpeed rests at 40 whenever fleet warp is off. While fleet warp is on, it
                // climbs by 0.1 per millisecond to a cap of 125, about 850 ms later. The same
                // warpSpeed drives this object's offset and, for a group, each member's.
                warpSpeed = 40.0f;
            }
            if (fleetWarpActive == true)
            {
                if (warpSpeed < 125.0f)
                {
                    warpSpeed += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.1f;
                }
                else
                {
                    warpSpeed = 125.0f;
                }
                if (isGroup == true)
                {
                    bool allScalesOne = true;
                    for (int i = 0; i < selectionObjects.Count; i++)
                    {
                        // Each member shrinks at 0.002 per millisecond, vanishing from scale 1 in
                        // 500 ms. Its warpOffset advances toward fleetWarpTarget along the
                        // direction from the group's position, not the member's own: warpSpeed 40
                        // over 16 ms adds 640 units. Any member still short of its own distance to
                        // the target keeps the warp going.
                        if (selectionObjects[i].warpScale.X > 0.0f)
                        {
                            selectionObjects[i].warpScale.X -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.002f;
                        }
                        else
                        {
                            selectionObjects[i].warpScale.X = 0.0f;
                        }
                        if (selectionObjects[i].warpScale.Y > 0.0f)
                        {
                            selectionObjects[i].warpScale.Y -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.002f;
                        }
                        else
                        {
                            selectionObjects[i].warpScale.Y = 0.0f;
                        }
                        if (selectionObjects[i].warpScale.Z > 0.0f)
                        {
                            selectionObjects[i].warpScale.Z -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.002f;
                        }
                        else
                        {
                            selectionObjects[i].warpScale.Z = 0.0f;
                        }
                        Vector3 tempVector = fleetWarpTarget.position - this.position;
                        if (selectionObjects[i].warpOffset.Length() < Vector3.Distance(selectionObjects[i].position, fleetWarpTarget.position) && fleetWarpActive == true)
                        {
                            tempVector.Normalize();
                            selectionObjects[i].warpOffset += (float)gameTime.ElapsedGameTime.TotalMilliseconds * tempVector * warpSpeed;
                            allScalesOne = false;
                        }
                    }
                    // Once no member still has distance to cover, the group and each member leave
                    // fleet warp with scale and offset reset, and all are assigned to the solar
                    // system that FindSolarSystemWithIndex(0) locates. Only the group itself is
                    // moved between object grids, found again in ActiveObjects by its id.
                    if (allScalesOne == true)
                    {
                        for (int i = 0; i < selectionObjects.Count; i++)
                        {
                            selectionObjects[i].fleetWarpActive = false;
                            selectionObjects[i].warpScale = new Vector3(1, 1, 1);
                            selectionObjects[i].warpOffset = new Vector3(0, 0, 0);
                            selectionObjects[i].currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(0)];
                        }
                        fleetWarpActive = false;
                        this.warpScale = new Vector3(1, 1, 1);
                        this.warpOffset = new Vector3(0, 0, 0);

                        int gridIndex = game.FindSolarSystemWithIndex(game.ActiveObjects[game.FindObjectWithIndex(this.id)].currentSystem.systemID);
                        bool removed = game.level1.solarSystems[gridIndex].objectGrid.RemoveID(this);
                        this.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(0)];
                        bool added = game.level1.solarSystems[game.FindSolarSystemWithIndex(0)].objectGrid.AddID(game.ActiveObjects[game.FindObjectWithIndex(this.id)]);
                    }
                }
                else
                {
                    // A lone object shrinks and advances the same way. When its offset covers the
                    // remaining distance it drops out of warp, unless it is a non-flagship
                    // building with an ownerCommandShip. Such an object is cast to
                    // ShipBuildingModule and stays in warp here; a flagship leaving warp resets
                    // each of its shipBuildingModules in the loop further down.
                    if (warpScale.X > 0.0f)
                    {
                        warpScale.X -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.002f;
                    }
                    else
                    {
                        warpScale.X = 0.0f;
                    }
                    if (warpScale.Y > 0.0f)
                    {
                        warpScale.Y -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.002f;
                    }
                    else
                    {
                        warpScale.Y = 0.0f;
                    }
                    if (warpScale.Z > 0.0f)
                    {
                        warpScale.Z -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.002f;
                    }
                    else
                    {
                        warpScale.Z = 0.0f;
                    }
                    Vector3 tempVector = fleetWarpTarget.position - this.position;
                    if (warpOffset.Length() < Vector3.Distance(position, fleetWarpTarget.position))
                    {
                        tempVector.Normalize();
                        warpOffset += (float)gameTime.ElapsedGameTime.TotalMilliseconds * tempVector * warpSpeed;
                    }
                    else
                    {
                        bool dropWarp = true;
                        if (isBuilding == true)
                        {
                            if (typeOfObject != "flagship")
                            {
                                ShipBuildingModule sbm = (ShipBuildingModule)this;
                                if (sbm.ownerCommandShip != null)
                                {
                                    dropWarp = false;
                                }
                            }
                        }
                        if (dropWarp == true)
                        {
                            fleetWarpActive = false;
                            this.warpScale = new Vector3(1, 1, 1);
                            this.warpOffset = new Vector3(0, 0, 0);

                            // Dropping warp moves the object's grid entry from its current system
                            // to the system for index 0, reaching it through its ActiveObjects
                            // entry by id. The object is hidden when fleetWarpTarget is set, along
                            // with that entry when it is in a group.
                            int gridIndex = game.FindSolarSystemWithIndex(game.ActiveObjects[game.FindObjectWithIndex(this.id)].currentSystem.systemID);
                            game.level1.solarSystems[gridIndex].objectGrid.RemoveID(game.ActiveObjects[game.FindObjectWithIndex(this.id)]);
                            game.ActiveObjects[game.FindObjectWithIndex(this.id)].currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(0)];
                            game.level1.solarSystems[game.FindSolarSystemWithIndex(0)].objectGrid.AddID(game.ActiveObjects[game.FindObjectWithIndex(this.id)]);

                            if (this.fleetWarpTarget != null)
                            {
                                this.visible = false;
                                if (isInGroup == true)
                                {
                                    if (game.FindObjectWithIndex(this.id) != -1)
                                    {
                                        game.ActiveObjects[game.FindObjectWithIndex(this.id)].visible = false;
                                    }
                                }
                            }

                            if (typeOfObject == "flagship")
                            {
                                Flagship fs = (Flagship)this;
                                // A flagship brings its ship building modules along: each is taken
                                // out of warp, has scale and offset reset, is moved from its own
                                // system's grid to the grid of the system for index 0, and is
                                // hidden in the same way as the flagship.
                                for (int i = 0; i < fs.shipBuildingModules.Count; i++)
                                {
                                    fs.shipBuildingModules[i].fleetWarpActive = false;
                                    fs.shipBuildingModules[i].warpScale = new Vector3(1, 1, 1);
                                    fs.shipBuildingModules[i].warpOffset = new Vector3(0, 0, 0);

                                    int gridIndex2 = game.FindSolarSystemWithIndex(game.ActiveObjects[game.FindObjectWithIndex(fs.shipBuildingModules[i].id)].currentSystem.systemID);
                                    game.level1.solarSystems[gridIndex2].objectGrid.RemoveID(game.ActiveObjects[game.FindObjectWithIndex(fs.shipBuildingModules[i].id)]);
                                    game.ActiveObjects[game.FindObjectWithIndex(fs.shipBuildingModules[i].id)].currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(0)];
                                    game.level1.solarSystems[game.FindSolarSystemWithIndex(0)].objectGrid.AddID(game.ActiveObjects[game.FindObjectWithIndex(fs.shipBuildingModules[i].id)]);

                                    if (fs.shipBuildingModules[i].fleetWarpTarget != null)
                                    {
                                        fs.shipBuildingModules[i].visible = false;
                                        if(fs.shipBuildingModules[i].isInGroup == true)
                                        {
                                            if (game.FindObjectWithIndex(fs.shipBuildingModules[i].id) != -1)
                                            {
                                                game.ActiveObjects[game.FindObjectWithIndex(fs.shipBuildingModules[i].id)].visible = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            //ship warp preparation effect and wormhole warp effect
            if (warpActive == true)
            {
                // With backwardsWarp, warpScale.X stretches by 0.05 per millisecond toward 10, and
                // warpOffset.X races out at 15000 per millisecond to a cap of 5000000, reached
                // from 0 in about 333 ms. Members of a group get the same treatment, and this
                // branch does not clear warpActive itself.
                if (backwardsWarp == true)
                {
                    if (isGroup == true)
                    {
                        for (int i = 0; i < selectionObjects.Count; i++)
                        {
                            if (selectionObjects[i].warpScale.X < 10)
                            {
                                selectionObjects[i].warpScale.X += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.05f;
                            }
                            if (selectionObjects[i].warpOffset.X < 5000000)
                            {
                                selectionObjects[i].warpOffset.X += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 15000;
                                if (selectionObjects[i].warpOffset.X > 5000000)
                                {
                                    selectionObjects[i].warpOffset.X = 5000000;
                                }
                            }
                        }
                    }
                    // The object's own scale and offset follow the same backwards rules whether or
                    // not it is a group.
                    if (warpScale.X < 10)
                    {
                        warpScale.X += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.05f;
                    }
                    if (warpOffset.X < 5000000)
                    {
                        warpOffset.X += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 15000;
                        if (warpOffset.X > 5000000)
                        {
                            warpOffset.X = 5000000;
                        }
                    }
                }
                else
                {
                    if (isGroup == true)
                    {
                        for (int i = 0; i < selectionObjects.Count; i++)
                        {
                            // Without backwardsWarp, scale shrinks at 0.001 per millisecond, half
                            // the fleet warp rate. The offset moves toward warpTarget at a fixed
                            // 100 per millisecond instead of warpSpeed, 1600 units in a 16 ms
                            // frame.
                            if (selectionObjects[i].warpScale.X > 0)
                            {
                                selectionObjects[i].warpScale.X -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                            }
                            else
                            {
                                selectionObjects[i].warpScale.X = 0.0f;
                            }
                            if (selectionObjects[i].warpScale.Y > 0)
                            {
                                selectionObjects[i].warpScale.Y -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                            }
                            else
                            {
                                selectionObjects[i].warpScale.Y = 0.0f;
                            }
                            if (selectionObjects[i].warpScale.Z > 0)
                            {
                                selectionObjects[i].warpScale.Z -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                            }
                            else
                            {
                                selectionObjects[i].warpScale.Z = 0.0f;
                            }

                            // tempVector is aimed from this object's position rather than the
                            // member's, so every member is pushed along the same direction.
                            Vector3 tempVector = warpTarget.position - this.position;
                            // In the group branch the test uses each member's own warpOffset
                            // against that member's distance, and the offset added is the
                            // member's. The first member to fail the test ends the warp for this
                            // object and for that member.
                            if (selectionObjects[i].warpOffset.Length() < Vector3.Distance(selectionObjects[i].position, warpTarget.position) && warpActive == true)
                            {
                                tempVector.Normalize();
                                selectionObjects[i].warpOffset += (float)gameTime.ElapsedGameTime.TotalMilliseconds * tempVector * 100;
                            }
                            else
                            {
                                // The test also requires warpActive, so clearing it here sends
                                // every later member in the same loop into this branch too. Each
                                // of them is reset, and with a wormholeExit the move to the exit
                                // and the new move order are repeated for each.
                                warpActive = false;
                                this.warpScale = new Vector3(1, 1, 1);
                                this.warpOffset = new Vector3(0, 0, 0);

                                selectionObjects[i].warpActive = false;
                                selectionObjects[i].warpScale = new Vector3(1, 1, 1);
                                selectionObjects[i].warpOffset = new Vector3(0, 0, 0);
                                if (warpTarget.wormholeExit != null)
                                {
                                    // Arrival at a wormhole with an exit puts this object on the
                                    // exit's position, with lastPosition set to the same point.
                                    // All its move orders are replaced by one player order toward
                                    // the exit's destination. Engine exhaust trails are cleared on
                                    // this object and, for a group, on each member.
                                    this.position = warpTarget.wormholeExit.position;
                                    this.lastPosition = warpTarget.wormholeExit.position;

                                    this.moveOrders.Clear();
                                    MoveOrder mo = new MoveOrder();
                                    mo.destination = warpTarget.wormholeExit.destination;
                                    mo.hasTarget = false;
                                    mo.isPlayerOrder = true;
                                    this.moveOrders.Add(mo);
                                    for (int j = 0; j < Weapons.Count; j++)
                                    {
                                        if (Weapons[j].isEngine == true)
                                        {
                                            Weapons[j].exhaustTrails.Clear();
                                        }
                                    }
                                    if (isGroup == true)
                                    {
                                        for (int j = 0; j < selectionObjects.Count; j++)
                                        {
                                            for (int k = 0; k < selectionObjects[j].Weapons.Count; k++)
                                            {
                                                if (selectionObjects[j].Weapons[k].isEngine == true)
                                                {
                                                    selectionObjects[j].Weapons[k].exhaustTrails.Clear();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (warpScale.X > 0)
                        {
                            warpScale.X -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                        }
                        else
                        {
                            warpScale.X = 0.0f;
                        }
                        if (warpScale.Y > 0)
                        {
                            warpScale.Y -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                        }
                        else
                        {
                            warpScale.Y = 0.0f;
                        }
                        if (warpScale.Z > 0)
                        {
                            warpScale.Z -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                        }
                        else
                        {
                            warpScale.Z = 0.0f;
                        }
                        Vector3 tempVector = warpTarget.position - this.position;
                        // A lone object compares its own offset with its own distance to
                        // warpTarget, and leaves warp once the offset is at least that long.
                        if (warpOffset.Length() < Vector3.Distance(position, warpTarget.position))
                        {
                            tempVector.Normalize();
                            warpOffset += (float)gameTime.ElapsedGameTime.TotalMilliseconds * tempVector * 100;
                        }
                        else
                        {
                            warpActive = false;
                            this.warpScale = new Vector3(1, 1, 1);
                            this.warpOffset = new Vector3(0, 0, 0);

                            // exitDirection defaults to +X. If the exit has a move order, the
                            // direction instead points from the exit toward that order's
                            // destination; scaled to 100, it places the arriving object 100 units
                            // out from the exit. Example: an exit at (0, 0, 0) with destination
                            // (0, 0, 50) puts it at (0, 0, 100). exitMovePosition also becomes the
                            // destination of a new move order when none exists.
                            Vector3 exitDirection = new Vector3(1, 0, 0);
                            // These reads of warpTarget.wormholeExit come before the null check
                            // further down, so they carry their own null checks.
                            Vector3 exitMovePosition = warpTarget.wormholeExit != null ? warpTarget.wormholeExit.position : position;
                            if (warpTarget.wormholeExit != null && warpTarget.wormholeExit.moveOrders.Count > 0)
                            {
                                exitMovePosition = warpTarget.wormholeExit.moveOrders[0].destination;
                            }
                            if (warpTarget.wormholeExit != null && exitMovePosition != warpTarget.wormholeExit.position) 
                            {
                                exitDirection = exitMovePosition - warpTarget.wormholeExit.position;
                                exitDirection.Normalize();
                            }
                            exitDirection *= 100;

                            if (warpTarget.wormholeExit != null)
                            {
                                this.position = warpTarget.wormholeExit.position + exitDirection;
                                this.lastPosition = warpTarget.wormholeExit.position + exitDirection;
                                // The arrival is hidden by clearing visible. For an object in a
                                // group, the ActiveObjects entry for this id and each of its
                                // selectionObjects get the same position, lastPosition and hidden
                                // state. Warp is cleared on those members, and their engine trails
                                // and move orders are emptied.
                                this.visible = false;
                                if (isInGroup == true)
                                {
                                    if (game.FindObjectWithIndex(id) != -1)
                                    {
                                        game.ActiveObjects[game.FindObjectWithIndex(id)].position = warpTarget.wormholeExit.position + exitDirection;
                                        game.ActiveObjects[game.FindObjectWithIndex(id)].lastPosition = warpTarget.wormholeExit.position + exitDirection;
                                        game.ActiveObjects[game.FindObjectWithIndex(id)].visible = false;
                                        for (int j = 0; j < game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects.Count; j++)
                                        {
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].position = warpTarget.wormholeExit.position + exitDirection;
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].lastPosition = warpTarget.wormholeExit.position + exitDirection;
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].visible = false;
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].warpActive = false;
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].warpOffset = new Vector3(0, 0, 0);
                                            for (int k = 0; k < game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].Weapons.Count; k++)
                                            {
                                                if (game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].Weapons[k].isEngine == true)
                                                {
                                                    game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].Weapons[k].exhaustTrails.Clear();
                                                }
                                            }
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].selectionObjects[j].moveOrders.Clear();
                                            //fix for bad warp formation (explanation: selection groups seem to be staying at their original coordinates on the unit positions vectors so when they go into the wormhole, they come out at original location
                                            //and warp to it.)
                                            Random rnd = new Random(game.RandomSeed());
                                            // Members of the listed fighter group types are
                                            // scattered by a random whole-number offset from
                                            // Random.Next, whose upper bound is exclusive: with
                                            // modelRadius 40, X falls between -40 and 39. A new
                                            // Random is created for each member, seeded from
                                            // game.RandomSeed().
                                            GameObject unitGroup = game.ActiveObjects[game.FindObjectWithIndex(id)];
                                            Vector3 posAdjust = new Vector3(0, 0, 0);
                                            if (unitGroup.typeOfObject == "fighterGroup" || unitGroup.typeOfObject == "heavyFighterGroup" || unitGroup.typeOfObject == "UFighterGroup" || unitGroup.typeOfObject == "UHeavyFighterGroup" || unitGroup.typeOfObject == "advancedFighterGroup1" || unitGroup.typeOfObject == "UAdvancedFighterGroup1")
                                            {
                                                posAdjust.X = rnd.Next((int)(-(unitGroup.modelRadius / 1.0f)), (int)(unitGroup.modelRadius / 1.0f));
                                                posAdjust.Z = rnd.Next((int)(-(unitGroup.modelRadius / 2.0f)), (int)(unitGroup.modelRadius / 2.0f));
                                                posAdjust.Z = rnd.Next((int)(-(unitGroup.modelRadius / 1.0f)), (int)(unitGroup.modelRadius / 1.0f));
                                                unitGroup.selectionObjects[j].position += posAdjust;
                                                unitGroup.selectionObjects[j].lastPosition = unitGroup.selectionObjects[j].position;
                                            }
                                        }
                                        // If the entry already has move orders, only the first
                                        // order's offsetMoveOrders are cleared and the order
                                        // itself is kept. Otherwise a player move order to
                                        // exitMovePosition is added. The same choice is made
                                        // directly on this object when it is not in a group.
                                        if (game.ActiveObjects[game.FindObjectWithIndex(id)].moveOrders.Count > 0)
                                        {
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].moveOrders[0].offsetMoveOrders.Clear();
                                        }
                                        else
                                        {
                                            MoveOrder mo = new MoveOrder();
                                            mo.destination = exitMovePosition;
                                            mo.hasTarget = false;
                                            mo.isPlayerOrder = true;
                                            game.ActiveObjects[game.FindObjectWithIndex(id)].moveOrders.Add(mo);
                                        }
                                    }
                                }
                                else
                                {
                                    if (moveOrders.Count > 0)
                                    {
                                        moveOrders[0].offsetMoveOrders.Clear();
                                    }
                                    else
                                    {
                                        MoveOrder mo = new MoveOrder();
                                        mo.destination = exitMovePosition;
                                        mo.hasTarget = false;
                                        mo.isPlayerOrder = true;
                                        moveOrders.Add(mo);
                                    }
                                }
                                for (int j = 0; j < Weapons.Count; j++)
                                {
                                    if (Weapons[j].isEngine == true)
                                    {
                                        Weapons[j].exhaustTrails.Clear();
                                    }
                                }
                                if (isGroup == true)
                                {
                                    for (int j = 0; j < selectionObjects.Count; j++)
                                    {
                                        for (int k = 0; k < selectionObjects[j].Weapons.Count; k++)
                                        {
                                            if (selectionObjects[j].Weapons[k].isEngine == true)
                                            {
                                                selectionObjects[j].Weapons[k].exhaustTrails.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With warpActive off, warpScale grows back to 1 at 0.001 per millisecond, the
                // same rate as the spawn warp. It does so only while neither spawn warp nor fleet
                // warp is running, so it does not change scale during those effects.
                if (spawnWarpActive == false && fleetWarpActive == false)
                {
                    if (warpScale.X < 1.0f)
                    {
                        warpScale.X += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                    }
                    else
                    {
                        warpScale.X = 1.0f;
                    }
                    if (warpScale.Y < 1.0f)
                    {
                        warpScale.Y += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                    }
                    else
                    {
                        warpScale.Y = 1.0f;
                    }
                    if (warpScale.Z < 1.0f)
                    {
                        warpScale.Z += (float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f;
                    }
                    else
                    {
                        warpScale.Z = 1.0f;
                    }
                    
                }
            }
        }
    }
}
