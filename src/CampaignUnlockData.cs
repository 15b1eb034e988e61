/*
 * Serializable save record holding a version number, 0.9 by default, and the list of unlock names
 * as strings.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    [Serializable]
    public class CampaignUnlockData
    {
        public float version = 0.9f;
        
        public List<string> unlocks = new List<string>();
    }
}
