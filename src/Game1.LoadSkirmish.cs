/*
 * Restores a saved skirmish from an XML file in an XNA storage container into the running game.
 * LoadSkirmish is polled: the first call opens the storage device selector asynchronously, and
 * later calls do nothing until the selector has finished. It then opens the container,
 * deserializes a SkirmishSaveData and rebuilds the game from it in a fixed order: reset, players
 * and level, pruning of ActiveObjects, asteroids and scrap, units, projectiles, celestial bodies,
 * replayed base construction, build queues, fleet links, battle events and triggers. Later stages
 * look objects up by id in ActiveObjects and level1.solarSystems, so each stage needs the earlier
 * ones to have run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Steamworks;
using System.Xml.Serialization;
using System.IO.Compression;
using Microsoft.Win32;

namespace EmpyreanFrontier
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
    	/// <summary>
    	/// Both arguments go straight to the storage API: inContainerName names the container
    	/// opened on the chosen device, and inFileName names the file inside it. GameSaveRequested
    	/// and result hold the state carried from one call to the next. The method can return with
    	/// nothing done, so it must be called again until the selector completes and
    	/// GameSaveRequested falls back to false.
    	/// </summary>
    	public void LoadSkirmish(string inFileName, string inContainerName)
    	{
    		// On the first call the selector is started and the flag is set. Because the flag is
    		// now true, the same call falls through to the check below. If the selector has not
    		// completed yet, the call ends with nothing else done.
    		if (!GameSaveRequested)
    		{
    			GameSaveRequested = true;
    			// Shows the storage device selector for player one with no callback. The
    			// IAsyncResult is kept in the result field so later calls can poll it.
    			result = StorageDevice.BeginShowSelector(
    				PlayerIndex.One, null, null
    				);
    		}
    		if (GameSaveRequested)
    		{
    			// While the selector is still open this block is skipped and the flag stays true.
    			// The next call therefore polls the same result again rather than opening a second
    			// selector.
    			if (result.IsCompleted)
    			{
    				// The device can come back null, for example when the selector is dismissed.
    				// The next test then skips the load, and the flag is still cleared at the end,
    				// so a later call starts over with a new selector.
    				StorageDevice device = StorageDevice.EndShowSelector(result);
    				
    				if ((device != null) && (device.IsConnected))
    				{
    					// Open a storage container.
    					result = device.BeginOpenContainer(inContainerName, null, null);
    					
    					// Wait for the WaitHandle to become signaled.
    					result.AsyncWaitHandle.WaitOne();
    					
    					// Opening the container is made synchronous by blocking on the wait handle
    					// above, unlike the selector, which is polled across calls. The handle is
    					// closed only after EndOpenContainer has taken the result.
    					StorageContainer container = device.EndOpenContainer(result);
    					
    					result.AsyncWaitHandle.Close();
    					
    					// The file name is used as given, with no path or extension added.
    					string filename = inFileName;
    					
    					// Check to see whether the save exists.
    					if (!container.FileExists(filename))
    					{
    						// Dispose the container, for safety.
    						container.Dispose();
    						// With no save file, the flag is cleared and the method returns before
    						// anything in the running game is touched. The next call begins again
    						// at the selector.
    						GameSaveRequested = false;
    						return;
    					}
    					
    					// Open the file.
    					Stream stream = container.OpenFile(filename, FileMode.Open);
    					
    					// triggerTypes is passed to the serializer as extra types, so those types
    					// are known to it in addition to SkirmishSaveData and the types it
    					// references. A new serializer is built on each load.
    					XmlSerializer xs =
    						new XmlSerializer(typeof (SkirmishSaveData),
    						                  triggerTypes);
    					
    					// This default instance is replaced by the deserialized one. On a parse
    					// failure the method returns before the instance is used.
    					SkirmishSaveData loadedSkirmishGame = new SkirmishSaveData();
    					try
    					{
    						// A save that fails to parse stops the load and leaves the current
    						// game as it is.
    						loadedSkirmishGame = (SkirmishSaveData) xs.Deserialize(stream);
    					}
    					catch (Exception e)
    					{
    						// On a parse failure the stream and container are released and the
    						// flag is cleared, as for a missing file. The method can then be
    						// called again for a fresh attempt.
    						stream.Close();
    						container.Dispose();
    						GameSaveRequested = false;
    						return;
    					}
    					
	    				    				
    					// From here on the running game is changed. ResetGamePartial is called and
    					// gamestate is set to 1 before any saved value is applied, so every later
    					// step builds on that reset state.
    					ResetGamePartial();
    					
    					gamestate = 1 ;
    					
    					// The pattern is collect, wait for finalizers, then collect again. Objects
    					// dropped by the reset, including those kept alive only until their
    					// finalizers ran, are reclaimed before the load allocates a new set of
    					// units, projectiles and models.
    					System.GC.Collect();
				    	System.GC.WaitForPendingFinalizers();
				    	System.GC.Collect();
				    	
				    	// Players are rebuilt in saved order, one PlayerData per savePlayerData
				    	// entry, so level1.players[i] and savePlayerData[i] describe the same
				    	// player. The second pass further down and every later lookup by index
				    	// rely on that pairing. Collection fields such as playerTechs, allies,
				    	// enemies and neutrals are assigned as they are, with no
				    	// element-by-element copy.
				    	level1.players.Clear();
				    	
				    	for (int i = 0; i < loadedSkirmishGame.savePlayerData.Count; i++) {
				    		PlayerData newPlayerData = new PlayerData();
				    		
				    		newPlayerData.hullDamageTaken = loadedSkirmishGame.savePlayerData[i].hullDamageTaken;
				    		newPlayerData.shieldsDamageTaken = loadedSkirmishGame.savePlayerData[i].shieldsDamageTaken;
				    		newPlayerData.totalDamageTaken = loadedSkirmishGame.savePlayerData[i].totalDamageTaken;
				    		
				    		newPlayerData.credits = loadedSkirmishGame.savePlayerData[i].credits;
							newPlayerData.metal = loadedSkirmishGame.savePlayerData[i].metal;
							newPlayerData.influencePoints = loadedSkirmishGame.savePlayerData[i].influencePoints;
							
							newPlayerData.previousCredits = loadedSkirmishGame.savePlayerData[i].previousCredits;
							newPlayerData.previousMetal = loadedSkirmishGame.savePlayerData[i].previousMetal;
							newPlayerData.previousInfluencePoints = loadedSkirmishGame.savePlayerData[i].previousInfluencePoints;
							
							newPlayerData.currentOreSpent = loadedSkirmishGame.savePlayerData[i].currentOreSpent;
							newPlayerData.currentCreditsSpent = loadedSkirmishGame.savePlayerData[i].currentCreditsSpent;
							newPlayerData.currentIPSpent = loadedSkirmishGame.savePlayerData[i].currentIPSpent;
							
							newPlayerData.currentOreTotal = loadedSkirmishGame.savePlayerData[i].currentOreTotal;
							newPlayerData.currentCreditsTotal = loadedSkirmishGame.savePlayerData[i].currentCreditsTotal;
							newPlayerData.currentIPTotal = loadedSkirmishGame.savePlayerData[i].currentIPTotal;
							
							newPlayerData.totalOreHarvested = loadedSkirmishGame.savePlayerData[i].totalOreHarvested;
							newPlayerData.totalCreditsHarvested = loadedSkirmishGame.savePlayerData[i].totalCreditsHarvested;
							
							newPlayerData.totalOreGained = loadedSkirmishGame.savePlayerData[i].totalOreGained;
							newPlayerData.totalCreditsGained = loadedSkirmishGame.savePlayerData[i].totalCreditsGained;
							
							newPlayerData.factionName = loadedSkirmishGame.savePlayerData[i].factionName;
							newPlayerData.factionType = loadedSkirmishGame.savePlayerData[i].factionType;
							newPlayerData.difficulty = loadedSkirmishGame.savePlayerData[i].difficulty;
							newPlayerData.color = loadedSkirmishGame.savePlayerData[i].color;
							newPlayerData.team = loadedSkirmishGame.savePlayerData[i].team;
							
							newPlayerData.techLevelLimit = loadedSkirmishGame.savePlayerData[i].techLevelLimit;
							newPlayerData.techLevel = loadedSkirmishGame.savePlayerData[i].techLevel;
							newPlayerData.systemTechLevel = loadedSkirmishGame.savePlayerData[i].systemTechLevel;
							newPlayerData.playerTechs = loadedSkirmishGame.savePlayerData[i].playerTechs;
							
							newPlayerData.allies = loadedSkirmishGame.savePlayerData[i].allies;
							newPlayerData.enemies = loadedSkirmishGame.savePlayerData[i].enemies;
							newPlayerData.neutrals = loadedSkirmishGame.savePlayerData[i].neutrals;
							
							
							newPlayerData.formationNodesPool = loadedSkirmishGame.savePlayerData[i].formationNodesPool;
							newPlayerData.formationNodesRaw = loadedSkirmishGame.savePlayerData[i].formationNodesRaw;
							
							
				    		level1.players.Add(newPlayerData);
				    	}
				    	
				    	// Level type and sizes are set on the game before level1.Initialize is
				    	// called. Initialize receives this game object together with the two type
				    	// strings from the save.
				    	levelType = loadedSkirmishGame.systemType;
				    	
				    	levelSystemWidth = loadedSkirmishGame.levelSystemWidth;
				    	levelSystemLength = loadedSkirmishGame.levelSystemLength;
				    	
				    	levelQuadWidth = loadedSkirmishGame.levelQuadWidth;
				    	levelQuadLength = loadedSkirmishGame.levelQuadLength;
				    	
				    	// Initialize runs after the players are in place. Every player field
				    	// copied above is copied again from the save in the loop below, so
				    	// whatever Initialize leaves in those fields is replaced by the saved
				    	// values.
				    	level1.Initialize(this, levelType, loadedSkirmishGame.lTypeString, loadedSkirmishGame.lTypeString2);
				    	
				    	// levelTime is set after Initialize, so the saved time is the one that
				    	// stands.
				    	level1.levelTime = loadedSkirmishGame.levelTime;
				    	
				    	// System times are matched by list position. A system with no saved entry
				    	// keeps the time Initialize gave it, and saved entries past the last
				    	// system are ignored. With three systems and two saved times, system 2
				    	// keeps its own time.
				    	for (int i = 0; i < level1.solarSystems.Count; i++) {
				    		if (loadedSkirmishGame.systemTimes.Count > i) {
				    			level1.solarSystems[i].systemTime = loadedSkirmishGame.systemTimes[i];
				    		}
				    	}
				    	
				    	
				    	
				    	// The camera returns to the saved view. cameraRotation.Y is overwritten
				    	// again further down, after the purge of active objects.
				    	cameraPosition = loadedSkirmishGame.cameraPosition;
				    	
				    	lookAtPoint = loadedSkirmishGame.lookAtPoint;
				    	
				    	cameraZoom = loadedSkirmishGame.cameraZoom;
				    	
				    	cameraZoomFactor = loadedSkirmishGame.cameraZoomFactor;
				    	
				    	cameraRotation = loadedSkirmishGame.cameraRotation;
				    	
				    	
				    	// This second pass pairs level1.players[i] with savePlayerData[i]. Besides
				    	// copying the saved values again, it rebuilds research state and tech
				    	// level from the saved tech list and attaches any saved AI build orders.
				    	for (int i = 0; i < level1.players.Count; i++) {
				    		level1.players[i].hullDamageTaken = loadedSkirmishGame.savePlayerData[i].hullDamageTaken;
				    		level1.players[i].shieldsDamageTaken = loadedSkirmishGame.savePlayerData[i].shieldsDamageTaken;
				    		level1.players[i].totalDamageTaken = loadedSkirmishGame.savePlayerData[i].totalDamageTaken;
				    		
				    		level1.players[i].credits = loadedSkirmishGame.savePlayerData[i].credits;
							level1.players[i].metal = loadedSkirmishGame.savePlayerData[i].metal;
							level1.players[i].influencePoints = loadedSkirmishGame.savePlayerData[i].influencePoints;
							
							level1.players[i].previousCredits = loadedSkirmishGame.savePlayerData[i].previousCredits;
							level1.players[i].previousMetal = loadedSkirmishGame.savePlayerData[i].previousMetal;
							level1.players[i].previousInfluencePoints = loadedSkirmishGame.savePlayerData[i].previousInfluencePoints;
							
							level1.players[i].currentOreSpent = loadedSkirmishGame.savePlayerData[i].currentOreSpent;
							level1.players[i].currentCreditsSpent = loadedSkirmishGame.savePlayerData[i].currentCreditsSpent;
							level1.players[i].currentIPSpent = loadedSkirmishGame.savePlayerData[i].currentIPSpent;
							
							level1.players[i].currentOreTotal = loadedSkirmishGame.savePlayerData[i].currentOreTotal;
							level1.players[i].currentCreditsTotal = loadedSkirmishGame.savePlayerData[i].currentCreditsTotal;
							level1.players[i].currentIPTotal = loadedSkirmishGame.savePlayerData[i].currentIPTotal;
							
							level1.players[i].totalOreHarvested = loadedSkirmishGame.savePlayerData[i].totalOreHarvested;
							level1.players[i].totalCreditsHarvested = loadedSkirmishGame.savePlayerData[i].totalCreditsHarvested;
							
							level1.players[i].totalOreGained = loadedSkirmishGame.savePlayerData[i].totalOreGained;
							level1.players[i].totalCreditsGained = loadedSkirmishGame.savePlayerData[i].totalCreditsGained;
							
							level1.players[i].factionName = loadedSkirmishGame.savePlayerData[i].factionName;
							level1.players[i].factionType = loadedSkirmishGame.savePlayerData[i].factionType;
							level1.players[i].difficulty = loadedSkirmishGame.savePlayerData[i].difficulty;
							level1.players[i].color = loadedSkirmishGame.savePlayerData[i].color;
							level1.players[i].team = loadedSkirmishGame.savePlayerData[i].team;
							
							level1.players[i].techLevelLimit = loadedSkirmishGame.savePlayerData[i].techLevelLimit;
							level1.players[i].techLevel = loadedSkirmishGame.savePlayerData[i].techLevel;
							level1.players[i].systemTechLevel = loadedSkirmishGame.savePlayerData[i].systemTechLevel;
							level1.players[i].playerTechs = loadedSkirmishGame.savePlayerData[i].playerTechs;
				    	
							// Research state is rebuilt in one forward scan of the tech list.
							// Every tech saved as researched is forced to the finished state: not
							// researching, with currentTime equal to researchTime. Each tech it
							// names in extraTechsToGrant or overrideTechs is finished the same
							// way. A tech granted this way that lies later in the list is reached
							// by the scan and grants its own extras. One that lies earlier is not
							// revisited, so its extras are not granted in this pass.
							for (int j = 0; j < level1.players[i].playerTechs.Count; j++) {
								if (level1.players[i].playerTechs[j].isResearched == true) {
									level1.players[i].playerTechs[j].isResearching = false;
									level1.players[i].playerTechs[j].isResearched = true;
									level1.players[i].playerTechs[j].currentTime = level1.players[i].playerTechs[j].researchTime;
									
									
									// Grants are matched by name against the whole list. Every
									// tech with that name is marked researched, and a name with no
									// match is ignored.
									for (int k = 0; k < level1.players[i].playerTechs[j].extraTechsToGrant.Count; k++) {
										for (int l = 0; l < level1.players[i].playerTechs.Count; l++) {
											if (level1.players[i].playerTechs[j].extraTechsToGrant[k] == level1.players[i].playerTechs[l].name) {
												level1.players[i].playerTechs[l].isResearching = false;
												level1.players[i].playerTechs[l].isResearched = true;
												level1.players[i].playerTechs[l].currentTime = level1.players[i].playerTechs[l].researchTime;
											}
										}
									}
									
									for (int k = 0; k < level1.players[i].playerTechs[j].overrideTechs.Count; k++) {
										for (int l = 0; l < level1.players[i].playerTechs.Count; l++) {
											if (level1.players[i].playerTechs[j].overrideTechs[k] == level1.players[i].playerTechs[l].name) {
												level1.players[i].playerTechs[l].isResearching = false;
												level1.players[i].playerTechs[l].isResearched = true;
												level1.players[i].playerTechs[l].currentTime = level1.players[i].playerTechs[l].researchTime;
											}
										}
									}
									
									// The tech level is taken from researched T2, T3 and T4 techs,
									// and it replaces the saved techLevel only when one of them is
									// found. The last match in list order wins: if T3 comes before
									// T2 and both are researched, techLevel ends at 2.
									if (level1.players[i].playerTechs[j].name == "T2") {
										level1.players[i].techLevel = 2;
									}
									if (level1.players[i].playerTechs[j].name == "T3") {
										level1.players[i].techLevel = 3;
									}
									if (level1.players[i].playerTechs[j].name == "T4") {
										level1.players[i].techLevel = 4;
									}
								}
							}
							
							// Alliance lists and formation node data are assigned after the tech
							// pass and play no part in it.
							level1.players[i].allies = loadedSkirmishGame.savePlayerData[i].allies;
							level1.players[i].enemies = loadedSkirmishGame.savePlayerData[i].enemies;
							level1.players[i].neutrals = loadedSkirmishGame.savePlayerData[i].neutrals;
							
							level1.players[i].formationNodesPool = loadedSkirmishGame.savePlayerData[i].formationNodesPool;
							level1.players[i].formationNodesRaw = loadedSkirmishGame.savePlayerData[i].formationNodesRaw;
				    		
							
							
				    		
				    		// Saved build orders are applied only when the save flags them and the
				    		// player has both an AI subsystem and a production AI. For any other
				    		// player they are dropped.
				    		if ((loadedSkirmishGame.savePlayerData[i].hasBuildOrders == true) && (level1.players[i].subSystemAI != null) && (level1.players[i].subSystemAI.productionAI != null)) {
				    			level1.players[i].subSystemAI.productionAI.buildOrders = loadedSkirmishGame.savePlayerData[i].buildOrders;
				    		}
						}
				    	
				    	// Collects the ids of flagship ship building modules that also appear in
				    	// the saved unit list. An object in ActiveObjects whose id is on this list
				    	// is kept by the purge below. A flagship module not found in the save gets
				    	// no such protection.
				    	List<int> savedShipBuildingModuleIDList = new List<int>();
				    	
				    	for (int i = ActiveObjects.Count - 1; i >= 0; i--) {
							if (ActiveObjects[i].typeOfObject == "flagship") {
								Flagship tempShip = (Flagship)ActiveObjects[i];
								for (int j = 0; j < tempShip.shipBuildingModules.Count; j++) {
									for (int k = 0; k < loadedSkirmishGame.saveUnitList.Count; k++) {
										if (tempShip.shipBuildingModules[j].id == loadedSkirmishGame.saveUnitList[k].id) {
											savedShipBuildingModuleIDList.Add(tempShip.shipBuildingModules[j].id);
										}
									}
								}
							}
						}
				    	
				    	
				    	// Purges ActiveObjects of everything the save will recreate. Fleet
				    	// portals, scrap spawners, wormhole entrances, exits and scrap, celestial
				    	// bodies, flagships and the listed flagship modules are kept, and every
				    	// other object is removed. The loop runs from the end so RemoveAt never
				    	// shifts an index still to be visited.
				    	for (int i = ActiveObjects.Count - 1; i >= 0; i--) {
							bool doRemove = false;
							for (int j = 0; j < savedShipBuildingModuleIDList.Count; j++) {
								if (ActiveObjects[i].id == savedShipBuildingModuleIDList[j]) {
									doRemove = true;
								}
							}
							
							if ((ActiveObjects[i].typeOfObject != "fleetPortal") &&
							    (ActiveObjects[i].typeOfObject != "scrapSpawner") &&
							    (ActiveObjects[i].typeOfObject != "wormholeEntrance") &&
							    (ActiveObjects[i].typeOfObject != "wormholeExit") &&
							    (ActiveObjects[i].typeOfObject != "wormholeScrap") &&
							    (ActiveObjects[i].isCelestialBody == false) &&
							    (ActiveObjects[i].typeOfObject != "flagship") &&
							    (doRemove == false)) {
								
						    	ActiveObjects.RemoveAt(i);	
						    }
						}
						
						// BurnedIDs starts empty here and is refilled from the save after the
						// asteroids are loaded.
						BurnedIDs = new List<int>();
				    	
						// Replaces the Y component of the rotation restored from the save with a
						// fixed 0.001.
						cameraRotation.Y = 0.001f;
				    	
						
						
						// The four markers are reinitialized at the origin with zero rotation.
						markerBottomLeft.Initialize(this, Content, GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
			            markerBottomRight.Initialize(this, Content, GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
			            markerTopLeft.Initialize(this, Content, GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
			            markerTopRight.Initialize(this, Content, GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
						
			            
						// For each saved battle still running in a non-zero subsystem, a fresh
						// battle solar system is appended to level1.solarSystems. Its id comes
						// from FindNextNewSolarSystemIndex, and Initialize is given the fixed
						// arguments shown. The same filter is used near the end of the load, where
						// the fleet battle events are recreated.
						for (int i = 0; i < loadedSkirmishGame.saveBEList.Count; i++) {
							if (loadedSkirmishGame.saveBEList[i].isBattleMarker) {
								if (loadedSkirmishGame.saveBEList[i].subSystemID != 0 && loadedSkirmishGame.saveBEList[i].battleFinished == false) {
									
									SolarSystem tempSolarSystem = new SolarSystem();
									level1.solarSystems.Add(tempSolarSystem);
									
									// Each new system is reached through the last index, so the
									// id, the battle flag and Initialize all apply to the system
									// just appended.
									level1.solarSystems[level1.solarSystems.Count - 1].systemID = FindNextNewSolarSystemIndex();
									level1.solarSystems[level1.solarSystems.Count - 1].isBattleSystem = true;
									level1.solarSystems[level1.solarSystems.Count - 1].Initialize(this, 2, "battle", "", 2000000, 2000000, "player");
									
									
								}
							}
						}
						
						Asteroid tempAsteroid = new Asteroid();
						ScrapMetal tempScrap = new ScrapMetal();
						
						// Only the quad tree of the visible system is rebuilt. Its box width and
						// height are read first, then a new ObjectQuadTree with the same box size
						// replaces it. No saved system is read for asteroids or scrap, so all of
						// them go into this one tree.
						int quadBoxWidth = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.boxWidth;
						int quadBoxHeight = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.boxHeight;
						
						level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree = new ObjectQuadTree();
						level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.Init(Content, quadBoxWidth, quadBoxHeight, new Vector3(0f, 0f, 0f), null);
						
						for (int i = 0; i < loadedSkirmishGame.asteroidData.Count; i++) {
							// An objectType of "a" makes an Asteroid, and any other value makes
							// ScrapMetal. Health and size are set before Initialize runs with the
							// saved position, rotation and asteroidType. Each object is then
							// inserted into the new tree.
							if (loadedSkirmishGame.asteroidData[i].objectType == "a") {
								tempAsteroid = new Asteroid();
								tempAsteroid.currentHealth = loadedSkirmishGame.asteroidData[i].currentHealth;
								tempAsteroid.maxHealth = loadedSkirmishGame.asteroidData[i].maxHealth;
								tempAsteroid.size = loadedSkirmishGame.asteroidData[i].size;
								tempAsteroid.Initialize(this, Content, GraphicsDevice, loadedSkirmishGame.asteroidData[i].initPosition, loadedSkirmishGame.asteroidData[i].initRotation, loadedSkirmishGame.asteroidData[i].asteroidType);
								level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.insert(tempAsteroid);
							} else {
								tempScrap = new ScrapMetal();
								tempScrap.currentHealth = loadedSkirmishGame.asteroidData[i].currentHealth;
								tempScrap.maxHealth = loadedSkirmishGame.asteroidData[i].maxHealth;
								tempScrap.size = loadedSkirmishGame.asteroidData[i].size;
								tempScrap.Initialize(this, Content, GraphicsDevice, loadedSkirmishGame.asteroidData[i].initPosition, loadedSkirmishGame.asteroidData[i].initRotation, loadedSkirmishGame.asteroidData[i].asteroidType);
								level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].objectQuadTree.insert(tempScrap);
							}
						}
						
						// Saved burned ids are appended to the list emptied earlier.
						for (int i = 0; i < loadedSkirmishGame.BurnedIDs.Count; i++) {
							BurnedIDs.Add(loadedSkirmishGame.BurnedIDs[i]);
						}
						
						//GO THROUGH THE SAVED OBJECT LIST (skirmish save data)
						//for each object, get the type of object, scrap and asteroid not allowed.
						//create a new object of that type
						//set its initial values according to that of the saved game object
						//add it to ActiveObjects
						for (int i = 0; i < loadedSkirmishGame.saveUnitList.Count; i++) {
							
							// The unit factory maps each saved type string to a new object. An
							// unknown string, including "flagship", yields a plain GameObject with
							// objectCreated false, and that entry is not added to ActiveObjects.
							// Of those entries, only a flagship gets an update of the existing
							// object, in the else branch at the end of this loop.
							bool objectCreated = true;
							
							GameObject tempObject;
							
							if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "CommandShip") {
								tempObject = new CommandShip();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "defensePlatform1") {
								tempObject = new DefensePlatform1();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "uCruiser1") {
								tempObject = new UCruiser1();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "uArtilleryCruiser") {
								tempObject = new UArtilleryCruiser();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "uAssaultCruiser") {
								tempObject = new UAssaultCruiser();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UFighterGroup") {
								tempObject = new UFighterGroup();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UHeavyFighterGroup") {
								tempObject = new UHeavyFighterGroup();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UAdvancedFighterGroup1") {
								tempObject = new UAdvancedFighterGroup1();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate1GroupU") {
								tempObject = new Frigate1GroupU();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate3GroupU") {
								tempObject = new Frigate3GroupU();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate4GroupU") {
								tempObject = new Frigate4GroupU();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "CommandCenter") {
								tempObject = new CommandCenter();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "CommandOutpost") {
								tempObject = new CommandOutpost();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "mcs") {
								tempObject = new MCS();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "cruiser1") {
								tempObject = new Cruiser1();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate5Group") {
								tempObject = new Frigate5Group();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate2Group") {
								tempObject = new Frigate2Group();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "fighterGroup") {
								tempObject = new FighterGroup();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "heavyFighterGroup") {
								tempObject = new HeavyFighterGroup();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "advancedFighterGroup1") {
								tempObject = new AdvancedFighterGroup1();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate1Group") {
								tempObject = new Frigate1Group();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate3Group") {
								tempObject = new Frigate3Group();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigate4Group") {
								tempObject = new Frigate4Group();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "tradeShip") {
								tempObject = new TradeShip();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "colonyShip1") {
								tempObject = new ColonyShip();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "colonyShip2") {
								tempObject = new ColonyShip2();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "colonyShip3") {
								tempObject = new ColonyShip3();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "colonyShip4") {
								tempObject = new ColonyShip4();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UColonyShip1") {
								tempObject = new UColonyShip();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UColonyShip2") {
								tempObject = new UColonyShip2();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UColonyShip3") {
								tempObject = new UColonyShip3();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UColonyShip4") {
								tempObject = new UColonyShip4();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "capScrapTurret") {
								tempObject = new CapScrapTurret();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "reactor") {
								tempObject = new ModuleReactor();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "refinery") {
								tempObject = new ModuleRefinery();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "fighterShipyard") {
								tempObject = new ModuleFighterShipyard();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "frigateShipyard") {
								tempObject = new ModuleFrigateShipyard();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "gatlingTurret") {
								tempObject = new ModuleGatlingTurret();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "repairBay") {
								tempObject = new ModuleRepairBay();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "colonyStation") {
								tempObject = new ModuleColonyStation();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "MCSModule") {
								tempObject = new ModuleMCS();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "moduleCommandOutpost") {
								tempObject = new ModuleCommandOutpost();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "plasmaTurret") {
								tempObject = new ModulePlasmaTurret();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "cruiserShipyard") {
								tempObject = new ModuleCruiserShipyard();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "waveTurret") {
								tempObject = new ModuleWaveTurret();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "microwaveTransmitter") {
								tempObject = new ModuleMicrowaveTransmitter();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "wormholeGenerator") {
								tempObject = new ModuleWormholeGenerator();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "superLaser") {
								tempObject = new ModuleSuperLaser();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "SFighterShipyard") {
								tempObject = new SModuleFighterShipyard();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "SFrigateShipyard") {
								tempObject = new SModuleFrigateShipyard();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "SColonyStation") {
								tempObject = new SModuleColonyStation();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "SRefinery") {
								tempObject = new SModuleRefinery();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "SCruiserShipyard") {
								tempObject = new SModuleCruiserShipyard();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "SSuperMissile") {
								tempObject = new SModuleSuperMissile();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "harvester") {
								tempObject = new Harvester();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "UHarvester") {
								tempObject = new UnionHarvester();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "fleet") {
								tempObject = new Fleet();
							} else if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "battleMarker") {
								tempObject = new BattleMarker();
							} else  {
								tempObject = new GameObject();
								objectCreated = false;
							}
							// Any unit whose id is listed as a building module of a saved command
							// center, command outpost or command ship is not created here. Those
							// modules are rebuilt further down by replaying construction on their
							// parent, so they are left to that step.
							for (int j = 0; j < loadedSkirmishGame.saveCCList.Count; j++) {
								for (int k = 0; k < loadedSkirmishGame.saveCCList[j].buildingModules.Count; k++) {
									if (loadedSkirmishGame.saveUnitList[i].id == loadedSkirmishGame.saveCCList[j].buildingModules[k].id) {
										objectCreated = false;
									}
								}
							}
							
							for (int j = 0; j < loadedSkirmishGame.saveCOList.Count; j++) {
								for (int k = 0; k < loadedSkirmishGame.saveCOList[j].buildingModules.Count; k++) {
									if (loadedSkirmishGame.saveUnitList[i].id == loadedSkirmishGame.saveCOList[j].buildingModules[k].id) {
										objectCreated = false;
									}
								}
							}
							
							for (int j = 0; j < loadedSkirmishGame.saveCSList.Count; j++) {
								for (int k = 0; k < loadedSkirmishGame.saveCSList[j].buildingModules.Count; k++) {
									if (loadedSkirmishGame.saveUnitList[i].id == loadedSkirmishGame.saveCSList[j].buildingModules[k].id) {
										objectCreated = false;
									}
								}
							}
							
							if (objectCreated) {
							
								// Owner, size and the matched solar system are set before
								// Initialize. Initialize is given the saved position, a fixed
								// rotation of (0, 1.57075, 0) and the saved id. If no system id
								// matches, currentSystem keeps the new object's default.
								tempObject.owner = loadedSkirmishGame.saveUnitList[i].owner;
								tempObject.size = loadedSkirmishGame.saveUnitList[i].size;
								
								bool foundSolarSystem = false;
								for (int j = 0; j < level1.solarSystems.Count; j++) {
									if (level1.solarSystems[j].systemID == loadedSkirmishGame.saveUnitList[i].currentSystemID) {
										foundSolarSystem = true;
										
										tempObject.currentSystem = level1.solarSystems[j];
									}
								}
								
								tempObject.Initialize(this, Content, GraphicsDevice, loadedSkirmishGame.saveUnitList[i].position, new Vector3(0f, 1.57075f, 0f), loadedSkirmishGame.saveUnitList[i].id);
								
								// These values are set after Initialize, so they stand even where
								// Initialize had set them. Size is written again for that reason,
								// and the saved direction replaces the fixed rotation.
								tempObject.percentBuilt = loadedSkirmishGame.saveUnitList[i].percentBuilt;
								
								
								tempObject.size = loadedSkirmishGame.saveUnitList[i].size;
								tempObject.directionRadians = loadedSkirmishGame.saveUnitList[i].directionRadians;
								tempObject.direction = loadedSkirmishGame.saveUnitList[i].direction;
								
								
								tempObject.currentHealth = loadedSkirmishGame.saveUnitList[i].currentHealth;
								tempObject.currentShields = loadedSkirmishGame.saveUnitList[i].currentShields;
								tempObject.currentEnergy = loadedSkirmishGame.saveUnitList[i].currentEnergy;
								tempObject.veterancyExp = loadedSkirmishGame.saveUnitList[i].veterancyExp;
								
								tempObject.remainingLoadCredits = loadedSkirmishGame.saveUnitList[i].remainingLoadCredits;
								tempObject.remainingLoadOre = loadedSkirmishGame.saveUnitList[i].remainingLoadOre;
								tempObject.isFromFleet = loadedSkirmishGame.saveUnitList[i].isFromFleet;
								tempObject.moveOrders = loadedSkirmishGame.saveUnitList[i].moveOrders;
								tempObject.buffs = loadedSkirmishGame.saveUnitList[i].buffs;
								
								// A saved battle marker comes back as a finished battle. Its
								// maximum health is set to its current health, its influence
								// radius and maximum radius follow those values, and a finished
								// BattleEvent won by the marker's owner is added to its system.
								// The test reads the typeOfObject the new object carries, not the
								// saved string. It needs currentSystem to have been matched above.
								if (tempObject.typeOfObject == "battleMarker") {
									BattleMarker tempMarker = (BattleMarker)tempObject;
									tempMarker.battleFinished = true;
									tempMarker.maxHealth = tempMarker.currentHealth;
									
									tempMarker.influenceRadius = tempMarker.currentHealth;
									tempMarker.maxInfluenceRadius = tempMarker.maxHealth;
									BattleEvent tempBattleEvent = new BattleEvent();
									
									tempBattleEvent.isBattleMarker = true;
									
									tempBattleEvent.battleMarker = tempMarker;
									
									tempBattleEvent.battleFinished = true;
									
									tempBattleEvent.battleWinner = tempMarker.owner;
																	
									tempMarker.currentSystem.battleEvents.Add(tempBattleEvent);
								}
								
								// Group members are overwritten position by position from the
								// saved member data, then surplus members are cut from the end. A
								// group created with five members and saved with three keeps
								// indices 0 to 2 and loses 4 and 3. Members take isFromFleet and
								// currentSystem from the group, not from their own saved data.
								if (loadedSkirmishGame.saveUnitList[i].selectionUnitData != null) {
									for (int j = 0; j < loadedSkirmishGame.saveUnitList[i].selectionUnitData.Count; j++) {
										SaveUnitData tempSelectionData = new SaveUnitData();
										
										tempObject.selectionObjects[j].owner = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].owner;
										tempObject.selectionObjects[j].groupMemberID = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].id;
										tempObject.selectionObjects[j].position = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].position;
										tempObject.selectionObjects[j].directionRadians = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].directionRadians;
										tempObject.selectionObjects[j].direction = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].direction;
										tempObject.selectionObjects[j].size = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].size;
										tempObject.selectionObjects[j].percentBuilt = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].percentBuilt;
										tempObject.selectionObjects[j].currentHealth = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].currentHealth;
										tempObject.selectionObjects[j].currentShields = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].currentShields;
										tempObject.selectionObjects[j].currentEnergy = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].currentEnergy;
										tempObject.selectionObjects[j].moveOrders = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].moveOrders;
										tempObject.selectionObjects[j].isFromFleet = tempObject.isFromFleet;
										tempObject.selectionObjects[j].currentSystem = tempObject.currentSystem;
										tempObject.selectionObjects[j].buffs = loadedSkirmishGame.saveUnitList[i].selectionUnitData[j].buffs;
										
									}
									
									for (int j = tempObject.selectionObjects.Count - 1; j >= loadedSkirmishGame.saveUnitList[i].selectionUnitData.Count; j--) {
										tempObject.selectionObjects.RemoveAt(j);
									}
								}
								
								
								
								// The object joins ActiveObjects before the grid steps below,
								// which look objects up there by id.
								ActiveObjects.Add(tempObject);
								
								
								// Any grid entry already holding this id is removed before AddID,
								// so the object is listed once in the object grid of its saved
								// system.
								for (int j = 0; j < level1.solarSystems.Count; j++) {
									if (level1.solarSystems[j].systemID == loadedSkirmishGame.saveUnitList[i].currentSystemID) {
										tempObject.currentSystem = level1.solarSystems[j];
								
										for (int k = 0; k < level1.solarSystems[j].objectGrid.objectContainers.Count; k++) {
											for (int l = level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs.Count - 1; l >= 0; l--) {
												if (level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs[l] == tempObject.id) {
													level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs.RemoveAt(l);
												}
											}
										}
										
										level1.solarSystems[j].objectGrid.AddID(tempObject);
									}
								}
								
								// After each unit is added, every object listed in that system's
								// grid is checked. An object is moved to the right container with
								// MoveObject when it has moved since its last position, or has a
								// timeInLevel below 1, and is no longer inside its container's
								// box.
								for (int j = 0; j < level1.solarSystems.Count; j++) {
									if (level1.solarSystems[j].systemID == loadedSkirmishGame.saveUnitList[i].currentSystemID) {
										for (int k = 0; k < level1.solarSystems[j].objectGrid.objectContainers.Count; k++) {
											for (int l = 0; l < level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs.Count; l++) {
												int oIndex = FindObjectWithIndex(level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs[l]);
												
												if (oIndex != -1) {
													bool moveObject = false;
													
													if (ActiveObjects[oIndex].position != ActiveObjects[oIndex].lastPosition || ActiveObjects[oIndex].timeInLevel < 1f) {
														if (level1.solarSystems[j].objectGrid.isInBox(ActiveObjects[oIndex], level1.solarSystems[j].objectGrid.objectContainers[k]) == false) {
															moveObject = true;
														}
													}
												
													if (moveObject) {		
														level1.solarSystems[j].objectGrid.MoveObject(k, level1.solarSystems[j].objectGrid, ActiveObjects[oIndex]);
													}
													
												}
											}
										}
									}
								}
								
								
								
								// Saved upgrades are replayed in order. Each one sets its upgrade
								// type and the upgrade node at the saved nodeIndex, and
								// UpgradeWeaponNode runs with buildsUpgradesInstantly switched on
								// only for that call. If that leaves something in the node's
								// production queue, the last queued entry gets a currentBuildTime
								// of buildTime times percentDone / 100, restoring progress as a
								// share of the full build time.
								for (int j = 0; j < loadedSkirmishGame.saveUnitList[i].unitUpgrades.Count; j++) {
									tempObject.upgradeWith = loadedSkirmishGame.saveUnitList[i].unitUpgrades[j].upgradeType;
									tempObject.activeUpgradeNode = tempObject.shipUpgradeNodes[loadedSkirmishGame.saveUnitList[i].unitUpgrades[j].nodeIndex];
									
									tempObject.buildsUpgradesInstantly = true;
									tempObject.UpgradeWeaponNode();
									tempObject.buildsUpgradesInstantly = false;
									
									if (tempObject.activeUpgradeNode.productionNode.buildingQueue.Count > 0) {
										tempObject.activeUpgradeNode.productionNode.buildingQueue[tempObject.activeUpgradeNode.productionNode.buildingQueue.Count-1].currentBuildTime = 
											tempObject.activeUpgradeNode.productionNode.buildingQueue[tempObject.activeUpgradeNode.productionNode.buildingQueue.Count-1].buildTime * 
												(loadedSkirmishGame.saveUnitList[i].unitUpgrades[j].percentDone / 100);
									}
								}
							
							//already exists
							} else {
								// Saved entries that were not created above update an existing
								// object only when they are flagships. Other skipped entries, such
								// as base modules, are handled by later steps. The flagship kept
								// by the purge gets its health, energy, shields, position and
								// orders from the save. lastPosition is set to the same point as
								// position, so the grid sweep does not treat the restored position
								// as movement.
								if (loadedSkirmishGame.saveUnitList[i].typeOfObject == "flagship") {
									for (int j = 0; j < ActiveObjects.Count; j++) {
										if (ActiveObjects[j].id == loadedSkirmishGame.saveUnitList[i].id) {
											tempObject = ActiveObjects[j];
											ActiveObjects[j].currentHealth = loadedSkirmishGame.saveUnitList[i].currentHealth;
											ActiveObjects[j].currentEnergy = loadedSkirmishGame.saveUnitList[i].currentEnergy;
											ActiveObjects[j].currentShields = loadedSkirmishGame.saveUnitList[i].currentShields;
								        	
								        	ActiveObjects[j].position = loadedSkirmishGame.saveUnitList[i].position;
											ActiveObjects[j].lastPosition = loadedSkirmishGame.saveUnitList[i].position;
											ActiveObjects[j].directionRadians = loadedSkirmishGame.saveUnitList[i].directionRadians;
											ActiveObjects[j].direction = loadedSkirmishGame.saveUnitList[i].direction;
											
											
											ActiveObjects[j].moveOrders = loadedSkirmishGame.saveUnitList[i].moveOrders;
											ActiveObjects[j].isFromFleet = loadedSkirmishGame.saveUnitList[i].isFromFleet;
											
											ActiveObjects[j].buffs = loadedSkirmishGame.saveUnitList[i].buffs;
										}
									}
								
									// The flagship's grid entry is replaced in the same way as for
									// created units, but the sweep that moves misplaced objects is
									// not run for it.
									for (int j = 0; j < level1.solarSystems.Count; j++) {
										if (level1.solarSystems[j].systemID == loadedSkirmishGame.saveUnitList[i].currentSystemID) {
											// tempObject here is the matched flagship. The grid
											// update below works on the flagship's id.
											tempObject.currentSystem = level1.solarSystems[j];
									
											for (int k = 0; k < level1.solarSystems[j].objectGrid.objectContainers.Count; k++) {
												for (int l = level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs.Count - 1; l >= 0; l--) {
													if (level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs[l] == tempObject.id) {
														level1.solarSystems[j].objectGrid.objectContainers[k].gameObjectIDs.RemoveAt(l);
													}
												}
											}
											
											level1.solarSystems[j].objectGrid.AddID(tempObject);
										}
									}
								}
							}
						}
						
						// Projectiles are rebuilt the same way as units: a type string selects the
						// class, and an unknown string leaves projectileCreated false so the entry
						// is skipped.
						for (int i = 0; i < loadedSkirmishGame.saveProjectileList.Count; i++) {
							
							bool projectileCreated = true;
							
							Projectile tempProjectile;
							
							if (loadedSkirmishGame.saveProjectileList[i].projectileType == "artilleryBolt") {
								tempProjectile = new ArtilleryBolt();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "laserBolt1Red") {
								tempProjectile = new LaserBolt1Red();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "laserBolt1") {
								tempProjectile = new LaserBolt1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "laserBolt1Blue") {
								tempProjectile = new LaserBolt1Blue();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "laserBolt1Purple") {
								tempProjectile = new LaserBolt1Purple();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "laserBolt1Yellow") {
								tempProjectile = new LaserBolt1Yellow();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "laserBoltWhite1") {
								tempProjectile = new LaserBoltWhite1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "laserBolt1RedTrail") {
								tempProjectile = new LaserBolt1RedTrail();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "plasmaBall") {
								tempProjectile = new PlasmaBall();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "hangarDrone") {
								tempProjectile = new HangarDrone1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "assaultDrone") {
								tempProjectile = new AssaultDrone();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "wavePulse") {
								tempProjectile = new WavePulse1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "wavePulse2") {
								tempProjectile = new WavePulse2();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "wavePulse3") {
								tempProjectile = new WavePulse3();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "rocket") {
								tempProjectile = new Rocket();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "artilleryRocket") {
								tempProjectile = new ArtilleryRocket();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "superMissileC") {
								tempProjectile = new SuperMissileC();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "clusterMissileS1") {
								tempProjectile = new ClusterMissileS1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "superMissileF") {
								tempProjectile = new SuperMissileF();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "FClusterMissileS1") {
								tempProjectile = new FClusterMissile1P();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "mineMissile1") {
								tempProjectile = new FMineMissile1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "proximityMine1") {
								tempProjectile = new ProximityMine1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "proximityMineSetup1") {
								tempProjectile = new ProximityMineSetup1();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "proximityMineSetup2") {
								tempProjectile = new ProximityMineSetup2();
							} else if (loadedSkirmishGame.saveProjectileList[i].projectileType == "shockwavePart") {
								tempProjectile = new ShockwavePart();
							} else {
								tempProjectile = new Projectile();
								projectileCreated = false;
							}
							
							if (projectileCreated) {
							
								// Owner, damage, speeds and then the solar system are set before
								// Initialize, which gets the saved position, directionRadians and
								// id. The system lookup is repeated after Initialize. Many fields,
								// including damage, speed and id, are written again afterwards so
								// the saved values stand.
								tempProjectile.owner = loadedSkirmishGame.saveProjectileList[i].owner;
								tempProjectile.damage = loadedSkirmishGame.saveProjectileList[i].damage;
								tempProjectile.speed = loadedSkirmishGame.saveProjectileList[i].speed;
								tempProjectile.baseSpeed = loadedSkirmishGame.saveProjectileList[i].baseSpeed;
								
								
								for (int k = 0; k < level1.solarSystems.Count; k++) {
									if (level1.solarSystems[k].systemID == loadedSkirmishGame.saveProjectileList[i].currentSystemID) {
										tempProjectile.currentSystem = level1.solarSystems[k];
									}
								}
								
								tempProjectile.Initialize(this, Content, GraphicsDevice, loadedSkirmishGame.saveProjectileList[i].position, loadedSkirmishGame.saveProjectileList[i].directionRadians, loadedSkirmishGame.saveProjectileList[i].id);
							
								
								
								tempProjectile.buffs = tempProjectile.buffs = loadedSkirmishGame.saveProjectileList[i].buffs;
								
								tempProjectile.changesTarget = loadedSkirmishGame.saveProjectileList[i].changesTarget;
								tempProjectile.currentHealth = loadedSkirmishGame.saveProjectileList[i].currentHealth;
								tempProjectile.currentLife = loadedSkirmishGame.saveProjectileList[i].currentLife;
								
								for (int k = 0; k < level1.solarSystems.Count; k++) {
									if (level1.solarSystems[k].systemID == loadedSkirmishGame.saveProjectileList[i].currentSystemID) {
										tempProjectile.currentSystem = level1.solarSystems[k];
									}
								}
								
								tempProjectile.usesRay = loadedSkirmishGame.saveProjectileList[i].usesRay;
								tempProjectile.hitsAsteroids = loadedSkirmishGame.saveProjectileList[i].hitsAsteroids;
								tempProjectile.damage = loadedSkirmishGame.saveProjectileList[i].damage;
								
								tempProjectile.speed = loadedSkirmishGame.saveProjectileList[i].speed;
								tempProjectile.baseSpeed = loadedSkirmishGame.saveProjectileList[i].baseSpeed;
								
								tempProjectile.direction = loadedSkirmishGame.saveProjectileList[i].direction;
								tempProjectile.directionRadians = loadedSkirmishGame.saveProjectileList[i].directionRadians;
								
								tempProjectile.displayShape = loadedSkirmishGame.saveProjectileList[i].displayShape;
								tempProjectile.displaySize = loadedSkirmishGame.saveProjectileList[i].displaySize;
								tempProjectile.displaySizeIsPercentOfLife = loadedSkirmishGame.saveProjectileList[i].displaySizeIsPercentOfLife;
								tempProjectile.explodesAtTargetLocation = loadedSkirmishGame.saveProjectileList[i].explodesAtTargetLocation;
								tempProjectile.color = loadedSkirmishGame.saveProjectileList[i].color;
								tempProjectile.objectAlpla = loadedSkirmishGame.saveProjectileList[i].objectAlpla;
								tempProjectile.hitColor = loadedSkirmishGame.saveProjectileList[i].hitColor;
								tempProjectile.hitForcefield = loadedSkirmishGame.saveProjectileList[i].hitForcefield;
								
								tempProjectile.id = loadedSkirmishGame.saveProjectileList[i].id;
								
								tempProjectile.ignoreViewSliderLimit = loadedSkirmishGame.saveProjectileList[i].ignoreViewSliderLimit;
								tempProjectile.isAoE = loadedSkirmishGame.saveProjectileList[i].isAoE;
								tempProjectile.isUpgraded = loadedSkirmishGame.saveProjectileList[i].isUpgraded;
								tempProjectile.lifespan = loadedSkirmishGame.saveProjectileList[i].lifespan;
								tempProjectile.maxLifeDisplaySize = loadedSkirmishGame.saveProjectileList[i].maxLifeDisplaySize;
								tempProjectile.maxLifeSize = loadedSkirmishGame.saveProjectileList[i].maxLifeSize;
								tempProjectile.minLifeDisplaySize = loadedSkirmishGame.saveProjectileList[i].minLifeDisplaySize;
								tempProjectile.minLifeSize = loadedSkirmishGame.saveProjectileList[i].minLifeSize;
								tempProjectile.moveOrders = loadedSkirmishGame.saveProjectileList[i].moveOrders;
								
								// The projectile's ownerObject is relinked to a weapon. The active
								// object with ownerObjectID is found, and among its weapons, or
								// the weapons of every member for a group, the one whose
								// typeOfObject equals the saved weapon type is used. When several
								// match, the last one scanned wins. When none match, ownerObject
								// is left as it was.
								for (int k = 0; k < ActiveObjects.Count; k++) {
									if (ActiveObjects[k].id == loadedSkirmishGame.saveProjectileList[i].ownerObjectID) {
										if (ActiveObjects[k].isGroup) {
											for (int l = 0; l < ActiveObjects[k].selectionObjects.Count; l++) {
												for (int m = 0; m < ActiveObjects[k].selectionObjects[l].Weapons.Count; m++) {
													if (ActiveObjects[k].selectionObjects[l].Weapons[m].typeOfObject == loadedSkirmishGame.saveProjectileList[i].ownerObjectWeaponType) {
														tempProjectile.ownerObject = ActiveObjects[k].selectionObjects[l].Weapons[m];
													}
												}
											}
										} else {
											for (int l = 0; l < ActiveObjects[k].Weapons.Count; l++) {
												if (ActiveObjects[k].Weapons[l].typeOfObject == loadedSkirmishGame.saveProjectileList[i].ownerObjectWeaponType) {
													tempProjectile.ownerObject = ActiveObjects[k].Weapons[l];
												}
											}
										}
									}
								}
								
								// modelRadius is the bounding sphere radius times 100 times size,
								// rewritten for each mesh, so the last mesh sets the value. A last
								// radius of 0.5 with size 2 gives 100. It uses the size the
								// projectile has at this point, before the saved size is assigned
								// just below.
								for (int k = 0; k < tempProjectile.getObjectModel().Meshes.Count; k++ ) {
	    							tempProjectile.modelRadius = tempProjectile.getObjectModel().Meshes[k].BoundingSphere.Radius * 100f * tempProjectile.size;
	    						}
								
								// Position and the remaining saved fields are set after Initialize
								// and the radius step, so the saved values replace the ones
								// Initialize set.
								tempProjectile.position = loadedSkirmishGame.saveProjectileList[i].position;
								tempProjectile.projectileType = loadedSkirmishGame.saveProjectileList[i].projectileType;
								tempProjectile.size = loadedSkirmishGame.saveProjectileList[i].size;
								tempProjectile.sizeIsPercentOfLife = loadedSkirmishGame.saveProjectileList[i].sizeIsPercentOfLife;
								tempProjectile.targetDist = loadedSkirmishGame.saveProjectileList[i].targetDist;
								tempProjectile.targetPosition = loadedSkirmishGame.saveProjectileList[i].targetPosition;
								tempProjectile.tracking = loadedSkirmishGame.saveProjectileList[i].tracking;
								tempProjectile.typeOfObject = loadedSkirmishGame.saveProjectileList[i].typeOfObject;
								tempProjectile.usesProjectileColor = loadedSkirmishGame.saveProjectileList[i].usesProjectileColor;
								
								// Only recognized projectiles reach ActiveProjectiles.
								ActiveProjectiles.Add(tempProjectile);
							}
							
						}
						
						// Saved destroyed objects are appended to DestroyedObjects, which is not
						// cleared in this method.
						for (int i = 0; i < loadedSkirmishGame.DestroyedObjects.Count; i++) {
							DestroyedObjects.Add(loadedSkirmishGame.DestroyedObjects[i]);
						}
						
						//for each celestial body we need to detect if it is not in the save load -- if it is not, remove it
						for (int i = 0; i < level1.solarSystems.Count; i++) {
							// Celestial bodies in each system's list are kept only if their id
							// appears in the saved unit list. The rest are removed, scanning from
							// the end so RemoveAt does not skip entries. This touches only the
							// system lists, not ActiveObjects.
							for (int j = level1.solarSystems[i].celestialBodies.Count - 1; j >= 0; j--) {
								bool exists = false;
								
								for (int k = 0; k < loadedSkirmishGame.saveUnitList.Count; k++) {
									if (level1.solarSystems[i].celestialBodies[j].id == loadedSkirmishGame.saveUnitList[k].id) {
										exists = true;
									}
								}
								
								// A body with an entry in saveCBList gets its atmosphere,
								// influence radius, commerce timer, owner and rotation back,
								// whether or not the test above keeps it.
								for (int k = 0; k < loadedSkirmishGame.saveCBList.Count; k++) {
									if (level1.solarSystems[i].celestialBodies[j].id == loadedSkirmishGame.saveCBList[k].id) {
										level1.solarSystems[i].celestialBodies[j].atmosphereStrength = loadedSkirmishGame.saveCBList[k].atmosphereStrength;
										level1.solarSystems[i].celestialBodies[j].influenceRadius = loadedSkirmishGame.saveCBList[k].influenceRadius;
										level1.solarSystems[i].celestialBodies[j].currentCommerceTime = loadedSkirmishGame.saveCBList[k].currentCommerceTime;
										level1.solarSystems[i].celestialBodies[j].owner = loadedSkirmishGame.saveCBList[k].owner;
										level1.solarSystems[i].celestialBodies[j].directionRadians = loadedSkirmishGame.saveCBList[k].directionRadians;
    			
										// tradeRouteTimes and tradeRouteOtherPlanetID are read as
										// parallel lists, one route per index. The partner planet
										// is looked up by id in the same system only, and if none
										// matches, otherPlanet is left unset. Routes are appended
										// to the body's existing tradeRoutes.
										for (int l = 0; l < loadedSkirmishGame.saveCBList[k].tradeRouteTimes.Count; l++) {
											TradeRoute newTradeRoute = new TradeRoute();
											newTradeRoute.thisPlanet = level1.solarSystems[i].celestialBodies[j];
											newTradeRoute.currentTradeTime = loadedSkirmishGame.saveCBList[k].tradeRouteTimes[l];
											for (int m = 0; m < level1.solarSystems[i].celestialBodies.Count; m++) {
												if (level1.solarSystems[i].celestialBodies[m].id == loadedSkirmishGame.saveCBList[k].tradeRouteOtherPlanetID[l]) {
													newTradeRoute.otherPlanet = level1.solarSystems[i].celestialBodies[m];
												}
											}
											level1.solarSystems[i].celestialBodies[j].tradeRoutes.Add(newTradeRoute);
										}
									}
								}
    		
								if (!exists) {
									level1.solarSystems[i].celestialBodies.RemoveAt(j);
								}
							}
							
							//remove the sorted versions as well if they exist
							for (int j = level1.solarSystems[i].sortedCelestialBodies.Count - 1; j >= 0; j--) {
								// The sorted list is pruned separately by the same id rule, so a
								// removed body is taken out of both lists.
								bool exists = false;
								
								for (int k = 0; k < loadedSkirmishGame.saveUnitList.Count; k++) {
									if (level1.solarSystems[i].sortedCelestialBodies[j].id == loadedSkirmishGame.saveUnitList[k].id) {
										exists = true;
									}
								}
								
								if (!exists) {
									level1.solarSystems[i].sortedCelestialBodies.RemoveAt(j);
								}
							}
						}
						
						//CC, CO, CS supposed to be first..
						//do this before the other command outposts because those are a child of this command outpost.. can't increment rally while setting up module lists...
						for (int i = 0; i < loadedSkirmishGame.saveCCList.Count; i++) {
							// Base modules of each saved command center are rebuilt by driving the
							// center's own construction. Centers come before outposts and command
							// ships. Each module follows the same pattern: raise the owner's tech
							// level, set the build inputs, call Update, then restore everything.
							for (int j = 0; j < ActiveObjects.Count; j++) {
								if ((ActiveObjects[j].id == loadedSkirmishGame.saveCCList[i].id) && (ActiveObjects[j].typeOfObject == "CommandCenter")) {
									CommandCenter tempCC = (CommandCenter)ActiveObjects[j];
				
									
									for (int k = 0; k < loadedSkirmishGame.saveCCList[i].buildingModules.Count; k++) {
										// The owner's tech level is raised to 4 for the build and
										// put back afterwards, so the module can be placed
										// whatever tech the owner has. previousTechLevel starts at
										// 1 and changes only when a player whose faction name
										// equals the owner is found.
										int previousTechLevel = 1;
										for (int l = 0; l < level1.players.Count; l++) {
											if (level1.players[l].factionName == tempCC.owner) {
												previousTechLevel = level1.players[l].techLevel;
												level1.players[l].techLevel = 4;
											}
										}
										// These fields give the center the saved module type,
										// position, id and rotation, with instant building and the
										// saved-data flag on. buildAI is set, and
										// objectToBuildChanged marks the new request.
										tempCC.buildsInstantly = true;
										tempCC.objectToBuild = loadedSkirmishGame.saveCCList[i].buildingModules[k].type;
										tempCC.objectToBuildChanged = true;
										tempCC.cursorPos = loadedSkirmishGame.saveCCList[i].buildingModules[k].position;
										tempCC.buildAI = true;
										tempCC.idToBuild = loadedSkirmishGame.saveCCList[i].buildingModules[k].id;
										tempCC.ghostRotation = loadedSkirmishGame.saveCCList[i].buildingModules[k].initialRotation;
										tempCC.isBuildingFromSavedData = true;

										// Construction is left to Update, called three times, then
										// three more times after needsModuleCheck is set to 3. The
										// flags set above are cleared after these calls, so they
										// take effect only during them. The same time value is
										// passed to every call.
										tempCC.Update(time);
										tempCC.Update(time);
										tempCC.Update(time);
										tempCC.needsModuleCheck = 3;
										tempCC.Update(time);
										tempCC.Update(time);
										tempCC.Update(time);
										tempCC.isBuildingFromSavedData = false;

										// For a module saved as finished, with percentBuilt of 100
										// or more, the center's queue is cleared and
										// buildingInProgress is set to null, so the replay leaves
										// nothing under construction. Outposts and command ships
										// have no such step.
										if (loadedSkirmishGame.saveCCList[i].buildingModules[k].percentBuilt >= 100) {
											tempCC.buildingQueue.Clear();
											tempCC.buildingInProgress = null;
										}
										tempCC.objectToBuildChanged = false;
										tempCC.buildsInstantly = false;
										tempCC.idToBuild = -1;
										
										for (int l = 0; l < level1.players.Count; l++) {
											if (level1.players[l].factionName == tempCC.owner) {
												level1.players[l].techLevel = previousTechLevel;
											}
										}
									}

									// After all of the center's modules are placed, each gets its
									// saved percentBuilt. A module below 100 has
									// isPlacedFromSaveGame set to false.
									for (int k = 0; k < loadedSkirmishGame.saveCCList[i].buildingModules.Count; k++) {
										for (int l = 0; l < ActiveObjects.Count; l++) {
											if (ActiveObjects[l].id == loadedSkirmishGame.saveCCList[i].buildingModules[k].id) {
												ActiveObjects[l].percentBuilt = loadedSkirmishGame.saveCCList[i].buildingModules[k].percentBuilt;
												if (ActiveObjects[l].percentBuilt < 100) {
													ActiveObjects[l].isPlacedFromSaveGame = false;
												}
											}
										}

										// The saved buildingBeingBuiltID is restored only when it
										// is both an active object and one of this center's
										// modules. That module becomes buildingBeingBuilt and
										// buildingInProgress, with a cooldown of 15.
										for (int l = 0; l < ActiveObjects.Count; l++) {
											if ((loadedSkirmishGame.saveCCList[i].buildingBeingBuiltID == ActiveObjects[l].id) &&
										    (loadedSkirmishGame.saveCCList[i].buildingBeingBuiltID == loadedSkirmishGame.saveCCList[i].buildingModules[k].id)) {
												tempCC.buildingBeingBuilt = (MainBuildingModule)ActiveObjects[l];
												tempCC.buildingInProgress = (MainBuildingModule)ActiveObjects[l];
												tempCC.buildingCooldown = 15f;
											}
										}
									}
								}
							}
						}
						
						//CO need to be built second... 
						for (int i = 0; i < loadedSkirmishGame.saveCOList.Count; i++) {
							// Command outposts are replayed after command centers, in the same
							// way, with two differences: the building ghost is also moved to the
							// saved position, and finished modules do not clear the queue.
							for (int j = 0; j < ActiveObjects.Count; j++) {
								if ((ActiveObjects[j].id == loadedSkirmishGame.saveCOList[i].id) && (ActiveObjects[j].typeOfObject == "CommandOutpost")) {
									CommandOutpost tempCO = (CommandOutpost)ActiveObjects[j];
				
									
									// Each module is built on its own, with the owner's tech level
									// raised before it and restored after it.
									for (int k = 0; k < loadedSkirmishGame.saveCOList[i].buildingModules.Count; k++) {
										int previousTechLevel = 1;
										for (int l = 0; l < level1.players.Count; l++) {
											if (level1.players[l].factionName == tempCO.owner) {
												previousTechLevel = level1.players[l].techLevel;
												level1.players[l].techLevel = 4;
											}
										}
										tempCO.buildsInstantly = true;
										tempCO.objectToBuild = loadedSkirmishGame.saveCOList[i].buildingModules[k].type;
										tempCO.objectToBuildChanged = true;
										tempCO.cursorPos = loadedSkirmishGame.saveCOList[i].buildingModules[k].position;
										tempCO.buildAI = true;
										tempCO.idToBuild = loadedSkirmishGame.saveCOList[i].buildingModules[k].id;
										tempCO.buildingGhost.position = loadedSkirmishGame.saveCOList[i].buildingModules[k].position;
										tempCO.ghostRotation = loadedSkirmishGame.saveCOList[i].buildingModules[k].initialRotation;
										tempCO.isBuildingFromSavedData = true;

										tempCO.Update(time);
										tempCO.Update(time);
										tempCO.Update(time);
										tempCO.needsModuleCheck = 3;
										tempCO.Update(time);
										tempCO.Update(time);
										tempCO.Update(time);
										tempCO.isBuildingFromSavedData = false;
										tempCO.objectToBuildChanged = false;
										tempCO.buildsInstantly = false;
										tempCO.idToBuild = -1;
										
										for (int l = 0; l < level1.players.Count; l++) {
											if (level1.players[l].factionName == tempCO.owner) {
												level1.players[l].techLevel = previousTechLevel;
											}
										}
									}

									// Saved progress and the module in progress are restored as
									// for command centers, with the cast to MainBuildingModule.
									for (int k = 0; k < loadedSkirmishGame.saveCOList[i].buildingModules.Count; k++) {
										for (int l = 0; l < ActiveObjects.Count; l++) {
											if (ActiveObjects[l].id == loadedSkirmishGame.saveCOList[i].buildingModules[k].id) {
												ActiveObjects[l].percentBuilt = loadedSkirmishGame.saveCOList[i].buildingModules[k].percentBuilt;
												if (ActiveObjects[l].percentBuilt < 100) {
													ActiveObjects[l].isPlacedFromSaveGame = false;
												}
											}
										}

										for (int l = 0; l < ActiveObjects.Count; l++) {
											if ((loadedSkirmishGame.saveCOList[i].buildingBeingBuiltID == ActiveObjects[l].id) &&
										    (loadedSkirmishGame.saveCOList[i].buildingBeingBuiltID == loadedSkirmishGame.saveCOList[i].buildingModules[k].id)) {
												tempCO.buildingBeingBuilt = (MainBuildingModule)ActiveObjects[l];
												tempCO.buildingInProgress = (MainBuildingModule)ActiveObjects[l];
												tempCO.buildingCooldown = 15f;
											}
										}
									}
								}
							}
						}
						
						// Command ships use a shorter replay: three Update calls, no
						// needsModuleCheck and no saved-data flag. The module in progress is cast
						// to ShipBuildingModule instead of MainBuildingModule.
						for (int i = 0; i < loadedSkirmishGame.saveCSList.Count; i++) {
							for (int j = 0; j < ActiveObjects.Count; j++) {
								if ((ActiveObjects[j].id == loadedSkirmishGame.saveCSList[i].id) && (ActiveObjects[j].typeOfObject == "CommandShip")) {
									CommandShip tempCS = (CommandShip)ActiveObjects[j];
				
									
									for (int k = 0; k < loadedSkirmishGame.saveCSList[i].buildingModules.Count; k++) {
										int previousTechLevel = 1;
										for (int l = 0; l < level1.players.Count; l++) {
											if (level1.players[l].factionName == tempCS.owner) {
												previousTechLevel = level1.players[l].techLevel;
												level1.players[l].techLevel = 4;
											}
										}
										tempCS.buildsInstantly = true;
										tempCS.objectToBuild = loadedSkirmishGame.saveCSList[i].buildingModules[k].type;
										tempCS.objectToBuildChanged = true;
										tempCS.cursorPos = loadedSkirmishGame.saveCSList[i].buildingModules[k].position;
										tempCS.buildAI = true;
										tempCS.idToBuild = loadedSkirmishGame.saveCSList[i].buildingModules[k].id;
										tempCS.buildingGhost.position = loadedSkirmishGame.saveCSList[i].buildingModules[k].position;
										tempCS.ghostRotation = loadedSkirmishGame.saveCSList[i].buildingModules[k].initialRotation;

										tempCS.Update(time);
										tempCS.Update(time);
										tempCS.Update(time);
										tempCS.objectToBuildChanged = false;
										tempCS.buildsInstantly = false;
										tempCS.idToBuild = -1;
										
										for (int l = 0; l < level1.players.Count; l++) {
											if (level1.players[l].factionName == tempCS.owner) {
												level1.players[l].techLevel = previousTechLevel;
											}
										}
									}

									for (int k = 0; k < loadedSkirmishGame.saveCSList[i].buildingModules.Count; k++) {
										for (int l = 0; l < ActiveObjects.Count; l++) {
											if (ActiveObjects[l].id == loadedSkirmishGame.saveCSList[i].buildingModules[k].id) {
												ActiveObjects[l].percentBuilt = loadedSkirmishGame.saveCSList[i].buildingModules[k].percentBuilt;
												if (ActiveObjects[l].percentBuilt < 100) {
													ActiveObjects[l].isPlacedFromSaveGame = false;
												}
											}
										}

										for (int l = 0; l < ActiveObjects.Count; l++) {
											if ((loadedSkirmishGame.saveCSList[i].buildingBeingBuiltID == ActiveObjects[l].id) &&
										    (loadedSkirmishGame.saveCSList[i].buildingBeingBuiltID == loadedSkirmishGame.saveCSList[i].buildingModules[k].id)) {
												tempCS.buildingBeingBuilt = (ShipBuildingModule)ActiveObjects[l];
												tempCS.buildingInProgress = (ShipBuildingModule)ActiveObjects[l];
												tempCS.buildingCooldown = 15f;
											}
										}
									}
								}
							}
						}
						
						
						for (int i = 0; i < loadedSkirmishGame.saveCBList.Count; i++) {
							// Lunar modules are rebuilt through BuildAtClosestNode with the saved
							// type, position and id, after every upgrade node of the body is
							// marked unoccupied.
							for (int j = 0; j < ActiveObjects.Count; j++) {
								if ((ActiveObjects[j].id == loadedSkirmishGame.saveCBList[i].id) && (ActiveObjects[j].isCelestialBody)) {
									CelestialBody tempCelestialBody = (CelestialBody)ActiveObjects[j];
									
									for (int k = 0; k < tempCelestialBody.upgradeNodes.Count; k++) {
										tempCelestialBody.upgradeNodes[k].occupied = false;
									}
									
									for (int k = 0; k < loadedSkirmishGame.saveCBList[i].lunarModules.Count; k++) {
										// The ActiveObjects count is taken before each build. If
										// it grew, the newest object, taken as the module just
										// built, gets health and shields from the saved unit with
										// the same id.
										int tempCount = ActiveObjects.Count;
										tempCelestialBody.BuildAtClosestNode(loadedSkirmishGame.saveCBList[i].lunarModules[k].type, loadedSkirmishGame.saveCBList[i].lunarModules[k].position, loadedSkirmishGame.saveCBList[i].lunarModules[k].id);
										
										//if actives object had one added..
										if (ActiveObjects.Count > tempCount) {
											//set initial health etc..
											for (int l = 0; l < loadedSkirmishGame.saveUnitList.Count; l++) {
												if (loadedSkirmishGame.saveUnitList[l].id == loadedSkirmishGame.saveCBList[i].lunarModules[k].id) {
													ActiveObjects[ActiveObjects.Count - 1].currentHealth = loadedSkirmishGame.saveUnitList[l].currentHealth;
													ActiveObjects[ActiveObjects.Count - 1].currentShields = loadedSkirmishGame.saveUnitList[l].currentShields;
												}
											}
										}
									}
								}
							}
						}
						
						//celestial modules..
						
						for (int i = 0; i < loadedSkirmishGame.saveCBList.Count; i++) {
							// Celestial modules are rebuilt in a second pass over saveCBList,
							// after the lunar modules. The body's upgrade nodes are marked
							// unoccupied again first.
							for (int j = 0; j < ActiveObjects.Count; j++) {
								if ((ActiveObjects[j].id == loadedSkirmishGame.saveCBList[i].id) && (ActiveObjects[j].isCelestialBody)) {
									CelestialBody tempCelestialBody = (CelestialBody)ActiveObjects[j];
									
									for (int k = 0; k < tempCelestialBody.upgradeNodes.Count; k++) {
										tempCelestialBody.upgradeNodes[k].occupied = false;
									}
									
									for (int k = 0; k < loadedSkirmishGame.saveCBList[i].celestialModules.Count; k++) {
										// The module goes on the building node nearest its saved
										// position, and -1 means no distance has been found yet.
										// With nodes at distances 50, 20 and 35, the scan picks
										// index 1. A body with no building nodes gets nothing.
										int closestNode = -1;
										float distance = -1;
										
										//find closest building node
										for (int m = 0; m < tempCelestialBody.buildingNodes.Count; m++) {
											float newDist = Vector3.Distance(loadedSkirmishGame.saveCBList[i].celestialModules[k].position, tempCelestialBody.buildingNodes[m].position);
											if ((newDist < distance) || (distance == -1)) {
												distance = newDist;
												closestNode = m;
											}
											
										}
												
										if (closestNode != -1) {
											// Before each build the owner receives 1000 influence
											// points, and Update runs both before and after
											// BuildStructure.
											for (int m = 0; m < level1.players.Count; m++) {
												if (level1.players[m].factionName == tempCelestialBody.owner) {
													level1.players[m].influencePoints += 1000;
												}
											}
											
											tempCelestialBody.Update(time);
											
											// Each saved module type maps to a build name. A type
											// not listed keeps objectToBuild as it was.
											if (loadedSkirmishGame.saveCBList[i].celestialModules[k].type == "CBBlank") {
												tempCelestialBody.objectToBuild = "blankBase";
											}
											
											if (loadedSkirmishGame.saveCBList[i].celestialModules[k].type == "CBTrade") {
												tempCelestialBody.objectToBuild = "tradeBase";
											}
											
											if (loadedSkirmishGame.saveCBList[i].celestialModules[k].type == "CBShipyard") {
												tempCelestialBody.objectToBuild = "shipyardBase";
											}
											
											if (loadedSkirmishGame.saveCBList[i].celestialModules[k].type == "CBResearch") {
												tempCelestialBody.objectToBuild = "researchBase";
											}
											
											if (loadedSkirmishGame.saveCBList[i].celestialModules[k].type == "CBFortress") {
												tempCelestialBody.objectToBuild = "fortressBase";
											}
											
											tempCelestialBody.BuildStructure(tempCelestialBody.buildingNodes[closestNode]);
											
											tempCelestialBody.Update(time);
											
											//set celestial base level..
											if (tempCelestialBody.connectingModules.Count > 0) {
												// The saved base level goes to the last connecting
												// module, taken as the one just built.
												tempCelestialBody.connectingModules[tempCelestialBody.connectingModules.Count - 1].celestialBaseLevel = loadedSkirmishGame.saveCBList[i].celestialModules[k].celestialModuleLevel;
											}
										}
									}
								}
							}
						}
						
						
						// Building queues are restored after all replays, so an entry can point to
						// any object now active. Each saved entry is appended to the queue of the
						// active object with the same id.
						for (int i = 0; i < loadedSkirmishGame.saveUnitList.Count; i++) {
							for (int j = 0; j < ActiveObjects.Count; j++) {
								if (ActiveObjects[j].id == loadedSkirmishGame.saveUnitList[i].id) {
									for (int k = 0; k < loadedSkirmishGame.saveUnitList[i].buildingQueue.Count; k++) {
										UnitQueueObject tempObject = new UnitQueueObject();
										bool objectCreated = false;
										
										// An entry whose gameObjectID is not -1 is linked to the
										// active object with that id. Otherwise, or if no such
										// object exists, a new object of the saved type is made,
										// and an unknown type drops the entry.
										if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectID != -1) {
											for (int l = 0; l < ActiveObjects.Count; l++) {
												if (ActiveObjects[l].id == loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectID) {
													objectCreated = true;
													tempObject.gameObject = ActiveObjects[l];
												}
											}
										}
										
										if (objectCreated == false) {
										
											tempObject.gameObject = new GameObject();
											
											objectCreated = true;
											
											if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "harvester") {
												tempObject.gameObject = new Harvester();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UHarvester") {
												tempObject.gameObject = new UnionHarvester();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "CommandShip") {
												tempObject.gameObject = new CommandShip();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UFighterGroup") {
												tempObject.gameObject = new UFighterGroup();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UHeavyFighterGroup") {
												tempObject.gameObject = new UHeavyFighterGroup();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate1GroupU") {
												tempObject.gameObject = new Frigate1GroupU();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate3GroupU") {
												tempObject.gameObject = new Frigate3GroupU();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate4GroupU") {
												tempObject.gameObject = new Frigate4GroupU();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "uCruiser1") {
												tempObject.gameObject = new UCruiser1();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "uArtilleryCruiser") {
												tempObject.gameObject = new UArtilleryCruiser();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "uAssaultCruiser") {
												tempObject.gameObject = new UAssaultCruiser();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "CommandCenter") {
												tempObject.gameObject = new CommandCenter();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "fighterGroup") {
												tempObject.gameObject = new FighterGroup();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "heavyFighterGroup") {
												tempObject.gameObject = new HeavyFighterGroup();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "advancedFighterGroup1") {
												tempObject.gameObject = new AdvancedFighterGroup1();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UAdvancedFighterGroup1") {
												tempObject.gameObject = new UAdvancedFighterGroup1();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate1Group") {
												tempObject.gameObject = new Frigate1Group();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate2Group") {
												tempObject.gameObject = new Frigate2Group();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate3Group") {
												tempObject.gameObject = new Frigate3Group();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate4Group") {
												tempObject.gameObject = new Frigate4Group();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "frigate5Group") {
												tempObject.gameObject = new Frigate5Group();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "cruiser1") {
												tempObject.gameObject = new Cruiser1();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "defensePlatform1") {
												tempObject.gameObject = new DefensePlatform1();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "colonyShip1") {
												tempObject.gameObject = new ColonyShip();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "colonyShip2") {
												tempObject.gameObject = new ColonyShip2();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "colonyShip3") {
												tempObject.gameObject = new ColonyShip3();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "colonyShip4") {
												tempObject.gameObject = new ColonyShip4();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UColonyShip1") {
												tempObject.gameObject = new UColonyShip();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UColonyShip2") {
												tempObject.gameObject = new UColonyShip2();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UColonyShip3") {
												tempObject.gameObject = new UColonyShip3();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "UColonyShip4") {
												tempObject.gameObject = new UColonyShip4();
											} else if (loadedSkirmishGame.saveUnitList[i].buildingQueue[k].gameObjectType == "mcs") {
												tempObject.gameObject = new MCS();
											} else {
												objectCreated = false;
											}
										}
										if (objectCreated) {
											// Build times and every cost figure are copied as
											// saved, none recomputed: initial, remaining, their
											// integer forms and the previous integer values.
											tempObject.objectType = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].objectType;
											
											tempObject.buildTime = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].buildTime;
											tempObject.currentBuildTime = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].currentBuildTime;
											
											tempObject.fleetShipyardShipsToBuild = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].fleetShipyardShipsToBuild;
											
											tempObject.initialCostCredits = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].initialCostCredits;
											tempObject.initialCostOre = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].initialCostOre;
											tempObject.initialCostIP = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].initialCostIP;
											
											tempObject.remainingCostCredits = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].remainingCostCredits;
											tempObject.remainingCostOre = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].remainingCostOre;
											tempObject.remainingCostIP = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].remainingCostIP;
											
											tempObject.remainingCostCreditsInt = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].remainingCostCreditsInt;
											tempObject.remainingCostOreInt = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].remainingCostOreInt;
											tempObject.remainingCostIPInt = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].remainingCostIPInt;
											
											tempObject.previousCostCreditsInt = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].previousCostCreditsInt;
											tempObject.previousCostOreInt = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].previousCostOreInt;
											tempObject.previousCostIPInt = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].previousCostIPInt;
											
											tempObject.spendsResources = loadedSkirmishGame.saveUnitList[i].buildingQueue[k].spendsResources;
											
											
											
											// Entries are appended, so anything the replays above
											// put in the same queue stays ahead of them.
											ActiveObjects[j].buildingQueue.Add(tempObject);
										}
									}
								}
							}
						}
						
						// Fleet links are rebuilt once every object is active. A member whose
						// ownerFleetID is not -1 gets that fleet as parentFleet, and its id is
						// added to the fleet's containedObjectIDs.
						for (int i = 0; i < loadedSkirmishGame.saveUnitList.Count; i++) {
							if (loadedSkirmishGame.saveUnitList[i].ownerFleetID != -1) {
								for (int j = 0; j < ActiveObjects.Count; j++) {
									if (ActiveObjects[j].id == loadedSkirmishGame.saveUnitList[i].id) {
										for (int k = 0; k < ActiveObjects.Count; k++) {
											if (loadedSkirmishGame.saveUnitList[i].ownerFleetID == ActiveObjects[k].id) {
												ActiveObjects[j].parentFleet = ActiveObjects[k];
												ActiveObjects[k].containedObjectIDs.Add(ActiveObjects[j].id);
												// The fleet is set to wait for contained objects
												// only when the member sits in a system whose id is
												// not 0.
												if (ActiveObjects[j].currentSystem != null && ActiveObjects[j].currentSystem.systemID != 0) {
													ActiveObjects[k].waitingForContainedObjects = true;
												}
											}
										}
									}
								}
							}
						}
						
						// Unfinished battles are recreated once the fleets and their members
						// exist. Only saved events with at least two fleets qualify. The first
						// fleet starts a battle event against the second in the saved subsystem,
						// and any further fleet ids are not used.
						for (int i = 0; i < loadedSkirmishGame.saveBEList.Count; i++) {
							if (loadedSkirmishGame.saveBEList[i].isBattleMarker) {
								if (loadedSkirmishGame.saveBEList[i].subSystemID != 0 && loadedSkirmishGame.saveBEList[i].battleFinished == false) {
									if (loadedSkirmishGame.saveBEList[i].fleetIDs.Count > 1) {
										Fleet tempFleet = new Fleet();
										Fleet tempFleet2 = new Fleet();
										
										int fleetIndex = FindObjectWithIndex(loadedSkirmishGame.saveBEList[i].fleetIDs[0]);
										int fleetIndex2 = FindObjectWithIndex(loadedSkirmishGame.saveBEList[i].fleetIDs[1]);
										
										tempFleet = (Fleet)ActiveObjects[fleetIndex];
										
										
										tempFleet.CreateFleetBattleEvent(loadedSkirmishGame.saveBEList[i].fleetIDs[1], true, loadedSkirmishGame.saveBEList[i].subSystemID);
										
									}
								}
							}
						}
						
						
						// The saved trigger list replaces the level's list. Display and fade
						// results are given this game again through Init.
						level1.triggers = loadedSkirmishGame.triggers;
						for (int i = 0; i < level1.triggers.Count; i++) {
							for (int j = 0; j < level1.triggers[i].results.Count; j++) {
								if (level1.triggers[i].results[j].type == "displayWaveInfo"
					    		|| level1.triggers[i].results[j].type == "displayEnemiesEscaped"
					    		|| level1.triggers[i].results[j].type == "displayEnemyCount"
					    		|| level1.triggers[i].results[j].type == "displayMessage"
					    		|| level1.triggers[i].results[j].type == "displayMessagePanel"
					    		|| level1.triggers[i].results[j].type == "fadeScreen"
					    		|| level1.triggers[i].results[j].type == "dDisplayBossHP") {
									level1.triggers[i].results[j].Init(this);
								}
								
								// A changeTeam or changeTeamColor result that had already finished
								// is given Init and Update again.
								if (level1.triggers[i].results[j].type == "changeTeam"
					    		|| level1.triggers[i].results[j].type == "changeTeamColor") {
									if (level1.triggers[i].results[j].finished) {										
										level1.triggers[i].results[j].Init(this);
										level1.triggers[i].results[j].Update(this);
									}
								}
							}
						}
						
						
						
				    	// Close the file.
    					stream.Close();
    					
    					// Dispose the container.
    					container.Dispose();
    					
    				}
    				// Reached once the selector has completed, whether or not a save was loaded,
    				// so the next call starts a new selector.
    				GameSaveRequested = false;
				}
    		}
    	}
    }
}
