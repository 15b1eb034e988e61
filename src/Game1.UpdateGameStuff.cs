/*
 * Advances the game by one frame. It starts by turning the cursor into a world-space ray. It then
 * runs battle events, decides which star systems are paused, redistributes surplus power, and
 * updates markers, units, crates, production and collisions. After that it resolves projectiles
 * against nearby objects, handles deaths and expiries, and finally rebuilds the camera matrices.
 * Pause state is the backbone: most later loops skip anything whose currentSystem.systemPaused is
 * set, so the pause decisions have to come first. Hits, deaths and expiries queue new explosions
 * in explosionProjectiles, which are moved into ActiveProjectiles only at one point after the
 * projectile loop. Dead objects are nulled, collected by index and removed back to front before
 * UpdateIDMap runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
	public partial class Game1 : Game
	{
		/// <summary>
		/// Two time sources are used: the gameTime argument, and the time field (for battle events,
		/// system clocks and the switch countdown). Both report milliseconds. Timers kept in
		/// seconds divide by 1000, so a 16 ms frame subtracts 0.016 from them.
		/// </summary>
		public void UpdateGameStuff(AdjustedGameTime gameTime)
		{
			// A translation by zero is the identity matrix, so Unproject below maps screen
			// coordinates straight into world space through only the view and projection matrices.
			Matrix worldC = Matrix.CreateTranslation(0, 0, 0);
			// The score grows with elapsed time at one point per 10 ms. A 16 ms frame adds 1.6,
			// and a full second adds 100.
			playerScore += (float)(((double)gameTime.ElapsedGameTime.TotalMilliseconds)/10.0);
			// The cursor is unprojected twice, at depth 0 (near plane) and depth 1 (far plane);
			// the line through the two world points is the pick ray under the cursor. The view and
			// projection used here are the ones built at the end of the previous call.
			nearsourceC = new Vector3((float)cursorCenter.X, (float)cursorCenter.Y, 0.0f);
			farsourceC = new Vector3((float)cursorCenter.X, (float)cursorCenter.Y, 1.0f);
			this.nearPointC =this.GraphicsDevice.Viewport.Unproject(nearsourceC, this.projectionMatrix, this.viewMatrix, worldC);
			farPointC = this.GraphicsDevice.Viewport.Unproject(farsourceC, this.projectionMatrix, this.viewMatrix, worldC);

			// The slider is a percentage: 100 gives timeFactor 1.0 and 50 halves simulation speed.
			// While active pause is on, timeFactor is not touched here and keeps its current
			// value.
			if (!activePauseActive)
            {
				time.timeFactor = gameSettings.timeSpeedFactorSlider * 0.01f;
			}
			soundController.UpdateSounds();

			// Battle events of the viewed system tick only while neither the global pause nor this
			// system's pause is set. The countdown selection that follows runs either way, so a
			// battle whose countdown is already negative still triggers while paused.
			SolarSystem currentSolarSystem = level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)];
			if(currentSolarSystem.battleEvents.Count > 0)
            {
                if (!MainPaused && !currentSolarSystem.systemPaused)
                {
					for (int i = 0; i < currentSolarSystem.battleEvents.Count; i++)
					{
						currentSolarSystem.battleEvents[i].Update(time);
					}
				}
				// Picks the unfinished battle with the lowest countdown, considering only
				// countdowns below 7. With countdowns 5 and -0.2, the second one is chosen.
				// Because its countdown is negative, the whole game is paused and that battle
				// becomes the system's current battle.
				int startScreenIndex = -1;
				float minValue = 7.0f;
				for(int i = 0; i < currentSolarSystem.battleEvents.Count; i++)
                {
                    if (!currentSolarSystem.battleEvents[i].battleFinished && currentSolarSystem.battleEvents[i].battleCountdownTimer < minValue)
                    {
						minValue = currentSolarSystem.battleEvents[i].battleCountdownTimer;
						startScreenIndex = i;
                    }
                }
                // startScreenIndex stays -1 when every battle is finished or no countdown is below
                // 7, and then nothing changes.
                if (startScreenIndex != -1 && currentSolarSystem.battleEvents[startScreenIndex].battleCountdownTimer < 0 && startScreenIndex != -1)
                {
					// MainPaused set here freezes every system in the pause pass below on this
					// same call, because the viewed system is a solar system.
					MainPaused = true;
					currentSolarSystem.currentBattle = currentSolarSystem.battleEvents[startScreenIndex];
				}
			}

			// Detects a change of the viewed system since the last call; lastSystemViewed of -1
			// means there is no earlier value to compare. Moving into a solar system starts a
			// three-second switch pause, unless the system fetched above already has an unfinished
			// current battle.
			int currentSolarSystemIndex = FindSolarSystemWithIndex(level1.visibleSystem);
			if (currentSolarSystemIndex != -1 && lastSystemViewed != -1 && lastSystemViewed != level1.visibleSystem && level1.solarSystems[currentSolarSystemIndex].isSolarSystem)
			{
				// NoBattlesHere is set true exactly when an unfinished current battle exists, and
				// the switch pause starts only while it stays false.
				bool NoBattlesHere = false;
				if (currentSolarSystem.currentBattle != null && !currentSolarSystem.currentBattle.battleFinished)
				{
					NoBattlesHere = true;
				}
				if (!NoBattlesHere)
				{
					switchSystemPauseActive = true;
					switchSystemPauseTime = 3;
				}
			}
			// Stored after the comparison above, so the next call compares against this frame's
			// view.
			lastSystemViewed = level1.visibleSystem;
			// Pause pass over the systems from index 1 (index 0 is not visited by this loop).
			// systemID 0 is forced paused first, but later branches in the same iteration can
			// overwrite that flag. The update loops further down skip systemID 0 on their own
			// check.
			for (int i = 1; i < level1.solarSystems.Count; i++)
			{
				if (level1.solarSystems[i].systemID == 0)
				{
					level1.solarSystems[i].systemPaused = true;
				}
				if (currentSolarSystemIndex != -1)
				{
					// While the game is globally paused and the viewed system is a solar system,
					// every system from index 1 is paused, the viewed one included.
					if (MainPaused && level1.solarSystems[currentSolarSystemIndex].isSolarSystem)
					{
						level1.solarSystems[i].systemPaused = true;
					}
					else
					{
						// Otherwise only the viewed system runs and all others are paused. If the
						// game is globally paused and no system from index 1 is a solar system,
						// the viewed system is paused again after all.
						if (i == currentSolarSystemIndex)
						{
							level1.solarSystems[i].systemPaused = false;
							bool isSolarSystem = false;
							for (int j = 1; j < level1.solarSystems.Count; j++)
							{
								if (level1.solarSystems[j].isSolarSystem)
								{
									isSolarSystem = true;
								}
							}
							if (MainPaused && !isSolarSystem)
							{
								level1.solarSystems[i].systemPaused = true;
							}
						}
						else
						{
							level1.solarSystems[i].systemPaused = true;
						}
					}
				}
			}
			// Finds the solar system and the sub-system its current battle takes place in. When
			// several systems are flagged, the last one wins. The sub-system ID comes from the
			// battle marker for marker battles and from the celestial body otherwise, and only
			// when the battle has start values. battleSystemId stays -1 when there is no such
			// battle.
			bool existsSolarSystem = false;
			int projectedSolarSystemIndex = -1;
			int battleSystemId = -1;
			for (int i = 1; i < level1.solarSystems.Count; i++)
            {
				if (level1.solarSystems[i].isSolarSystem)
                {
					existsSolarSystem = true;
					projectedSolarSystemIndex = i;
					if (level1.solarSystems[i].currentBattle != null && level1.solarSystems[i].currentBattle.startValues.Count > 0)
					{
						if (level1.solarSystems[i].currentBattle.isBattleMarker)
                        {
							battleSystemId = level1.solarSystems[i].currentBattle.battleMarker.subSystem;
						}
						else 
						{
							battleSystemId = level1.solarSystems[i].currentBattle.celestialBody.subSystem;
						}
					}
                }
            }
			if (existsSolarSystem && currentSolarSystemIndex != -1)
            {
                // A viewed sub-system whose clock has already run (systemTime above 0) is frozen,
                // unless it is the sub-system where the solar system's active battle takes place.
                if (!level1.solarSystems[currentSolarSystemIndex].isSolarSystem && level1.solarSystems[currentSolarSystemIndex].systemTime > 0)
				{
					level1.solarSystems[currentSolarSystemIndex].systemPaused = true;
                    if (level1.solarSystems[currentSolarSystemIndex].systemID == battleSystemId && battleSystemId != -1)
                    {
						level1.solarSystems[currentSolarSystemIndex].systemPaused = false;
					}
				}
				// With no active battle found, every sub-system's clock is set back to 0 as long
				// as the solar system is running. Sub-system clocks therefore do not build up
				// between battles.
				if (battleSystemId == -1)
				{
					for (int i = 1; i < level1.solarSystems.Count; i++)
					{
						if (!level1.solarSystems[i].isSolarSystem && !level1.solarSystems[projectedSolarSystemIndex].systemPaused)
						{
							level1.solarSystems[i].systemTime = 0;
						}
					}
				}
			}
			// Switch pause: the remaining seconds are shown in the timer label, reduced by frame
			// time, and the viewed system is held paused until the count reaches 0. Starting from
			// 3, a 16 ms frame leaves 2.984, and the label shows the unrounded float text. The
			// label is hidden once the pause ends.
			if (switchSystemPauseActive)
			{
				if (currentSolarSystemIndex != -1)
				{
					mainInterface.switchSystemPauseTimer.visible = true;
					mainInterface.switchSystemPauseTimer.objectText = switchSystemPauseTime.ToString();
					switchSystemPauseTime -= (float)time.ElapsedGameTime.TotalMilliseconds / 1000;
					level1.solarSystems[currentSolarSystemIndex].systemPaused = true;
					if (switchSystemPauseTime <= 0)
					{
						switchSystemPauseActive = false;
					}
				}
			}
			else
			{
				mainInterface.switchSystemPauseTimer.visible = false;
			}
			// Running systems other than systemID 0 advance their clock in seconds. Markers whose
			// currentTime has reached maxTime are removed, but only in running systems, so expired
			// markers in paused systems stay until the system runs again.
			for (int i = 1; i < level1.solarSystems.Count; i++)
			{
				if (level1.solarSystems[i].systemPaused == false)
				{
					if (level1.solarSystems[i].systemID != 0)
					{
						level1.solarSystems[i].systemTime += (float)(time.ElapsedGameTime.TotalMilliseconds / 1000);
					}
					// Indices are gathered in ascending order and removed back to front, so each
					// RemoveAt leaves the earlier indices still pointing at the right markers.
					List<int> deleteIndexes = new List<int>();
					for (int j = 0; j < level1.solarSystems[i].markers.Count; j++)
					{
						if (level1.solarSystems[i].markers[j].currentTime >= level1.solarSystems[i].markers[j].maxTime)
						{
							deleteIndexes.Add(j);
						}
					}
					for (int j = deleteIndexes.Count - 1; j >= 0; j--)
					{
						level1.solarSystems[i].markers.RemoveAt(deleteIndexes[j]);
					}
				}
			}
			// Drops player selections that no longer match an active object. After a removal, i is
			// set to 0 before the loop increment, so the scan continues from index 1.
			for (int i = 0; i < selectedObjects.Count; i++)
			{
				if (FindObjectWithIndex(selectedObjects[i]) == -1)
				{
					selectedObjects.RemoveAt(i);
					i = 0;
				}
			}
			// Enemy selections are pruned back to front, so RemoveAt never shifts an entry that is
			// still to be checked.
			for (int i = selectedEnemyObjects.Count - 1; i >= 0; i--)
			{
				if (FindObjectWithIndex(selectedEnemyObjects[i]) == -1)
				{
					selectedEnemyObjects.RemoveAt(i);
				}
			}
			// The interface is told on every call whether anything is selected, based on the list
			// after pruning.
			if (selectedObjects.Count > 0)
			{
				mainInterface.UnitSelected(true);
			}
			else
			{
				mainInterface.UnitSelected(false);
			}

			// The per-frame spend counters start at zero on every call, before units and
			// production run.
			for (int i = 0; i < level1.players.Count; i++)
			{
				level1.players[i].currentOreSpent = 0;
				level1.players[i].currentCreditsSpent = 0;
				level1.players[i].currentIPSpent = 0;
			}
			// Power redistribution runs once per half second rather than every frame. The timer
			// counts down in seconds and is reset to 0.5 at the end of the block, so a long frame
			// still triggers only one redistribution.
			powerCheckTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
			if(powerCheckTimer <= 0)
            {
				for (int i = 0; i < level1.players.Count; i++)
				{
					// excessPower and outpostPowerList are rebuilt from scratch for each player on
					// every check.
					level1.players[i].excessPower = 0;
					if (level1.players[i].outpostPowerList.Count > 0)
					{
						level1.players[i].outpostPowerList.Clear();
					}
					for (int j = 0; j < ActiveObjects.Count; j++)
					{
						if (ActiveObjects[j].owner == level1.players[i].factionName)
						{
							// A CommandCenter adds its surplus only when it has a
							// microwaveTransmitter module and generates more than it needs. For
							// example, 120 generated against 100 needed adds 20 to the player's
							// excess.
							if (ActiveObjects[j].typeOfObject == "CommandCenter")
							{
								bool HasMicro = false;
								CommandCenter CC = (CommandCenter)ActiveObjects[j];
								for (int k = 0; k < CC.buildingModules.Count; k++)
								{
									if (CC.buildingModules[k].typeOfObject == "microwaveTransmitter")
									{
										HasMicro = true;
									}
								}
								if (HasMicro && CC.totalPowerGenerated > CC.totalPowerNeeded)
								{
									level1.players[i].excessPower += CC.totalPowerGenerated - CC.totalPowerNeeded;
								}
							}
							else if (ActiveObjects[j].typeOfObject == "CommandOutpost")
							{
								// For an outpost, powerGenerated holds the power it was granted in
								// the previous distribution, so it is subtracted to get the
								// outpost's own balance. With 50 generated in total, 20 of it
								// granted and 60 needed, the balance is -30.
								bool HasMicro = false;
								CommandOutpost CO = (CommandOutpost)ActiveObjects[j];
								for (int k = 0; k < CO.buildingModules.Count; k++)
								{
									if (CO.buildingModules[k].typeOfObject == "microwaveTransmitter")
									{
										HasMicro = true;
									}
								}
								if (HasMicro && CO.totalPowerGenerated - CO.powerGenerated > CO.totalPowerNeeded)
								{
									level1.players[i].excessPower += CO.totalPowerGenerated - CO.powerGenerated - CO.totalPowerNeeded;
								}
								// Every outpost of the player is listed, with or without a
								// transmitter, using its ActiveObjects index as X and its own
								// balance as Y. Its granted power is then cleared, ready to be
								// handed out again below.
								level1.players[i].outpostPowerList.Add(new Vector2(j, CO.totalPowerGenerated - CO.powerGenerated - CO.totalPowerNeeded));
								CO.powerGenerated = 0;
								CO.currentPowerGenerated = 0;
							}
						}
					}
					// surplusPower starts equal to excessPower and is updated after every grant.
					// After distribution it holds what is left over, or a negative value when the
					// last deficit could only be part covered.
					level1.players[i].surplusPower = level1.players[i].excessPower;
					if (level1.players[i].excessPower > 0 && level1.players[i].outpostPowerList.Count > 0)
					{
						// Hands surplus to outposts in deficit. Each pass chooses, among entries
						// with a negative balance, the one with the greatest Y, which is the
						// deficit closest to zero. Take an excess of 30 and deficits of -10 and
						// -40. The first pass picks -10: 30 is above 10, so that outpost gets 10
						// and the excess drops to 20. The second pass picks -40: 20 is not above
						// 40, so it gets 20, and the excess becomes -20, which ends the loop.
						while (level1.players[i].excessPower > 0 && level1.players[i].outpostPowerList.Count > 0)
						{
							int chosenObjectIndex = -1;
							float mostNegativeValue = 0;
							int chosenListIndex = 0;
							for (int j = 0; j < level1.players[i].outpostPowerList.Count; j++)
							{
								if (level1.players[i].outpostPowerList[j].Y < 0)
								{
									// The chosenObjectIndex == -1 test makes the first negative
									// entry seen the initial choice, since mostNegativeValue
									// starts at 0 and no negative Y is greater than 0.
									if (level1.players[i].outpostPowerList[j].Y > mostNegativeValue || chosenObjectIndex == -1)
									{
										chosenObjectIndex = (int)level1.players[i].outpostPowerList[j].X;
										mostNegativeValue = level1.players[i].outpostPowerList[j].Y;
										chosenListIndex = j;
									}
								}
							}
							// chosenObjectIndex stays -1 when no listed outpost is in deficit;
							// clearing the list then ends the while loop. Each grant also removes
							// its entry, so the loop ends at the latest when the list is empty.
							// The cast depends on X being the ActiveObjects index of the
							// CommandOutpost recorded during this same check.
							if (chosenObjectIndex != -1)
							{
								CommandOutpost CO = (CommandOutpost)ActiveObjects[chosenObjectIndex];
								// A full grant covers the whole deficit: powerGenerated is set to
								// the deficit's size, and adding the negative Y reduces the excess
								// by that amount.
								if (level1.players[i].excessPower > -mostNegativeValue)
								{
									CO.powerGenerated = -mostNegativeValue;
									CO.currentPowerGenerated = CO.powerGenerated;
									level1.players[i].excessPower += mostNegativeValue;
									level1.players[i].surplusPower = level1.players[i].excessPower;
									level1.players[i].outpostPowerList.RemoveAt(chosenListIndex);
								}
								else
								{
									// A partial grant gives the outpost all the remaining excess.
									// Adding the full deficit then takes excessPower to zero or
									// below, which ends the loop.
									CO.powerGenerated += level1.players[i].excessPower;
									CO.currentPowerGenerated = CO.powerGenerated;
									level1.players[i].excessPower += mostNegativeValue;
									level1.players[i].surplusPower = level1.players[i].excessPower;
									level1.players[i].outpostPowerList.RemoveAt(chosenListIndex);
								}
							}
							else
							{
								level1.players[i].outpostPowerList.Clear();
							}
						}
					}
				}
				// The timer is reset only after every player has been processed.
				powerCheckTimer = 0.5f;
			}
            // Markers update only when flagged for it or when they have a non-zero growth rate.
            for (int i = 0; i < ActiveMarkers.Count; i++)
            {
                if (ActiveMarkers[i].markerNeedsUpdate || ActiveMarkers[i].markerGrowthRate != 0)
                {
					ActiveMarkers[i].Update(gameTime);
				}
            }
            // Afterwards, every marker that neither refreshes indefinitely nor is drawn from main
            // is removed in this same call. The scan goes back to front so removals don't shift
            // unvisited entries.
            for (int i = ActiveMarkers.Count - 1; i >= 0; i--)
            {
                if (!ActiveMarkers[i].markerInfiniteRefresh && !ActiveMarkers[i].markerDrawFromMain)
                {
					ActiveMarkers.RemoveAt(i);
                }
            }

			// Resource amounts are recorded before any unit or production update, so the check
			// after production can put back a resource that went negative.
			for (int i = 0; i < level1.players.Count; i++)
			{
				level1.players[i].previousMetal = level1.players[i].metal;
				level1.players[i].previousCredits = level1.players[i].credits;
				level1.players[i].previousInfluencePoints = level1.players[i].influencePoints;
			}
			// Units in running systems (not systemID 0) are updated. simpleUnitUpdateTimer counts
			// down in seconds and is forced to 0 in several cases: the unit has potential targets,
			// is a visible building, is a harvester or flagship, or has a member far from its
			// center. It is also forced to 0 when collidedThisUpdate is still set from the
			// previous collision step, or while active pause is on.
			for (int i = 0; i < ActiveObjects.Count; i++)
			{
				if (!ActiveObjects[i].currentSystem.systemPaused && ActiveObjects[i].currentSystem.systemID != 0)
				{
					ActiveObjects[i].simpleUnitUpdateTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
					if (ActiveObjects[i].PotentialTargets.Count > 0)
					{
						ActiveObjects[i].simpleUnitUpdateTimer = 0;
					}
					if (ActiveObjects[i].isBuilding && ActiveObjects[i].visible)
					{
						ActiveObjects[i].simpleUnitUpdateTimer = 0;
					}
					if (ActiveObjects[i].isHarvester)
					{
						ActiveObjects[i].simpleUnitUpdateTimer = 0;
					}
					if (activePauseActive)
					{
						ActiveObjects[i].simpleUnitUpdateTimer = 0;
					}
					if (ActiveObjects[i].collidedThisUpdate)
					{
						ActiveObjects[i].simpleUnitUpdateTimer = 0;
					}
					if (ActiveObjects[i].typeOfObject == "flagship")
					{
						ActiveObjects[i].simpleUnitUpdateTimer = 0;
					}

					if (ActiveObjects[i].hasUnitFarFromCenter)
                    {
						ActiveObjects[i].simpleUnitUpdateTimer = 0;
					}

					// Both branches call Update. When the timer has run out, every group member's
					// timer is zeroed first, Update sees the timer at or below 0, and the timer
					// restarts at 0.2 seconds afterwards. Otherwise Update runs while the timer is
					// still positive.
					if (ActiveObjects[i].simpleUnitUpdateTimer <= 0)
					{
						if (ActiveObjects[i].selectionObjects.Count > 0)
						{
							for (int j = 0; j < ActiveObjects[i].selectionObjects.Count; j++)
							{
								ActiveObjects[i].selectionObjects[j].simpleUnitUpdateTimer = 0;
							}
						}
						ActiveObjects[i].Update(gameTime);
                        ActiveObjects[i].simpleUnitUpdateTimer = 0.2f;
					}
					else
					{
						ActiveObjects[i].Update(gameTime);
					}
				}
            }
			// Crates update only in running systems outside systemID 0.
			for (int i = 0; i < RandomCrates.Count; i++)
			{
				if (!RandomCrates[i].currentSystem.systemPaused && RandomCrates[i].currentSystem.systemID != 0)
				{
					RandomCrates[i].Update(gameTime);
				}
			}
			// Crates at zero or negative health are removed from every system, paused or not,
			// scanning back to front.
			for (int i = RandomCrates.Count - 1; i >= 0; i--)
			{
				if (RandomCrates[i].currentHealth <= 0)
				{
					RandomCrates.RemoveAt(i);
				}
			}

			// The current totals hold each resource after unit updates and before production.
			for (int i = 0; i < level1.players.Count; i++)
			{
				level1.players[i].currentOreTotal = level1.players[i].metal;
				level1.players[i].currentCreditsTotal = level1.players[i].credits;
				level1.players[i].currentIPTotal = level1.players[i].influencePoints;
			}
			// Production runs as its own pass after every unit's Update, again only in running
			// systems outside systemID 0.
			for (int i = 0; i < ActiveObjects.Count; i++)
			{
				if (!ActiveObjects[i].currentSystem.systemPaused && ActiveObjects[i].currentSystem.systemID != 0)
				{
					ActiveObjects[i].UpdateProduction(gameTime);
				}
            }
			// A resource driven below zero is restored to its value from before the unit updates.
			// Metal at 50 with a 70 cost gives -20 and is set back to 50. The whole frame's change
			// to that resource is discarded, including any income earned in the same frame.
			for (int i = 0; i < level1.players.Count; i++)
			{
				if(level1.players[i].metal < 0)
                {
					level1.players[i].metal = level1.players[i].previousMetal;
				}
				if(level1.players[i].credits < 0)
				{
					level1.players[i].credits = level1.players[i].previousCredits;
				}
				if (level1.players[i].influencePoints < 0)
				{
					level1.players[i].influencePoints = level1.players[i].previousInfluencePoints;
				}
			}
			// Sub-system updates apply to battle markers, and to planets inside a solar system.
			for (int i = 0; i < ActiveObjects.Count; i++)
			{
                if (ActiveObjects[i].typeOfObject == "battleMarker" || (ActiveObjects[i].typeOfObject == "planet" && ActiveObjects[i].currentSystem.isSolarSystem))
				{
					bool CanCreate = true;
                    // A battle marker qualifies only if it is not finished and no solar system's
                    // current battle is a different battle marker, compared by id.
                    if (ActiveObjects[i].typeOfObject == "battleMarker")
                    {
						BattleMarker BM = (BattleMarker)ActiveObjects[i];
                        if(BM.battleFinished)
                        {
							CanCreate = false;
                        }
                        for (int j = 0; j < level1.solarSystems.Count; j++)
						{
							if (level1.solarSystems[j].isSolarSystem && level1.solarSystems[j].currentBattle != null  && level1.solarSystems[j].currentBattle.isBattleMarker
                                && level1.solarSystems[j].currentBattle.battleMarker.id != BM.id)
							{
								CanCreate = false;
							}
						}
					}
					else
					{
						// A planet qualifies only if no solar system's current battle is a battle
						// at a different celestial body.
						for (int j = 0; j < level1.solarSystems.Count; j++)
						{
							if (level1.solarSystems[j].isSolarSystem && level1.solarSystems[j].currentBattle != null && !level1.solarSystems[j].currentBattle.isBattleMarker
                                && level1.solarSystems[j].currentBattle.celestialBody.id != ActiveObjects[i].id)
							{
								CanCreate = false;
							}
						}
					}
					
					// Even when it qualifies, UpdateSubSystem runs only for objects that have a
					// sub-system and are outside systemID 0. The pause flag is not checked here.
					if (ActiveObjects[i].currentSystem.systemID != 0 && ActiveObjects[i].hasSubSystem)
					{
						if(CanCreate)
						{
                            ActiveObjects[i].UpdateSubSystem(gameTime);
						}
					}
				}
			}

            // A battle that is finished, or has no players left, is detached from the viewed
            // system. FindSolarSystemWithIndex is called again on every access, and it returns the
            // same index each time because nothing in between changes the visible system.
            if(FindSolarSystemWithIndex(level1.visibleSystem) != -1 && level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].currentBattle != null)
            {
                if (level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].currentBattle.battleFinished)
                {
					level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].currentBattle = null;
				}
                else if(level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].currentBattle.players.Count == 0)
                {
					level1.solarSystems[FindSolarSystemWithIndex(level1.visibleSystem)].currentBattle = null;
				}
			}

			// collidedObjectIDs is cleared for every object, including those in paused systems,
			// before any collision pass. IDs recorded this frame are therefore not mixed with last
			// frame's.
			for (int i = 0; i < ActiveObjects.Count; i++)
            {
				ActiveObjects[i].collidedObjectIDs.Clear();
			}
			// tempNumChecks restarts at 0 on each call. collidedThisUpdate is cleared just before
			// each object's own collision pass.
			tempNumChecks = 0;
			for (int i = 0; i < ActiveObjects.Count; i++)
			{
                if (!ActiveObjects[i].currentSystem.systemPaused && ActiveObjects[i].currentSystem.systemID != 0)
                {
					ActiveObjects[i].collidedThisUpdate = false;
					ActiveObjects[i].UpdateCollisions(gameTime);
				}
			}

			// UpdateAfterCollisions runs in a second loop, so each object sees the results of
			// every collision pass, not only those of objects earlier in the list.
			for (int i = 0; i < ActiveObjects.Count; i++)
			{
				if (!ActiveObjects[i].currentSystem.systemPaused && ActiveObjects[i].currentSystem.systemID != 0)
				{
					ActiveObjects[i].UpdateAfterCollisions(gameTime);
				}
			}
			// Selections are pruned again, using the same index-reset scan as before.
			for (int i = 0; i < selectedObjects.Count; i++)
			{
				if (FindObjectWithIndex(selectedObjects[i]) == -1)
				{
					selectedObjects.RemoveAt(i);
					i = 0;
				}
			}
			for (int i = selectedEnemyObjects.Count - 1; i >= 0; i--)
			{
				if (FindObjectWithIndex(selectedEnemyObjects[i]) == -1)
				{
					selectedEnemyObjects.RemoveAt(i);
				}
			}

			// In a paused system that has battle events and no docked fleets, projectiles and
			// sprite effects are discarded rather than frozen. Both lists are scanned back to
			// front for safe removal.
			for (int i = ActiveProjectiles.Count - 1; i >= 0; i--)
			{
				if (ActiveProjectiles[i].currentSystem.systemPaused && ActiveProjectiles[i].currentSystem.associatedBattleEvents.Count > 0 && ActiveProjectiles[i].currentSystem.dockedFleets.Count == 0)
				{
					ActiveProjectiles.RemoveAt(i);
				}
			}
			for (int i = ActiveSpriteEffects.Count - 1; i >= 0; i--)
			{
				if (ActiveSpriteEffects[i].currentSystem.systemPaused && ActiveSpriteEffects[i].currentSystem.associatedBattleEvents.Count > 0 && ActiveSpriteEffects[i].currentSystem.dockedFleets.Count == 0)
				{
					ActiveSpriteEffects.RemoveAt(i);
				}
			}

			// Projectiles and sprite effects move only in running systems.
			for (int i = 0; i < ActiveProjectiles.Count; i++)
			{
				if (!ActiveProjectiles[i].currentSystem.systemPaused)
				{
					ActiveProjectiles[i].Update(gameTime);
				}
			}
			foreach (SpriteEffect spriteOb in ActiveSpriteEffects)
			{
				if (!spriteOb.currentSystem.systemPaused)
				{
					spriteOb.Update(gameTime);
				}
			}
			// Sound effects follow a separate rule: they update when the game is not globally
			// paused, or when their system's ID equals systemNotPaused.
			foreach (SpriteEffect spriteOb in ActiveSoundEffects)
			{
				if (!MainPaused || systemNotPaused == spriteOb.currentSystem.systemID)
				{
					spriteOb.Update(gameTime);
				}
			}

			// Object grids of running systems are refreshed after all movement and before the
			// projectile pass queries them, so FindObjectsInRange sees this frame's positions.
			// This loop starts at index 0.
			for (int i = 0; i < level1.solarSystems.Count; i++)
			{
				if (!level1.solarSystems[i].systemPaused && level1.solarSystems[i].systemID != 0)
				{
					level1.solarSystems[i].objectGrid.Update();
					for (int j = 0; j < level1.solarSystems[i].extraObjectGrids.Count; j++)
					{
						level1.solarSystems[i].extraObjectGrids[j].Update();
					}
				}
			}

			// Per-projectile hit resolution. Projectiles in paused systems, or with currentLife
			// still below uncollidableUntilTime, are skipped entirely. Any explosions created here
			// go to explosionProjectiles, because adding to ActiveProjectiles while this foreach
			// walks it would throw.
			foreach (Projectile projectile in ActiveProjectiles)
			{
				if (!projectile.currentSystem.systemPaused && projectile.currentLife >= projectile.uncollidableUntilTime)
				{
					List<GameObject> nearbyObjects = new List<GameObject>();
					// checkTime starts as the frame time in seconds. When an asteroid cache
					// exists, or its timer sits at exactly 0, checkTime becomes the cache age in
					// milliseconds, capped at 250. For example, astNearPTimeMax 0.5 with
					// astNearPTimer 0.3 gives 200.
					float checkTime = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
					if (projectile.astNearProjectile.Count > 0 || projectile.astNearPTimer == 0)
					{
						checkTime = (projectile.astNearPTimeMax - projectile.astNearPTimer) * 1000;
						if (checkTime > 250)
						{
							checkTime = 250;
						}
					}
					// The asteroid cache timer counts down every frame, whether or not the
					// projectile hits asteroids.
					projectile.astNearPTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
					// Half-width of the search box. With size 2, speed 100 and checkTime 0.016, it
					// is 200 + 50000 + 0.016 × 10 × 0.35 × 100, about 50205.6. At the 250 ms cap,
					// the speed term grows to 875 × speed.
					float searchRange = projectile.size * 100 + 50000 + checkTime * 10 * 0.35f * projectile.speed;

					// A superLaserExplosionObject detonates at once. It spawns four unowned
					// PlasmaExplosions of size 100, 200, 250 and 500, whose initialized damage is
					// multiplied by 2000, 200, 100 and 5, so the smallest ring hits hardest.
					if (projectile.projectileType == "superLaserExplosionObject")
					{
						PlasmaExplosion laserExplosion = new PlasmaExplosion();
						laserExplosion.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						laserExplosion.owner = "none";
						laserExplosion.currentSystem = projectile.currentSystem;
						laserExplosion.size = 100;
						laserExplosion.damage *= 2000;
						explosionProjectiles.Add(laserExplosion);
						laserExplosion = new PlasmaExplosion();
						laserExplosion.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						laserExplosion.owner = "none";
						laserExplosion.currentSystem = projectile.currentSystem;
						laserExplosion.size = 200;
						laserExplosion.damage *= 200;
						explosionProjectiles.Add(laserExplosion);
						laserExplosion = new PlasmaExplosion();
						laserExplosion.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						laserExplosion.owner = "none";
						laserExplosion.currentSystem = projectile.currentSystem;
						laserExplosion.size = 250;
						laserExplosion.damage *= 100;
						explosionProjectiles.Add(laserExplosion);
						laserExplosion = new PlasmaExplosion();
						laserExplosion.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						laserExplosion.owner = "none";
						laserExplosion.currentSystem = projectile.currentSystem;
						laserExplosion.size = 500;
						laserExplosion.damage *= 5;
						explosionProjectiles.Add(laserExplosion);
						// Setting currentLife to lifespan expires the projectile. This blocks
						// further hits in the checks below, and the expiry pass removes it later
						// in this call.
						projectile.currentLife = projectile.lifespan;
					}
					// A microwaveExplosionObject spawns one StunExplosion of size 1500 with damage
					// 0 and expires in the same way.
					if (projectile.projectileType == "microwaveExplosionObject")
					{
						StunExplosion stunEffect = new StunExplosion();
						stunEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						stunEffect.owner = "none";
						stunEffect.currentSystem = projectile.currentSystem;
						stunEffect.size = 1500;
						stunEffect.damage = 0;
						explosionProjectiles.Add(stunEffect);
						projectile.currentLife = projectile.lifespan;
					}

					// An axis-aligned cube with sides of twice searchRange, centered on the
					// projectile. The asteroid query and the grid queries below share it.
					BoundingBox searchBox = new BoundingBox(projectile.position - new Vector3(searchRange, searchRange, searchRange), projectile.position + new Vector3(searchRange, searchRange, searchRange));
					// Asteroid hits use the quadtree. The result is cached in astNearProjectile
					// and reused while astNearPTimer is positive; otherwise the quadtree is
					// queried again and the timer restarts at astNearPTimeMax.
					if (projectile.hitsAsteroids)
					{
						if (projectile.astNearPTimer > 0)
						{
							nearbyObjects = projectile.astNearProjectile;
						}
						else
						{
							nearbyObjects = projectile.currentSystem.objectQuadTree.QueryRange(searchBox);
							projectile.astNearProjectile = nearbyObjects;
							projectile.astNearPTimer = projectile.astNearPTimeMax;
						}
						for (int j = 0; j < nearbyObjects.Count; j++)
						{
							bool ignoreTarget = false;
							// Drone projectiles ignore asteroids and scrap.
							if (projectile.typeOfObject == "hangarDrone" || projectile.typeOfObject == "assaultDrone")
							{
								if (nearbyObjects[j].typeOfObject == "asteroid" || nearbyObjects[j].typeOfObject == "scrap")
								{
									ignoreTarget = true;
								}
							}
							// Casts a ray from the current position back along the path, against a
							// sphere of the two radii combined. A hit counts only if it lies
							// within the distance travelled since lastPosition, so only objects
							// crossed during this frame's step register.
							if (nearbyObjects[j].currentHealth > 0 && projectile.usesRay && !ignoreTarget && projectile.currentLife < projectile.lifespan && projectile.collidable)
							{
								Ray ray = new Ray();
								ray.Direction = -projectile.direction;
								ray.Position = projectile.position;
								// A modelRadius of 0 means it has not been computed yet. It is
								// derived from a mesh bounding sphere scaled by 100 × size; each
								// mesh overwrites the value, so the last mesh decides. A radius of
								// 5 at size 2 gives 1000.
								if (nearbyObjects[j].modelRadius == 0)
								{
									for (int k = 0; k < nearbyObjects[j].getObjectModel().Meshes.Count; k++)
									{
										nearbyObjects[j].modelRadius = nearbyObjects[j].getObjectModel().Meshes[k].BoundingSphere.Radius * 100 * nearbyObjects[j].size;
									}
								}
								if (projectile.modelRadius == 0)
								{
									for (int k = 0; k < projectile.getObjectModel().Meshes.Count; k++)
									{
										projectile.modelRadius = projectile.getObjectModel().Meshes[k].BoundingSphere.Radius * 100 * projectile.size;
									}
								}
								float? hitDistance = ray.Intersects(new BoundingSphere { Center = nearbyObjects[j].position, Radius = nearbyObjects[j].modelRadius + projectile.modelRadius });
								if (hitDistance.HasValue)
								{
									// A single-target projectile stops on its first hit. With an
									// engine trail it becomes invisible, stationary and
									// uncollidable without being expired; without a trail it gets
									// currentLife = lifespan. A multi-target projectile instead
									// skips any object already in projectileHitTargets at the same
									// position.
									if (hitDistance <= Vector3.Distance(projectile.position, projectile.lastPosition))
									{
										bool canHit = true;
										if (!projectile.hitsMultipleTargets)
										{
											if (projectile.hasEngineTrail)
											{
												projectile.displaySize = 0;
												projectile.collidable = false;
												projectile.speed = 0;
												projectile.UpdateForEngineTrails();
												projectile.hasCollided = true;
											}
											else
											{
												projectile.currentLife = projectile.lifespan;
												projectile.hasCollided = true;
											}
										}
										else
										{
											for (int k = 0; k < projectile.projectileHitTargets.Count; k++)
											{
												if (projectile.projectileHitTargets[k].position == nearbyObjects[j].position)
												{
													canHit = false;
												}
											}
											if (canHit)
											{
												projectile.projectileHitTargets.Add(nearbyObjects[j]);
											}
										}
										if (canHit)
										{
											// Damage is applied with the projectile's current and
											// previous positions. The hit counter and a hit-effect
											// explosion follow for every accepted hit.
											nearbyObjects[j].ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
											if (nearbyObjects[j].visible)
											{
												float cameraDistance = Vector3.Distance(nearbyObjects[j].position, cameraPosition);
												// A visible object destroyed within
												// effectsViewSlider of the camera has its health
												// clamped to 0. It gets three dark-cloud effects
												// with random rotations and directions, zero speed
												// and five times the normal lifespan.
												if (cameraDistance < gameSettings.effectsViewSlider && nearbyObjects[j].currentHealth <= 0)
												{
													nearbyObjects[j].currentHealth = 0;
													Vector3 rotations = Vector3.Zero;
													for (int k = 0; k < 3; k++)
													{
														rotations = new Vector3((float)gameRand.Next(0, 360), (float)gameRand.Next(0, 360), (float)gameRand.Next(0, 360));
														SpriteEffectDarkClouds darkCloudEffect = new SpriteEffectDarkClouds();
														ActiveSpriteEffects.Add(darkCloudEffect);
														darkCloudEffect.damage = 0;
														darkCloudEffect.Initialize(this, Content, GraphicsDevice, nearbyObjects[j].position, rotations, 0);
														darkCloudEffect.currentSystem = nearbyObjects[j].currentSystem;
														darkCloudEffect.explode = true;
														darkCloudEffect.direction = new Vector3((float)gameRand.Next(-360, 360), (float)gameRand.Next(-360, 360), (float)gameRand.Next(-360, 360));
														darkCloudEffect.speed = 0;
														darkCloudEffect.counter = 0;
														darkCloudEffect.lifespan *= 5;
														darkCloudEffect.explodeRate *= 1;
													}
												}
											}
											// The hit object's size becomes the cube root of its
											// remaining health: 8000 health gives about 20, and 0
											// gives size 0.
											nearbyObjects[j].size = (float)Math.Pow(nearbyObjects[j].currentHealth, 0.333333f);
											numProjectilesHit++;
											ProjectileHitEffects hitEffects = new ProjectileHitEffects();
											hitEffects.SpawnExplosion(this, nearbyObjects[j], projectile);
										}
									}
								}
							}
						}
					}

					// The candidate list for ray projectiles is rebuilt at most every 0.2 seconds,
					// through rayCountdown. In between, the cached rayCollisions list is reused.
					if (projectile.usesRay && projectile.collidable)
					{
						if (projectile.rayCountdown <= 0)
						{
							nearbyObjects = projectile.currentSystem.objectGrid.FindObjectsInRange(searchBox);
							// When the grid query misses the intended target, it is appended from
							// ActiveObjects, so that target stays a candidate while it exists.
							// Setting j to Count ends the search at the first match.
							if (projectile.intendedTargetID != -1)
							{
								bool targetFound = false;
								for (int j = 0; j < nearbyObjects.Count; j++)
								{
									if (nearbyObjects[j].id == projectile.intendedTargetID)
									{
										targetFound = true;
										j = nearbyObjects.Count;
									}
								}
								if (!targetFound)
								{
									int targetIndex = FindObjectWithIndex(projectile.intendedTargetID);
									if (targetIndex != -1)
									{
										nearbyObjects.Add(ActiveObjects[targetIndex]);
									}
								}
							}
							// Objects whose IDs are in the projectile's collidedObjectIDs are
							// removed from the candidates. The inner scan runs back to front so
							// RemoveAt doesn't skip entries.
							for (int j = 0; j < projectile.collidedObjectIDs.Count; j++)
							{
								for (int k = nearbyObjects.Count - 1; k >= 0; k--)
								{
									if (nearbyObjects[k].id == projectile.collidedObjectIDs[j])
									{
										nearbyObjects.RemoveAt(k);
									}
								}
							}
							// Broad-phase filter. It keeps celestial bodies and objects whose
							// owner is not allied with the projectile's owner. Each one is tested
							// with a ray cast backward from lastPosition against an enlarged
							// sphere.
							List<GameObject> rayHits = new List<GameObject>();
							for (int j = 0; j < nearbyObjects.Count; j++)
							{
								if (nearbyObjects[j] != null)
								{
									if (nearbyObjects[j].isCelestialBody || level1.getPlayersRelationship(nearbyObjects[j].owner, projectile.owner) != "allies")
									{
										Ray ray = new Ray();
										ray.Direction = -projectile.direction;
										ray.Position = projectile.lastPosition;
										BoundingSphere hitSphere = new BoundingSphere();
										hitSphere.Center = nearbyObjects[j].position;
										// The enlarged radius is 4 × modelRadius plus the
										// projectile radius. With modelRadius 100 and a projectile
										// radius of 10, it is 410, scaled to 164 for a
										// CommandCenter and 61.5 for a CommandOutpost.
										hitSphere.Radius = nearbyObjects[j].modelRadius * 4 + projectile.modelRadius;
										if (nearbyObjects[j].typeOfObject == "CommandCenter")
										{
											hitSphere.Radius = hitSphere.Radius * 0.4f;
										}
										if (nearbyObjects[j].typeOfObject == "CommandOutpost")
										{
											hitSphere.Radius = hitSphere.Radius * 0.15f;
										}
										// Groups always use the 4 × radius sphere, or the pulled
										// radius when a member is pulled away or far from the
										// center. This replaces any type scaling above.
										if (nearbyObjects[j].isGroup)
										{
											hitSphere.Radius = nearbyObjects[j].modelRadius * 4 + projectile.modelRadius;
											if (nearbyObjects[j].groupMemberPulled || nearbyObjects[j].hasUnitFarFromCenter)
											{
												hitSphere.Radius = nearbyObjects[j].pulledModelRadius * 4 + projectile.modelRadius;
											}
										}
										if (ray.Intersects(hitSphere).HasValue)
										{
											// Objects with several hit spheres pass only if a ray
											// in either direction meets one of their sub-spheres.
											// Setting k to Count stops at the first one met.
											if (nearbyObjects[j].hasMultipleHitSpheres)
											{
												bool sphereHit = false;
												for (int k = 0; k < nearbyObjects[j].multipleHitSpheres.Count; k++)
												{
													hitSphere = new BoundingSphere();
													Matrix rotation;
													if (nearbyObjects[j].currentMatrixUpdated)
													{
														rotation = nearbyObjects[j].currentRotMatrix;
													}
													else
													{
														rotation = Matrix.CreateFromYawPitchRoll(nearbyObjects[j].directionRadians.Y, nearbyObjects[j].directionRadians.X, nearbyObjects[j].directionRadians.Z);
													}
													// Sub-sphere centers are offsets rotated by
													// currentRotMatrix when currentMatrixUpdated is set.
													// Otherwise a yaw-pitch-roll matrix built from
													// directionRadians is used, with Y as yaw, X as
													// pitch and Z as roll.
													hitSphere.Center = nearbyObjects[j].position + Vector3.Transform(nearbyObjects[j].multipleHitSpheres[k].Center, rotation);
													hitSphere.Radius = nearbyObjects[j].multipleHitSpheres[k].Radius + projectile.modelRadius;
													ray.Direction = projectile.direction;
													if (ray.Intersects(hitSphere).HasValue)
													{
														sphereHit = true;
														k = nearbyObjects[j].multipleHitSpheres.Count;
													}
													ray.Direction = -projectile.direction;
													if (ray.Intersects(hitSphere).HasValue)
													{
														sphereHit = true;
														k = nearbyObjects[j].multipleHitSpheres.Count;
													}
												}
												if (sphereHit)
												{
													rayHits.Add(nearbyObjects[j]);
												}
											}
											else
											{
												rayHits.Add(nearbyObjects[j]);
											}
										}
										else if (nearbyObjects[j].id == projectile.intendedTargetID && nearbyObjects[j].isGroup)
										{
											if (nearbyObjects[j].hasUnitFarFromCenter || nearbyObjects[j].groupMemberPulled)
											{
												rayHits.Add(nearbyObjects[j]);
											}
										}
									}
								}
							}
							// The filtered list is cached and also used directly. Later removals
							// from nearbyObjects in this frame therefore also shorten
							// projectile.rayCollisions.
							projectile.rayCollisions = rayHits;
							nearbyObjects = projectile.rayCollisions;
							projectile.rayCountdown = 0.2f;
						}
						else
						{
							nearbyObjects = projectile.rayCollisions;
						}
					}
					else if (projectile.rayCountdown <= 0)
					{
						nearbyObjects = projectile.currentSystem.objectGrid.FindObjectsInRange(searchBox);
						if (projectile.intendedTargetID != -1)
						{
							bool targetFound = false;
							for (int j = 0; j < nearbyObjects.Count; j++)
							{
								if (nearbyObjects[j].id == projectile.intendedTargetID)
								{
									targetFound = true;
									j = nearbyObjects.Count;
								}
							}
							if (!targetFound)
							{
								int targetIndex = FindObjectWithIndex(projectile.intendedTargetID);
								if (targetIndex != -1)
								{
									nearbyObjects.Add(ActiveObjects[targetIndex]);
								}
							}
						}
						projectile.rayCollisions = nearbyObjects;
						projectile.rayCountdown = 0.2f;
					}
					else
					{
						nearbyObjects = projectile.rayCollisions;
					}
					// Counted down after the cache decision, so a refresh sets the countdown to
					// 0.2 and this frame's time is then subtracted from it.
					projectile.rayCountdown -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

					// Multi-target projectiles drop candidates they have already hit. Asteroids
					// and scrap are matched by position; other objects by ID, unless the earlier
					// hit was a group member. The scan runs back to front for safe removal.
					if (projectile.hitsMultipleTargets)
					{
						for (int j = nearbyObjects.Count - 1; j >= 0; j--)
						{
							bool notHitYet = true;
							for (int k = 0; k < projectile.projectileHitTargets.Count; k++)
							{
								if (projectile.projectileHitTargets[k].typeOfObject == "asteroid" || projectile.projectileHitTargets[k].typeOfObject == "scrap")
								{
									if (projectile.projectileHitTargets[k].position == nearbyObjects[j].position)
									{
										notHitYet = false;
									}
								}
								else if (projectile.projectileHitTargets[k].id == nearbyObjects[j].id && !projectile.projectileHitTargets[k].isInGroup)
								{
									notHitYet = false;
								}
							}
							if (!notHitYet)
							{
								nearbyObjects.RemoveAt(j);
							}
						}
					}

					// Narrow-phase ray test for each candidate, back to front. Only live,
					// collidable projectiles apply. The ray starts at the current position and
					// points back along the path.
					for (int j = nearbyObjects.Count - 1; j >= 0; j--)
					{
						if (projectile.usesRay)
						{
							GameObject target = nearbyObjects[j];
							if (target.isCelestialBody || level1.getPlayersRelationship(target.owner, projectile.owner) != "allies")
							{
								if (projectile.currentLife < projectile.lifespan && projectile.collidable)
								{
									// target.boundingSphere is refreshed as a side effect of this
									// test.
									target.boundingSphere = new BoundingSphere(target.position, target.modelRadius);
									Ray ray = new Ray();
									ray.Direction = -projectile.direction;
									ray.Position = projectile.position;
									bool insideSphere = false;
									BoundingSphere hitSphere = new BoundingSphere();
									hitSphere.Center = target.position;
									// Here the sphere is the plain radius sum, with the same
									// CommandCenter and CommandOutpost scaling; groups use the 4 ×
									// or pulled radius instead.
									hitSphere.Radius = target.modelRadius + projectile.modelRadius;
									if (target.typeOfObject == "CommandCenter")
									{
										hitSphere.Radius = hitSphere.Radius * 0.4f;
									}
									if (target.typeOfObject == "CommandOutpost")
									{
										hitSphere.Radius = hitSphere.Radius * 0.15f;
									}
									if (target.isGroup)
									{
										hitSphere.Radius = target.modelRadius * 4 + projectile.modelRadius;
										if (target.groupMemberPulled || target.hasUnitFarFromCenter)
										{
											hitSphere.Radius = target.pulledModelRadius * 4 + projectile.modelRadius;
											target.boundingSphere = new BoundingSphere(target.position, target.pulledModelRadius);
										}
									}
									float? hitDistance = ray.Intersects(hitSphere);
									float? sphereDistance = null;
									float? closestDistance = null;
									// For several hit spheres, hitDistance becomes the nearest
									// intersection over all sub-spheres in both ray directions, or
									// null if none is met. insideSphere is set when the projectile
									// center lies within any sub-sphere.
									if (target.hasMultipleHitSpheres)
									{
										for (int k = 0; k < target.multipleHitSpheres.Count; k++)
										{
											hitSphere = new BoundingSphere();
											Matrix rotation;
											if (target.currentMatrixUpdated)
											{
												rotation = target.currentRotMatrix;
											}
											else
											{
												rotation = Matrix.CreateFromYawPitchRoll(target.directionRadians.Y, target.directionRadians.X, target.directionRadians.Z);
											}
											hitSphere.Center = target.position + Vector3.Transform(target.multipleHitSpheres[k].Center, rotation);
											hitSphere.Radius = target.multipleHitSpheres[k].Radius + projectile.modelRadius;
											if (hitSphere.Radius > Vector3.Distance(projectile.position, hitSphere.Center))
											{
												insideSphere = true;
											}
											ray.Direction = projectile.direction;
											sphereDistance = ray.Intersects(hitSphere);
											if (sphereDistance.HasValue)
											{
												if (!closestDistance.HasValue)
												{
													closestDistance = sphereDistance;
												}
												else if (sphereDistance < closestDistance)
												{
													closestDistance = sphereDistance;
												}
											}
											ray.Direction = -projectile.direction;
											sphereDistance = ray.Intersects(hitSphere);
											if (sphereDistance.HasValue)
											{
												if (!closestDistance.HasValue)
												{
													closestDistance = sphereDistance;
												}
												else if (sphereDistance < closestDistance)
												{
													closestDistance = sphereDistance;
												}
											}
										}
										hitDistance = closestDistance;
									}
									else if (hitSphere.Radius > Vector3.Distance(projectile.position, hitSphere.Center))
									{
										insideSphere = true;
									}
									else if (target.id == projectile.intendedTargetID && target.isGroup)
									{
										if (target.hasUnitFarFromCenter || target.groupMemberPulled)
										{
											insideSphere = true;
											hitDistance = 1f;
										}
									}
									// A hit needs an intersection within 1.5 times this frame's
									// travel (a step of 200 allows 300), or the projectile inside
									// the sphere. Either way hitDistance must have a value. For a
									// spread-out intended group it was forced to 1, so that case
									// always passes.
									if (hitDistance.HasValue)
									{
										if (hitDistance <= Vector3.Distance(projectile.position, projectile.lastPosition) * 1.5f || insideSphere)
										{
											// Group targets are resolved member by member. A
											// member already hit, matched by both id and
											// groupMemberID, is skipped.
											if (target.isGroup)
											{
												for (int k = 0; k < target.selectionObjects.Count; k++)
												{
													GameObject member = target.selectionObjects[k];
													bool alreadyHit = false;
													for (int m = 0; m < projectile.projectileHitTargets.Count; m++)
													{
														if (member.id == projectile.projectileHitTargets[m].id && member.groupMemberID == projectile.projectileHitTargets[m].groupMemberID)
														{
															alreadyHit = true;
														}
													}
													// Only members behind or level with the projectile
													// along its heading are tested. With direction
													// (1,0,0) and the projectile at x = 100, a member at
													// x = 80 gives a dot product of -20 and is tested;
													// one at x = 120 is skipped. Each tested member
													// needs its own sphere hit within 1.5 × travel.
													if (!alreadyHit && Vector3.Dot(member.position - projectile.position, projectile.direction) <= 0 && projectile.currentLife < projectile.lifespan)
													{
														member.boundingSphere = new BoundingSphere(member.position, member.modelRadius);
														float? memberDistance = ray.Intersects(new BoundingSphere { Center = member.position, Radius = member.modelRadius + projectile.modelRadius });
														if (memberDistance.HasValue && memberDistance <= Vector3.Distance(projectile.position, projectile.lastPosition) * 1.5f)
														{
															// A wormholeEntrance switches the projectile into
															// warp toward the entrance's position and makes it
															// uncollidable, without expiring it.
															if (target.typeOfObject == "wormholeEntrance")
															{
																projectile.warpProjectileActive = true;
																projectile.warpProjectileTarget = target.position;
																projectile.collidable = false;
															}
															else if (!projectile.hitsMultipleTargets)
															{
																if (projectile.hasEngineTrail)
																{
																	projectile.displaySize = 0;
																	projectile.collidable = false;
																	projectile.speed = 0;
																	projectile.UpdateForEngineTrails();
																	projectile.hasCollided = true;
																}
																else
																{
																	projectile.currentLife = projectile.lifespan;
																	projectile.hasCollided = true;
																}
															}
															else
															{
																projectile.projectileHitTargets.Add(member);
															}
															// wasAlive is read before damage. lastHitObj, which
															// the death pass uses for kill credit, is therefore
															// set only by the hit that takes health from above 0
															// to 0 or below.
															bool wasAlive = member.currentHealth > 0;
															// A stunExplosion disables both the whole group and
															// the hit member for 10.
															if (projectile.projectileType == "stunExplosion")
															{
																target.isDisabled = true;
																target.disabledTimer = 10;
																member.isDisabled = true;
																member.disabledTimer = 10;
															}
															member.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
															member.hitDuration = projectile.damage;
															// In this path attackedTimer is set even when the
															// projectile has no owner object. The attacker ID
															// and the alarm for same-owner neighbours within
															// 100000 units need an owner object.
															target.attackedTimer = 10;
															if (projectile.ownerObject != null)
															{
																target.attacker = projectile.ownerObject.id;
																for (int n = 0; n < target.nearbyObjects.Count; n++)
																{
																	if (Vector3.Distance(target.position, target.nearbyObjects[n].position) < 100000 && target.owner == target.nearbyObjects[n].owner)
																	{
																		target.nearbyObjects[n].attacker = target.attacker;
																		target.nearbyObjects[n].neighborAttackedTimer = 10;
																	}
																}
															}
															if (member.currentHealth <= 0 && wasAlive)
															{
																member.lastHitObj = projectile;
															}
															ProjectileHitEffects hitEffects = new ProjectileHitEffects();
															hitEffects.SpawnExplosion(this, member, projectile);
														}
													}
												}
											}
											else
											{
												// A non-group target stops single-target
												// projectiles. It also stops multi-target ones that
												// cannot pass through several celestial bodies, when
												// the target is a celestial body. Other multi-target
												// projectiles record the target and continue.
												if (!projectile.hitsMultipleTargets || (projectile.hitsMultipleTargets && !projectile.hitsMultipleCelestialBodies && target.isCelestialBody))
												{
													if (target.typeOfObject == "wormholeEntrance")
													{
														projectile.warpProjectileActive = true;
														projectile.warpProjectileTarget = target.position;
														projectile.collidable = false;
													}
													else if (projectile.hasEngineTrail)
													{
														projectile.displaySize = 0;
														projectile.collidable = false;
														projectile.speed = 0;
														projectile.UpdateForEngineTrails();
														projectile.hasCollided = true;
													}
													else
													{
														projectile.currentLife = projectile.lifespan;
														projectile.hasCollided = true;
													}
												}
												else
												{
													projectile.projectileHitTargets.Add(target);
												}
												// For a CommandShip, a hit can land on a building
												// module instead of the hull.
												bool moduleHit = false;
												if (target.typeOfObject == "CommandShip")
												{
													CommandShip commandShip = (CommandShip)target;
													BuildingModule hitModule = null;
													float? moduleDistance = null;
													float closestModuleDistance = -1;
													// closestModuleDistance starts as the distance from
													// the projectile to the nearest rotated hit-sphere
													// center. This rotation is always built from
													// directionRadians.
													for (int k = 0; k < commandShip.multipleHitSpheres.Count; k++)
													{
														Matrix rotation = Matrix.CreateFromYawPitchRoll(target.directionRadians.Y, target.directionRadians.X, target.directionRadians.Z);
														float sphereCenterDistance = Vector3.Distance(target.position + Vector3.Transform(target.multipleHitSpheres[k].Center, rotation), projectile.position);
														if (closestModuleDistance == -1 || sphereCenterDistance < closestModuleDistance)
														{
															closestModuleDistance = sphereCenterDistance;
														}
													}
													// Among modules whose sphere the backward ray meets,
													// the module chosen is one with a supporting module
													// nearer than the current best distance. The best
													// distance tightens with each choice, and a module
													// with no supporting modules is never picked.
													for (int k = 0; k < commandShip.shipBuildingModules.Count; k++)
													{
														BoundingSphere moduleSphere = new BoundingSphere();
														moduleSphere.Center = commandShip.shipBuildingModules[k].position;
														moduleSphere.Radius = commandShip.shipBuildingModules[k].modelRadius + projectile.modelRadius;
														moduleDistance = ray.Intersects(moduleSphere);
														if (moduleDistance.HasValue)
														{
															for (int m = 0; m < commandShip.shipBuildingModules[k].supportingModules.Count; m++)
															{
																float supportDistance = Vector3.Distance(commandShip.shipBuildingModules[k].supportingModules[m].position, projectile.position);
																if (closestModuleDistance == -1 || supportDistance < closestModuleDistance)
																{
																	hitModule = commandShip.shipBuildingModules[k];
																	closestModuleDistance = supportDistance;
																}
															}
														}
													}
													// When a module is picked, it takes the damage, the
													// alarm, the stun and the kill credit. moduleHit
													// then keeps the ship hull from being damaged by the
													// same hit.
													if (hitModule != null)
													{
														moduleHit = true;
														bool wasAlive = hitModule.currentHealth > 0;
														hitModule.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
														hitModule.hitDuration = projectile.damage;
														hitModule.attackedTimer = 10;
														if (projectile.ownerObject != null)
														{
															hitModule.attacker = projectile.ownerObject.id;
															for (int m = 0; m < hitModule.nearbyObjects.Count; m++)
															{
																if (Vector3.Distance(hitModule.position, hitModule.nearbyObjects[m].position) < 100000 && hitModule.owner == hitModule.nearbyObjects[m].owner)
																{
																	hitModule.nearbyObjects[m].attacker = hitModule.attacker;
																	hitModule.nearbyObjects[m].neighborAttackedTimer = 10;
																}
															}
														}
														if (projectile.projectileType == "stunExplosion")
														{
															hitModule.isDisabled = true;
															hitModule.disabledTimer = 10;
														}
														if (hitModule.currentHealth <= 0 && wasAlive)
														{
															hitModule.lastHitObj = projectile;
														}
													}
												}
												// For defensePlatform1 the best distance starts at
												// the distance to the platform center. A chosen
												// module is damaged, but moduleHit stays false, so
												// the platform itself also takes the same damage
												// below.
												if (target.typeOfObject == "defensePlatform1")
												{
													DefensePlatform1 platform = (DefensePlatform1)target;
													BuildingModule hitModule = null;
													float? moduleDistance = null;
													float closestModuleDistance = Vector3.Distance(target.position, projectile.position);
													for (int k = 0; k < platform.shipBuildingModules.Count; k++)
													{
														BoundingSphere moduleSphere = new BoundingSphere();
														moduleSphere.Center = platform.shipBuildingModules[k].position;
														moduleSphere.Radius = platform.shipBuildingModules[k].modelRadius + projectile.modelRadius;
														moduleDistance = ray.Intersects(moduleSphere);
														if (moduleDistance.HasValue)
														{
															for (int m = 0; m < platform.shipBuildingModules[k].supportingModules.Count; m++)
															{
																float supportDistance = Vector3.Distance(platform.shipBuildingModules[k].supportingModules[m].position, projectile.position);
																if (closestModuleDistance == -1 || supportDistance < closestModuleDistance)
																{
																	hitModule = platform.shipBuildingModules[k];
																	closestModuleDistance = supportDistance;
																}
															}
														}
													}
													if (hitModule != null)
													{
														bool wasAlive = hitModule.currentHealth > 0;
														hitModule.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
														hitModule.hitDuration = projectile.damage;
														hitModule.attackedTimer = 10;
														if (projectile.ownerObject != null)
														{
															hitModule.attacker = projectile.ownerObject.id;
															for (int m = 0; m < hitModule.nearbyObjects.Count; m++)
															{
																if (Vector3.Distance(hitModule.position, hitModule.nearbyObjects[m].position) < 100000 && hitModule.owner == hitModule.nearbyObjects[m].owner)
																{
																	hitModule.nearbyObjects[m].attacker = hitModule.attacker;
																	hitModule.nearbyObjects[m].neighborAttackedTimer = 10;
																}
															}
														}
														if (projectile.projectileType == "stunExplosion")
														{
															hitModule.isDisabled = true;
															hitModule.disabledTimer = 10;
														}
														if (hitModule.currentHealth <= 0 && wasAlive)
														{
															hitModule.lastHitObj = projectile;
														}
													}
												}
												// Hull damage, with the same alarm and kill-credit
												// rules as above. One hit-effect explosion is
												// spawned for the target whether a module or the
												// hull was damaged.
												if (!moduleHit)
												{
													bool wasAlive = target.currentHealth > 0;
													target.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
													target.hitDuration = projectile.damage;
													target.attackedTimer = 10;
													if (projectile.ownerObject != null)
													{
														target.attacker = projectile.ownerObject.id;
														for (int m = 0; m < target.nearbyObjects.Count; m++)
														{
															if (Vector3.Distance(target.position, target.nearbyObjects[m].position) < 100000 && target.owner == target.nearbyObjects[m].owner)
															{
																target.nearbyObjects[m].attacker = target.attacker;
																target.nearbyObjects[m].neighborAttackedTimer = 10;
															}
														}
													}
													if (projectile.projectileType == "stunExplosion")
													{
														target.isDisabled = true;
														target.disabledTimer = 10;
													}
													if (target.currentHealth <= 0 && wasAlive)
													{
														target.lastHitObj = projectile;
													}
												}
												ProjectileHitEffects targetHitEffects = new ProjectileHitEffects();
												targetHitEffects.SpawnExplosion(this, target, projectile);
											}
										}
									}
								}
							}
						}
					}

					// Second hit pass, using collisionDetector, front to back over the same
					// candidates. It runs for live projectiles, and for area-of-effect ones even
					// after expiry. A single-target hit above that expired the projectile or
					// cleared collidable keeps it out of this pass, unless it is area-of-effect
					// and still collidable.
					for (int j = 0; j < nearbyObjects.Count; j++)
					{
						if (projectile.currentLife < projectile.lifespan || projectile.isAoE)
						{
							GameObject target = nearbyObjects[j];
							if (target.isCelestialBody || level1.getPlayersRelationship(target.owner, projectile.owner) != "allies")
							{
								if (projectile.collidable)
								{
									if (target.isGroup)
									{
										// A group must collide as a whole before its members are
										// checked one by one. Members already hit are skipped, and
										// expiry is checked again before each member.
										if (collisionDetector.CollidesWith(target, projectile))
										{
											for (int k = 0; k < target.selectionObjects.Count; k++)
											{
												if (projectile.currentLife < projectile.lifespan || projectile.isAoE)
												{
													GameObject member = target.selectionObjects[k];
													bool alreadyHit = false;
													for (int m = 0; m < projectile.projectileHitTargets.Count; m++)
													{
														if (member.id == projectile.projectileHitTargets[m].id && member.groupMemberID == projectile.projectileHitTargets[m].groupMemberID)
														{
															alreadyHit = true;
														}
													}
													if (!alreadyHit && collisionDetector.CollidesWith(member, projectile))
													{
														if (!projectile.hitsMultipleTargets)
														{
															if (projectile.hasEngineTrail)
															{
																projectile.displaySize = 0;
																projectile.collidable = false;
																projectile.speed = 0;
																projectile.UpdateForEngineTrails();
																projectile.hasCollided = true;
															}
															else
															{
																projectile.currentLife = projectile.lifespan;
																projectile.hasCollided = true;
															}
														}
														else
														{
															projectile.projectileHitTargets.Add(member);
														}
														bool wasAlive = member.currentHealth > 0;
														if (projectile.projectileType == "stunExplosion")
														{
															target.isDisabled = true;
															target.disabledTimer = 10;
															member.isDisabled = true;
															member.disabledTimer = 10;
														}
														member.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
														member.hitDuration = projectile.damage;
														// Here attackedTimer, the attacker ID and the
														// neighbour alarm are all applied only when the
														// projectile has an owner object.
														if (projectile.ownerObject != null)
														{
															target.attackedTimer = 10;
															target.attacker = projectile.ownerObject.id;
															for (int n = 0; n < target.nearbyObjects.Count; n++)
															{
																if (Vector3.Distance(target.position, target.nearbyObjects[n].position) < 100000 && target.owner == target.nearbyObjects[n].owner)
																{
																	target.nearbyObjects[n].attacker = target.attacker;
																	target.nearbyObjects[n].neighborAttackedTimer = 10;
																}
															}
														}
														if (member.currentHealth <= 0 && wasAlive)
														{
															member.lastHitObj = projectile;
														}
														ProjectileHitEffects hitEffects = new ProjectileHitEffects();
														hitEffects.SpawnExplosion(this, member, projectile);
													}
												}
											}
										}
									}
									else if (collisionDetector.CollidesWith(target, projectile))
									{
										if (!projectile.hitsMultipleTargets || (projectile.hitsMultipleTargets && !projectile.hitsMultipleCelestialBodies && target.isCelestialBody))
										{
											if (target.typeOfObject == "wormholeEntrance")
											{
												projectile.warpProjectileActive = true;
												projectile.warpProjectileTarget = target.position;
												projectile.collidable = false;
											}
											else if (projectile.hasEngineTrail)
											{
												projectile.displaySize = 0;
												projectile.collidable = false;
												projectile.speed = 0;
												projectile.UpdateForEngineTrails();
												projectile.hasCollided = true;
											}
											else
											{
												projectile.currentLife = projectile.lifespan;
												projectile.hasCollided = true;
											}
										}
										else
										{
											projectile.projectileHitTargets.Add(target);
										}
										bool wasAlive = target.currentHealth > 0;
										target.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
										target.hitDuration = projectile.damage;
										if (projectile.ownerObject != null)
										{
											target.attackedTimer = 10;
											target.attacker = projectile.ownerObject.id;
											for (int n = 0; n < target.nearbyObjects.Count; n++)
											{
												if (Vector3.Distance(target.position, target.nearbyObjects[n].position) < 100000 && target.owner == target.nearbyObjects[n].owner)
												{
													target.nearbyObjects[n].attacker = target.attacker;
													target.nearbyObjects[n].neighborAttackedTimer = 10;
												}
											}
										}
										if (projectile.projectileType == "stunExplosion")
										{
											target.isDisabled = true;
											target.disabledTimer = 10;
										}
										if (target.currentHealth <= 0 && wasAlive)
										{
											target.lastHitObj = projectile;
										}
										ProjectileHitEffects hitEffects = new ProjectileHitEffects();
										hitEffects.SpawnExplosion(this, target, projectile);
									}
								}
							}
						}
					}

					// Tracking projectiles also test their first listed target directly, so a hit
					// can register even when that target is missing from the cached candidates.
					if (projectile.tracking && projectile.collidable && projectile.currentLife < projectile.lifespan && projectile.targetObjects.Count > 0)
					{
						int targetIndex = FindObjectWithIndex(projectile.targetObjects[0]);
						if (targetIndex != -1)
						{
							// A tracked group is checked member by member, with the same
							// already-hit and live-projectile checks. A tracked single object goes
							// straight to collisionDetector.
							if (ActiveObjects[targetIndex].isGroup)
							{
								for (int j = 0; j < ActiveObjects[targetIndex].selectionObjects.Count; j++)
								{
									GameObject member = ActiveObjects[targetIndex].selectionObjects[j];
									bool alreadyHit = false;
									for (int m = 0; m < projectile.projectileHitTargets.Count; m++)
									{
										if (member.id == projectile.projectileHitTargets[m].id && member.groupMemberID == projectile.projectileHitTargets[m].groupMemberID)
										{
											alreadyHit = true;
										}
									}
									if (!alreadyHit && projectile.collidable && projectile.currentLife < projectile.lifespan && collisionDetector.CollidesWith(member, projectile))
									{
										if (!projectile.hitsMultipleTargets)
										{
											if (projectile.hasEngineTrail)
											{
												projectile.displaySize = 0;
												projectile.collidable = false;
												projectile.speed = 0;
												projectile.UpdateForEngineTrails();
												projectile.hasCollided = true;
											}
											else
											{
												projectile.currentLife = projectile.lifespan;
												projectile.hasCollided = true;
											}
										}
										else
										{
											projectile.projectileHitTargets.Add(member);
										}
										bool wasAlive = member.currentHealth > 0;
										member.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
										member.hitDuration = projectile.damage;
										if (projectile.ownerObject != null)
										{
											member.attackedTimer = 10;
											member.attacker = projectile.ownerObject.id;
											for (int k = 0; k < member.nearbyObjects.Count; k++)
											{
												if (Vector3.Distance(member.position, member.nearbyObjects[k].position) < 100000 && member.owner == member.nearbyObjects[k].owner)
												{
													member.nearbyObjects[k].attacker = member.attacker;
													member.nearbyObjects[k].neighborAttackedTimer = 10;
												}
											}
										}
										if (projectile.projectileType == "stunExplosion")
										{
											member.isDisabled = true;
											member.disabledTimer = 10;
										}
										if (member.currentHealth <= 0 && wasAlive)
										{
											member.lastHitObj = projectile;
										}
										ProjectileHitEffects hitEffects = new ProjectileHitEffects();
										hitEffects.SpawnExplosion(this, member, projectile);
									}
								}
							}
							else
							{
								GameObject trackedTarget = ActiveObjects[targetIndex];
								if (collisionDetector.CollidesWith(trackedTarget, projectile))
								{
									if (!projectile.hitsMultipleTargets)
									{
										if (projectile.hasEngineTrail)
										{
											projectile.displaySize = 0;
											projectile.collidable = false;
											projectile.speed = 0;
											projectile.UpdateForEngineTrails();
											projectile.hasCollided = true;
										}
										else
										{
											projectile.currentLife = projectile.lifespan;
											projectile.hasCollided = true;
										}
									}
									else
									{
										projectile.projectileHitTargets.Add(ActiveObjects[targetIndex]);
									}
									bool wasAlive = trackedTarget.currentHealth > 0;
									trackedTarget.ApplyDamage(projectile.damage, projectile.position, projectile.lastPosition, projectile);
									trackedTarget.hitDuration = projectile.damage;
									if (projectile.ownerObject != null)
									{
										trackedTarget.attackedTimer = 10;
										trackedTarget.attacker = projectile.ownerObject.id;
										for (int k = 0; k < trackedTarget.nearbyObjects.Count; k++)
										{
											if (Vector3.Distance(trackedTarget.position, trackedTarget.nearbyObjects[k].position) < 100000 && trackedTarget.owner == trackedTarget.nearbyObjects[k].owner)
											{
												trackedTarget.nearbyObjects[k].attacker = trackedTarget.attacker;
												trackedTarget.nearbyObjects[k].neighborAttackedTimer = 10;
											}
										}
									}
									if (projectile.projectileType == "stunExplosion")
									{
										trackedTarget.isDisabled = true;
										trackedTarget.disabledTimer = 10;
									}
									if (trackedTarget.currentHealth <= 0 && wasAlive)
									{
										trackedTarget.lastHitObj = projectile;
									}
									ProjectileHitEffects hitEffects = new ProjectileHitEffects();
									hitEffects.SpawnExplosion(this, trackedTarget, projectile);
								}
							}
						}
					}

					// When a superMissileC has expired during this pass, it creates a visual
					// effect and three neutral, non-ray PlasmaExplosions. Their sizes are 5, 7 and
					// 10 times the initialized size, with fixed damage of 6000, 2000 and 200.
					if (projectile.projectileType == "superMissileC" && projectile.currentLife >= projectile.lifespan)
					{
						SuperMissileCExplosion missileEffect = new SuperMissileCExplosion();
						missileEffect.Initialize(this, Content, GraphicsDevice, projectile);
						PlasmaExplosion sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 5f;
						sphereEffect.damage = 6000.0f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 7f;
						sphereEffect.damage = 2000.0f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 10f;
						sphereEffect.damage = 200.0f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
					}
					// Cluster missiles scale their three explosions from their own damage: 300
					// gives 300, 100 and 10. Size multipliers are 4, 6 and 7 here.
					if (projectile.projectileType == "clusterMissileS1" && projectile.currentLife >= projectile.lifespan)
					{
						ClusterExplosionEffect clusterEffect = new ClusterExplosionEffect();
						clusterEffect.Initialize(this, Content, GraphicsDevice, projectile);
						PlasmaExplosion sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 4f;
						sphereEffect.damage = projectile.damage;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 6f;
						sphereEffect.damage = projectile.damage / 3f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 7f;
						sphereEffect.damage = projectile.damage / 30f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
					}
					// The F variant uses the same damage split with smaller size multipliers, 2, 3
					// and 4.
					if (projectile.projectileType == "FClusterMissileS1" && projectile.currentLife >= projectile.lifespan)
					{
						ClusterExplosionEffect clusterEffect = new ClusterExplosionEffect();
						clusterEffect.Initialize(this, Content, GraphicsDevice, projectile);
						PlasmaExplosion sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 2f;
						sphereEffect.damage = projectile.damage;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 3f;
						sphereEffect.damage = projectile.damage / 3f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, projectile.position, Vector3.Zero, projectile.id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = projectile.currentSystem;
						sphereEffect.size *= 4f;
						sphereEffect.damage = projectile.damage / 30f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
					}
				}
			}
			// Explosions queued during the projectile pass join ActiveProjectiles now. Those in a
			// paused system are dropped when the queue is cleared.
			foreach (Projectile explosion in explosionProjectiles)
			{
				if (!explosion.currentSystem.systemPaused)
				{
					ActiveProjectiles.Add(explosion);
				}
			}
			// Explosions queued later in this call, by deaths, expiries and sprite effects, wait
			// in explosionProjectiles until the next call reaches this point.
			explosionProjectiles.Clear();

			// Death pass over objects in running systems; systemID 0 is included here. deadIndexes
			// collects the positions of removed objects in ascending order. They are deleted after
			// the loop, because removing inside it would shift the indices still being walked.
			List<int> deadIndexes = new List<int>();
			for (int i = 0; i < ActiveObjects.Count; i++)
			{
				if (!ActiveObjects[i].currentSystem.systemPaused)
				{
					// Dead group members are marked dead and removed from the group.
					if (ActiveObjects[i].isGroup)
					{
						for (int j = 0; j < ActiveObjects[i].selectionObjects.Count; j++)
						{
							if (ActiveObjects[i].selectionObjects[j].currentHealth <= 0)
							{
								ActiveObjects[i].selectionObjects[j].isDead = true;
								// Kill credit goes to the active object whose ID matches the
								// killing projectile's id, as kill count and veterancy. The
								// member's creditsGranted goes to the player data of that
								// projectile's owner, when found.
								if (ActiveObjects[i].selectionObjects[j].lastHitObj != null)
								{
									int k = FindObjectWithIndex(ActiveObjects[i].selectionObjects[j].lastHitObj.id);
									if (k != -1)
									{
										ActiveObjects[k].killCount++;
										ActiveObjects[k].veterancyExp += ActiveObjects[i].selectionObjects[j].experienceGranted;
									}
									if (level1.getPlayerData(ActiveObjects[i].selectionObjects[j].lastHitObj.owner) != null)
									{
										level1.getPlayerData(ActiveObjects[i].selectionObjects[j].lastHitObj.owner).credits += ActiveObjects[i].selectionObjects[j].creditsGranted;
									}
								}
								// Frigate group types leave scrap for members that explode, plus a
								// frigate explosion effect when the member is visible.
								if(ActiveObjects[i].typeOfObject == "frigate1Group" || ActiveObjects[i].typeOfObject == "frigate2Group" || ActiveObjects[i].typeOfObject == "frigate3Group" || ActiveObjects[i].typeOfObject == "frigate4Group"
									|| ActiveObjects[i].typeOfObject == "frigate5Group" || ActiveObjects[i].typeOfObject == "frigate1GroupU" || ActiveObjects[i].typeOfObject == "frigate3GroupU" || ActiveObjects[i].typeOfObject == "frigate4GroupU")
								{
									if (ActiveObjects[i].selectionObjects[j].causeExplosion)
									{
										FrigateScrapEffect scrap = new FrigateScrapEffect();
										scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j]);
									}
								}
								if (ActiveObjects[i].typeOfObject == "frigate1Group" || ActiveObjects[i].typeOfObject == "frigate2Group" || ActiveObjects[i].typeOfObject == "frigate3Group" || ActiveObjects[i].typeOfObject == "frigate4Group"
									|| ActiveObjects[i].typeOfObject == "frigate5Group" || ActiveObjects[i].typeOfObject == "frigate1GroupU" || ActiveObjects[i].typeOfObject == "frigate3GroupU" || ActiveObjects[i].typeOfObject == "frigate4GroupU")
								{
									if (ActiveObjects[i].selectionObjects[j].visible && ActiveObjects[i].selectionObjects[j].causeExplosion)
									{
										FrigateExplosionEffect frigateEffect = new FrigateExplosionEffect();
										frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j]);
									}
								}
								// A dying bombFrigate member also spawns three neutral, non-ray
								// PlasmaExplosions at 2, 4 and 5 times size, with damage 6000,
								// 2000 and 200.
								if (ActiveObjects[i].selectionObjects[j].typeOfObject == "bombFrigate" && ActiveObjects[i].selectionObjects[j].causeExplosion)
								{
									PlasmaExplosion sphereEffect = new PlasmaExplosion();
									sphereEffect = new PlasmaExplosion();
									sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j].position, Vector3.Zero, ActiveObjects[i].selectionObjects[j].id);
									sphereEffect.owner = "neutral";
									sphereEffect.currentSystem = ActiveObjects[i].selectionObjects[j].currentSystem;
									sphereEffect.size = sphereEffect.size * 2.0f;
									sphereEffect.damage = 6000.0f;
									sphereEffect.usesRay = false;
									explosionProjectiles.Add(sphereEffect);
									sphereEffect = new PlasmaExplosion();
									sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j].position, Vector3.Zero, ActiveObjects[i].selectionObjects[j].id);
									sphereEffect.owner = "neutral";
									sphereEffect.currentSystem = ActiveObjects[i].selectionObjects[j].currentSystem;
									sphereEffect.size = sphereEffect.size * 4.0f;
									sphereEffect.damage = 2000.0f;
									sphereEffect.usesRay = false;
									explosionProjectiles.Add(sphereEffect);
									sphereEffect = new PlasmaExplosion();
									sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j].position, Vector3.Zero, ActiveObjects[i].selectionObjects[j].id);
									sphereEffect.owner = "neutral";
									sphereEffect.currentSystem = ActiveObjects[i].selectionObjects[j].currentSystem;
									sphereEffect.size = sphereEffect.size * 5.0f;
									sphereEffect.damage = 200.0f;
									sphereEffect.usesRay = false;
									explosionProjectiles.Add(sphereEffect);
								}
								if (!ActiveObjects[i].selectionObjects[j].isGroup && ActiveObjects[i].selectionObjects[j].typeOfObject == "bombFrigate" && ActiveObjects[i].selectionObjects[j].visible && ActiveObjects[i].selectionObjects[j].causeExplosion)
								{
									BombFrigateExplosionEffect frigateEffect = new BombFrigateExplosionEffect();
									frigateEffect.unitRotation = ActiveObjects[i].selectionObjects[j].directionRadians;
									frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j]);
								}
								if (ActiveObjects[i].selectionObjects[j].typeOfObject == "fighter" || ActiveObjects[i].selectionObjects[j].typeOfObject == "heavyFighter" || ActiveObjects[i].selectionObjects[j].typeOfObject == "UFighter"
									|| ActiveObjects[i].selectionObjects[j].typeOfObject == "UHeavyFighter" || ActiveObjects[i].selectionObjects[j].typeOfObject == "advancedFighter1" || ActiveObjects[i].selectionObjects[j].typeOfObject == "UAdvancedFighter1")
								{
									if (ActiveObjects[i].selectionObjects[j].causeExplosion)
									{
										// Fighter scrap is spawned for every second exploding
										// fighter in a group: scrapGroupCounter cycles 0, 1, 0, so
										// with four fighters the first and third leave scrap. The
										// counter lives on the group object, so the cycle carries
										// over between calls.
										if (ActiveObjects[i].scrapGroupCounter == 0)
										{
											FighterScrapEffect scrap = new FighterScrapEffect();
											scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j]);
										}
										ActiveObjects[i].scrapGroupCounter++;
										if (ActiveObjects[i].scrapGroupCounter >= 2)
										{
											ActiveObjects[i].scrapGroupCounter = 0;
										}
									}
								}
								if (ActiveObjects[i].selectionObjects[j].typeOfObject == "fighter" || ActiveObjects[i].selectionObjects[j].typeOfObject == "heavyFighter" || ActiveObjects[i].selectionObjects[j].typeOfObject == "UFighter"
									|| ActiveObjects[i].selectionObjects[j].typeOfObject == "UHeavyFighter" || ActiveObjects[i].selectionObjects[j].typeOfObject == "advancedFighter1" || ActiveObjects[i].selectionObjects[j].typeOfObject == "UAdvancedFighter1")
								{
									if (ActiveObjects[i].selectionObjects[j].visible && ActiveObjects[i].selectionObjects[j].causeExplosion)
									{
										FighterExplosionEffect fighterEffect = new FighterExplosionEffect();
										fighterEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].selectionObjects[j]);
									}
								}
								ActiveObjects[i].selectionObjects.RemoveAt(j);
							}
						}
					}

					// A moon at zero health is restored to full health unless it is already
					// exploding and tempCountdownTimer is not -1. Only a moon in that state
					// reaches the death branch below.
					if (ActiveObjects[i].currentHealth <= 0 && ActiveObjects[i].isCelestialBody && ActiveObjects[i].typeOfObject == "moon")
                    {
						CelestialBody cb = (CelestialBody)ActiveObjects[i];
                        if(cb.tempCountdownTimer == -1 || !cb.isExploding)
                        {
							cb.currentHealth = cb.maxHealth;
						}
					}
					
                    if (ActiveObjects[i].currentHealth <= 0)
					{
						ActiveObjects[i].isDead = true;
						
                        // In tower defense, every death of a non-player object pays 500 credits to
                        // the faction named player. playerNum keeps the last matching index and
                        // defaults to 0.
                        if(level1.levelTypeString == "tower defense" && ActiveObjects[i].owner != "player")
                        {
							int playerNum = 0;
							for (int j = 0; j < level1.players.Count; j++)
							{
								if (level1.players[j].factionName == "player")
								{
									playerNum = j;
								}
							}
							level1.players[playerNum].credits += 500;
						}
						// Kill credit for a dead object goes to the active object whose ID matches
						// lastHitObj's id. The dead object's creditsGranted goes to the player
						// data of lastHitObj's owner, when found.
						if (ActiveObjects[i].lastHitObj != null)
						{
							int k = FindObjectWithIndex(ActiveObjects[i].lastHitObj.id);
							if (k != -1)
							{
								ActiveObjects[k].killCount++;
								ActiveObjects[k].veterancyExp += ActiveObjects[i].experienceGranted;
								// While isSteamRunning is set, a CommandCenter or CommandShip
								// destroyed by a gatling, plasma or wave turret triggers
								// UpdateAchievements.
								if(isSteamRunning)
								{
									if (ActiveObjects[i].typeOfObject == "CommandCenter" || ActiveObjects[i].typeOfObject == "CommandShip")
									{
										if (ActiveObjects[k].typeOfObject == "gatlingTurret" || ActiveObjects[k].typeOfObject == "plasmaTurret"
											|| ActiveObjects[k].typeOfObject == "waveTurret")
										{
											UpdateAchievements("Achievement_Best_Offense");
										}
									}
								}
							}
							if (level1.getPlayerData(ActiveObjects[i].lastHitObj.owner) != null)
							{
								level1.getPlayerData(ActiveObjects[i].lastHitObj.owner).credits += ActiveObjects[i].creditsGranted;
							}
						}
						// Visual effects are chosen by type. causeExplosion gates every one of
						// them, and most also need the object to be visible.
						if (ActiveObjects[i].typeOfObject == "harvester" || ActiveObjects[i].typeOfObject == "tradeShip")
						{
							if (ActiveObjects[i].causeExplosion && ActiveObjects[i].visible)
							{
								FrigateExplosionEffect frigateEffect = new FrigateExplosionEffect();
								frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
							}
						}
						// Visible exploding buildings get a frigate explosion if they are mines,
						// cannons, atmosphere factories, trade stations (each with its U variant)
						// or a CommandShip. A CommandCenter gets none here and receives
						// CCExplosionEffect further down; all other buildings get the generic
						// building explosion.
						if (ActiveObjects[i].isBuilding && ActiveObjects[i].causeExplosion && ActiveObjects[i].visible)
						{
							if (ActiveObjects[i].typeOfObject == "mine" || ActiveObjects[i].typeOfObject == "planetCannon" || ActiveObjects[i].typeOfObject == "atmosphereFactory"
								|| ActiveObjects[i].typeOfObject == "tradeStation" || ActiveObjects[i].typeOfObject == "mineU" || ActiveObjects[i].typeOfObject == "planetCannonU" || ActiveObjects[i].typeOfObject == "atmosphereFactoryU"
									|| ActiveObjects[i].typeOfObject == "tradeStationU")
							{
								FrigateExplosionEffect frigateEffect = new FrigateExplosionEffect();
								frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
							}
							else if (ActiveObjects[i].typeOfObject == "CommandShip")
							{
								FrigateExplosionEffect frigateEffect = new FrigateExplosionEffect();
								frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
							}
							else if (ActiveObjects[i].typeOfObject != "CommandCenter")
							{
								BuildingExplosionEffect buildingEffect = new BuildingExplosionEffect();
								buildingEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
							}
						}
						// A fully built reactor leaves a delayed-explosion sprite effect with
						// lifespan 100. When it expires in the sprite pass below, it queues
						// neutral PlasmaExplosions of 30000, 1000 and 200 damage.
						if (ActiveObjects[i].typeOfObject == "reactor" && ActiveObjects[i].causeExplosion && ActiveObjects[i].percentBuilt >= 100)
						{
							SpriteEffectDelayedExplosion explosionEffect = new SpriteEffectDelayedExplosion();
							ActiveSpriteEffects.Add(explosionEffect);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].damage = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, 0);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].typeOfObject = "delayedExplosionReactor";
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentSystem = ActiveObjects[i].currentSystem;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explode = true;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].counter = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].lifespan = 100;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explodeRate *= 1;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentLife = 0;
						}
						
                        if (ActiveObjects[i].typeOfObject == "reactor" && ActiveObjects[i].visible && ActiveObjects[i].causeExplosion && ActiveObjects[i].percentBuilt >= 100)
                        {
							BombFrigateExplosionEffect frigateEffect = new BombFrigateExplosionEffect();
							frigateEffect.unitRotation = ActiveObjects[i].directionRadians;
							frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
						}
                        // Generic frigate scrap is left by exploding single ships that are not
                        // cruisers, bomb frigates, celestial bodies or buildings. Those types get
                        // their own scrap elsewhere.
                        if (!ActiveObjects[i].isGroup && ActiveObjects[i].typeOfObject != "cruiser1" && ActiveObjects[i].typeOfObject != "uCruiser1" && ActiveObjects[i].typeOfObject != "uAssaultCruiser" && ActiveObjects[i].typeOfObject != "uArtilleryCruiser" && ActiveObjects[i].typeOfObject != "bombFrigate" && !ActiveObjects[i].isCelestialBody && ActiveObjects[i].causeExplosion && !ActiveObjects[i].isBuilding)
						{
							FrigateScrapEffect scrap = new FrigateScrapEffect();
							scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
						}
						// Exploding buildings outside the mine, cannon, atmosphere factory and
						// trade station types leave building scrap.
						if (ActiveObjects[i].causeExplosion && ActiveObjects[i].isBuilding && ActiveObjects[i].typeOfObject != "mine" && ActiveObjects[i].typeOfObject != "planetCannon" && ActiveObjects[i].typeOfObject != "atmosphereFactory"
								&& ActiveObjects[i].typeOfObject != "tradeStation" && ActiveObjects[i].typeOfObject != "mineU" && ActiveObjects[i].typeOfObject != "planetCannonU" && ActiveObjects[i].typeOfObject != "atmosphereFactoryU"
									&& ActiveObjects[i].typeOfObject != "tradeStationU")
						{
							BuildingScrapEffect scrap = new BuildingScrapEffect();
							scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
						}
						// Both cruiser1 and uCruiser1 leave cruiser scrap and three neutral
						// explosions. These multiply the initialized damage by 10, 2 and 1, at
						// 2.5, 5 and 5.5 times size.
						if (ActiveObjects[i].typeOfObject == "cruiser1" && ActiveObjects[i].causeExplosion)
						{
							Cruiser1ScrapEffect scrap = new Cruiser1ScrapEffect();
							scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);

							PlasmaExplosion sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size *= 2.5f;
							sphereEffect.damage *= 10;
							explosionProjectiles.Add(sphereEffect);

							sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size *= 5f;
							sphereEffect.damage *= 2f;
							explosionProjectiles.Add(sphereEffect);

							sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size *= 5.5f;
							sphereEffect.damage *= 1f;
							explosionProjectiles.Add(sphereEffect);
						}
						if (!ActiveObjects[i].isGroup && ActiveObjects[i].typeOfObject == "cruiser1" && ActiveObjects[i].visible && ActiveObjects[i].causeExplosion)
						{
							Cruiser1ExplosionEffect cruiserEffect = new Cruiser1ExplosionEffect();
							cruiserEffect.unitRotation = ActiveObjects[i].directionRadians;
							cruiserEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
						}
						if (ActiveObjects[i].typeOfObject == "uCruiser1" && ActiveObjects[i].causeExplosion)
						{
							Cruiser1ScrapEffect scrap = new Cruiser1ScrapEffect();
							scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);

							PlasmaExplosion sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size *= 2.5f;
							sphereEffect.damage *= 10;
							explosionProjectiles.Add(sphereEffect);

							sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size *= 5f;
							sphereEffect.damage *= 2f;
							explosionProjectiles.Add(sphereEffect);

							sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size *= 5.5f;
							sphereEffect.damage *= 1f;
							explosionProjectiles.Add(sphereEffect);
						}
						if (!ActiveObjects[i].isGroup && ActiveObjects[i].typeOfObject == "uCruiser1" && ActiveObjects[i].visible && ActiveObjects[i].causeExplosion)
						{
							UCruiser1ExplosionEffect cruiserEffect = new UCruiser1ExplosionEffect();
							cruiserEffect.unitRotation = ActiveObjects[i].directionRadians;
							cruiserEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
						}
						// Assault and artillery cruisers leave two frigate scraps and three
						// explosions, multiplied by 8, 2 and 1 at 2.5, 4 and 4.5 times size. When
						// visible, they also get two frigate explosion effects.
						if (ActiveObjects[i].typeOfObject == "uAssaultCruiser" || ActiveObjects[i].typeOfObject == "uArtilleryCruiser")
						{
							if (ActiveObjects[i].causeExplosion)
							{
								FrigateScrapEffect scrap = new FrigateScrapEffect();
								scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
								scrap = new FrigateScrapEffect();
								scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);

								PlasmaExplosion sphereEffect = new PlasmaExplosion();
								sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
								sphereEffect.owner = "neutral";
								sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
								sphereEffect.size *= 2.5f;
								sphereEffect.damage *= 8;
								explosionProjectiles.Add(sphereEffect);

								sphereEffect = new PlasmaExplosion();
								sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
								sphereEffect.owner = "neutral";
								sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
								sphereEffect.size *= 4f;
								sphereEffect.damage *= 2f;
								explosionProjectiles.Add(sphereEffect);

								sphereEffect = new PlasmaExplosion();
								sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
								sphereEffect.owner = "neutral";
								sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
								sphereEffect.size *= 4.5f;
								sphereEffect.damage *= 1f;
								explosionProjectiles.Add(sphereEffect);
							}
						}
						if (!ActiveObjects[i].isGroup)
						{
							if (ActiveObjects[i].typeOfObject == "uAssaultCruiser" || ActiveObjects[i].typeOfObject == "uArtilleryCruiser")
							{
								if (ActiveObjects[i].visible && ActiveObjects[i].causeExplosion)
								{
									FrigateExplosionEffect frigateEffect = new FrigateExplosionEffect();
									frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
									frigateEffect = new FrigateExplosionEffect();
									frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
								}
							}
						}
						if (!ActiveObjects[i].isGroup && ActiveObjects[i].typeOfObject == "CommandCenter" && ActiveObjects[i].visible && ActiveObjects[i].causeExplosion)
						{
							CCExplosionEffect frigateEffect = new CCExplosionEffect();
							frigateEffect.unitRotation = ActiveObjects[i].directionRadians;
							frigateEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
						}
						// Every dying moon spawns planet scrap and three explosions sized from
						// planetRadius: a radius of 1000 gives sizes 25, 40 and 60.
						if (ActiveObjects[i].typeOfObject == "moon")
						{
							CelestialBody cb = (CelestialBody)ActiveObjects[i];

							Planet1ScrapEffect scrap = new Planet1ScrapEffect();
							scrap.planetSize = ActiveObjects[i].size;
							scrap.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);

							PlasmaExplosion sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size = cb.planetRadius * 2.5f / 100;
							sphereEffect.damage *= 100;
							explosionProjectiles.Add(sphereEffect);

							sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size = cb.planetRadius * 4f / 100;
							sphereEffect.damage *= 50f;
							explosionProjectiles.Add(sphereEffect);

							sphereEffect = new PlasmaExplosion();
							sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i].position, Vector3.Zero, ActiveObjects[i].id);
							sphereEffect.owner = "neutral";
							sphereEffect.currentSystem = ActiveObjects[i].currentSystem;
							sphereEffect.size = cb.planetRadius * 6f / 100;
							sphereEffect.damage *= 5f;
							explosionProjectiles.Add(sphereEffect);
						}
						
						// Two-stage moon death. At stage 0 the explosion effect plays, the stage
						// advances to 1 and health is refilled, so the check below skips removal
						// and the moon stays active. A later death removes it from every system's
						// celestialBodies list and then destroys it below.
						if (!ActiveObjects[i].isGroup && ActiveObjects[i].typeOfObject == "moon")
						{
							CelestialBody cb = (CelestialBody)ActiveObjects[i];
							if (cb.explodingStage == 0)
                            {
								Planet1ExplosionEffect planetEffect = new Planet1ExplosionEffect();
								planetEffect.planetSize = ActiveObjects[i].size;
								planetEffect.unitRotation = ActiveObjects[i].directionRadians;
								planetEffect.Initialize(this, Content, GraphicsDevice, ActiveObjects[i]);
								cb.explodingStage = 1;
								ActiveObjects[i].currentHealth = ActiveObjects[i].maxHealth;
							}
							else
							{
								for (int j = 0; j < level1.solarSystems.Count; j++)
								{
									for (int k = 0; k < level1.solarSystems[j].celestialBodies.Count; k++)
									{
										if (level1.solarSystems[j].celestialBodies[k].id == ActiveObjects[i].id)
										{
											level1.solarSystems[j].celestialBodies.RemoveAt(k);
										}
									}
								}
							}
						}
						
						// Each building module of a destroyed CommandCenter is updated through
						// UpdateTubesNoCC with the dead center's id.
						if (ActiveObjects[i].typeOfObject == "CommandCenter")
						{
							CommandCenter CC = (CommandCenter)ActiveObjects[i];
							for(int j = 0; j < CC.buildingModules.Count; j++)
                            {
								CC.buildingModules[j].UpdateTubesNoCC(CC.id);
							}
						}
						// Every destroyed object not owned by the player adds 1000 to the score.
						if (ActiveObjects[i].owner != "player")
						{
							playerScore += 1000;
						}
						// Checked again because the moon branch above may have refilled health.
						// Only objects still at zero health go on to removal.
						if (ActiveObjects[i].currentHealth <= 0)
						{
							// A selected mcs that dies without an explosion passes the selection
							// to the command center it was building, when buildingCC is not -1.
							if(ActiveObjects[i].typeOfObject == "mcs" && !ActiveObjects[i].causeExplosion)
							{
								for(int j = 0; j < selectedObjects.Count; j++)
                                {
									if(selectedObjects[j] == ActiveObjects[i].id)
                                    {
										MCS Armed = (MCS)ActiveObjects[i];
                                        if(Armed.buildingCC != -1)
                                        {
											selectedObjects.Add(Armed.buildingCC);
										}
									}
								}
							}
							// A destroyed flagship sets the health of all its ship building
							// modules to 0.
							if (ActiveObjects[i].typeOfObject == "flagship")
							{
								Flagship flagship = (Flagship)ActiveObjects[i];
								for (int j = 0; j < flagship.shipBuildingModules.Count; j++)
								{
									flagship.shipBuildingModules[j].currentHealth = 0;
								}
							}
							// The object is removed from its own system's grid. If that fails, or
							// it has no current system, every system's grid is asked to remove it.
							// When several systems match the ID, foundSystem takes the result from
							// the last one.
							bool foundSystem = false;
							if (ActiveObjects[i].currentSystem != null)
							{
								for(int j = 0; j < level1.solarSystems.Count; j++)
                                {
                                    if (level1.solarSystems[j].systemID == ActiveObjects[i].currentSystem.systemID)
                                    {
										foundSystem = level1.solarSystems[j].objectGrid.RemoveID(ActiveObjects[i]);
									}
								}
							}
							if (!foundSystem)
							{
								for (int j = 0; j < level1.solarSystems.Count; j++)
								{
									level1.solarSystems[j].objectGrid.RemoveID(ActiveObjects[i]);
								}
							}
							// A DestroyedObjectData record keeps the id, type, explosion flag and
							// owner after the object itself is gone.
							DestroyedObjectData newDestObject = new DestroyedObjectData();
							newDestObject.id = ActiveObjects[i].id;
							newDestObject.type = ActiveObjects[i].typeOfObject;
							newDestObject.causeExplosion = ActiveObjects[i].causeExplosion;
							newDestObject.owner = ActiveObjects[i].owner;
							DestroyedObjects.Add(newDestObject);
							// The slot is destroyed and nulled rather than removed here, so the
							// indices of the objects still to be visited in this loop stay valid.
							ActiveObjects[i].DestroyGameObject();
							ActiveObjects[i] = null;
							deadIndexes.Add(i);
							garbageCounter++;
							// A full garbage collection is forced after every maxGarbageCounter
							// removals, and the count then starts over.
							if (garbageCounter >= maxGarbageCounter)
							{
								System.GC.Collect();
								garbageCounter = 0;
							}
						}
					}
				}
			}
			// Removal runs back to front because deadIndexes is in ascending order. UpdateIDMap
			// runs after all the shifts, so it sees the final positions.
			for (int i = deadIndexes.Count - 1; i >= 0; i--)
			{
				ActiveObjects.RemoveAt(deadIndexes[i]);
			}
			UpdateIDMap();
			
			// Both selection lists are pruned back to front, after deaths have been removed.
			for (int i = selectedObjects.Count - 1; i >= 0; i--)
			{
				if (FindObjectWithIndex(selectedObjects[i]) == -1)
				{
					selectedObjects.RemoveAt(i);
				}
			}
			for (int i = selectedEnemyObjects.Count - 1; i >= 0; i--)
			{
				if (FindObjectWithIndex(selectedEnemyObjects[i]) == -1)
				{
					selectedEnemyObjects.RemoveAt(i);
				}
			}

			// Projectiles at or past their lifespan are expired, scanning back to front. Anything
			// added to ActiveProjectiles during this loop lands beyond index i and is not visited
			// in this pass.
			for (int i = ActiveProjectiles.Count - 1; i >= 0; i--)
            {
				if (ActiveProjectiles[i].currentLife >= ActiveProjectiles[i].lifespan)
                {
                    // A proximityMineSetup1 turns into a stationary ProximityMine1 at its position
                    // with the same damage and 40 times the size. Its lifespan comes from
                    // captureRange, or is 175000 when captureRange is 0 or below.
                    if (ActiveProjectiles[i].projectileType == "proximityMineSetup1")
                    {
						ProximityMine1 pMine = new ProximityMine1();
						pMine.owner = ActiveProjectiles[i].owner;
						pMine.damage = ActiveProjectiles[i].damage;
						pMine.explodesAtTargetLocation = true;
						pMine.currentSystem = ActiveProjectiles[i].currentSystem;
						pMine.Initialize(this, Content, GraphicsDevice, ActiveProjectiles[i].position, Vector3.Zero, ActiveProjectiles[i].id);
						pMine.damage = ActiveProjectiles[i].damage;
						pMine.usesRay = false;
						pMine.hitsAsteroids = false;
						pMine.objectAlpla = 0.75f;
						pMine.currentSystem = ActiveProjectiles[i].currentSystem;
						pMine.size *= 40;
						pMine.displaySize *= 40;
						// modelRadius is recomputed from the enlarged size; the last mesh's
						// bounding sphere sets the final value.
						for (int j = 0; j < ((ReadOnlyCollection<ModelMesh>)pMine.getObjectModel().Meshes).Count; j++)
						{
							pMine.modelRadius = ((ReadOnlyCollection<ModelMesh>)pMine.getObjectModel().Meshes)[j].BoundingSphere.Radius * 100 * pMine.size;
						}
						pMine.speed = 0;
						pMine.baseSpeed = 0;
						if (ActiveProjectiles[i].captureRange <= 0)
						{
							pMine.lifespan = 175000;
						}
						else
						{
							pMine.lifespan = ActiveProjectiles[i].captureRange;
						}
						pMine.color = new Vector3(175f, 0f, 255f);
						ActiveProjectiles.Add(pMine);
					}
					// An expiring proximityMine1 spawns two explosions at 3.25 and 3.75 times
					// size, with a quarter and a fortieth of the mine's damage. A mine with 4000
					// damage gives 1000 and 100.
					if (ActiveProjectiles[i].projectileType == "proximityMine1")
					{
                        PlasmaExplosion sphereEffect = new PlasmaExplosion();

                        sphereEffect = new PlasmaExplosion();
                        sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveProjectiles[i].position, Vector3.Zero, ActiveProjectiles[i].id);
                        // The explosion keeps the owner enemy1 when the mine belonged to it;
                        // otherwise it is neutral.
                        if(ActiveProjectiles[i].owner == "enemy1")
                        {
							sphereEffect.owner = ActiveProjectiles[i].owner;
						}
                        else
                        {
							sphereEffect.owner = "neutral";
						}
						sphereEffect.currentSystem = ActiveProjectiles[i].currentSystem;
						sphereEffect.size = sphereEffect.size * 3.25f;
						sphereEffect.damage = ActiveProjectiles[i].damage * 0.25f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveProjectiles[i].position, Vector3.Zero, ActiveProjectiles[i].id);
						if (ActiveProjectiles[i].owner == "enemy1")
						{
							sphereEffect.owner = ActiveProjectiles[i].owner;
						}
						else
						{
							sphereEffect.owner = "neutral";
						}
						sphereEffect.currentSystem = ActiveProjectiles[i].currentSystem;
						sphereEffect.size = sphereEffect.size * 3.75f;
						sphereEffect.damage = ActiveProjectiles[i].damage / 40.0f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);

						// Ring effects climb in 500-unit steps. Three rings rise from 500 to 1500
						// above the mine, growing from size 4 to 8. Three more continue from 2000
						// to 3000, shrinking from 6 back to 2. Each turns by a random yaw added to
						// the running total.
						Vector3 rotations = Vector3.Zero;
						Vector3 shotPosition = ActiveProjectiles[i].position;
						float newSize = 2;
						for (int j = 0; j < 3; j++)
						{
							rotations.Y += (float)gameRand.Next(0, 360);
							shotPosition.Y += 500;
							newSize += 2;

							SpriteEffectRingExplosion1 ringEffect = new SpriteEffectRingExplosion1();
							ActiveSpriteEffects.Add(ringEffect);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].damage = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].Initialize(this, Content, GraphicsDevice, shotPosition, rotations, 0);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentSystem = ActiveProjectiles[i].currentSystem;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].size = newSize;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explode = false;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].timeToExplode = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].counter = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentLife = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f + j * 0.025f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].reColor = true;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].color = new Vector3(175f, 0f, 255f);
						}
						for (int j = 0; j < 3; j++)
						{
							rotations.Y += (float)gameRand.Next(0, 360);
							shotPosition.Y += 500;
							newSize -= 2;

							SpriteEffectRingExplosion1 ringEffect = new SpriteEffectRingExplosion1();
							ActiveSpriteEffects.Add(ringEffect);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].damage = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].Initialize(this, Content, GraphicsDevice, shotPosition, rotations, 0);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentSystem = ActiveProjectiles[i].currentSystem;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].size = newSize;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explode = false;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].timeToExplode = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].counter = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentLife = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f + j * 0.025f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].reColor = true;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].color = new Vector3(175f, 0f, 255f);
						}
						// The sphere effects use an absolute height of 0, not one relative to the
						// mine, because shotPosition.Y is assigned rather than added. Their sizes
						// are 3, 4 and 5.
						for (int j = 0; j < 3; j++)
						{
							rotations.Y += (float)gameRand.Next(0, 360);
							shotPosition.Y = 0;
							newSize += 1;

							SpriteEffectSphereExplosion1 ringEffect = new SpriteEffectSphereExplosion1();
							ActiveSpriteEffects.Add(ringEffect);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].damage = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].Initialize(this, Content, GraphicsDevice, shotPosition, rotations, 0);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentSystem = ActiveProjectiles[i].currentSystem;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].size = newSize;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explode = false;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].timeToExplode = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].counter = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentLife = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explodeRate *= 0.25f + j * 0.025f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].baseAlpha *= 1.0f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].reColor = true;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].color = new Vector3(175f, 0f, 255f);
						}
						// Three explosions with random rotations are placed at the same height-0
						// position. Each is paired with a dark cloud whose green and blue
						// components fall between 0.05 and 0.149.
						for (int j = 0; j < 3; j++)
						{
							rotations = new Vector3((float)gameRand.Next(0, 360), (float)gameRand.Next(0, 360), (float)gameRand.Next(0, 360));
							SpriteEffectExplosion5 explosionEffect = new SpriteEffectExplosion5();
							ActiveSpriteEffects.Add(explosionEffect);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].Initialize(this, Content, GraphicsDevice, shotPosition, rotations, 0);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentSystem = ActiveProjectiles[i].currentSystem;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explode = true;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].counter = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explodeRate *= 20;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].fadeStart = ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].lifespan / 2;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].color = new Vector3(175f, 50f, 255f);

							SpriteEffectDarkClouds darkCloudEffect = new SpriteEffectDarkClouds();
							ActiveSpriteEffects.Add(darkCloudEffect);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].Initialize(this, Content, GraphicsDevice, shotPosition, Vector3.Zero, 0);
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].currentSystem = ActiveProjectiles[i].currentSystem;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explode = true;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].counter = 0;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].explodeRate *= 3;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].lifespan *= 5.5f;
							ActiveSpriteEffects[ActiveSpriteEffects.Count - 1].color = new Vector3(255f, 0.1f + (gameRand.Next(0, 100) - 50) / 1000.0f, 0.1f + (gameRand.Next(0, 100) - 50) / 1000.0f);
						}
                    }
					// SpawnSecondaryProjectile runs for every expiring projectile before its slot
					// is nulled and removed. numProjectilesShot counts these expirations.
					ActiveProjectiles[i].SpawnSecondaryProjectile();
					ActiveProjectiles[i] = null;
					numProjectilesShot++;
					ActiveProjectiles.RemoveAt(i);
				}
			}

			// Particles with lifespan 0 are never removed by this loop.
			for (int i = ActiveParticles.Count - 1; i >= 0; i--)
			{
				if (ActiveParticles[i].currentLife >= ActiveParticles[i].lifespan && ActiveParticles[i].lifespan != 0)
				{
					ActiveParticles[i] = null;
					ActiveParticles.RemoveAt(i);
				}
			}

			// Expired sprite effects are processed back to front.
			for (int i = ActiveSpriteEffects.Count - 1; i >= 0; i--)
			{
				if (ActiveSpriteEffects[i].currentLife >= ActiveSpriteEffects[i].lifespan && ActiveSpriteEffects[i].lifespan != 0)
				{
					bool canExplode = false;
					
					// The scrap check passes everywhere except on terrestrial maps, where the
					// effect's position must be over a platform.
					if(!ActiveSpriteEffects[i].currentSystem.isTerrestrialMap)
                    {
						canExplode = true;
                    }
                    else
                    {
						if(ActiveSpriteEffects[i].currentSystem.isOverPlatform(ActiveSpriteEffects[i].position))
                        {
							canExplode = true;
                        }
                    }
					if (canExplode)
					{
						// scrap1 and scrap2 effects leave a ScrapMetal object with 2500–2999 or
						// 250–499 health. It is inserted into its system's quadtree only when
						// FindSolarSystemWithIndex finds that system.
						if (ActiveSpriteEffects[i].typeOfObject == "scrap1")
						{
							Vector3 newPos = Vector3.Zero;
							ScrapMetal scrap = new ScrapMetal();
							newPos = ActiveSpriteEffects[i].position;
							scrap.maxHealth = gameRand.Next(2500, 3000);
							scrap.currentHealth = scrap.maxHealth;
							scrap.Initialize(this, Content, GraphicsDevice, newPos, ActiveSpriteEffects[i].direction, ActiveSpriteEffects[i].id);
							scrap.currentSystem = ActiveSpriteEffects[i].currentSystem;
                            if (FindSolarSystemWithIndex(scrap.currentSystem.systemID) != -1)
                            {
								scrap.currentSystem.objectQuadTree.insert(scrap);
                            }
						}
						if (ActiveSpriteEffects[i].typeOfObject == "scrap2")
						{
							Vector3 newPos = Vector3.Zero;
							ScrapMetal scrap = new ScrapMetal();
							newPos = ActiveSpriteEffects[i].position;
							scrap.maxHealth = gameRand.Next(250, 500);
							scrap.currentHealth = scrap.maxHealth;
							scrap.Initialize(this, Content, GraphicsDevice, newPos, ActiveSpriteEffects[i].direction, ActiveSpriteEffects[i].id);
							scrap.currentSystem = ActiveSpriteEffects[i].currentSystem;
                            if (FindSolarSystemWithIndex(scrap.currentSystem.systemID) != -1)
                            {
								scrap.currentSystem.objectQuadTree.insert(scrap);
                            }
						}
					}
					// A delayed reactor explosion queues three neutral, non-ray PlasmaExplosions
					// of 30000, 1000 and 200 damage. They join ActiveProjectiles on the next call.
					if (ActiveSpriteEffects[i].typeOfObject == "delayedExplosionReactor")
					{
						PlasmaExplosion sphereEffect = new PlasmaExplosion();

						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveSpriteEffects[i].position, Vector3.Zero, ActiveSpriteEffects[i].id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = ActiveSpriteEffects[i].currentSystem;
						sphereEffect.size = sphereEffect.size * 3.0f;
						sphereEffect.damage = 30000.0f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveSpriteEffects[i].position, Vector3.Zero, ActiveSpriteEffects[i].id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = ActiveSpriteEffects[i].currentSystem;
						sphereEffect.size = sphereEffect.size * 4.0f;
						sphereEffect.damage = 1000.0f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
						sphereEffect = new PlasmaExplosion();
						sphereEffect.Initialize(this, Content, GraphicsDevice, ActiveSpriteEffects[i].position, Vector3.Zero, ActiveSpriteEffects[i].id);
						sphereEffect.owner = "neutral";
						sphereEffect.currentSystem = ActiveSpriteEffects[i].currentSystem;
						sphereEffect.size = sphereEffect.size * 7.0f;
						sphereEffect.damage = 200.0f;
						sphereEffect.usesRay = false;
						explosionProjectiles.Add(sphereEffect);
					}
					// Any sound still attached is stopped and disposed before the effect is
					// dropped.
					if (ActiveSpriteEffects[i].explodeSound != null)
					{
						ActiveSpriteEffects[i].explodeSound.Stop();
						ActiveSpriteEffects[i].explodeSound.Dispose();
					}
					ActiveSpriteEffects.RemoveAt(i);
				}
			}

			// Sound effects expire under the same rule as sprite effects: lifespan 0 keeps them,
			// and their sound is stopped and disposed on removal.
			for (int i = ActiveSoundEffects.Count - 1; i >= 0; i--)
			{
				if (ActiveSoundEffects[i].currentLife >= ActiveSoundEffects[i].lifespan && ActiveSoundEffects[i].lifespan != 0)
				{
					if (ActiveSoundEffects[i].explodeSound != null)
					{
						ActiveSoundEffects[i].explodeSound.Stop();
						ActiveSoundEffects[i].explodeSound.Dispose();
					}
					ActiveSoundEffects.RemoveAt(i);
				}
			}

			if (towerDefense3DCursorVisible)
            {
				towerDefense3DCursor.Update(this);
			}

			// The camera matrices are rebuilt last, from this frame's camera position, so the
			// unprojection at the top of the next call uses them. fieldOfView is in degrees, and
			// the clip planes lie at 100 and 10000000.
			viewMatrix = Matrix.CreateLookAt(cameraPosition, lookAtPoint, Vector3.Up);
			projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(this.fieldOfView), this.aspectRatio, 100f, 10000000f);
		}
	}
}
