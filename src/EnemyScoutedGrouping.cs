/*
 * Plain data holder with only public fields and no methods, so every value is set and read by
 * other code; the vectors start at zero, the flags start false and most floats start at zero.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class EnemyScoutedGrouping
    {
        public float count = 0;
        public float strength = 0;
        public float averageSpeed = 0;
        public float countdown = 0;
        public float size = 0;
        /// <summary>
        /// The only float here that starts at 1 instead of 0.
        /// </summary>
        public float tempDirectionRatio = 1;
        public Vector3 position = new Vector3();
        public Vector3 lastPosition = new Vector3();
        public Vector3 estimatedPosition = new Vector3();
        public Vector3 direction = new Vector3();
        /// <summary>
        /// Has no initializer, so it is null until assigned, unlike the other reference fields.
        /// </summary>
        public string owner;

        public Vector3 lineDirection = new Vector3();
        public float lineLength = 0;
        public float minimumRadius = 0;
        public float density = 0;
        public float tempDirectionDot = 0;
        public float tempComparison = 0;
        public bool isBase = false;

        /// <summary>
        /// Both lists are created empty with each instance, so they are not null after construction
        /// unless reassigned.
        /// </summary>
        public List<EnemyScoutedLocation> units = new List<EnemyScoutedLocation>();
        public List<Vector3> searchHistory = new List<Vector3>();

        public bool unitsSighted = false;
        public bool posSighted = false;

        public float lastSightedTime = 0;
        public bool isMissing = false;
    }
}
