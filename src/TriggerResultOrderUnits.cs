/*
 * Turns a chosen order type into MoveOrder entries on the selected units. Patrol goes through
 * UpdatePatrol on every update and never marks the result satisfied. Every other type is issued
 * once in a loop over the units, and then the result is marked satisfied. NewOrder builds the
 * plain orders and adds the shared rotation target. FindPath looks up the path list of another
 * trigger's TowerDefensePath result, and ArcFormationLine is a separate helper that lays points
 * along a curve. An unknown order type only clears orders, and only when clearMoveOrders is set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Gives the units in selectedIDs an order, like the player's orders: "move" or "attackMove"
    /// to destination, "stop", "attackNearest" at the nearest unit of enemyType, "formation" onto
    /// formationNodes, "rotate" towards rotationTarget, "patrol" round patrolPoints (kept up while
    /// the trigger runs) and "towerDefensePath" along the tower defense path of the trigger
    /// pathName.
    /// </summary>
    [Serializable]
    public class TriggerResultOrderUnits : TriggerResult
    {
        public string orderType = "move";
        public Vector3 destination = new Vector3(0, 0, 0);
        public string enemyType = "";
        public bool clearMoveOrders = true;
        public bool isFormationAttack;
        public List<FormationVector> formationNodes = new List<FormationVector>();
        public bool hasRotationTarget;
        public Vector3 rotationTarget = new Vector3(0, 0, 0);
        public bool isRandomRotation;
        public List<Vector3> patrolPoints = new List<Vector3>();
        /// <summary>
        /// X, Y and Z are the point to face at the matching patrol point; a W above 0 turns the
        /// facing on.
        /// </summary>
        public List<Vector4> patrolPointsRotation = new List<Vector4>();
        /// <summary>
        /// Starts at -1 so that the first patrol step goes to point 0. It is kept between updates
        /// and drives the cycle.
        /// </summary>
        public int currentPatrolPoint = -1;
        public bool isPatrolAttack = true;
        public string pathName = "";
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    // The refreshed ids are copied into a new list, so selectedIDs doesn't share
                    // the helper's list.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                if (orderType == "patrol")
                {
                    UpdatePatrol(game);
                }
                else
                {
                    List<Ray> path = new List<Ray>();
                    if (orderType == "towerDefensePath")
                    {
                        // The path is looked up once, before the loop, and every unit gets the
                        // same waypoints.
                        path = FindPath(game);
                    }
                    // A new generator is seeded for each issue of the order; only random rotation
                    // draws from it.
                    Random rand = new Random(game.RandomSeed());
                    // Counts only the units that actually got a formation order, so missing units
                    // leave no gaps. For example, 5 units on 3 nodes get nodes 0, 1, 2, 0, 1.
                    int formationIndex = 0;
                    for (int i = 0; i < selectedIDs.Count; i++)
                    {
                        int index = game.FindObjectWithIndex(selectedIDs[i]);
                        if (index == -1)
                        {
                            continue;
                        }
                        GameObject unit = game.ActiveObjects[index];
                        // Clearing first makes the new order replace the unit's queue. With
                        // clearMoveOrders off, the order is added after the unit's current orders.
                        if (clearMoveOrders)
                        {
                            unit.moveOrders.Clear();
                            unit.formationCheckMoveOrders.Clear();
                            unit.rotationOrderActive = false;
                        }
                        if (orderType == "move" || orderType == "attackMove")
                        {
                            MoveOrder order = NewOrder(destination);
                            // attackMove differs from move only in this flag.
                            order.isAttackMove = orderType == "attackMove";
                            unit.moveOrders.Add(order);
                        }
                        else if (orderType == "attackNearest")
                        {
                            int targetIndex = -1;
                            float targetDistance = 0;
                            for (int j = 0; j < game.ActiveObjects.Count; j++)
                            {
                                // Any owner other than the unit's counts as an enemy, and only
                                // living objects whose type equals enemyType are considered. On
                                // equal distances the earlier object is kept.
                                if (game.ActiveObjects[j].typeOfObject == enemyType && game.ActiveObjects[j].owner != unit.owner && game.ActiveObjects[j].currentHealth > 0)
                                {
                                    float distance = Vector3.Distance(game.ActiveObjects[j].position, unit.position);
                                    if (targetIndex == -1 || distance < targetDistance)
                                    {
                                        targetIndex = j;
                                        targetDistance = distance;
                                    }
                                }
                            }
                            // With no such enemy the unit gets no new order, but a queue cleared
                            // above stays cleared.
                            if (targetIndex != -1)
                            {
                                // The destination is the target's position at this moment, and the
                                // target's id goes into targetID.
                                MoveOrder order = NewOrder(game.ActiveObjects[targetIndex].position);
                                order.hasTarget = true;
                                order.targetID = game.ActiveObjects[targetIndex].id;
                                unit.moveOrders.Add(order);
                            }
                        }
                        else if (orderType == "formation")
                        {
                            if (formationNodes.Count > 0)
                            {
                                MoveOrder order = NewOrder(formationNodes[formationIndex % formationNodes.Count].position);
                                order.isFormationOrder = true;
                                order.isAttackMove = isFormationAttack;
                                unit.moveOrders.Add(order);
                                formationIndex++;
                            }
                        }
                        else if (orderType == "rotate")
                        {
                            MoveOrder order = new MoveOrder();
                            order.hasRotationTarget = true;
                            order.isRotationOrderOnly = true;
                            // The destination is the unit's own position, so the order only turns
                            // it.
                            order.destination = unit.position;
                            order.rotationTarget = rotationTarget;
                            if (isRandomRotation)
                            {
                                double angle = rand.NextDouble() * Math.PI * 2;
                                // The random point lies in the XZ plane, 100000 units from the
                                // unit, in a direction drawn uniformly from the full circle.
                                order.rotationTarget = unit.position + new Vector3((float)Math.Cos(angle), 0, (float)Math.Sin(angle)) * 100000;
                            }
                            unit.moveOrders.Add(order);
                        }
                        else if (orderType == "stop")
                        {
                            // Stop clears only moveOrders. Formation check orders and the rotation
                            // flag are cleared only through clearMoveOrders.
                            unit.moveOrders.Clear();
                        }
                        else if (orderType == "towerDefensePath")
                        {
                            for (int j = 0; j < path.Count; j++)
                            {
                                MoveOrder order = new MoveOrder();
                                // Only each Ray's Position is used as a waypoint; its Direction
                                // plays no part.
                                order.destination = path[j].Position;
                                unit.moveOrders.Add(order);
                            }
                            // At the end of the path the unit makes for its side's tower defense
                            // portal and leaves through it.
                            int portalIndex = -1;
                            for (int j = 0; j < game.ActiveObjects.Count; j++)
                            {
                                // path.Count > 0 is needed because the portal choice measures from
                                // the last path point. With an empty path no portal order is
                                // added.
                                if (game.ActiveObjects[j].typeOfObject == "TDPortal" && game.ActiveObjects[j].owner == unit.owner && path.Count > 0)
                                {
                                    // Keeps the portal of the unit's owner that lies nearest the
                                    // end of the path.
                                    if (portalIndex == -1 || Vector3.Distance(game.ActiveObjects[j].position, path[path.Count - 1].Position) < Vector3.Distance(game.ActiveObjects[portalIndex].position, path[path.Count - 1].Position))
                                    {
                                        portalIndex = j;
                                    }
                                }
                            }
                            if (portalIndex != -1)
                            {
                                MoveOrder order = new MoveOrder();
                                order.destination = game.ActiveObjects[portalIndex].position;
                                order.hasTarget = true;
                                order.targetID = game.ActiveObjects[portalIndex].id;
                                unit.moveOrders.Add(order);
                            }
                        }
                    }
                    // Reached even when none of the ids has an active object, so the order still
                    // counts as done.
                    state = "satisfied";
                }
            }
            base.Update(game);
        }

        private MoveOrder NewOrder(Vector3 orderDestination)
        {
            MoveOrder order = new MoveOrder();
            order.destination = orderDestination;
            // Every order built here carries the shared rotationTarget when hasRotationTarget is
            // set. Patrol can override it for each point.
            if (hasRotationTarget)
            {
                order.hasRotationTarget = true;
                order.rotationTarget = rotationTarget;
            }
            return order;
        }

        /// <summary>
        /// Once every living unit has run out of orders, all are sent on to the next patrol point.
        /// A patrol never finishes.
        /// </summary>
        private void UpdatePatrol(Game1 game)
        {
            // Without points there is nothing to cycle through, and the result stays unsatisfied.
            if (patrolPoints.Count == 0)
            {
                return;
            }
            bool allArrived = true;
            for (int i = 0; i < selectedIDs.Count; i++)
            {
                int index = game.FindObjectWithIndex(selectedIDs[i]);
                // Ids without an active object don't block the step. If none exist, allArrived
                // stays true, so the point index advances on each update and no orders are given.
                if (index != -1 && game.ActiveObjects[index].moveOrders.Count > 0)
                {
                    allArrived = false;
                }
            }
            if (allArrived)
            {
                // With 3 points the index goes -1, 0, 1, 2, 0, and so on.
                currentPatrolPoint = (currentPatrolPoint + 1) % patrolPoints.Count;
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        MoveOrder order = NewOrder(patrolPoints[currentPatrolPoint]);
                        order.isAttackMove = isPatrolAttack;
                        // patrolPointsRotation can be shorter than patrolPoints. Points past its
                        // end keep whatever NewOrder set.
                        if (currentPatrolPoint < patrolPointsRotation.Count && patrolPointsRotation[currentPatrolPoint].W > 0)
                        {
                            order.hasRotationTarget = true;
                            order.rotationTarget = new Vector3(patrolPointsRotation[currentPatrolPoint].X, patrolPointsRotation[currentPatrolPoint].Y, patrolPointsRotation[currentPatrolPoint].Z);
                        }
                        game.ActiveObjects[index].moveOrders.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// The points of the tower defense path built by the trigger whose idString is pathName.
        /// </summary>
        private List<Ray> FindPath(Game1 game)
        {
            for (int i = 0; i < game.level1.triggers.Count; i++)
            {
                // The first trigger with a matching idString and the first TowerDefensePath result
                // in it are used. The list returned is that result's own path object.
                if (game.level1.triggers[i].idString == pathName)
                {
                    for (int j = 0; j < game.level1.triggers[i].results.Count; j++)
                    {
                        if (game.level1.triggers[i].results[j] is TriggerResultTowerDefensePath)
                        {
                            return ((TriggerResultTowerDefensePath)game.level1.triggers[i].results[j]).path;
                        }
                    }
                }
            }
            // An empty list makes the towerDefensePath order add no waypoints and no portal order.
            return new List<Ray>();
        }

        /// <summary>
        /// Samples numNodes points of an arc from start to end, both ends included. The arc bends
        /// sideways from the straight line by arcStrength times its length (0 gives a straight
        /// line).
        /// </summary>
        public List<Vector3> ArcFormationLine(Vector3 start, Vector3 end, float numNodes, float arcStrength)
        {
            List<Vector3> points = new List<Vector3>();
            Vector3 displacement = end - start;
            // The control point is the midpoint pushed along (-dz, 0, dx). That vector is
            // perpendicular to the line in the XZ plane and as long as the line's horizontal part.
            Vector3 control = start + displacement / 2 + new Vector3(-displacement.Z, 0, displacement.X) * arcStrength;
            // numNodes is truncated to an int. A value of 1 gives only start, 0 or less gives an
            // empty list, and the count > 1 check avoids dividing by zero.
            int count = (int)numNodes;
            for (int i = 0; i < count; i++)
            {
                float t = 0;
                if (count > 1)
                {
                    t = (float)i / (count - 1);
                }
                // This is a quadratic Bezier curve. Start (0,0,0), end (100,0,0) and arcStrength
                // 0.5 give the control point (50,0,50). With numNodes 3, t is 0, 0.5 and 1, and
                // the points are (0,0,0), (50,0,25) and (100,0,0), so the middle bends by half the
                // control offset.
                points.Add((1 - t) * (1 - t) * start + 2 * (1 - t) * t * control + t * t * end);
            }
            return points;
        }
    }
}
