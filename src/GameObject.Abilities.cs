/*
 * Gives a game object its special abilities and passes its buffs on to the projectiles it fires.
 * Targeted abilities (snipe, fracture) and ground-targeted abilities (EMP, smash) enter through
 * ActivateTargetableAbilities or ActivateGroundTargetableAbilities, which pick a handler from the
 * ability type held by game.inputController. Each group handler works out an energy cost and a
 * range from the group's buffs, asks every member in selectionObjects to fire, and takes energy
 * once if at least one member fired. Charge and broadside act straight away without a target, and
 * the ignore-ID helpers keep the ignore lists of two objects' first move orders in step. Most
 * other members are virtual hooks whose base bodies do nothing.
 */
using System;
using Microsoft.Xna.Framework;
using EmpyreanFrontier;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        /// <summary>
        /// Base hooks for production and tube updates; the bodies here do nothing, so an object
        /// that does not override them skips these steps.
        /// </summary>
        public virtual void UpdateProductionFirst(AdjustedGameTime gameTime)
        {
        }
        public virtual void UpdateProduction(AdjustedGameTime gameTime)
        {
        }

        public virtual void UpdateTubes()
        {
        }
        public virtual void UpdateTubesNoCC(int tempCCID)
        {
        }

        /// <summary>
        /// Copies the shooter's veterancy and the buff effects that ride on shots onto a projectile
        /// that has just been made. Every buff is checked against every rule, so two matching buffs
        /// of one type add the effect twice; for example, two explosiveShot buffs put "explosive1"
        /// in secondaryProjectiles twice.
        /// </summary>
        public virtual void AddBuffsToProjectile(Projectile inProjectile)
        {
            inProjectile.veterancyExp = veterancyExp;
            inProjectile.veterancyLevel1 = veterancyLevel1;
            inProjectile.veterancyLevel2 = veterancyLevel2;
            inProjectile.veterancyLevel3 = veterancyLevel3;

            for (int i = 0; i < buffs.Count; i++)
            {
                // An object holding the fracture ability gives every shot a passive fracture buff
                // with strength2 5, lower than the 10 that an active ActivateFracture shot
                // carries.
                if (buffs[i].type == "ability_Fracture1")
                {
                    Buff tempBuff = new Buff();
                    tempBuff.type = "fractureShot1";
                    tempBuff.infiniteTime = true;
                    tempBuff.strength = 0.75f;
                    tempBuff.strength2 = 5;
                    inProjectile.buffs.Add(tempBuff);
                }

                // Builds a new Buff field by field, so the projectile gets its own instance and
                // later changes to the shooter's buff do not reach shots already fired.
                if (buffs[i].type == "fractureShot1")
                {
                    Buff tempBuff = new Buff();
                    tempBuff.type = buffs[i].type;
                    tempBuff.infiniteTime = buffs[i].infiniteTime;
                    tempBuff.strength = buffs[i].strength;
                    tempBuff.strength2 = buffs[i].strength2;
                    tempBuff.appliesToWeapons = buffs[i].appliesToWeapons;
                    inProjectile.buffs.Add(tempBuff);
                }

                // Wave pulse projectiles of all three kinds never get the explosive secondary
                // projectile.
                if (buffs[i].type == "explosiveShot")
                {
                    if (inProjectile.projectileType != "wavePulse" && inProjectile.projectileType != "wavePulse2" && inProjectile.projectileType != "wavePulse3")
                    {
                        inProjectile.secondaryProjectiles.Add("explosive1");
                    }
                }

                // A phased shot always hits multiple targets, unless the shooter also has an
                // explosive shot that applies to this projectile; then it hits multiple targets
                // only about half the time.
                if (buffs[i].type == "phasedShot")
                {
                    bool hasCombatControl = false;
                    // Only the last result counts, but any explosiveShot buff on a non-wave-pulse
                    // projectile sets the flag, and nothing clears it later in the loop.
                    for (int j = 0; j < buffs.Count; j++)
                    {
                        if (buffs[j].type == "explosiveShot")
                        {
                            if (inProjectile.projectileType != "wavePulse" && inProjectile.projectileType != "wavePulse2" && inProjectile.projectileType != "wavePulse3")
                            {
                                hasCombatControl = true;
                            }
                        }
                    }

                    if (hasCombatControl)
                    {
                        // Next(0, 100) returns 0 to 99, so values 0 to 49 (50 of 100) pass the
                        // test.
                        Random rand = new Random(game.RandomSeed());
                        if (rand.Next(0, 100) < 50)
                        {
                            inProjectile.hitsMultipleTargets = true;
                        }
                    }
                    else
                    {
                        inProjectile.hitsMultipleTargets = true;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive string match over currentAbilities; an empty list
        /// gives false.
        /// </summary>
        public bool CheckAbility(string inType)
        {
            for (int i = 0; i < currentAbilities.Count; i++)
            {
                if (inType == currentAbilities[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Answers "enemies" only for snipe or fracture and only when this object holds that
        /// ability; any other type, or one the object lacks, gives "all".
        /// </summary>
        public string CheckAbilityTargetType(string inType)
        {
            if (inType == "ability_Snipe1" || inType == "ability_Fracture1")
            {
                if (CheckAbility(inType))
                {
                    return "enemies";
                }
            }

            return "all";
        }

        /// <summary>
        /// Entry point for abilities aimed at one object, picked by
        /// game.inputController.targetingAbilityType. Returns the handler's result, or false for a
        /// type it does not know.
        /// </summary>
        public bool ActivateTargetableAbilities(int abilityTargetID)
        {
            // Member weapon positions are brought up to date first, because ActivateSnipe and
            // ActivateFracture launch from sourceWeapon.worldPosition; without this a shot could
            // start from a stale spot. For a non-group object this step is skipped, though the
            // group handler still walks selectionObjects.
            if (isGroup)
            {
                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    for (int j = 0; j < selectionObjects[i].Weapons.Count; j++)
                    {
                        selectionObjects[i].Weapons[j].position = selectionObjects[i].position;
                        selectionObjects[i].Weapons[j].worldPosition = selectionObjects[i].position;
                        // Default offset is the mount point scaled by building size with no
                        // rotation; it is kept for projectiles, for mounts lying on the Y axis (X
                        // and Z both zero), and for hidden engine mounts of units in a group.
                        selectionObjects[i].Weapons[j].transformedRelativePosition = selectionObjects[i].Weapons[j].relativePosition * selectionObjects[i].buildingScale;
                        if (!selectionObjects[i].isProjectile)
                        {
                            if (selectionObjects[i].Weapons[j].relativePosition.X != 0 || selectionObjects[i].Weapons[j].relativePosition.Z != 0)
                            {
                                if (selectionObjects[i].Weapons[j].isEngine == false || selectionObjects[i].visible == true || selectionObjects[i].isInGroup == false)
                                {
                                    // Yaw, pitch and roll come from directionRadians Y, X and Z.
                                    // For example, mount (10,0,0), buildingScale 2 and yaw pi/2
                                    // give a scaled offset of (20,0,0) that turns to about
                                    // (0,0,-20).
                                    Matrix matrixRotate = Matrix.CreateFromYawPitchRoll(selectionObjects[i].directionRadians.Y, selectionObjects[i].directionRadians.X, selectionObjects[i].directionRadians.Z);
                                    selectionObjects[i].Weapons[j].transformedRelativePosition = Vector3.Transform(selectionObjects[i].Weapons[j].relativePosition * selectionObjects[i].buildingScale, matrixRotate);
                                }
                            }
                        }

                        // World position is the unit's position plus the offset plus warpOffset,
                        // so it replaces the plain position written a few lines above.
                        selectionObjects[i].Weapons[j].worldPosition = selectionObjects[i].position + selectionObjects[i].Weapons[j].transformedRelativePosition + selectionObjects[i].warpOffset;

                        selectionObjects[i].Weapons[j].directionRadians = selectionObjects[i].directionRadians;

                        // Marks the weapon's matrices as set, so code that checks
                        // hasSetInitialMatricies treats this weapon as placed.
                        selectionObjects[i].Weapons[j].hasSetInitialMatricies = true;
                    }
                }
            }

            if (game.inputController.targetingAbilityType == "ability_Snipe1")
            {
                return ActivateSnipeGroup(abilityTargetID);
            }
            else if (game.inputController.targetingAbilityType == "ability_Fracture1")
            {
                return ActivateFractureGroup(abilityTargetID);
            }

            return false;
        }

        /// <summary>
        /// Entry point for abilities aimed at a point on the ground, picked by
        /// game.inputController.groundTargetingAbilityType. Member weapons are placed in the same
        /// way as in ActivateTargetableAbilities before the handler runs; an unknown type gives
        /// false.
        /// </summary>
        public bool ActivateGroundTargetableAbilities(Vector3 inTargetLocation)
        {
            if (isGroup)
            {
                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    for (int j = 0; j < selectionObjects[i].Weapons.Count; j++)
                    {
                        selectionObjects[i].Weapons[j].position = selectionObjects[i].position;
                        selectionObjects[i].Weapons[j].worldPosition = selectionObjects[i].position;
                        selectionObjects[i].Weapons[j].transformedRelativePosition = selectionObjects[i].Weapons[j].relativePosition * selectionObjects[i].buildingScale;
                        if (!selectionObjects[i].isProjectile)
                        {
                            if (selectionObjects[i].Weapons[j].relativePosition.X != 0 || selectionObjects[i].Weapons[j].relativePosition.Z != 0)
                            {
                                if (selectionObjects[i].Weapons[j].isEngine == false || selectionObjects[i].visible == true || selectionObjects[i].isInGroup == false)
                                {
                                    Matrix matrixRotate = Matrix.CreateFromYawPitchRoll(selectionObjects[i].directionRadians.Y, selectionObjects[i].directionRadians.X, selectionObjects[i].directionRadians.Z);
                                    selectionObjects[i].Weapons[j].transformedRelativePosition = Vector3.Transform(selectionObjects[i].Weapons[j].relativePosition * selectionObjects[i].buildingScale, matrixRotate);
                                }
                            }
                        }

                      

                        selectionObjects[i].Weapons[j].worldPosition = selectionObjects[i].position + selectionObjects[i].Weapons[j].transformedRelativePosition + selectionObjects[i].warpOffset;
                        
                        selectionObjects[i].Weapons[j].directionRadians = selectionObjects[i].directionRadians;

                        selectionObjects[i].Weapons[j].hasSetInitialMatricies = true;
                    }
                }
            }
            if (game.inputController.groundTargetingAbilityType == "ability_EMP1")
            {
                return ActivateEMP1Group(inTargetLocation);
            }
            if (game.inputController.groundTargetingAbilityType == "ability_Smash1")
            {
                return ActivateSmash1Group(inTargetLocation);
            }
            return false;
        }

        /// <summary>
        /// Smash sends this object itself, not its members, toward the target point with three
        /// timed buffs, provided it has the energy and the point lies within range.
        /// </summary>
        public bool ActivateSmash1Group(Vector3 inTargetLocation)
        {
            // Default range is 1.5 times maxRange less the model radius, and the default cost is
            // 50; for example, maxRange 2000 and modelRadius 100 give 2900. A buff whose type
            // equals the chosen ability type overrides both, and if several match, the last one in
            // the list wins.
            float tempAbilityActivationRange = (maxRange * 1.5f) - modelRadius;
            float tempAbilityEnergyCost = 50;
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == game.inputController.groundTargetingAbilityType)
                {
                    tempAbilityEnergyCost = buffs[i].abilityEnergyCost;
                    if (buffs[i].useUnitMaxRange == true)
                    {
                        tempAbilityActivationRange = (maxRange * buffs[i].abilityMaxRangeMultiplier) - modelRadius;
                    }
                    else
                    {
                        tempAbilityActivationRange = buffs[i].abilityRange - modelRadius;
                    }
                }
            }

            // The cost check uses >=, so energy exactly equal to the cost is enough.
            if (currentEnergy >= tempAbilityEnergyCost)
            {
                if (Vector3.Distance(position, inTargetLocation) <= tempAbilityActivationRange)
                {
                    bool matchFound = false;
                    for (int j = 0; j < buffs.Count; j++)
                    {
                        // Only a charge buff with these exact values (timed, strength 3) is
                        // extended by 5 time and 5 maxTime; charge buffs with other strengths,
                        // such as the 2 from ActivateCharge, are left alone, and a new strength-3
                        // one is added next to them.
                        if (buffs[j].type == "chargeEffect" && buffs[j].infiniteTime == false && buffs[j].strength == 3)
                        {
                            matchFound = true;
                            buffs[j].time += 5;
                            buffs[j].maxTime += 5;
                        }
                    }
                    if (!matchFound)
                    {
                        Buff tempBuff = new Buff();
                        tempBuff.type = "chargeEffect";
                        tempBuff.time = 5;
                        tempBuff.maxTime = 5;
                        tempBuff.strength = 3;
                        buffs.Add(tempBuff);
                    }

                    matchFound = false;
                    for (int j = 0; j < buffs.Count; j++)
                    {
                        // Same extend-or-add rule for ram damage, matched on strength 500 and
                        // strength2 2.25; sourceObjectID records this object as the source of the
                        // damage.
                        if (buffs[j].type == "ramDamage" && buffs[j].infiniteTime == false && buffs[j].strength == 500 && buffs[j].strength2 == 2.25f)
                        {
                            matchFound = true;
                            buffs[j].time += 5;
                            buffs[j].maxTime += 5;
                        }
                    }
                    if (!matchFound)
                    {
                        Buff tempBuff = new Buff();
                        tempBuff.type = "ramDamage";
                        tempBuff.time = 5;
                        tempBuff.maxTime = 5;
                        tempBuff.strength = 500;
                        tempBuff.strength2 = 2.25f;
                        tempBuff.sourceObjectID = id;
                        buffs.Add(tempBuff);
                    }

                    matchFound = false;
                    for (int j = 0; j < buffs.Count; j++)
                    {
                        // A second ram buff with strength 5000 and the same strength2 is kept as a
                        // separate entry under its own type.
                        if (buffs[j].type == "ramDamageNoFighters" && buffs[j].infiniteTime == false && buffs[j].strength == 5000 && buffs[j].strength2 == 2.25f)
                        {
                            matchFound = true;
                            buffs[j].time += 5;
                            buffs[j].maxTime += 5;
                        }
                    }
                    if (!matchFound)
                    {
                        Buff tempBuff = new Buff();
                        tempBuff.type = "ramDamageNoFighters";
                        tempBuff.time = 5;
                        tempBuff.maxTime = 5;
                        tempBuff.strength = 5000;
                        tempBuff.strength2 = 2.25f;
                        tempBuff.sourceObjectID = id;
                        buffs.Add(tempBuff);
                    }

                    // Clearing moveOrders before adding drops any queued orders, so the charge
                    // goes straight at the target point as a player order with no target object.
                    moveOrders.Clear();
                    MoveOrder tempMoveOrder = new MoveOrder();
                    tempMoveOrder.destination = inTargetLocation;
                    tempMoveOrder.hasTarget = false;
                    tempMoveOrder.isPlayerOrder = true;
                    moveOrders.Add(tempMoveOrder);
                    currentEnergy -= tempAbilityEnergyCost;
                }
            }

            
            return false;
        }

        /// <summary>
        /// EMP for a group: works out cost and range as smash does, then lets each member try to
        /// fire; energy is taken once from the group only if at least one member fired.
        /// </summary>
        public bool ActivateEMP1Group(Vector3 inTargetLocation)
        {
            float tempAbilityActivationRange = (maxRange * 1.5f) - modelRadius;
            float tempAbilityEnergyCost = 50;
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == game.inputController.groundTargetingAbilityType)
                {
                    tempAbilityEnergyCost = buffs[i].abilityEnergyCost;
                    if (buffs[i].useUnitMaxRange == true)
                    {
                        tempAbilityActivationRange = (maxRange * buffs[i].abilityMaxRangeMultiplier) - modelRadius;
                    }
                    else
                    {
                        tempAbilityActivationRange = buffs[i].abilityRange - modelRadius;
                    }
                }
            }

            if (currentEnergy >= tempAbilityEnergyCost)
            {
                bool abilityFired = false;
               
                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    // Adds modelRadius back, so each member tests its own distance to the point
                    // against the buff or default range with only the group's radius taken off
                    // once.
                    bool singleFired = selectionObjects[i].ActivateEMP1(inTargetLocation, tempAbilityActivationRange + modelRadius);
                    if (singleFired == true)
                    {
                        abilityFired = true;
                    }
                }

                if (abilityFired == true)
                {
                    currentEnergy -= tempAbilityEnergyCost;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fires one slow EMP shell from this unit toward a ground point if the point is within the
        /// given range, and returns whether it fired.
        /// </summary>
        public bool ActivateEMP1(Vector3 inTargetLocation, float tempAbilityActivationRange)
        {
            Weapon sourceWeapon = new Weapon();
            // Keeps the last weapon with positive range that is not an engine and does not fire
            // without a target; if none qualifies, sourceWeapon stays the newly constructed
            // Weapon.
            for (int k = 0; k < Weapons.Count; k++)
            {
                if (Weapons[k].range > 0 && Weapons[k].isEngine == false && Weapons[k].firesWithoutTarget == false)
                {
                    sourceWeapon = Weapons[k];
                }
            }

            if (Vector3.Distance(position, inTargetLocation) <= tempAbilityActivationRange)
            {
                LaserBolt1RedTrail newProjectile = new LaserBolt1RedTrail();
                newProjectile.owner = owner;
                newProjectile.damage = 3000;
                newProjectile.Initialize(game, game.Content, game.GraphicsDevice, sourceWeapon.worldPosition, sourceWeapon.projectileDirection, id);
                newProjectile.damage = 3000;
                newProjectile.ownerObject = this;
                newProjectile.size *= 3;
                newProjectile.displaySize *= 15;
                // Each pass overwrites modelRadius, so the last mesh's bounding sphere times 100
                // times size sets the final value.
                for (int l = 0; l < newProjectile.getObjectModel().Meshes.Count; l++)
                {
                    newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[l].BoundingSphere.Radius * 100f * newProjectile.size;
                }
                newProjectile.displayShape = new Vector3(0.8f, 1, 1);
                newProjectile.currentSystem = currentSystem;
                float percentAccurate = 0.99f;
                Vector3 debugOffset = Vector3.Zero;
                sourceWeapon.rand = new Random(game.RandomSeed());
                // Scatter grows with distance at 1 percent per step, and Next(0, 10) - 5 gives -5
                // to 4 steps. For example, a distance of 10000 gives 100 per step, so X and Z fall
                // in -500 to 400 and Y, scaled by 0.75, in -375 to 300.
                debugOffset.X = (Vector3.Distance(inTargetLocation, position) * (1f - percentAccurate)) * ((sourceWeapon.rand.Next(0, 10) - 5));
                debugOffset.Y = ((Vector3.Distance(inTargetLocation, position) * (1f - percentAccurate)) * 0.75f) * ((sourceWeapon.rand.Next(0, 10) - 5));
                debugOffset.Z = (Vector3.Distance(inTargetLocation, position) * (1f - percentAccurate)) * ((sourceWeapon.rand.Next(0, 10) - 5));

                newProjectile.destination = inTargetLocation + debugOffset;
                // The shell bursts at its scattered destination instead of on contact, since it is
                // not collidable; the "EMP1" secondary projectile is added for it.
                newProjectile.explodesAtTargetLocation = true;
                newProjectile.targetPosition = newProjectile.destination;
                newProjectile.collidable = false;
                newProjectile.secondaryProjectiles.Add("EMP1");
                // Integer division gives a speed of 50, a third of the snipe and fracture speed.
                newProjectile.speed = (150 / 3);
                // Lifespan is weapon range over speed times 1000; for example, range 30000 at
                // speed 50 gives 30000 / 50000 = 0.6.
                newProjectile.lifespan = sourceWeapon.range / ((newProjectile.speed * 1000));
                newProjectile.SetMovementDirection();
                game.ActiveProjectiles.Add(newProjectile);
                // Muzzle flash only for units that are visible, and only when particleQuality is
                // not 0.
                if (visible == true)
                {
                    bool explosiveParticles = true;
                    if (game.gameSettings.particleQuality == 0)
                    {
                        explosiveParticles = false;
                    }
                    if (explosiveParticles)
                    {
                        // Turns the flash offset by the weapon's own direction added to its
                        // owner's, so the (-5000,0,0) offset follows where the gun points.
                        Matrix matrixRotate = Matrix.CreateFromYawPitchRoll(sourceWeapon.weapondDirectionRadians.Y + sourceWeapon.ownerObject.directionRadians.Y, sourceWeapon.weapondDirectionRadians.X + sourceWeapon.ownerObject.directionRadians.X, sourceWeapon.weapondDirectionRadians.Z + sourceWeapon.ownerObject.directionRadians.Z);
                        SpriteEffectExplosion5 sixthSprite = new SpriteEffectExplosion5();
                        game.ActiveSpriteEffects.Add(sixthSprite);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newProjectile.damage;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newProjectile.isUpgraded;
                        // Initialize runs after the sprite is added, so the later settings go to
                        // the last entry of ActiveSpriteEffects, which is this sprite.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newProjectile.position + Vector3.Transform(new Vector3(-5000, 0, 0), matrixRotate), new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newProjectile.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = newProjectile.hitColor + new Vector3(100, 100, 100);
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Snipe for a group: same cost and range rules as the other group abilities, but the range
        /// goes to members unchanged, with the group's model radius still taken off.
        /// </summary>
        public bool ActivateSnipeGroup(int abilityTargetID)
        {
            float tempAbilityActivationRange = (maxRange * 1.5f) - modelRadius;
            float tempAbilityEnergyCost = 50;
            for(int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == game.inputController.targetingAbilityType)
                {
                    tempAbilityEnergyCost = buffs[i].abilityEnergyCost;
                    if (buffs[i].useUnitMaxRange == true)
                    {
                        tempAbilityActivationRange = (maxRange * buffs[i].abilityMaxRangeMultiplier) - modelRadius;
                    }
                    else
                    {
                        tempAbilityActivationRange = buffs[i].abilityRange - modelRadius;
                    }
                }
            }

            if (currentEnergy >= tempAbilityEnergyCost)
            {
                bool abilityFired = false;

                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    // Each member is tried even after one has fired, so every member in range
                    // fires its own shot for a single energy charge.
                    bool singleFired = selectionObjects[i].ActivateSnipe(abilityTargetID, tempAbilityActivationRange);
                    
                    if (singleFired == true)
                    {
                        abilityFired = true;
                    }
                }

                if (abilityFired == true)
                {
                    currentEnergy -= tempAbilityEnergyCost;
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Fires one fast, heavy shot from this unit at the object with the given id and returns
        /// whether it fired.
        /// </summary>
        public bool ActivateSnipe(int abilityTargetID, float tempAbilityActivationRange)
        {
            Weapon sourceWeapon = new Weapon();
            bool foundValidWeapon = false;
            for (int k = 0; k < Weapons.Count; k++)
            {
                if (Weapons[k].range > 0 && Weapons[k].isEngine == false && Weapons[k].firesWithoutTarget == false)
                {
                    sourceWeapon = Weapons[k];
                    foundValidWeapon = true;
                }
            }

            GameObject targetUnit = new GameObject();
            int abilityTargetIndex = game.FindObjectWithIndex(abilityTargetID);
            // Needs both a qualifying weapon and a target that game.FindObjectWithIndex can still
            // find (it returns -1 when not found); otherwise nothing fires and the result is
            // false.
            if (foundValidWeapon == true && abilityTargetIndex != -1)
            {
                targetUnit = game.ActiveObjects[abilityTargetIndex];
            
                // Range is measured from this unit's position to the target's current position,
                // not from the weapon mount.
                if (Vector3.Distance(position, targetUnit.position) <= tempAbilityActivationRange)
                {
                    LaserBolt1RedTrail newProjectile = new LaserBolt1RedTrail();
                    newProjectile.owner = owner;
                    newProjectile.damage = 3000;
                    newProjectile.Initialize(game, game.Content, game.GraphicsDevice, sourceWeapon.worldPosition, sourceWeapon.projectileDirection, id);
                    newProjectile.damage = 3000;
                    newProjectile.ownerObject = this;
                    newProjectile.size *= 3;
                    newProjectile.displaySize *= 15;
                    for (int l = 0; l < newProjectile.getObjectModel().Meshes.Count; l++)
                    {
                        newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[l].BoundingSphere.Radius * 100f * newProjectile.size;
                    }
                    newProjectile.displayShape = new Vector3(0.8f, 1, 1);
                    newProjectile.currentSystem = currentSystem;
                    float percentAccurate = 0.99f;
                    Vector3 debugOffset = Vector3.Zero;
                    sourceWeapon.rand = new Random(game.RandomSeed());
                    // Same 1 percent per step scatter as the EMP shot, but centred on the target
                    // unit, so at long range the shot can miss the unit.
                    debugOffset.X = (Vector3.Distance(targetUnit.position, position) * (1f - percentAccurate)) * ((sourceWeapon.rand.Next(0, 10) - 5));
                    debugOffset.Y = ((Vector3.Distance(targetUnit.position, position) * (1f - percentAccurate)) * 0.75f) * ((sourceWeapon.rand.Next(0, 10) - 5));
                    debugOffset.Z = (Vector3.Distance(targetUnit.position, position) * (1f - percentAccurate)) * ((sourceWeapon.rand.Next(0, 10) - 5));


                    newProjectile.destination = targetUnit.position + debugOffset;
                    // Speed 150 gives lifespan range / 150000; for example, range 30000 gives 0.2.
                    newProjectile.speed = (150);
                    newProjectile.lifespan = sourceWeapon.range / ((newProjectile.speed * 1000));
                    newProjectile.SetMovementDirection();
                    game.ActiveProjectiles.Add(newProjectile);
                    // Same flash as the EMP shot, placed from the projectile's starting position.
                    if (visible == true)
                    {
                        bool explosiveParticles = true;
                        if (game.gameSettings.particleQuality == 0)
                        {
                            explosiveParticles = false;
                        }
                        if (explosiveParticles)
                        {
                            Matrix matrixRotate = Matrix.CreateFromYawPitchRoll(sourceWeapon.weapondDirectionRadians.Y + sourceWeapon.ownerObject.directionRadians.Y, sourceWeapon.weapondDirectionRadians.X + sourceWeapon.ownerObject.directionRadians.X, sourceWeapon.weapondDirectionRadians.Z + sourceWeapon.ownerObject.directionRadians.Z);
                            SpriteEffectExplosion5 sixthSprite = new SpriteEffectExplosion5();
                            game.ActiveSpriteEffects.Add(sixthSprite);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newProjectile.damage;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newProjectile.isUpgraded;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newProjectile.position + Vector3.Transform(new Vector3(-5000, 0, 0), matrixRotate), new Vector3(0, 0, 0), 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newProjectile.currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = newProjectile.hitColor + new Vector3(100, 100, 100);
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fracture for a group: identical to ActivateSnipeGroup except that members call
        /// ActivateFracture; energy is taken once if any member fired.
        /// </summary>
        public bool ActivateFractureGroup(int abilityTargetID)
        {
            float tempAbilityActivationRange = (maxRange * 1.5f) - modelRadius;
            float tempAbilityEnergyCost = 50;
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == game.inputController.targetingAbilityType)
                {
                    tempAbilityEnergyCost = buffs[i].abilityEnergyCost;
                    if (buffs[i].useUnitMaxRange == true)
                    {
                        tempAbilityActivationRange = (maxRange * buffs[i].abilityMaxRangeMultiplier) - modelRadius;
                    }
                    else
                    {
                        tempAbilityActivationRange = buffs[i].abilityRange - modelRadius;
                    }
                }
            }

            if (currentEnergy >= tempAbilityEnergyCost)
            {
                bool abilityFired = false;

                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    bool singleFired = selectionObjects[i].ActivateFracture(abilityTargetID, tempAbilityActivationRange);

                    if (singleFired == true)
                    {
                        abilityFired = true;
                    }
                }

                if (abilityFired == true)
                {
                    currentEnergy -= tempAbilityEnergyCost;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same shot as ActivateSnipe, with a fracture buff added to the projectile.
        /// </summary>
        public bool ActivateFracture(int abilityTargetID, float tempAbilityActivationRange)
        {
            Weapon sourceWeapon = new Weapon();
            bool foundValidWeapon = false;
            for (int k = 0; k < Weapons.Count; k++)
            {
                // As in ActivateSnipe, the last qualifying weapon is used and foundValidWeapon
                // guards the case where there is none.
                if (Weapons[k].range > 0 && Weapons[k].isEngine == false && Weapons[k].firesWithoutTarget == false)
                {
                    sourceWeapon = Weapons[k];
                    foundValidWeapon = true;
                }
            }

            GameObject targetUnit = new GameObject();
            int abilityTargetIndex = game.FindObjectWithIndex(abilityTargetID);
            if (foundValidWeapon == true && abilityTargetIndex != -1)
            {
                targetUnit = game.ActiveObjects[abilityTargetIndex];

                if (Vector3.Distance(position, targetUnit.position) <= tempAbilityActivationRange)
                {
                    LaserBolt1RedTrail newProjectile = new LaserBolt1RedTrail();
                    newProjectile.owner = owner;
                    newProjectile.damage = 3000;
                    newProjectile.Initialize(game, game.Content, game.GraphicsDevice, sourceWeapon.worldPosition, sourceWeapon.projectileDirection, id);
                    newProjectile.damage = 3000;
                    newProjectile.ownerObject = this;
                    newProjectile.size *= 3;
                    newProjectile.displaySize *= 15;
                    for (int l = 0; l < newProjectile.getObjectModel().Meshes.Count; l++)
                    {
                        newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[l].BoundingSphere.Radius * 100f * newProjectile.size;
                    }
                    newProjectile.displayShape = new Vector3(0.8f, 1, 1);
                    newProjectile.currentSystem = currentSystem;
                    float percentAccurate = 0.99f;
                    Vector3 debugOffset = Vector3.Zero;
                    sourceWeapon.rand = new Random(game.RandomSeed());
                    debugOffset.X = (Vector3.Distance(targetUnit.position, position) * (1f - percentAccurate)) * ((sourceWeapon.rand.Next(0, 10) - 5));
                    debugOffset.Y = ((Vector3.Distance(targetUnit.position, position) * (1f - percentAccurate)) * 0.75f) * ((sourceWeapon.rand.Next(0, 10) - 5));
                    debugOffset.Z = (Vector3.Distance(targetUnit.position, position) * (1f - percentAccurate)) * ((sourceWeapon.rand.Next(0, 10) - 5));


                    newProjectile.destination = targetUnit.position + debugOffset;
                    newProjectile.speed = (150);
                    newProjectile.lifespan = sourceWeapon.range / ((newProjectile.speed * 1000));
                    newProjectile.SetMovementDirection();
                    // This fracture buff has strength2 10, double the 5 that passive fracture
                    // shots get in AddBuffsToProjectile; it is added before the projectile enters
                    // ActiveProjectiles.
                    Buff tempBuff = new Buff();
                    tempBuff.type = "fractureShot1";
                    tempBuff.infiniteTime = true;
                    tempBuff.strength = 0.75f;
                    tempBuff.strength2 = 10;
                    newProjectile.buffs.Add(tempBuff);
                    game.ActiveProjectiles.Add(newProjectile);
                    if (visible == true)
                    {
                        bool explosiveParticles = true;
                        if (game.gameSettings.particleQuality == 0)
                        {
                            explosiveParticles = false;
                        }
                        if (explosiveParticles)
                        {
                            Matrix matrixRotate = Matrix.CreateFromYawPitchRoll(sourceWeapon.weapondDirectionRadians.Y + sourceWeapon.ownerObject.directionRadians.Y, sourceWeapon.weapondDirectionRadians.X + sourceWeapon.ownerObject.directionRadians.X, sourceWeapon.weapondDirectionRadians.Z + sourceWeapon.ownerObject.directionRadians.Z);
                            SpriteEffectExplosion5 sixthSprite = new SpriteEffectExplosion5();
                            game.ActiveSpriteEffects.Add(sixthSprite);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newProjectile.damage;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newProjectile.isUpgraded;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newProjectile.position + Vector3.Transform(new Vector3(-5000, 0, 0), matrixRotate), new Vector3(0, 0, 0), 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newProjectile.currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = newProjectile.hitColor + new Vector3(100, 100, 100);
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Charge speeds up this object and, for a group, each member, extending charge buffs
        /// already there by 5 or adding new ones. Unlike the group abilities above, energy must be
        /// strictly above 50, so exactly 50 is not enough.
        /// </summary>
        public void ActivateCharge()
        {
            if (currentEnergy > 50)
            {
                currentEnergy -= 50;
                bool matchFound = false;
                for (int i = 0; i < buffs.Count; i++)
                {
                    // Every chargeEffect is extended, whatever its strength, so one from Smash is
                    // lengthened too.
                    if (buffs[i].type == "chargeEffect")
                    {
                        matchFound = true;
                        buffs[i].time += 5;
                        buffs[i].maxTime += 5;
                    }
                }
                if (!matchFound)
                {
                    Buff tempBuff = new Buff();
                    tempBuff.type = "chargeEffect";
                    tempBuff.time = 5;
                    tempBuff.maxTime = 5;
                    tempBuff.strength = 2f;
                    // A new charge on the object itself has strength 2, while each group member
                    // gets 1.5.
                    buffs.Add(tempBuff);
                }
                if (isGroup)
                {
                    for (int j = 0; j < selectionObjects.Count; j++)
                    {
                        matchFound = false;
                        for (int i = 0; i < selectionObjects[j].buffs.Count; i++)
                        {
                            if (selectionObjects[j].buffs[i].type == "chargeEffect")
                            {
                                matchFound = true;
                                selectionObjects[j].buffs[i].time += 5;
                                selectionObjects[j].buffs[i].maxTime += 5;
                            }
                        }
                        if (!matchFound)
                        {
                            Buff tempBuff = new Buff();
                            tempBuff.type = "chargeEffect";
                            tempBuff.time = 5;
                            tempBuff.maxTime = 5;
                            tempBuff.strength = 1.5f;
                            selectionObjects[j].buffs.Add(tempBuff);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Broadside makes every weapon that has a target fire two extra shots at it for 50 energy;
        /// nothing happens without a target or with 50 energy or less.
        /// </summary>
        public void ActivateBroadside()
        {
            bool attackableTargetExists = false;
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].weaponTarget != null)
                {
                    attackableTargetExists = true;
                }
            }

            if (currentEnergy > 50)
            {
                if (attackableTargetExists == true)
                {
                    currentEnergy -= 50;
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        if (Weapons[i].weaponTarget != null)
                        {
                            // Accuracy is set to 0.9 only for the two shots, then restored, so the
                            // weapon's normal firing is unchanged afterwards.
                            float tempAccuracy = Weapons[i].accuracy;
                            Weapons[i].accuracy = 0.9f;
                            if (Weapons[i].weaponTarget != null)
                            {
                                Vector3 targetingVector;

                                if (Weapons[i].weaponTarget != null)
                                {
                                    // Aim is measured from the object's centre, not the weapon
                                    // mount. Normalizing keeps Y within -1 to 1 for Asin. For
                                    // example, a target along +X gives Y 0 and Z 0, and one along
                                    // -Z gives Y = Atan2(1, 0) = pi/2.
                                    targetingVector = Vector3.Subtract(Weapons[i].weaponTarget.position, position);
                                    targetingVector.Normalize();
                                    Weapons[i].projectileDirection.Y = (float)Math.Atan2(-targetingVector.Z, targetingVector.X);
                                    Weapons[i].projectileDirection.Z = (float)Math.Asin(targetingVector.Y);
                                }
                                // Two calls give two projectiles in the same direction from this
                                // weapon.
                                Weapons[i].SpawnProjectile();
                                Weapons[i].SpawnProjectile();
                            }
                            Weapons[i].accuracy = tempAccuracy;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Base hooks for move-order bounds checks, planet avoidance and collision steps; they do
        /// nothing here.
        /// </summary>
        public virtual void BoundsCheckMoveOrder()
        {
        }

        /// <summary>
        /// The base version always returns 0.
        /// </summary>
        public virtual float FindAngleBetweenDirections(GameObject object1, GameObject object2)
        {
            float tempAngleDifference = 0f;
           
            return tempAngleDifference;
        }

        public virtual void MoveSingleUnitAwayFromPlanet(GameObject stoppedObject, GameObject movingObject, float angleBetween)
        {
        }

        public virtual void UpdateCollisions(AdjustedGameTime gameTime)
        {
        }

        public virtual void UpdateAfterCollisions(AdjustedGameTime gameTime)
        {
        } 

        /// <summary>
        /// Base rotation and target-scan hooks; none of them changes state here.
        /// </summary>
        public virtual void RotateToRotationOrder(AdjustedGameTime gameTime)
        {
        }
        public virtual void RotateToDestination(AdjustedGameTime gameTime)
        {
        }
        public virtual void GetShortestRotationDirection(Vector3 inDestination, bool inIsRotationOrder)
        {
        } 

        public virtual void GroupScanForTargets()
        {
        }

        /// <summary>
        /// Clears every ID from object1's first move order, and also removes object1 from the first
        /// move order of each object it ignored.
        /// </summary>
        public virtual void RemoveAllIgnoreIDs(GameObject object1)
        {
            if (object1.moveOrders.Count > 0)
            {
                // The loop ends because each RemoveIgnoreID call removes every copy of the front
                // ID from object1's list, so the list gets shorter on each pass; without a first
                // move order nothing is done.
                while (object1.moveOrders[0].ignoreIDs.Count > 0)
                {
                    RemoveIgnoreID(object1, object1.moveOrders[0].ignoreIDs[0]);
                }
            }
        }

        /// <summary>
        /// Undoes an ignore in both directions: removes object1's id from the other object's first
        /// move order, if that object can still be found, then removes removeID from object1's
        /// first move order.
        /// </summary>
        public virtual void RemoveIgnoreID(GameObject object1, int removeID)
        {
            int removeIndex = game.FindObjectWithIndex(removeID);
            if (removeIndex != -1)
            {
                if (game.ActiveObjects[removeIndex].moveOrders.Count > 0)
                {
                    // Walks backwards so RemoveAt does not shift entries still to be checked,
                    // which lets all duplicates be removed in one pass.
                    for (int i = game.ActiveObjects[removeIndex].moveOrders[0].ignoreIDs.Count - 1; i >= 0; i--)
                    {
                        if (game.ActiveObjects[removeIndex].moveOrders[0].ignoreIDs[i] == object1.id)
                        {
                            game.ActiveObjects[removeIndex].moveOrders[0].ignoreIDs.RemoveAt(i);
                        }
                    }
                }
            }

            // This side runs even when removeID no longer matches an active object, so a stale ID
            // is still cleared from object1.
            if (object1.moveOrders.Count > 0)
            {
                for (int i = object1.moveOrders[0].ignoreIDs.Count - 1; i >= 0; i--)
                {
                    if (object1.moveOrders[0].ignoreIDs[i] == removeID)
                    {
                        object1.moveOrders[0].ignoreIDs.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Base hook for interface commands; it does nothing here.
        /// </summary>
        public virtual void UserInteraction(InterfaceCommand ic)
        {
        }
    }
}
