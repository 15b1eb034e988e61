/*
 * Renders one frame of the object grid in a fixed sequence of passes, each with its own blend and
 * depth settings, which together decide what is drawn and what covers what. It first works out
 * which active objects are visible this frame and gathers their ids and their distinct (type,
 * owner) pairs into shared lists. Those lists then drive batched instance draws for shields,
 * models, weapons, tubes, glass and highlights, followed by icons, shield effects, buff circles
 * and per-object draws. Command centers and command ships are renamed by tech level for the
 * duration of the call and renamed back near its end. Rally lines, formation lines and nodes,
 * targeting paths, timed markers and health bars are drawn last.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

	public partial class ObjectGrid
	{
		/// <summary>
		/// Draws every visible grid object and its overlays for one frame using the caller's View
		/// and Projection. It mutates game state while drawing: visibility flags, typeOfObject
		/// names for the duration of the call, cached matrices, marker timers, the shared weapon
		/// lists and lastCamPos.
		/// </summary>
		public void Draw(
		AdjustedGameTime gameTime,
		GraphicsDevice graphicsDevice,
		Matrix View,
		Matrix Projection)
		{	
			// While extraIndex is anything but -1 the method returns at once, so nothing is drawn
			// and no visibility flag, list or name below is touched for this frame.
			if(extraIndex != -1)
			{
				return;
			}
			
			// Hides every non-celestial object and its selection members first; only the container
			// pass below turns them back on. Celestial bodies keep whatever visibility they
			// already had.
			for(int i = 0; i < gridGame.ActiveObjects.Count; i++)
			{
				
				if(gridGame.ActiveObjects[i].isCelestialBody == false && extraIndex == -1)
				{
					gridGame.ActiveObjects[i].visible = false;
					for(int k = 0; k < gridGame.ActiveObjects[i].selectionObjects.Count; k++)
					{
						gridGame.ActiveObjects[i].selectionObjects[k].visible = false;
					}
				}
			}
			
			// allVisibleObjects holds ids of fully built visible objects, allVisibleObjectsB holds
			// ids of those still under construction, and allVisibleTypes holds the distinct (type,
			// owner) pairs; all three are rebuilt from scratch each frame.
			allVisibleObjects.Clear();
			allVisibleObjectsB.Clear();
			allVisibleTypes.Clear();
			// Renames command centers by their owner's tech level so that every later type
			// comparison and batched draw treats each level as its own type. For example techLevel
			// 3 turns "CommandCenter" into "CommandCenter3"; level 1 and any level outside 1 to 4
			// keep the base name. The reset loops near the end undo this, so no return may be
			// added between here and there.
			for(int i = 0; i < gridGame.ActiveObjects.Count; i++)
			{
				if(gridGame.ActiveObjects[i].typeOfObject == "CommandCenter")
				{
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 1)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandCenter";
					}
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 2)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandCenter2";
					}
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 3)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandCenter3";
					}
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 4)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandCenter4";
					}					
				}
			}
			// Same per-level renaming for command ships, for example techLevel 2 gives
			// "CommandShip2"; it is undone by the command ship reset loop near the end of the
			// method.
			for(int i = 0; i < gridGame.ActiveObjects.Count; i++)
			{
				if(gridGame.ActiveObjects[i].typeOfObject == "CommandShip")
				{
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 1)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandShip";
					}
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 2)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandShip2";
					}
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 3)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandShip3";
					}
					if(gridGame.ActiveObjects[i].objectPlayerData.techLevel == 4)
					{
						gridGame.ActiveObjects[i].typeOfObject = "CommandShip4";
					}					
				}
			}
			
			// Only containers flagged visible take part: each one draws itself, and its listed
			// object ids become visible when the object is seen by the player or is marked
			// alwaysDraws.
			for(int i = 0; i < objectContainers.Count; i++)
			{
				if(objectContainers[i].visible)
				{
					objectContainers[i].Draw(gameTime, graphicsDevice, View, Projection);
					for(int k = 0; k < objectContainers[i].gameObjectIDs.Count; k ++)
					{
						// Container entries store ids, not list positions; an id with no active
						// object gives -1 and is skipped.
						int objectIndex = gridGame.FindObjectWithIndex(objectContainers[i].gameObjectIDs[k]);
						if(objectIndex != -1)
						{
							if(gridGame.ActiveObjects[objectIndex].visibleToPlayer || gridGame.ActiveObjects[objectIndex].alwaysDraws)
							{
								
								
								gridGame.ActiveObjects[objectIndex].visible = true;
								for(int l = 0; l < gridGame.ActiveObjects[objectIndex].selectionObjects.Count; l++)
								{
									gridGame.ActiveObjects[objectIndex].selectionObjects[l].visible = true;
								}
								
								// Splits completed objects (percentBuilt 100 or more) from those
								// under construction so the unfinished ones can be appended after
								// the finished ones below.
								if(gridGame.ActiveObjects[objectIndex].percentBuilt >= 100)
								{
									allVisibleObjects.Add(objectContainers[i].gameObjectIDs[k]);
								}
								else
								{
									allVisibleObjectsB.Add(objectContainers[i].gameObjectIDs[k]);
								}
								
								
							}
						}
						
					}
					
				}
			}
			
			// A selected player command center that no visible container reached is still put into
			// the draw list. The comparison includes the numbered names because the renaming above
			// has already run.
			for(int i = 0; i < gridGame.ActiveObjects.Count; i++)
			{
				if(!(gridGame.ActiveObjects[i].visible) && gridGame.ActiveObjects[i].isSelected && gridGame.ActiveObjects[i].owner == "player")
				{
					if((gridGame.ActiveObjects[i].typeOfObject == "CommandCenter") || 
					(gridGame.ActiveObjects[i].typeOfObject == "CommandCenter2") || 
					(gridGame.ActiveObjects[i].typeOfObject == "CommandCenter3") || 
					(gridGame.ActiveObjects[i].typeOfObject == "CommandCenter4"))
					{
						allVisibleObjects.Add(gridGame.ActiveObjects[i].id);
					}
				}	
			}
			
			// Appending the under-construction ids after the completed ones puts them last, so in
			// every later loop over allVisibleObjects finished objects come first.
			for(int i = 0; i < allVisibleObjectsB.Count; i++)
			{
				allVisibleObjects.Add(allVisibleObjectsB[i]);
			}
			
			// Builds the distinct (type, owner) pairs by linear search; setting k to the count
			// ends the inner loop on the first match. Two "fighterGroup" objects with the same
			// owner yield one entry, while a third with another owner adds a second entry.
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
				bool foundType = false;
				
				for(int k = 0; k < allVisibleTypes.Count; k ++)
				{
					if(allVisibleTypes[k].type == gridGame.ActiveObjects[objectIndex].typeOfObject && 
					allVisibleTypes[k].owner == gridGame.ActiveObjects[objectIndex].owner)
					{
						foundType = true;
						k = allVisibleTypes.Count;
					}
				}
				
				if(!(foundType))
				{
					VisibleObjectData newType = new VisibleObjectData();
					newType.type = gridGame.ActiveObjects[objectIndex].typeOfObject;
					newType.owner = gridGame.ActiveObjects[objectIndex].owner;
					allVisibleTypes.Add(newType);
				}
			}
			// Clears the matrix-updated flag on every active object, then refreshes matrices only
			// for the objects that will be drawn, so hidden objects keep stale flags rather than
			// doing matrix work.
			for(int i = 0; i < gridGame.ActiveObjects.Count; i++)
			{
				gridGame.ActiveObjects[i].currentMatrixUpdated = false;
			}
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
				gridGame.ActiveObjects[objectIndex].SetCurrentMatrices();
			}
			
			// Engine trails, rocket trails and laser beams are drawn before any batched model
			// pass, so everything drawn afterwards is rendered over them.
			DrawEngineTrails(gameTime, graphicsDevice, View, Projection);
			DrawRocketEngineTrails(gameTime, graphicsDevice, View, Projection);
			
			DrawLaserBeams(gameTime, graphicsDevice, View, Projection);

			// The shared visibleObjectDataList on the object instancer is emptied before the
			// per-type SetVisibility calls of this frame begin.
			gridGame.level1.objectGridResources.objectInstance.visibleObjectDataList.Clear();
			for(int i = 0; i < allVisibleTypes.Count; i ++)
			{
				// Shield pass: SetVisibility is called for every visible type before the
				// type-specific shield draw chosen below.
				gridGame.level1.objectGridResources.objectInstance.SetVisibility(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);

				// Group types draw their members' shields; only plain fighter groups (either side)
				// pass true as the last argument, every other group passes false.
				if(allVisibleTypes[i].type == "fighterGroup" || allVisibleTypes[i].type == "heavyFighterGroup"
				|| allVisibleTypes[i].type == "frigate1Group" || allVisibleTypes[i].type == "frigate2Group"
				|| allVisibleTypes[i].type == "frigate3Group" || allVisibleTypes[i].type == "frigate4Group"
				|| allVisibleTypes[i].type == "frigate5Group"

				|| allVisibleTypes[i].type == "UFighterGroup" || allVisibleTypes[i].type == "UHeavyFighterGroup"
				|| allVisibleTypes[i].type == "frigate1GroupU" || allVisibleTypes[i].type == "frigate2GroupU"
				|| allVisibleTypes[i].type == "frigate3GroupU" || allVisibleTypes[i].type == "frigate4GroupU"
				|| allVisibleTypes[i].type == "advancedFighterGroup1" || allVisibleTypes[i].type == "UAdvancedFighterGroup1")
				{
					if(allVisibleTypes[i].type == "fighterGroup" || allVisibleTypes[i].type == "UFighterGroup")
					{
						gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGroupMembersShieldsI(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection, true);
					}
					else
					{
						gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGroupMembersShieldsI(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection, false);
					}
				}
				else if(allVisibleTypes[i].type == "CommandCenter" || allVisibleTypes[i].type == "CommandCenter2" || 
				allVisibleTypes[i].type == "CommandCenter3" || allVisibleTypes[i].type == "CommandCenter4" || 
				allVisibleTypes[i].type == "reactor" || allVisibleTypes[i].type == "refinery" || 
				allVisibleTypes[i].type == "fighterShipyard" || allVisibleTypes[i].type == "gatlingTurret" || 
				allVisibleTypes[i].type == "frigateShipyard" || allVisibleTypes[i].type == "cruiserShipyard"
				|| allVisibleTypes[i].type == "CommandOutpost")
				{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfShieldsI(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
				else if(allVisibleTypes[i].type == "fleet" || allVisibleTypes[i].type == "tradeFleet"
				|| allVisibleTypes[i].type == "battleMarker" || allVisibleTypes[i].type == "CBFortress"
				|| allVisibleTypes[i].type == "CBResearch" || allVisibleTypes[i].type == "CBShipyard"
				|| allVisibleTypes[i].type == "CBTrade" || allVisibleTypes[i].type == "CBBlank" || allVisibleTypes[i].type == "outpost")
				{
				}
				else if(allVisibleTypes[i].type == "wormholeEntrance" || allVisibleTypes[i].type == "wormholeExit" 
				|| allVisibleTypes[i].type == "wormholeScrap" || allVisibleTypes[i].type == "fleetPortal" || allVisibleTypes[i].type == "TDPortal")
				{
					for(int k = 0; k < allVisibleObjects.Count; k ++)
					{
						int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[k]);
						
						if(objectIndex != -1)
						{
							if(gridGame.ActiveObjects[objectIndex].typeOfObject == allVisibleTypes[i].type)
							{
								gridGame.ActiveObjects[objectIndex].Draw(gameTime, graphicsDevice, View, Projection);
							}
						}
					}
				}
				else if(allVisibleTypes[i].type == "sun")
				{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGroupObject(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
				else{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfShieldsI(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
			}
			
			
			
			// Main model pass, with the same type split as the shield pass: group types draw their
			// member models, buildings and command ships draw one model per object, and the
			// skipped types were handled elsewhere.
			for(int i = 0; i < allVisibleTypes.Count; i ++)
			{
				if(allVisibleTypes[i].type == "fighterGroup" || allVisibleTypes[i].type == "heavyFighterGroup"
				|| allVisibleTypes[i].type == "frigate1Group" || allVisibleTypes[i].type == "frigate2Group" 
				|| allVisibleTypes[i].type == "frigate3Group" || allVisibleTypes[i].type == "frigate4Group"
				|| allVisibleTypes[i].type == "frigate5Group"

				|| allVisibleTypes[i].type == "UFighterGroup" || allVisibleTypes[i].type == "UHeavyFighterGroup"
				|| allVisibleTypes[i].type == "frigate1GroupU" || allVisibleTypes[i].type == "frigate2GroupU" 
				|| allVisibleTypes[i].type == "frigate3GroupU" || allVisibleTypes[i].type == "frigate4GroupU" 
				|| allVisibleTypes[i].type == "advancedFighterGroup1" || allVisibleTypes[i].type == "UAdvancedFighterGroup1")
				{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGroupMembers(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
				else if(allVisibleTypes[i].type == "CommandCenter" || allVisibleTypes[i].type == "CommandCenter2" 
				|| allVisibleTypes[i].type == "CommandCenter3" || allVisibleTypes[i].type == "CommandCenter4" 
				|| allVisibleTypes[i].type == "reactor" || allVisibleTypes[i].type == "refinery" || 
				allVisibleTypes[i].type == "fighterShipyard" || allVisibleTypes[i].type == "gatlingTurret" ||
				allVisibleTypes[i].type == "frigateShipyard" || allVisibleTypes[i].type == "cruiserShipyard"
				|| allVisibleTypes[i].type == "CommandShip" || allVisibleTypes[i].type == "CommandShip2"
				|| allVisibleTypes[i].type == "CommandShip3" || allVisibleTypes[i].type == "CommandShip4"
				|| allVisibleTypes[i].type == "flagship"
				|| allVisibleTypes[i].type == "CommandOutpost")
				{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOf(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
				else if(allVisibleTypes[i].type == "fleet" || allVisibleTypes[i].type == "tradeFleet"
				|| allVisibleTypes[i].type == "battleMarker" || allVisibleTypes[i].type == "CBFortress"
				|| allVisibleTypes[i].type == "CBResearch" || allVisibleTypes[i].type == "CBShipyard"
				|| allVisibleTypes[i].type == "CBTrade" || allVisibleTypes[i].type == "CBBlank" || allVisibleTypes[i].type == "outpost"
				|| allVisibleTypes[i].type == "wormholeEntrance" || allVisibleTypes[i].type == "wormholeExit" 
				|| allVisibleTypes[i].type == "wormholeScrap" || allVisibleTypes[i].type == "fleetPortal" || allVisibleTypes[i].type == "TDPortal"
				|| allVisibleTypes[i].type == "sun")
				{
				}
				else{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOf(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
			}
			
			// Random crates are drawn opaque with default depth testing and writing, and only when
			// at least one crate exists; their matrices are refreshed right before the batched
			// crate draw.
			if(gridGame.RandomCrates.Count > 0)
			{
				BlendState previousState = new BlendState();
				DepthStencilState previousDepthStencilState = new DepthStencilState();
				
				graphicsDevice.BlendState = BlendState.Opaque;
				previousDepthStencilState = DepthStencilState.Default;
				graphicsDevice.DepthStencilState = previousDepthStencilState;

				for(int i = 0; i < gridGame.RandomCrates.Count; i ++)
				{
					gridGame.RandomCrates[i].SetCurrentMatrices();
				}	
				gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfRandomCrate("randomCrate1", gridGame, gameTime, graphicsDevice, View, Projection);
			}
			
			
			// Collects every modelled weapon of the visible objects, including one nested level of
			// sub-weapons. For groups the weapons come from each selection member, for other
			// objects from the object itself.
			weaponList.Clear();
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
				if(gridGame.ActiveObjects[objectIndex].isGroup)
				{
					for(int k = 0; k < gridGame.ActiveObjects[objectIndex].selectionObjects.Count; k++)
					{
						for(int l = 0; l < gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons.Count; l++)
						{
							if(gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons[l].hasModel)
							{
								weaponList.Add(gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons[l]);
							}
							for(int m = 0; m < gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons[l].Weapons.Count; m++)
							{
								if(gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons[l].Weapons[m].hasModel)
								{
									weaponList.Add(gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons[l].Weapons[m]);
								}
							}
						}
					}
				}
				else{
					for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
					{
						if(gridGame.ActiveObjects[objectIndex].Weapons[k].hasModel)
						{
							weaponList.Add(gridGame.ActiveObjects[objectIndex].Weapons[k]);
						}
						for(int m = 0; m < gridGame.ActiveObjects[objectIndex].Weapons[k].Weapons.Count; m++)
						{
							if(gridGame.ActiveObjects[objectIndex].Weapons[k].Weapons[m].hasModel)
							{
								weaponList.Add(gridGame.ActiveObjects[objectIndex].Weapons[k].Weapons[m]);
							}
						}
					}
				}
			}
			
			// Adds each new (type, owner) pair of the collected weapons to weaponTypeList. This
			// method never clears weaponTypeList, so pairs found in earlier frames stay in it and
			// only new pairs are added.
			for(int i = 0; i < weaponList.Count; i++)
			{
				bool foundType = false;
				
				for(int k = 0; k < weaponTypeList.Count; k ++)
				{
					if(weaponTypeList[k].type == weaponList[i].typeOfObject && 
					weaponTypeList[k].owner == weaponList[i].owner)
					{
						foundType = true;
						k = weaponTypeList.Count;
					}
				}
				
				if(!(foundType))
				{
					VisibleObjectData newType = new VisibleObjectData();
					newType.type = weaponList[i].typeOfObject;
					newType.owner = weaponList[i].owner;
					weaponTypeList.Add(newType);
				}
			}
			
			// Opaque weapon models are drawn once for each player whose factionName equals the
			// type's owner. Particle and light types are excluded here because they get their own
			// alpha-blended passes below.
			for(int i = 0; i < weaponTypeList.Count; i++)
			{
				for(int j = 0; j < gridGame.level1.players.Count; j ++)
				{
					bool hasLightTexture = false;
					
					if(weaponTypeList[i].type == "reactorParticles" || weaponTypeList[i].type == "superLaserRingParticles" 
					|| weaponTypeList[i].type == "superLaserRingParticlesInner" || weaponTypeList[i].type == "bombFrigateParticles"
					|| weaponTypeList[i].type == "fighterShipyardLights" || weaponTypeList[i].type == "frigateShipyardLights"
					|| weaponTypeList[i].type == "cruiserShipyardLights1" || weaponTypeList[i].type == "cruiserShipyardLights2"
					|| weaponTypeList[i].type == "SCruiserShipyardLights1" || weaponTypeList[i].type == "SCruiserShipyardLights2"
					|| weaponTypeList[i].type == "SFrigateShipyardLights1")
					{
						hasLightTexture = true;
					}

					if(weaponTypeList[i].owner == gridGame.level1.players[j].factionName && !hasLightTexture)
					{
						gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeapon(weaponTypeList[i], weaponList, gridGame, gameTime, graphicsDevice, View, Projection);
					}
				}
			}
			
			
			// Alpha passes: each one gathers weapons of a single type from the visible objects
			// into weaponListA and draws them under a VisibleObjectData carrying only that type
			// name.
			VisibleObjectData addType = new VisibleObjectData();
			
			//bomb frigate and reactor particles

			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
				if(gridGame.ActiveObjects[objectIndex].isGroup)
				{
					for(int k = 0; k < gridGame.ActiveObjects[objectIndex].selectionObjects.Count; k++)
					{
						for(int l = 0; l < gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons.Count; l++)
						{
							if(gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons[l].typeOfObject == "bombFrigateParticles")
							{
								weaponListA.Add(gridGame.ActiveObjects[objectIndex].selectionObjects[k].Weapons[l]);
							}
						}
					}
				}
			}			
			addType = new VisibleObjectData();
			addType.type = "bombFrigateParticles";
			gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponAlpha(addType, weaponListA, gridGame, gameTime, graphicsDevice, View, Projection);
			// weaponListA is replaced with a new empty list after the bomb frigate draw.
			weaponListA = new List<Weapon>();

			// Reactor particles come from the top-level weapons of non-group objects that are
			// fully built (percentBuilt 100 or more).
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);

				for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
				{
					if(gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "reactorParticles" && gridGame.ActiveObjects[objectIndex].percentBuilt >= 100)
					{
						weaponListA.Add(gridGame.ActiveObjects[objectIndex].Weapons[k]);
					}
				}
			}
			addType = new VisibleObjectData();
			addType.type = "reactorParticles";
			gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponAlpha(addType, weaponListA, gridGame, gameTime, graphicsDevice, View, Projection);
			
			//laser transparency rings
			
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);

				for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
				{
					if(gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "superLaserRingParticles" && gridGame.ActiveObjects[objectIndex].percentBuilt >= 100)
					{
						weaponListA.Add(gridGame.ActiveObjects[objectIndex].Weapons[k]);
					}
				}
			}
			addType = new VisibleObjectData();
			addType.type = "superLaserRingParticles";
			gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponAlpha(addType, weaponListA, gridGame, gameTime, graphicsDevice, View, Projection);

			// Inner laser ring particles, again only from fully built objects.
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);

				for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
				{
					if(gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "superLaserRingParticlesInner" && gridGame.ActiveObjects[objectIndex].percentBuilt >= 100)
					{
						weaponListA.Add(gridGame.ActiveObjects[objectIndex].Weapons[k]);
					}
				}
			}
			addType = new VisibleObjectData();
			addType.type = "superLaserRingParticlesInner";
			gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponAlpha(addType, weaponListA, gridGame, gameTime, graphicsDevice, View, Projection);

			//weapons glass and shields

			for(int i = 0; i < weaponTypeList.Count; i++)
			{
				for(int j = 0; j < gridGame.level1.players.Count; j ++)
				{
					bool hasLightTexture = false;
					
					if(weaponTypeList[i].type == "reactorParticles" || weaponTypeList[i].type == "superLaserRingParticles" 
					|| weaponTypeList[i].type == "bombFrigateParticles"
					|| weaponTypeList[i].type == "fighterShipyardLights" || weaponTypeList[i].type == "frigateShipyardLights"
					|| weaponTypeList[i].type == "cruiserShipyardLights1" || weaponTypeList[i].type == "cruiserShipyardLights2"
					|| weaponTypeList[i].type == "SCruiserShipyardLights1" || weaponTypeList[i].type == "SCruiserShipyardLights2"
					|| weaponTypeList[i].type == "SFrigateShipyardLights1"
					)
					{
						hasLightTexture = true;
					}

					if(weaponTypeList[i].owner == gridGame.level1.players[j].factionName && !hasLightTexture)
					{
						gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponGlass(weaponTypeList[i], weaponList, gridGame, gameTime, graphicsDevice, View, Projection);
					}
				}
			}
			
			// Tube objects come only from visible objects flagged isBuilding. They are grouped by
			// their owner object's owner alone, so each distinct owner yields one entry whatever
			// the tube type.
			List<TubeObject> allTubeObjects = new List<TubeObject>();
			
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
				if(objectIndex != -1)
				{
					if(gridGame.ActiveObjects[objectIndex].isBuilding)
					{
						for(int j = 0; j < gridGame.ActiveObjects[objectIndex].tubeObjects.Count; j++)
						{
							allTubeObjects.Add(gridGame.ActiveObjects[objectIndex].tubeObjects[j]);
						}
					}
				}
			}
			
			
			List<VisibleObjectData> allTubeTypes = new List<VisibleObjectData>();
			
			for(int i = 0; i < allTubeObjects.Count; i ++)
			{
				bool foundType = false;
				
				for(int j = 0; j < allTubeTypes.Count; j ++)
				{
					if(allTubeTypes[j].owner == allTubeObjects[i].ownerObject.owner)
					{
						foundType = true;
						j = allTubeTypes.Count;
					}
				}
				
				if(!(foundType))
				{
					VisibleObjectData newType = new VisibleObjectData();
					newType.owner = allTubeObjects[i].ownerObject.owner;
					allTubeTypes.Add(newType);
				}
			}
			
			// Tube bodies for every owner are drawn before any tube glass, and the glass loop
			// draws both the normal and the disabled glass for each owner matched to a player.
			for(int i = 0; i < allTubeTypes.Count; i ++)
			{
				for(int j = 0; j < gridGame.level1.players.Count; j ++)
				{
					if(allTubeTypes[i].owner == gridGame.level1.players[j].factionName)
					{
						gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfTubes(allTubeTypes[i], allTubeObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					}
				}
			}
			for(int i = 0; i < allTubeTypes.Count; i ++)
			{
				for(int j = 0; j < gridGame.level1.players.Count; j ++)
				{
					if(allTubeTypes[i].owner == gridGame.level1.players[j].factionName)
					{
						gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfTubesGlass(allTubeTypes[i], allTubeObjects, gridGame, gameTime, graphicsDevice, View, Projection);
						gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfTubesGlassDisabled(allTubeTypes[i], allTubeObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					}
				}
			}

			// Glass and highlight passes use default depth testing with alpha blending, so they
			// blend over the opaque geometry already drawn.
			DepthStencilState state = new DepthStencilState();

        	state = new DepthStencilState();
        	state = DepthStencilState.Default;
			graphicsDevice.DepthStencilState = state;
			graphicsDevice.BlendState = BlendState.AlphaBlend;
			
			for(int i = 0; i < allVisibleTypes.Count; i ++)
			{
					
				for(int j = 0; j < gridGame.level1.players.Count; j ++)
				{
					if(allVisibleTypes[i].owner == gridGame.level1.players[j].factionName)
					{
						// Group types, matched by name as in the earlier passes, draw their
						// members' glass.
						if(allVisibleTypes[i].type == "fighterGroup" || allVisibleTypes[i].type == "heavyFighterGroup"
						|| allVisibleTypes[i].type == "frigate1Group" || allVisibleTypes[i].type == "frigate1Group"
						|| allVisibleTypes[i].type == "frigate2Group" || allVisibleTypes[i].type == "frigate3Group" 
						|| allVisibleTypes[i].type == "frigate4Group" || allVisibleTypes[i].type == "frigate5Group" 

						|| allVisibleTypes[i].type == "UFighterGroup" || allVisibleTypes[i].type == "UHeavyFighterGroup"
						|| allVisibleTypes[i].type == "frigate4GroupU" || allVisibleTypes[i].type == "frigate1GroupU" 
						|| allVisibleTypes[i].type == "frigate3GroupU" || allVisibleTypes[i].type == "advancedFighterGroup1"
						|| allVisibleTypes[i].type == "UAdvancedFighterGroup1")
						{
							gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGroupMembersGlass(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
						}
						else if(allVisibleTypes[i].type == "CommandCenter" || allVisibleTypes[i].type == "CommandCenter2" 
						|| allVisibleTypes[i].type == "CommandCenter3" || allVisibleTypes[i].type == "CommandCenter4" 
						|| allVisibleTypes[i].type == "reactor" || allVisibleTypes[i].type == "refinery" || 
						allVisibleTypes[i].type == "fighterShipyard" || allVisibleTypes[i].type == "gatlingTurret" ||
						allVisibleTypes[i].type == "frigateShipyard" || allVisibleTypes[i].type == "cruiserShipyard"
						|| allVisibleTypes[i].type == "cruiser1"
						|| allVisibleTypes[i].type == "CommandOutpost")
						{
							gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGlass(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
						}
						else
						{
							// Every other type also draws its glass here except the flagship,
							// whose glass is drawn later, after the per-object building draws.
							if(!(allVisibleTypes[i].type == "flagship"))
							{
							gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGlass(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
							}
						}
					}
				}
			}
			// Highlight pass: group types are excluded entirely, buildings and any unlisted types
			// draw highlights, and markers, fleets, wormholes, portals and the sun draw none.
			for(int i = 0; i < allVisibleTypes.Count; i ++)
			{
				if(!(allVisibleTypes[i].type == "fighterGroup") && !(allVisibleTypes[i].type == "heavyFighterGroup") 
				&& !(allVisibleTypes[i].type == "frigate1Group") && !(allVisibleTypes[i].type == "frigate2Group") 
				&& !(allVisibleTypes[i].type == "frigate3Group") && !(allVisibleTypes[i].type == "frigate4Group") 
				&& !(allVisibleTypes[i].type == "frigate5Group")

				&& !(allVisibleTypes[i].type == "UFighterGroup") && !(allVisibleTypes[i].type == "UHeavyFighterGroup") 
				&& !(allVisibleTypes[i].type == "frigate1GroupU") && !(allVisibleTypes[i].type == "frigate2GroupU") 
				&& !(allVisibleTypes[i].type == "frigate3GroupU") && !(allVisibleTypes[i].type == "frigate4GroupU")
				&& !(allVisibleTypes[i].type == "advancedFighterGroup1") && !(allVisibleTypes[i].type == "UAdvancedFighterGroup1"))
				{
					if(allVisibleTypes[i].type == "CommandCenter" || allVisibleTypes[i].type == "CommandCenter2" 
					|| allVisibleTypes[i].type == "CommandCenter3" || allVisibleTypes[i].type == "CommandCenter4" 
					|| allVisibleTypes[i].type == "reactor" || allVisibleTypes[i].type == "refinery" || 
					allVisibleTypes[i].type == "fighterShipyard" || allVisibleTypes[i].type == "gatlingTurret" ||
					allVisibleTypes[i].type == "frigateShipyard" || allVisibleTypes[i].type == "cruiserShipyard"
					|| allVisibleTypes[i].type == "CommandOutpost")
					{
						gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfHighlights(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					}
					else if(allVisibleTypes[i].type == "fleet" || allVisibleTypes[i].type == "tradeFleet"
					|| allVisibleTypes[i].type == "battleMarker" || allVisibleTypes[i].type == "CBFortress"
					|| allVisibleTypes[i].type == "CBResearch" || allVisibleTypes[i].type == "CBShipyard"
					|| allVisibleTypes[i].type == "CBTrade" || allVisibleTypes[i].type == "CBBlank" || allVisibleTypes[i].type == "outpost"
					|| allVisibleTypes[i].type == "wormholeEntrance" || allVisibleTypes[i].type == "wormholeExit" 
					|| allVisibleTypes[i].type == "wormholeScrap" || allVisibleTypes[i].type == "fleetPortal" || allVisibleTypes[i].type == "TDPortal")
					{
					}
					else if(allVisibleTypes[i].type == "sun")
					{
					}
					else{
						gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfHighlights(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					}
				}
			}
			
			//weapons transparent lights
			
			
			weaponList = new List<Weapon>();
			// Shipyard lights draw only when the shipyard is fully built and has at least one
			// queued item. When any light was drawn the shipyard's own Draw also runs, once, after
			// the loop over its weapons.
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
				
				bool draw = false;
				
				for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
				{
					if(gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "fighterShipyardLights"
					|| gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "frigateShipyardLights"
					|| gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "cruiserShipyardLights1"
					|| gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "cruiserShipyardLights2")
					{
						if(gridGame.ActiveObjects[objectIndex].percentBuilt >= 100 && gridGame.ActiveObjects[objectIndex].buildingQueue.Count > 0)
						{
							gridGame.ActiveObjects[objectIndex].Weapons[k].Draw(gameTime,  graphicsDevice, View, Projection);
							draw = true;
						}
					}
				}
				
				if(draw)
				{
					gridGame.ActiveObjects[objectIndex].Draw(gameTime,  graphicsDevice, View, Projection);
				}
				
			}
			
			// The sub-weapons of each "SCruiserShipyardCrane1" weapon on a fully built object are
			// drawn in a batch labelled with the "SCruiserShipyardLights1" type.
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);

				for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
				{
					if(gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "SCruiserShipyardCrane1" && gridGame.ActiveObjects[objectIndex].percentBuilt >= 100)
					{
						for(int l = 0; l < gridGame.ActiveObjects[objectIndex].Weapons[k].Weapons.Count; l ++)
						{
							weaponListA.Add(gridGame.ActiveObjects[objectIndex].Weapons[k].Weapons[l]);
						}
					}
				}
			}
			addType = new VisibleObjectData();
			addType.type = "SCruiserShipyardLights1";
			gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponAlpha(addType, weaponListA, gridGame, gameTime, graphicsDevice, View, Projection);

			// "SCruiserShipyardLights2" weapons are drawn directly from fully built objects'
			// top-level weapons.
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);

				for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
				{
					if(gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "SCruiserShipyardLights2" && gridGame.ActiveObjects[objectIndex].percentBuilt >= 100)
					{
						weaponListA.Add(gridGame.ActiveObjects[objectIndex].Weapons[k]);
					}
				}
			}
			addType = new VisibleObjectData();
			addType.type = "SCruiserShipyardLights2";
			gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponAlpha(addType, weaponListA, gridGame, gameTime, graphicsDevice, View, Projection);


			// Frigate shipyard crane sub-weapons are drawn in a batch labelled
			// "SFrigateShipyardLights1", the same way as the cruiser crane above.
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);

				for(int k = 0; k < gridGame.ActiveObjects[objectIndex].Weapons.Count; k ++)
				{
					if(gridGame.ActiveObjects[objectIndex].Weapons[k].typeOfObject == "SFrigateShipyardCrane1" && gridGame.ActiveObjects[objectIndex].percentBuilt >= 100)
					{
						for(int l = 0; l < gridGame.ActiveObjects[objectIndex].Weapons[k].Weapons.Count; l ++)
						{
							weaponListA.Add(gridGame.ActiveObjects[objectIndex].Weapons[k].Weapons[l]);
						}
					}
				}
			}
			addType = new VisibleObjectData();
			addType.type = "SFrigateShipyardLights1";
			gridGame.level1.objectGridResources.weaponInstance.DrawEveryInstanceOfWeaponAlpha(addType, weaponListA, gridGame, gameTime, graphicsDevice, View, Projection);
			
			// Both background billboard planes of the currently visible solar system are drawn
			// after the scene geometry; when no system matches visibleSystem,
			// FindSolarSystemWithIndex returns -1 and nothing is drawn.
			if(gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
			{
				gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].BackgroundPlane1.DrawBillboards2(gameTime, gridGame.GraphicsDevice, View, Projection);
				gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].BackgroundPlane2.DrawBillboards2(gameTime, gridGame.GraphicsDevice, View, Projection);	
			}

			// Selection circles for every visible type are drawn only while the interface is
			// shown.
			if(gridGame.mainInterface.hideInterface == false)
			{
				for(int i = 0; i < allVisibleTypes.Count; i ++)
				{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfSelectionCircles(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
			}
			
			// Group types draw their unit icons unless the hideUnitIcons setting is on; fleets,
			// markers, the CB types and outposts always draw theirs through the same call.
			for(int i = 0; i < allVisibleTypes.Count; i ++)
			{
				if(allVisibleTypes[i].type == "fighterGroup" || allVisibleTypes[i].type == "heavyFighterGroup"
				|| allVisibleTypes[i].type == "frigate1Group" || allVisibleTypes[i].type == "frigate1Group" 
				|| allVisibleTypes[i].type == "frigate2Group" || allVisibleTypes[i].type == "frigate3Group" 
				|| allVisibleTypes[i].type == "frigate4Group" || allVisibleTypes[i].type == "frigate5Group"

				|| allVisibleTypes[i].type == "UFighterGroup" || allVisibleTypes[i].type == "UHeavyFighterGroup"
				|| allVisibleTypes[i].type == "frigate1GroupU" || allVisibleTypes[i].type == "frigate2GroupU" 
				|| allVisibleTypes[i].type == "frigate3GroupU" || allVisibleTypes[i].type == "frigate4GroupU"
				|| allVisibleTypes[i].type == "advancedFighterGroup1" || allVisibleTypes[i].type == "UAdvancedFighterGroup1")
				{
					if(!(gridGame.gameSettings.hideUnitIcons))
					{
						gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGroupObject(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					}
				}
				else if(allVisibleTypes[i].type == "fleet" || allVisibleTypes[i].type == "tradeFleet"
				|| allVisibleTypes[i].type == "battleMarker" || allVisibleTypes[i].type == "CBFortress"
				|| allVisibleTypes[i].type == "CBResearch" || allVisibleTypes[i].type == "CBShipyard"
				|| allVisibleTypes[i].type == "CBTrade" || allVisibleTypes[i].type == "CBBlank" || allVisibleTypes[i].type == "outpost")
				{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGroupObject(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
				}
			}
			
			// Set when a selected command center is drawn, so that the player's command outposts
			// can be drawn as selected once the loop has finished.
			bool drawCommandOutpostRangesAfterwards = false;
			
			for(int i = 0; i < allVisibleObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
				string objectType = "";
				
				if(objectIndex != -1)
				{
					objectType = gridGame.ActiveObjects[objectIndex].typeOfObject;
				}
				
				if(objectIndex != -1)
				{
					// The listed buildings are drawn through their own Draw on top of the batched
					// passes. A command outpost is drawn here only while it is selected.
					if(gridGame.ActiveObjects[objectIndex].isBuilding)
					{
						if(objectType == "CommandCenter" || objectType == "CommandCenter2" || objectType == "CommandCenter3" || objectType == "CommandCenter4"
						|| objectType == "frigateShipyard" || objectType == "fighterShipyard" || objectType == "cruiserShipyard" || objectType == "superLaser"
						|| objectType == "CommandShip" || objectType == "CommandShip2" || objectType == "CommandShip3" || objectType == "CommandShip4"
						|| objectType == "SCruiserShipyard" || objectType == "SFrigateShipyard" || objectType == "SColonyStation" || 
						objectType == "SSuperMissile" || objectType == "flagship" || objectType == "CommandOutpost")
						{
							if(!(objectType == "CommandOutpost" && gridGame.ActiveObjects[objectIndex].isSelected == false))
							{
								gridGame.ActiveObjects[objectIndex].Draw(gameTime, graphicsDevice, View, Projection);
							}
							
							// Any selected command center, at any level, sets the flag; the name
							// check includes the numbered names because the renaming is still in
							// effect.
							if(objectType == "CommandCenter" || objectType == "CommandCenter2" || objectType == "CommandCenter3" || objectType == "CommandCenter4")
							{
								if(gridGame.ActiveObjects[objectIndex].isSelected)
								{
									drawCommandOutpostRangesAfterwards = true;
								}
							}
						}
					}
					
					// Cruisers of either side are always drawn through their own Draw, whether or
					// not they are buildings.
					if(gridGame.ActiveObjects[objectIndex].typeOfObject == "cruiser1" || gridGame.ActiveObjects[objectIndex].typeOfObject == "uCruiser1")
					{
						gridGame.ActiveObjects[objectIndex].Draw(gameTime, graphicsDevice, View, Projection);
					}
				}
			}
			
			// Each player-owned command outpost is drawn with isSelected forced to true and then
			// set back to its stored value, so the selection state outside this call does not
			// change.
			if(drawCommandOutpostRangesAfterwards)
			{
				//draw the player's command outposts as selected
				for(int i = 0; i < allVisibleObjects.Count; i++)
				{
					int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
					string objectType = "";
				
					if(objectIndex != -1)
					{
						objectType = gridGame.ActiveObjects[objectIndex].typeOfObject;
					}
				
					if(objectIndex != -1)
					{
						if(gridGame.ActiveObjects[objectIndex].owner == "player" && objectType == "CommandOutpost")
						{
							bool wasSelected = gridGame.ActiveObjects[objectIndex].isSelected;
							gridGame.ActiveObjects[objectIndex].isSelected = true;
							gridGame.ActiveObjects[objectIndex].Draw(gameTime, graphicsDevice, View, Projection);
							gridGame.ActiveObjects[objectIndex].isSelected = wasSelected;
						}
					}
				}
			}

			
			// Flagship glass is drawn only after the per-object building draws, unlike the glass
			// of every other type.
			for(int i = 0; i < allVisibleTypes.Count; i ++)
			{
				for(int j = 0; j < gridGame.level1.players.Count; j ++)
				{
					if(allVisibleTypes[i].owner == gridGame.level1.players[j].factionName && allVisibleTypes[i].type == "flagship")
					{
						gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfGlass(allVisibleTypes[i], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					}
				}
			}
			
			
			// The fighter shield draw runs at most once per frame, when any fighter-type group is
			// visible, and is handed the first entry of allVisibleTypes whatever its type.
			bool hasShields = false;
			
			for(int i = 0; i < allVisibleTypes.Count; i ++)
			{
				if(allVisibleTypes[i].type == "fighterGroup" || allVisibleTypes[i].type == "heavyFighterGroup"
				|| allVisibleTypes[i].type == "UFighterGroup" || allVisibleTypes[i].type == "UHeavyFighterGroup"
				|| allVisibleTypes[i].type == "advancedFighterGroup1" || allVisibleTypes[i].type == "UAdvancedFighterGroup1")
				{
					hasShields = true;
				}
			}
			
			if(hasShields)
			{
				gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfFighterShields(allVisibleTypes[0], allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
			}
			
			
				//draw broken shields
				for(int i = 0; i < allVisibleObjects.Count; i++)
				{
					int objectIndex = gridGame.FindObjectWithIndex(allVisibleObjects[i]);
					
					if(objectIndex != -1)
					{
						for(int k = 0; k < gridGame.ActiveObjects[objectIndex].buffs.Count; k ++)
						{
							if(gridGame.ActiveObjects[objectIndex].buffs[k].type == "armorBuff" && gridGame.ActiveObjects[objectIndex].buffs[k].strength == 0 && gridGame.ActiveObjects[objectIndex].buffs[k].displayEffect)
							{
								gridGame.ActiveObjects[objectIndex].DrawShields2(gameTime,  graphicsDevice, View, Projection);
							}
						}
					}
				}
			

			
			// The four kinds of buff circle are drawn only while the interface is shown and only
			// when at least one visible type exists.
			if(gridGame.mainInterface.hideInterface == false)
			{
				if(allVisibleTypes.Count > 0)
				{
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfBuffCircles("chargeEffect", allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfBuffCircles("armorBuff", allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);

					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfBuffCircles("damageBuff", allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					gridGame.level1.objectGridResources.objectInstance.DrawEveryInstanceOfBuffCircles("damageDebuff", allVisibleObjects, gridGame, gameTime, graphicsDevice, View, Projection);
					
				}
			}
			
			//reset command centers
			for(int i = 0; i < gridGame.ActiveObjects.Count; i++)
			{
				if(gridGame.ActiveObjects[i].typeOfObject == "CommandCenter2" || 
				gridGame.ActiveObjects[i].typeOfObject == "CommandCenter3" || 
				gridGame.ActiveObjects[i].typeOfObject == "CommandCenter4")
				{
					gridGame.ActiveObjects[i].typeOfObject = "CommandCenter";
				}
			}
			
			//reset command ships
			for(int i = 0; i < gridGame.ActiveObjects.Count; i++)
			{
				if(gridGame.ActiveObjects[i].typeOfObject == "CommandShip2" || 
				gridGame.ActiveObjects[i].typeOfObject == "CommandShip3" || 
				gridGame.ActiveObjects[i].typeOfObject == "CommandShip4")
				{
					gridGame.ActiveObjects[i].typeOfObject = "CommandShip";
				}
			}
			
			state = new DepthStencilState();
			
					// With One as source factor, Zero as destination factor and Add as the colour
					// function, the source colour replaces the destination colour for the line
					// models below.
					BlendState blendState = new BlendState();
		blendState.ColorSourceBlend = Blend.One;
		blendState.ColorDestinationBlend = Blend.Zero;
		blendState.AlphaSourceBlend = Blend.One;
		blendState.AlphaDestinationBlend = Blend.Zero;
		blendState.ColorBlendFunction = BlendFunction.Add;
		graphicsDevice.BlendState = blendState;
		
			state = new DepthStencilState();
			// With no depth state, rally lines and formation lines are neither hidden by scene
			// geometry nor written to the depth buffer.
			state = DepthStencilState.None;
			graphicsDevice.DepthStencilState = state;
			// Bone transforms are copied once and reused for every line drawn with this model.
			Matrix[] transforms1 = new Matrix[moveOrderModel.Bones.Count];
            moveOrderModel.CopyAbsoluteBoneTransformsTo(transforms1);
			
			// Rally lines are drawn only when the displayRallyLines setting is on, and only for
			// selected objects visible to the player.
			if(gridGame.gameSettings.displayRallyLines)
			{
			for(int i = 0; i < gridGame.selectedObjects.Count; i++)
			{
				int objectIndex = gridGame.FindObjectWithIndex(gridGame.selectedObjects[i]);
				if(objectIndex != -1)
				{
					if(gridGame.ActiveObjects[objectIndex].visibleToPlayer)
					{
						for(int k = 0; k < gridGame.ActiveObjects[objectIndex].moveOrders.Count; k ++)
						{
							// Each segment starts at the previous order's destination, or at the
							// object's own position for the first order, and ends at this order's
							// destination. Orders A and B therefore give position to A, then A to
							// B.
							Vector3 previousPosition = gridGame.ActiveObjects[objectIndex].position;

							if(k > 0)
							{
								previousPosition = gridGame.ActiveObjects[objectIndex].moveOrders[k-1].destination;
							}

							float lineDistance = 1000000.0f;
							
							Vector3 lineDirection = gridGame.ActiveObjects[objectIndex].moveOrders[k].destination - previousPosition;
							
							lineDistance = Vector3.Distance(gridGame.ActiveObjects[objectIndex].moveOrders[k].destination, previousPosition);
							
							// The world matrix is placed at the segment start and faces back along
							// the segment.
							Matrix lineMatrix = Matrix.CreateWorld(previousPosition, 
							-lineDirection, Vector3.Up);
							
							foreach (ModelMesh mesh in moveOrderModel.Meshes)
							{
								foreach (BasicEffect effect in mesh.Effects)
								{
									effect.Alpha = 0.5f;
									effect.DiffuseColor = new Vector3(1.0f, 0.5f, 0.0f);
									// The scale works out to (75, 75, 0.0005 × length): for a
									// segment 2000 long the model's z axis is multiplied by 1, so
									// the drawn length grows with the distance.
									effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
									Matrix.CreateScale(new Vector3(150000.0f, 150000.0f, lineDistance) * 0.0005f) * lineMatrix;
									effect.View = View;
									effect.Projection = Projection;
								}
								mesh.Draw();
							}
						}
					}
				}
			}
			}

			
			// Formation lines join each node to the node before it in the player's pool, except
			// where the earlier node is flagged isBreak. For nodes A, B (break), C, the line A to
			// B is drawn and B to C is not.
			for(int j = 0; j < gridGame.level1.players.Count; j ++)
			{
				for(int i = 0; i < gridGame.level1.players[j].formationNodesPool.Count; i ++)
				{							
					bool draw = false;
					
					if(i-1 >= 0)
					{
						if(gridGame.level1.players[j].formationNodesPool[i-1].isBreak)
						{
							draw = true;
						}
					}
					
					if(draw == false)
					{
						// The i > 0 check keeps the first node from drawing a line, since there is
						// no previous node to join.
						if(i > 0)
						{
							float lineDistance = 1000000.0f;
							
							Vector3 lineDirection = gridGame.level1.players[j].formationNodesPool[i].position - gridGame.level1.players[j].formationNodesPool[i-1].position;
							
							lineDistance = Vector3.Distance(gridGame.level1.players[j].formationNodesPool[i].position, gridGame.level1.players[j].formationNodesPool[i-1].position);
							
							Matrix lineMatrix = Matrix.CreateWorld(gridGame.level1.players[j].formationNodesPool[i-1].position, 
							-lineDirection, Vector3.Up);
							
							foreach (ModelMesh mesh in moveOrderModel.Meshes)
							{
								foreach (BasicEffect effect in mesh.Effects)
								{
									effect.EnableDefaultLighting();
									effect.Alpha = 1.0f;
									effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
									// Same construction as the rally lines but twice as wide:
									// 300000 × 0.0005 gives 150 on x and y, drawn with full alpha.
									effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
									Matrix.CreateScale(new Vector3(300000.0f, 300000.0f, lineDistance) * 0.0005f) * lineMatrix;
									effect.View = View;
									effect.Projection = Projection;
								}
								mesh.Draw();
							}
						}
					}
				}
			}
			
			// Every formation node, whether or not it is a break, is drawn as a model at a fixed
			// scale of 10 with a fixed facing, using the node model's bone transforms.
			transforms1 = new Matrix[formationNodeModel.Bones.Count];
            formationNodeModel.CopyAbsoluteBoneTransformsTo(transforms1);
			
			for(int j = 0; j < gridGame.level1.players.Count; j ++)
			{
				for(int p = 0; p < gridGame.level1.players[j].formationNodesPool.Count; p ++)
				{	
					{	
						float sphereScale = 10.0f;

						Vector3 sphereDirection = new Vector3(1, 0, 0);
						Matrix sphereMatrix = Matrix.CreateWorld(gridGame.level1.players[j].formationNodesPool[p].position, 
						-sphereDirection, Vector3.Up);

						
						foreach (ModelMesh mesh in formationNodeModel.Meshes)
						{
							foreach (BasicEffect effect in mesh.Effects)
							{
								effect.EnableDefaultLighting();
								effect.Alpha = 1.0f;
								effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
								effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
								Matrix.CreateScale(sphereScale) * sphereMatrix;
								effect.View = View;
								effect.Projection = Projection;
							}
							mesh.Draw();
						}
					}
				}
			}
			
		// Same One/Zero blend as the line pass, but with DepthRead, so the target paths are hidden
		// by nearer geometry without writing depth themselves.
		BlendState blendState1 = new BlendState();
		blendState1.ColorSourceBlend = Blend.One;
		blendState1.ColorDestinationBlend = Blend.Zero;
		blendState1.AlphaSourceBlend = Blend.One;
		blendState1.AlphaDestinationBlend = Blend.Zero;
		blendState1.ColorBlendFunction = BlendFunction.Add;
		graphicsDevice.BlendState = blendState1;
		state = new DepthStencilState();
		state = DepthStencilState.DepthRead;
		graphicsDevice.DepthStencilState = state;
		
		for(int i = 0; i < gridGame.selectedObjects.Count; i ++)
		{	
			int objectIndex = gridGame.FindObjectWithIndex(gridGame.selectedObjects[i]);
			if(objectIndex != -1)
			{
				// A selected superLaser is cast to ModuleSuperLaser and its path is refreshed by
				// UpdateSuperLaser before laserSegments is read.
				if(gridGame.ActiveObjects[objectIndex].typeOfObject == "superLaser")
				{
					transforms1 = new Matrix[superlaserTargetModel.Bones.Count];
            		superlaserTargetModel.CopyAbsoluteBoneTransformsTo(transforms1);
					{
						ModuleSuperLaser laserObject = (ModuleSuperLaser)gridGame.ActiveObjects[objectIndex];
						laserObject.UpdateSuperLaser();

						// Segment k joins point k-1 to point k, so point 0 draws nothing. Interior
						// segments use superlaserTargetModel and the last segment uses
						// superlaserTargetModelEnd: with four points, k = 1 and 2 are interior and
						// k = 3 is the end.
						for(int k = 0; k < laserObject.laserSegments.Count; k ++)
						{
							if(k > 0 && k < laserObject.laserSegments.Count - 1)
							{
								float lineDistance = 1000000.0f;

								Vector3 lineDirection = (laserObject.laserSegments[k] - laserObject.laserSegments[k-1]);
								lineDistance = Vector3.Distance(laserObject.laserSegments[k], laserObject.laserSegments[k-1]);

								Matrix lineMatrix = Matrix.CreateWorld(laserObject.laserSegments[k - 1], 
								-lineDirection, Vector3.Up);

								foreach (ModelMesh mesh in superlaserTargetModel.Meshes)
								{
									// The path is drawn only while the ground target cursor is
									// visible. The "superLaser" cursor gives width 750000 × 0.0005
									// = 375, and "superLaser2" gives 250000 × 0.0005 = 125.
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "superLaser")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(750000.0f, 750000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
									
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "superLaser2")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(250000.0f, 250000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
									
								}
							}
							else if(k > 0)
							{
								float lineDistance = 1000000.0f;

								Vector3 lineDirection = (laserObject.laserSegments[k] - laserObject.laserSegments[k-1]);
								lineDistance = Vector3.Distance(laserObject.laserSegments[k], laserObject.laserSegments[k-1]);

								Matrix lineMatrix = Matrix.CreateWorld(laserObject.laserSegments[k - 1], 
								-lineDirection, Vector3.Up);

								foreach (ModelMesh mesh in superlaserTargetModelEnd.Meshes)
								{
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "superLaser")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(750000.0f, 750000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
									
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "superLaser2")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(250000.0f, 250000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
								}
							}
						}
					}
				}
				
				// A selected SSuperMissile follows the same path logic after UpdateSuperMissile,
				// with the "clusterMissileT" cursor taking the wide 375 path and "FTLMissileT"
				// taking the narrow 125 path.
				if(gridGame.ActiveObjects[objectIndex].typeOfObject == "SSuperMissile")
				{
					transforms1 = new Matrix[superlaserTargetModel.Bones.Count];
            		superlaserTargetModel.CopyAbsoluteBoneTransformsTo(transforms1);
					{
						SModuleSuperMissile laserObject = (SModuleSuperMissile)gridGame.ActiveObjects[objectIndex];
						laserObject.UpdateSuperMissile();

						for(int k = 0; k < laserObject.laserSegments.Count; k ++)
						{
							if(k > 0 && k < laserObject.laserSegments.Count - 1)
							{
								float lineDistance = 1000000.0f;

								Vector3 lineDirection = (laserObject.laserSegments[k] - laserObject.laserSegments[k-1]);
								lineDistance = Vector3.Distance(laserObject.laserSegments[k], laserObject.laserSegments[k-1]);

								Matrix lineMatrix = Matrix.CreateWorld(laserObject.laserSegments[k - 1], 
								-lineDirection, Vector3.Up);

								foreach (ModelMesh mesh in superlaserTargetModel.Meshes)
								{
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "clusterMissileT")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(750000.0f, 750000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
									
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "FTLMissileT")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(250000.0f, 250000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
									
								}
							}
							else if(k > 0)
							{
								float lineDistance = 1000000.0f;

								Vector3 lineDirection = (laserObject.laserSegments[k] - laserObject.laserSegments[k-1]);
								lineDistance = Vector3.Distance(laserObject.laserSegments[k], laserObject.laserSegments[k-1]);

								Matrix lineMatrix = Matrix.CreateWorld(laserObject.laserSegments[k - 1], 
								-lineDirection, Vector3.Up);

								foreach (ModelMesh mesh in superlaserTargetModelEnd.Meshes)
								{
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "clusterMissileT")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(750000.0f, 750000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
									
									if(gridGame.groundTargetVisible && gridGame.groundTargetCursor.cursorType == "FTLMissileT")
									{
										foreach (BasicEffect effect in mesh.Effects)
										{
											effect.EnableDefaultLighting();
											effect.Alpha = 1.0f;
											effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
											effect.World = transforms1[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(90), 0, 0) * 
											Matrix.CreateScale(new Vector3(250000.0f, 250000.0f, lineDistance) * 0.0005f) * lineMatrix;
											effect.View = View;
											effect.Projection = Projection;
										}
										mesh.Draw();
									}
								}
							}
						}
					}
				}
			}
			}
			
			
			
			// Marker timing advances here, inside the draw call, by the elapsed game time in
			// seconds (16 ms gives 0.016). Only markers still flagged markerDrawFromMain are
			// updated or drawn.
			for(int i = 0; i < gridGame.ActiveMarkers.Count; i ++)
			{
				if(gridGame.ActiveMarkers[i].markerDrawFromMain)
				{
					if(gridGame.ActiveMarkers[i].markerHasTimer)
					{
						gridGame.ActiveMarkers[i].markerTimer -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
						
						// When the timer reaches zero the marker stops being drawn from here on
						// later frames, but it still finishes its update and draw this frame.
						if(gridGame.ActiveMarkers[i].markerTimer <= 0)
						{
							gridGame.ActiveMarkers[i].markerDrawFromMain = false;
						}
						
						// The growth phase scales in linearly over markerGrowthTime measured from
						// markerTimerMax. With a maximum of 2, a timer of 1.5 and a growth time of
						// 1, the elapsed time is 0.5, so displayScale is 0.5; after that it stays
						// at 1.
						if(gridGame.ActiveMarkers[i].markerGrowthTime > 0)
						{
							if((gridGame.ActiveMarkers[i].markerTimerMax -
							gridGame.ActiveMarkers[i].markerTimer) < gridGame.ActiveMarkers[i].markerGrowthTime)
							{
								gridGame.ActiveMarkers[i].displayScale = (gridGame.ActiveMarkers[i].markerTimerMax - 
								gridGame.ActiveMarkers[i].markerTimer) / gridGame.ActiveMarkers[i].markerGrowthTime;
							}
							else{
								gridGame.ActiveMarkers[i].displayScale = 1;
							}
						}
						
						// The fade phase covers the last markerFadeOutTime seconds. A timer of
						// 0.25 with a fade time of 0.5 gives objectAlpla 0.5, and above that it
						// stays at 1.
						if(gridGame.ActiveMarkers[i].markerFadeOutTime  > 0)
						{
							if(gridGame.ActiveMarkers[i].markerTimer < gridGame.ActiveMarkers[i].markerFadeOutTime)
							{
								gridGame.ActiveMarkers[i].objectAlpla = gridGame.ActiveMarkers[i].markerTimer / gridGame.ActiveMarkers[i].markerFadeOutTime;
							}
							else{
								gridGame.ActiveMarkers[i].objectAlpla = 1;
							}
						}
					}
					
					// Size and minimap alpha change at their per-second rates whether or not the
					// marker has a timer, with no clamping applied here.
					gridGame.ActiveMarkers[i].size += gridGame.ActiveMarkers[i].markerGrowthRate * ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
					gridGame.ActiveMarkers[i].minimapAlpla += gridGame.ActiveMarkers[i].markerAlphaRate * ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
					
					// Markers flagged as minimap-only are updated but not drawn in the 3D scene.
					if(gridGame.ActiveMarkers[i].markerDrawMinimapOnly == false)
					{
						gridGame.ActiveMarkers[i].Draw(gameTime, gridGame.GraphicsDevice, View, Projection);
					}
				}
			}
			
				if(gridGame.mainInterface.hideInterface == false)
				{
				// Health bars are drawn last over the visible objects, and only while the
				// interface is shown.
				gridGame.level1.objectGridResources.healthBars.Draw(gridGame, allVisibleObjects);	
				}
				
				// Stores the camera position used for this frame in lastCamPos.
				lastCamPos = gridGame.cameraPosition;
				
				
			
		}
	}
}
