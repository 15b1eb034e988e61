/*
 * Turns the player's drawn formation path into move orders for the selected units when the right
 * mouse button is released or when a plain right press happens with a path already drawn. It finds
 * the player's node pool and fills long gaps with midpoints. It spreads the movable selected units
 * evenly along the path's length, ordered by their position after rotating the group to the path's
 * direction. It then swaps targets between pairs to untangle crossing routes, queues or replaces
 * move orders, and places rally markers. Afterwards it may clear the pool, and it marks the last
 * node as a break so the next stroke starts a separate line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Steamworks;

namespace EmpyreanFrontier
{
	public partial class InputController
	{
		/// <summary>
		/// Orientation test on the XZ plane; Y is ignored. It returns true when A, B, C turn one
		/// way and false for the other turn or when the three are collinear, because the comparison
		/// is strict.
		/// </summary>
		public bool IsCCW(Vector3 A, Vector3 B, Vector3 C)
		{
			return (C.Z-A.Z) * (B.X - A.X) > (B.Z - A.Z) * (C.X - A.X);
		}

		/// <summary>
		/// Segments AB and CD cross when C and D lie on opposite sides of AB and A and B lie on
		/// opposite sides of CD. Collinear or merely touching segments are not reported as
		/// crossing, because IsCCW returns false for collinear points.
		/// </summary>
		public bool SegmentsIntersect(Vector3 A, Vector3 B, Vector3 C, Vector3 D)
		{
			return IsCCW(A, C, D) != IsCCW(B, C, D) && IsCCW(A, B, C) != IsCCW(A, B, D);
		}

		public void SetupFormationOrder2(Game1 game)
		{
			// The pool counts as usable only with at least two nodes, since one node gives no
			// segment. When several players carry the "player" faction name, the last one wins.
			// When none does, p stays a fresh PlayerData.
			bool formationPoolExists = false;
			PlayerData p = new PlayerData();
			for (int i = 0; i < game.level1.players.Count; i++)
			{
				if (game.level1.players[i].factionName == "player")
				{
					p = game.level1.players[i];
					if (game.level1.players[i].formationNodesPool.Count > 1)
					{
						formationPoolExists = true;
					}
				}
			}

			// buttonDown issues orders on a plain right press over an existing path while the
			// FormationMove key is up, without waiting for a release.
			bool buttonDown = false;
			if (formationPoolExists && !game.keyBindings.GetKeyState("FormationMove", "IsKeyDown"))
			{
				if (Mouse.GetState().RightButton == ButtonState.Pressed)
				{
					buttonDown = true;
				}
			}
			formationMoveActiveLast = formationMoveActive;

			//formation movement
			if (((Mouse.GetState().RightButton == ButtonState.Released) && game.rightMouseDown && (formationMoveActive || formationMoveButtonDown) && formationPoolExists != false) || buttonDown)
			{
				// Nodes that are active in the pool but were not added by the player are removed.
				// These are earlier inserted midpoints, and they are removed so they are not
				// subdivided again. Iterating backwards keeps RemoveAt from shifting indices that
				// are still to be visited.
				for (int i = p.formationNodesPool.Count-1; i >= 0; i--)
				{
					if ((p.formationNodesPool[i].isActiveInPool) && (!p.formationNodesPool[i].isPlayerAdded))
					{
						p.formationNodesPool.RemoveAt(i);
					}
				}

				// maxNodesWithDrag becomes the index of the first inactive node, or else the last
				// index. For five active nodes it is 4, so the final node is left out of the reset
				// and centre loops below. It stays 0 while the button is still pressed.
				int maxNodesWithDrag = 0;
				if (Mouse.GetState().RightButton == ButtonState.Released)
				{
					for (int i = 0; i < p.formationNodesPool.Count; i++)
					{
						if (!p.formationNodesPool[i].isActiveInPool || i == p.formationNodesPool.Count - 1)
						{
							maxNodesWithDrag = i;
							i = p.formationNodesPool.Count;
						}
					}
				}
				for (int i = 0; i < maxNodesWithDrag; i++)
				{
					p.formationNodesPool[i].isOccupied = false;
					p.formationNodesPool[i].isSkipped = false;
				}

				// The first-to-last vector gives the path's overall direction, which is used later
				// to rotate the selected group onto the line.
				Vector3 difference = FindLastFormationNode(game, p).position - p.formationNodesPool[0].position;
				Vector3 normalDiffrent = difference;
				normalDiffrent.Normalize();

				Vector3 centerPos = new Vector3(0, 0, 0);
				for (int i = 0; i < maxNodesWithDrag; i++)
				{
					centerPos += p.formationNodesPool[i].position;
				}
				// When maxNodesWithDrag is 0 the division is skipped and centerPos stays at the origin.
				if (maxNodesWithDrag > 0)
				{
					centerPos /= (float)maxNodesWithDrag;
				}

				// Despite its name, safetyCount is a distance threshold: only gaps longer than
				// 20000 get a midpoint.
				int safetyCount = 20000;
				bool haventAddedAnyMidPoints = false;
				// Each pass splits the longest qualifying gap between consecutive active nodes,
				// skipping gaps that start at a break. For nodes at 0 and 50000, the first pass
				// inserts 25000, and the next pass splits one half into 12500 gaps. The loop stops
				// when no gap exceeds 20000 or when the node count reaches five per selected
				// object.
				while (maxNodesWithDrag < game.selectedObjects.Count * 5 && !haventAddedAnyMidPoints)
				{
					for (int i = 0; i < p.formationNodesPool.Count; i++)
					{
						if (!p.formationNodesPool[i].isActiveInPool || i == p.formationNodesPool.Count - 1)
						{
							maxNodesWithDrag = i;
							i = p.formationNodesPool.Count;
						}
					}

					// Ties keep the earliest index because the comparison is strict.
					int indexOfLargest = -1;
					float largestDistance = -1;
					Vector3 midpointOfLargest = new Vector3(0, 0, 0);
					for (int i = 0; i < maxNodesWithDrag; i++)
					{
						if ((!p.formationNodesPool[i].isBreak) && (p.formationNodesPool[i].isActiveInPool) && i + 1 < p.formationNodesPool.Count() && p.formationNodesPool[i + 1].isActiveInPool)
						{
							float dist = 0;
							dist = Vector3.Distance(p.formationNodesPool[i].position, p.formationNodesPool[i + 1].position);
							if (dist > safetyCount)
							{
								if (indexOfLargest == -1 || dist > largestDistance)
								{
									indexOfLargest = i;
									largestDistance = dist;
									midpointOfLargest = (p.formationNodesPool[i].position + p.formationNodesPool[i + 1].position) / 2;
								}
							}
						}
					}

					if (indexOfLargest != -1)
					{
						FormationVector node = new FormationVector();
						node.position = midpointOfLargest;
						InsertInFormationNodesPool(game, p, indexOfLargest + 1, node);
					}
					else
					{
						haventAddedAnyMidPoints = true;
					}
				}

				// The sum covers only objects that are found, but the division uses the full
				// selection count.
				Vector3 selectedMiddle = new Vector3(0, 0, 0);
				for (int i = 0; i < game.selectedObjects.Count; i++)
				{
					if (game.FindObjectWithIndex(game.selectedObjects[i]) != -1)
					{
						selectedMiddle += game.ActiveObjects[game.FindObjectWithIndex(game.selectedObjects[i])].position;
					}
				}
				selectedMiddle /= (float)game.selectedObjects.Count;

				// Only found, movable objects become formation members, so the members list can be
				// shorter than the selection.
				List<FormationMember> formationMembers = new List<FormationMember>();
				for (int i = 0; i < game.selectedObjects.Count; i++)
				{
					FormationMember unit = new FormationMember();
					int index = game.FindObjectWithIndex(game.selectedObjects[i]);
					if (index != -1 && game.ActiveObjects[index].movable)
					{
						unit.position = game.ActiveObjects[index].position;
						unit.id = game.selectedObjects[i];
						formationMembers.Add(unit);
					}
				}

				bool breakInThere = false;
				for (int i = 0; i < p.formationNodesPool.Count; i++)
				{
					if (p.formationNodesPool[i].isBreak)
					{
						breakInThere = true;
					}
				}

				// With queueing held and a break present, each member's newest queued order is
				// dropped before new orders are added.
				if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
				{
					if (breakInThere)
					{
						for (int i = 0; i < formationMembers.Count; i++)
						{
							if (game.ActiveObjects[game.FindObjectWithIndex(formationMembers[i].id)].moveOrders.Count > 0)
							{
								game.ActiveObjects[game.FindObjectWithIndex(formationMembers[i].id)].moveOrders.RemoveAt(game.ActiveObjects[game.FindObjectWithIndex(formationMembers[i].id)].moveOrders.Count - 1);
							}
						}
					}
				}

				//align direction
				float angleToRotate = -(float)Math.Atan2(normalDiffrent.Z, -normalDiffrent.X);
				// The rotation about Y turns the group's layout toward the path direction. Each
				// member is moved so that the selection's centre lands on centerPos, and only the
				// rotated X is used later to rank members.
				Matrix rotationMatrix = new Matrix();
				rotationMatrix = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), (float)angleToRotate);

				List<FormationMember> transformedMembers = new List<FormationMember>();
				for (int i = 0; i < formationMembers.Count; i++)
				{
					FormationMember m = new FormationMember();
					m.id = formationMembers[i].id;
					m.position = formationMembers[i].position-selectedMiddle;
					m.position = Vector3.Transform(m.position, rotationMatrix)+centerPos;
					transformedMembers.Add(m);
				}
				Vector3 transformedFirstNode = Vector3.Transform(p.formationNodesPool[0].position, rotationMatrix);
				Vector3 transformedLastNode = Vector3.Transform(FindLastFormationNode(game, p).position, rotationMatrix);
				List<FormationUnit> ordersToGive = new List<FormationUnit>();
				// formationSize is the path length without the segments that start at a break
				// node. unitSize is the sum of the members' model radii.
				float formationSize = 0;
				float unitSize = 0;
				for (int i = 0; i < formationMembers.Count; i++)
				{
					int index = game.FindObjectWithIndex(formationMembers[i].id);
					if (index != -1)
					{
						unitSize += game.ActiveObjects[index].modelRadius;
					}
				}
				for (int i = 0; i < p.formationNodesPool.Count; i++)
				{
					if (i > 0 && !p.formationNodesPool[i - 1].isBreak)
					{
						formationSize += Vector3.Distance(p.formationNodesPool[i].position, p.formationNodesPool[i - 1].position);
					}
				}
				// allowedSpace is the path length each member gets. For a path of 3000 and 3
				// members, it is 1000, and the targets fall past 500, 1500 and 2500.
				float allowedSpace = 1;
				if (formationMembers.Count > 0)
				{
					allowedSpace = formationSize / formationMembers.Count;
				}
				// Any existing order whose destination is within 1000 of a point in
				// queueFormationListTemp is removed, so a reissued queued formation replaces its
				// earlier copy.
				if (queueMoveActive && formationMoveActive)
				{ 
				for (int i = 0; i < game.selectedObjects.Count; i++)
				{
					int ind = game.FindObjectWithIndex(game.selectedObjects[i]);
					if (ind != -1)
					{
						for (int h = game.ActiveObjects[ind].moveOrders.Count - 1; h >= 0; h--)
						{
							bool found = false;
							for (int c = 0; c < queueFormationListTemp.Count; c++)
							{
								if (Vector3.Distance(game.ActiveObjects[ind].moveOrders[h].destination, queueFormationListTemp[c]) < 1000)
								{
									found = true;
									c = queueFormationListTemp.Count;
								}
							}
							if (found)
							{
								game.ActiveObjects[ind].moveOrders.RemoveAt(h);
							}
						}
					}
				}
				}
				// Orders already within 1000 of any node on this path are dropped, so re-drawing
				// the same line while queueing does not stack duplicate orders.
				if (queueMoveActive && formationSize > 1000)
				{
					for (int i = 0; i < transformedMembers.Count; i++)
					{
						int index = game.FindObjectWithIndex(transformedMembers[i].id);
						if (index != -1)
						{
							for (int h = game.ActiveObjects[index].moveOrders.Count - 1; h >= 0; h--)
							{
								bool found = false;
								for (int j = 0; j < p.formationNodesPool.Count; j++)
								{
									if (Vector3.Distance(game.ActiveObjects[index].moveOrders[h].destination, p.formationNodesPool[j].position) < 1000)
									{
										found = true;
										j = p.formationNodesPool.Count;
									}
								}
								if (found)
								{
									game.ActiveObjects[index].moveOrders.RemoveAt(h);
								}
							}
						}
					}
				}

				// This is a selection sort by descending rotated X. The member farthest along +X
				// is taken first and therefore gets the slot nearest the start of the path. Equal
				// X values keep their list order.
				while (transformedMembers.Count > 0)
				{
					int memberIndex = -1;
					float minLeastSignif = -1;
					int memberSpot = -1;
					for (int i = 0; i < transformedMembers.Count; i++)
					{
						if (memberIndex == -1)
						{
							memberIndex = transformedMembers[i].id;
							minLeastSignif = transformedMembers[i].position.X;
							memberSpot = i;
						}
						else
						{
							if (transformedMembers[i].position.X > minLeastSignif)
							{
								memberIndex = transformedMembers[i].id;
								minLeastSignif = transformedMembers[i].position.X;
								memberSpot = i;
							}
						}
					}
					if (memberIndex != -1)
					{
						FormationUnit newOrder = new FormationUnit();
						newOrder.id = memberIndex;
						ordersToGive.Add(newOrder);
						transformedMembers.RemoveAt(memberSpot);
					}
				}
				bool atLeastOne = false;
				for (int i = 0; i < ordersToGive.Count; i++)
				{
					// Walking the path from its start, the target is the first node whose running
					// length exceeds the slot centre. With nodes at running lengths 0, 1000 and
					// 2000 and a slot centre of 500, the target is node 1.
					float distanceToEnd = allowedSpace * (i + 0.5f);
					float measuredDistance = 0;
					for (int j = 0; j < p.formationNodesPool.Count; j++)
					{
						if (j > 0 && !p.formationNodesPool[j - 1].isBreak)
						{
							measuredDistance += Vector3.Distance(p.formationNodesPool[j].position, p.formationNodesPool[j - 1].position);
						}
						if (measuredDistance > distanceToEnd)
						{
							ordersToGive[i].targetID = j;

							GameObject observedUnit = game.ActiveObjects[game.FindObjectWithIndex(ordersToGive[i].id)];
							bool isException = false;
							// For an exempt unit the scan does not stop, so every later node also
							// passes the test and its target ends at the last node.
							for (int c = 0; c < exemptFromMoveOrderAdd.Count; c++)
							{
								if (observedUnit.id == exemptFromMoveOrderAdd[c])
								{
									isException = true;
								}
							}
							if (!isException)
							{
								j = p.formationNodesPool.Count;
							}
						}
					}
				}

				// Fifteen rounds over all ordered pairs reduce crossings and travel. Each swap
				// exchanges only the two target indices.
				for (int c = 0; c < 15; c++)
				{
					for (int i = 0; i < ordersToGive.Count; i++)
					{
						for (int j = 0; j < ordersToGive.Count; j++)
						{
							if (i != j)
							{
								// The value is 40000, and it is compared against unsquared
								// Vector3.Distance results.
								float safetyDistance = 200 * 200;

								GameObject unit1 = game.ActiveObjects[game.FindObjectWithIndex(ordersToGive[i].id)];
								Vector3 A = unit1.position;
								Vector3 B = p.formationNodesPool[ordersToGive[i].targetID].position;
								
								GameObject unit2 = game.ActiveObjects[game.FindObjectWithIndex(ordersToGive[j].id)];
								Vector3 C = unit2.position;
								Vector3 D = p.formationNodesPool[ordersToGive[j].targetID].position;
								
								// When the two routes cross and each unit is at least the
								// threshold away from the other's target, the targets are swapped
								// outright to uncross them.
								if (SegmentsIntersect(A, B, C, D) && Vector3.Distance(A, D) >= safetyDistance && Vector3.Distance(C, B) >= safetyDistance)
								{
									int swapper = ordersToGive[i].targetID;
									ordersToGive[i].targetID = ordersToGive[j].targetID;
									ordersToGive[j].targetID = swapper;
								}
								else if (!SegmentsIntersect(A, D, C, B) || Vector3.Distance(A, D) < safetyDistance || Vector3.Distance(C, B) < safetyDistance)
								{
									// Otherwise the targets are swapped only if both units end up
									// closer to their new targets, or, in the next branch, if the
									// pair's total travel is shorter after the swap.
									if (Vector3.Distance(A, D) < Vector3.Distance(A, B) && Vector3.Distance(C, B) < Vector3.Distance(C, D))
									{
										int swapper = ordersToGive[i].targetID;
										ordersToGive[i].targetID = ordersToGive[j].targetID;
										ordersToGive[j].targetID = swapper;
									}
									else if (Vector3.Distance(A, D) + Vector3.Distance(C, B) < Vector3.Distance(A, B) + Vector3.Distance(C, D))
									{
										int swapper = ordersToGive[i].targetID;
										ordersToGive[i].targetID = ordersToGive[j].targetID;
										ordersToGive[j].targetID = swapper;
									}
								}
							}
						}
					}
				}

				for (int i = 0; i < ordersToGive.Count; i++)
				{
					// Every order is a formation order, and it is an attack move when attack-move
					// mode or its button is active.
					MoveOrder o = new MoveOrder();
					o.destination = p.formationNodesPool[ordersToGive[i].targetID].position;
					o.isFormationOrder = true;
					if (attackMoveActive || attackMoveButtonDown)
					{
						o.isAttackMove = true;
					}

					GameObject n = game.ActiveObjects[game.FindObjectWithIndex(ordersToGive[i].id)];
					bool isException = false;
					for (int c = 0; c < exemptFromMoveOrderAdd.Count; c++)
					{
						if (n.id == exemptFromMoveOrderAdd[c])
						{
							isException = true;
						}
					}
					if (!isException)
					{
						n.attackedTimer = 0.0f;
						n.neighborAttackedTimer = 0.0f;
						n.attacker = -1;
						// Without QueueMove held, existing orders and any pending rotation are
						// cancelled, so the new order replaces them rather than being appended.
						if (!game.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
						{
							n.moveOrders.Clear();
							n.rotationOrderActive = false;
						}
						n.moveOrders.Add(o);
						atLeastOne = true;

						n.formationCheckMoveOrders.Clear();
						// When the path is longer than one and a half times the summed unit radii,
						// five one-second wait orders at the same destination follow the move
						// order.
						if (formationSize > unitSize*1.5f)
						{
							for (int j = 0; j < 5; j++)
							{
								MoveOrder waitOrder = new MoveOrder();
								waitOrder.destination = o.destination;
								waitOrder.isFormationOrder = true;
								waitOrder.isAttackMove = o.isAttackMove;
								waitOrder.isWaitOrder = true;
								waitOrder.waitTimer = 1;
								n.moveOrders.Add(waitOrder);
							}
						}
					}
				}

				// The voice line plays only if at least one non-exempt unit received an order.
				if (atLeastOne)
				{
					this.PlayVoiceEffectMove(game, "formation");
				}

				int usedFormationNodes = 0;

				// Occupancy is rebuilt from scratch, and a node is marked occupied only if some
				// order targets it.
				for (int i = 0; i < p.formationNodesPool.Count; i++)
				{
					p.formationNodesPool[i].isOccupied = false;
				}
				for (int i = 0; i < ordersToGive.Count; i++)
				{
					for (int j = 0; j < p.formationNodesPool.Count; j++)
					{
						if (ordersToGive[i].targetID == j)
						{
							p.formationNodesPool[j].isOccupied = true;
							usedFormationNodes++;
						}
					}
				}

				// Exempt units also get their attack timers and attacker reset here, although they
				// received no order above.
				for (int i = 0; i < ordersToGive.Count; i++)
				{
					GameObject n = game.ActiveObjects[game.FindObjectWithIndex(ordersToGive[i].id)];
					n.attackedTimer = 0.0f;
					n.neighborAttackedTimer = 0.0f;
					n.attacker = -1;
				}

				for (int i = 0; i < ordersToGive.Count; i++)
				{
					if (game.FindObjectWithIndex(ordersToGive[i].id) != -1)
					{
						GameObject n = game.ActiveObjects[game.FindObjectWithIndex(ordersToGive[i].id)];
						if (n.moveOrders.Count > 0)
						{
							RallyMarker newRally = new RallyMarker();
							// The marker uses the first queued destination, which can be an
							// earlier order rather than the new one when queueing. It lives three
							// times longer and is drawn half again larger than the default, in the
							// currently visible solar system.
							newRally.Initialize(game, game.Content, game.GraphicsDevice, n.moveOrders[0].destination, Vector3.Zero);
							newRally.maxTime *= 3;
							newRally.size *= 1.5f;
							game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].markers.Add(newRally);
						}
					}
				}
				
			}

			
			// Releasing the right button while both QueueMove and FormationMove are held also
			// clears the drawn path, without waiting for the timer.
			bool beenLongEnough = false;
			int formationPoolMaxCount=0;
			for (int i = 0; i < game.level1.players.Count; i++)
			{
				if (game.level1.players[i].factionName == "player")
				{
					formationPoolMaxCount = game.level1.players[i].formationNodesPool.Count;
				}
			}

			if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") && game.keyBindings.GetKeyState("FormationMove", "IsKeyDown") && formationPoolMaxCount > 0)
			{
				if (Mouse.GetState().RightButton == ButtonState.Released)
				{
					beenLongEnough = true;
				}
			}
			// Once the timer reaches its maximum, or on that release, the timer stops and the
			// player's drawn and raw node lists are emptied.
			if (setFormationMoveButtonTimer >= setFormationMoveButtonTimerMax || beenLongEnough)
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

			// Marking the last node as a break means the next stroke's first segment is not joined
			// to this one in the length and midpoint calculations.
			if (Mouse.GetState().RightButton == ButtonState.Released)
			{
				if (p.formationNodesPool.Count > 0)
				{
					FindLastFormationNode(game, p).isBreak = true;
				}
			}
		}
	}
}
