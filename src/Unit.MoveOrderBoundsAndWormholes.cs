using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        #region OTHER
        /// <summary>
        /// Works on the front order only. The boundsChecked flag set at the end limits the
        /// system-edge clamp and the celestial push to one pass per order, but the grid and
        /// wormhole branch is not gated by that flag and runs on every call.
        /// </summary>
        public override void BoundsCheckMoveOrder()
        {
            // With an empty order list there is nothing to check and the method does nothing.
            if (moveOrders.Count > 0)
            {
                //fix for bug when moving from proper system to jury-rigged one
                if (currentSystem.extraObjectGrids.Count == 0)
                {
                    // Only free-space destinations are clamped here: an order that is already
                    // checked, follows a target, or carries intermediate or offset sub-orders is
                    // left as it is.
                    if (moveOrders[0].boundsChecked == false && moveOrders[0].hasTarget == false
                        && moveOrders[0].intermediateMoveOrders.Count == 0 && moveOrders[0].offsetMoveOrders.Count == 0)
                    {
                        //check to make sure move order is within bounds
                        if (moveOrders[0].destination.X > currentSystem.systemWidth / 2)
                            moveOrders[0].destination.X = currentSystem.systemWidth / 2 - 10;
                        // Each axis is clamped to half the system size and pulled 10 units inside
                        // the edge; for example, with systemLength 2000 a Z of 1500 becomes 990
                        // and a Z of -1200 becomes -990.
                        if (moveOrders[0].destination.Z > currentSystem.systemLength / 2)
                            moveOrders[0].destination.Z = currentSystem.systemLength / 2 - 10;
                        if (moveOrders[0].destination.X < -currentSystem.systemWidth / 2)
                            moveOrders[0].destination.X = -currentSystem.systemWidth / 2 + 10;
                        if (moveOrders[0].destination.Z < -currentSystem.systemLength / 2)
                            moveOrders[0].destination.Z = -currentSystem.systemLength / 2 + 10;
                    }
                }
                else
                {
                    // bTargetInAGrid and nDestGridID record a grid that contains the destination;
                    // if several grids contain it, the last one in list order wins.
                    bool bTargetInAGrid = false;
                    int nDestGridID = 0;
                    int nCurrGridID = 0;
                    // fShortest starts at -1 to mean no candidate yet, so the first grid that
                    // misses the destination always becomes the nearest; nCurrGridID and
                    // v2MoveOrderTargetPos then hold the best clamped point found so far.
                    float fShortest = -1;
                    Vector2 v2MoveOrderTargetPos = new Vector2(moveOrders[0].destination.X, moveOrders[0].destination.Z);

                    //check if target within bounds
                    for (int a = 0; a < currentSystem.extraObjectGrids.Count; a++)
                    {
                        // The rectangle is centred on the grid's offsetPosition and world Z maps
                        // to the rectangle's Y, so a grid at X 500 with mapW 400 holds X from 300
                        // up to but not including 700.
                        Rectangle currGridBounds = new Rectangle((int)currentSystem.extraObjectGrids[a].offsetPosition.X - currentSystem.extraObjectGrids[a].mapW / 2,
                                 (int)currentSystem.extraObjectGrids[a].offsetPosition.Z - currentSystem.extraObjectGrids[a].mapL / 2,
                                    currentSystem.extraObjectGrids[a].mapW, currentSystem.extraObjectGrids[a].mapL);

                        // The casts truncate toward zero, so the containment test works on whole
                        // units.
                        Point v2MoveOrderTarget = new Point((int)moveOrders[0].destination.X, (int)moveOrders[0].destination.Z);

                        if (currGridBounds.Contains(v2MoveOrderTarget))
                        {
                            nDestGridID = a;
                            bTargetInAGrid = true;
                        }
                        else
                        {
                            // newPoint2 starts as the destination, and only the axes that fall
                            // outside the rectangle are moved, each to 10 units inside the nearer
                            // edge.
                            Vector2 newPoint2 = new Vector2(moveOrders[0].destination.X, moveOrders[0].destination.Z);

                            float xmin = currGridBounds.X;
                            float ymin = currGridBounds.Y;
                            float xmax = currGridBounds.X + currGridBounds.Width / 1;
                            float ymax = currGridBounds.Y + currGridBounds.Height / 1;

                            // Example: with bounds X 300 to 700 and Y 0 to 400, a destination of
                            // (900, 200) becomes (690, 200), which is 210 from the original.
                            if (v2MoveOrderTarget.X < xmin)
                                newPoint2.X = xmin + 10;
                            else if (v2MoveOrderTarget.X > xmax)
                                newPoint2.X = xmax - 10;

                            if (v2MoveOrderTarget.Y < ymin)
                                newPoint2.Y = ymin + 10;
                            else if (v2MoveOrderTarget.Y > ymax)
                                newPoint2.Y = ymax - 10;

                            // The distance from the original destination to the clamped point
                            // measures how far the order must shift to land in this grid; the grid
                            // with the smallest shift wins.
                            float fDist = Vector2.Distance(newPoint2, new Vector2(moveOrders[0].destination.X, moveOrders[0].destination.Z));
                            if (fDist < fShortest || fShortest < 0)
                            {
                                nCurrGridID = a;
                                fShortest = fDist;
                                v2MoveOrderTargetPos = newPoint2;
                            }
                        }
                    }


                    //set start grid ID
                    int startGridID = -1;

                    // startGridID ends as the last grid in list order whose rectangle holds the
                    // unit's own position, or -1 when the unit is outside every grid.
                    for (int a = 0; a < currentSystem.extraObjectGrids.Count; a++)
                    {
                        Rectangle currGridBounds = new Rectangle((int)currentSystem.extraObjectGrids[a].offsetPosition.X - currentSystem.extraObjectGrids[a].mapW / 2,
                                 (int)currentSystem.extraObjectGrids[a].offsetPosition.Z - currentSystem.extraObjectGrids[a].mapL / 2,
                                    currentSystem.extraObjectGrids[a].mapW, currentSystem.extraObjectGrids[a].mapL);

                        Point thisPos = new Point((int)position.X, (int)position.Z);

                        if (currGridBounds.Contains(thisPos))
                            startGridID = a;
                    }

                    // A unit outside all grids gets no grid routing; only the celestial-body check
                    // below still applies to it.
                    if (startGridID != -1)
                    {
                        //if the destination is outside every grid, move it to the closest point of the nearest grid
                        if (!bTargetInAGrid)
                        {
                            //save the position closest to the original target, include new move order
                            moveOrders[0].destination.X = v2MoveOrderTargetPos.X;
                            // The clamped point's Y is the world Z, so the order now ends at the
                            // nearest reachable spot in the nearest grid.
                            moveOrders[0].destination.Z = v2MoveOrderTargetPos.Y;

                            //if pos closest to orig target is in another grid, move to wormhole first
                            if (nCurrGridID != startGridID)
                            {
                                // A new empty list is passed, so no entrance is excluded from the
                                // search.
                                List<int> tempChecked = new List<int>();

                                // This call can itself clamp moveOrders[0] into the start grid and
                                // return -1 when the start grid holds none of its own entrances.
                                int wormholeEntranceToUse = GetNearestWormholeEntrance(startGridID, nCurrGridID, tempChecked);
                                // The returned entrance ID is turned into an index into
                                // game.ActiveObjects, and that object's position becomes the new
                                // leg's destination.
                                int objLocation = game.FindObjectWithIndex(wormholeEntranceToUse);

                                if (objLocation != -1) //just in case there's an error
                                {
                                    // The wormhole leg is inserted in front of the player's order,
                                    // so the unit heads for the entrance first and the original
                                    // order becomes second in the list.
                                    MoveOrder order = new MoveOrder();
                                    order.destination = game.ActiveObjects[objLocation].position;
                                    // hasTarget marks this as a targeted order, which keeps the
                                    // free-space celestial push below from moving it.
                                    order.hasTarget = true;
                                    order.targetID = wormholeEntranceToUse;
                                    order.isPlayerOrder = true;
                                    moveOrders.Insert(0, order);
                                }
                            }
                        }
                        //if target is in another grid, move to the nearest wormhole first
                        else if (nDestGridID != startGridID)
                        {
                            List<int> checkedEntrances = new List<int>();

                            // Here the destination already lies in a grid other than the unit's,
                            // so it stays as given and only a first wormhole leg is added.
                            int wormholeIDtoUse = GetNearestWormholeEntrance(startGridID, nDestGridID, checkedEntrances);
                            int objLocation = game.FindObjectWithIndex(wormholeIDtoUse);

                            if (objLocation != -1) //just in case there's an error
                            {
                                MoveOrder order = new MoveOrder();
                                order.destination = game.ActiveObjects[objLocation].position;
                                order.hasTarget = true;
                                order.targetID = wormholeIDtoUse;
                                order.isPlayerOrder = true;
                                moveOrders.Insert(0, order);
                            }
                        }


                    }

                }
                //check to make sure move order isn't within anything else
                if (moveOrders[0].boundsChecked == false && moveOrders[0].hasTarget == false
                    && moveOrders[0].intermediateMoveOrders.Count == 0 && moveOrders[0].offsetMoveOrders.Count == 0)
                {
                    // Bodies are tested in list order against the current destination, so a push
                    // away from one body is seen by every body after it.
                    for (int i = 0; i < currentSystem.celestialBodies.Count; i++)
                    {
                        // The keep-out radius is 1.2 times the body's radius plus twice the unit's
                        // own radius; for example, a body of radius 100 and a unit of radius 10
                        // give 140.
                        if (Vector3.Distance(moveOrders[0].destination, currentSystem.celestialBodies[i].position) < currentSystem.celestialBodies[i].modelRadius * 1.2f + modelRadius * 2)
                        {
                            Vector3 dir = new Vector3(0, 0, 0);

                            // A destination exactly on the body's centre gives no direction to
                            // push along, so the direction from the body to the unit is used
                            // instead.
                            if (moveOrders[0].destination != currentSystem.celestialBodies[i].position)
                                dir = moveOrders[0].destination - currentSystem.celestialBodies[i].position;
                            else
                                dir = position - currentSystem.celestialBodies[i].position;

                            dir.Normalize();
                            // Scaling by 2.1 rather than 2 times the unit radius puts the new
                            // point just outside the keep-out test; in the example above the
                            // destination moves to 141 units from the centre.
                            dir *= (currentSystem.celestialBodies[i].modelRadius * 1.2f + modelRadius * 2.1f);

                            moveOrders[0].destination = currentSystem.celestialBodies[i].position + dir;
                        }
                    }
                }
                // The flag goes on whichever order is now first, which after an insertion is the
                // wormhole leg rather than the original order.
                moveOrders[0].boundsChecked = true;
            }
        }
        /// <summary>
        /// Returns the ID of a wormhole entrance inside inStartGrid to head for in order to reach
        /// inEndGrid, or -1. It first requires inStartGrid to hold at least one of its own listed
        /// entrances, then gathers every entrance in any grid whose exit lands in inEndGrid.
        /// </summary>
        public int GetNearestWormholeEntrance(int inStartGrid, int inEndGrid, List<int> inCheckedEntrances)
        {
            int resultWormhole = -1;
    
            //bool to see if currently on way out of the grid we are in or not
            bool bInCurrGrid = false;
            // bInCurrGrid becomes true if any entrance listed for the start grid lies inside that
            // grid's rectangle.
            for (int a = 0; a < currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances.Count; a++)
            {
                Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2,
                                                 (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2,
                                                    currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);
                Point currPos = new Point((int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[a].position.X, (int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[a].position.Z);
                if (grid.Contains(currPos))
                {
                    bInCurrGrid = true;
                }
            }

            // With no entrance inside the start grid, the unit has no way out of it, so the front
            // order is pulled back inside the start grid before returning -1.
            if (!bInCurrGrid)
            {
                //assuming charaters won't give orders to something outside like bullets : P
                if (moveOrders.Count > 0)
                {
                    // This is the same clamp as in BoundsCheckMoveOrder: only the axes outside the
                    // rectangle move, to 10 units inside the nearer edge, and a destination
                    // already inside is left alone.
                    Vector2 newPoint2 = new Vector2(moveOrders[0].destination.X, moveOrders[0].destination.Z);

                    int c = inStartGrid;
                    Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[c].offsetPosition.X - currentSystem.extraObjectGrids[c].mapW / 2,
                                                     (int)currentSystem.extraObjectGrids[c].offsetPosition.Z - currentSystem.extraObjectGrids[c].mapL / 2,
                                                        currentSystem.extraObjectGrids[c].mapW, currentSystem.extraObjectGrids[c].mapL);

                    Point v2MoveOrderTarget = new Point((int)moveOrders[0].destination.X, (int)moveOrders[0].destination.Z);

                    if (!grid.Contains(v2MoveOrderTarget))
                    {
                  
                        float xmin = grid.X;
                        float ymin = grid.Y;
                        float xmax = grid.X + grid.Width / 1;
                        float ymax = grid.Y + grid.Height / 1;

                        if (v2MoveOrderTarget.X < xmin)
                            newPoint2.X = xmin + 10;
                        else if (v2MoveOrderTarget.X > xmax)
                            newPoint2.X = xmax - 10;

                        if (v2MoveOrderTarget.Y < ymin)
                            newPoint2.Y = ymin + 10;
                        else if (v2MoveOrderTarget.Y > ymax)
                            newPoint2.Y = ymax - 10;

                        // This writes into the order the caller is still working on, so the
                        // caller's front order keeps the new destination.
                        moveOrders[0].destination.X = newPoint2.X;
                        moveOrders[0].destination.Z = newPoint2.Y;
                    }

                }
                
                return -1;
            }

            //check for a wormhole in another grid (don't really have a 2D bool here lol)
            List<int> foundEntranceIDs = new List<int>();
            bool bFoundEntrances = false;

            //need to iterate over every entrance in every grid
            for (int a = 0; a < currentSystem.extraObjectGrids.Count; a++)
            {
                // Entrances are gathered from every grid, not only the start grid, so the later
                // steps can chain routes through other grids.
                for (int b = 0; b < currentSystem.extraObjectGrids[a].wormholeEntrances.Count; b++)
                {
                    //check within entrances for an entrance in the target grid
                    for (int c = 0; c < currentSystem.extraObjectGrids.Count; c++)
                    {
                        Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[c].offsetPosition.X - currentSystem.extraObjectGrids[c].mapW / 2,
                                                         (int)currentSystem.extraObjectGrids[c].offsetPosition.Z - currentSystem.extraObjectGrids[c].mapL / 2,
                                                            currentSystem.extraObjectGrids[c].mapW, currentSystem.extraObjectGrids[c].mapL);

                        int gridFoundIn = 0;
                        // An entrance counts when its wormholeExit position falls inside
                        // inEndGrid; for a given entrance only the pass with c equal to inEndGrid
                        // can add it, so it is added at most once.
                        Point currentWormholeExit = new Point((int)currentSystem.extraObjectGrids[a].wormholeEntrances[b].wormholeExit.position.X, (int)currentSystem.extraObjectGrids[a].wormholeEntrances[b].wormholeExit.position.Z);

                        if (grid.Contains(currentWormholeExit))
                        {
                            gridFoundIn = c;
                            //if this grid- have we checked it?
                            if (gridFoundIn == inEndGrid)
                            {
                                bool bAlreadyChecked = false;

                                for (int d = 0; d < inCheckedEntrances.Count; d++)
                                {
                                    // Any entrance whose ID is already in inCheckedEntrances is
                                    // left out.
                                    if (inCheckedEntrances[d] == currentSystem.extraObjectGrids[a].wormholeEntrances[b].id)
                                        bAlreadyChecked = true;
                                }

                                if (!bAlreadyChecked)
                                {
                                    foundEntranceIDs.Add(currentSystem.extraObjectGrids[a].wormholeEntrances[b].id);
                                    bFoundEntrances = true;
                                }
                            }
                        }
                    }
                }
            }

            //shouldnt happen but just in case
            if (!bFoundEntrances)
            {
                //this is when player goes to a map and is in a grid that ins't connected to his destination
                //the only case: lone dead end race- tho the NPC dont check dead ends lol
                return -1;
            }
            //search for the one in the current grid first
            float fShortest = -1;

            for (int i = 0; i < foundEntranceIDs.Count; i++)
            {
                Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2,
                                                 (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2,
                                                    currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);

                // Entrance positions come from the live object found by ID in game.ActiveObjects,
                // not from the grid's entrance list.
                Point currPos = new Point((int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.X, (int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.Z);
                if (grid.Contains(currPos))
                {
                    float fDist = Vector3.Distance(position, game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position);

                    if (fShortest < 0 || fDist < fShortest)
                    {
                        resultWormhole = foundEntranceIDs[i];
                        fShortest = fDist;
                    }
                }
            }

            //if didn't find any in the current grid, then search
            if (resultWormhole == -1)
            {
                /***RECURSION TIME***/
                float fRecurveShort = -1;
                // When no entrance into inEndGrid starts in the start grid, each candidate's own
                // grid becomes an intermediate goal, and the recursive search looks for a way from
                // the start grid into it.
                for (int i = 0; i < foundEntranceIDs.Count; i++)
                {
                    //find the grid the entrance is in
                    int nWormholeEntranceGrid = 0;
                    // nWormholeEntranceGrid ends as the last grid containing the candidate
                    // entrance, and stays at grid 0 if none contains it.
                    for (int a = 0; a < currentSystem.extraObjectGrids.Count; a++)
                    {
                        Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[a].offsetPosition.X - currentSystem.extraObjectGrids[a].mapW / 2,
                                                     (int)currentSystem.extraObjectGrids[a].offsetPosition.Z - currentSystem.extraObjectGrids[a].mapL / 2,
                                                        currentSystem.extraObjectGrids[a].mapW, currentSystem.extraObjectGrids[a].mapL);

                        Point currPos = new Point((int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.X, (int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.Z);
                        if (grid.Contains(currPos))
                        {
                            nWormholeEntranceGrid = a;
                        }
                    }

                    // fTempDist is reset for each candidate, and the candidate's grid is passed as
                    // both the end grid and the destination grid, so the exit-to-destination
                    // distance is added at the first recursive level.
                    float fTempDist = 0.0f;
                    int wormholeEntrace = GetNearestWormholeEntranceR(inStartGrid, nWormholeEntranceGrid, inCheckedEntrances, 0, ref fTempDist, nWormholeEntranceGrid);

                    if (wormholeEntrace != -1)
                    {
                        // A route's cost is the distance the recursion accumulated plus the
                        // distance from the unit to the returned entrance, and the cheapest
                        // route's entrance is kept; for example, 300 accumulated plus 120 to the
                        // entrance gives 420, which beats a route costing 500.
                        float fDist = fTempDist + Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(wormholeEntrace)].position, position);

                        if (fRecurveShort < 0 || fDist < fRecurveShort)
                        {
                            resultWormhole = wormholeEntrace;
                            fRecurveShort = fDist;
                        }
                    }
                }
            }


            // -1 means no route was found at any level.
            return resultWormhole;
        }

        /// <summary>
        /// Recursive step of the route search. It makes the same checks as
        /// GetNearestWormholeEntrance, but adds an estimated route length into inDist and, when no
        /// entrance into inEndGrid starts in inStartGrid, recurses toward the grid of each
        /// candidate entrance. inStartGrid never changes along the recursion, so any ID it returns
        /// is an entrance inside the start grid.
        /// </summary>
        public int GetNearestWormholeEntranceR(int inStartGrid, int inEndGrid, List<int> inCheckedEntrances, int inDepth, 
            ref float inDist, int inDestGrid)
        {
            int resultWormhole = -1;

            // Depth guard: a call made with inDepth above the number of grids returns -1 at once,
            // so a chain runs at most one more level than there are grids, and cycles between
            // grids end.
            if (inDepth > currentSystem.extraObjectGrids.Count)
                return -1;

            // The recursive calls below receive this incremented depth.
            inDepth++;

            //bool to see if currently on way out of the grid we are in or not
            bool bInCurrGrid = false;
            for (int a = 0; a < currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances.Count; a++)
            {
                Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2,
                                                 (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2,
                                                    currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);
                Point currPos = new Point((int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[a].position.X, (int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[a].position.Z);
                if (grid.Contains(currPos))
                {
                    bInCurrGrid = true;
                }
            }

            // As in GetNearestWormholeEntrance, a start grid with none of its own entrances clamps
            // the front order into that grid and ends this branch with -1.
            if (!bInCurrGrid)
            {
                //assuming charaters won't give orders to something outside like bullets : P
                if (moveOrders.Count > 0)
                {
                    Vector2 newPoint2 = new Vector2(moveOrders[0].destination.X, moveOrders[0].destination.Z);

                    int c = inStartGrid;
                    Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[c].offsetPosition.X - currentSystem.extraObjectGrids[c].mapW / 2,
                                                     (int)currentSystem.extraObjectGrids[c].offsetPosition.Z - currentSystem.extraObjectGrids[c].mapL / 2,
                                                        currentSystem.extraObjectGrids[c].mapW, currentSystem.extraObjectGrids[c].mapL);

                    Point v2MoveOrderTarget = new Point((int)moveOrders[0].destination.X, (int)moveOrders[0].destination.Z);

                    if (!grid.Contains(v2MoveOrderTarget))
                    {

                        float xmin = grid.X;
                        float ymin = grid.Y;
                        float xmax = grid.X + grid.Width / 1;
                        float ymax = grid.Y + grid.Height / 1;

                        if (v2MoveOrderTarget.X < xmin)
                            newPoint2.X = xmin + 10;
                        else if (v2MoveOrderTarget.X > xmax)
                            newPoint2.X = xmax - 10;

                        if (v2MoveOrderTarget.Y < ymin)
                            newPoint2.Y = ymin + 10;
                        else if (v2MoveOrderTarget.Y > ymax)
                            newPoint2.Y = ymax - 10;

                        moveOrders[0].destination.X = newPoint2.X;
                        moveOrders[0].destination.Z = newPoint2.Y;
                    }

                }

                return -1;
            }

            //check for a wormhole in another grid (don't really have a 2D bool here lol)
            List<int> foundEntranceIDs = new List<int>();
            bool bFoundEntrances = false;

            //need to iterate over every entrance in every grid
            for (int a = 0; a < currentSystem.extraObjectGrids.Count; a++)
            {
                for (int b = 0; b < currentSystem.extraObjectGrids[a].wormholeEntrances.Count; b++)
                {
                    //check within entrances for an entrance in the target grid
                    for (int c = 0; c < currentSystem.extraObjectGrids.Count; c++)
                    {
                        Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[c].offsetPosition.X - currentSystem.extraObjectGrids[c].mapW / 2,
                                                         (int)currentSystem.extraObjectGrids[c].offsetPosition.Z - currentSystem.extraObjectGrids[c].mapL / 2,
                                                            currentSystem.extraObjectGrids[c].mapW, currentSystem.extraObjectGrids[c].mapL);

                        int gridFoundIn = 0;
                        Point currentWormholeExit = new Point((int)currentSystem.extraObjectGrids[a].wormholeEntrances[b].wormholeExit.position.X, (int)currentSystem.extraObjectGrids[a].wormholeEntrances[b].wormholeExit.position.Z);

                        if (grid.Contains(currentWormholeExit))
                        {
                            gridFoundIn = c;
                            //if this grid- have we checked it?
                            if (gridFoundIn == inEndGrid)
                            {
                                bool bAlreadyChecked = false;

                                for (int d = 0; d < inCheckedEntrances.Count; d++)
                                {
                                    if (inCheckedEntrances[d] == currentSystem.extraObjectGrids[a].wormholeEntrances[b].id)
                                        bAlreadyChecked = true;
                                }

                                if (!bAlreadyChecked)
                                {
                                    foundEntranceIDs.Add(currentSystem.extraObjectGrids[a].wormholeEntrances[b].id);
                                    bFoundEntrances = true;
                                }
                            }
                        }
                    }
                }
            }

            //shouldnt happen but just in case
            if (!bFoundEntrances)
            {
                //this is when player goes to a map and is in a grid that ins't connected to his destination
                //the only case: lone dead end race- tho the NPC dont check dead ends lol
                return -1;
            }


            // Only at a level whose end grid is the final destination grid is the distance from
            // each found entrance's exit to the order's destination added; every found entrance
            // adds its own term, so two entrances add both distances.
            if (inEndGrid == inDestGrid && moveOrders.Count > 0)
            {
                for (int i = 0; i < foundEntranceIDs.Count; i++)
                {
                    inDist += Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].wormholeExit.position, moveOrders[0].destination);
                }
            }
            //search for the one in the current grid first
            float fShortest = -1;

            // A direct hop wins if any found entrance lies in the start grid; the one nearest the
            // unit is kept, and nothing more is added to inDist.
            for (int i = 0; i < foundEntranceIDs.Count; i++)
            {
                Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2,
                                                 (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2,
                                                    currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);

                Point currPos = new Point((int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.X, (int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.Z);
                if (grid.Contains(currPos))
                {
                    float fDist = Vector3.Distance(position, game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position);

                    if (fShortest < 0 || fDist < fShortest)
                    {
                        resultWormhole = foundEntranceIDs[i];
                        fShortest = fDist;
                    }
                }
            }

            //if didn't find any in the current grid, then search
            if (resultWormhole == -1)
            {
                /***RECURSION TIME***/
                for (int i = 0; i < foundEntranceIDs.Count; i++)
                {
                    //find the grid the entrance is in
                    int nWormholeEntranceGrid = 0;
                    // The candidate's grid is found the same way as in GetNearestWormholeEntrance:
                    // the last containing grid, or grid 0 when none contains it.
                    for (int a = 0; a < currentSystem.extraObjectGrids.Count; a++)
                    {
                        Rectangle grid = new Rectangle((int)currentSystem.extraObjectGrids[a].offsetPosition.X - currentSystem.extraObjectGrids[a].mapW / 2,
                                                     (int)currentSystem.extraObjectGrids[a].offsetPosition.Z - currentSystem.extraObjectGrids[a].mapL / 2,
                                                        currentSystem.extraObjectGrids[a].mapW, currentSystem.extraObjectGrids[a].mapL);

                        Point currPos = new Point((int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.X, (int)game.ActiveObjects[game.FindObjectWithIndex(foundEntranceIDs[i])].position.Z);
                        if (grid.Contains(currPos))
                        {
                            nWormholeEntranceGrid = a;
                        }
                    }

                    // Before recursing, the distance from the unit to the centre of the
                    // candidate's grid is added to inDist.
                    inDist += Vector3.Distance(position, currentSystem.extraObjectGrids[nWormholeEntranceGrid].offsetPosition);

                    // The candidate's grid becomes the new end grid, while inStartGrid, inDestGrid
                    // and the shared inDist carry through unchanged.
                    int wormholeEntrace = GetNearestWormholeEntranceR(inStartGrid, nWormholeEntranceGrid, inCheckedEntrances, inDepth, 
                        ref inDist, inDestGrid);

                    if (wormholeEntrace != -1)
                    {
                        // When several candidates succeed, the last one in foundEntranceIDs order
                        // is kept, not the shortest.
                        resultWormhole = wormholeEntrace;
                    }
                    else
                    {
                        // A failed branch takes back the grid-centre distance it added before
                        // recursing.
                        inDist -= Vector3.Distance(position, currentSystem.extraObjectGrids[nWormholeEntranceGrid].offsetPosition);
                    }
                }
            }


            // The result is an entrance inside inStartGrid, or -1 when no branch reached one.
            return resultWormhole;
        }
        #endregion
    }
}
