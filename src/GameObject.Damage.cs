/*
 * Works out how much damage one hit does to a game object and applies it, and resolves ram hits
 * from one object onto another. ApplyDamage scales the raw damage by source type, forwards shares
 * to other units through transferDamage buffs, adds source damage buffs and debuffs, applies armor
 * buffs and veterancy, and may spawn fracture fragments. It then drains energy (shielded fighters,
 * by hit direction), shields and hull, adding the amounts to the owning player's damage totals.
 * Celestial bodies also pass part of the hit to nearby connecting modules. ApplyRamDamage reads
 * ram buffs on the first object, calls ApplyDamage on the second or its group members, and tags it
 * with "rammed" and "pushEffect" buffs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EmpyreanFrontier
{
    /*
     * Generic class for a GameObject which is the base for all GameObjects
     * */
    public partial class GameObject
    {
        // Set while this object is passing transferDamage on to its targets.
        private bool forwardingTransferDamage = false;

        /// <summary>
        /// Applies damage to a GameObject
        /// </summary>
        public virtual void ApplyDamage(float inDamage, Vector3 inPosition, Vector3 inLastPosition, GameObject inDamageSource)
        {
            // Every call resets this timer to 2, even one whose damage ends up fully absorbed or
            // zero.
            shieldsAttackedTimer = 2;
            // tempModifiedDamage is a member field, not a local. It is reset from the raw damage
            // here, and every later step scales, adds to or drains it. After the call it holds
            // what reached the hull, or 0 when shields took everything.
            tempModifiedDamage = inDamage;
            bool isFighter = false;
            // Only a member of a selection group flagged as a fighter group counts as a fighter.
            // An ungrouped object always takes the frigate multipliers below.
            if (isInGroup && ownerSelectionGroup != null && ownerSelectionGroup.isFighterGroup)
            {
                isFighter = true;
            }
            // A projectile source brings its own multiplier, picked by the target's class.
            // Example: 100 raw damage with multiplierVSFrigates 1.5 against a non-fighter gives
            // 150.
            if (inDamageSource.isProjectile)
            {
                Projectile tempProj = (Projectile)inDamageSource;
                if (isFighter)
                {
                    tempModifiedDamage *= tempProj.multiplierVSFighters;
                }
                else
                {
                    tempModifiedDamage *= tempProj.multiplierVSFrigates;
                }
            }
            // Weapon sources get the game-wide frigate multiplier, and only against non-fighters.
            // A source flagged as both projectile and weapon gets both multipliers.
            if (inDamageSource.isWeapon)
            {
                if (!isFighter)
                {
                    tempModifiedDamage *= game.defaultVSFrigatesMultiplier;
                }
            }
            // Each transferDamage buff on this object sends part of the hit to its target units
            // and scales what this object keeps.
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == "transferDamage")
                {
                    // The loop runs backwards so RemoveAt does not shift unvisited entries. It
                    // drops ids no longer found among active objects and any id pointing back at
                    // this object.
                    for (int j = buffs[i].targetUnits.Count - 1; j >= 0; j--)
                    {
                        int gameObjectIndex = game.FindObjectWithIndex(buffs[i].targetUnits[j]);
                        if (gameObjectIndex == -1 || buffs[i].targetUnits[j] == id)
                        {
                            buffs[i].targetUnits.RemoveAt(j);
                        }
                    }
                    // Each remaining target takes inDamage * strength2 with this object as the
                    // source. The forwarded amount comes from the raw damage, not from the already
                    // modified value. A target carrying its own transferDamage buff can pass the
                    // damage on again, except to an object that is already passing it on.
                    if (!forwardingTransferDamage)
                    {
                        // The flag is raised before forwarding, so any chain that leads back here
                        // is stopped by the check on the target's flag below. The finally block
                        // lowers it even if a nested call throws.
                        forwardingTransferDamage = true;
                        try
                        {
                            // Indices are looked up again because a nested ApplyDamage call may
                            // have changed the active object list between passes.
                            for (int j = buffs[i].targetUnits.Count - 1; j >= 0; j--)
                            {
                                int gameObjectIndex = game.FindObjectWithIndex(buffs[i].targetUnits[j]);
                                if (gameObjectIndex != -1 && !game.ActiveObjects[gameObjectIndex].forwardingTransferDamage)
                                {
                                    // Example: inDamage 200 and strength2 0.3 send 60 to each
                                    // target. This object becomes that call's source, so in the
                                    // target's call the damage buffs on this object are added as
                                    // well.
                                    game.ActiveObjects[gameObjectIndex].ApplyDamage(inDamage * buffs[i].strength2, inPosition, inLastPosition, this);
                                }
                            }
                        }
                        finally
                        {
                            forwardingTransferDamage = false;
                        }
                    }
                    // With no targets left, the buff loses its infinite flag and its remaining
                    // time is zeroed.
                    if (buffs[i].targetUnits.Count == 0)
                    {
                        buffs[i].infiniteTime = false;
                        buffs[i].time = 0;
                    }
                    // strength scales the damage this object keeps. Example: 150 with strength 0.7
                    // leaves 105. Several transferDamage buffs multiply together.
                    tempModifiedDamage *= buffs[i].strength;
                }
            }
            float multiplier = 1;
            // Damage buffs are additive against the raw damage. Each match adds (strength - 1) *
            // inDamage. Example: inDamage 100, already scaled to 150, plus buffs of 1.2 and 1.1
            // gives 150 + 20 + 10 = 180, not a compounded value.
            if (inDamageSource != null)
            {
                if (inDamageSource.isProjectile)
                {
                    // For a projectile, the live entry found by id in ActiveObjects supplies the
                    // buffs. Only when the id is not found are the buffs on the passed reference
                    // read.
                    int gameObjectIndex = game.FindObjectWithIndex(inDamageSource.id);
                    if (gameObjectIndex != -1)
                    {
                        for (int i = 0; i < game.ActiveObjects[gameObjectIndex].buffs.Count; i++)
                        {
                            // The same nineteen type names appear in all three lists, so a new
                            // damage buff type counts only if added to each. The target's class is
                            // not checked here: a fighterDamage or cruiserDamage buff adds damage
                            // against any target.
                            if (game.ActiveObjects[gameObjectIndex].buffs[i].type == "beamDamage1" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "beamDamage2" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "beamDamage3" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "plasmaDamage1" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "plasmaDamage2" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "plasmaDamage3" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "boltDamage1" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "boltDamage2" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "boltDamage3" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "fighterDamage1" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "fighterDamage2" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "fighterDamage3" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "frigateDamage1" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "frigateDamage2" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "frigateDamage3" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "cruiserDamage1" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "cruiserDamage2" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "cruiserDamage3" ||
                                game.ActiveObjects[gameObjectIndex].buffs[i].type == "damageBuff")
                            {
                                tempModifiedDamage += (game.ActiveObjects[gameObjectIndex].buffs[i].strength - 1) * inDamage;
                            }
                        }
                    }
                    else
                    {
                        // The projectile is no longer among active objects, so its own buff list
                        // is the only one left to read.
                        for (int i = 0; i < inDamageSource.buffs.Count; i++)
                        {
                            if (inDamageSource.buffs[i].type == "beamDamage1" ||
                                inDamageSource.buffs[i].type == "beamDamage2" ||
                                inDamageSource.buffs[i].type == "beamDamage3" ||
                                inDamageSource.buffs[i].type == "plasmaDamage1" ||
                                inDamageSource.buffs[i].type == "plasmaDamage2" ||
                                inDamageSource.buffs[i].type == "plasmaDamage3" ||
                                inDamageSource.buffs[i].type == "boltDamage1" ||
                                inDamageSource.buffs[i].type == "boltDamage2" ||
                                inDamageSource.buffs[i].type == "boltDamage3" ||
                                inDamageSource.buffs[i].type == "fighterDamage1" ||
                                inDamageSource.buffs[i].type == "fighterDamage2" ||
                                inDamageSource.buffs[i].type == "fighterDamage3" ||
                                inDamageSource.buffs[i].type == "frigateDamage1" ||
                                inDamageSource.buffs[i].type == "frigateDamage2" ||
                                inDamageSource.buffs[i].type == "frigateDamage3" ||
                                inDamageSource.buffs[i].type == "cruiserDamage1" ||
                                inDamageSource.buffs[i].type == "cruiserDamage2" ||
                                inDamageSource.buffs[i].type == "cruiserDamage3" ||
                                inDamageSource.buffs[i].type == "damageBuff")
                            {
                                tempModifiedDamage += (inDamageSource.buffs[i].strength - 1) * inDamage;
                            }
                        }
                    }
                    // EMP buffs are read straight from the passed projectile, never from the
                    // looked-up entry. A givesDebuffEMP buff's strength becomes the target's
                    // debuffEMP time.
                    for (int i = 0; i < inDamageSource.buffs.Count; i++)
                    {
                        if (inDamageSource.buffs[i].type == "givesDebuffEMP")
                        {
                            bool found = false;
                            for (int j = 0; j < buffs.Count; j++)
                            {
                                if (buffs[j].type == "debuffEMP")
                                {
                                    found = true;
                                    // An existing debuffEMP is only lengthened, never shortened,
                                    // and its maxTime is left alone. Example: time 2 with strength
                                    // 5 becomes 5, while time 7 stays 7.
                                    if (buffs[j].time < inDamageSource.buffs[i].strength)
                                    {
                                        buffs[j].time = inDamageSource.buffs[i].strength;
                                    }
                                }
                            }

                            // Flagships never get a new debuffEMP, but one already present is
                            // still lengthened above.
                            if (!found && typeOfObject != "flagship")
                            {
                                Buff tempBuff = new Buff();
                                tempBuff.type = "debuffEMP";
                                tempBuff.time = inDamageSource.buffs[i].strength;
                                tempBuff.maxTime = inDamageSource.buffs[i].strength;
                                buffs.Add(tempBuff);
                            }
                        }
                    }
                }
                else
                {
                    // For non-projectile sources the buffs always come from the source itself,
                    // with the same additive rule.
                    for (int i = 0; i < inDamageSource.buffs.Count; i++)
                    {
                        if (inDamageSource.buffs[i].type == "beamDamage1" ||
                            inDamageSource.buffs[i].type == "beamDamage2" ||
                            inDamageSource.buffs[i].type == "beamDamage3" ||
                            inDamageSource.buffs[i].type == "plasmaDamage1" ||
                            inDamageSource.buffs[i].type == "plasmaDamage2" ||
                            inDamageSource.buffs[i].type == "plasmaDamage3" ||
                            inDamageSource.buffs[i].type == "boltDamage1" ||
                            inDamageSource.buffs[i].type == "boltDamage2" ||
                            inDamageSource.buffs[i].type == "boltDamage3" ||
                            inDamageSource.buffs[i].type == "fighterDamage1" ||
                            inDamageSource.buffs[i].type == "fighterDamage2" ||
                            inDamageSource.buffs[i].type == "fighterDamage3" ||
                            inDamageSource.buffs[i].type == "frigateDamage1" ||
                            inDamageSource.buffs[i].type == "frigateDamage2" ||
                            inDamageSource.buffs[i].type == "frigateDamage3" ||
                            inDamageSource.buffs[i].type == "cruiserDamage1" ||
                            inDamageSource.buffs[i].type == "cruiserDamage2" ||
                            inDamageSource.buffs[i].type == "cruiserDamage3" ||
                            inDamageSource.buffs[i].type == "damageBuff")
                        {
                            tempModifiedDamage += (inDamageSource.buffs[i].strength - 1) * inDamage;
                        }
                    }
                }
                // damageDebuff follows the same additive formula, so a strength below 1 removes
                // damage. Example: strength 0.8 with inDamage 100 subtracts 20. The lookup order
                // matches the damage-buff step: the live projectile entry first, the passed
                // reference second.
                if (inDamageSource.isProjectile)
                {
                    int gameObjectIndex = game.FindObjectWithIndex(inDamageSource.id);
                    if (gameObjectIndex != -1)
                    {
                        for (int i = 0; i < game.ActiveObjects[gameObjectIndex].buffs.Count; i++)
                        {
                            if (game.ActiveObjects[gameObjectIndex].buffs[i].type == "damageDebuff")
                            {
                                tempModifiedDamage += (game.ActiveObjects[gameObjectIndex].buffs[i].strength - 1) * inDamage;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < inDamageSource.buffs.Count; i++)
                        {
                            if (inDamageSource.buffs[i].type == "damageDebuff")
                            {
                                tempModifiedDamage += (inDamageSource.buffs[i].strength - 1) * inDamage;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < inDamageSource.buffs.Count; i++)
                    {
                        if (inDamageSource.buffs[i].type == "damageDebuff")
                        {
                            tempModifiedDamage += (inDamageSource.buffs[i].strength - 1) * inDamage;
                        }
                    }
                }
            }
            // Fracture shots spawn extra fragments from where the source projectile is, each fired
            // in a random, mostly horizontal direction.
            if (inDamageSource.isProjectile)
            {
                Projectile tempProj = (Projectile)inDamageSource;
                for (int i = 0; i < inDamageSource.buffs.Count; i++)
                {
                    // Only non-tracking projectiles outside the three wavePulse types split. The
                    // count loop compares an int with the float strength2, so 2.5 yields three
                    // fragments (j = 0, 1, 2).
                    if (inDamageSource.buffs[i].type == "fractureShot1" && !tempProj.tracking && tempProj.projectileType != "wavePulse" && tempProj.projectileType != "wavePulse2" && tempProj.projectileType != "wavePulse3")
                    {
                        for (int j = 0; j < inDamageSource.buffs[i].strength2; j++)
                        {
                            // Each fragment gets a fresh Random seeded from game.RandomSeed(), so
                            // the spread depends on what that call returns.
                            System.Random tempRand = new System.Random(game.RandomSeed());
                            // Every fragment is a LaserBoltWhite1 tinted by the parent's
                            // projectileType. Unlisted types get the same green as laserBolt1.
                            Projectile tempProjectile = new LaserBoltWhite1();
                            if (tempProj.projectileType == "laserBolt1")
                            {
                                tempProjectile.color = new Vector3(150, 255, 150);
                            }
                            else if (tempProj.projectileType == "laserBolt1Blue")
                            {
                                tempProjectile.color = new Vector3(150, 150, 255);
                            }
                            else if (tempProj.projectileType == "laserBolt1Red")
                            {
                                tempProjectile.color = new Vector3(255, 150, 150);
                            }
                            else if (tempProj.projectileType == "laserBolt1Purple")
                            {
                                tempProjectile.color = new Vector3(150, 100, 150);
                            }
                            else
                            {
                                tempProjectile.color = new Vector3(150, 255, 150);
                            }
                            tempProjectile.owner = inDamageSource.owner;
                            // Fragment damage is the parent's base damage times the buff strength,
                            // not the modified damage of this hit. It is assigned again after
                            // Initialize, so the value holds even if Initialize sets damage.
                            tempProjectile.damage = tempProj.damage * inDamageSource.buffs[i].strength;
                            tempProjectile.usesProjectileColor = true;
                            Vector3 spawnPos = inDamageSource.position;
                            Vector3 nextPos = Vector3.Zero;
                            // Each axis is drawn from -50..49, then normalized, Y squashed to 15%,
                            // and normalized again. Example: (30, -40, 0) becomes (0.6, -0.8, 0),
                            // then (0.6, -0.12, 0), then about (0.98, -0.20, 0), a mostly
                            // horizontal spread.
                            nextPos.X = tempRand.Next(0, 100) - 50;
                            nextPos.Y = tempRand.Next(0, 100) - 50;
                            nextPos.Z = tempRand.Next(0, 100) - 50;
                            nextPos.Normalize();
                            nextPos.Y = nextPos.Y * 0.15f;
                            nextPos.Normalize();
                            tempProjectile.Initialize(game, goContent, goGraphics, spawnPos, nextPos, inDamageSource.id);
                            tempProjectile.damage = tempProj.damage * inDamageSource.buffs[i].strength;
                            tempProjectile.hitColor = new Vector3(0.1f + (tempRand.Next(0, 100) - 50) / 1000.0f, 255, 0.1f + (tempRand.Next(0, 100) - 50) / 1000.0f);
                            if (inDamageSource.veterancyLevel3)
                            {
                                tempProjectile.hitColor = new Vector3(64, 128, 255);
                            }
                            // The hit color ends up equal to the body color chosen above.
                            tempProjectile.hitColor = tempProjectile.color;
                            // Fragments are enlarged: size by 5 and display size by 12.5.
                            tempProjectile.size *= 5;
                            tempProjectile.displaySize *= 12.5f;
                            // modelRadius is bounding radius * 100 * size. With several meshes,
                            // the last mesh's value is the one kept.
                            for (int k = 0; k < tempProjectile.getObjectModel().Meshes.Count; k++)
                            {
                                tempProjectile.modelRadius = tempProjectile.getObjectModel().Meshes[k].BoundingSphere.Radius * 100 * tempProjectile.size;
                            }
                            tempProjectile.displayShape = new Vector3(0.2f, 1, 1);
                            tempProjectile.currentSystem = currentSystem;
                            // The destination is one unit along the chosen direction. With speed
                            // 50, lifespan is 50000 / (50 * 1000) = 1.
                            tempProjectile.destination = tempProjectile.position + nextPos;
                            tempProjectile.speed = 50;
                            tempProjectile.lifespan = 50000.0f / (tempProjectile.speed * 1000);
                            tempProjectile.SetMovementDirection();
                            // dir points from this target to the fragment. When the fragment heads
                            // away from the target (positive dot), the target's id is added to
                            // collidedObjectIDs up front. Example: a fragment on the target's +X
                            // side moving along +X gives dot 1, so the id is added.
                            Vector3 dir = tempProjectile.position - position;
                            dir.Normalize();
                            float dot = Vector3.Dot(nextPos, dir);
                            if (dot > 0)
                            {
                                tempProjectile.collidedObjectIDs.Add(this.id);
                            }
                            // Fragments go into game.explosionProjectiles, not ActiveObjects.
                            game.explosionProjectiles.Add(tempProjectile);
                        }
                    }
                }
            }
            // Among armorBuff buffs only the lowest strength counts. The multiplier starts at 1,
            // so values of 1 or more have no effect. Example: 0.8 and 0.6 give 0.6, so 200 damage
            // becomes 120.
            multiplier = 1;
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == "armorBuff")
                {
                    if (buffs[i].strength < multiplier)
                    {
                        multiplier = buffs[i].strength;
                    }
                }
            }
            tempModifiedDamage *= multiplier;
            // Among armorDebuff buffs only the highest strength above 1 counts, and the damage is
            // divided by it. Example: 1.5 turns 120 into 80.
            float armorDivider = 1;
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].type == "armorDebuff")
                {
                    if (buffs[i].strength > armorDivider)
                    {
                        armorDivider = buffs[i].strength;
                    }
                }
            }
            if (armorDivider != 0)
            {
                tempModifiedDamage /= armorDivider;
            }
            // Only the first veterancy flag found applies, checked in order 1, 2, 3. An object
            // with both level1 and level3 set is reduced by 10%, not 50%.
            if (veterancyLevel1)
            {
                tempModifiedDamage *= 0.9f;
            }
            else if (veterancyLevel2)
            {
                tempModifiedDamage *= 0.75f;
            }
            else if (veterancyLevel3)
            {
                tempModifiedDamage *= 0.5f;
            }

            // Shielded fighters have energy as an extra layer. It is used only when the hit
            // travels along the fighter's facing.
            if (isShieldedFighter)
            {
                Vector3 orientation = Vector3.Subtract(destination, position);

                // Facing comes from the yaw alone as (cos, 0, -sin). Yaw 0 faces +X.
                orientation = new Vector3((float)System.Math.Cos(directionRadians.Y), 0,
                    -(float)System.Math.Sin(directionRadians.Y));
                orientation.Normalize();
                // The hit direction is the projectile's last step. With no movement it becomes the
                // line from the hit point to this object. A zero length falls back to the facing,
                // giving a dot of 1, so energy is used.
                Vector3 hitDirection = inPosition - inLastPosition;
                if (inLastPosition == inPosition)
                {
                    hitDirection = position - inPosition;
                }
                if (hitDirection.Length() > 0)
                {
                    hitDirection.Normalize();
                }
                else
                {
                    hitDirection = orientation;
                }

                // A positive dot means the hit's travel has a component along the fighter's
                // facing. Only then does energy absorb first.
                float objectDot = Vector3.Dot(orientation, hitDirection);
                if (objectDot > 0)
                {
                    // Each energy point absorbs 100 damage. Example: 250 damage with 3 energy
                    // costs 2.5 energy and nothing reaches shields or hull. 500 damage empties the
                    // 3 energy, absorbs 300, and the other 200 goes on to shields.
                    if (currentEnergy >= tempModifiedDamage / 100.0f)
                    {
                        currentEnergy -= tempModifiedDamage / 100.0f;
                    }
                    else
                    {
                        tempModifiedDamage -= currentEnergy * 100;
                        currentEnergy = 0;
                        // Shields take everything when the damage is below them. Otherwise they
                        // are emptied and the overflow is scaled by (1 - shieldsBefore /
                        // maxShields), floored at 0.01. Example: max 1000, current 400, damage 600
                        // leaves 200 * 0.6 = 120 for the hull. Full shields of 1000 against 1500
                        // leave 500 * 0.01 = 5.
                        if (maxShields > 0)
                        {
                            if (tempModifiedDamage < currentShields)
                            {
                                currentShields -= tempModifiedDamage;
                                for (int i = 0; i < game.level1.players.Count; i++)
                                {
                                    // Totals go only to the player whose factionName equals this
                                    // object's owner, and only for positive amounts.
                                    if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                                    {
                                        game.level1.players[i].shieldsDamageTaken += tempModifiedDamage;
                                        game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                                    }
                                }
                                tempModifiedDamage = 0;
                            }
                            else
                            {
                                float tempTemp = currentShields;
                                tempModifiedDamage -= currentShields;
                                for (int i = 0; i < game.level1.players.Count; i++)
                                {
                                    if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                                    {
                                        game.level1.players[i].shieldsDamageTaken += currentShields;
                                        game.level1.players[i].totalDamageTaken += currentShields;
                                    }
                                }
                                currentShields = 0;
                                float tempNum = (1 - tempTemp / maxShields);
                                if (tempNum < 0.01f)
                                {
                                    tempNum = 0.01f;
                                }
                                tempModifiedDamage *= tempNum;
                            }
                        }
                        // The hull takes what is left. This method does not clamp health at zero
                        // or handle destruction.
                        currentHealth -= tempModifiedDamage;
                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                            {
                                game.level1.players[i].hullDamageTaken += tempModifiedDamage;
                                game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                            }
                        }
                    }
                }
                else
                {
                    // When the hit travels against the facing, energy is skipped and the same
                    // shield-then-hull rule applies.
                    if (maxShields > 0)
                    {
                        if (tempModifiedDamage < currentShields)
                        {
                            currentShields -= tempModifiedDamage;
                            for (int i = 0; i < game.level1.players.Count; i++)
                            {
                                if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                                {
                                    game.level1.players[i].shieldsDamageTaken += tempModifiedDamage;
                                    game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                                }
                            }
                            tempModifiedDamage = 0;
                        }
                        else
                        {
                            float tempTemp = currentShields;
                            tempModifiedDamage -= currentShields;
                            for (int i = 0; i < game.level1.players.Count; i++)
                            {
                                if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                                {
                                    game.level1.players[i].shieldsDamageTaken += currentShields;
                                    game.level1.players[i].totalDamageTaken += currentShields;
                                }
                            }
                            currentShields = 0;
                            float tempNum = (1 - tempTemp / maxShields);
                            if (tempNum < 0.01f)
                            {
                                tempNum = 0.01f;
                            }
                            tempModifiedDamage *= tempNum;
                        }
                    }
                    currentHealth -= tempModifiedDamage;
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                        {
                            game.level1.players[i].hullDamageTaken += tempModifiedDamage;
                            game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                        }
                    }
                }
            }
            else
            {
                // Every object that is not a shielded fighter uses the shield-then-hull rule. With
                // shields at 0 the overflow step is skipped, and damage reaches the hull unscaled,
                // which matches the factor of 1 that 1 - 0 / maxShields would give.
                if (maxShields > 0)
                {
                    if (tempModifiedDamage < currentShields)
                    {
                        currentShields -= tempModifiedDamage;
                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                            {
                                game.level1.players[i].shieldsDamageTaken += tempModifiedDamage;
                                game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                            }
                        }
                        tempModifiedDamage = 0;
                    }
                    else if (currentShields > 0)
                    {
                        float tempTemp = currentShields;
                        tempModifiedDamage -= currentShields;
                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                            {
                                game.level1.players[i].shieldsDamageTaken += currentShields;
                                game.level1.players[i].totalDamageTaken += currentShields;
                            }
                        }
                        currentShields = 0;
                        float tempNum = (1 - tempTemp / maxShields);
                        if (tempNum < 0.01f)
                        {
                            tempNum = 0.01f;
                        }
                        tempModifiedDamage *= tempNum;
                    }
                }
                // Hull loss and the owner's hull statistics use whatever the shields left, so 0
                // here when they absorbed the whole hit.
                currentHealth -= tempModifiedDamage;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == this.owner && tempModifiedDamage > 0)
                    {
                        game.level1.players[i].hullDamageTaken += tempModifiedDamage;
                        game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                    }
                }
            }

            // A hit on a celestial body from a neutral or non-allied owner spills onto its
            // connecting modules. The spill is based on what got past the body's shields, so fully
            // absorbed hits spread nothing.
            if (isCelestialBody)
            {
                if (inDamageSource.owner == "neutral" || game.level1.getPlayersRelationship(this.owner, inDamageSource.owner) != "allies")
                {
                    // Any object flagged isCelestialBody must be a CelestialBody instance, or this
                    // cast throws.
                    CelestialBody tempObj2 = (CelestialBody)this;
                    for (int j = 0; j < tempObj2.upgradeConnectingModules.Count; j++)
                    {
                        // Bands are checked from widest to narrowest so the nearest one
                        // overwrites. Under 25000 a module gets 50%, under 50000 25%, under 100000
                        // 10%, and beyond that nothing. Example: 120 damage with a module at 30000
                        // gives 30.
                        float distance = Vector3.Distance(inPosition, tempObj2.upgradeConnectingModules[j].position);
                        float tempNum = 0;
                        if (distance < 100000)
                        {
                            tempNum = tempModifiedDamage * 0.1f;
                        }
                        if (distance < 50000)
                        {
                            tempNum = tempModifiedDamage * 0.25f;
                        }
                        if (distance < 25000)
                        {
                            tempNum = tempModifiedDamage * 0.5f;
                        }
                        // Modules use the same shield rule as the body. If the spill is below
                        // their shields it is fully absorbed; otherwise the overflow is scaled by
                        // the module's own shield fraction, floored at 0.01.
                        if (tempObj2.upgradeConnectingModules[j].maxShields > 0)
                        {
                            if (tempNum < tempObj2.upgradeConnectingModules[j].currentShields)
                            {
                                tempObj2.upgradeConnectingModules[j].currentShields -= tempNum;
                                for (int i = 0; i < game.level1.players.Count; i++)
                                {
                                    if (game.level1.players[i].factionName == tempObj2.upgradeConnectingModules[j].owner && tempModifiedDamage > 0)
                                    {
                                        game.level1.players[i].shieldsDamageTaken += tempModifiedDamage;
                                        game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                                    }
                                }
                                tempNum = 0;
                            }
                            else
                            {
                                float tempTemp = tempObj2.upgradeConnectingModules[j].currentShields;
                                tempNum -= tempObj2.upgradeConnectingModules[j].currentShields;
                                for (int i = 0; i < game.level1.players.Count; i++)
                                {
                                    if (game.level1.players[i].factionName == tempObj2.upgradeConnectingModules[j].owner && tempModifiedDamage > 0)
                                    {
                                        game.level1.players[i].shieldsDamageTaken += tempObj2.upgradeConnectingModules[j].currentShields;
                                        game.level1.players[i].totalDamageTaken += tempObj2.upgradeConnectingModules[j].currentShields;
                                    }
                                }
                                tempObj2.upgradeConnectingModules[j].currentShields = 0;
                                float tempNum2 = (1 - tempTemp / tempObj2.upgradeConnectingModules[j].maxShields);
                                if (tempNum2 < 0.01f)
                                {
                                    tempNum2 = 0.01f;
                                }
                                tempNum *= tempNum2;
                            }
                        }
                        // Module health drops by the share left after its shields.
                        tempObj2.upgradeConnectingModules[j].currentHealth -= tempNum;
                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == tempObj2.upgradeConnectingModules[j].owner && tempModifiedDamage > 0)
                            {
                                game.level1.players[i].hullDamageTaken += tempModifiedDamage;
                                game.level1.players[i].totalDamageTaken += tempModifiedDamage;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies damage to a GameObject
        /// </summary>
        public void ApplyRamDamage(GameObject inObject1, GameObject inObject2)
        {
            // Only inObject1's buffs are read. If it has several ramDamage or ramDamageNoFighters
            // buffs, the last one in the list sets the damage (strength) and duration (strength2).
            bool inObject1HasRamDamage = false;
            float inObject1RamDamageDamage = 0;
            float inObject1RamDamageDuration = 0;
            bool inObject1HasRamDamageNoFighters = false;
            float inObject1RamDamageNoFightersDamage = 0;
            float inObject1RamDamageNoFightersDuration = 0;
            for (int i = 0; i < inObject1.buffs.Count; i++)
            {
                if (inObject1.buffs[i].type == "ramDamage")
                {
                    inObject1HasRamDamage = true;
                    inObject1RamDamageDamage = inObject1.buffs[i].strength;
                    inObject1RamDamageDuration = inObject1.buffs[i].strength2;
                }
                if (inObject1.buffs[i].type == "ramDamageNoFighters")
                {
                    inObject1HasRamDamageNoFighters = true;
                    inObject1RamDamageNoFightersDamage = inObject1.buffs[i].strength;
                    inObject1RamDamageNoFightersDuration = inObject1.buffs[i].strength2;
                }
            }
            if (inObject1HasRamDamage)
            {
                // A new ram is blocked by "rammed" buffs from the object this method runs on, or
                // from source -1. The id test uses this object's id, not inObject1's.
                bool object2HasBeenRammedByRamDamage = false;
                float object2highestRammedTimer = 0;
                for (int i = 0; i < inObject2.buffs.Count; i++)
                {
                    // The >= test keeps a running maximum, so object2highestRammedTimer ends as
                    // the highest strength among matching "rammed" buffs.
                    if (inObject2.buffs[i].type == "rammed" && inObject2.buffs[i].strength >= object2highestRammedTimer)
                    {
                        if (id == inObject2.buffs[i].sourceObjectID || inObject2.buffs[i].sourceObjectID == -1)
                        {
                            object2HasBeenRammedByRamDamage = true;
                            object2highestRammedTimer = inObject2.buffs[i].strength;
                        }
                    }
                }
                // Damage applies only if no matching mark exists or the new damage is higher than
                // the stored one. Example: marked at 50, a ram of 80 applies but another ram of 50
                // does not.
                if (!object2HasBeenRammedByRamDamage || object2highestRammedTimer < inObject1RamDamageDamage)
                {
                    // Each member of a group takes the full ram damage, not a share. inObject1 is
                    // the source, so its own damage buffs are added in each call.
                    if (inObject2.isGroup)
                    {
                        for (int i = 0; i < inObject2.selectionObjects.Count; i++)
                        {
                            inObject2.selectionObjects[i].ApplyDamage(inObject1RamDamageDamage, inObject1.position, inObject1.lastPosition, inObject1);
                        }
                    }
                    else
                    {
                        inObject2.ApplyDamage(inObject1RamDamageDamage, inObject1.position, inObject1.lastPosition, inObject1);
                    }
                    // The mark stores the damage as strength and counts down from the buff's
                    // duration. It is what blocks weaker or equal repeat rams.
                    Buff newBuff = new Buff();
                    newBuff.type = "rammed";
                    newBuff.maxTime = inObject1RamDamageDuration;
                    newBuff.time = inObject1RamDamageDuration;
                    newBuff.infiniteTime = false;
                    newBuff.strength = inObject1RamDamageDamage;
                    newBuff.sourceObjectID = id;
                    inObject2.buffs.Add(newBuff);

                    // Only movable non-building targets that are not flagships are pushed. Older
                    // pushEffect buffs are removed first so exactly one stays.
                    if (inObject2.movable && !inObject2.isBuilding && inObject2.typeOfObject != "flagship")
                    {
                        for (int i = inObject2.buffs.Count - 1; i >= 0; i--)
                        {
                            if (inObject2.buffs[i].type == "pushEffect")
                            {
                                inObject2.buffs.RemoveAt(i);
                            }
                        }
                        newBuff = new Buff();
                        newBuff.type = "pushEffect";
                        newBuff.maxTime = 1.5f;
                        newBuff.time = 1.5f;
                        newBuff.infiniteTime = false;
                        if (inObject1.typeOfObject == "flagship")
                        {
                            // A flagship rammer pushes with 100 + target speed, any other with 10
                            // + speed * 0.25. Example: speed 40 gives 20.
                            newBuff.strength = 100 + inObject2.speed;
                        }
                        else
                        {
                            newBuff.strength = 10 + inObject2.speed * 0.25f;
                        }
                        // The push points horizontally from rammer to target, with Y cleared
                        // before normalizing.
                        newBuff.direction = inObject2.position - inObject1.position;
                        newBuff.direction.Y = 0.0f;
                        newBuff.direction.Normalize();
                        newBuff.sourceObjectID = id;
                        inObject2.buffs.Add(newBuff);
                    }
                }
            }
            // The no-fighters variant runs after the plain one in the same call. When both buffs
            // are present, it sees the "rammed" mark just added and applies only if its own damage
            // is higher.
            if (inObject1HasRamDamageNoFighters)
            {
                bool object2HasBeenRammedByRamDamage = false;
                float object2highestRammedTimer = 0;
                for (int i = 0; i < inObject2.buffs.Count; i++)
                {
                    if (inObject2.buffs[i].type == "rammed" && inObject2.buffs[i].strength >= object2highestRammedTimer)
                    {
                        if (id == inObject2.buffs[i].sourceObjectID || inObject2.buffs[i].sourceObjectID == -1)
                        {
                            object2HasBeenRammedByRamDamage = true;
                            object2highestRammedTimer = inObject2.buffs[i].strength;
                        }
                    }
                }
                bool object2IsFighter = false;
                // Unlike ApplyDamage's fighter test, this checks isFighterGroup on the target
                // itself, not on its owning selection group.
                if (inObject2.isFighterGroup)
                {
                    object2IsFighter = true;
                }
                if (!object2IsFighter)
                {
                    if (!object2HasBeenRammedByRamDamage || object2highestRammedTimer < inObject1RamDamageNoFightersDamage)
                    {
                        if (inObject2.isGroup)
                        {
                            for (int i = 0; i < inObject2.selectionObjects.Count; i++)
                            {
                                inObject2.selectionObjects[i].ApplyDamage(inObject1RamDamageNoFightersDamage, inObject1.position, inObject1.lastPosition, inObject1);
                            }
                        }
                        else
                        {
                            inObject2.ApplyDamage(inObject1RamDamageNoFightersDamage, inObject1.position, inObject1.lastPosition, inObject1);
                        }
                        Buff newBuff = new Buff();
                        newBuff.type = "rammed";
                        newBuff.maxTime = inObject1RamDamageNoFightersDuration;
                        newBuff.time = inObject1RamDamageNoFightersDuration;
                        newBuff.infiniteTime = false;
                        newBuff.strength = inObject1RamDamageNoFightersDamage;
                        newBuff.sourceObjectID = id;
                        inObject2.buffs.Add(newBuff);

                        if (inObject2.movable && !inObject2.isBuilding && inObject2.typeOfObject != "flagship")
                        {
                            for (int i = inObject2.buffs.Count - 1; i >= 0; i--)
                            {
                                if (inObject2.buffs[i].type == "pushEffect")
                                {
                                    inObject2.buffs.RemoveAt(i);
                                }
                            }
                            newBuff = new Buff();
                            newBuff.type = "pushEffect";
                            newBuff.maxTime = 1.5f;
                            newBuff.time = 1.5f;
                            newBuff.infiniteTime = false;
                            if (inObject1.typeOfObject == "flagship")
                            {
                                newBuff.strength = 100 + inObject2.speed;
                            }
                            else
                            {
                                // A non-flagship rammer pushes harder here: 25 + speed * 0.5.
                                // Example: speed 40 gives 45.
                                newBuff.strength = 25 + inObject2.speed * 0.5f;
                            }
                            newBuff.direction = inObject2.position - inObject1.position;
                            newBuff.direction.Y = 0.0f;
                            newBuff.direction.Normalize();
                            newBuff.sourceObjectID = id;
                            inObject2.buffs.Add(newBuff);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spawns a unit of the given type
        /// </summary>
        public virtual void SpawnUnit(int inType)
        {
        }
    }
}
