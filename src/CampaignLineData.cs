/*
 * Serializable record holding two integer indices and no behavior.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;


namespace EmpyreanFrontier
{
    [Serializable]
    public class CampaignLineData
    {
        public int index1;
        public int index2;
    }
}
