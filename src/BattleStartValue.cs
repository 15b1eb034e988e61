/*
 * Serializable record holding an owner string, a float value and a list of integer starting IDs;
 * the list is created empty on construction.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    [System.Serializable]
    public class BattleStartValue
    {
        public string owner;
        public float value;
        public List<int> startingIDs = new List<int>();
    }
}
