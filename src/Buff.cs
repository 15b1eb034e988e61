/*
 * Describes one serializable buff: its timing, cooldown, ability targeting and range, energy cost,
 * display flags, strengths and target unit IDs. CopyObject produces an independent duplicate of
 * all of these.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    [Serializable()] 
    public class Buff
    {
        //must declare new instances for every buff member added or will not copy
        public string type = "null";
        public float time = 0;
        public float maxTime = 0;
        public bool infiniteTime = false;
        public bool displaysCircle = true;
        public float cooldownTimer = 0;
        public float cooldownTimerMax = 1;
        public bool firesProjectile = false;
        public bool grantsAbility = false;
        public float groundCursorSize = 50000;
        public string groundCursorFilename = "M\\microwaveTargetCircle";

        public bool useUnitMaxRange = true;
        public float abilityMaxRangeMultiplier = 1;
        public float abilityRange = 150000;

        public float abilityEnergyCost = 0;
        public bool displayInBuffList = false;
        public bool isTechBuff = false;
        public bool appliesToWeapons = false;
        public bool displayEffect = false;
        public float strength = 1;
        public float strength2 = 1;
        public int sourceObjectID = -1;
        public Vector3 direction = new Vector3(1, 0, 0);
        public List<int> targetUnits = new List<int>();

        /// <summary>
        /// Copies every field into a fresh Buff. Strings are immutable and Vector3 is a struct, so
        /// plain assignment gives the copy its own values. Only targetUnits, a reference-type list,
        /// needs the element loop below so the two buffs don't share it.
        /// </summary>
        public Buff CopyObject()
        {            
            Buff newBuff = new Buff();
            newBuff.type = this.type;
            newBuff.time = this.time;
            newBuff.maxTime = this.maxTime;
            newBuff.infiniteTime = this.infiniteTime;
            newBuff.displaysCircle = this.displaysCircle;
            newBuff.cooldownTimer = this.cooldownTimer;
            newBuff.cooldownTimerMax = this.cooldownTimerMax;
            newBuff.firesProjectile = this.firesProjectile;
            newBuff.grantsAbility = this.grantsAbility;
            newBuff.groundCursorSize = this.groundCursorSize;
            newBuff.groundCursorFilename = this.groundCursorFilename;
            newBuff.useUnitMaxRange = this.useUnitMaxRange;
            newBuff.abilityMaxRangeMultiplier = this.abilityMaxRangeMultiplier;
            newBuff.abilityRange = this.abilityRange;
            newBuff.abilityEnergyCost = this.abilityEnergyCost;
            newBuff.displayInBuffList = this.displayInBuffList;
            newBuff.isTechBuff = this.isTechBuff;
            newBuff.appliesToWeapons = this.appliesToWeapons;
            newBuff.displayEffect = this.displayEffect;
            newBuff.strength = this.strength;
            newBuff.strength2 = this.strength2;
            newBuff.sourceObjectID = this.sourceObjectID;
            newBuff.direction = this.direction;
            // Each ID is added to the new buff's own list, so later changes to either buff's
            // targetUnits leave the other alone; an empty source list yields an empty copy.
            for (int i = 0; i < this.targetUnits.Count; i++)
            {
                newBuff.targetUnits.Add(this.targetUnits[i]);
            }
            return newBuff;
        }

    }
}
