using Microsoft.Xna.Framework;
using System.Collections.Generic;



namespace EmpyreanFrontier
{
    /// <summary>
    /// Data record for one computer-opponent group. It holds member unit ids, its objective and
    /// strategic targets, behaviour weights, and the formation geometry used for subgroup moves.
    /// </summary>
    public class CompControlGroup
    {


        /// <summary>
        /// The grid ids this group can reach.
        /// </summary>
        public List<int> reachableGrids = new List<int>();
        /// <summary>
        /// The objective starts as "defend" until something reassigns it.
        /// </summary>
        public string objective = "defend";
        public List<int> units = new List<int>();
        /// <summary>
        /// A value of -1 means no target or source group is set.
        /// </summary>
        public int targetRGroup = -1;
        public int sourceRGroup = -1;

        public int groupID;//used for clarity on if a group should continue to exist or be destroyed. Also for original create location to look up if it still exists.

        /// <summary>
        /// Both timers start at 5, so a new group begins with the cooldown already full.
        /// </summary>
        public float timeSinceReformed = 5f;
        public float timeSinceReformedMax = 5f;
        public bool isReinforcementGroup;

        public List<CompStrategicPoint> mapStrategicPoints = new List<CompStrategicPoint>();//sorted by distance to group
        public List<CompStrategicPoint> mapStrategicPoints2 = new List<CompStrategicPoint>();//sorted by distance to group
        public List<CompStrategicPoint> mapStrategicPoints3 = new List<CompStrategicPoint>();//sorted by distance to group
        public CompStrategicPoint chosenMapStrategicPoint;//current move goal
        public CompStrategicPoint chosenMapStrategicPoint2;//current move goal2
        public CompStrategicPoint chosenMapStrategicPoint3;//current move goal3
        public bool hasPreviousChosenPoint;

        //statistics
        public float updateTimer;

        public float groupAggression = 1;//will attack if there is a target and the target is de-prioritized. If not aggressive, will only attack when under attack and never move
        public float groupDefense = 1;//will send reinforcements if in the area and under attack
        public float groupConfrontation = 1;//will do everything in its power to attack enemies, will send out reinforcements preemptively. Has no effect (?)
        public float groupMapControl = 1;//will send out optional reinforcements to other under-protected areas and will try to acquire map control. Has no effect (?)

        public CompStrategicPoint nearestEnemyGroup;
        public CompStrategicPoint secondNearestEnemyGroup;
        public CompStrategicPoint targetEnemyGroup;

        /// <summary>
        /// This stays false while the group defends and is set true once it comes under attack.
        /// </summary>
        public bool isAttacked = false;//false = is defending

        public bool isSubGroup;
        public string subGroupType;
        public bool hasSubGroups = true;
        /// <summary>
        /// This is null until assigned, even though hasSubGroups defaults to true, so check it for
        /// null before iterating.
        /// </summary>
        public List<CompControlGroup> subGroups;
        public CompControlGroup parentGroup;

        public Vector3 lineDirectionP;
        public float lineLengthP;
        public float groupRadius;
        public float averageRadius;
        public float minimumRadius;
        public float groupDensity;
        public float averageDistFromLine;
        public float averageUnitRadius;

        /// <summary>
        /// This defaults to a unit +X vector so direction maths has a non-zero vector before any
        /// enemy is known.
        /// </summary>
        public Vector3 dirToEnemy = new Vector3(1f, 0, 0);
        public Vector3 groupDestination;
        public bool hasDestination = false;
        /// <summary>
        /// An offset for subgroup placement, not a world position.
        /// </summary>
        public Vector3 groupPosition = new Vector3(0f, 0, 0);//relative position used for subgroup movements
        public Vector3 previousGroupDestination;

        public bool acceptingReinforcements = true;

        /// <summary>
        /// This is empty, so calling it has no effect.
        /// </summary>
        public void Update(Game1 game)
        {

        }


    }
}
