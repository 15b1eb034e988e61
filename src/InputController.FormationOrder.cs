/*
 * Turns the player's dragged formation path into move orders for the selected units.
 * SetupFormationOrder finds the player faction's PlayerData and reads mouse and key-binding state
 * to decide whether an order is due. If so, it pads formationNodesPool with midpoint nodes until
 * there are enough for the selection, measures the path, and picks one of two schemes. One ranks
 * units by position after rotating them to the path's heading and places them at even path-length
 * steps; the other gives each unit a nearby node, spreads and swaps those targets, then issues
 * orders. The pool's FormationVector objects are shared state: their flags and order are rewritten
 * here, passed to FindLastFormationNode and InsertInFormationNodesPool, and cleared or
 * break-marked at the end for the next drag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class InputController
    {

        /// <summary>
        /// This is a ridiculously huge how-to-set-formation-order function.
        /// It involves everything related to setting up formation order, keep it in here.
        /// </summary>
        /// <param name="game"></param>
        public void SetupFormationOrder(Game1 game)
        {
            // Set only when a player-faction PlayerData holds more than one formation node. Both
            // ways into the order block below require it, so inside that block
            // formationNodesPool[0] and its neighbour always exist.
            bool formationIndicatorShow = false;

            // Replaced by the matching faction in the loop below; if several players carry the
            // "player" faction name, the last one wins. If none matches, this fresh PlayerData
            // stays in use and formationIndicatorShow stays false, so no order is built.
            PlayerData player = new PlayerData();

            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == "player")
                {
                    player = game.level1.players[i];

                    if (game.level1.players[i].formationNodesPool.Count > 1)
                    {
                        formationIndicatorShow = true;
                    }
                }
            }

            // True while the right button is held, the FormationMove binding is up and a path
            // exists. The order block below then runs on every call while the button stays
            // pressed, which is why later steps check the button state again on their own.
            bool formationIsShown = false;
            // show formation mesh if the formation key is up and the player has prepared formations (already dragged with mouse)
            if (formationIndicatorShow && !game.keyBindings.GetKeyState("FormationMove", "IsKeyDown"))
            {
                if (Mouse.GetState().RightButton == ButtonState.Pressed)
                {
                    formationIsShown = true;
                }
            }

            // Keeps formationMoveActive as it stood when this call began, before any of the order
            // handling below runs.
            formationMoveActiveLast = formationMoveActive;
            
            // The order is given if either the mouse is released and the formation move was before active or the formation was being shown and now it was hidden
            if (((Mouse.GetState().RightButton == ButtonState.Released && game.rightMouseDown && (formationMoveActive || formationMoveButtonDown) && formationIndicatorShow) || formationIsShown))
            {
                // First, check how many formationNodes were defined
                int countFormationNodes = 0;
                // Counting runs only once the button is released. During the held-button case
                // countFormationNodes stays 0, so the reset and middle-point loops do nothing and
                // middlePointOfFormationOrder stays at the origin.
                if (Mouse.GetState().RightButton == ButtonState.Released)
                {
                    for (int i = 0; i < player.formationNodesPool.Count; i++)
                    {
                        // Stops at the first node not active in the pool, or at the last index.
                        // For example, with five nodes all active the count becomes 4, not 5. With
                        // node 3 inactive it becomes 3.
                        if (!player.formationNodesPool[i].isActiveInPool || i == player.formationNodesPool.Count - 1)
                        {
                            countFormationNodes = i;
                            // Setting i to Count ends the for loop early, in the same way a break
                            // would; the same idiom is used throughout this method.
                            i = player.formationNodesPool.Count;
                        }
                    }
                }
                
                // First, reset some things
                for (int i = 0; i < countFormationNodes; i++)
                {
                    // FormationVector must be a reference type, since its fields are assigned
                    // straight through the list indexer. These writes therefore change the nodes
                    // held by the player's shared pool, not copies.
                    player.formationNodesPool[i].isOccupied = false;
                    player.formationNodesPool[i].isSkipped = false;
                }

                // calculate vector which points from start to end of formation
                Vector3 pointingVector = FindLastFormationNode(game, player).position - player.formationNodesPool[0].position;
                // The raw pointingVector keeps its length while this copy becomes a unit vector.
                // Only the unit vector's direction feeds the rotation angle further down.
                Vector3 pointingVectorUnit = pointingVector;
                pointingVectorUnit.Normalize();

                // Find the point which is in the middle of formation destination, we will need it to move the destination of each unit so the desired middle point falls in the middle of its destination
                Vector3 middlePointOfFormationOrder = new Vector3(0, 0, 0);
                // Averages only the first countFormationNodes positions. The guard below avoids
                // dividing by zero when the count is 0.
                for (int i = 0; i < countFormationNodes; i++)
                {
                    middlePointOfFormationOrder += player.formationNodesPool[i].position;
                }
                if (countFormationNodes > 0)
                {
                    middlePointOfFormationOrder /= countFormationNodes;
                }
                
                // Check how far the formation was dragged. If formation was narrower than the node count and nodes are not defined in 1m precision, it would have been possibe that some nodes are not defined; so check this and fill the gaps
                int firstIndexOfBreak = -1;
                // Gap filling needs at least one pair of neighbouring nodes, so it is skipped when
                // fewer than two nodes were counted.
                if (countFormationNodes > 1)
                {
                    for (int i = 0; i < countFormationNodes; i++)
                    {
                        // Records only the first break node in the pool. Its index plus two marks
                        // where the second part of the path begins for the tail-filling pass. For
                        // example, a break at index 4 gives 6.
                        if (player.formationNodesPool[i].isBreak && firstIndexOfBreak == -1)
                        {
                            firstIndexOfBreak = i + 2;
                        }
                    }

                    // Fill the gaps until there are as many nodes as selected objects
                    bool loopComplete = false;
                    // Each pass inserts one midpoint node into the widest remaining gap. Passes
                    // repeat until the node count reaches the number of selected objects, or until
                    // no eligible gap is left (loopComplete).
                    while (countFormationNodes < game.selectedObjects.Count && !loopComplete)
                    {
                        // The count is measured again at the start of every pass, so it reflects
                        // the pool as InsertInFormationNodesPool left it after the previous
                        // insertion.
                        for (int i = 0; i < player.formationNodesPool.Count; i++)
                        {
                            if (!player.formationNodesPool[i].isActiveInPool || i == player.formationNodesPool.Count - 1)
                            {
                                countFormationNodes = i;
                                i = player.formationNodesPool.Count;
                            }
                        }

                        int furthestNodeA = -1;
                        float furthestDistanceA = -1;
                        Vector3 furthestNodeVectorA = new Vector3(0, 0, 0);
                        for (int i = 0; i < countFormationNodes; i++)
                        {
                            // A gap qualifies only between two active neighbours whose first node
                            // is not a break. This keeps the fill from bridging the jump between
                            // the two halves of a broken path.
                            if (!player.formationNodesPool[i].isBreak && player.formationNodesPool[i].isActiveInPool && i + 1 < countFormationNodes && player.formationNodesPool[i + 1].isActiveInPool)
                            {
                                float distanceA = 0;

                                distanceA = Vector3.Distance(player.formationNodesPool[i].position, player.formationNodesPool[i + 1].position);

                                // Find the widest gap between two neighbouring nodes
                                if (furthestNodeA == -1 || distanceA > furthestDistanceA)
                                {
                                    // Keeps the widest gap and its midpoint. For example, nodes at
                                    // x = 0, 10 and 40 give gaps of 10 and 30. Index 1 wins, so a
                                    // node at x = 25 is inserted at index 2.
                                    furthestNodeA = i;
                                    furthestDistanceA = distanceA;
                                    furthestNodeVectorA = (player.formationNodesPool[i].position + player.formationNodesPool[i + 1].position) / 2;
                                }
                            }
                        }

                        // Add points until there are as many as objects
                        if (furthestNodeA != -1)
                        {
                            // The new FormationVector carries only a position; every other field
                            // keeps its default value.
                            FormationVector tempVector = new FormationVector();
                            tempVector.position = furthestNodeVectorA;
                            InsertInFormationNodesPool(game, player, furthestNodeA + 1, tempVector);
                        }
                        else
                        {
                            // No pair of neighbours qualified, so nothing more can be inserted and
                            // the while loop ends even though fewer nodes than units exist.
                            loopComplete = true;
                        }
                    }

                    // Now once the formation tail is defined, do the same for the actual formation
                    if (firstIndexOfBreak != -1)
                    {
                        // loopComplete is reused and reset so the second pass can run. This pass
                        // works only from firstIndexOfBreak onward and targets twice the selection
                        // count. For example, 3 units with firstIndexOfBreak = 6 keep inserting
                        // until the count is at least 12.
                        loopComplete = false;
                        while (countFormationNodes - firstIndexOfBreak < game.selectedObjects.Count * 2 && !loopComplete)
                        {
                            for (int i = 0; i < player.formationNodesPool.Count; i++)
                            {
                                if (!player.formationNodesPool[i].isActiveInPool || i == player.formationNodesPool.Count - 1)
                                {
                                    countFormationNodes = i;
                                    i = player.formationNodesPool.Count;
                                }
                            }

                            int furthestNode = -1;
                            float furthestDistance = -1;
                            Vector3 furthestNodeVector = new Vector3(0, 0, 0);
                            // Same widest-gap search as above, but the start index keeps midpoints
                            // out of the part of the path before the break.
                            for (int i = firstIndexOfBreak; i < countFormationNodes; i++)
                            {
                                if (!player.formationNodesPool[i].isBreak && player.formationNodesPool[i].isActiveInPool && i + 1 < countFormationNodes && player.formationNodesPool[i + 1].isActiveInPool)
                                {
                                    float distance = 0;

                                    distance = Vector3.Distance(player.formationNodesPool[i].position, player.formationNodesPool[i + 1].position);

                                    // Find the widest gap between two neighbouring nodes
                                    if (furthestNode == -1 || distance > furthestDistance)
                                    {
                                        furthestNode = i;
                                        furthestDistance = distance;
                                        furthestNodeVector = (player.formationNodesPool[i].position + player.formationNodesPool[i + 1].position) / 2;
                                    }
                                }
                            }

                            // Add points until there are as many as objects
                            if (furthestNode != -1)
                            {
                                FormationVector tempVector = new FormationVector();
                                tempVector.position = furthestNodeVector;
                                InsertInFormationNodesPool(game, player, furthestNode + 1, tempVector);
                            }
                            else
                            {
                                loopComplete = true;
                            }
                        }
                    }
                }

                // Sums the positions of selected objects that FindObjectWithIndex can still
                // resolve. The division that follows uses the full selection count, including any
                // id that did not resolve.
                Vector3 averageFormationMemberPosition = new Vector3(0, 0, 0);
                for (int i = 0; i < game.selectedObjects.Count; i++)
                {
                    if (game.FindObjectWithIndex(game.selectedObjects[i]) != -1)
                    {
                        averageFormationMemberPosition += game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].position;
                    }
                }
                averageFormationMemberPosition /= game.selectedObjects.Count;

                // List which will contain unit id and new destination
                List<FormationMember> formationMemberList = new List<FormationMember>();

                // Prepare list of units with IDs and original positions
                for (int i = 0; i < game.selectedObjects.Count; i++)
                {
                    // Only objects that resolve and are movable become formation members. Every
                    // later step that looks up a member's id can therefore rely on
                    // FindObjectWithIndex finding it within this call.
                    FormationMember tempVector = new FormationMember();
                    int tempObjectIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                    if (tempObjectIndex != -1 && game.ActiveObjects[tempObjectIndex].movable)
                    {
                        tempVector.position = game.ActiveObjects[tempObjectIndex].position;
                        tempVector.id = game.selectedObjects[i];
                        formationMemberList.Add(tempVector);
                    }
                }

                // Find, if there was some formation break. If this things happened, it means that the formation was dragged and then broken in two halves.
                bool formationBreakActive = false;
                // Any node flagged isBreak anywhere in the pool sets this, not only nodes within
                // the counted range.
                for (int i = 0; i < player.formationNodesPool.Count; i++)
                {
                    if (player.formationNodesPool[i].isBreak)
                    {
                        formationBreakActive = true;
                    }
                }

                // Remove the last move order if this is a queue move and there was a formation break
                if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
                {
                    // With QueueMove held and a broken path, each member's most recently queued
                    // move order is dropped before the new orders are added. Members with no
                    // orders are left alone.
                    if (formationBreakActive)
                    {
                        for (int formationIndex = 0; formationIndex < formationMemberList.Count; formationIndex++)
                        {
                            if (game.ActiveObjects[game.FindObjectWithIndex(formationMemberList[formationIndex].id)].moveOrders.Count > 0)
                            {
                                game.ActiveObjects[game.FindObjectWithIndex(formationMemberList[formationIndex].id)].moveOrders.RemoveAt(
                                    game.ActiveObjects[game.FindObjectWithIndex(formationMemberList[formationIndex].id)].moveOrders.Count - 1);
                            }
                        }
                    }
                }
                

                // Rotate object formation dragged + rotation from model
                float modelRotationQuatOffsetAngle = -(float)Math.Atan2(pointingVectorUnit.Z, -pointingVectorUnit.X);
                // modelRotationQuatOffsetAngle is -atan2(z, -x) of the path's unit direction,
                // applied about the Y axis. For example, a path pointing along -X gives atan2(0,
                // 1) = 0 and no rotation. A path pointing along +Z gives -π/2.
                Matrix rotationMatrixFormationPath = new Matrix();
                rotationMatrixFormationPath = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), modelRotationQuatOffsetAngle);

                // Rotate selected objects quat so they all go to the same angle
                List<FormationMember> formationMemberListRotated = new List<FormationMember>();
                for (int i = 0; i < formationMemberList.Count; i++)
                {
                    FormationMember tempFormationMember = new FormationMember();
                    tempFormationMember.id = formationMemberList[i].id;

                    // Each member is taken relative to the group's average position, rotated by
                    // the path matrix, then moved onto the path's middle point. Only the rotated X
                    // of these positions is used later, to rank units in the non-straight scheme.
                    tempFormationMember.position = formationMemberList[i].position - averageFormationMemberPosition;
                    tempFormationMember.position = Vector3.Transform(tempFormationMember.position, rotationMatrixFormationPath) + middlePointOfFormationOrder;
                    
                    formationMemberListRotated.Add(tempFormationMember);
                }

                // Rotate nodes...it could probably be done only once, outside of everything, but whatever, this actually gives the accurate calculated nodes of referral positions
                Vector3 frontPositionSingle = Vector3.Transform(player.formationNodesPool[0].position, rotationMatrixFormationPath);
                Vector3 rearPositionSingle = Vector3.Transform(FindLastFormationNode(game, player).position, rotationMatrixFormationPath);

                // Now, prepare a list of formation units
                List<FormationUnit> formationList = new List<FormationUnit>();

                // Measure the distance of nodes and find the length of path vectors
                float distanceOfNodes = 0;
                // The sum of every member's modelRadius. It is compared with the path length to
                // decide whether wait orders follow each move order.
                float selectedUnitsRadius = 0;
                for (int j = 0; j < formationMemberListRotated.Count; j++)
                {
                    int tempObjectIndex = game.FindObjectWithIndex(formationMemberListRotated[j].id);
                    if (tempObjectIndex != -1)
                    {
                        selectedUnitsRadius += game.ActiveObjects[tempObjectIndex].modelRadius;
                    }
                }

                for (int j = 0; j < player.formationNodesPool.Count; j++)
                {
                    // Measure only if none of the points before were break markers; what is the same thing as if it is not a break marker
                    if (j > 0 && !player.formationNodesPool[j - 1].isBreak)
                    {
                        // A segment is skipped when its first node is a break. For example, with
                        // nodes A, B (break), C and D, the lengths A–B and C–D are summed but the
                        // jump B–C is not.
                        distanceOfNodes += (player.formationNodesPool[j].position - player.formationNodesPool[j - 1].position).Length();
                    }
                }

                // The path length shared out per member. For example, a 3000-long path and 6
                // members give 500. It stays 1 when there are no members, which avoids a division
                // by zero.
                float pathStepsFormationNodes = 1;
                if (formationMemberListRotated.Count > 0)
                {
                    pathStepsFormationNodes = distanceOfNodes / formationMemberListRotated.Count;
                }

                // DIRECTION
                // Measure the distance of first node minus last node to check how straight is the dragging path!!
                Vector3 pathOfNodes = new Vector3(0, 0, 0);
                // Summing the same segments as vectors gives the net displacement from start to
                // end of each unbroken part. Its length is compared with distanceOfNodes below.
                for (int j = 0; j < player.formationNodesPool.Count; j++)
                {
                    // measure only if none of the points before were break markers; what is the same thing as if it is not a break marker
                    if (j > 0 && !player.formationNodesPool[j - 1].isBreak)
                    {
                        pathOfNodes += player.formationNodesPool[j].position - player.formationNodesPool[j - 1].position;
                    }
                }

                // Check if dragging to the opposite side curved the left/right movement too much
                bool isFormationStraight = false;
                // The flag is set only when the button is released, the path has no break, the net
                // displacement is under 30% of the path length, and the path's middle lies within
                // length/(2·3.14) of the group's centre. For example, a closed loop 6280 long has
                // a near-zero displacement and needs the group within 1000 of its middle.
                float distanceNodeAtoNodeE = pathOfNodes.Length();
                if (distanceNodeAtoNodeE < distanceOfNodes * 0.3f && Vector3.Distance(middlePointOfFormationOrder, averageFormationMemberPosition) < distanceOfNodes / (2 * 3.14f) && firstIndexOfBreak == -1)
                {
                    if (Mouse.GetState().RightButton == ButtonState.Released)
                    {
                        isFormationStraight = true;
                    }
                }


                // If queue formation move happened, remove move orders lying on the queued formation path
                if (queueMoveActive && formationMoveActive)
                {
                    // Drops each selected object's move orders whose destination lies within 1000
                    // of any point in queueFormationListTemp. The backward walk over moveOrders
                    // keeps RemoveAt from shifting entries that have not been checked yet.
                    for (int o = 0; o < game.selectedObjects.Count; o++)
                    {
                        int tempObjectIndex = game.FindObjectWithIndex(game.selectedObjects[o]);
                        if (tempObjectIndex != -1)
                        {
                            for (int q = game.ActiveObjects[tempObjectIndex].moveOrders.Count - 1; q >= 0; q--)
                            {
                                bool foundMoveOrderInsideFormationOrder = false;
                                for (int p = 0; p < queueFormationListTemp.Count; p++)
                                {
                                    if (Vector3.Distance(game.ActiveObjects[tempObjectIndex].moveOrders[q].destination, queueFormationListTemp[p]) < 1000f)
                                    {
                                        foundMoveOrderInsideFormationOrder = true;
                                        p = queueFormationListTemp.Count;
                                    }
                                }

                                if (foundMoveOrderInsideFormationOrder)
                                {
                                    game.ActiveObjects[tempObjectIndex].moveOrders.RemoveAt(q);
                                }
                            }
                        }
                    }
                }

                
                // Remove queued move orders near the new path, but only if the path is longer than 10 meters
                if (queueMoveActive && distanceOfNodes > 1000)
                {
                    // The same backward removal, this time against every node of the new path. It
                    // runs only for queued orders when the path is longer than 1000, so short
                    // drags keep their earlier queue.
                    for (int queueRemovePlayerMovementPath = 0; queueRemovePlayerMovementPath < formationMemberListRotated.Count; queueRemovePlayerMovementPath++)
                    {
                        int tempObjectIndex = game.FindObjectWithIndex(formationMemberListRotated[queueRemovePlayerMovementPath].id);
                        if (tempObjectIndex != -1)
                        {
                            for (int q = game.ActiveObjects[tempObjectIndex].moveOrders.Count - 1; q >= 0; q--)
                            {
                                bool foundMoveOrderInsideFormationOrder = false;
                                for (int p = 0; p < player.formationNodesPool.Count; p++)
                                {
                                    if (Vector3.Distance(game.ActiveObjects[tempObjectIndex].moveOrders[q].destination, player.formationNodesPool[p].position) < 1000f)
                                    {
                                        foundMoveOrderInsideFormationOrder = true;
                                        p = player.formationNodesPool.Count;
                                    }
                                }

                                if (foundMoveOrderInsideFormationOrder)
                                {
                                    game.ActiveObjects[tempObjectIndex].moveOrders.RemoveAt(q);
                                }
                            }
                        }
                    }
                }


                
                // If the path is not straight, order the units along the path
                if (!isFormationStraight)
                {
                    // Keep picking units until everything was picked. We need to do this every time from the remaining structure, because units change position and could theoretically run past targets and theoretically mess up order
                    while (formationMemberListRotated.Count > 0)
                    {
                        // A selection-sort pass takes the remaining member with the largest
                        // rotated X and appends it to formationList. It repeats until every member
                        // has been taken. For example, rotated X values 5, 9 and 2 give the order
                        // 9, 5, 2.
                        int furthestUnitId = -1; // I want units to outrace eeach other so the whole formation doesnt do a hard curve (that creates wide empty gaps inside)
                        float furthestUnitDistance = -1;
                        int tempFurthestDistanceIndex = -1;
                        for (int i = 0; i < formationMemberListRotated.Count; i++)
                        {
                            if (furthestUnitId == -1)
                            {
                                furthestUnitId = formationMemberListRotated[i].id;
                                furthestUnitDistance = formationMemberListRotated[i].position.X;
                                tempFurthestDistanceIndex = i;
                            }
                            else if (formationMemberListRotated[i].position.X > furthestUnitDistance)
                            {
                                furthestUnitId = formationMemberListRotated[i].id;
                                furthestUnitDistance = formationMemberListRotated[i].position.X;
                                tempFurthestDistanceIndex = i;
                            }
                        }

                        if (furthestUnitId != -1)
                        {
                            FormationUnit tempFormationUnit = new FormationUnit();
                            tempFormationUnit.id = furthestUnitId;
                            formationList.Add(tempFormationUnit);
                            formationMemberListRotated.RemoveAt(tempFurthestDistanceIndex);
                        }
                    }

                    // Set order
                    bool foundMoveOrder = false;
                    // The unit at rank i aims for path length step·(i + 0.5), so units sit at the
                    // centres of equal slices. For example, with a step of 500, rank 0 aims for
                    // 250 and rank 1 for 750.
                    for (int i = 0; i < formationList.Count; i++)
                    {
                        float currentFormationNodesPathLength = pathStepsFormationNodes * (i + 0.5f);
                        float countedFormationNodesPathLength = 0;
                        for (int j = 0; j < player.formationNodesPool.Count; j++)
                        {
                            if (j > 0 && !player.formationNodesPool[j - 1].isBreak)
                            {
                                countedFormationNodesPathLength += (player.formationNodesPool[j].position - player.formationNodesPool[j - 1].position).Length();
                            }

                            // The first node whose running length passes the unit's share becomes
                            // its destination. Break jumps are skipped exactly as they were when
                            // the step was measured.
                            if (countedFormationNodesPathLength > currentFormationNodesPathLength)
                            {
                                MoveOrder mOrder = new MoveOrder();
                                mOrder.destination = player.formationNodesPool[j].position;
                                mOrder.isFormationOrder = true;

                                // Attack-move state is copied onto the order, and onto the wait
                                // orders derived from it.
                                if (attackMoveActive || attackMoveButtonDown)
                                {
                                    mOrder.isAttackMove = true;
                                }
                                GameObject selectedObject = game.ActiveObjects[game.FindObjectWithIndex(formationList[i].id)];

                                // Dont add orders for units if they are in the list of "forbidden" units to get move orders
                                bool unitWasExempt = false;
                                for (int q = 0; q < exemptFromMoveOrderAdd.Count; q++)
                                {
                                    if (selectedObject.id == exemptFromMoveOrderAdd[q])
                                    {
                                        unitWasExempt = true;
                                    }
                                }

                                if (!unitWasExempt)
                                {
                                    selectedObject.attackedTimer = 0;
                                    selectedObject.neighborAttackedTimer = 0;
                                    selectedObject.attacker = -1;
                                    // Without QueueMove the unit's existing orders and rotation
                                    // order are discarded, so this order replaces its queue; with
                                    // QueueMove it is appended instead.
                                    if (!game.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
                                    {
                                        selectedObject.moveOrders.Clear();
                                        selectedObject.rotationOrderActive = false;
                                    }
                                    selectedObject.moveOrders.Add(mOrder);
                                    foundMoveOrder = true;
                                    selectedObject.formationCheckMoveOrders.Clear();
                                    // Wait orders are added only for long drags. For example,
                                    // radii summing to 800 need a path longer than 1200. Each is a
                                    // wait order at the same destination with waitTimer 1, and
                                    // this scheme appends five of them.
                                    if (distanceOfNodes > selectedUnitsRadius * 1.5f)
                                    {
                                        for (int q = 0; q < 5; q++)
                                        {
                                            MoveOrder waitOrder = new MoveOrder();
                                            waitOrder.destination = mOrder.destination;
                                            waitOrder.isFormationOrder = true;
                                            waitOrder.isAttackMove = mOrder.isAttackMove;
                                            waitOrder.isWaitOrder = true;
                                            waitOrder.waitTimer = 1;
                                            selectedObject.moveOrders.Add(waitOrder);
                                        }
                                    }

                                    // Ends the node walk once an order is placed. For an exempt
                                    // unit the walk continues, and that unit receives no order.
                                    j = player.formationNodesPool.Count;
                                }
                            }
                        }
                    }

                    // The formation voice line plays only if at least one non-exempt unit actually
                    // received an order.
                    if (foundMoveOrder)
                    {
                        PlayVoiceEffectMove(game, "formation");
                    }


                    // Clean up the formationList so there is no ambiguity if more than one vehicle is assigned the same waypoint as their target; this is a final cleanup
                    for (int i = 0; i < formationList.Count - 1; i++)
                    {
                        // Checks whether any later entry shares this unit's targetID. If one does,
                        // the earlier entry is the one that moves.
                        bool asignedToTheSameFormationNode = false;
                        for (int j = i + 1; j < formationList.Count; j++)
                        {
                            if (formationList[i].targetID == formationList[j].targetID)
                            {
                                asignedToTheSameFormationNode = true;
                            }
                        }

                        // Just round-robin it; seems to work and doesnt cause freezes
                        if (asignedToTheSameFormationNode)
                        {
                            bool foundNextFreeNode = false;
                            // The round-robin advance runs only while the pool has at least as
                            // many nodes as there are units. Then an index held by no other unit
                            // must exist, so the search always ends.
                            while (!foundNextFreeNode && player.formationNodesPool.Count >= formationList.Count)
                            {
                                // Advances by one and wraps past the last index to 0. A negative
                                // value is sent to the last index. For example, with 4 nodes and
                                // targets 2, 2, 3, the first unit tries 3 (taken), wraps to 0, and
                                // stops there.
                                formationList[i].targetID++;
                                if (formationList[i].targetID >= player.formationNodesPool.Count)
                                {
                                    formationList[i].targetID = 0;
                                }
                                if (formationList[i].targetID < 0)
                                {
                                    formationList[i].targetID = player.formationNodesPool.Count - 1;
                                }

                                bool breakLoopAgain = false;
                                for (int j = 0; j < formationList.Count; j++)
                                {
                                    if (i != j)
                                    {
                                        if (formationList[i].targetID == formationList[j].targetID)
                                        {
                                            breakLoopAgain = true;
                                            j = formationList.Count;
                                        }
                                    }
                                }
                                if (!breakLoopAgain)
                                {
                                    foundNextFreeNode = true;
                                }
                            }

                            // This is needed...again...because of not enough nodes defined naturally in form only, this is an emergency patch
                            if (player.formationNodesPool.Count < formationList.Count && formationList[i].targetID < 0)
                            {
                                // With fewer nodes than units the search above is skipped, so any
                                // negative targetID is sent to the last node instead.
                                formationList[i].targetID = player.formationNodesPool.Count - 1;
                            }
                        }
                    }

                    // Reset occupied state and recount it
                    int freeCount = 0;
                    // Occupancy is rebuilt from scratch. Every node is cleared first, then each
                    // node named by a unit's targetID is marked.
                    for (int j = 0; j < player.formationNodesPool.Count; j++)
                    {
                        player.formationNodesPool[j].isOccupied = false;
                    }
                    for (int i = 0; i < formationList.Count; i++)
                    {
                        for (int j = 0; j < player.formationNodesPool.Count; j++)
                        {
                            if (formationList[i].targetID == j)
                            {
                                player.formationNodesPool[j].isOccupied = true;
                                freeCount++;
                            }
                        }
                    }
                }
                else
                {
                    // Another path for a "straight" order, Makeup order
                    for (int i = formationMemberListRotated.Count - 1; i >= 0; i--)
                    {
                        // In the other scheme, units are simply taken from the end of the rotated
                        // list. Ranking by position is not needed, because nodes are chosen by
                        // distance next.
                        FormationUnit tempFormationUnit = new FormationUnit();
                        tempFormationUnit.id = formationMemberListRotated[i].id;
                        formationList.Add(tempFormationUnit);
                        formationMemberListRotated.RemoveAt(i);
                    }

                    // Set certain number of points as occupied from the beginning to try to get a more distributed order
                    if (player.formationNodesPool.Count > formationList.Count)
                    {
                        // Runs only when there are spare nodes. For each free node j, except the
                        // last two, following nodes closer than one path step to j are marked
                        // occupied and skipped. This thins crowded stretches of the path before
                        // units choose nodes.
                        int freeNodesLeft = player.formationNodesPool.Count;
                        for (int j = 0; j < player.formationNodesPool.Count; j++)
                        {
                            // The freeNodesLeft check happens once per j. Thinning starts at a new
                            // node only while at least as many free nodes remain as there are
                            // units.
                            if (j < player.formationNodesPool.Count - 2 && !player.formationNodesPool[j].isOccupied && freeNodesLeft >= formationList.Count)
                            {
                                for (int k = j + 1; k < player.formationNodesPool.Count; k++)
                                {
                                    // Stops at the first following node at least one step away.
                                    // For example, with a 500 step and nodes every 200 after j,
                                    // the nodes at 200 and 400 are marked and the one at 600 ends
                                    // the scan.
                                    if ((player.formationNodesPool[k].position - player.formationNodesPool[j].position).Length() < pathStepsFormationNodes)
                                    {
                                        player.formationNodesPool[k].isOccupied = true;
                                        player.formationNodesPool[k].isSkipped = true;
                                        freeNodesLeft--;
                                    }
                                    else
                                    {
                                        k = player.formationNodesPool.Count;
                                    }
                                }
                            }
                        }
                    }

                    // Give each unit the closest free node, unless it is too far away
                    for (int i = 0; i < formationList.Count; i++)
                    {
                        // Each unit takes the nearest node not yet occupied, in formationList
                        // order, so earlier units pick first. If no free node remains, closestNode
                        // stays -1 and the unit's targetID is left unchanged.
                        int closestNode = -1;
                        float closestNodeDistance = 0;
                        for (int j = 0; j < player.formationNodesPool.Count; j++)
                        {
                            float distanceFromNode = Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(formationList[i].id)].position, player.formationNodesPool[j].position);
                            if (!player.formationNodesPool[j].isOccupied)
                            {
                                if (closestNode == -1 || distanceFromNode < closestNodeDistance)
                                {
                                    closestNode = j;
                                    closestNodeDistance = distanceFromNode;
                                }
                            }
                        }

                        formationList[i].isOccupied = true;
                        // A nearest free node farther than length/(2·3.14) is refused, and the
                        // unit is left with targetID -1 for the filling step further down. For
                        // example, a 6280-long path allows 1000.
                        if (closestNodeDistance > distanceOfNodes / (2 * 3.14f))
                        {
                            formationList[i].isOccupied = false;
                            formationList[i].targetID = -1;
                            closestNode = -1;
                        }

                        // The chosen node is marked occupied straight away, so the next unit
                        // cannot pick it.
                        if (closestNode != -1)
                        {
                            formationList[i].targetID = closestNode;
                            player.formationNodesPool[closestNode].isOccupied = true;
                        }
                    }

                    // If any target node was used two times, move to the next free one
                    for (int i = 0; i < formationList.Count - 1; i++)
                    {
                        // Same round-robin resolution of shared targetIDs as in the other scheme.
                        // Units still at -1 count as duplicates of each other, so all but the last
                        // are advanced onto index 0 and upward.
                        bool asignedToTheSameFormationNode = false;
                        for (int j = i + 1; j < formationList.Count; j++)
                        {
                            if (formationList[i].targetID == formationList[j].targetID)
                            {
                                asignedToTheSameFormationNode = true;
                            }
                        }

                        if (asignedToTheSameFormationNode)
                        {
                            bool foundNextFreeNode = false;
                            while (!foundNextFreeNode)
                            {
                                formationList[i].targetID++;
                                if (formationList[i].targetID >= player.formationNodesPool.Count)
                                {
                                    formationList[i].targetID = 0;
                                }
                                if (formationList[i].targetID < 0)
                                {
                                    formationList[i].targetID = player.formationNodesPool.Count - 1;
                                }

                                bool breakLoopAgain = false;
                                for (int j = 0; j < formationList.Count; j++)
                                {
                                    if (i != j && formationList[i].targetID == formationList[j].targetID)
                                    {
                                        breakLoopAgain = true;
                                        j = formationList.Count;
                                    }
                                }
                                if (!breakLoopAgain)
                                {
                                    foundNextFreeNode = true;
                                }
                            }
                        }
                    }

                    // Reset occupied state and recount it
                    int countObjects = 0;
                    // Occupancy is rebuilt from the targetIDs after the duplicate pass. Nodes
                    // refused or skipped earlier become free again unless a unit now points at
                    // them.
                    for (int i = 0; i < player.formationNodesPool.Count; i++)
                    {
                        player.formationNodesPool[i].isOccupied = false;
                    }
                    for (int i = 0; i < formationList.Count; i++)
                    {

                        for (int j = 0; j < player.formationNodesPool.Count; j++)
                        {
                            if (formationList[i].targetID == j)
                            {
                                player.formationNodesPool[j].isOccupied = true;
                                countObjects++;
                            }
                        }
                    }


                    // Spread the occupied nodes along the path
                    for (int formationMoveTry = formationList.Count / 2 + 20; formationMoveTry > 0; formationMoveTry--)
                    {
                        // Try to space them as much as possible first by inserting an empty node whenever not enough space is left between them
                        float pathStepsNodesToUnits = (float)player.formationNodesPool.Count / (float)formationList.Count;
                        // The spreading pass repeats units/2 + 20 times. For example, 10 units
                        // give 25 passes. In each pass, nodes/units sets the ideal gap between
                        // occupied nodes.
                        int occupiedCount = 0;
                        bool canInsert = true;
                        for (int j = 0; j < player.formationNodesPool.Count; j++)
                        {
                            // Counts how many occupied nodes come before j. canInsert is set when
                            // j has reached that count times the ideal gap. For example, with 10
                            // nodes and 4 units the gap is 2.5: j = 3 after one occupied node
                            // qualifies, and j = 4 after two does not.
                            occupiedCount = 0;
                            for (int h = 0; h < j; h++)
                            {
                                if (player.formationNodesPool[h].isOccupied)
                                {
                                    occupiedCount++;
                                }
                            }

                            // If not enough nodes were used, set OK for inserting
                            if (j >= pathStepsNodesToUnits * occupiedCount)
                            {
                                canInsert = true;
                                occupiedCount++;
                            }
                            else
                            {
                                canInsert = false;
                            }

                            // Insert only if the free space exists
                            if (canInsert)
                            {
                                // if point "j" is unoccupied
                                if (j + 1 < player.formationNodesPool.Count && !player.formationNodesPool[j].isOccupied)
                                {
                                    // Copy the rest of formation nodes
                                    List<FormationVector> insertedVector = new List<FormationVector>();
                                    // The tail after a free node j is copied into new
                                    // FormationVector objects, with each copy's old index recorded
                                    // in tempOldIndex.
                                    for (int insert = j + 1; insert < player.formationNodesPool.Count; insert++)
                                    {
                                        FormationVector tempInsert = new FormationVector();
                                        tempInsert.isBreak = player.formationNodesPool[insert].isBreak;
                                        tempInsert.isOccupied = player.formationNodesPool[insert].isOccupied;
                                        tempInsert.isSkipped = player.formationNodesPool[insert].isSkipped;
                                        tempInsert.position = player.formationNodesPool[insert].position;
                                        tempInsert.tempOldIndex = insert;
                                        insertedVector.Add(tempInsert);
                                    }
                                    // Writing the copies back from j onward drops free node j and
                                    // pulls every later node, occupied ones included, one slot
                                    // toward the front. The last slot keeps its original object,
                                    // whose isOccupied flag was cleared just before.
                                    int insertedVectorCounter = 0;

                                    // Now replace them with older points with a step being one
                                    player.formationNodesPool[player.formationNodesPool.Count - 1].isOccupied = false;
                                    // The loop stops one short of the end, so the last node's
                                    // object stays in place. Its copy now also sits in the slot
                                    // before it.
                                    for (int insert = j; insert < player.formationNodesPool.Count - 1; insert++)
                                    {
                                        // Change what targetIDs pointed to old nodes to new nodes
                                        for (int k = 0; k < formationList.Count; k++)
                                        {
                                            // For each moved node, the first unit whose targetID
                                            // equals the node's old index is re-pointed at its new
                                            // index.
                                            if (formationList[k].targetID == insertedVector[insertedVectorCounter].tempOldIndex)
                                            {
                                                formationList[k].targetID = insert;
                                                k = formationList.Count;
                                            }
                                        }

                                        // Positions move along with the flags, so the pool's
                                        // geometry changes as well as its occupancy.
                                        player.formationNodesPool[insert] = insertedVector[insertedVectorCounter];
                                        insertedVectorCounter++;
                                    }
                                }
                            }


                            // If the point "j" is occupied, move all the following to the right by one
                            else if (player.formationNodesPool[j].isOccupied)
                            {
                                // First, find the next free space
                                int emptySpace = 0;
                                // Looks for the first free node after an occupied j whose slot is
                                // too early for the ideal gap.
                                for (int h = j + 1; h < player.formationNodesPool.Count; h++)
                                {
                                    if (!player.formationNodesPool[h].isOccupied)
                                    {
                                        emptySpace = h;
                                        h = player.formationNodesPool.Count;
                                    }
                                }

                                // An emptySpace of 0 means no free node was found, because the
                                // search starts at j + 1. Nothing is moved then.
                                if (emptySpace != 0)
                                {
                                    // Nodes j through emptySpace - 1 are copied in reverse order.
                                    // The counter below therefore reads them back from the lowest
                                    // index upward.
                                    List<FormationVector> insertedVector = new List<FormationVector>();
                                    for (int insert = emptySpace - 1; insert >= j; insert--)
                                    {
                                        FormationVector tempInsert = new FormationVector();
                                        tempInsert.isBreak = player.formationNodesPool[insert].isBreak;
                                        tempInsert.isOccupied = player.formationNodesPool[insert].isOccupied;
                                        tempInsert.isSkipped = player.formationNodesPool[insert].isSkipped;
                                        tempInsert.position = player.formationNodesPool[insert].position;
                                        tempInsert.tempOldIndex = insert;
                                        insertedVector.Add(tempInsert);
                                    }
                                    // Starting from the last copy makes slot j + 1 receive old
                                    // node j, slot j + 2 receive old node j + 1, and so on. The
                                    // free node at emptySpace is overwritten.
                                    int insertedVectorCounter = insertedVector.Count - 1;

                                    // Move to right by one
                                    player.formationNodesPool[j].isOccupied = false;
                                    // The object left at slot j was marked unoccupied just above,
                                    // which opens a gap in front of the shifted block.
                                    for (int insert = j + 1; insert < emptySpace + 1; insert++)
                                    {
                                        // Change what targetIDs pointed to old nodes to new nodes
                                        for (int k = 0; k < formationList.Count; k++)
                                        {
                                            // Each moved node's first matching unit is re-pointed
                                            // from the old index to the new one, one slot later.
                                            if (formationList[k].targetID == insertedVector[insertedVectorCounter].tempOldIndex)
                                            {
                                                formationList[k].targetID = insert;
                                                k = formationList.Count;
                                            }
                                        }

                                        player.formationNodesPool[insert] = insertedVector[insertedVectorCounter];
                                        insertedVectorCounter--;
                                    }
                                }
                            }
                        }
                    }


                    // Create an incidence matrix, which fills it with 1 for each occupied node
                    List<int> incidenceMatrix = new List<int>();
                    for (int j = 0; j < player.formationNodesPool.Count; j++)
                    {
                        if (player.formationNodesPool[j].isOccupied)
                        {
                            incidenceMatrix.Add(1);
                        }
                        else
                        {
                            incidenceMatrix.Add(0);
                        }
                    }


                    // Check, how much objects are too away from their nodes
                    int objectsTooAwayFromNodes = 0;
                    for (int j = 0; j < formationList.Count; j++)
                    {
                        if (formationList[j].targetID != -1)
                        {
                            float distanceAwayFromNode = Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(formationList[j].id)].position, player.formationNodesPool[formationList[j].targetID].position);
                            if (distanceAwayFromNode > distanceOfNodes / (2 * 3.14f) * 1.5f)
                            {
                                objectsTooAwayFromNodes++;
                            }
                        }
                    }

                    // Count how much nodes are free
                    int takenFormationNodes = 0;
                    for (int j = 0; j < player.formationNodesPool.Count; j++)
                    {
                        if (!player.formationNodesPool[j].isOccupied)
                        {
                            takenFormationNodes++;
                        }
                    }

                    // Find influence of other nodes through incidence matrix; loop for each vehicle
                    for (int j = 0; j < formationList.Count; j++)
                    {
                        // Fills units still at -1. If j > 1 and the previous unit has a node, both
                        // ends take that node and their average gives the same index. Otherwise
                        // the position in the list decides the node.
                        if (formationList[j].targetID == -1)
                        {

                            // Inside its distance to formations tail, try to find free points
                            int firstFreeNode = -1;
                            int lastFreeNode = -1;
                            // If targetID of other vehicles are set, use them
                            if (j - 1 > 0)
                            {
                                // Both values come from the previous unit's target. If that target
                                // is -1, both stay -1 and the halving branch below is used.
                                firstFreeNode = formationList[j - 1].targetID;

                                if (j < formationList.Count)
                                {
                                    lastFreeNode = formationList[j - 1].targetID;
                                }
                            }

                            if (firstFreeNode != -1)
                            {
                                if (lastFreeNode != -1)
                                {
                                    formationList[j].targetID = (firstFreeNode + lastFreeNode) / 2;
                                }
                                else
                                {
                                    formationList[j].targetID = lastFreeNode;
                                }
                            }
                            else if (lastFreeNode != -1)
                            {
                                if (firstFreeNode != -1)
                                {
                                    formationList[j].targetID = (firstFreeNode + lastFreeNode) / 2;
                                }
                                else
                                {
                                    formationList[j].targetID = firstFreeNode;
                                }
                            }
                            // Alternatively, if no neighbouring targetID is set, decide by halving nodes
                            else
                            {
                                // Units in the first half of formationList go to node 0, the rest
                                // to the last node. For example, with 5 units, indexes 0 and 1
                                // take node 0. With a single unit, 0 < 0 fails and it takes the
                                // last node. After this loop, every targetID is a valid pool
                                // index.
                                if (j < formationList.Count / 2)
                                {
                                    formationList[j].targetID = 0;
                                }
                                else
                                {
                                    formationList[j].targetID = player.formationNodesPool.Count - 1;
                                }
                            }
                        }
                    }


                    // Calculate the penalty of every unit's node by looking at other vehicles allready present in between; add top 1 vehicles to swap pretenial nodes
                    int failCounter2 = 0;
                    // The swap loop runs at most 20 passes per unit. For example, 4 units allow 80
                    // passes, and the loop may stop early further down.
                    int failMax = formationList.Count * 20;
                    while (failCounter2 < failMax)
                    {
                        // Starts at 0, so a unit is chosen only if some unit has at least one
                        // occupied node nearer to it than its own target. On a tie, the earlier
                        // unit is kept.
                        int leastFreeNodesDistance = 0;
                        int leastFreeNodesIndex = 0;
                        for (int q = 0; q < formationList.Count; q++)
                        {
                            int countFreeNodesInbetween = 0;

                            // For each unit, counts the occupied nodes, other than its own target,
                            // that are closer to it than that target. A large count means the unit
                            // is placed past many nodes used by others.
                            float objectsDistanceFromNode = Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(formationList[q].id)].position, player.formationNodesPool[formationList[q].targetID].position);
                            int improveTargetIDFSD = formationList[q].targetID;

                            for (int w = 0; w < player.formationNodesPool.Count; w++)
                            {
                                float objectsDistanceFromOtherNode = Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(formationList[q].id)].position, player.formationNodesPool[w].position);

                                if (objectsDistanceFromOtherNode < objectsDistanceFromNode && improveTargetIDFSD != w)
                                {
                                    if (player.formationNodesPool[w].isOccupied)
                                    {
                                        countFreeNodesInbetween++;
                                    }
                                }
                            }

                            if (countFreeNodesInbetween > leastFreeNodesDistance)
                            {
                                leastFreeNodesDistance = countFreeNodesInbetween;
                                leastFreeNodesIndex = q;
                            }
                        }

                        int closestNodeA = 0;
                        for (int w = 0; w < formationList.Count; w++)
                        {
                            int countFreeNodesInbetween = 0;

                            float objectsDistanceFromNode = Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(formationList[w].id)].position, player.formationNodesPool[formationList[w].targetID].position);
                            int improveTargetIDFSD = formationList[w].targetID;

                            for (int q = 0; q < player.formationNodesPool.Count; q++)
                            {
                                float objectsDistanceFromOtherNode = Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(formationList[w].id)].position, player.formationNodesPool[q].position);

                                if (objectsDistanceFromOtherNode < objectsDistanceFromNode && improveTargetIDFSD != q)
                                {
                                    if (player.formationNodesPool[q].isOccupied)
                                    {
                                        countFreeNodesInbetween++;
                                    }
                                }
                            }

                            // The worst unit is moved only when its count exceeds a threshold. The
                            // threshold is 5 during the first half of the budget and 2 afterwards,
                            // so milder crowding is corrected late in the loop.
                            int maxFreeNodesInBetween = 2;
                            if (failCounter2 < failMax / 2)
                            {
                                maxFreeNodesInBetween = 5;
                            }

                            // Only the unit picked in the scan above is handled in each pass.
                            // closestNodeA records that a move happened in this pass.
                            if (leastFreeNodesDistance > maxFreeNodesInBetween && leastFreeNodesIndex == w)
                            {
                                closestNodeA++;

                                // The nearest occupied node to the unit becomes the start of the
                                // walk. Because more than two occupied nodes lie nearer than its
                                // own target, this is always another unit's node.
                                int closestNodeB = -1;
                                float closestNodeNumber = 0;
                                // Find the closest node
                                for (int q = 0; q < player.formationNodesPool.Count; q++)
                                {
                                    float objectsDistanceFromNode2 = Vector3.Distance(game.ActiveObjects[game.FindObjectWithIndex(formationList[w].id)].position, player.formationNodesPool[q].position);
                                    if (player.formationNodesPool[q].isOccupied)
                                    {
                                        // keep the closest node found so far
                                        if (closestNodeB == -1 || objectsDistanceFromNode2 < closestNodeNumber)
                                        {
                                            closestNodeB = q;
                                            closestNodeNumber = objectsDistanceFromNode2;
                                        }
                                    }
                                }

                                // From the closest node to node of unit "w" goes search
                                int tempStepNumber = 1;
                                // The walk direction is chosen by comparing the direct index gap
                                // with the wrapped gap. For example, with 10 nodes, own node 8 and
                                // nearest node 2: 6 ≥ 4 gives +1, so the walk visits 2, 3, … up to
                                // 8.
                                if (improveTargetIDFSD > closestNodeB)
                                {
                                    if (improveTargetIDFSD - closestNodeB >= player.formationNodesPool.Count - improveTargetIDFSD + closestNodeB)
                                    {
                                        tempStepNumber = 1;
                                    }
                                    else
                                    {
                                        tempStepNumber = -1;
                                    }
                                }
                                else if (closestNodeB - improveTargetIDFSD <= player.formationNodesPool.Count - closestNodeB + improveTargetIDFSD)
                                {
                                    tempStepNumber = -1;
                                }
                                else
                                {
                                    tempStepNumber = 1;
                                }

                                // Start from the closest node
                                int nodeOnWay = closestNodeB;

                                // Replace the node of the unit with last closest unit
                                int tempUnitA = w;
                                // The walk starts at the nearest node, with the worst unit as the
                                // one currently being re-pointed.
                                int tempTargetIDA = nodeOnWay;
                                bool tempReplacingNodesLoopFinished = false;

                                // Until there is no replacement, loop
                                // Why while? if you have 7,6,5,4,3,2,1 and insert between 2 and 6, you are not going to replace just 1, but also everything that follows: 6,5,4,3,2
                                // We already know that the target is free, but we do not know if every node has its neighbour free
                                while (!tempReplacingNodesLoopFinished)
                                {
                                    // Find the object pointing to tempTargetIDA and set targetID on it to tempTargetIDA to create replacement
                                    for (int i2 = 0; i2 < formationList.Count; i2++)
                                    {
                                        // At each node on the walk, if another unit targets it and
                                        // the current unit does not, the current unit takes that
                                        // node and the other unit becomes current. This passes
                                        // displacement along the path.
                                        if (i2 != tempUnitA)
                                        {
                                            if (formationList[i2].targetID == tempTargetIDA)
                                            {
                                                if (formationList[tempUnitA].targetID != tempTargetIDA)
                                                {
                                                    formationList[tempUnitA].targetID = tempTargetIDA;
                                                    tempUnitA = i2; // Set a new unit as the one to replace
                                                }
                                            }
                                        }
                                    }

                                    // If the current unit was the end node, exit the loop
                                    if (tempTargetIDA == improveTargetIDFSD)
                                    {
                                        // The walk ends after the unit's original node has been
                                        // handled. Any duplicate targetIDs it leaves behind are
                                        // handled by the round-robin pass after the loop.
                                        tempReplacingNodesLoopFinished = true;
                                    }

                                    // New targetIDA is found by adding tempStepNumber
                                    tempTargetIDA += tempStepNumber;

                                    // The walk wraps at both ends of the pool, so stepping below 0
                                    // continues at the last index and stepping past the end
                                    // continues at 0.
                                    if (tempTargetIDA < 0)
                                    {
                                        tempTargetIDA = player.formationNodesPool.Count - 1;
                                    }
                                    if (tempTargetIDA >= player.formationNodesPool.Count)
                                    {
                                        tempTargetIDA = 0;
                                    }
                                }
                            }
                        }

                        failCounter2++;

                        // Once half the budget is used, a pass with no move means no unit exceeds
                        // the lower threshold, so the counter jumps to the limit and the loop
                        // ends.
                        if (closestNodeA == 0 && failCounter2 > failMax / 2)
                        {
                            failCounter2 = failMax;
                        }
                    }


                    // if any target node was used two times, find an empty node that is closest!!
                    for (int i2 = 0; i2 < formationList.Count - 1; i2++)
                    {
                        // Final round-robin pass, so that no two units share a node before orders
                        // are issued. Each clashing entry is advanced one index at a time, with
                        // wrapping, until no other unit holds its node.
                        bool asignedToTheSameFormationNode = false;
                        for (int j = i2 + 1; j < formationList.Count; j++)
                        {
                            if (formationList[i2].targetID == formationList[j].targetID)
                            {
                                asignedToTheSameFormationNode = true;
                            }
                        }

                        // Just round-robin it; seems to work and doesnt cause freezes
                        if (asignedToTheSameFormationNode)
                        {
                            bool foundNextFreeNode = false;
                            while (!foundNextFreeNode)
                            {
                                formationList[i2].targetID++;
                                if (formationList[i2].targetID >= player.formationNodesPool.Count)
                                {
                                    formationList[i2].targetID = 0;
                                }
                                if (formationList[i2].targetID < 0)
                                {
                                    formationList[i2].targetID = player.formationNodesPool.Count - 1;
                                }

                                bool breakLoopAgain = false;
                                for (int j = 0; j < formationList.Count; j++)
                                {
                                    if (i2 != j)
                                    {
                                        if (formationList[i2].targetID == formationList[j].targetID)
                                        {
                                            breakLoopAgain = true;
                                            j = formationList.Count;
                                        }
                                    }
                                }
                                if (!breakLoopAgain)
                                {
                                    foundNextFreeNode = true;
                                }
                            }
                        }
                    }


                    // Give every unit with a target node its move order
                    for (int i = 0; i < formationList.Count; i++)
                    {
                        // Only units with a node get an order. The order and exemption handling
                        // match the other scheme, except that only one wait order is appended
                        // here.
                        if (formationList[i].targetID != -1)
                        {
                            MoveOrder mOrder = new MoveOrder();
                            mOrder.destination = player.formationNodesPool[formationList[i].targetID].position;
                            mOrder.isFormationOrder = true;
                            if (attackMoveActive || attackMoveButtonDown)
                            {
                                mOrder.isAttackMove = true;
                            }
                            GameObject selectedObject = game.ActiveObjects[game.FindObjectWithIndex(formationList[i].id)];

                            // Dont add orders for units if they are in the list of "forbidden" units to get move orders
                            bool unitWasExempt = false;
                            for (int q = 0; q < exemptFromMoveOrderAdd.Count; q++)
                            {
                                if (selectedObject.id == exemptFromMoveOrderAdd[q])
                                {
                                    unitWasExempt = true;
                                }
                            }

                            if (!unitWasExempt)
                            {
                                selectedObject.attackedTimer = 0;
                                selectedObject.neighborAttackedTimer = 0;
                                selectedObject.attacker = -1;
                                if (!game.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
                                {
                                    selectedObject.moveOrders.Clear();
                                    selectedObject.rotationOrderActive = false;
                                }
                                selectedObject.moveOrders.Add(mOrder);
                                selectedObject.formationCheckMoveOrders.Clear();
                                // The same path-length versus 1.5 × radius-sum test decides
                                // whether the wait order is added.
                                if (distanceOfNodes > selectedUnitsRadius * 1.5f)
                                {
                                    for (int q = 0; q < 1; q++)
                                    {
                                        MoveOrder waitOrder = new MoveOrder();
                                        waitOrder.destination = mOrder.destination;
                                        waitOrder.isFormationOrder = true;
                                        waitOrder.isAttackMove = mOrder.isAttackMove;
                                        waitOrder.isWaitOrder = true;
                                        waitOrder.waitTimer = 1;
                                        selectedObject.moveOrders.Add(waitOrder);
                                    }
                                }
                            }
                        }
                    }
                }

                // Reset the attack state of all formation members
                for (int i = 0; i < formationList.Count; i++)
                {
                    // Every unit in formationList has its attack timers and attacker cleared,
                    // including exempt units and units that received no order.
                    GameObject formationObject = game.ActiveObjects[game.FindObjectWithIndex(formationList[i].id)];
                    formationObject.attackedTimer = 0;
                    formationObject.neighborAttackedTimer = 0;
                    formationObject.attacker = -1;
                }

                // Show a marker at the first destination of each formation member
                for (int i = 0; i < formationList.Count; i++)
                {
                    // Units left with no move orders get no marker.
                    if (game.FindObjectWithIndex(formationList[i].id) != -1)
                    {
                        GameObject formationObject = game.ActiveObjects[game.FindObjectWithIndex(formationList[i].id)];
                        if (formationObject.moveOrders.Count > 0)
                        {
                            // The marker is placed at the first queued destination, which with
                            // QueueMove held may be an earlier order rather than the new one.
                            RallyMarker marker = new RallyMarker();
                            marker.Initialize(game, game.Content, game.GraphicsDevice, formationObject.moveOrders[0].destination, Vector3.Zero);
                            // Formation markers last three times the default time and are 1.5
                            // times larger than a default RallyMarker. They are added to the
                            // currently visible solar system.
                            marker.maxTime *= 3;
                            marker.size *= 1.5f;
                            game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].markers.Add(marker);
                        }
                    }
                }
            }

            // removeA is set when QueueMove and FormationMove are both down, the right button is
            // up, and the player faction's pool is not empty. pointACount comes from the last
            // player-faction match, just like player above.
            bool removeA = false;
            int pointACount = 0;
            for (int f = 0; f < game.level1.players.Count; f++)
            {
                if (game.level1.players[f].factionName == "player")
                {
                    pointACount = game.level1.players[f].formationNodesPool.Count;
                }
            }
            if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") && game.keyBindings.GetKeyState("FormationMove", "IsKeyDown") && pointACount > 0)
            {
                if (Mouse.GetState().RightButton == ButtonState.Released)
                {
                    removeA = true;
                }
            }

            // When the button timer reaches its maximum, or removeA is set, the timer is stopped
            // and reset, and both node lists of every player-faction entry are emptied, so the
            // next drag starts from nothing.
            if (setFormationMoveButtonTimer >= setFormationMoveButtonTimerMax || removeA)
            {
                setFormationMoveButtonTimerStarted = false;
                setFormationMoveButtonTimer = 0;

                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == "player")
                    {
                        game.level1.players[i].formationNodesPool.Clear();

                        game.level1.players[i].formationNodesRaw.Clear();
                    }
                }
            }

            // After a release, the current last node is flagged as a break, so a further drag
            // starts a separate part of the path. The length and direction sums skip the jump into
            // that new part. This runs after the clearing above, so an emptied pool gets no break.
            if (Mouse.GetState().RightButton == ButtonState.Released && player.formationNodesPool.Count > 0)
            {
                FindLastFormationNode(game, player).isBreak = true;
            }
        }

    }
}
