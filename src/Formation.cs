/*
 * Arranges a group's non-harvester ships into single file along a heading. FormLine picks the
 * frontmost ship as leader, then keeps taking the remaining ship nearest the last one placed and
 * sets its destination one spacing behind. FindClosest does each search, and the ordered chain is
 * appended to formationList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class Formation : FormationGroup
    {
        public String formationType = "Line";
        public List<FormationNode> formationList = new List<FormationNode>();
        public Vector3 direction;
        public Game1 formationGame;

        /// <summary>
        /// This is the gap between consecutive destinations. With heading (0,0,-1) and the leader's
        /// destination at the origin, the next ship gets (0,0,10000) and the one after gets
        /// (0,0,20000).
        /// </summary>
        float spacing = 10000;
        List<GameObject> tempList = new List<GameObject>();

        public void FormLine(Game1 fGame, List<GameObject> fList, Vector3 shipDirection)
        {
            // Create formation nodes, assign the game objects
            GameObject tempObj;
            FormationNode fNode = new FormationNode();

            // the destinations are such that ships are in line formation
            // only include members that are not harvesters
            for (int i = 0; i < fList.Count; i++)
            {
                if (fList[i].isHarvester == false)
                {
                    tempList.Add(fList[i]);
                }
            }
            // An empty or all-harvester list adds nothing, which also keeps FindClosest from
            // reading index 0 of an empty list.
            if (tempList.Count == 0)
            {
                return;
            }
            // A point ten million units along the heading acts as "front", so the leader is the
            // ship farthest forward. Its own destination is left unchanged.
            tempObj = FindClosest(shipDirection * 10000000, tempList);
            fNode.gameObject = tempObj;
            formationList.Add(fNode);
            tempList.Remove(tempObj);
            // then for opposite to the ship direction
            while (tempList.Count >= 1)
            {
                // Nearness is measured from the previous ship's current position, not its
                // destination.
                tempObj = FindClosest(formationList.Last().gameObject.position, tempList);
                tempObj.destination = formationList.Last().gameObject.destination - shipDirection * spacing;
                fNode = new FormationNode();
                fNode.gameObject = tempObj;
                formationList.Add(fNode);
                tempList.Remove(tempObj);
            }
        }

        public GameObject FindClosest(Vector3 pos, List<GameObject> fList)
        {
            // find the object closest to the given position
            int shortIndex = 0;
            float shortestDistance = 0;
            shortestDistance = Vector3.Distance(fList[0].position, pos);
            for (int i = 1; i < fList.Count; i++)
            {
                // The strict comparison keeps the earliest-listed object on ties.
                if (Vector3.Distance(fList[i].position, pos) < shortestDistance)
                {
                    shortIndex = i;
                    shortestDistance = Vector3.Distance(fList[i].position, pos);
                }
            }
            return fList[shortIndex];
        }

    }
}
