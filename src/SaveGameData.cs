/*
 * Serializable holder for saved state: a list of integer IDs called BurnedIDs and a list of
 * AsteroidData, both starting empty.
 */
#region using

using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace EmpyreanFrontier
{
    [Serializable]
    public class SaveGameData
    {
        public List<int> BurnedIDs = new List<int>();
        public List<AsteroidData> asteroidData = new List<AsteroidData>();
    }
}
