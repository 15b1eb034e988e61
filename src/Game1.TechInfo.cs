using Steamworks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO.Compression;
using System.Xml.Serialization;

namespace EmpyreanFrontier {
    public partial class Game1 : Microsoft.Xna.Framework.Game {
        public Level1 level1;
        /// <summary>
        /// planetType numbers that Planet.Initialize and CelestialBody test: 0 is the standard planet
        /// model (moons use 0 too), 2 the gas giant with rings.
        /// </summary>
        public enum planetTypes
        {
            Moon = 0,
            GasGiant = 2
        }
        /// <summary>
        /// upgradeWith module numbers of GameObject.UpgradeWeaponNode's cruiser1 table: 1 the gatling
        /// turret, 2 the plasma cannon, 6 the artillery cannon.
        /// </summary>
        public enum upgradeTypes
        {
            PlusRateTurrets = 1,
            PlusDamage = 2,
            PlusRange = 6
        }
        /// <summary>
        /// Finds the tech named inType in the faction named playerName. Never returns null: a
        /// missing faction or tech yields a new default TechData instead.
        /// </summary>
        public TechData LookupTechInfo(string inType, string playerName)
        {
            int h,i;
            for (h=0;h<level1.players.Count;h++)
            {
                // Matching stops only on a tech match, so a later player with the same faction
                // name is still searched.
                if (level1.players[h].factionName == playerName)
                {
                    for (i = 0; i < level1.players[h].playerTechs.Count; i++)
                    {
                        if (level1.players[h].playerTechs[i].name == inType)
                        {
                            return level1.players[h].playerTechs[i];
                        }
                    }
                }
            }
            // A fresh object each call, so changes to it never reach any player's techs.
            TechData tech = new TechData();
            return tech;
        }
    }
}
