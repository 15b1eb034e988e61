/*
 * Plain data holders: CompDesiredArmyData keeps a list of CompDesiredUnitTypePercent entries, and
 * CompBuildOrderObjectCondition groups a timer, required unit types, ore and credit amounts and a
 * tech level.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Xml.Serialization;


namespace EmpyreanFrontier
{
    public class CompDesiredArmyData
    {
        public List<CompDesiredUnitTypePercent> unitTypes = new List<CompDesiredUnitTypePercent>();

        public CompDesiredArmyData()
        {
            
        }
    }

    [Serializable()]
    public class CompBuildOrderObjectCondition
    {
        public bool checkEachBase;
        public float timer;
        /// <summary>
        /// Starts as an empty list, so entries can be added without a null check.
        /// </summary>
        public List<string> hasUnitTypes = new List<string>();
        public int hasAmountOre;
        public int hasAmountCredits;
        /// <summary>
        /// Defaults to 1 rather than 0.
        /// </summary>
        public int techLevelRequired = 1;

        public CompBuildOrderObjectCondition()
        {
            
        }
    }
}
