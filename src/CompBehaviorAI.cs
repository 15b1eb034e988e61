/*
 * Recomputes, on each update, the behavior weights of one computer-controlled empire (aggression,
 * defense, confrontation, map control) and writes them onto its control groups. AnalyzeSituation
 * reads the game state reachable through compAI and decides whether scouts are wanted. It also
 * sets other players' attack and idle weights, then either applies fixed override values or runs a
 * strength-comparison model. The model scores units as expValue times health fraction, scores
 * fleets by their contained ships and planets by module values, and compares friendly and enemy
 * totals, often weighted by inverse distance. SetControlGroupBehaviors then clamps every group's
 * values to compAI's limits, so it has to run after the analysis, as Update does.
 */
namespace EmpyreanFrontier
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Storage;

    /// <summary>
    /// Holds the behavior state for one AI. compAI must be assigned before Update is called,
    /// because every method reaches the game, the player data and the strategic points through it.
    /// </summary>
    public class CompBehaviorAI
    {
        /// <summary>
        /// The owning AI. The analysis reads the level, the active objects, this player's data and
        /// strategicAI through it, and writes results such as armyStrength, noRetreat and the
        /// per-base threat values back through it.
        /// </summary>
        public CompAI compAI;

        // basic behaviors
        public float baseAggression = 1.0f;
        public float baseDefense = 1.0f;
        public float baseConfrontation = 1.0f;
        public float baseMapControl = 1.0f;

        // current behaviors
        public float currentAggression = 1.0f;
        /// <summary>
        /// AnalyzeSituation overwrites these whenever it takes an override path or runs the model.
        /// currentConfrontation also serves as the fallback value for each group's confrontation
        /// and as the value a group's local figure is compared against. SetControlGroupBehaviors
        /// copies currentMapControl to every control group on each call.
        /// </summary>
        public float currentDefense = 1.0f;
        public float currentConfrontation = 1.0f;
        public float currentMapControl = 1.0f;

        /// <summary>
        /// Set back to true at the start of every AnalyzeSituation, so its value always reflects
        /// the current call's rules and never a previous frame's result.
        /// </summary>
        public bool shouldHaveScouts = true;

        /// <summary>
        /// A latch. In the code shown it is only ever set to true, so once a battle turns
        /// aggressive it stays aggressive. While it is set and no enemies have been scouted, it
        /// also re-enables scouting.
        /// </summary>
        public bool battleAggressionActivated = false;

        public List<CompEnemyProfile> enemyProfiles = new List<CompEnemyProfile>();

        public void Init()
        {

        }

        /// <summary>
        /// The order matters. AnalyzeSituation may write out-of-range values such as 20.0 into
        /// group confrontation, and SetControlGroupBehaviors then clamps them. Calling them in the
        /// other order would leave those raw values on the groups until the next update.
        /// </summary>
        public void Update()
        {
            AnalyzeSituation();
            SetControlGroupBehaviors();
        }

        // analyzes the overall situation of this empire's state and the situations of other empires, and sets AI behaviors to prepare the entire AI for action
        public void AnalyzeSituation()
        {
            // The scouting rules below run in sequence from this known start, and each later rule
            // can undo an earlier one. For example, the fleet-count rule can turn off scouts that
            // the skirmish rule turned on, and the battle-aggression rule runs last, so it has the
            // final say.
            shouldHaveScouts = true;
            // This is the index of the AI's own system. thisSolarSystem and its systemTypeString
            // decide which override path applies, and isSolarSystem decides whether planets are
            // scored by their modules.
            int solarSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            SolarSystem thisSolarSystem = compAI.game.level1.solarSystems[solarSystemIndex];
            // The three battle-like system types disable scouting. The two skirmish types turn it
            // back on when compAI.scoutsEnabled is true, so only "battle" always stays without
            // scouts at this step.
            if (compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "battle" || compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "campaignSkirmish" || compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "campaignSkirmishBase")
            {
                shouldHaveScouts = false;
                if (compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "campaignSkirmish" || compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "campaignSkirmishBase")
                {
                    if (compAI.scoutsEnabled == true)
                    {
                        shouldHaveScouts = true;
                    }
                }
            }
            // In a "planetary system", when the level holds more than two systems and this player
            // owns no buildings at all, scouting is disabled. With exactly two systems, this rule
            // does not fire.
            if (compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "planetary system" && compAI.game.level1.solarSystems.Count > 2 && compAI.thisPlayerData.playerBuildings.Count == 0)
            {
                shouldHaveScouts = false;
            }
            // Only "battle" and "campaignSkirmish" set noRetreat; "campaignSkirmishBase" does not.
            // Nothing here sets the flag back to false.
            if (compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "battle" || compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "campaignSkirmish")
            {
                compAI.noRetreat = true;
            }

            // if any system is a solar system, don't scout while there is at most one fleet
            bool hasOtherPlanets = false;
            // The scan covers every system in the level, including the AI's own. One system with
            // isSolarSystem anywhere is enough to make the fleet-count rule below apply.
            for (int i = 0; i < compAI.game.level1.solarSystems.Count; i++)
            {
                if (compAI.game.level1.solarSystems[i].isSolarSystem == true)
                {
                    hasOtherPlanets = true;
                }
            }
            if (hasOtherPlanets)
            {
                int playerFleets = 0;
                // A unit counts as a fleet here only if its id resolves to an active object that
                // is not a celestial body, not a building, and not of type "fleetPortal".
                // Unresolved ids (index -1) are skipped. For example, one fleet plus one starbase
                // gives playerFleets = 1, so scouting is switched off.
                for (int i = 0; i < compAI.thisPlayerData.playerUnits.Count; i++)
                {
                    int objectIndex = compAI.game.FindObjectWithIndex(compAI.thisPlayerData.playerUnits[i]);
                    if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isCelestialBody == false && compAI.game.ActiveObjects[objectIndex].isBuilding == false && compAI.game.ActiveObjects[objectIndex].typeOfObject != "fleetPortal")
                    {
                        playerFleets = playerFleets + 1;
                    }
                }
                if (playerFleets <= 1)
                {
                    shouldHaveScouts = false;
                }
            }

            // This is the last scouting rule. Once battle aggression has latched and
            // compAI.allScoutedEnemies is empty, scouts are turned back on regardless of every
            // rule above.
            if (battleAggressionActivated)
            {
                if (compAI.allScoutedEnemies.Count == 0)
                {
                    shouldHaveScouts = true;
                }
            }

            // if there are no starbases, don't defend - just attack
            bool hasStarbases = false;
            // hasStarbases becomes true if any owned unit resolves to an object with isBuilding
            // set. When it is false, one of the override paths below replaces the normal model.
            for (int i = 0; i < compAI.thisPlayerData.playerUnits.Count; i++)
            {
                int objectIndex = compAI.game.FindObjectWithIndex(compAI.thisPlayerData.playerUnits[i]);
                if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isBuilding == true)
                {
                    hasStarbases = true;
                }
            }            

            // set aggressions for other players' confrontation checks, since only the player has context on these values
            for (int i = 0; i < compAI.otherPlayersData.Count; i++)
            {
                // For each other player, this checks whether any of that player's recorded
                // enemyLocations is a base. hasBaseInOtherSystems, computed next, depends only on
                // this player's own bases, so it has the same value for every i.
                bool hasBaseInPlayerSystem = false;
                for (int j = 0; j < compAI.otherPlayersData[i].enemyLocations.Count; j++)
                {
                    if (compAI.otherPlayersData[i].enemyLocations[j].isBase == true)
                    {
                        hasBaseInPlayerSystem = true;
                    }
                }

                bool hasBaseInOtherSystems = false;
                for (int j = 0; j < compAI.thisPlayerData.bases.Count; j++)
                {
                    if (compAI.thisPlayerData.bases[j].commandUnit != null)
                    {
                        hasBaseInOtherSystems = true;
                    }
                }
                
                // Both conditions must hold for the other player to get attack weight 1. For
                // example, if that player has seen a base but this player has no base with a
                // commandUnit, it gets idle weight 1 and attack weight 0. Defend weight is 0 in
                // both cases.
                if (hasBaseInPlayerSystem == false || hasBaseInOtherSystems == false)
                {
                    compAI.otherPlayersData[i].behaviorWeightAttack = 0.0f;
                    compAI.otherPlayersData[i].behaviorWeightIdle = 1.0f;
                    compAI.otherPlayersData[i].behaviorWeightDefend = 0.0f;
                }
                else
                {
                    compAI.otherPlayersData[i].behaviorWeightAttack = 1.0f;
                    compAI.otherPlayersData[i].behaviorWeightIdle = 0.0f;
                    compAI.otherPlayersData[i].behaviorWeightDefend = 0.0f;
                }
            }

            // This stays true unless an override path below clears it. The "system1" rule further
            // down can set it back to true even after an override has cleared it.
            bool runNormalBehavior = true;
            // With no buildings, the code picks one of three fixed profiles. The first is for
            // battle-like systems, or whenever compAI.useNormalBehaviors is false. The second is
            // for any other type except "planetary system". The third is for "planetary system"
            // itself.
            if (hasStarbases == false)
            {
                // in battles, behave outside the normal AI model to diversify battles and make them more interesting
                if (compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "battle" || compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "campaignSkirmish" || compAI.useNormalBehaviors == false)
                {
                    // activate battles via early attack damage to components, proper outlining of the opportunity, or time passing
                    if (battleAggressionActivated == false)
                    {
                        // The first activation trigger: any unit in any control-group strategic
                        // point whose attackedTimer is above zero, meaning it has recently taken
                        // an attack. A single such unit is enough.
                        for (int i = 0; i < compAI.strategicAI.playerStrategicPoints.Count; i++)
                        {
                            if (compAI.strategicAI.playerStrategicPoints[i].type == "controlGroup")
                            {
                                for (int j = 0; j < compAI.strategicAI.playerStrategicPoints[i].controlGroup.units.Count; j++)
                                {
                                    int objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.playerStrategicPoints[i].controlGroup.units[j]);
                                    if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].attackedTimer > 0.0f)
                                    {
                                        battleAggressionActivated = true;
                                    }
                                }
                            }
                        }
                        // The second trigger is time. Once the system's systemTime passes
                        // compAI.battleAggressionActivationTime, aggression latches even if no
                        // unit has been attacked.
                        if (compAI.game.level1.solarSystems[solarSystemIndex].systemTime > compAI.battleAggressionActivationTime)
                        {
                            battleAggressionActivated = true;
                        }
                    }

                    // Until activation, this branch writes nothing and runNormalBehavior stays
                    // true, so the model below runs as usual. After activation, fixed values
                    // replace the model on every call.
                    if (battleAggressionActivated == true)
                    {
                        // set max aggression, prepare for attacking - levels: short-term end-goal, confrontation still checks for total condition
                        runNormalBehavior = false;
                        currentAggression = 0.0f;
                        currentDefense = 0.0f;
                        currentConfrontation = 20.0f;
                        // These writes go to thisPlayerData.controlGroups directly, because no
                        // strategic-point pass runs on this path to set group confrontation.
                        for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
                        {
                            compAI.thisPlayerData.controlGroups[i].groupConfrontation = 20.0f;
                        }
                        currentMapControl = 1.0f;                        
                    }
                    

                }
                else if (compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString != "planetary system")
                {// elseif not a planetary system, just play super aggressive - levels: end goal, confrontation checks, group checks
                    // Systems without buildings that are neither battle-like nor a "planetary
                    // system" get the same fixed values as an activated battle: aggression 0,
                    // defense 0, confrontation 20.
                    runNormalBehavior = false;
                    currentAggression = 0.0f;
                    currentDefense = 0.0f;
                    currentConfrontation = 20.0f;
                    for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
                    {
                        compAI.thisPlayerData.controlGroups[i].groupConfrontation = 20.0f;
                    }
                    currentMapControl = 1.0f;
                }
                else if (compAI.game.level1.solarSystems[solarSystemIndex].systemTypeString == "planetary system")
                {// idle to play like a tycoon, take people out of their base, etc. - NOT confrontation check
                    // This profile differs from the one above only in aggression, which is 20
                    // instead of 0. Confrontation is also 20 and defense is 0.
                    runNormalBehavior = false;
                    currentAggression = 20.0f;
                    currentDefense = 0.0f;
                    currentConfrontation = 20.0f;
                    for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
                    {
                        compAI.thisPlayerData.controlGroups[i].groupConfrontation = 20.0f;
                    }
                    currentMapControl = 1.0f;
                }
            }


            // For the "system1" AI type, the values are reset to these constants and
            // runNormalBehavior is forced back on. The model then overwrites currentDefense and
            // currentAggression at its end, and it replaces currentConfrontation when both
            // strength totals are positive. The group confrontation of 20 set here is replaced in
            // the model's first group pass.
            if (compAI.typeOfAI == "system1")
            {// idle to play like a tycoon, take people out of their base, etc. - NOT confrontation check
                currentAggression = 1.0f;
                currentDefense = 5.0f;
                currentConfrontation = 1.0f;
                for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
                {
                    compAI.thisPlayerData.controlGroups[i].groupConfrontation = 20.0f;
                }
                currentMapControl = 1.0f;
                runNormalBehavior = true;
            }            
            
            // The model runs in stages. First it scores the threat to each own base, then it
            // compares friendly and enemy strength around enemy bases to get localAggression. Next
            // it compares overall strength to get currentConfrontation. Finally it runs two passes
            // over the control groups, one for confrontation and one for defense and aggression.
            if (runNormalBehavior)
            {
                // calculate aggression and defense levels
                float localAggression = 1.0f;
                float localDefense = 1.0f;
                float allEnemyStrength = 0.0f;
                float allFriendlyStrength = 0.0f;

                // allEnemyStrength and allFriendlyStrength are not reset for each base, so each
                // base's ratio uses sums that include every earlier base. localDefense ends up
                // holding the value from the last base processed.
                for (int i = 0; i < compAI.strategicAI.playerStrategicPoints.Count; i++)
                {
                    if (compAI.strategicAI.playerStrategicPoints[i].type == "playerBase")
                    {
                        float friendlyStrength = 0.0f;
                        float enemyStrength = 0.0f;
                        float allEnemyStrengthTemp = 0.0f;
                        for (int j = 0; j < compAI.strategicAI.enemyStrategicPoints.Count; j++)
                        {
                            if (compAI.strategicAI.enemyStrategicPoints[j].type == "enemyLocation")
                            {
                                float enemyStrengthTemp = 0.0f;
                                // This distance from the base to the enemy location's estimated
                                // position divides that location's whole strength further down, so
                                // nearer enemies weigh more.
                                float distance = Vector3.Distance(compAI.strategicAI.playerStrategicPoints[i].playerBase.position, compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.estimatedPosition);

                                // processes each detected enemy unit. If they're defenses, and it's a base not in this system, they don't matter
                                for (int k = 0; k < compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                                {
                                    var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.units[k].unit);

                                    // Units with isNonCombat set never add strength. Units with
                                    // isBaseDefense set count only when the location lies within
                                    // 300000 units of the base being scored.
                                    if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isNonCombat == false)
                                    {
                                        if (compAI.game.ActiveObjects[objectIndex].isBaseDefense == false || distance < 300000.0f)
                                        {
                                            // A fleet is scored by its contained ships, not by
                                            // itself. Each resolvable ship adds expValue times
                                            // currentHealth over maxHealth. For example, a ship
                                            // worth 100 at 40 of 80 health adds 50, and ids that
                                            // do not resolve add nothing.
                                            if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                            {
                                                for (int l = 0; l < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; l++)
                                                {
                                                    var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[l]);
                                                    if (thisObjectIndex != -1)
                                                    {
                                                        enemyStrengthTemp = enemyStrengthTemp + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                                    }
                                                }
                                            }
                                            else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                            {
                                                // Planets score planetModuleValue once per
                                                // connecting module, and only when the AI's own
                                                // system is a solar system. Otherwise a celestial
                                                // body falls through to the else branch and is
                                                // scored by its own health-weighted expValue.
                                                CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                                for (int m = 0; m < thisCelestialBody.connectingModules.Count; m++)
                                                {
                                                    enemyStrengthTemp = enemyStrengthTemp + compAI.planetModuleValue;
                                                }
                                            }
                                            else
                                            {
                                                enemyStrengthTemp = enemyStrengthTemp + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                            }
                                        }
                                    }

                                }
                                // sloppy, alrighty then
                                if (distance < 10000.0f)
                                {
                                    // The floor keeps nearby locations from dividing by a tiny
                                    // distance. For example, strength 500 at distance 2000 becomes
                                    // 500 / 10000 = 0.05, the same as if it were exactly 10000
                                    // units away.
                                    distance = 10000.0f;
                                }

                                // enemyStrength is the distance-weighted threat to this base.
                                // allEnemyStrengthTemp keeps the unweighted sum, which is stored
                                // on the base record as threatAmount.
                                enemyStrength = enemyStrength + (enemyStrengthTemp / distance);
                                allEnemyStrengthTemp = allEnemyStrengthTemp + enemyStrengthTemp;
                            }
                        }
                        allEnemyStrength = allEnemyStrength + enemyStrength;

                        float allFriendlyStrengthTemp = 0.0f;
                        for (int j = 0; j < compAI.strategicAI.playerStrategicPoints.Count; j++)
                        {
                            if (compAI.strategicAI.playerStrategicPoints[j].type == "controlGroup")
                            {
                                float friendlyStrengthTemp = 0.0f;
                                // Friendly strength is measured from the same base to each control
                                // group's groupPosition, using the same filters and scoring as the
                                // enemy side.
                                float distance = Vector3.Distance(compAI.strategicAI.playerStrategicPoints[i].playerBase.position, compAI.strategicAI.playerStrategicPoints[j].controlGroup.groupPosition);

                                // processes each friendly unit. If they're defenses, and it's a base not in this system, they don't matter
                                for (int k = 0; k < compAI.strategicAI.playerStrategicPoints[j].controlGroup.units.Count; k++)
                                {
                                    var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.playerStrategicPoints[j].controlGroup.units[k]);

                                    if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isNonCombat == false)
                                    {
                                        if (compAI.game.ActiveObjects[objectIndex].isBaseDefense == false || distance < 300000.0f)
                                        {
                                            if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                            {
                                                for (int l = 0; l < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; l++)
                                                {
                                                    var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[l]);
                                                    if (thisObjectIndex != -1)
                                                    {
                                                        friendlyStrengthTemp = friendlyStrengthTemp + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                                    }
                                                }
                                            }
                                            else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                            {
                                                CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                                for (int m = 0; m < thisCelestialBody.connectingModules.Count; m++)
                                                {
                                                    friendlyStrengthTemp = friendlyStrengthTemp + compAI.planetModuleValue;
                                                }
                                            }
                                            else
                                            {
                                                friendlyStrengthTemp = friendlyStrengthTemp + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                            }
                                        }
                                    }

                                }
                                // sloppy, alrighty then
                                if (distance < 10000.0f)
                                {
                                    distance = 10000.0f;
                                }

                                friendlyStrength = friendlyStrength + (friendlyStrengthTemp / distance);
                                allFriendlyStrengthTemp = allFriendlyStrengthTemp + friendlyStrengthTemp;
                            }
                        }
                        allFriendlyStrength = allFriendlyStrength + friendlyStrength;
 
                        // If there is no friendly strength at all, the ratio defaults to 10.
                        // Otherwise it is enemy over friendly, floored at 1. For example, enemy
                        // 0.3 against friendly 0.1 gives 3, while enemy 0.05 against friendly 0.1
                        // gives 0.5, which is raised to 1.
                        float defenseTemp = 10.0f;
                        if (allFriendlyStrength != 0.0f)
                        {
                            defenseTemp = allEnemyStrength / allFriendlyStrength;
                        }
                        if (defenseTemp < 1.0f)
                        {
                            defenseTemp = 1.0f;
                        }
                        localDefense = defenseTemp;
                        // The results go onto the base record whose commandUnit id matches this
                        // strategic point's playerBase id. Records with a null commandUnit are
                        // skipped, and if no record matches, the values are only kept in
                        // localDefense.
                        for (int j = 0; j < compAI.thisPlayerData.bases.Count; j++)
                        {
                            if (compAI.thisPlayerData.bases[j].commandUnit != null && compAI.thisPlayerData.bases[j].commandUnit.id == compAI.strategicAI.playerStrategicPoints[i].playerBase.id)
                            {
                                compAI.thisPlayerData.bases[j].threatResult = defenseTemp;
                                compAI.thisPlayerData.bases[j].threatLevel = allEnemyStrength;
                                compAI.thisPlayerData.bases[j].defenseLevel = allFriendlyStrength;
                                compAI.thisPlayerData.bases[j].threatAmount = allEnemyStrengthTemp;
                                compAI.thisPlayerData.bases[j].defenseAmount = allFriendlyStrengthTemp;
                            }
                        }
                    }
                }

                // These two totals accumulate across every enemy base location. localBaseDefense
                // stays 0 when there are no enemy bases, and the group passes below test that zero
                // value.
                float localBaseDefense = 0.0f;
                float localBaseAttack = 0.0f;

                for (int i = 0; i < compAI.strategicAI.enemyStrategicPoints.Count; i++)
                {
                    // Only enemy locations marked isBase enter this stage. For each one, the code
                    // measures friendly group strength and enemy strength weighted by distance
                    // from that base.
                    if (compAI.strategicAI.enemyStrategicPoints[i].type == "enemyLocation" && compAI.strategicAI.enemyStrategicPoints[i].enemyLocation.isBase == true)
                    {
                        float friendlyDefenseStrength = 0.0f;
                        float enemyAttackStrength = 0.0f;
                        for (int j = 0; j < compAI.strategicAI.playerStrategicPoints.Count; j++)
                        {
                            if (compAI.strategicAI.playerStrategicPoints[j].type == "controlGroup")
                            {
                                float friendlyDefenseStrengthTemp = 0.0f;
                                // Distances here are taken from the enemy base's estimated
                                // position to each control group, so friendly groups parked near
                                // the enemy base count most.
                                float distance = Vector3.Distance(compAI.strategicAI.enemyStrategicPoints[i].enemyLocation.estimatedPosition, compAI.strategicAI.playerStrategicPoints[j].controlGroup.groupPosition);

                                // processes each friendly unit. If they're defenses, and it's a base not in this system, they don't matter
                                for (int k = 0; k < compAI.strategicAI.playerStrategicPoints[j].controlGroup.units.Count; k++)
                                {
                                    var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.playerStrategicPoints[j].controlGroup.units[k]);

                                    if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isNonCombat == false)
                                    {
                                        if (compAI.game.ActiveObjects[objectIndex].isBaseDefense == false || distance < 300000.0f)
                                        {
                                            if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                            {
                                                for (int l = 0; l < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; l++)
                                                {
                                                    var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[l]);
                                                    if (thisObjectIndex != -1)
                                                    {
                                                        friendlyDefenseStrengthTemp = friendlyDefenseStrengthTemp + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                                    }
                                                }
                                            }
                                            else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                            {
                                                CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                                for (int m = 0; m < thisCelestialBody.connectingModules.Count; m++)
                                                {
                                                    friendlyDefenseStrengthTemp = friendlyDefenseStrengthTemp + compAI.planetModuleValue;
                                                }
                                            }
                                            else
                                            {
                                                friendlyDefenseStrengthTemp = friendlyDefenseStrengthTemp + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                            }
                                        }
                                    }

                                }
                                // sloppy, alrighty then
                                if (distance < 10000.0f)
                                {
                                    distance = 10000.0f;
                                }

                                friendlyDefenseStrength = friendlyDefenseStrength + (friendlyDefenseStrengthTemp / distance);
                            }
                        }
                        localBaseDefense = localBaseDefense + friendlyDefenseStrength;
                        
                        
                        // Every enemy location counts, including the base itself. The base's own
                        // distance is 0, which is raised to 10000, so its own units weigh most.
                        for (int j = 0; j < compAI.strategicAI.enemyStrategicPoints.Count; j++)
                        {
                            if (compAI.strategicAI.enemyStrategicPoints[j].type == "enemyLocation")
                            {
                                float enemyAttackStrengthTemp = 0.0f;
                                float distance = Vector3.Distance(compAI.strategicAI.enemyStrategicPoints[i].enemyLocation.estimatedPosition, compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.estimatedPosition);

                                // processes each detected enemy unit. If they're defenses, and it's a base not in this system, they don't matter
                                for (int k = 0; k < compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                                {
                                    var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.units[k].unit);

                                    if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isNonCombat == false)
                                    {
                                        if (compAI.game.ActiveObjects[objectIndex].isBaseDefense == false || distance < 300000.0f)
                                        {
                                            if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                            {
                                                for (int l = 0; l < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; l++)
                                                {
                                                    var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[l]);
                                                    if (thisObjectIndex != -1)
                                                    {
                                                        enemyAttackStrengthTemp = enemyAttackStrengthTemp + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                                    }
                                                }
                                            }
                                            else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                            {
                                                CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                                for (int m = 0; m < thisCelestialBody.connectingModules.Count; m++)
                                                {
                                                    enemyAttackStrengthTemp = enemyAttackStrengthTemp + compAI.planetModuleValue;
                                                }
                                            }
                                            else
                                            {
                                                enemyAttackStrengthTemp = enemyAttackStrengthTemp + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                            }
                                        }
                                    }

                                }
                                // sloppy, alrighty then
                                if (distance < 10000.0f)
                                {
                                    distance = 10000.0f;
                                }

                                enemyAttackStrength = enemyAttackStrength + (enemyAttackStrengthTemp / distance);
                            }
                        }
                        // After each enemy base, the running ratio of localBaseDefense to
                        // localBaseAttack is recomputed. It defaults to 10 when attack strength is
                        // zero and is floored at 1, so localAggression ends as the ratio over all
                        // enemy bases. With no enemy bases, it stays 1.
                        localBaseAttack = localBaseAttack + enemyAttackStrength;
                        
                        float defenseTemp = 10.0f;
                        if (localBaseAttack != 0.0f)
                        {
                            defenseTemp = localBaseDefense / localBaseAttack;
                        }
                        if (defenseTemp < 1.0f)
                        {
                            defenseTemp = 1.0f;
                        }
                        localAggression = defenseTemp;
                    }
                }

                // Both totals are reset here and recomputed without distance weighting, as plain
                // sums over every scouted enemy and every unit in this player's control groups.
                // The base-defense range filter is not applied in this stage.
                allEnemyStrength = 0.0f;
                allFriendlyStrength = 0.0f;


                // calculate aggression and defense levels
                for (int i = 0; i < compAI.allScoutedEnemies.Count; i++)
                {
                    var objectIndex = compAI.game.FindObjectWithIndex(compAI.allScoutedEnemies[i].unit);
                    if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isNonCombat == false)
                    {
                        if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                        {
                            for (int j = 0; j < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; j++)
                            {
                                var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[j]);
                                if (thisObjectIndex != -1)
                                {
                                    allEnemyStrength = allEnemyStrength + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                }
                            }
                        }
                        else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                        {
                            CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                            for (int j = 0; j < thisCelestialBody.connectingModules.Count; j++)
                            {
                                allEnemyStrength = allEnemyStrength + compAI.planetModuleValue;
                            }
                        }
                        else
                        {
                            allEnemyStrength = allEnemyStrength + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                        }
                    }

                }
                for (int i = 0; i < compAI.strategicAI.playerStrategicPoints.Count; i++)
                {
                    if (compAI.strategicAI.playerStrategicPoints[i].type == "controlGroup")
                    {
                        for (int j = 0; j < compAI.strategicAI.playerStrategicPoints[i].controlGroup.units.Count; j++)
                        {
                            var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.playerStrategicPoints[i].controlGroup.units[j]);
                            if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isNonCombat == false)
                            {
                                if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                {
                                    for (int k = 0; k < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; k++)
                                    {
                                        var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[k]);
                                        if (thisObjectIndex != -1)
                                        {
                                            allFriendlyStrength = allFriendlyStrength + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                        }
                                    }
                                }
                                else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                {
                                    CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                    for (int k = 0; k < thisCelestialBody.connectingModules.Count; k++)
                                    {
                                        allFriendlyStrength = allFriendlyStrength + compAI.planetModuleValue;
                                    }
                                }
                                else
                                {
                                    allFriendlyStrength = allFriendlyStrength + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                }
                            }
                        }
                    }
                }


                // armyStrength is published before any allied strength is added, so allied AIs
                // that read it get only this AI's own group strength.
                compAI.armyStrength = allFriendlyStrength;

                // An allied faction named "player" doubles allFriendlyStrength. An allied AI adds
                // its armyStrength, read from subSystemAI for "skirmish1" or from solarSystemAI
                // for "system1". Allies of any other AI type add nothing.
                for (int i = 0; i < compAI.game.level1.players.Count; i++)
                {
                    if (compAI.game.level1.players[i].factionName == "player")
                    {
                        if (compAI.game.level1.players[i].factionName != compAI.owner && compAI.game.level1.getPlayersRelationship(compAI.owner, compAI.game.level1.players[i].factionName) == "allies")
                        {
                            allFriendlyStrength = allFriendlyStrength + allFriendlyStrength;
                        }
                    }
                    else if (compAI.game.level1.players[i].factionName != compAI.owner && compAI.game.level1.getPlayersRelationship(compAI.owner, compAI.game.level1.players[i].factionName) == "allies")
                    {
                        if (compAI.typeOfAI == "skirmish1")
                        {
                            allFriendlyStrength = allFriendlyStrength + compAI.game.level1.players[i].subSystemAI.armyStrength;
                        }
                        if (compAI.typeOfAI == "system1")
                        {
                            allFriendlyStrength = allFriendlyStrength + compAI.game.level1.players[i].solarSystemAI.armyStrength;
                        }
                    }
                }
                // The global confrontation is recomputed only when both sides have strength.
                // Otherwise currentConfrontation keeps the value from an earlier step or an
                // earlier call.
                if (allFriendlyStrength > 0.0f && allEnemyStrength > 0.0f)
                {
                    int numberOfAllies = 0;
                    int numberOfAIs = 0;
                    for (int i = 0; i < compAI.game.level1.players.Count; i++)
                    {                        
                        // Only non-neutral, non-observer players other than this AI are counted.
                        // numberOfAllies counts those with team 0.
                        if (compAI.game.level1.players[i].factionName != "neutral" && compAI.game.level1.players[i].factionName != compAI.owner && compAI.game.level1.players[i].factionType != "observer")
                        {
                            numberOfAIs = numberOfAIs + 1;
                            if (compAI.game.level1.players[i].team == 0)
                            {
                                numberOfAllies = numberOfAllies + 1;
                            }
                        }
                    }
                    if (numberOfAllies == numberOfAIs && numberOfAllies > 1)
                    {
                        // When every counted player is on team 0 and there is more than one, enemy
                        // strength is divided by count × 0.9. For example, with three such
                        // players, E = 100 becomes 100 / 2.7 ≈ 37.
                        allEnemyStrength = allEnemyStrength / (float)((float)numberOfAllies * 0.9f);
                    }
                    // Friendly strength gets a 10% bias. The result is 1 plus the margin when
                    // ahead, giving a value in [1, 2), and the margin minus 1 when behind, giving
                    // a value below -1. For example, F = 100 becomes 110, and against E = 55 this
                    // gives 1.5. F = 50 becomes 55, and against E = 110 this gives (55 - 110) / 55
                    // - 1 = -2.
                    allFriendlyStrength = allFriendlyStrength * 1.1f;

                    if (allFriendlyStrength >= allEnemyStrength)
                    {
                        currentConfrontation = ((allFriendlyStrength - allEnemyStrength) / allFriendlyStrength) + 1.0f;
                    }
                    else
                    {
                        currentConfrontation = ((allFriendlyStrength - allEnemyStrength) / allFriendlyStrength) - 1.0f;
                    }
                }

                // set group-based aggressions
                for (int i = 0; i < compAI.strategicAI.playerStrategicPoints.Count; i++)
                {
                    // This first pass sets each group's groupConfrontation from the objects
                    // actually near it. The second pass below reads that value again when setting
                    // defense.
                    if (compAI.strategicAI.playerStrategicPoints[i].type == "controlGroup")
                    {

                        // standard confrontation check
                        float localConfrontation = 0.0f; // confrontation check of 0 means execute
                        float friendlyStrength = 0.0f;
                        float enemyStrength = 0.0f;
                        // The box spans ±400000 on x and z and ±100000 on y around the group. Any
                        // object whose owner relationship is not "enemies" is counted as friendly,
                        // which includes the group's own units and any non-combat objects.
                        BoundingBox localBox = new BoundingBox(compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupPosition - new Vector3(400000.0f, 100000.0f, 400000.0f), compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupPosition + new Vector3(400000.0f, 100000.0f, 400000.0f));
                        int localIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                        if (localIndex != -1)
                        {
                            List<GameObject> localObjects = compAI.game.level1.solarSystems[localIndex].objectGrid.FindObjectsInRange(localBox);
                            for (int j = 0; j < localObjects.Count; j++)
                            {
                                if (compAI.game.level1.getPlayersRelationship(compAI.owner, localObjects[j].owner) == "enemies")
                                {
                                    if (localObjects[j].typeOfObject == "fleet" || localObjects[j].typeOfObject == "tradeFleet")
                                    {
                                        for (int k = 0; k < localObjects[j].containedObjectIDs.Count; k++)
                                        {
                                            var objectIndex = compAI.game.FindObjectWithIndex(localObjects[j].containedObjectIDs[k]);
                                            if (objectIndex != -1)
                                            {
                                                enemyStrength = enemyStrength + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                            }
                                        }
                                    }
                                    else if (localObjects[j].isCelestialBody && thisSolarSystem.isSolarSystem)
                                    {
                                        CelestialBody thisCelestialBody = (CelestialBody)localObjects[j];
                                        // In this local check a planet adds planetBaseValue plus
                                        // planetModuleValue per module. The base-threat stages
                                        // above add only the module values.
                                        enemyStrength = enemyStrength + compAI.planetBaseValue;
                                        for (int k = 0; k < thisCelestialBody.connectingModules.Count; k++)
                                        {
                                            enemyStrength = enemyStrength + compAI.planetModuleValue;
                                        }
                                    }
                                    else
                                    {
                                        enemyStrength = enemyStrength + (localObjects[j].expValue * (localObjects[j].currentHealth / localObjects[j].maxHealth));
                                    }
                                }
                                else
                                {
                                    if (localObjects[j].typeOfObject == "fleet" || localObjects[j].typeOfObject == "tradeFleet")
                                    {
                                        for (int k = 0; k < localObjects[j].containedObjectIDs.Count; k++)
                                        {
                                            var objectIndex = compAI.game.FindObjectWithIndex(localObjects[j].containedObjectIDs[k]);
                                            if (objectIndex != -1)
                                            {
                                                friendlyStrength = friendlyStrength + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                            }
                                        }
                                    }
                                    else if (localObjects[j].isCelestialBody && thisSolarSystem.isSolarSystem)
                                    {
                                        CelestialBody thisCelestialBody = (CelestialBody)localObjects[j];
                                        friendlyStrength = friendlyStrength + compAI.planetBaseValue;
                                        for (int k = 0; k < thisCelestialBody.connectingModules.Count; k++)
                                        {
                                            friendlyStrength = friendlyStrength + compAI.planetModuleValue;
                                        }
                                    }
                                    else
                                    {
                                        friendlyStrength = friendlyStrength + (localObjects[j].expValue * (localObjects[j].currentHealth / localObjects[j].maxHealth));
                                    }
                                }
                            }
                        }
                        if (friendlyStrength > 0.0f && enemyStrength > 0.0f)
                        {
                            // The same biased formula as the global check, applied to strength
                            // inside the box, gives a value in [1, 2) when ahead and below -1 when
                            // behind.
                            friendlyStrength = friendlyStrength * 1.1f;

                            if (friendlyStrength >= enemyStrength)
                            {
                                localConfrontation = ((friendlyStrength - enemyStrength) / friendlyStrength) + 1.0f;
                            }
                            else
                            {
                                // A defensive group that is behind locally, when localBaseDefense
                                // is 0, never keeps a negative value. The computed figure is
                                // always below 1, so it becomes 7, or 20 when groupDefense is
                                // above 5. groupDefense here is the value left from the previous
                                // call.
                                if (compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense >= 1.0f && localBaseDefense == 0.0f)
                                {
                                    localConfrontation = ((friendlyStrength - enemyStrength) / friendlyStrength) - 1.0f;
                                    if (localConfrontation < 1.0f)
                                    {
                                        localConfrontation = 7.0f;
                                    }
                                    if (compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense > 5.0f)
                                    {
                                        localConfrontation = 20.0f;
                                    }
                                }
                                else
                                {
                                    // Otherwise a group that is behind keeps the negative value.
                                    // The comparison below then lets it replace the global
                                    // confrontation.
                                    localConfrontation = ((friendlyStrength - enemyStrength) / friendlyStrength) - 1.0f;
                                }
                            }
                        }
                        else if (friendlyStrength > 0.0f && compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense >= 1.0f && localBaseDefense == 0.0f)
                        {
                            if (localConfrontation < 1.0f)
                            {
                                localConfrontation = 7.0f;
                                compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupConfrontation = localConfrontation;
                            }
                            if (compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense > 5.0f)
                            {
                                localConfrontation = 20.0f;
                                compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupConfrontation = localConfrontation;
                            }
                        }

                        // A group takes its local value only when it is lower than the global
                        // value and an enemy is actually within its box. Otherwise it takes the
                        // global value.
                        if (localConfrontation < currentConfrontation && enemyStrength > 0.0f)
                        {
                            compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupConfrontation = localConfrontation;
                        }
                        else
                        {
                            compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupConfrontation = currentConfrontation; // this is duplicated to apply confrontation to groups on the second pass below
                        }
                    }
                }

                // set group-based aggressions
                for (int i = 0; i < compAI.strategicAI.playerStrategicPoints.Count; i++)
                {
                    // This second pass decides each group's defense and aggression. It looks for
                    // non-base enemy groups threatening an own base, and compares the route to
                    // that base with the routes to enemy bases.
                    if (compAI.strategicAI.playerStrategicPoints[i].type == "controlGroup")
                    {

                        // base defense calc score
                        float localDefenseRaw = 0.0f; // this controls defensive posture based on some confusing magic-like process
                        float friendlyNormalStrength = 0.0f;

                        // friendlyNormalStrength counts every resolvable unit in the group.
                        // Non-combat units are included here, and planets count with their base
                        // value.
                        for (int j = 0; j < compAI.strategicAI.playerStrategicPoints[i].controlGroup.units.Count; j++)
                        {
                            var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.playerStrategicPoints[i].controlGroup.units[j]);
                            if (objectIndex != -1)
                            {
                                if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                {
                                    for (int k = 0; k < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; k++)
                                    {
                                        var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[k]);
                                        if (thisObjectIndex != -1)
                                        {
                                            friendlyNormalStrength = friendlyNormalStrength + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                        }
                                    }
                                }
                                else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                {
                                    CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                    friendlyNormalStrength = friendlyNormalStrength + compAI.planetBaseValue;
                                    for (int k = 0; k < thisCelestialBody.connectingModules.Count; k++)
                                    {
                                        friendlyNormalStrength = friendlyNormalStrength + compAI.planetModuleValue;
                                    }
                                }
                                else
                                {
                                    friendlyNormalStrength = friendlyNormalStrength + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                }
                            }
                        }

                        float localConfrontationRaw = 0.0f;

                        bool attemptDefense = false;
                        int exploitableProfile = -1;
                        float exploitableEnemyValue = -1.0f;
                        float exploitableDistance = -1.0f;
                        float exploitableEnemyDefenseValue = -1.0f;
                        int bestResult = -1;
                        for (int j = 0; j < compAI.strategicAI.enemyStrategicPoints.Count; j++)
                        {
                            // Only enemy locations that are not bases are candidates for
                            // threatening an own base. Each one's raw strength is summed without
                            // any distance weighting.
                            if (compAI.strategicAI.enemyStrategicPoints[j].type == "enemyLocation" && compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.isBase == false)
                            {
                                float enemyNormalStrengthTemp = 0.0f;
                                for (int k = 0; k < compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                                {
                                    var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.units[k].unit);
                                    if (objectIndex != -1)
                                    {
                                        if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                        {
                                            for (int l = 0; l < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; l++)
                                            {
                                                var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[l]);
                                                if (thisObjectIndex != -1)
                                                {
                                                    enemyNormalStrengthTemp = enemyNormalStrengthTemp + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                                }
                                            }
                                        }
                                        else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                        {
                                            CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                            enemyNormalStrengthTemp = enemyNormalStrengthTemp + compAI.planetBaseValue;
                                            for (int l = 0; l < thisCelestialBody.connectingModules.Count; l++)
                                            {
                                                enemyNormalStrengthTemp = enemyNormalStrengthTemp + compAI.planetModuleValue;
                                            }
                                        }
                                        else
                                        {
                                            enemyNormalStrengthTemp = enemyNormalStrengthTemp + (compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth));
                                        }
                                    }
                                }

                                float personalComparisonResult = -1.0f;
                                int personalBestComparison = -1;
                                float personalEnemyValue = -1.0f;
                                float personalDistance = -1.0f;
                                for (int k = 0; k < compAI.strategicAI.playerStrategicPoints.Count; k++)
                                {
                                    if (compAI.strategicAI.playerStrategicPoints[k].type == "playerBase")
                                    {
                                        float enemyDefenseStrength = 0.0f;
                                        // For each own base, the code sums this AI's own
                                        // isBaseDefense objects in the same ±400000 / ±100000 box,
                                        // despite the variable name. Each one counts at a quarter
                                        // of its value.
                                        if (solarSystemIndex != -1)
                                        {
                                            BoundingBox localBox = new BoundingBox(compAI.strategicAI.playerStrategicPoints[k].playerBase.position - new Vector3(400000.0f, 100000.0f, 400000.0f), compAI.strategicAI.playerStrategicPoints[k].playerBase.position + new Vector3(400000.0f, 100000.0f, 400000.0f));
                                            List<GameObject> localObjects = compAI.game.level1.solarSystems[solarSystemIndex].objectGrid.FindObjectsInRange(localBox);
                                            for (int l = 0; l < localObjects.Count; l++)
                                            {
                                                if (compAI.owner == localObjects[l].owner && localObjects[l].isBaseDefense == true)
                                                {
                                                    if (localObjects[l].typeOfObject == "fleet" || localObjects[l].typeOfObject == "tradeFleet")
                                                    {
                                                        for (int m = 0; m < localObjects[l].containedObjectIDs.Count; m++)
                                                        {
                                                            var objectIndex = compAI.game.FindObjectWithIndex(localObjects[l].containedObjectIDs[m]);
                                                            if (objectIndex != -1)
                                                            {
                                                                enemyDefenseStrength = enemyDefenseStrength + ((compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth)) * 0.25f);
                                                            }
                                                        }
                                                    }
                                                    else if (localObjects[l].isCelestialBody && thisSolarSystem.isSolarSystem)
                                                    {
                                                        CelestialBody thisCelestialBody = (CelestialBody)localObjects[l];
                                                        for (int m = 0; m < thisCelestialBody.connectingModules.Count; m++)
                                                        {
                                                            enemyDefenseStrength = enemyDefenseStrength + (compAI.planetModuleValue * 0.25f);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        enemyDefenseStrength = enemyDefenseStrength + ((localObjects[l].expValue * (localObjects[l].currentHealth / localObjects[l].maxHealth)) * 0.25f);
                                                    }

                                                }
                                            }
                                        }

                                        float distance = Vector3.Distance(compAI.strategicAI.playerStrategicPoints[k].playerBase.position, compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.estimatedPosition);
                                        // Only own bases within 500000 units of the enemy location
                                        // are considered. If none is, personalBestComparison stays
                                        // -1 and the location's result is -1.
                                        if (distance < 500000.0f)
                                        {
                                            float enemyGroupValue = enemyNormalStrengthTemp;
                                            // The base's defenses are subtracted from the enemy
                                            // strength, floored at 0. The remainder × 1.5 is
                                            // divided by the distance. For example, enemy 3000
                                            // minus defense 1000 leaves 2000, and at distance
                                            // 100000 that gives 2000 × 1.5 / 100000 = 0.03.
                                            enemyGroupValue = enemyGroupValue - enemyDefenseStrength;
                                            if (enemyGroupValue < 0.0f)
                                            {
                                                enemyGroupValue = 0.0f;
                                            }
                                            float comparisonFactor = (((enemyGroupValue) * 1.5f)) / ((1.0f) * distance);
                                            if (personalBestComparison == -1 || comparisonFactor > personalComparisonResult)
                                            {
                                                personalBestComparison = k;
                                                personalComparisonResult = comparisonFactor;
                                                personalEnemyValue = enemyGroupValue;
                                                personalDistance = distance;
                                            }
                                        }
                                    }
                                }

                                // The first enemy location is always accepted, because bestResult
                                // starts at -1. Later locations replace it only with a higher
                                // factor. exploitableProfile can therefore stay -1 when the
                                // accepted location had no base in range.
                                if (bestResult == -1 || personalComparisonResult > exploitableEnemyValue)
                                {
                                    exploitableProfile = personalBestComparison;
                                    bestResult = j;
                                    exploitableEnemyValue = personalComparisonResult;
                                    exploitableDistance = personalDistance;
                                    exploitableEnemyDefenseValue = personalEnemyValue;
                                }                                
                                
                            }
                        }
                        bool defendBase = false;
                        // defendBase is set when this group holds more than half of
                        // allFriendlyStrength and the threatening enemy's remaining strength
                        // exceeds the group's own strength. allFriendlyStrength already includes
                        // any allied additions and the 1.1 bias at this point.
                        if (friendlyNormalStrength > allFriendlyStrength * 0.5f && exploitableEnemyDefenseValue > friendlyNormalStrength)
                        {
                            defendBase = true;
                        }
                            
                        // A threat triggers defense when its factor exceeds 0.25, or when
                        // defendBase is set. In either case the threat must also be within 1000000
                        // units of the base.
                        if (exploitableEnemyValue > 0.25 || defendBase == true)
                        {
                            if (exploitableDistance < 1000000.0f)
                            {
                                attemptDefense = true;                                
                            }
                        }

                        // check for a base that needs to be defended in range; defend it no matter what the parameters are at this point; the only thought is if it's worth the trouble

                        float bestDefenseLevel = -1.0f;
                        bool actuallyAttemptDefense = true;
                        if (exploitableProfile != -1)
                        {
                            // This is the group's distance to the threatened own base. It is
                            // compared below against the scaled distance to the nearest qualifying
                            // enemy base.
                            float distance = Vector3.Distance(compAI.strategicAI.playerStrategicPoints[exploitableProfile].playerBase.position, compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupPosition);
                            float baseLevel = 0.0f;
                            if (solarSystemIndex != -1)
                            {
                                BoundingBox localBox = new BoundingBox(compAI.strategicAI.playerStrategicPoints[exploitableProfile].playerBase.position - new Vector3(400000.0f, 100000.0f, 400000.0f), compAI.strategicAI.playerStrategicPoints[exploitableProfile].playerBase.position + new Vector3(400000.0f, 100000.0f, 400000.0f));
                                List<GameObject> localObjects = compAI.game.level1.solarSystems[solarSystemIndex].objectGrid.FindObjectsInRange(localBox);
                                for (int k = 0; k < localObjects.Count; k++)
                                {
                                    // baseLevel sums this AI's non-combat, non-colony objects near
                                    // the threatened base. Loose objects add their full expValue
                                    // with no health factor, unlike the other stages.
                                    if (compAI.owner == localObjects[k].owner && localObjects[k].isNonCombat == true && localObjects[k].isColony == false)
                                    {
                                        if (localObjects[k].typeOfObject == "fleet" || localObjects[k].typeOfObject == "tradeFleet")
                                        {
                                            for (int l = 0; l < localObjects[k].containedObjectIDs.Count; l++)
                                            {
                                                var objectIndex = compAI.game.FindObjectWithIndex(localObjects[k].containedObjectIDs[l]);
                                                if (objectIndex != -1)
                                                {
                                                    baseLevel = baseLevel + ((compAI.game.ActiveObjects[objectIndex].expValue * (compAI.game.ActiveObjects[objectIndex].currentHealth / compAI.game.ActiveObjects[objectIndex].maxHealth)));
                                                }
                                            }
                                        }
                                        else if (localObjects[k].isCelestialBody && thisSolarSystem.isSolarSystem)
                                        {
                                            CelestialBody thisCelestialBody = (CelestialBody)localObjects[k];
                                            baseLevel = baseLevel + (compAI.planetBaseValue);
                                            for (int l = 0; l < thisCelestialBody.connectingModules.Count; l++)
                                            {
                                                baseLevel = baseLevel + compAI.planetModuleValue;
                                            }
                                        }
                                        else
                                        {
                                            baseLevel = baseLevel + (localObjects[k].expValue);
                                        }

                                    }
                                }
                            }
                            
                            for (int k = 0; k < compAI.strategicAI.enemyStrategicPoints.Count; k++)
                            {
                                if (compAI.strategicAI.enemyStrategicPoints[k].type == "enemyLocation" && compAI.strategicAI.enemyStrategicPoints[k].enemyLocation.isBase == true)
                                {                                    
                                    bool isValidBase = true;
                                    for (int l = 0; l < compAI.strategicAI.enemyStrategicPoints[k].enemyLocation.units.Count; l++)
                                    {
                                        var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.enemyStrategicPoints[k].enemyLocation.units[l].unit);
                                        // A location is handled below only if at least one of its
                                        // units is a non-colony building. Its isValidBase flag is
                                        // then false.
                                        if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isBuilding == true && compAI.game.ActiveObjects[objectIndex].isColony == false)
                                        {
                                            isValidBase = false;
                                        }
                                    }

                                    if (isValidBase == false)
                                    {
                                        float distFromDef = Vector3.Distance(compAI.strategicAI.enemyStrategicPoints[k].enemyLocation.estimatedPosition, compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupPosition);
                                        float defMultiplier = 1.0f;
                                        float baseMath = 0.0f;
                                        for (int l = 0; l < compAI.strategicAI.enemyStrategicPoints[k].enemyLocation.units.Count; l++)
                                        {
                                            var objectIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.enemyStrategicPoints[k].enemyLocation.units[l].unit);
                                            if (objectIndex != -1 && compAI.game.ActiveObjects[objectIndex].isNonCombat == true)
                                            {
                                                if (compAI.game.ActiveObjects[objectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[objectIndex].typeOfObject == "tradeFleet")
                                                {
                                                    for (int m = 0; m < compAI.game.ActiveObjects[objectIndex].containedObjectIDs.Count; m++)
                                                    {
                                                        var thisObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[objectIndex].containedObjectIDs[m]);
                                                        if (thisObjectIndex != -1)
                                                        {
                                                            friendlyNormalStrength = friendlyNormalStrength + (compAI.game.ActiveObjects[thisObjectIndex].expValue * (compAI.game.ActiveObjects[thisObjectIndex].currentHealth / compAI.game.ActiveObjects[thisObjectIndex].maxHealth));
                                                        }
                                                    }
                                                }
                                                else if (compAI.game.ActiveObjects[objectIndex].isCelestialBody && thisSolarSystem.isSolarSystem)
                                                {
                                                    CelestialBody thisCelestialBody = (CelestialBody)compAI.game.ActiveObjects[objectIndex];
                                                    friendlyNormalStrength = friendlyNormalStrength + compAI.planetBaseValue;
                                                    for (int m = 0; m < thisCelestialBody.connectingModules.Count; m++)
                                                    {
                                                        friendlyNormalStrength = friendlyNormalStrength + compAI.planetModuleValue;
                                                    }
                                                }
                                                else
                                                {
                                                    // baseMath sums the expValue of the location's
                                                    // non-combat units that are neither fleets nor
                                                    // scored planets. Non-combat fleets and planets
                                                    // there add to friendlyNormalStrength instead.
                                                    baseMath = baseMath + compAI.game.ActiveObjects[objectIndex].expValue;
                                                }

                                            }
                                        }
                                        if (baseMath > 0.0f)
                                        {
                                            // The multiplier is own base value over enemy base
                                            // value, clamped to [0.5, 8]. For example, baseLevel
                                            // 400 against baseMath 100 gives 4, so an enemy base
                                            // 40000 units away is treated as 160000 away. The
                                            // smallest scaled distance is kept.
                                            defMultiplier = baseLevel / baseMath;
                                        }
                                        if (defMultiplier < 0.5f)
                                        {
                                            defMultiplier = 0.5f;
                                        }
                                        if (defMultiplier > 8.0f)
                                        {
                                            defMultiplier = 8.0f;
                                        }
                                        distFromDef = distFromDef * defMultiplier;
                                        if (bestDefenseLevel == -1.0f || bestDefenseLevel > distFromDef)
                                        {
                                            bestDefenseLevel = distFromDef;
                                        }
                                    }
                                }
                            }

                            // If the group is nearer its threatened base than the best scaled
                            // enemy-base distance, actuallyAttemptDefense is cleared. That sends
                            // the group into the defensive posture below instead of the aggression
                            // boost.
                            if (distance < bestDefenseLevel && bestDefenseLevel != -1.0f)
                            {
                                actuallyAttemptDefense = false;
                            }
                        }
                        // Without a detected threat, neither the posture change nor the aggression
                        // boost applies.
                        if (attemptDefense == false)
                        {
                            actuallyAttemptDefense = false;
                        }

                        if (attemptDefense == true)
                        {
                            // A detected threat raises raw defense to 2. Defense rises further to
                            // 5, with confrontation 20, when the threat stands but
                            // actuallyAttemptDefense has been cleared.
                            localDefenseRaw = 2.0f;
                        }
                        // When localBaseDefense is 0, there are no enemy bases or no friendly
                        // strength near them. The aggression boost is then ruled out, so any
                        // detected threat leads to the defensive values.
                        if (localBaseDefense == 0.0f)
                        {
                            actuallyAttemptDefense = false;
                        }
                        if (attemptDefense == true && actuallyAttemptDefense == false)
                        {
                            localDefenseRaw = 5.0f;
                            localConfrontationRaw = 20.0f;
                        }
                        // localDefense is at least 1, so raw 2 wins only when the base-threat
                        // ratio is below 2, and raw 5 only when it is below 5. The group's
                        // confrontation becomes the larger of the raw value and
                        // currentConfrontation. When raw defense loses, confrontation keeps the
                        // value from the first pass.
                        if (localDefenseRaw > localDefense)
                        {
                            compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense = localDefenseRaw;
                            if (localConfrontationRaw > currentConfrontation)
                            {
                                compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupConfrontation = localConfrontationRaw;
                            }
                            else
                            {
                                compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupConfrontation = currentConfrontation;
                            }
                        }
                        else
                        {
                            compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense = localDefense;
                        }

                        // check two checks below on which should be highest - defense or aggression because control groups have defensive status not mapped out for them at an abstraction layer
                        float localAggressionRaw = 0.0f; // this controls aggression based on the enemy's defensive posture
                        

                        if (actuallyAttemptDefense == true)
                        {
                            localAggressionRaw = compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense * 2.0f; // cancels out defenses being this high when invalid; must be explicit
                            // With the floor, a groupDefense of 2 gives 4, which is raised to 10,
                            // while a groupDefense of 8 gives 16.
                            if (localAggressionRaw < 10.0f)
                            {
                                localAggressionRaw = 10.0f;
                            }

                            int numberPlayerBases = 0;
                            int numberEnemyBases = 0;
                            for (int j = 0; j < compAI.strategicAI.playerStrategicPoints.Count; j++)
                            {
                                if (compAI.strategicAI.playerStrategicPoints[j].type == "playerBase")
                                {
                                    numberPlayerBases = numberPlayerBases + 1;
                                }
                            }
                            for (int j = 0; j < compAI.strategicAI.enemyStrategicPoints.Count; j++)
                            {
                                if (compAI.strategicAI.enemyStrategicPoints[j].type == "enemyLocation" && compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.isBase == true)
                                {
                                    numberEnemyBases = numberEnemyBases + 1;
                                }
                            }
                            // bestResult is the non-base enemy location chosen above. The group's
                            // defense drops back to 1 when this AI has exactly one base, or when
                            // it has fewer bases than the enemy and is more than 1.5 ×
                            // bestDefenseLevel from that location. Because && binds tighter than
                            // ||, the single-base case alone is enough.
                            if (bestResult != -1)
                            {
                                float distFromDef = Vector3.Distance(compAI.strategicAI.enemyStrategicPoints[bestResult].enemyLocation.estimatedPosition, compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupPosition);
                                if (numberPlayerBases == 1 || numberPlayerBases < numberEnemyBases && distFromDef > bestDefenseLevel * 1.5f)
                                {
                                    compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupDefense = 1.0f;
                                }
                            }                            
                        }

                        // The group's aggression is the larger of the boost and localAggression.
                        // Without the boost, localAggressionRaw stays 0, so groups take the
                        // enemy-base ratio.
                        if (localAggressionRaw > localAggression)
                        {
                            compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupAggression = localAggressionRaw;
                        }
                        else
                        {
                            compAI.strategicAI.playerStrategicPoints[i].controlGroup.groupAggression = localAggression;
                        }
                    }
                }

                // currentDefense ends as the ratio from the last own base processed.
                // currentAggression ends as the last enemy-base ratio, and both are 1 when there
                // were no such points.
                currentDefense = localDefense;
                currentAggression = localAggression;
            }
        }

        public void AnalyzeEnemyBehavior()
        {
            
        }

        // this simply checks for and corrects any invalid settings that could lead to situations with heavy trouble flow
        public void SetControlGroupBehaviors()
        {
            // For each group in thisPlayerData.controlGroups, map control is overwritten with
            // currentMapControl, then each value is clamped to compAI's minimum and maximum in
            // that order. For example, a confrontation of 20 against a maximum of 10 becomes 10.
            for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
            {
                compAI.thisPlayerData.controlGroups[i].groupMapControl = currentMapControl;
                if (compAI.thisPlayerData.controlGroups[i].groupAggression < compAI.minimumAggression)
                {
                    compAI.thisPlayerData.controlGroups[i].groupAggression = compAI.minimumAggression;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupDefense < compAI.minimumDefense)
                {
                    compAI.thisPlayerData.controlGroups[i].groupDefense = compAI.minimumDefense;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupConfrontation < compAI.minimumConfrontation)
                {
                    compAI.thisPlayerData.controlGroups[i].groupConfrontation = compAI.minimumConfrontation;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupMapControl < compAI.minimumMapControl)
                {
                    compAI.thisPlayerData.controlGroups[i].groupMapControl = compAI.minimumMapControl;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupAggression > compAI.maximumAggression)
                {
                    compAI.thisPlayerData.controlGroups[i].groupAggression = compAI.maximumAggression;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupDefense > compAI.maximumDefense)
                {
                    compAI.thisPlayerData.controlGroups[i].groupDefense = compAI.maximumDefense;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupConfrontation > compAI.maximumConfrontation)
                {
                    compAI.thisPlayerData.controlGroups[i].groupConfrontation = compAI.maximumConfrontation;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupMapControl > compAI.maximumMapControl)
                {
                    compAI.thisPlayerData.controlGroups[i].groupMapControl = compAI.maximumMapControl;
                }
                // These two floors are applied after the maximum clamps, so they win whenever they
                // are higher. For example, with maximumConfrontation 10 and
                // maxSupplyMinConfrontation 12, a group ends at 12.
                if (compAI.thisPlayerData.controlGroups[i].groupConfrontation < compAI.maxSupplyMinConfrontation)
                {
                    compAI.thisPlayerData.controlGroups[i].groupConfrontation = compAI.maxSupplyMinConfrontation;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupAggression < compAI.maxSupplyMinAggression)
                {
                    compAI.thisPlayerData.controlGroups[i].groupAggression = compAI.maxSupplyMinAggression;
                }
            }


        }
    }
}
