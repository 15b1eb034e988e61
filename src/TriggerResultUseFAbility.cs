/*
 * Fires the ability of each selected module once. The first Update optionally refreshes
 * selectedIDs, builds a target point for each module and writes it to the module and all its
 * weapons, arms the charge and firing timers, sets superWeaponToldToFire and then marks the state
 * satisfied. The target starts as position, is replaced by the module's own position with
 * targetSelf, then by the group search, and is finally jittered. Later calls only reach the base
 * Update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Makes the flagship ability modules in selectedIDs use their ability: abilityType picks
    /// what a fighter bay launches, abilityTypeString a named barrage (for example proximity
    /// mines). The target is the module itself (targetSelf) or position, moved at random by up to
    /// randomPositionRange, or the strongest group of targetPlayers above targetGroupThreshold.
    /// With displayAreaCircle a warning circle marks the target first.
    /// </summary>
    [Serializable]
    public class TriggerResultUseFAbility : TriggerResult
    {
        public int abilityType;
        public string abilityTypeString = "null";
        public bool hasCustomChargeTimer;
        public float abilityModuleChargeTimer;
        public bool targetSelf;
        public Vector3 position = new Vector3(0, 0, 0);
        public float randomPositionRange;
        public bool targetNearestSignificantGroup;
        public float targetGroupThreshold;
        public List<string> targetPlayers = new List<string>();
        public bool displayAreaCircle;
        public float areaCircleRadius;
        public float areaCircleTimer;
        public float growthTime;
        public float fadeOutTime;
        public bool hasFollowTimeLimit;
        public float followTimeLimit;
        public Vector3 markerColor = new Vector3(1, 0, 0);
        public bool markerFollowsUnit;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                // One generator per Update, seeded from the game, is shared by all modules, so
                // each module gets its own offset while the whole sequence still follows the seed.
                Random rand = new Random(game.RandomSeed());
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index == -1)
                    {
                        continue;
                    }
                    GameObject module = game.ActiveObjects[index];
                    Vector3 target = position;
                    if (targetSelf)
                    {
                        target = module.position;
                    }
                    if (targetNearestSignificantGroup)
                    {
                        // The target chosen so far is passed into the search as its last argument.
                        target = TriggerResultFireSW.FindSignificantGroup(game, module, targetPlayers, targetGroupThreshold, true, target);
                    }
                    if (randomPositionRange > 0)
                    {
                        // Jitter is applied in X and Z only, each axis uniform within plus or
                        // minus randomPositionRange, which gives a square area. For example, a
                        // range of 1000 and a draw of 0.75 give (0.75*2-1)*1000 = 500.
                        target += new Vector3((float)(rand.NextDouble() * 2 - 1) * randomPositionRange, 0, (float)(rand.NextDouble() * 2 - 1) * randomPositionRange);
                    }
                    module.abilityModuleType = abilityType;
                    // The string "null" leaves the module's current typeOfAbilitySelected
                    // unchanged.
                    if (abilityTypeString != "null")
                    {
                        module.typeOfAbilitySelected = abilityTypeString;
                    }
                    module.groundTargetPosition = target;
                    // Each weapon is given the same ground target as the module.
                    for (int j = 0; j < module.Weapons.Count; j++)
                    {
                        module.Weapons[j].groundTargetPosition = target;
                    }
                    // As the ability button does: the module charges, then fires.
                    module.abilityModuleChargeTimer = module.abilityModuleChargeTimerMax;
                    if (hasCustomChargeTimer)
                    {
                        // With hasCustomChargeTimer, the trigger's own value replaces the module's
                        // maximum as the starting charge time.
                        module.abilityModuleChargeTimer = abilityModuleChargeTimer;
                    }
                    module.abilityModuleFiringTimer = module.abilityModuleFiringTimerMax;
                    // The flag is set only after both timers are armed.
                    module.superWeaponToldToFire = true;
                    if (displayAreaCircle)
                    {
                        // A value of -1 keeps the circle at the target point; with
                        // markerFollowsUnit, the module's id is passed instead.
                        int followID = -1;
                        if (markerFollowsUnit)
                        {
                            followID = module.id;
                        }
                        TriggerResultSpawnEffect.AddAreaCircle(game, module.currentSystem, target, areaCircleRadius, areaCircleTimer, growthTime, fadeOutTime, markerColor, 1, followID, hasFollowTimeLimit, followTimeLimit);
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
