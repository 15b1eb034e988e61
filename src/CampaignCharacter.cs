/*
 * Serializable record of one campaign character: a relationship value, name, description, portrait
 * path and whether a boss fight with them has happened.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Character.
    /// </summary>
    [Serializable]
    public class CampaignCharacter
    {
        public float relationship = 0;
        public string name = "null";
        public string description = "null";
        public string imagePath = "TI\\Pirate1";
        public bool hasFoughtBoss = false;
    }    
}
