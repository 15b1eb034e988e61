/*
 * Serializable record of one unit order that holds where to move or what to target, plus flags and
 * timers for the formation, wait, rotation-only, attack-move and targeting-ability variants.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class MoveOrder
    {
        public Vector3 destination = new Vector3(0, 0, 0);
        /// <summary>
        /// Defaults to -1, matching hasTarget starting false.
        /// </summary>
        public int targetID = -1;
        public bool isMoveInFormationOrder = false;
        public float moveInFormationSpeed = 0.0f;
        /// <summary>
        /// Unlike the other lists, this one starts null, so it must be assigned before members are
        /// read or added.
        /// </summary>
        public List<int> moveInFormationMembers;
        public Vector3 rotationTarget = new Vector3(0, 0, 0);
        public bool isRotationOrderOnly = false;
        public bool isWaitOrder = false;
        public float waitTimer = 1.0F;
        public bool isPlayerOrder = true;
        public List<int> ignoreIDs = new List<int>();
        public bool targetingMoveAbilityActive = false;
        public string targetingMoveAbilityType = "";
        public float targetingMoveAbilityRange = 0;
        public float targetingMoveAbilityEnergy = 0;
        public bool hasTarget = false;
        public bool hasStartPos = false;
        public Vector3 startPos = new Vector3(0, 0, 0);
        public float startDist;
        public bool hasRotationTarget = false;
        public bool isFormationOrder = false;
        public bool isAttackMove = false;
        public bool isResultOfAttackMove = false;
        public float attackMoveTimer = 0.0F;
        public float intermediateMoveTimer = 0.0F;
        public List<MoveOrderOffset> offsetMoveOrders = new List<MoveOrderOffset>();
        public List<MoveOrderIntermediate> intermediateMoveOrders = new List<MoveOrderIntermediate>();
        public bool isDefensiveAttack = false;
        public bool isReturnHome = false;
        public bool boundsChecked = false;
    }
}
