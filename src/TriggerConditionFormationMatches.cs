/*
 * Satisfies a scenario trigger when the player's active formation nodes trace the shape in
 * arcVectorList. While the right mouse button is up, each Update rebuilds playerVectorList from
 * the active pool nodes of the faction named "player". Some node must lie within allowedDistance
 * of the first arc point, some node near the last one, and every node near at least one arc point.
 * Once the state string reads "satisfied", no further checks run.
 */
namespace EmpyreanFrontier
{    
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    [System.Serializable]
    public class TriggerConditionFormationMatches : TriggerCondition
    {
        /// <summary>
        /// Only the first and last points must be covered; interior points just give player nodes
        /// somewhere valid to sit.
        /// </summary>
        public List<Vector3> arcVectorList = new List<Vector3>();        
        public List<Vector3> playerVectorList = new List<Vector3>();        
        public float allowedDistance = 50000;
        
        public override void Update(Game1 game)
        {    
            if (this.state != "satisfied")
            {
                if (game.rightMouseDown == false)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == "player")
                        {
                            playerVectorList.Clear();

                            for (int j = 0; j < game.level1.players[i].formationNodesPool.Count; j++)
                            {
                                if (game.level1.players[i].formationNodesPool[j].isActiveInPool == true)
                                {
                                    playerVectorList.Add(game.level1.players[i].formationNodesPool[j].position);
                                }
                            }
                        }
                    }

                    bool matches = true;
                    bool front = false;

                    // With either list empty, front stays false and the match fails. Setting i to
                    // Count ends the loop at the first hit.
                    if (playerVectorList.Count > 0 && arcVectorList.Count > 0)
                    {
                        for (int i = 0; i < playerVectorList.Count; i++)
                        {
                            if (Vector3.Distance(arcVectorList[0], playerVectorList[i]) < allowedDistance)
                            {
                                front = true;
                                i = playerVectorList.Count;
                            }
                        }
                    }

                    bool last = false;

                    if (playerVectorList.Count > 0 && arcVectorList.Count > 0)
                    {
                        for (int i = 0; i < playerVectorList.Count; i++)
                        {
                            if (Vector3.Distance(arcVectorList.Last(), playerVectorList[i]) < allowedDistance)
                            {
                                last = true;
                                i = playerVectorList.Count;
                            }
                        }
                    }

                    if (front == false || last == false)
                    {
                        matches = false;
                    }     

                    // With allowedDistance 50000, arc points at X = 0 and X = 100000 and nodes at
                    // 10000 and 95000 match. Adding a node at 300000 fails, since no arc point
                    // lies within 50000 of it.
                    for (int j = 0; j < playerVectorList.Count; j++)
                    {
                        bool found = false;
                        for (int i = 0; i < arcVectorList.Count; i++)                        
                        {
                            if (Vector3.Distance(playerVectorList[j], arcVectorList[i]) < allowedDistance)
                            {
                                found = true;
                                i = arcVectorList.Count;
                            }
                        }

                        if (found == false)
                        {
                            matches = false;
                        }
                    }

                    if (matches == true)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
