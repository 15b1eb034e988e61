/*
 * Defines a neutral, stationary pickup crate that pulses a cyan marker effect every two seconds
 * and is collected by any object that comes close enough. Every 0.40 to 0.59 seconds, Update
 * refreshes a cached list of objects inside a large cube around the crate. Every frame, it tests
 * that cached list against each object's pickup radius. On contact it builds a weighted table of
 * rewards for that object and spins it to pick one: a weapon buff, credits, scrap, experience or a
 * damaging explosion. It then applies the reward, spawns a pickup effect coloured by the result
 * and sets the crate's health to zero. Draw renders the crate model with fixed lighting and only
 * draws a mesh when a point just above the crate projects inside the viewport.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A Unit subclass whose behaviour lives in Update. Initialize fixes its stats and model,
    /// Update handles the pulse, neighbour refresh and pickup, and Draw renders it.
    /// </summary>
    public class RandomCrate : Unit 
    {
        /// <summary>
        /// Seconds since the last cyan pulse. Update adds frame time to it and resets it to 0 once
        /// it passes 2, so a pulse fires roughly every two seconds.
        /// </summary>
        float cratePulseTimer = 0;
        /// <summary>
        /// Sets the crate's stats, model and flags, then hands over to the Unit initializer.
        /// objectID is forwarded unchanged to base.Initialize.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Health only matters here as the value Update drives to 0 on pickup. The crate's own
            // code never subtracts damage from it.
            this.maxHealth = 10000;
            this.currentHealth = 10000;

            if (objectID == 1)
            {
                objectModel = content.Load<Model>(@"M\Ships\randomCrate1"); 
            }
            else
            {
                objectModel = content.Load<Model>(@"M\Ships\randomCrate1"); 
            }

            // size is also the scale factor Draw feeds to Matrix.CreateScale, so 30 draws the
            // model at thirty times its authored size. modelRadius matches it.
            typeOfObject = "randomCrate1";
            size = 30;
            this.maxHealth = 10000;
            this.currentHealth = 10000;
            modelRadius = 30;

            // Neutral ownership plus the two false flags mark the crate as something the player
            // cannot select or order to move.
            owner = "neutral";
            isSelectable = false;
            movable = false;

            // Called after all crate fields are assigned, so anything the base initializer reads
            // from them sees the crate's values rather than defaults.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        /// <summary>
        /// Runs in three stages each frame: a timed cyan pulse, a timed refresh of nearby objects,
        /// and a per-frame pickup test over the cached list. It finishes with the Unit update.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Frame time is read from game.time and converted from milliseconds to seconds. At 60
            // frames per second each frame adds about 0.0167, so the pulse fires after roughly 120
            // frames.
            cratePulseTimer += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0);

            // Strictly greater than 2 seconds. The timer is reset to 0 rather than reduced by 2,
            // so any overshoot past 2 is dropped.
            if (cratePulseTimer > 2)
            {
                // A fresh Random is seeded from game.RandomSeed() for every pulse. Its only draw
                // here is the pulse's yaw.
                Random randomTwister = new Random(game.RandomSeed());

                Vector3 tempDirection = new Vector3(0,0,0);
                float colorSize = 2;
                colorSize = 2;
                // The loop bound is 1, so the body runs exactly once per pulse and produces a
                // single sphere effect.
                for (int i = 0; i < 1; i++)
                {
                    // Next(0, 360) excludes its upper bound, giving a random yaw from 0 to 359
                    // added to a zero vector.
                    tempDirection.Y += randomTwister.Next(0, 360);
                    // Each pulse forces the crate's height to 0, so the crate and the pulse it
                    // spawns sit on the Y = 0 plane regardless of where it was placed.
                    this.position.Y = 0;
                    // colorSize starts at 2 and is incremented once, so the pulse sphere is given
                    // size 3.
                    colorSize++;
                    // Every effect in this file is appended and then addressed as the last list
                    // entry. Nothing may append to ActiveSpriteEffects between the Add and the
                    // last setter, or the setters would hit the wrong effect.
                    game.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    // The setters after Initialize act on the already initialized effect, so the
                    // *= lines scale whatever values Initialize left in place.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice,position, tempDirection, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = colorSize;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    // Lifespan is tripled and the expansion rate cut to 5 percent, giving a long,
                    // slowly growing sphere.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.05f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                    // With reColor enabled, the sphere takes this full cyan colour (0, 255, 255).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0,255,255);

                    // Flags this pulse effect as low quality.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                }

                // Restarts the pulse interval from zero after the single sphere is spawned.
                cratePulseTimer = 0;
            }

            // A second, independent timer governs how often the neighbour list is rebuilt,
            // separate from the per-frame pickup test below.
            updateCounterT += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0); 

            // Once the timer passes the current randomized limit, the cached neighbour list is
            // refreshed.
            if (updateCounterT > updateCounterTMax)
            {
                // The query region is an axis-aligned cube extending 200000 units from the crate
                // on each axis, so 400000 units wide in total.
                float sightRange = 200000.0f;
                BoundingBox sightBoundingBox = new BoundingBox(position - new Vector3(sightRange, sightRange, sightRange), position + new Vector3(sightRange, sightRange, sightRange));
                
                updateCounterT = 0f;
                // Next(40, 60) yields 40 to 59, so the next refresh comes after 0.40 to 0.59
                // seconds. The varying interval spreads refreshes across frames.
                updateCounterTMax = (unitRand.Next(40, 60) ) / 100.0f;

                // Guarantees an empty, non-null list before the query, so a grouped crate ends the
                // refresh with no neighbours.
                if (nearbyObjects == null)
                {
                    nearbyObjects = new List<GameObject>();
                }
                else
                {
                    nearbyObjects.Clear();
                }

                // Only an ungrouped crate queries the object grid. When isInGroup is true the list
                // stays empty after the refresh, and no pickups can happen until a later refresh
                // finds objects.
                if (!isInGroup)
                {
                    // The grid query's result replaces the list reference instead of filling the
                    // cleared list.
                    nearbyObjects = currentSystem.objectGrid.FindObjectsInRange(sightBoundingBox);

                    // Walking backwards keeps RemoveAt from shifting unvisited entries, so every
                    // entry whose id equals the crate's id is removed, including duplicates.
                    for (int i = nearbyObjects.Count - 1; i >= 0; i--)
                    {
                        if (nearbyObjects[i].id == this.id)
                        {
                            nearbyObjects.RemoveAt(i);
                        }
                    }
                }
            }    

            // Runs every frame over the cached list. Positions are read live even though
            // membership only updates on a refresh.
            for (int i = 0; i < nearbyObjects.Count; i++)
            {
                // Straight-line distance from the crate's centre to the other object's centre.
                float distanceEnemyFromUnit = Vector3.Distance(position, nearbyObjects[i].position);
                // The pickup radius belongs to the other object. For example, an object with
                // modelRadius 100 collects the crate when its centre is within 150 units, strictly
                // less.
                if (distanceEnemyFromUnit < nearbyObjects[i].modelRadius*1.5f)
                {
                    //defaults to credits
                    Vector3 pickedUpColor = new Vector3(128, 0, 255);
                    // These reward presentation values are set before the draw and overwritten by
                    // whichever reward branch runs. They drive the colours, the upgrade icon id
                    // and count, and the icon size of the pickup effect.
                    Vector3 effectColor = new Vector3(128, 0, 255);
                    int expUpgradeID = 0;
                    int expUpgradeNum = 3;
                    float effectSize = 30;

                    // A new Random, seeded from game.RandomSeed(), is used only for the reward
                    // draw.
                    Random randomTwister = new Random(game.RandomSeed());
                    // crateType keeps this starting value if the draw loop below never assigns
                    // one.
                    string crateType = "credits";
                    // Builds the weighted reward table for this particular object. Each entry is a
                    // reward name and an integer weight.
                    List<CampaignNodeChance> tempNodeTypes = new List<CampaignNodeChance>(); ;

                    // Each of the six weapon-buff blocks scans the object's buffs for one type
                    // name. That reward is offered with weight 10 only if the object does not
                    // already have a buff of that type, so owned buffs are never rolled.
                    bool hasBuff = false;
                    for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                    {
                        if (nearbyObjects[i].buffs[j].type == "fractureShot1")
                        {
                            hasBuff = true;
                        }
                    }
                    if (!hasBuff)
                    {
                        CampaignNodeChance temp = new CampaignNodeChance();
                        temp.nodeType = "fractureShot1";
                        temp.chances = 10;
                        tempNodeTypes.Add(temp);
                    }

                    // hasBuff is reused for each buff scan and must be reset to false before every
                    // scan, or an earlier match would suppress the next offer.
                    hasBuff = false;
                    for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                    {
                        if (nearbyObjects[i].buffs[j].type == "explosiveShot")
                        {
                            hasBuff = true;
                        }
                    }
                    if (!hasBuff)
                    {
                        CampaignNodeChance temp = new CampaignNodeChance();
                        temp.nodeType = "explosiveShot";
                        temp.chances = 10;
                        tempNodeTypes.Add(temp);
                    }

                    hasBuff = false;
                    for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                    {
                        if (nearbyObjects[i].buffs[j].type == "phasedShot")
                        {
                            hasBuff = true;
                        }
                    }
                    if (!hasBuff)
                    {
                        CampaignNodeChance temp = new CampaignNodeChance();
                        temp.nodeType = "phasedShot";
                        temp.chances = 10;
                        tempNodeTypes.Add(temp);
                    }

                    hasBuff = false;
                    for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                    {
                        if (nearbyObjects[i].buffs[j].type == "homingMissile")
                        {
                            hasBuff = true;
                        }
                    }
                    if (!hasBuff)
                    {
                        CampaignNodeChance temp = new CampaignNodeChance();
                        temp.nodeType = "homingMissile";
                        temp.chances = 10;
                        tempNodeTypes.Add(temp);
                    }

                    hasBuff = false;
                    for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                    {
                        if (nearbyObjects[i].buffs[j].type == "XCannon")
                        {
                            hasBuff = true;
                        }
                    }
                    if (!hasBuff)
                    {
                        CampaignNodeChance temp = new CampaignNodeChance();
                        temp.nodeType = "XCannon";
                        temp.chances = 10;
                        tempNodeTypes.Add(temp);
                    }

                    hasBuff = false;
                    for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                    {
                        if (nearbyObjects[i].buffs[j].type == "doubleProjectiles")
                        {
                            hasBuff = true;
                        }
                    }
                    if (!hasBuff)
                    {
                        CampaignNodeChance temp = new CampaignNodeChance();
                        temp.nodeType = "doubleProjectiles";
                        temp.chances = 10;
                        tempNodeTypes.Add(temp);
                    }

                    // Credits and scrap are always offered at weight 10, and the explosion at
                    // weight 5, so the table never ends up empty.
                    CampaignNodeChance creditTemp = new CampaignNodeChance();
                    creditTemp.nodeType = "credits";
                    creditTemp.chances = 10;
                    tempNodeTypes.Add(creditTemp);

                    CampaignNodeChance scrapTemp = new CampaignNodeChance();
                    scrapTemp.nodeType = "scrap";
                    scrapTemp.chances = 10;
                    tempNodeTypes.Add(scrapTemp);

                    CampaignNodeChance explodeTemp = new CampaignNodeChance();
                    explodeTemp.nodeType = "crateExplosion";
                    explodeTemp.chances = 5;
                    tempNodeTypes.Add(explodeTemp);

                    // Experience is offered only to non-building objects whose veterancy is below
                    // its maximum.
                    if ((nearbyObjects[i].veterancyExp < nearbyObjects[i].maxVeterancyExp) && (!nearbyObjects[i].isBuilding))
                    {
                        CampaignNodeChance expTemp = new CampaignNodeChance();
                        expTemp.nodeType = "experience";
                        expTemp.chances = 10;
                        tempNodeTypes.Add(expTemp);
                    }

                    // The weight total depends on what the object owns. With no buffs and
                    // experience eligible it is 6×10 + 10 + 10 + 5 + 10 = 95, and with every buff
                    // already owned and no experience it is 25.
                    int totalChances = 0;
                    for (int j = 0; j < tempNodeTypes.Count; j++)
                    {
                        totalChances += tempNodeTypes[j].chances;
                    }
                    // Next(0, totalChances) picks an integer from 0 up to totalChances − 1, for
                    // example 0 to 94 when the total is 95.
                    int wheelSpin = randomTwister.Next(0, totalChances);
                    int currentChances = 0;
                    for (int j = 0; j < tempNodeTypes.Count; j++)
                    {
                        currentChances += tempNodeTypes[j].chances;
                        // Accumulates weights in table order and takes the first entry whose
                        // running total reaches the spin. With a full table and a spin of 83, the
                        // totals 10…80 are passed, crateExplosion's 85 is reached, and the
                        // explosion is chosen.
                        if (wheelSpin <= currentChances)
                        {
                            crateType = tempNodeTypes[j].nodeType;
                            // Setting j to the count ends the loop on the next test, so only the
                            // first match is taken.
                            j = tempNodeTypes.Count;
                        }
                    }

                    Vector3 tempDirection = new Vector3(0, 0, 0);
                    // Starts as the crate's position. The scrap branch spawns from it, and the
                    // explosion and pickup code reset it before using it as an offset.
                    Vector3 tempPosition = position;
                    float colorSize = 2;
                    // The reward branches compare crateType against distinct names, so at most one
                    // branch body runs per pickup.
                    if (crateType == "fractureShot1")
                    {
                        pickedUpColor = new Vector3(128, 0, 255);
                        effectColor = new Vector3(128, 0, 255);
                        expUpgradeID = 2;
                        expUpgradeNum = 5;
                        effectSize = 30;

                        // Infinite-time, weapon-applied buff carrying the two strength values 0.5
                        // and 3. The other buff branches set only the fields they need.
                        Buff tempBuff = new Buff();
                        tempBuff.type = "fractureShot1";
                        tempBuff.infiniteTime = true;
                        tempBuff.strength = 0.5f;
                        tempBuff.strength2 = 3;
                        tempBuff.appliesToWeapons = true;

                        // The buff list is scanned again just before adding, so the object never
                        // receives a second buff of the same type from this crate.
                        hasBuff = false;
                        for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                        {
                            if (nearbyObjects[i].buffs[j].type == tempBuff.type)
                            {
                                hasBuff = true;
                            }
                        }
                        if (!hasBuff)
                        {
                            nearbyObjects[i].buffs.Add(tempBuff);
                        }
                    }
                    // Weapon buff with no strength or cooldown values, added only if the object
                    // lacks it. It shares the purple colours and the five upgrade icons of id 2
                    // with fractureShot1.
                    if (crateType == "explosiveShot")
                    {
                        pickedUpColor = new Vector3(128, 0, 255);
                        effectColor = new Vector3(128, 0, 255);
                        expUpgradeID = 2;
                        expUpgradeNum = 5;
                        effectSize = 30;

                        Buff tempBuff = new Buff();
                        tempBuff.type = "explosiveShot";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;

                        hasBuff = false;
                        for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                        {
                            if (nearbyObjects[i].buffs[j].type == tempBuff.type)
                            {
                                hasBuff = true;
                            }
                        }
                        if (!hasBuff)
                        {
                            nearbyObjects[i].buffs.Add(tempBuff);
                        }
                    }
                    // Same shape as the explosiveShot branch, differing only in its type name.
                    if (crateType == "phasedShot")
                    {
                        pickedUpColor = new Vector3(128, 0, 255);
                        effectColor = new Vector3(128, 0, 255);
                        expUpgradeID = 2;
                        expUpgradeNum = 5;
                        effectSize = 30;

                        Buff tempBuff = new Buff();
                        tempBuff.type = "phasedShot";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;

                        hasBuff = false;
                        for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                        {
                            if (nearbyObjects[i].buffs[j].type == tempBuff.type)
                            {
                                hasBuff = true;
                            }
                        }
                        if (!hasBuff)
                        {
                            nearbyObjects[i].buffs.Add(tempBuff);
                        }
                    }
                    // A projectile-firing buff with a 2.0 cooldown. Its upgrade icon id is 3
                    // rather than 2.
                    if (crateType == "homingMissile")
                    {
                        pickedUpColor = new Vector3(128, 0, 255);
                        effectColor = new Vector3(128, 0, 255);
                        expUpgradeID = 3;
                        expUpgradeNum = 5;
                        effectSize = 30;

                        Buff tempBuff = new Buff();
                        tempBuff.type = "homingMissile";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;
                        tempBuff.cooldownTimerMax = 2.0f;
                        tempBuff.firesProjectile = true;

                        hasBuff = false;
                        for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                        {
                            if (nearbyObjects[i].buffs[j].type == tempBuff.type)
                            {
                                hasBuff = true;
                            }
                        }
                        if (!hasBuff)
                        {
                            nearbyObjects[i].buffs.Add(tempBuff);
                        }
                    }
                    // Also projectile-firing, with a 1.75 cooldown and icon id 3.
                    if (crateType == "XCannon")
                    {
                        pickedUpColor = new Vector3(128, 0, 255);
                        effectColor = new Vector3(128, 0, 255);
                        expUpgradeID = 3;
                        expUpgradeNum = 5;
                        effectSize = 30;

                        Buff tempBuff = new Buff();
                        tempBuff.type = "XCannon";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;
                        tempBuff.cooldownTimerMax = 1.75f;
                        tempBuff.firesProjectile = true;

                        hasBuff = false;
                        for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                        {
                            if (nearbyObjects[i].buffs[j].type == tempBuff.type)
                            {
                                hasBuff = true;
                            }
                        }
                        if (!hasBuff)
                        {
                            nearbyObjects[i].buffs.Add(tempBuff);
                        }
                    }
                    // A plain infinite weapon buff shown with upgrade icon id 4.
                    if (crateType == "doubleProjectiles")
                    {
                        pickedUpColor = new Vector3(128, 0, 255);
                        effectColor = new Vector3(128, 0, 255);
                        expUpgradeID = 4;
                        expUpgradeNum = 5;
                        effectSize = 30;

                        Buff tempBuff = new Buff();
                        tempBuff.type = "doubleProjectiles";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;

                        hasBuff = false;
                        for (int j = 0; j < nearbyObjects[i].buffs.Count; j++)
                        {
                            if (nearbyObjects[i].buffs[j].type == tempBuff.type)
                            {
                                hasBuff = true;
                            }
                        }
                        if (!hasBuff)
                        {
                            nearbyObjects[i].buffs.Add(tempBuff);
                        }
                    }
                    // Gold colours and three icons of id 0. Credits go to the owning faction
                    // rather than to the object itself.
                    if (crateType == "credits")
                    {
                        pickedUpColor = new Vector3(255, 175, 0);
                        effectColor = new Vector3(255, 175, 0);
                        expUpgradeID = 0;
                        expUpgradeNum = 3;
                        effectSize = 30;

                        // Every player whose factionName equals the collecting object's owner
                        // gains 10000 credits. If none match, no credits are granted, and if
                        // several match, each one gains them.
                        for (int j = 0; j < game.level1.players.Count; j++)
                        {
                            if (game.level1.players[j].factionName == nearbyObjects[i].owner)
                            {
                                game.level1.players[j].credits += 10000;
                            }
                        }
                    }
                    // Scrap grants nothing to the object. Its only effects are visual, and
                    // expUpgradeID −1 suppresses the upgrade icons later.
                    if (crateType == "scrap")
                    {
                        pickedUpColor = new Vector3(100, 100, 255);
                        effectColor = new Vector3(100, 100, 255);
                        expUpgradeID = -1;
                        expUpgradeNum = 3;
                        effectSize = 30;

                        // A separately seeded Random drives all of the scrap debris randomness.
                        Random twister = new Random(game.RandomSeed());


                        Vector3 rotationVec = new Vector3(1, 0, 0);
                        float speedBoost = twister.Next(10, 40);

                        //Metal Bits
                        for (int j = 0; j < 20; j++)
                        {
                            // Small bits fly at speeds of 5 to 24.
                            speedBoost = twister.Next(5, 25);
                            rotationVec.X = twister.Next(-360, 360);
                            // The vertical component is halved before normalizing, so the debris
                            // spreads more horizontally than vertically.
                            rotationVec.Y = twister.Next(-360, 360) * 0.5f;
                            rotationVec.Z = twister.Next(-360, 360);
                            // After normalizing, rotationVec is a unit direction used as the
                            // sprite's travel direction, while tempDirection supplies its random
                            // orientation.
                            rotationVec.Normalize();

                            // Three random angles from 0 to 359 each. This value is only the
                            // initial rotation passed to Initialize.
                            tempDirection = new Vector3(twister.Next(0, 360), twister.Next(0, 360), twister.Next(0, 360));
                            game.ActiveSpriteEffects.Add(new SpriteEffectScrapMetal1());
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                            // Debris starts at tempPosition, which still equals the crate's
                            // position in this branch.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                            // The small bits wait 0.25 before exploding, and the larger pieces
                            // below wait 0.75.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            // Next(1, 50)/50 ranges from 0.02 to 0.98, so the lifespan is scaled
                            // by 1.02 to 1.98.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1 + twister.Next(1, 50) / 50.0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                        }

                        //Scrap metal
                        for (int j = 0; j < 10; j++)
                        {
                            // The ten larger pieces are faster, at speeds of 25 to 39.
                            speedBoost = twister.Next(25, 40);
                            rotationVec.X = twister.Next(-360, 360);
                            rotationVec.Y = twister.Next(-360, 360) * 0.5f;
                            rotationVec.Z = twister.Next(-360, 360);
                            rotationVec.Normalize();

                            tempDirection = new Vector3(twister.Next(0, 360), twister.Next(0, 360), twister.Next(0, 360));
                            game.ActiveSpriteEffects.Add(new SpriteEffectScrapMetal1());
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            // The scale here is 0.4 plus 0.02 to 0.98, so 0.42 to 1.38. These
                            // pieces are shorter-lived on average than the small bits.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.4f + twister.Next(1, 50) / 50.0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                        }
                    }
                    // A neutral blast that directly damages the collecting object, then spawns a
                    // stack of expanding plasma explosions and heavy visual and sound effects near
                    // the crate.
                    if (crateType == "crateExplosion")
                    {
                        pickedUpColor = new Vector3(255, 0, 0);
                        effectColor = new Vector3(255, 0, 0);
                        expUpgradeID = -1;
                        expUpgradeNum = 3;
                        effectSize = 30;

                        PlasmaExplosion boom = new PlasmaExplosion();
                        PlasmaExplosion boom1 = new PlasmaExplosion();
                        // boom1 is both spawned as a 15000-damage explosion and passed as the
                        // damage source in the direct hit below. Its fields are therefore set
                        // before ApplyDamage uses it.
                        boom1.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                        boom1.owner = "neutral";
                        boom1.currentSystem = currentSystem;
                        boom1.size *= 1f;
                        boom1.damage = 15000;
                        boom1.usesRay = false;
                        // Lifespan 1 with uncollidableUntilTime 0.9 keeps this first blast inert
                        // until late in its short life.
                        boom1.currentHealth = 0;

                        boom1.lifespan = 1;
                        boom1.uncollidableUntilTime = 0.9f;
                        game.explosionProjectiles.Add(boom1);


                        int targetObject2 = -1;
                        float targetDistance2 = -1;
                        // For a group object, one member index is chosen by the distance loop and
                        // only that member is damaged. With no members the index stays −1 and the
                        // guard skips damage.
                        if (nearbyObjects[i].isGroup)
                        {
                            targetObject2 = -1;
                            targetDistance2 = -1;
                            for (int k = 0; k < nearbyObjects[i].selectionObjects.Count; k++)
                            {
                                float tempTargetDistance = Vector3.Distance(position, nearbyObjects[i].position);
                                if (targetDistance2 < 0 || (tempTargetDistance < targetDistance2))
                                {
                                    targetObject2 = k;
                                    targetDistance2 = tempTargetDistance;
                                }
                            }

                            if (targetObject2 >= 0)
                            {
                                nearbyObjects[i].selectionObjects[targetObject2].ApplyDamage(15000, position, position, boom1);
                            }

                        }
                        else
                        {
                            // A non-group object takes the 15000 damage directly, in addition to
                            // whatever the spawned explosions do.
                            nearbyObjects[i].ApplyDamage(15000, position, position, boom1);
                        }


                        // Four further explosions follow at sizes ×3, ×5, ×8 and ×10 with damage
                        // 15000, 7000, 700 and 200, so larger radii hit harder near the centre and
                        // weaker toward the edge.
                        boom = new PlasmaExplosion();
                        boom.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                        boom.owner = "neutral";
                        boom.currentSystem = currentSystem;
                        boom.size *= 3f;
                        boom.damage = 15000;
                        boom.usesRay = false;
                        boom.lifespan = 2;
                        // Each later blast is inert for a different span: 1.5 of 2, 1.0 of 1.5,
                        // 0.5 of 1, and the widest is live from the start.
                        boom.uncollidableUntilTime = 1.5f;
                        game.explosionProjectiles.Add(boom);

                        boom = new PlasmaExplosion();
                        boom.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                        boom.owner = "neutral";
                        boom.currentSystem = currentSystem;
                        boom.size *= 5f;
                        boom.damage = 7000;
                        boom.usesRay = false;
                        boom.lifespan = 1.5f;
                        boom.uncollidableUntilTime = 1.0f;
                        game.explosionProjectiles.Add(boom);

                        boom = new PlasmaExplosion();
                        boom.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                        boom.owner = "neutral";
                        boom.currentSystem = currentSystem;
                        boom.size *= 8f;
                        boom.damage = 700;
                        boom.usesRay = false;
                        boom.lifespan = 1;
                        boom.uncollidableUntilTime = 0.5f;
                        game.explosionProjectiles.Add(boom);

                        boom = new PlasmaExplosion();
                        boom.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), 0);
                        boom.owner = "neutral";
                        boom.currentSystem = currentSystem;
                        boom.size *= 10f;
                        boom.damage = 200;
                        boom.usesRay = false;
                        boom.lifespan = 1;
                        boom.uncollidableUntilTime = 0;
                        game.explosionProjectiles.Add(boom);

                        // Camera distance gates the optional particle groups below. The two red
                        // and orange explosion groups and the sound are produced regardless of
                        // distance.
                        float distanceFromCamera = Vector3.Distance(position, game.cameraPosition);

                        Random twister = new Random(game.RandomSeed());

                        // A zero offset added to the crate position for each particle group, so
                        // they all spawn at the crate's centre.
                        Vector3 tempPlace = new Vector3(0, 0, 0);

                        tempDirection = new Vector3(0, 0, 0);
                        // tempPosition is reused here as an offset from position and must start at
                        // zero.
                        tempPosition = new Vector3(0, 0, 0);
                        colorSize = 10;

                        Vector3 rotationVec = new Vector3(1, 0, 0);
                        float speedBoost = twister.Next(10, 40);


                        // Maps particleQuality 0 to 3 onto count multipliers 1 to 4 and size
                        // multipliers 1.1, 1.41, 1.73 and 2.0. Any other quality value leaves both
                        // at 1.
                        float qualityMult = 1.0f;
                        float sizeMult = 1;
                        if (game.gameSettings.particleQuality == 0) { qualityMult = 1.0f; sizeMult = 1.1f; }
                        if (game.gameSettings.particleQuality == 1) { qualityMult = 2.0f; sizeMult = 1.41f; }
                        if (game.gameSettings.particleQuality == 2) { qualityMult = 3.0f; sizeMult = 1.73f; }
                        if (game.gameSettings.particleQuality == 3) { qualityMult = 4.0f; sizeMult = 2.0f; }
                        

                        // The group runs if the camera is nearer than the effects view setting, or
                        // if that setting is 4000000 or more, which lifts the distance limit.
                        if (distanceFromCamera < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000)
                        {
                            // The bound is a float product, so quality 2 (multiplier 3) gives j
                            // from 0 to 14, or 15 sprites.
                            for (int j = 0; j < 5 * qualityMult; j++)
                            {
                                tempDirection = new Vector3(twister.Next(0, 360), twister.Next(0, 360), twister.Next(0, 360));
                                rotationVec.X = twister.Next(-360, 360);
                                rotationVec.Y = twister.Next(-360, 360);
                                rotationVec.Z = twister.Next(-360, 360);
                                rotationVec.Normalize();

                                // Speed is 0 to 29, times 0.25, times sizeMult. At quality 3 the
                                // top speed is 2.0 × 29 × 0.25 = 14.5.
                                speedBoost = sizeMult * twister.Next(0, 30) * 0.25f;
                                game.ActiveSpriteEffects.Add(new SpriteEffectExplosion2());
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + tempPlace, tempDirection, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10.0f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                                // Opacity falls as quality rises: 1/1.1 ≈ 0.91 at quality 0, and
                                // 0.5 at quality 3.
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 1.0f/sizeMult;

                            }
                        }

                        // Two red bursts, each with one shared direction, holding qualityMult
                        // sprites plus a second sprite per step when quality is above 0. Quality 1
                        // gives 2 × 2 × 2 = 8 sprites, and quality 0 gives 2.
                        for (int j = 0; j < 2; j++)
                        {
                            rotationVec.X = twister.Next(-360, 360);
                            rotationVec.Y = twister.Next(-360, 360);
                            rotationVec.Z = twister.Next(-360, 360);
                            rotationVec.Normalize();

                            for (int k = 0; k < qualityMult; k++)
                            {
                                tempDirection = new Vector3(twister.Next(0, 360), twister.Next(0, 360), twister.Next(0, 360));
                                // Speed grows with qualityMult. At quality 3 it is 4 × (0 to 29) ×
                                // 0.33, up to about 38.
                                speedBoost = qualityMult * twister.Next(0, 30) * 0.33f;
                                game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + tempPlace, tempDirection, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.0f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 12.0f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f/Convert.ToSingle(sizeMult);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 50, 50);

                                // At quality above 0, a second sprite with the same direction and
                                // speed but a faster 15× expansion is layered on.
                                if (game.gameSettings.particleQuality > 0)
                                {
                                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + tempPlace, tempDirection, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15.0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f/Convert.ToSingle(sizeMult);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 50, 50);
                                }
                            }
                        }

                        // Same structure as the red bursts, in orange (255, 100, 50). These
                        // sprites wait 0.25 before exploding and have a 1.75× lifespan on the
                        // first copy.
                        for (int j = 0; j < 2; j++)
                        {
                            rotationVec.X = twister.Next(-360, 360);
                            rotationVec.Y = twister.Next(-360, 360);
                            rotationVec.Z = twister.Next(-360, 360);
                            rotationVec.Normalize();

                            for (int k = 0; k < qualityMult; k++)
                            {
                                tempDirection = new Vector3(twister.Next(0, 360), twister.Next(0, 360), twister.Next(0, 360));
                                speedBoost = qualityMult * twister.Next(0, 30) * 0.45f;
                                game.ActiveSpriteEffects.Add(new SpriteEffectExplosion3());
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + tempPlace, tempDirection, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10.0f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f/sizeMult;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 100, 50);

                                if (game.gameSettings.particleQuality > 0)
                                {
                                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion3());
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + tempPlace, tempDirection, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 8.0f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f/sizeMult;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 100, 50);
                                }
                            }
                        }

                        // Adds 2 × qualityMult central sphere effects, for example 8 at quality 3,
                        // at reduced lifespan and expansion.
                        if (distanceFromCamera < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000)
                        {
                            tempDirection = new Vector3(0, 0, 0);
                            for (int j = 0; j < 2 * qualityMult; j++)
                            {
                                game.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + tempPlace, tempDirection, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.45f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / sizeMult;
                            }
                        }

                        // Only at quality above 0 and within view range. The outer bound is 3 ×
                        // sizeMult and the inner is 2 × qualityMult, so quality 1 gives 5 × 4 = 20
                        // sprites (j from 0 to 4 against 4.23), and quality 3 gives 6 × 8 = 48.
                        if (game.gameSettings.particleQuality > 0)
                        {
                            if (distanceFromCamera < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000)
                            {
                                for (int j = 0; j < 3 * sizeMult; j++)
                                {
                                    // Each outer step shares one speed of 25 to 59 and one unit
                                    // direction across its inner sprites.
                                    speedBoost = twister.Next(25, 60);
                                    rotationVec.X = twister.Next(-360, 360);
                                    rotationVec.Y = twister.Next(-360, 360);
                                    rotationVec.Z = twister.Next(-360, 360);
                                    rotationVec.Normalize();

                                    for (int k = 0; k < 2 * qualityMult; k++)
                                    {
                                        tempDirection = new Vector3(twister.Next(0, 360), twister.Next(0, 360), twister.Next(0, 360));
                                        game.ActiveSpriteEffects.Add(new SpriteEffectExplosion4());
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, this.position + tempPlace, tempDirection, 0);
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.0f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1.0f;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speedBoost;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = rotationVec;
                                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / sizeMult;
                                    }
                                }
                            }
                        }
                        // Resets the offset and size counter before the ring column, because both
                        // are advanced inside the loops.
                        tempPosition = new Vector3(0, 0, 0);
                        colorSize = 2;

                        // Ten rings are stacked upward every 600 units, from 600 to 6000 above the
                        // crate. Sizes grow 6, 10, 14, 18, 22 and then shrink 18, 14, 10, 6, 2.
                        if (distanceFromCamera < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000)
                        {
                            tempDirection = new Vector3(0, 0, 0);
                            for (int j = 0; j < 5; j++)
                            {
                                // Each ring's yaw adds another random 0 to 359 to the previous
                                // ring's, so the rotations accumulate up the column.
                                tempDirection.Y = tempDirection.Y + twister.Next(0, 360);
                                tempPosition.Y = tempPosition.Y + 600;
                                colorSize += 4;
                                game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + tempPosition, tempDirection, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = colorSize;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.3f;
                            }
                            // The second half continues upward from 3600 while shrinking, so the
                            // column tapers at the top.
                            for (int j = 0; j < 5; j++)
                            {
                                tempDirection.Y = tempDirection.Y + twister.Next(0, 360);
                                tempPosition.Y = tempPosition.Y + 600;
                                colorSize -= 4;
                                game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + tempPosition, tempDirection, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = colorSize;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.3f;
                            }
                        }

                        // The explosion plays an explosion2 sound at the crate's position,
                        // followed by one explosion3 sound whichever way the random test falls.
                        game.soundController.PlaySoundEffect(@"Sounds\SE\explosion2", position, 1, 0.0f, 2, false);
                        for (int j = 0; j < 1; j++)
                        {
                            if (twister.Next(0, 100) > 60)
                            {
                                game.soundController.PlaySoundEffect(@"Sounds\SE\explosion3", position, 1, 0.0f, 0, false);
                            }
                            else
                            {
                                game.soundController.PlaySoundEffect(@"Sounds\SE\explosion3", position, 1, 0.0f, 0, false);
                            }


                        }
                    }
                    // Gives a tiered experience boost. Its colours differ: magenta rings with gold
                    // clouds, and one icon of id 1 at the smaller size 15.
                    if (crateType == "experience")
                    {
                        pickedUpColor = new Vector3(255, 0, 255);
                        effectColor = new Vector3(255, 175, 0);
                        expUpgradeID = 1;
                        expUpgradeNum = 1;
                        effectSize = 15;

                        // With maxVeterancyExp 1000: 100 is below 200, so 200 is added to give
                        // 300. A value of 300 is below 500, so 500 is added to give 800. A value
                        // of 600 jumps straight to 1000.
                        if (nearbyObjects[i].veterancyExp < Math.Floor(nearbyObjects[i].maxVeterancyExp * 0.2f))
                        {
                            nearbyObjects[i].veterancyExp += Convert.ToInt32(Math.Floor(nearbyObjects[i].maxVeterancyExp * 0.2f));
                        }
                        else
                        {
                            if (nearbyObjects[i].veterancyExp < Math.Floor(nearbyObjects[i].maxVeterancyExp * 0.5f))
                            {
                                nearbyObjects[i].veterancyExp += Convert.ToInt32(Math.Floor(nearbyObjects[i].maxVeterancyExp * 0.5f));
                            }
                            else
                            {
                                nearbyObjects[i].veterancyExp = nearbyObjects[i].maxVeterancyExp;
                            }
                        }

                        // A later branch can overshoot (for example 450 + 500 = 950 stays, but 499
                        // + 500 = 999 is near the cap), so any result above maximum is clamped
                        // back to it.
                        if (nearbyObjects[i].veterancyExp > nearbyObjects[i].maxVeterancyExp)
                        {
                            nearbyObjects[i].veterancyExp = nearbyObjects[i].maxVeterancyExp;
                        }
                    }

                    //Pickup effect
                    tempDirection = new Vector3(0, 0, 0);
                    // From here on tempPosition is an absolute world position starting at the
                    // crate, not an offset.
                    tempPosition = position;
                    colorSize = 2;
                    // Four rings rise 500 units apart, to 500, 1000, 1500 and 2000 above the
                    // crate, with sizes 5, 8, 11 and 14, tinted with the reward's pickedUpColor.
                    for (int j = 0; j < 4; j++)
                    {
                        tempDirection.Y = tempDirection.Y + game.gameRand.Next(0, 360);
                        tempPosition.Y = tempPosition.Y + 500;
                        colorSize += 3;
                        game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = colorSize;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        // Expansion is scaled by 0.35 to 0.425, so each higher ring expands a
                        // little faster.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.35f + (float)(j * 0.025f);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = pickedUpColor;
                    }
                    // Continuing from 2000, four rings step back down to 1500, 1000, 500 and the
                    // crate's own height, shrinking to 12, 10, 8 and 6.
                    for (int j = 0; j < 4; j++)
                    {
                        tempDirection.Y = tempDirection.Y + game.gameRand.Next(0, 360);
                        tempPosition.Y = tempPosition.Y - 500;
                        colorSize -= 2;
                        game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = colorSize;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f + (float)(j * 0.05f);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = pickedUpColor;
                    }
                    // A third set climbs again to 500 through 2000 above the crate while shrinking
                    // from 5 down to 2.
                    for (int j = 0; j < 4; j++)
                    {
                        tempDirection.Y = tempDirection.Y + game.gameRand.Next(0, 360);
                        tempPosition.Y = tempPosition.Y + 500;
                        colorSize -= 1;
                        game.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = colorSize;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.4f + (float)(j * 0.015f);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = pickedUpColor;
                    }

                    // Sets absolute height 0, the plane the pulse code pins the crate to, while
                    // keeping the crate's X and Z. Three spheres of sizes 3, 4 and 5 are placed
                    // there.
                    for (int j = 0; j < 3; j++)
                    {
                        tempDirection.Y = tempDirection.Y + game.gameRand.Next(0, 360);
                        tempPosition.Y = 0;
                        colorSize+=1;
                        game.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = colorSize;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + (float)(j * 0.025f);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha *= 0.5f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                        // Blends the reward colour halfway to white. For credits, (255, 175, 0)
                        // becomes (255, 215, 127.5).
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = (pickedUpColor + new Vector3(255,255,255))/2.0f;
                    }
                    // Three pairs of a fast-expanding explosion sprite and a long-lived dark
                    // cloud, both at a quarter opacity and in effectColor. Randomness here comes
                    // from game.gameRand, not a freshly seeded Random.
                    for (int j = 0; j < 3; j++)
                    {
                        tempDirection = new Vector3(game.gameRand.Next(0, 360), game.gameRand.Next(0, 360), game.gameRand.Next(0, 360));
                        game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                        // The fade is set to start halfway through the already scaled lifespan, so
                        // it must be assigned after the lifespan multiply.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2.0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = effectColor;
                        game.ActiveSpriteEffects.Add(new SpriteEffectDarkClouds());
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 5.5f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = effectColor;
                    }

                    // Builds a column of ten half-sized sprites below the crate's X and Z that
                    // drift upward.
                    for (int j = 0; j < 10; j++)
                    {
                        tempDirection = new Vector3(game.gameRand.Next(0, 360), game.gameRand.Next(0, 360), game.gameRand.Next(0, 360));
                        // (10 − j) × −1500 places sprite 0 at −15000 and sprite 9 at −1500, spaced
                        // 1500 apart.
                        tempPosition.Y = (10-j)*-1500;
                        game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempPosition, tempDirection, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2.0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = effectColor;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = new Vector3(0, 1, 0);
                        // Upward speed rises from 10 for the lowest sprite to 28 for the highest.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 10 + j*2;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseSize *= 0.5f;
                    }

                    // The −1 id from the scrap and explosion branches skips the upgrade icons.
                    // Every other reward shows expUpgradeNum icons: 3 for credits, 5 for buffs and
                    // 1 for experience.
                    if (expUpgradeID != -1)
                    {
                        for (int k = 0; k < expUpgradeNum; k++)
                        {
                            game.ActiveSpriteEffects.Add(new SpriteEffectUpgrade1());
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                            // The upgrade id is passed as Initialize's last argument, where the
                            // other effects pass 0.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), expUpgradeID);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 4;
                            // Expansion is disabled and life starts at 1, so these icons hold
                            // their size while moving at speed 20.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 1;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 20;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = effectSize;
                        }
                    }

                    // Collection is marked only by zeroing health. The loop does not stop, so any
                    // other object also in range this frame runs the reward roll too.
                    currentHealth = 0;
                }
            }
            // The Unit update runs every frame after the crate's own logic, whether or not a
            // pickup happened.
            base.Update(gameTime);
        }
        /// <summary>
        /// Renders the crate model and recomputes its on-screen position and visibility each frame.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Absolute bone transforms are needed so each mesh is placed relative to the model
            // root before the crate's own rotation, scale and translation.
            Matrix[] modelTransforms = new Matrix[objectModel.Bones.Count]; objectModel.CopyAbsoluteBoneTransformsTo(modelTransforms);

            // Draw the model.
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                // The foreach casts each effect to BasicEffect, so every mesh effect on this model
                // must be a BasicEffect or the cast throws.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // The alpha comes from the objectAlpla field as named.
                    effect.Alpha = objectAlpla;

                    // Fixed pale-yellow diffuse and ambient lighting, with no emissive glow.
                    effect.DiffuseColor = new Vector3(1f, 1f, 0.75f);
                    effect.AmbientLightColor = new Vector3(1f, 1f, 0.75f);
                    effect.LightingEnabled = true;
                    // When the crate's id is 4, its color field replaces the pale yellow.
                    if (id == 4) { effect.DiffuseColor = this.color; effect.AmbientLightColor = this.color; }
                    effect.EmissiveColor = new Vector3(0.0f, 0.0f, 0.0f);

                    // XNA multiplies row vectors left to right. Each vertex is therefore
                    // bone-transformed, rotated by yaw, pitch and roll, scaled by size, and then
                    // moved to the crate's position.
                    effect.World = modelTransforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(size) * Matrix.CreateTranslation(position);

                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 screenPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                    Vector3 checkPositionPos = Vector3.Zero;
                    checkPositionPos.Y = 50;
                    // Projects a point 50 units above the crate's origin, and this projection is
                    // the one stored as screenPosition.
                    screenPos = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, Matrix.CreateTranslation(position+checkPositionPos));
                    screenPosition.X = screenPos.X;
                    screenPosition.Y = screenPos.Y;
                    // The point counts as visible only when strictly inside the viewport bounds,
                    // so a point exactly on an edge counts as off screen.
                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                        visible = true;
                    else
                        visible = false;
                }
                // visible holds the result from the last effect processed for this mesh and
                // decides whether the whole mesh is drawn.
                if (visible)
                {
                    mesh.Draw();
                }
            }
        }
    }
}
