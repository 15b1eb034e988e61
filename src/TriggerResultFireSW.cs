/*
 * Sends a set of super weapon objects a firing order in a single update. It can first refresh
 * selectedIDs through the helper. For each weapon that still exists it picks a target point and
 * sets the laser modes when the object is a ModuleSuperLaser. It then writes the point into the
 * object and into each of its weapons. FindSignificantGroup is static and loops over every active
 * object inside a loop over every active object, so its cost grows with the square of the object
 * count. After the loop the result is marked satisfied, so later updates only reach base.Update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Fires the super weapons in selectedIDs (for example a super laser, as a wide or planet
    /// laser) at targetPosition, or with targetNearestSignificantGroup at the strongest
    /// (prioritizeByStrength) or nearest (prioritizeByDist) group of units of targetPlayers.
    /// </summary>
    [Serializable]
    public class TriggerResultFireSW : TriggerResult
    {
        /// <summary>
        /// Used as the target as it stands unless targetNearestSignificantGroup is set; even then
        /// it is the fallback when no group qualifies.
        /// </summary>
        public Vector3 targetPosition = new Vector3(0, 0, 0);
        public bool firesWithoutDirectionTarget;
        public bool firingPlanetLaser;
        public bool firingWideLaser;
        public bool targetNearestSignificantGroup;
        public List<string> targetPlayers = new List<string>();
        /// <summary>
        /// Strength decides only when prioritizeByStrength is set and this is cleared. With both
        /// true, and this one is true by default, the nearest group wins.
        /// </summary>
        public bool prioritizeByDist = true;
        public bool prioritizeByStrength;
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
                    // The helper's list is emptied before it is rebuilt, then copied into a new
                    // list so selectedIDs doesn't share the helper's list.
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    // -1 means the id has no active object. That weapon is skipped and the rest
                    // still fire.
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index == -1)
                    {
                        continue;
                    }
                    GameObject weapon = game.ActiveObjects[index];
                    Vector3 target = targetPosition;
                    if (targetNearestSignificantGroup)
                    {
                        // A threshold of 0 lets the group of any living unit qualify. The search
                        // runs again for each weapon because distance and system are measured from
                        // that shooter.
                        target = FindSignificantGroup(game, weapon, targetPlayers, 0, prioritizeByStrength && !prioritizeByDist, target);
                    }
                    if (weapon is ModuleSuperLaser)
                    {
                        ModuleSuperLaser superLaser = (ModuleSuperLaser)weapon;
                        // Each firing sets rotatingLaser and both laser modes, so no value from an
                        // earlier order carries over.
                        superLaser.rotatingLaser = false;
                        superLaser.firingWideLaser = firingWideLaser;
                        superLaser.firingPlanetLaser = firingPlanetLaser;
                    }
                    // As the player fires a super weapon at a picked point.
                    for (int j = 0; j < weapon.Weapons.Count; j++)
                    {
                        weapon.Weapons[j].superWeaponFiring = true;
                        weapon.Weapons[j].groundTargetPosition = target;
                    }
                    weapon.superWeaponFireWithoutTarget = firesWithoutDirectionTarget;
                    // The target goes both on the object and on every one of its weapons, with
                    // groundTargetActivated cleared and superWeaponToldToFire set.
                    weapon.groundTargetActivated = false;
                    weapon.superWeaponToldToFire = true;
                    weapon.groundTargetPosition = target;
                }
                state = "satisfied";
            }
            base.Update(game);
        }

        /// <summary>
        /// The position of the unit of players in the shooter's system that has the most
        /// strength (the summed maximum health of the units within 100000 of it) above
        /// threshold, or with byStrength false the nearest such unit; fallback when none.
        /// </summary>
        public static Vector3 FindSignificantGroup(Game1 game, GameObject shooter, List<string> players, float threshold, bool byStrength, Vector3 fallback)
        {
            Vector3 best = fallback;
            // bestValue starts at 0, but found makes the first qualifying unit win whatever its
            // value. This matters because distance values are negative.
            float bestValue = 0;
            bool found = false;
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                GameObject unit = game.ActiveObjects[i];
                if (!players.Contains(unit.owner) || unit.currentHealth <= 0 || unit.isCelestialBody || unit.currentSystem != shooter.currentSystem)
                {
                    continue;
                }
                float strength = 0;
                for (int j = 0; j < game.ActiveObjects.Count; j++)
                {
                    // The total counts every object of the unit's owner in its system within
                    // 100000, the unit itself included, with no health or kind check on them.
                    if (game.ActiveObjects[j].owner == unit.owner && game.ActiveObjects[j].currentSystem == unit.currentSystem && Vector3.Distance(game.ActiveObjects[j].position, unit.position) < 100000)
                    {
                        strength += game.ActiveObjects[j].maxHealth;
                    }
                }
                if (strength < threshold)
                {
                    continue;
                }
                // Distance is negated so that the larger value is the better pick. With units 300
                // and 500 away the values are -300 and -500, so the unit at 300 wins; on a tie the
                // earlier unit is kept.
                float value = byStrength ? strength : -Vector3.Distance(unit.position, shooter.position);
                if (!found || value > bestValue)
                {
                    best = unit.position;
                    bestValue = value;
                    found = true;
                }
            }
            return best;
        }
    }
}
