/*
 * Holds per-opponent data as public fields with no logic of its own: three behaviour weights that
 * start at 1, an owner, unit-id lists, a starting position, known spending, estimated income and
 * observed actions.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using System.Collections.Generic;

    public class CompEnemyProfile
    {
        public float enemyAggression = 1f;
        public float enemyDefense = 1f;
        public float enemyConfrontation = 1f;
        public string owner;
        public List<int> startingUnits = new List<int>();
        public List<int> observedUnits = new List<int>();
        public Vector3 startingPosition;
        public float knownSpendingOre;
        public float knownSpendingCredits;
        public float knownSPendingIP;
        public float estimatedIncome;
        public List<CompObservedAction> observedActions = new List<CompObservedAction>();
    }
}
