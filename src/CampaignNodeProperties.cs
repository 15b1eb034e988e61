/*
 * Serializable per-node campaign map data: whether the node is a base, its owner ("neutral" by
 * default) and a recon description text.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;

namespace EmpyreanFrontier
{
    [System.Serializable]
    public class CampaignNodeProperties
    {
        public bool isBase = false;
        public string owner = "neutral";
        public string reconDescription = "This sector appears empty.";
    }
}
