using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One slot in a formation.
    /// </summary>
    [Serializable]
    public class FormationVector
    {
        public Vector3 position = new Vector3();
        // Determines whether the FormationVector has been filled or not
        public bool isOccupied = false;
        /// <summary>
        /// Set for each slot separately; the shown code does not read these flags.
        /// </summary>
        public bool isBreak = false;
        public bool isPlayerAdded = true;
        public bool isSkipped = false;
        public int tempOldIndex = 0;
        // Determines whether this FormationVector will currently be taken into
        // account or not as part of the formation.
        public bool isActiveInPool = false;
    }
}
