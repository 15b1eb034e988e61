/*
 * Builds the store inventory for one campaign node by refilling storeUnitList from a Random seeded
 * with this node's seed, so calling SetupStore again with the same seed, index and current zone
 * rolls the same item types. SetupStore first derives a difficulty value, useZone, from index and
 * inGame.campaignData.currentZone. That value decides which optional rolls run and which tier of
 * fixed fleet package is added. Items are appended in a fixed order: flagship modules, one rolled
 * ship, the tiered fleet package, then up to five bonus units. Every entry starts at its type's
 * maxHealth as reported by inGame.LookupUnitTypeInfo.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Seeds the Random used by SetupStore. Every roll in that method comes from this one
        /// generator in a fixed order, so the same seed with the same index and zone reproduces the
        /// same sequence of outcomes.
        /// </summary>
        public int seed;
        /// <summary>
        /// Feeds useZone (index + currentZone * 15). In the lowest fleet tier it also sets the
        /// fighter counts directly through Math.Sqrt(index).
        /// </summary>
        public int index;

        /// <summary>
        /// SetupStore clears and refills this list on every call. The first entry is always a
        /// first-tier weapon module, because that roll is the only one with no useZone condition.
        /// </summary>
        public List<CampaignFleetUnit> storeUnitList = new List<CampaignFleetUnit>();

        /// <summary>
        /// Reads inGame.campaignData.currentZone, and calls LookupUnitTypeInfo once per created
        /// unit to take that type's maxHealth. The number of rng draws consumed depends on useZone,
        /// so two nodes with equal seeds but different useZone values can get different results
        /// from the same draw positions.
        /// </summary>
        public void SetupStore(Game1 inGame)
        {
            // A single generator serves the whole method. The optional blocks below draw from it
            // only when their useZone test passes. Adding, removing or reordering any rng.Next
            // call shifts every later roll for all existing seeds.
            Random rng = new Random(seed);
            // Clearing first makes each call a rebuild rather than an append, so repeated setups
            // never stack duplicate stock.
            storeUnitList.Clear();

            // Each zone step is worth 15. For example, index 3 in zone 1 gives 3 + 15 = 18, which
            // passes the "> 10" and "> 1" tests and selects the 10–19 fleet tier. Index 3 in zone
            // 0 gives 3, which passes only the "> 1" tests and selects the lowest tier.
            int useZone = index + inGame.campaignData.currentZone * 15;

            // Next(0, 100) returns 0 to 99. The test "> 50" matches 51 to 99, which is 49 of the
            // 100 values, so FWShotgun1 appears for 49% of draws and FWPlasma1 for 51%.
            float rngRef = rng.Next(0, 100);
            if (rngRef > 50)
            {
                // The loop runs exactly once with i = 0. The same single-pass pattern wraps most
                // one-off items in this method.
                for (int i = 0; i < 1; i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "FWShotgun1";
                    data.isFlagshipModule = true;
                    data.isWeaponModule = true;
                    data.isAttachedToFlagship = false;
                    // data.type must already be assigned here because the lookup reads it. The
                    // unit starts at its type's full maxHealth.
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    // With i = 0 this id is 0. In the multi-item loops further down, ids run 0,
                    // -1, -2 and so on, restarting at 0 for each loop, so ids within the list
                    // repeat. Only the bonus units at the end take ids from
                    // inGame.NextNewCampaignUnitID().
                    data.id = -i;
                    storeUnitList.Add(data);
                }
            }
            else
            {
                for (int i = 0; i < 1; i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "FWPlasma1";
                    data.isFlagshipModule = true;
                    data.isWeaponModule = true;
                    data.isAttachedToFlagship = false;
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }
            }

            // The second-tier weapon roll happens only for useZone 11 and above. Below that, no
            // draw is consumed, and every later roll reads an earlier position in the sequence.
            if (useZone > 10)
            {
                // Uses the same 49/51 split as the first-tier weapon roll, choosing FWShotgun2 or
                // FWPlasma2.
                rngRef = rng.Next(0, 100);
                if (rngRef > 50)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FWShotgun2";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = true;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FWPlasma2";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = true;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
            }

            // This block and the blocks starting at 160, 282 and 315 share the "useZone > 1" test.
            // Each consumes exactly one draw when useZone is 2 or more.
            if (useZone > 1)
            {
                // The range 0 to 124 is split into five bands of 25, each with a 20% chance: 0–24
                // speed boost, 25–49 armor, 50–74 refinery, 75–99 shield boost, 100–124 fighter
                // shipyard. For example, a draw of 110 fails every test and reaches the final
                // else.
                rngRef = rng.Next(0, 125);
                if (rngRef < 25)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FSpeedBoost1";
                        data.isFlagshipModule = true;
                        // Non-weapon modules keep isFlagshipModule true but set isWeaponModule
                        // false. Only the four weapon entries above set it true.
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 50)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FArmor1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 75)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FRefinery1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 100)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FShieldBoost1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else
                {
                    // Reached only for draws 100 to 124, the band that exists because this roll
                    // uses 125 values instead of 100.
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FFighterShipyard1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
            }

            // Four equal bands of 25 over 0 to 99, each 25%: FLaserGrid1, FPlasmaGun1,
            // FArtillery1, FFighterBay1. All four are flagged isWeaponModule false here.
            if (useZone > 1)
            {
                // Draws a fresh value, independent of the 125-wide roll just before it.
                rngRef = rng.Next(0, 100);
                if (rngRef < 25)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FLaserGrid1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 50)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FPlasmaGun1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 75)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FArtillery1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FFighterBay1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
            }

            // Repeats the same four-way table with a fresh draw, but only for useZone above 10.
            // The store can therefore list the same module type twice; for example, two draws both
            // under 25 give two FLaserGrid1 entries.
            if (useZone > 10)
            {
                // The bands and flags match the block above exactly; only the gate differs.
                rngRef = rng.Next(0, 100);
                if (rngRef < 25)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FLaserGrid1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 50)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FPlasmaGun1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 75)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FArtillery1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FFighterBay1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
            }

            // A 50/50 split: 0–49 gives FRefinery1, 50–99 gives FFrigateShipyard1. FRefinery1 can
            // also come from the 125-wide roll, so two refineries can appear together.
            if (useZone > 1)
            {
                rngRef = rng.Next(0, 100);
                if (rngRef < 50)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FRefinery1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "FFrigateShipyard1";
                        data.isFlagshipModule = true;
                        data.isWeaponModule = false;
                        data.isAttachedToFlagship = false;
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
            }

            // Rolls one ship: 0–24 uAssaultCruiser, 25–49 uArtilleryCruiser. Both remaining bands,
            // 50–74 and 75–99, build the same uCruiser1, so it appears for half of all draws.
            // Ships leave the module flags at CampaignFleetUnit's defaults.
            if (useZone > 1)
            {
                rngRef = rng.Next(0, 100);
                // The bands are each 25 values wide over Next(0, 100).
                if (rngRef < 25)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "uAssaultCruiser";
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 50)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "uArtilleryCruiser";
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        storeUnitList.Add(data);
                    }
                }
                else if (rngRef < 75)
                {
                    // This uCruiser1 comes with a rotation offset and twelve preset upgrades,
                    // unlike the two cruiser types above.
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "uCruiser1";
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        // MathHelper.PiOver2 is π/2 radians, a quarter turn.
                        data.frontRotationOffset = (float)MathHelper.PiOver2;

                        // Twelve upgrades follow with nodeIndex 0 to 11 in order, each at
                        // percentDone 100. Their types run CDR, PLD, EXT, HULL, ENGINE, HULL, EXT,
                        // HULL, ENGINE, HULL, EXT, HULL. Each entry is a new CampaignUnitUpgrade,
                        // so the unit never holds one upgrade object twice.
                        CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.CDR;
                        upgrade.nodeIndex = 0;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.PLD;
                        upgrade.nodeIndex = 1;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                        upgrade.nodeIndex = 2;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 3;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.ENGINE;
                        upgrade.nodeIndex = 4;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 5;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                        upgrade.nodeIndex = 6;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 7;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.ENGINE;
                        upgrade.nodeIndex = 8;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 9;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                        upgrade.nodeIndex = 10;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 11;
                        data.unitUpgrades.Add(upgrade);

                        // The unit is added only after all twelve upgrades are attached.
                        storeUnitList.Add(data);
                    }
                }
                else
                {
                    // Builds the same unit as the 50–74 branch: same type, same rotation offset
                    // and same twelve-upgrade list.
                    for (int i = 0; i < 1; i++)
                    {
                        CampaignFleetUnit data = new CampaignFleetUnit();
                        data.type = "uCruiser1";
                        data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                        data.id = -i;
                        data.frontRotationOffset = (float)MathHelper.PiOver2;

                        CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.CDR;
                        upgrade.nodeIndex = 0;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.PLD;
                        upgrade.nodeIndex = 1;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                        upgrade.nodeIndex = 2;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 3;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.ENGINE;
                        upgrade.nodeIndex = 4;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 5;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                        upgrade.nodeIndex = 6;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 7;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.ENGINE;
                        upgrade.nodeIndex = 8;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 9;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                        upgrade.nodeIndex = 10;
                        data.unitUpgrades.Add(upgrade);

                        upgrade = new CampaignUnitUpgrade();
                        upgrade.percentDone = 100.0f;
                        upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                        upgrade.nodeIndex = 11;
                        data.unitUpgrades.Add(upgrade);

                        storeUnitList.Add(data);
                    }
                }
            }

            // Exactly one fleet tier is always added: useZone under 10, 10 to 19, or 20 and up.
            // Each tier begins with one CommandShip carrying an SCruiserShipyard subsystem
            // building. This section draws nothing from rng, so the package depends only on index
            // and zone.
            if (useZone < 10)
            {
                for (int i = 0; i < 1; i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "CommandShip";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    // Only the building's type name is set. The building is attached to the
                    // CommandShip before that ship is added to the list.
                    SubSystemBuilding building = new SubSystemBuilding();
                    building.type = "SCruiserShipyard";
                    data.subSystemBuildings.Add(building);
                    storeUnitList.Add(data);
                }

                // This tier counts from index rather than useZone; when currentZone is 0 the two
                // are equal. For example, index 9 gives 4 + 3 = 7 fighter groups and 7 heavy
                // fighter groups, and index 0 gives 4 of each. The condition is re-evaluated on
                // every pass but its value does not change.
                for (int i = 0; i < 4 + (int)Math.Sqrt(index); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "UFighterGroup";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < 4 + (int)Math.Sqrt(index); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "UHeavyFighterGroup";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }
            }
            else if (useZone < 20)
            {
                // Tier for useZone 10 to 19. It adds the same CommandShip, then fighter and
                // frigate groups whose counts scale with sqrt(useZone).
                for (int i = 0; i < 1; i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "CommandShip";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    SubSystemBuilding building = new SubSystemBuilding();
                    building.type = "SCruiserShipyard";
                    data.subSystemBuildings.Add(building);
                    storeUnitList.Add(data);
                }

                // Math.Sqrt is truncated by the int cast. useZone 16 gives 3 + 4 = 7 groups of
                // each fighter type, and useZone 10 gives sqrt ≈ 3.16 → 3, so 6 of each.
                for (int i = 0; i < 3 + (int)Math.Sqrt(useZone); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "UFighterGroup";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }


                for (int i = 0; i < 3 + (int)Math.Sqrt(useZone); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "UHeavyFighterGroup";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                // Dividing the root by 4 before truncating keeps growth slow. useZone 16 gives 4 /
                // 4 = 1, so 4 frigate1 groups and 3 each of frigate3 and frigate4. useZone 10
                // gives 3.16 / 4 ≈ 0.79 → 0, so 3, 2 and 2.
                for (int i = 0; i < 3 + (int)(Math.Sqrt(useZone) / 4); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "frigate1GroupU";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < 2 + (int)(Math.Sqrt(useZone) / 4); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "frigate3GroupU";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < 2 + (int)(Math.Sqrt(useZone) / 4); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "frigate4GroupU";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < (int)(Math.Sqrt(useZone) / 5); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "uAssaultCruiser";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < (int)(Math.Sqrt(useZone) / 5); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "uArtilleryCruiser";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }
            }
            else
            {
                // Tier for useZone 20 and up. The fighter base drops to 2, the frigate4 base rises
                // to 3, and upgraded uCruiser1 units are added.
                for (int i = 0; i < 1; i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "CommandShip";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    SubSystemBuilding building = new SubSystemBuilding();
                    building.type = "SCruiserShipyard";
                    data.subSystemBuildings.Add(building);
                    storeUnitList.Add(data);
                }

                // useZone 30 gives sqrt ≈ 5.48 → 5, so 2 + 5 = 7 groups of each fighter type.
                // useZone 20 gives sqrt ≈ 4.47 → 4, so 6 of each.
                for (int i = 0; i < 2 + (int)Math.Sqrt(useZone); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "UFighterGroup";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }


                for (int i = 0; i < 2 + (int)Math.Sqrt(useZone); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "UHeavyFighterGroup";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                // useZone 30 gives 5.48 / 4 ≈ 1.37 → 1, yielding 3 frigate1, 3 frigate3 and 4
                // frigate4 groups.
                for (int i = 0; i < 2 + (int)(Math.Sqrt(useZone) / 4); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "frigate1GroupU";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < 2 + (int)(Math.Sqrt(useZone) / 4); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "frigate3GroupU";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < 3 + (int)(Math.Sqrt(useZone) / 4); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "frigate4GroupU";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }


                // Cruiser counts are (int)(sqrt(useZone) / 5). This is 0 for useZone 20 to 24, 1
                // from 25 through 99 (sqrt 99 ≈ 9.95, / 5 ≈ 1.99 → 1), and 2 from 100.
                for (int i = 0; i < (int)(Math.Sqrt(useZone) / 5); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "uArtilleryCruiser";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                for (int i = 0; i < (int)(Math.Sqrt(useZone) / 5); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "uAssaultCruiser";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;
                    storeUnitList.Add(data);
                }

                // Each cruiser here gets the same twelve upgrades at percentDone 100 as the rolled
                // uCruiser1, using the same count formula as the two cruiser loops above.
                for (int i = 0; i < (int)(Math.Sqrt(useZone) / 5); i++)
                {
                    CampaignFleetUnit data = new CampaignFleetUnit();
                    data.type = "uCruiser1";
                    data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                    data.id = -i;

                    CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.CDR;
                    upgrade.nodeIndex = 0;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.PLD;
                    upgrade.nodeIndex = 1;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                    upgrade.nodeIndex = 2;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                    upgrade.nodeIndex = 3;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.ENGINE;
                    upgrade.nodeIndex = 4;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                    upgrade.nodeIndex = 5;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                    upgrade.nodeIndex = 6;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                    upgrade.nodeIndex = 7;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.ENGINE;
                    upgrade.nodeIndex = 8;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                    upgrade.nodeIndex = 9;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.EXT;
                    upgrade.nodeIndex = 10;
                    data.unitUpgrades.Add(upgrade);

                    upgrade = new CampaignUnitUpgrade();
                    upgrade.percentDone = 100.0f;
                    upgrade.upgradeType = (int)CampaignUpgradeType.HULL;
                    upgrade.nodeIndex = 11;
                    data.unitUpgrades.Add(upgrade);

                    storeUnitList.Add(data);
                }
            }

            // The five bonus rolls below run on every call, whatever useZone is, each drawing
            // once. Because the number of earlier draws varies with useZone, these outcomes still
            // depend on it. Here "> 70" matches 71 to 99, a 29% chance.
            float roll = rng.Next(0, 100);

            if (roll > 70)
            {
                CampaignFleetUnit data = new CampaignFleetUnit();
                data.type = "frigate1GroupU";
                data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                // Bonus units take their ids from inGame.NextNewCampaignUnitID(), not from the -i
                // scheme used above.
                data.id = inGame.NextNewCampaignUnitID();
                storeUnitList.Add(data);
            }

            roll = rng.Next(0, 100);

            // "> 80" matches 81 to 99, a 19% chance of one frigate3 group.
            if (roll > 80)
            {
                CampaignFleetUnit data = new CampaignFleetUnit();
                data.type = "frigate3GroupU";
                data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                data.id = inGame.NextNewCampaignUnitID();
                storeUnitList.Add(data);
            }

            roll = rng.Next(0, 100);

            // "> 90" matches 91 to 99, a 9% chance, rolled independently of the two bonus draws
            // before it.
            if (roll > 90)
            {
                CampaignFleetUnit data = new CampaignFleetUnit();
                data.type = "frigate4GroupU";
                data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                data.id = inGame.NextNewCampaignUnitID();
                storeUnitList.Add(data);
            }

            roll = rng.Next(0, 100);

            // Another independent 9% draw, for one uArtilleryCruiser.
            if (roll > 90)
            {
                CampaignFleetUnit data = new CampaignFleetUnit();
                data.type = "uArtilleryCruiser";
                data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                data.id = inGame.NextNewCampaignUnitID();
                storeUnitList.Add(data);
            }

            roll = rng.Next(0, 100);

            // The last draw in the method, also 9%. All five bonus units can appear in the same
            // store, since no bonus roll depends on another.
            if (roll > 90)
            {
                CampaignFleetUnit data = new CampaignFleetUnit();
                data.type = "uAssaultCruiser";
                data.currentHealth = inGame.LookupUnitTypeInfo(data.type).maxHealth;
                data.id = inGame.NextNewCampaignUnitID();
                storeUnitList.Add(data);
            }
        }
    }
}
