/*
 * Holds serializable campaign progress: a count of cleared zones, starting at zero, and a list of
 * strings for bosses already defeated.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    [Serializable]
    public class MetaCampaignData
    {
        public int zonesCleared = 0;
        public List<string> bossesCleared = new List<string>();

    }
}
