/*
 * Runs a unit's per-tick production spending and weapon targeting. UpdateBuildingQueue advances
 * one buildingQueue entry each tick. It charges the owning player a time-proportional slice of the
 * entry's credit and ore cost, or of its influence points when both of those are zero. The slice
 * is cut for low power and for an overspent budget, and the entry's currentBuildTime is derived
 * from how much of its cost remains. ScanForTargets queries the current system's object grid,
 * filters the result into PotentialTargets through AddTarget, orders it nearest first with
 * SortTargets and gives each weapon that needs a target the first candidate its CheckTarget
 * accepts. GroupScanForTargets works from that same list: a follower can keep its leader's
 * targets, and otherwise weapons that lost their target, are idle or ignore a player-ordered
 * target are retargeted.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using EmpyreanFrontier;
#endregion

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        /// <summary>
        /// Updates the build queue
        /// </summary>
        /// <param name="gameTime"></param>
        public void UpdateBuildingQueue(AdjustedGameTime gameTime, int inIndex)
        {
            // While production is on hold nothing is charged and no progress is made, so the entry
            // stays exactly as it was until a later call.
            if (!productionOnHold)
            {
                bool freeToBuild = false;
                // An entry with neither a credit nor an ore cost is paid for in influence points
                // by the branch at the end of this method; an entry with any credit or ore cost
                // never spends influence points here.
                if (buildingQueue[inIndex].initialCostCredits == 0 && buildingQueue[inIndex].initialCostOre == 0)
                {
                    freeToBuild = true;
                }

                if (!freeToBuild)
                {
                    //This is how much build time is available
                    float timeForBuild = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                    //This is percent of build time we're actually using
                    float timePercentToUse = 1;

                    // timePercentToUse is the share of the whole build this tick covers: elapsed
                    // milliseconds over buildTime taken as seconds. For example, a 16 ms tick on a
                    // 20 second build gives 16 / 20000 = 0.0008 of the cost. A buildTime of zero
                    // or less leaves it at 1, so the whole cost is asked for in a single tick.
                    if (buildingQueue[inIndex].buildTime > 0)
                    {
                        timePercentToUse = timeForBuild / (1000f * buildingQueue[inIndex].buildTime);
                    }

                    // Under low power, ordinary buildings work at a quarter rate. Command centers,
                    // outposts, command ships and anything that is not a building keep half rate.
                    // Because the multiplier scales timePercentToUse, it lowers the per-tick spend
                    // and so also slows how fast remaining cost drains and currentBuildTime rises.
                    float lowPowerMultiplier = 1;
                    if (lowPower)
                    {
                        lowPowerMultiplier = 0.25f;

                        // The matched typeOfObject strings must be spelled exactly as given, since
                        // any other value among buildings falls back to the quarter rate.
                        if (typeOfObject == "CommandCenter" || typeOfObject == "CommandOutpost" ||
                         typeOfObject == "CommandShip" || !isBuilding)
                        {
                            lowPowerMultiplier = 0.5f;
                        }
                    }
                    timePercentToUse *= lowPowerMultiplier;

                    //This is the amount of resources that should be expended this tick
                    float creditsToUse = (float)(buildingQueue[inIndex].initialCostCredits * timePercentToUse);
                    float metalToUse = (float)(buildingQueue[inIndex].initialCostOre * timePercentToUse);
                    // The actual* values start equal to the ideal amounts and are the ones later
                    // steps cut down; creditsToUse and metalToUse keep the unscaled figures for
                    // the ratios below.
                    float actualCreditsToUse = (float)(buildingQueue[inIndex].initialCostCredits * timePercentToUse);
                    float actualMetalToUse = (float)(buildingQueue[inIndex].initialCostOre * timePercentToUse);

                    //Correct for cost of build
                    bool needToUseMulti = false;
                    // needToUseMulti is set when the owner's recorded credit or ore spending
                    // exceeds its matching total, so this entry's share must be scaled down.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            if (game.level1.players[i].currentCreditsSpent > game.level1.players[i].currentCreditsTotal ||
                                game.level1.players[i].currentOreSpent > game.level1.players[i].currentOreTotal)
                            {
                                needToUseMulti = true;
                            }
                        }
                    }

                    //Figure out the multiplier and apply it
                    if (needToUseMulti)
                    {
                        // Each over-budget resource is cut by total/spent. With
                        // currentCreditsSpent 200 and currentCreditsTotal 100, a tick asking for 4
                        // credits gets 4 / 200 * 100 = 2. Scaling is skipped unless both spent
                        // figures are nonzero, which also keeps the divisions away from zero.
                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == owner &&
                                game.level1.players[i].currentCreditsSpent != 0f &&
                                game.level1.players[i].currentOreSpent != 0f)
                            {
                                if (game.level1.players[i].currentCreditsSpent > game.level1.players[i].currentCreditsTotal &&
                                    creditsToUse > 0)
                                {
                                    actualCreditsToUse = creditsToUse / game.level1.players[i].currentCreditsSpent * game.level1.players[i].currentCreditsTotal;

                                    // When ore is within budget it is cut by the same fraction as
                                    // credits, so the entry keeps its credit-to-ore mix; in the
                                    // example above ore would also be halved.
                                    if (game.level1.players[i].currentOreSpent > game.level1.players[i].currentOreTotal)
                                    {
                                        actualMetalToUse = metalToUse / game.level1.players[i].currentOreSpent * game.level1.players[i].currentOreTotal;
                                    }
                                    else
                                    {
                                        actualMetalToUse *= (actualCreditsToUse / creditsToUse);
                                    }
                                }
                                else
                                {
                                    // This branch is also reached when only ore is over the limit,
                                    // or when creditsToUse is zero; with metalToUse of zero the
                                    // credits are left unscaled.
                                    actualMetalToUse = metalToUse / game.level1.players[i].currentOreSpent * game.level1.players[i].currentOreTotal;

                                    // Credits follow ore's fraction only when there was ore to
                                    // scale, which avoids dividing by a zero metalToUse.
                                    if (metalToUse > 0)
                                    {
                                        actualCreditsToUse *= (actualMetalToUse / metalToUse);
                                    }
                                }
                            }
                        }
                    }

                    //Check we have enough resources called playerCredits
                    float playerCredits = 0;
                    // This pass handles a tick that would leave the owner at or below zero of
                    // either resource. playerCredits and playerMetal are what would be left after
                    // the tick, and the lower of the two marks the resource in short supply.
                    float playerMetal = 0;
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            playerCredits = game.level1.players[i].credits - actualCreditsToUse;
                            playerMetal = game.level1.players[i].metal - actualMetalToUse;

                            //Check we are sufficent
                            if (playerCredits <= 0 || playerMetal <= 0)
                            {
                                // Example: credits 3, metal 50, asking for 5 credits and 2 ore
                                // gives -2 against 48, so credits are short. While the entry still
                                // owes credits, all 3 are spent and ore is 3 times the entry's
                                // initial ore-to-credit ratio. If the entry owes no more credits,
                                // credits drop to 0 and ore is capped at what the entry still
                                // owes.
                                if (playerCredits <= playerMetal)
                                {
                                    if (buildingQueue[inIndex].remainingCostCredits > 0)
                                    {
                                        actualCreditsToUse = game.level1.players[i].credits;
                                        actualMetalToUse = (actualCreditsToUse * (buildingQueue[inIndex].initialCostOre / buildingQueue[inIndex].initialCostCredits));
                                    }
                                    else
                                    {
                                        actualCreditsToUse = 0;
                                        if (buildingQueue[inIndex].remainingCostOre < actualMetalToUse)
                                        {
                                            actualMetalToUse = buildingQueue[inIndex].remainingCostOre;
                                        }
                                    }
                                }
                                else
                                {
                                    // Mirror of the case above with ore as the short resource: the
                                    // owner's remaining metal is spent and credits follow the
                                    // initial credit-to-ore ratio, or credits are capped once ore
                                    // is already paid off.
                                    if (buildingQueue[inIndex].remainingCostOre > 0)
                                    {
                                        actualMetalToUse = game.level1.players[i].metal;
                                        actualCreditsToUse = (actualMetalToUse * (buildingQueue[inIndex].initialCostCredits / buildingQueue[inIndex].initialCostOre));
                                    }
                                    else
                                    {
                                        actualMetalToUse = 0;
                                        if (buildingQueue[inIndex].remainingCostCredits < actualCreditsToUse)
                                        {
                                            actualCreditsToUse = buildingQueue[inIndex].remainingCostCredits;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //If we have enough resources actually assign the resources
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        // Even when affordable, a tick may ask for more than the entry still owes;
                        // then each resource is capped at its remaining cost, provided the owner
                        // holds at least that much.
                        if (game.level1.players[i].factionName == owner)
                        {
                            if (game.level1.players[i].credits >=
                                actualCreditsToUse && game.level1.players[i].metal >= actualMetalToUse)
                            {
                                if (buildingQueue[inIndex].remainingCostCredits - actualCreditsToUse < 0 ||
                                    buildingQueue[inIndex].remainingCostOre - actualMetalToUse < 0)
                                {
                                    if (buildingQueue[inIndex].remainingCostCredits <= game.level1.players[i].credits)
                                    {
                                        actualCreditsToUse = buildingQueue[inIndex].remainingCostCredits;
                                    }
                                    if (buildingQueue[inIndex].remainingCostOre <= game.level1.players[i].metal)
                                    {
                                        actualMetalToUse = buildingQueue[inIndex].remainingCostOre;
                                    }
                                }
                            }
                            // Truncation to int fixes how far the entry moves this tick. With
                            // remainingCostCredits 100 and actualCreditsToUse 0.4, (int)99.6 is
                            // 99, so the entry and the player both move by a whole unit. A zero
                            // amount leaves the value unchanged. Once stored back below, the
                            // remainder is a whole number, so no fraction carries over.
                            buildingQueue[inIndex].remainingCostCreditsInt = (int)(buildingQueue[inIndex].remainingCostCredits - actualCreditsToUse);
                            buildingQueue[inIndex].remainingCostOreInt = (int)(buildingQueue[inIndex].remainingCostOre - actualMetalToUse);
                        }
                    }

                    //If we have enough resources actually assign the resources
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            // Charges and progress are applied only when neither truncated
                            // remainder is negative; otherwise this call leaves both the entry and
                            // the player's stock untouched.
                            if (buildingQueue[inIndex].remainingCostCreditsInt >= 0 && buildingQueue[inIndex].remainingCostOreInt >= 0)
                            {
                                // previous*Int holds the remainders stored by the last applied
                                // tick, so the charge is the drop since then. When both are zero,
                                // the branch below measures the charge from the initial costs
                                // instead; with an initial cost of 100 and a remainder of 99, that
                                // charge is 1.
                                if (buildingQueue[inIndex].previousCostCreditsInt != 0 || buildingQueue[inIndex].previousCostOreInt != 0)
                                {
                                    // Entries with spendsResources false still advance their
                                    // remaining cost and build time but take nothing from the
                                    // player.
                                    if (buildingQueue[inIndex].spendsResources)
                                    {
                                        game.level1.players[i].credits -=
                                            (buildingQueue[inIndex].previousCostCreditsInt - buildingQueue[inIndex].remainingCostCreditsInt);
                                        game.level1.players[i].metal -=
                                            (buildingQueue[inIndex].previousCostOreInt - buildingQueue[inIndex].remainingCostOreInt);
                                    }

                                    buildingQueue[inIndex].remainingCostCredits = buildingQueue[inIndex].remainingCostCreditsInt;
                                    buildingQueue[inIndex].remainingCostOre = buildingQueue[inIndex].remainingCostOreInt;

                                    // currentBuildTime is the paid-off fraction of the cost times
                                    // buildTime, so an untouched entry gives 0 and a fully paid
                                    // one gives buildTime. Credits decide unless the entry costs
                                    // no credits, in which case ore decides.
                                    if (buildingQueue[inIndex].initialCostCredits == 0)
                                    {
                                        if (buildingQueue[inIndex].initialCostOre != 0)
                                        {
                                            buildingQueue[inIndex].currentBuildTime = 
                                                (1 - (buildingQueue[inIndex].remainingCostOre / buildingQueue[inIndex].initialCostOre)) * buildingQueue[inIndex].buildTime;
                                        }
                                    }
                                    else if (buildingQueue[inIndex].initialCostCredits != 0)
                                    {
                                        buildingQueue[inIndex].currentBuildTime =
                                            (1 - (buildingQueue[inIndex].remainingCostCreditsInt / buildingQueue[inIndex].initialCostCredits)) * buildingQueue[inIndex].buildTime;
                                    }

                                    // If ore is further behind than credits, its lower figure
                                    // replaces the credit-based one, so progress follows whichever
                                    // resource has been paid off least.
                                    if (buildingQueue[inIndex].initialCostOre != 0 &&
                                       ((1 - (buildingQueue[inIndex].remainingCostOreInt / buildingQueue[inIndex].initialCostOre)) * buildingQueue[inIndex].buildTime) <
                                       buildingQueue[inIndex].currentBuildTime)
                                    {
                                        buildingQueue[inIndex].currentBuildTime =
                                            (1 - (buildingQueue[inIndex].remainingCostOreInt / buildingQueue[inIndex].initialCostOre)) * buildingQueue[inIndex].buildTime;
                                    }

                                    // A remainder above the initial cost would make the fraction
                                    // negative; clamping keeps currentBuildTime at zero or more.
                                    if (buildingQueue[inIndex].currentBuildTime < 0)
                                    {
                                        buildingQueue[inIndex].currentBuildTime = 0;
                                    }
                                }
                                else
                                {
                                    // Same charging and progress rules as the branch above, with
                                    // the initial costs standing in for the previous remainders.
                                    if (buildingQueue[inIndex].spendsResources)
                                    {
                                        game.level1.players[i].credits -=
                                            (buildingQueue[inIndex].initialCostCredits - buildingQueue[inIndex].remainingCostCreditsInt);
                                        game.level1.players[i].metal -=
                                            (buildingQueue[inIndex].initialCostOre - buildingQueue[inIndex].remainingCostOreInt);
                                    }

                                    buildingQueue[inIndex].remainingCostCredits = buildingQueue[inIndex].remainingCostCreditsInt;
                                    buildingQueue[inIndex].remainingCostOre = buildingQueue[inIndex].remainingCostOreInt;

                                    if (buildingQueue[inIndex].initialCostCredits == 0)
                                    {
                                        if (buildingQueue[inIndex].initialCostOre != 0)
                                        {
                                            buildingQueue[inIndex].currentBuildTime =
                                                (1 - (buildingQueue[inIndex].remainingCostOre / buildingQueue[inIndex].initialCostOre)) * buildingQueue[inIndex].buildTime;
                                        }
                                    }
                                    else if (buildingQueue[inIndex].initialCostCredits != 0)
                                    {
                                        buildingQueue[inIndex].currentBuildTime =
                                            (1 - (buildingQueue[inIndex].remainingCostCreditsInt / buildingQueue[inIndex].initialCostCredits)) * buildingQueue[inIndex].buildTime;
                                    }

                                    if (buildingQueue[inIndex].initialCostOre != 0 &&
                                       ((1 - (buildingQueue[inIndex].remainingCostOreInt / buildingQueue[inIndex].initialCostOre)) * buildingQueue[inIndex].buildTime) <
                                       buildingQueue[inIndex].currentBuildTime)
                                    {
                                        buildingQueue[inIndex].currentBuildTime =
                                            (1 - (buildingQueue[inIndex].remainingCostOreInt / buildingQueue[inIndex].initialCostOre)) * buildingQueue[inIndex].buildTime;
                                    }

                                    if (buildingQueue[inIndex].currentBuildTime < 0)
                                    {
                                        buildingQueue[inIndex].currentBuildTime = 0;
                                    }
                                }
                            }
                            // Remainders are remembered for the next call only when valid, so the
                            // next charge is measured from the last state that was actually
                            // applied.
                            if (buildingQueue[inIndex].remainingCostCreditsInt >= 0 && buildingQueue[inIndex].remainingCostOreInt >= 0)
                            {
                                buildingQueue[inIndex].previousCostCreditsInt = buildingQueue[inIndex].remainingCostCreditsInt;
                                buildingQueue[inIndex].previousCostOreInt = buildingQueue[inIndex].remainingCostOreInt;
                            }
                        }
                    }

                }
                else
                {
                    //This is how much build time is available
                    float timeForBuild = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                    //This is percent of build time we're actually using
                    float timePercentToUse = 1;

                    // The influence branch uses the same time share as the paid branch but applies
                    // no low-power multiplier, so low power does not slow these entries in this
                    // method.
                    if (buildingQueue[inIndex].buildTime > 0)
                    {
                        timePercentToUse = timeForBuild / (1000f * buildingQueue[inIndex].buildTime);
                    }

                    //This is the amount of resources that should be expended this tick
                    float IPToUse = (float)(buildingQueue[inIndex].initialCostIP * timePercentToUse);
                    float actualIPToUse = (float)(buildingQueue[inIndex].initialCostIP * timePercentToUse);

                    //Correct for cost of build
                    bool needToUseMulti = false;
                    // Rationing applies when influence spending exceeds the influence total,
                    // scaling this tick's amount by total/spent; for example, spent 50 against a
                    // total of 40 turns 1 point into 0.8.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            if (game.level1.players[i].currentIPSpent > game.level1.players[i].currentIPTotal)
                            {
                                needToUseMulti = true;
                            }
                        }
                    }

                    //Figure out the multiplier and apply it
                    if (needToUseMulti)
                    {
                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == owner &&
                                game.level1.players[i].currentIPSpent != 0f &&
                                game.level1.players[i].currentIPSpent > game.level1.players[i].currentIPTotal)
                            {
                                actualIPToUse = IPToUse / game.level1.players[i].currentIPSpent * game.level1.players[i].currentIPTotal;
                            }
                        }
                    }

                    //Check we have enough resources called playerCredits
                    float playerIP = 0;
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            // If the tick would leave the owner at or below zero, it takes all the
                            // influence the owner has, or nothing if the entry already owes none;
                            // otherwise the amount is capped at the entry's remaining influence
                            // cost.
                            playerIP = game.level1.players[i].influencePoints - actualIPToUse;
                            //Check we are sufficent
                            if (playerIP <= 0)
                            {
                                if (buildingQueue[inIndex].remainingCostIP > 0)
                                {
                                    actualIPToUse = game.level1.players[i].influencePoints;
                                }
                                else
                                {
                                    actualIPToUse = 0;
                                }
                            }
                            else
                            {
                                if (buildingQueue[inIndex].remainingCostIP < actualIPToUse)
                                {
                                    actualIPToUse = buildingQueue[inIndex].remainingCostIP;
                                }
                            }
                        }
                    }

                    //If we have enough resources actually assign the resources
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            // A second cap against the remaining cost, applied only when the owner
                            // can cover the tick.
                            if (game.level1.players[i].influencePoints >= actualIPToUse)
                            {
                                if (buildingQueue[inIndex].remainingCostIP - actualIPToUse < 0)
                                {
                                    if (buildingQueue[inIndex].remainingCostIP <= game.level1.players[i].influencePoints)
                                    {
                                        actualIPToUse = buildingQueue[inIndex].remainingCostIP;
                                    }
                                }
                            }
                            // Same truncation as the credit and ore remainders: the stored
                            // influence remainder moves in whole points.
                            buildingQueue[inIndex].remainingCostIPInt = (int)(buildingQueue[inIndex].remainingCostIP - actualIPToUse);
                        }
                    }

                    //If we have enough resources actually assign the resources
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            // Unlike the paid branch there is no spendsResources check, so an
                            // applied tick always takes influence from the owner.
                            if (buildingQueue[inIndex].remainingCostIPInt >= 0)
                            {
                                // The charge is measured from the last stored remainder, or from
                                // initialCostIP when that remainder is zero.
                                if (buildingQueue[inIndex].previousCostIPInt != 0)
                                {
                                    game.level1.players[i].influencePoints -=
                                        (buildingQueue[inIndex].previousCostIPInt - buildingQueue[inIndex].remainingCostIPInt);

                                    buildingQueue[inIndex].remainingCostIP = buildingQueue[inIndex].remainingCostIPInt;
                                    // currentBuildTime tracks the paid fraction of initialCostIP
                                    // scaled to buildTime: 0 for an untouched entry, buildTime
                                    // once fully paid.
                                    if (buildingQueue[inIndex].initialCostIP != 0 && buildingQueue[inIndex].initialCostIP != 0)
                                    {
                                        buildingQueue[inIndex].currentBuildTime =
                                            (1 - (buildingQueue[inIndex].remainingCostIPInt / buildingQueue[inIndex].initialCostIP)) * buildingQueue[inIndex].buildTime;
                                    }
                                }
                                else
                                {
                                    game.level1.players[i].influencePoints -=
                                        (buildingQueue[inIndex].initialCostIP - buildingQueue[inIndex].remainingCostIPInt);

                                    buildingQueue[inIndex].remainingCostIP = buildingQueue[inIndex].remainingCostIPInt;
                                    if (buildingQueue[inIndex].initialCostIP != 0 && buildingQueue[inIndex].initialCostIP != 0)
                                    {
                                        buildingQueue[inIndex].currentBuildTime =
                                            (1 - (buildingQueue[inIndex].remainingCostIPInt / buildingQueue[inIndex].initialCostIP)) * buildingQueue[inIndex].buildTime;
                                    }
                                }

                                if (buildingQueue[inIndex].currentBuildTime < 0)
                                {
                                    buildingQueue[inIndex].currentBuildTime = 0;
                                }
                            }
                            // previousCostIPInt is overwritten on every call, including calls with
                            // a negative remainder that applied nothing.
                            buildingQueue[inIndex].previousCostIPInt = buildingQueue[inIndex].remainingCostIPInt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the group leader scans for targets
        /// </summary>
        public override void GroupScanForTargets()
        {
            // With no candidates, weapons that need a target drop theirs so they stop aiming at
            // stale units; weapons that fire without a target keep whatever they hold.
            if (PotentialTargets.Count == 0)
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].firesWithoutTarget == false)
                    {
                        if (Weapons[i].weaponTarget != null)
                        {
                            Weapons[i].weaponTarget = null;
                        }
                    }
                }
                return;
            }

            // A follower first tries its leader's targets: each of its weapons checks the target
            // held by the leader's weapon at the same index. Only the result of the last such
            // check is kept, and if it succeeded the follower stops here without retargeting.
            if (!isLeader)
            {
                bool weaponsHaveCorrectTarget = false;
                if (ownerSelectionGroup.selectionObjects != null)
                {
                    // leaderToFollow is used as an index into the group's selectionObjects, so it
                    // is bounds-checked before use; the leader's weapon count is checked the same
                    // way below.
                    if (ownerSelectionGroup.selectionObjects.Count > leaderToFollow)
                    {
                        for (int i = 0; i < Weapons.Count; i++)
                        {
                            if (Weapons[i].firesWithoutTarget == false)
                            {
                                if (i < ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons.Count &&
                                    ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].weaponTarget != null)
                                {
                                    weaponsHaveCorrectTarget = Weapons[i].CheckTarget(ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].weaponTarget, false);
                                }
                            }
                        }
                    }
                }
                if (weaponsHaveCorrectTarget == true)
                {
                    return;
                }
            }

            // Each enabled weapon that needs a target keeps its current one if that is the first
            // candidate, or if it is the target of a player order that is still a candidate within
            // maxRange.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].firesWithoutTarget == false && !Weapons[i].isDisabled)
                {
                    bool hasTarget = false;
                    if (Weapons[i].weaponTarget != null)
                    {
                        if (PotentialTargets.Count > 0)
                        {
                            // PotentialTargets[0] is the nearest candidate when the list was last
                            // filled and sorted by ScanForTargets.
                            if (Weapons[i].weaponTarget.id == PotentialTargets[0].id)
                            {
                                hasTarget = true;
                            }
                        }
                        //Ignore the current target if we have a player forced target
                        int index = game.FindObjectWithIndex(id);
                        // The unit looks itself up in game.ActiveObjects by id to read its move
                        // orders. The first player order carrying a target supplies orderTarget,
                        // and setting j to the count ends the loop. If the unit is not found,
                        // orderTarget stays -1 and no order keeps the target.
                        int orderTarget = -1;
                        if (index != -1)
                        {
                            for (int j = 0; j < game.ActiveObjects[index].moveOrders.Count; j++)
                            {
                                if (game.ActiveObjects[index].moveOrders[j].isPlayerOrder == true)
                                {
                                    if (orderTarget == -1)
                                    {
                                        if (game.ActiveObjects[index].moveOrders[j].hasTarget == true)
                                        {
                                            orderTarget = game.ActiveObjects[index].moveOrders[j].targetID;
                                            j = game.ActiveObjects[index].moveOrders.Count;
                                        }
                                    }
                                }
                            }
                        }

                        if (orderTarget != -1)
                        {
                            if (Weapons[i].weaponTarget.id == orderTarget)
                            {
                                for (int j = 0; j < PotentialTargets.Count; j++)
                                {
                                    if (orderTarget == PotentialTargets[j].id)
                                    {
                                        // The range test measures from the unit's own position
                                        // against the unit's maxRange.
                                        if (Microsoft.Xna.Framework.Vector3.Distance(Weapons[i].weaponTarget.position, position) <= maxRange)
                                        {
                                            hasTarget = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A weapon is retargeted if its target was not kept, or if it is not firing
                    // while candidates exist, so an idle weapon picks again even when its target
                    // passed the checks above.
                    if (hasTarget == false || (Weapons[i].isFiring == false && PotentialTargets.Count > 0))
                    {
                        Weapons[i].weaponTarget = null;
                        // Candidates are tried nearest first. A weapon that does not target
                        // friendlies accepts enemies and neutral units that cannot be captured. A
                        // friendly-targeting weapon accepts allies, and accepts the unit itself
                        // only when targetsSelf is set.
                        for (int j = 0; j < PotentialTargets.Count; j++)
                        {
                            //unit still finds a target in terms of choosing an object
                            //because bad things would happen if only prioritized targets are considered potential
                            if (((game.level1.getPlayersRelationship(PotentialTargets[j].owner, owner) == "enemies" ||
                                    (game.level1.getPlayersRelationship(PotentialTargets[j].owner, owner) == "neutral" && !PotentialTargets[j].isCapturable)) &&
                                    Weapons[i].targetsFriendly == false) ||
                                    (game.level1.getPlayersRelationship(PotentialTargets[j].owner, owner) == "allies" &&
                                    Weapons[i].targetsFriendly == true && (id != PotentialTargets[j].id || Weapons[i].targetsSelf == true)))
                            {
                                bool targetObject = false;

                                // For a group candidate with no targetObjects entry, every member
                                // is checked in turn and targetObject ends as the result of the
                                // last member checked.
                                if (PotentialTargets[j].isGroup == true)
                                {
                                    if (targetObjects.Count == 0)
                                    {
                                        for (int k = 0; k < PotentialTargets[j].selectionObjects.Count; k++)
                                        {
                                            targetObject = Weapons[i].CheckTarget((Unit)PotentialTargets[j].selectionObjects[k], false);
                                        }
                                    }
                                    else
                                    {
                                        // The first id in targetObjects is looked up. An enemy
                                        // there is checked directly, or member by member if it is
                                        // a group, and any other owner falls back to the candidate
                                        // group's members. If the lookup fails, targetObject stays
                                        // false and the next candidate is tried.
                                        int index = game.FindObjectWithIndex(targetObjects[0]);
                                        //For individual ships in a group
                                        if (index != -1)
                                        {
                                            if (game.level1.getPlayersRelationship(owner, game.ActiveObjects[index].owner) == "enemies")
                                            {
                                                if (game.ActiveObjects[index].isGroup == false)
                                                {
                                                    targetObject = Weapons[i].CheckTarget((Unit)game.ActiveObjects[index], false);
                                                }
                                                else
                                                {
                                                    for (int h = 0; h < game.ActiveObjects[index].selectionObjects.Count; h++)
                                                    {
                                                        targetObject = Weapons[i].CheckTarget((Unit)game.ActiveObjects[index].selectionObjects[h], false);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                for (int h = 0; h < PotentialTargets[j].selectionObjects.Count; h++)
                                                {
                                                    targetObject = Weapons[i].CheckTarget((Unit)PotentialTargets[j].selectionObjects[h], false);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (targetObjects.Count == 0)
                                    {
                                        targetObject = Weapons[i].CheckTarget(PotentialTargets[j], false);
                                    }
                                    else
                                    {
                                        // For a single-unit candidate the same lookup applies: an
                                        // enemy named by targetObjects[0] is checked in the
                                        // candidate's place, and any other owner falls back to the
                                        // candidate itself.
                                        int index = game.FindObjectWithIndex(targetObjects[0]);
                                        //For individual ships in a group
                                        if (index != -1)
                                        {
                                            if (game.level1.getPlayersRelationship(owner, game.ActiveObjects[index].owner) == "enemies")
                                            {
                                                if (game.ActiveObjects[index].isGroup == false)
                                                {
                                                    targetObject = Weapons[i].CheckTarget((Unit)game.ActiveObjects[index], false);
                                                }
                                                else
                                                {
                                                    targetObject = Weapons[i].CheckTarget((Unit)game.ActiveObjects[index], false);
                                                }
                                            }
                                            else
                                            {
                                                targetObject = Weapons[i].CheckTarget(PotentialTargets[j], false);
                                            }
                                        }
                                    }
                                }

                                if (targetObject == true)
                                {
                                    // The first accepted candidate ends the search for this weapon
                                    // by pushing j past the end of the list.
                                    j = PotentialTargets.Count;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void ScanForTargets()
        {
            //Ignore this if we have no owner, it should die soon anyways
            if (owner == null)
            {
                return;
            }
            // The query box is a cube of half-width maxScanRange centred on the unit; maxScanRange
            // 500 at the origin spans -500 to 500 on every axis.
            tempScanRange.Max = position + new Vector3(maxScanRange, maxScanRange, maxScanRange);
            tempScanRange.Min = position + new Vector3(-maxScanRange, -maxScanRange, -maxScanRange);

            //This grid has to be reset because objects move, so things have moved between cells
            activeObjectsNear = currentSystem.objectGrid.FindObjectsInRange(tempScanRange);

            //Clear the potential targets
            PotentialTargets.Clear();

            // isFiring is cleared on every weapon at the start of each scan, which
            // GroupScanForTargets reads when deciding whether an idle weapon should pick again.
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].isFiring = false;
            }

            // Friendly and self candidates are admitted if any weapon on this unit, or on any
            // member when it is a group, can target them.
            bool needsToTargetFriendly = false;
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].targetsFriendly)
                {
                    needsToTargetFriendly = true;
                }
            }

            if (isGroup)
            {
                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    for (int j = 0; j < selectionObjects[i].Weapons.Count; j++)
                    {
                        if (selectionObjects[i].Weapons[j].targetsFriendly)
                        {
                            needsToTargetFriendly = true;
                        }
                    }
                }
            }

            bool needsToTargetSelf = false;
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].targetsSelf)
                {
                    needsToTargetSelf = true;
                }
            }

            if (isGroup)
            {
                for (int i = 0; i < selectionObjects.Count; i++)
                {
                    for (int j = 0; j < selectionObjects[i].Weapons.Count; j++)
                    {
                        if (selectionObjects[i].Weapons[j].targetsSelf)
                        {
                            needsToTargetSelf = true;
                        }
                    }
                }
            }

            //Set the objects that this unit is able to see
            for (int i = 0; i < activeObjectsNear.Count; i++)
            {
                // A nearby object becomes a candidate only if it is a unit with health above zero
                // in the same system, is not a celestial body, and is targetable and attackable,
                // either by enemies or because it is allied. The unit itself is admitted only when
                // self targeting is needed.
                if (activeObjectsNear[i].isUnit && activeObjectsNear[i].isTargetable == true)
                {
                    if (activeObjectsNear[i].isTargetableByEnemies || 
                        game.level1.getPlayersRelationship(activeObjectsNear[i].owner, owner) == "allies")
                    {
                        if (activeObjectsNear[i].isAttackable)
                        {
                            if (activeObjectsNear[i].isAttackableByEnemies ||
                                game.level1.getPlayersRelationship(activeObjectsNear[i].owner, owner) == "allies")
                            {
                                if (activeObjectsNear[i].isCelestialBody == false)
                                {
                                    if (activeObjectsNear[i].id != id || needsToTargetSelf == true)
                                    {
                                        if (activeObjectsNear[i].currentSystem.systemID == currentSystem.systemID)
                                        {
                                            // Because && binds tighter than ||, this reads as:
                                            // accept any owner when a friendly-targeting weapon
                                            // exists, otherwise only units with a different owner.
                                            if (needsToTargetFriendly == false && activeObjectsNear[i].owner != owner ||
                                                needsToTargetFriendly == true)
                                            {
                                                if (activeObjectsNear[i].currentHealth > 0)
                                                {                                                 
                                                    // AddTarget skips ids already in the list, so an
                                                    // object returned twice by the grid is listed once.
                                                    AddTarget((Unit)activeObjectsNear[i]);                                                    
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

            // With no candidates, weapons that need a target lose theirs and the method ends
            // before sorting.
            if (PotentialTargets.Count == 0)
            {
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].firesWithoutTarget == false)
                    {
                        Weapons[i].weaponTarget = null;
                    }
                }
                return;
            }

            // Sorting makes the weapon loop below walk candidates nearest first, so each weapon
            // takes the closest one it accepts.
            SortTargets();

            //Remove a target that conditions tell us to remove
            for (int i = 0; i < PotentialTargets.Count; i++)
            {
                // Candidates that have died or left the system are dropped through RemoveTarget,
                // which clears them from CurrentTargets as well.
                if (PotentialTargets[i].currentHealth <= 0 || PotentialTargets[i].currentSystem.systemID != currentSystem.systemID)
                {
                    RemoveTarget(PotentialTargets[i]);
                }
            }
            


            //Loop through any weapons we may have
            for (int i = 0; i < Weapons.Count; i++)
            {                
                // Each enabled weapon that needs a target starts from no target and takes the
                // first candidate it accepts; weapons that fire without a target are left as they
                // are.
                if (Weapons[i].firesWithoutTarget == false && !Weapons[i].isDisabled)
                {
                    Weapons[i].weaponTarget = null;
                    //Loop through all of our potential targets
                    for (int j = 0; j < PotentialTargets.Count; j++)
                    {
                        //unit still finds a target in terms of choosing an object
                        //because bad things would happen if only prioritized targets are considered potential
                        if (((game.level1.getPlayersRelationship(PotentialTargets[j].owner, owner) == "enemies" ||
                                (game.level1.getPlayersRelationship(PotentialTargets[j].owner, owner) == "neutral" && !PotentialTargets[j].isCapturable)) && 
                                Weapons[i].targetsFriendly == false) ||
                                (game.level1.getPlayersRelationship(PotentialTargets[j].owner, owner) == "allies" &&
                                Weapons[i].targetsFriendly == true && (id != PotentialTargets[j].id || Weapons[i].targetsSelf == true)))
                        {
                            // Uses the same acceptance rule as GroupScanForTargets; targetObject
                            // records whether CheckTarget accepted anything for this candidate.
                            bool targetObject = false;

                            //Check if this is a group
                            if (PotentialTargets[j].isGroup == true)
                            {
                                // With no targetObjects entry, every member of a group candidate
                                // is checked and only the last result is kept.
                                if (targetObjects.Count == 0)
                                {
                                    for (int k = 0; k < PotentialTargets[j].selectionObjects.Count; k++)
                                    {
                                        targetObject = Weapons[i].CheckTarget((Unit)PotentialTargets[j].selectionObjects[k], false);
                                    }
                                }
                                else
                                {
                                    // ownerValue falls back to this unit's own owner when
                                    // targetObjects[0] is not found in game.ActiveObjects.
                                    string ownerValue = owner;

                                    int index = game.FindObjectWithIndex(targetObjects[0]);
                                    if (index != -1)
                                    {
                                        ownerValue = game.ActiveObjects[index].owner; 
                                    }

                                    //For individual ships in a group
                                    if (game.level1.getPlayersRelationship(owner, ownerValue) == "enemies")
                                    {
                                        if (game.ActiveObjects[index].isGroup == false)
                                        {
                                            targetObject = Weapons[i].CheckTarget((Unit)game.ActiveObjects[index], false);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < game.ActiveObjects[index].selectionObjects.Count; k++)
                                            {
                                                targetObject = Weapons[i].CheckTarget((Unit)game.ActiveObjects[index].selectionObjects[k], false);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int k = 0; k < PotentialTargets[j].selectionObjects.Count; k++)
                                        {
                                            targetObject = Weapons[i].CheckTarget((Unit)PotentialTargets[j].selectionObjects[k], false);
                                        }
                                    }

                                    // weaponTarget was cleared at the start of this weapon's pass,
                                    // so it is still null here only if none of the CheckTarget
                                    // calls above set it; the candidate group's members are then
                                    // tried as a fallback.
                                    if (Weapons[i].weaponTarget == null)
                                    {

                                        for (int k = 0; k < PotentialTargets[j].selectionObjects.Count; k++)
                                        {
                                            targetObject = Weapons[i].CheckTarget((Unit)PotentialTargets[j].selectionObjects[k], false);
                                        }

                                    }


                                }
                            }
                            else
                            {
                                // A single-unit candidate is checked directly, without consulting
                                // targetObjects.
                                targetObject = Weapons[i].CheckTarget(PotentialTargets[j], false);
                            }

                            //If we found a decent target
                            if (targetObject == true)
                            {
                                // Pushing j past the end stops the search at the first accepted
                                // candidate.
                                j = PotentialTargets.Count;
                            }
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Selection sort by distance from the unit: each pass moves the nearest remaining
        /// candidate into tempSortedTargets, and all are then copied back, leaving PotentialTargets
        /// nearest first. Ties go to the later index because of &lt;=, so distances 5, 3, 3 come
        /// out as the second 3, the first 3, then 5. Every pass recomputes all distances, so the
        /// work grows with the square of the list length.
        /// </summary>
        public void SortTargets()
        {
            tempSortedTargets.Clear();

            while (PotentialTargets.Count > 0)
            {
                int closestObject = 0;
                // A closestDistance of -1 means no distance has been recorded yet in this pass, so
                // the first candidate seeds it.
                float closestDistance = -1;
                float currentDistance = -1;
                for (int i = 0; i < PotentialTargets.Count; i++)
                {
                    if (closestDistance == -1)
                    {
                        closestDistance = Vector3.Distance(position, PotentialTargets[i].position);
                        closestObject = i;
                    }

                    currentDistance = Vector3.Distance(position, PotentialTargets[i].position);
                    if (currentDistance <= closestDistance)
                    {
                        closestDistance = currentDistance;
                        closestObject = i;
                    }
                }
                tempSortedTargets.Add(PotentialTargets[closestObject]);
                PotentialTargets.RemoveAt(closestObject);
            }

            for (int i = 0; i < tempSortedTargets.Count; i++)
            {
                PotentialTargets.Add(tempSortedTargets[i]);
            }
        }

        /// <summary>
        /// Adds a candidate only if no listed entry has the same id, so entries added here are
        /// unique by id; the check is a linear scan over the list.
        /// </summary>
        public void AddTarget(Unit unitTarget)
        {
            bool targetInList = false;

            for (int i = 0; i < PotentialTargets.Count; i++)
            {
                if (PotentialTargets[i].id == unitTarget.id)
                {
                    targetInList = true;
                }
            }

            if (targetInList == false)
            {
                PotentialTargets.Add(unitTarget);
            }
        }

        /// <summary>
        /// Removes entries whose id matches the given unit from both PotentialTargets and
        /// CurrentTargets, comparing ids rather than references.
        /// </summary>
        public void RemoveTarget(Unit unitTarget)
        {
            for (int i = 0; i < PotentialTargets.Count; i++)
            {
                if (PotentialTargets[i].id == unitTarget.id)
                {
                    PotentialTargets.RemoveAt(i);
                }
            }

            for (int i = 0; i < CurrentTargets.Count; i++)
            {
                if (CurrentTargets[i].id == unitTarget.id)
                {
                    CurrentTargets.RemoveAt(i);
                }
            }
        }

        public void FindPath(AdjustedGameTime gameTime)
        {
             
        }

        public void FindPathBetweenNodes(AdjustedGameTime gameTime, int pathNum)
        {
           
        }

        public void AddNodeBetween(int startNode, int endNode, Vector3 newNodePos)
        { 
        
        }
    }
}
