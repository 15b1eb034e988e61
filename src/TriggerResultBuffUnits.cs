/*
 * Applies or removes one buff type on the watched units in a single pass, then marks itself
 * satisfied. Both ID lists can be refreshed from their pickers first: the first picker chooses the
 * buffed units, and the second fills selectedIDs2, the target list each buff receives. SetBuff
 * copies all of this result's buff settings onto a buff, whether it is new or already present.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Gives the units in selectedIDs the buff buffType (strength, strength2, buffMaxTime
    /// seconds or buffInfiniteTime); a unit that has it already gets it refreshed. A
    /// "transferDamage" buff passes damage on to the units picked by triggerUpdateSelectedIDs2.
    /// With removeBuff the buff is taken off instead (every copy with removeAllBuffsOfType).
    /// </summary>
    [Serializable]
    public class TriggerResultBuffUnits : TriggerResult
    {
        public string buffType = "";
        public float buffStrength;
        public float buffStrength2;
        public float buffMaxTime;
        public bool buffInfiniteTime;
        public bool displaysCircle = true;
        public bool removeBuff;
        public bool removeAllBuffsOfType;
        public List<int> selectedIDs2 = new List<int>();
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();
        public bool updateSelectedIDs2;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs2 = new TriggerUpdateSelectedIDs();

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
                    // Replaces the buffed-unit list with a copy of the picker's result.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                if (updateSelectedIDs2)
                {
                    triggerUpdateSelectedIDs2.selectedIDs.Clear();
                    triggerUpdateSelectedIDs2.UpdateSelectedIDs(game);
                    // Replaces the damage-target list the same way. It is refreshed before any
                    // buff is set, so SetBuff sees the new targets.
                    selectedIDs2 = new List<int>(triggerUpdateSelectedIDs2.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // IDs that are no longer found are skipped. Found units get no health check.
                    if (index == -1)
                    {
                        continue;
                    }
                    GameObject unit = game.ActiveObjects[index];
                    if (removeBuff)
                    {
                        // Walking backwards keeps the indices of buffs not yet visited valid after
                        // RemoveAt.
                        for (int j = unit.buffs.Count - 1; j >= 0; j--)
                        {
                            if (unit.buffs[j].type == buffType)
                            {
                                unit.buffs.RemoveAt(j);
                                if (!removeAllBuffsOfType)
                                {
                                    // Setting j to -1 ends the loop after its decrement, so only
                                    // the copy with the highest index is removed. For buffs [A, X,
                                    // B, X], removing X without removeAllBuffsOfType takes out the
                                    // X at index 3.
                                    j = -1;
                                }
                            }
                        }
                    }
                    else
                    {
                        // As the armor boost module does: one buff of a type per unit.
                        bool alreadyHasBuff = false;
                        // Every existing copy of the type is refreshed, and no new copy is added
                        // while one exists.
                        for (int j = 0; j < unit.buffs.Count; j++)
                        {
                            if (unit.buffs[j].type == buffType)
                            {
                                alreadyHasBuff = true;
                                // Refreshing resets time to buffMaxTime, so a running buff starts
                                // its full duration again.
                                SetBuff(unit.buffs[j]);
                            }
                        }
                        if (!alreadyHasBuff)
                        {
                            Buff newBuff = new Buff();
                            newBuff.type = buffType;
                            SetBuff(newBuff);
                            unit.buffs.Add(newBuff);
                        }
                    }
                }
                // Marking satisfied after one pass means the buff is applied once per activation,
                // not on every update.
                state = "satisfied";
            }
            base.Update(game);
        }

        /// <summary>
        /// time and maxTime both get buffMaxTime, so the buff starts full. Each buff receives its
        /// own copy of selectedIDs2, so replacing or changing that list later does not reach buffs
        /// already set.
        /// </summary>
        private void SetBuff(Buff buff)
        {
            buff.strength = buffStrength;
            buff.strength2 = buffStrength2;
            buff.time = buffMaxTime;
            buff.maxTime = buffMaxTime;
            buff.infiniteTime = buffInfiniteTime;
            buff.displaysCircle = displaysCircle;
            buff.targetUnits = new List<int>(selectedIDs2);
        }
    }
}
