/*
 * Runs the per-frame upkeep of one solar system's object containers. It keeps container membership
 * in step with the active objects, ages and refreshes each faction's visibility timers for fog of
 * war, and moves objects whose position has left their container. Update does this in a fixed
 * order: a periodic membership recount, the campaign-map visibility override, the territory
 * update, a periodic container update, then fog processing (timer decay, fogged-set snapshots,
 * sight checks and alliance-wide reveals), then container visibility updates and object
 * relocation. The steps share state through each container's visibleToPlayers list and its
 * visiblePlayerCountdowns entries; the decay steps clear these and the reveal helpers refill them.
 * The helper methods either query the quad tree or the flat grid for containers, or mark given
 * containers visible to a faction and push back that faction's timers.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class ObjectGrid
    {
        /// <summary>
        /// Runs once per frame. Every timer here is fed from gridGame.time.ElapsedGameTime,
        /// converted from milliseconds to seconds, so a 16 ms frame moves a timer by 0.016. The
        /// order matters: the fog steps clear and refill the visibility lists before
        /// UpdateVisibility runs on each container, and objects are relocated only after that.
        /// </summary>
        public void Update()
        {
            // Accumulates frame seconds and drops back to 0 once it reaches 0.1. With 16 ms frames
            // it wraps on the seventh frame, since six frames give only 0.096.
            gridUpdateTimer += (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f);
            if (gridUpdateTimer >= .1f)
            {
                gridUpdateTimer = 0;
            }

            // The membership recount and the AI scout fog pass run only when extraIndex is -1. Any
            // other value sends the fog step through each player's fogExtraGridData entries
            // instead.
            if (extraIndex == -1)
            {
                // Counts down in seconds. On expiry it is refilled with a random 3.0 to 4.499 s,
                // because Random.Next excludes its upper bound of 4500, so the recount runs every
                // few seconds rather than every frame.
                lostUnitsCheckTimer -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f);
                if (lostUnitsCheckTimer <= 0f)
                {
                    lostUnitsCheckTimer = (float)(gridGame.gameRand.Next(3000, 4500) / 1000f);
                    // Totals the object IDs held across all containers; an ID listed in two
                    // containers is counted twice.
                    int gridQuadTreeObjectCount = 0;
                    for (int i = 0; i < objectContainers.Count; i++)
                    {
                        for (int j = 0; j < objectContainers[i].gameObjectIDs.Count; j++)
                        {
                            gridQuadTreeObjectCount++;
                        }
                    }

                    // Counts the active objects whose currentSystem has this grid's OGSystemID.
                    // Objects with a null currentSystem are skipped.
                    int solarSystemObjectCount = 0;

                    for (int k = 0; k < gridGame.ActiveObjects.Count; k++)
                    {
                        if (gridGame.ActiveObjects[k].currentSystem != null)
                        {
                            if (gridGame.ActiveObjects[k].currentSystem.systemID == OGSystemID)
                            {
                                solarSystemObjectCount++;
                            }
                        }
                    }
                    // Any difference re-registers every object in this system. For example, 40
                    // stored IDs against 41 objects in the system sends all 41 objects through
                    // RemoveID and then AddID, in that order.
                    if (gridQuadTreeObjectCount != solarSystemObjectCount)
                    {
                        for (int i = 0; i < gridGame.ActiveObjects.Count; i++)
                        {
                            if (gridGame.ActiveObjects[i].currentSystem != null)
                            {
                                if (gridGame.ActiveObjects[i].currentSystem.systemID == OGSystemID)
                                {
                                    RemoveID(gridGame.ActiveObjects[i]);

                                    AddID(gridGame.ActiveObjects[i]);
                                }
                            }
                        }
                    }
                }
            }


            // Stays true except on a campaign map while the mouse is up. A false value skips the
            // whole fog block below and sends control to the last branch, which shows every
            // container to the faction named "player".
            bool checkFog = true;
            if (isCampaignMap)
            {
                // Holding the mouse forces a full refresh. A zero visibleCountdownTimer makes the
                // next decay pass clear each container's visibility. A zero updateTimerT on
                // visible entries makes those factions due both for removal from visibleToPlayers
                // and for a fresh sight check.
                if (gridGame.mouseDown)
                {
                    gridQuadTree.SetVisibleCountdown(0);

                    for (int i = 0; i < objectContainers.Count; i++)
                    {
                        objectContainers[i].visibleCountdownTimer = 0;
                        for (int k = 0; k < objectContainers[i].visiblePlayerCountdowns.Count; k++)
                        {
                            if (objectContainers[i].visiblePlayerCountdowns[k].visible)
                            {
                                objectContainers[i].visiblePlayerCountdowns[k].updateTimerT = 0f;
                                objectContainers[i].visiblePlayerCountdowns[k].timeSinceLastSeen = 0f;
                            }

                        }
                    }
                }
                else
                {
                    // With the mouse up, the fog block is skipped for this frame, and the quad
                    // tree and every container's visibleCountdownTimer are held at 10. Pressing
                    // the mouse again drops them straight to 0.
                    checkFog = false;
                    gridQuadTree.SetVisibleCountdown(10);

                    for (int i = 0; i < objectContainers.Count; i++)
                    {
                        objectContainers[i].visibleCountdownTimer = 10;
                    }
                }
            }
            else
            {
                // Outside the campaign map, the quad tree's countdown advances only every fourth
                // frame. extraFrameCounter is decremented each frame; on reaching 0,
                // UpdateVisibleCountdown gets 4.0 and the counter is reset to 4.
                extraFrameCounter--;
                if (extraFrameCounter <= 0)
                {
                    gridQuadTree.UpdateVisibleCountdown(2.0f * 2);
                    extraFrameCounter = 4;
                }
               
            }
            // Territory is updated every frame, before the container and fog steps.
            UpdateTerritory(gridGame);
            // Every 3 s of game time each container is brought up to date. A container with no
            // per-faction entries first gets one entry for each faction other than "neutral" and
            // "closed", with both timers at 0, so the sight check below treats every faction as
            // due at once. Entries are created only for a container whose list is empty.
            extraContainerTimer -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f);
            if (extraContainerTimer <= 0f)
            {
                for (int m = 0; m < objectContainers.Count; m++)
                {
                    if (objectContainers[m].visiblePlayerCountdowns.Count == 0)
                    {
                        for (int k = 0; k < gridGame.level1.players.Count; k++)
                        {
                            if (gridGame.level1.players[k].factionName != "neutral" && gridGame.level1.players[k].factionName != "closed")
                            {
                                GridPlayerUpdateData updateData = new GridPlayerUpdateData();
                                updateData.player = gridGame.level1.players[k].factionName;
                                updateData.updateTimer = 0;
                                updateData.updateTimerT = 0f;
                                objectContainers[m].visiblePlayerCountdowns.Add(updateData);
                            }
                        }
                    }
                    // Runs for every container each time the 3 s timer expires, after any missing
                    // entries have been created.
                    objectContainers[m].Update();
                }
                extraContainerTimer = 3f;
            }

            // Fog processing needs both the global fog switch and checkFog. Otherwise, one of the
            // two branches after this block marks containers visible outright.
            if (gridGame.fogOfWarOn && checkFog != false)
            {
                // The decay pass runs once every four frames; extraFrameCounter2 is decremented
                // after this block on every frame. Time-based drains inside it are multiplied by 4
                // to cover the four frames between passes, so a 16 ms frame subtracts 0.064 s.
                if (extraFrameCounter2 <= 0)
                {
                    extraFrameCounter2 = 4;

                    for (int i = 0; i < objectContainers.Count; i++)
                    {
                        if (objectContainers[i].visibleToPlayer)
                        {
                            // Only containers that are currently visible age their shared
                            // countdowns.
                            objectContainers[i].visibleCountdown--;
                            objectContainers[i].visibleCountdownTimer -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f * 4);
                        }

                        for (int k = 0; k < objectContainers[i].visiblePlayerCountdowns.Count; k++)
                        {
                            // Every entry starts the pass marked visible. Later in the same frame,
                            // the AI scout step sets visible back to false for containers in that
                            // faction's fogged set. The reset loop after the faction loop then
                            // zeroes timeSinceLastSeen only for entries that are still visible.
                            objectContainers[i].visiblePlayerCountdowns[k].visible = true;
                            objectContainers[i].visiblePlayerCountdowns[k].updateTimer--;
                            objectContainers[i].visiblePlayerCountdowns[k].updateTimerT -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f * 4);
                            // Once a faction's updateTimerT reaches 0, that faction is dropped
                            // from the container's visibleToPlayers. The list is walked backwards
                            // so RemoveAt does not shift an unchecked element into the current
                            // slot, and every copy of the name is removed. A later reveal adds it
                            // back.
                            if (objectContainers[i].visiblePlayerCountdowns[k].updateTimerT <= 0f)
                            {
                                for (int j = objectContainers[i].visibleToPlayers.Count - 1; j >= 0; j--)
                                {
                                    if (objectContainers[i].visibleToPlayers[j] == objectContainers[i].visiblePlayerCountdowns[k].player)
                                    {
                                        objectContainers[i].visibleToPlayers.RemoveAt(j);
                                    }
                                }
                            }
                        }


                        // When the container's own timer runs out, every faction loses sight of it
                        // at once. The timer then restarts at 4 to 5 s, because NextDouble lies in
                        // [0, 1). With the fourfold drain every fourth frame, that lasts about 4
                        // to 5 s of game time.
                        if (objectContainers[i].visibleCountdownTimer <= 0)
                        {
                            objectContainers[i].visibleToPlayer = false;
                            objectContainers[i].visibleToPlayers.Clear();
                            objectContainers[i].visibleCountdownTimer = 4f + (float)(gridGame.gameRand.NextDouble());
                        }
                    }
                }
                extraFrameCounter2--;
                // Refreshes each faction's cached fogged set. On the main grid (extraIndex -1) the
                // set lives in fields on the player record; on any other grid it lives in the
                // matching fogExtraGridData entry.
                for (int k = 0; k < gridGame.level1.players.Count; k++)
                {
                    if (extraIndex == -1)
                    {
                        // AI factions here means every faction other than "player" and "neutral",
                        // which includes "closed".
                        if (gridGame.level1.players[k].factionName != "player" && gridGame.level1.players[k].factionName != "neutral")
                        {
                            bool hasScouts = false;
                            // Scouts live in the highest control groups, counting down from index
                            // 9 for activeScouts groups. For example, activeScouts 2 checks groups
                            // 9 and 8. The guard requires Count >= 10, because index 9 needs at least
                            // 10 groups. An activeScouts of 0 or less makes the loop run no times.
                            if (gridGame.level1.players[k].subSystemAI != null && gridGame.level1.players[k].subSystemAI.thisPlayerData != null && gridGame.level1.players[k].subSystemAI.thisPlayerData.controlGroups.Count >= 10)
                            {
                                for (int j = 9; j >= 9 - (gridGame.level1.players[k].subSystemAI.thisPlayerData.activeScouts - 1); j--)
                                {
                                    if (gridGame.level1.players[k].subSystemAI.thisPlayerData.controlGroups[j].units.Count > 0)
                                    {
                                        hasScouts = true;
                                    }
                                    // shouldHaveScouts is checked on every pass of the loop. So
                                    // hasScouts ends true only when some checked group has units
                                    // and the behaviour AI says the faction should have scouts.
                                    if (!gridGame.level1.players[k].subSystemAI.behaviorAI.shouldHaveScouts)
                                    {
                                        hasScouts = false;
                                    }
                                }
                            }

                            // Only a faction with active scouts tracks fog for itself here. A
                            // faction without scouts keeps its previous tempFoggedContainers
                            // untouched, and its entries stay as the decay pass marked them.
                            if (hasScouts)
                            {
                                // The fogged set is rebuilt every 1.0 to 1.499 s, from
                                // Random.Next(1000, 1500) divided by 1000. The timer counts down
                                // in between, so the quad tree is queried only on expiry.
                                if (gridGame.level1.players[k].tempFoggedMapTimer <= 0f)
                                {
                                    List<string> playersToCheck = new List<string>();
                                    playersToCheck.Add(gridGame.level1.players[k].factionName);
                                    // A list holding only this faction asks the quad tree for the
                                    // squares fogged for that faction alone.
                                    gridGame.level1.players[k].tempFoggedSquares = gridQuadTree.FindFoggedContainersPlayers(playersToCheck);
                                    gridGame.level1.players[k].tempFoggedContainers.Clear();
                                    for (int j = 0; j < gridGame.level1.players[k].tempFoggedSquares.Count; j++)
                                    {
                                        // Quad tree nodes with leafContainerIndex -1 have no
                                        // container and are skipped. The rest are resolved to
                                        // objectContainers entries, so the per-frame loop below
                                        // can reach their countdowns directly.
                                        if (gridGame.level1.players[k].tempFoggedSquares[j].leafContainerIndex != -1)
                                        {
                                            gridGame.level1.players[k].tempFoggedContainers.Add(objectContainers[gridGame.level1.players[k].tempFoggedSquares[j].leafContainerIndex]);
                                        }
                                    }
                                    gridGame.level1.players[k].tempFoggedMapTimer = gridGame.gameRand.Next(1000, 1500) / 1000f;
                                }
                                else
                                {
                                    gridGame.level1.players[k].tempFoggedMapTimer -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f);
                                }

                                // Runs every frame, using the cached set even between refreshes.
                                // For each fogged container, this faction's entry is marked not
                                // visible and its timeSinceLastSeen grows by the frame's seconds.
                                // Because this happens after the decay pass in the same frame, a
                                // container that stays fogged keeps accumulating, for example
                                // 0.016 per 16 ms frame.
                                for (int j = 0; j < gridGame.level1.players[k].tempFoggedContainers.Count; j++)
                                {
                                    for (int count = 0; count < gridGame.level1.players[k].tempFoggedContainers[j].visiblePlayerCountdowns.Count; count++)
                                    {
                                        if (gridGame.level1.players[k].factionName == gridGame.level1.players[k].tempFoggedContainers[j].visiblePlayerCountdowns[count].player)
                                        {
                                            gridGame.level1.players[k].tempFoggedContainers[j].visiblePlayerCountdowns[count].visible = false;
                                            gridGame.level1.players[k].tempFoggedContainers[j].visiblePlayerCountdowns[count].timeSinceLastSeen += (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f);
                                        }
                                    }
                                }
                            }
                        }
                        else if (gridGame.level1.players[k].factionName == "player")
                        {
                            // The faction named "player" refreshes tempFoggedSquares on the same
                            // 1.0 to 1.499 s schedule. Unlike the AI branch, it resolves no
                            // containers and changes no entries.
                            if (gridGame.level1.players[k].tempFoggedMapTimer <= 0f)
                            {
                                if (gridGame.level1.players[k].factionType != "observer")
                                {
                                    gridGame.level1.players[k].tempFoggedSquares = gridQuadTree.FindFoggedContainers("player");
                                }
                                else
                                {
                                    // An observer's fogged set covers every faction except
                                    // "player" and "neutral", queried together in one
                                    // FindFoggedContainersPlayers call.
                                    List<string> playersToCheck = new List<string>();
                                    for (int j = 0; j < gridGame.level1.players.Count; j++)
                                    {
                                        if (gridGame.level1.players[j].factionName != "player" && gridGame.level1.players[j].factionName != "neutral")
                                        {
                                            playersToCheck.Add(gridGame.level1.players[j].factionName);
                                        }
                                    }
                                    gridGame.level1.players[k].tempFoggedSquares = gridQuadTree.FindFoggedContainersPlayers(playersToCheck);
                                }
                                gridGame.level1.players[k].tempFoggedMapTimer = gridGame.gameRand.Next(1000, 1500) / 1000f;
                            }
                            else
                            {
                                gridGame.level1.players[k].tempFoggedMapTimer -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f);
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < gridGame.level1.players[k].fogExtraGridData.Count; j++)
                        {
                            // On a secondary grid, each player record may hold several
                            // fogExtraGridData entries. Only those whose objectGridExtraIndex
                            // equals this grid's extraIndex are considered.
                            if(extraIndex == gridGame.level1.players[k].fogExtraGridData[j].objectGridExtraIndex)
                            {
                                if (gridGame.level1.players[k].factionName != "player" && gridGame.level1.players[k].factionName != "neutral")
                                {

                                }
                                else if (gridGame.level1.players[k].factionName == "player")
                                {
                                    // Only the "player" faction is refreshed here, with the same
                                    // observer rule and the same 1.0 to 1.499 s timer as on the
                                    // main grid, stored per grid entry.
                                    if (gridGame.level1.players[k].fogExtraGridData[j].tempFoggedMapTimer <= 0f)
                                    {
                                        if (gridGame.level1.players[k].factionType != "observer")
                                        {
                                            gridGame.level1.players[k].fogExtraGridData[j].tempFoggedSquares = gridQuadTree.FindFoggedContainers("player");
                                        }
                                        else
                                        {
                                            List<string> playersToCheck = new List<string>();
                                            for (int n = 0; n < gridGame.level1.players.Count; n++)
                                            {
                                                if (gridGame.level1.players[n].factionName != "player" && gridGame.level1.players[n].factionName != "neutral")
                                                {
                                                    playersToCheck.Add(gridGame.level1.players[n].factionName);
                                                }
                                            }
                                            gridGame.level1.players[k].fogExtraGridData[j].tempFoggedSquares = gridQuadTree.FindFoggedContainersPlayers(playersToCheck);
                                        }
                                        gridGame.level1.players[k].fogExtraGridData[j].tempFoggedMapTimer = gridGame.gameRand.Next(1000, 1500) / 1000f;
                                    }
                                    else
                                    {
                                        gridGame.level1.players[k].fogExtraGridData[j].tempFoggedMapTimer -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000f);
                                    }
                                }
                            }
                        }
                    }
                }
                // Entries still visible after the scout step start over at 0 seconds unseen.
                // Entries marked not visible keep the time they have built up.
                for (int k = 0; k < objectContainers.Count; k++)
                {
                    for (int c = 0; c < objectContainers[k].visiblePlayerCountdowns.Count; c++)
                    {
                        if (objectContainers[k].visiblePlayerCountdowns[c].visible)
                        {
                            objectContainers[k].visiblePlayerCountdowns[c].timeSinceLastSeen = 0;
                        }
                    }
                }

                // Builds one representative per alliance. A faction other than "neutral" or
                // "closed" is listed only if getPlayersRelationship does not report it as "allies"
                // of any faction already listed. For example, with A and B allied and C their
                // enemy, the list is A then C, and B is covered through A.
                int checkedObjectCount = 0;
                List<string> checkedPlayers = new List<string>();
                for (int k = 0; k < gridGame.level1.players.Count; k++)
                {
                    if (gridGame.level1.players[k].factionName != "neutral" && gridGame.level1.players[k].factionName != "closed")
                    {
                        bool addPlayer = true;
                        for (int j = 0; j < checkedPlayers.Count; j++)
                        {
                            if (gridGame.level1.getPlayersRelationship(gridGame.level1.players[k].factionName, checkedPlayers[j]) == "allies")
                            {
                                addPlayer = false;
                            }
                        }
                        if (addPlayer)
                        {
                            checkedPlayers.Add(gridGame.level1.players[k].factionName);
                        }
                    }
                }
                List<string> playerObjectsToCheck = new List<string>();
                List<int> visited = new List<int>();
                List<string> inPlayers = new List<string>();
                // For each container holding objects, a representative gets a sight check only if
                // its countdown entry there has run out. A container with no entry for a
                // representative never checks for it.
                for (int k = 0; k < objectContainers.Count; k++)
                {
                    if (objectContainers[k].gameObjectIDs.Count > 0)
                    {
                        for (int j = 0; j < checkedPlayers.Count; j++)
                        {
                            bool canCheck = false;
                            for (int count = 0; count < objectContainers[k].visiblePlayerCountdowns.Count; count++)
                            {
                                if (objectContainers[k].visiblePlayerCountdowns[count].updateTimerT <= 0f)
                                {
                                    if (objectContainers[k].visiblePlayerCountdowns[count].player == checkedPlayers[j])
                                    {
                                        canCheck = true;
                                        // Reschedules the due entry: updateTimer becomes 25 to 49
                                        // and updateTimerT becomes 0.50 to 0.99 s (Random.Next(50,
                                        // 100) times 0.01). Checks on different containers
                                        // therefore fall due at different times.
                                        objectContainers[k].visiblePlayerCountdowns[count].updateTimer = (float)(randOG.Next(25, 50));
                                        objectContainers[k].visiblePlayerCountdowns[count].updateTimerT = (float)(randOG.Next(50, 100) * .01f);
                                    }
                                }
                            }
                            // playerToCheck is read only inside the canCheck branch, where it is
                            // replaced by the representative.
                            string playerToCheck = "player";
                            bool targetObjects = false;
                            bool hasFriendlyObjects = false;
                            if (checkedPlayers[j] != "neutral" && checkedPlayers[j] != "closed")
                            {
                                if (canCheck)
                                {
                                    playerToCheck = checkedPlayers[j];
                                    playerObjectsToCheck.Clear();
                                    // Rebuilt for each check with every faction that
                                    // getPlayersRelationship reports as "allies" of the
                                    // representative. An object owned by any of them sets
                                    // hasFriendlyObjects.
                                    for (int i = 0; i < gridGame.level1.players.Count; i++)
                                    {
                                        if (gridGame.level1.getPlayersRelationship(gridGame.level1.players[i].factionName, checkedPlayers[j]) == "allies")
                                        {
                                            playerObjectsToCheck.Add(gridGame.level1.players[i].factionName);
                                        }
                                    }

                                    List<GameObject> objectContainerObjects = new List<GameObject>();
                                    if (objectContainers[k].gameObjectIDs.Count > 0)
                                    {
                                        for (int i = 0; i < objectContainers[k].gameObjectIDs.Count; i++)
                                        {
                                            // An index of -1 means the ID has no active object,
                                            // and such IDs are passed over.
                                            int objectIndex = gridGame.FindObjectWithIndex(objectContainers[k].gameObjectIDs[i]);
                                            if (objectIndex != -1)
                                            {
                                                for (int count = 0; count < playerObjectsToCheck.Count; count++)
                                                {
                                                    if (gridGame.ActiveObjects[objectIndex].owner == playerObjectsToCheck[count])
                                                    {
                                                        hasFriendlyObjects = true;
                                                    }
                                                }
                                                // targetObjects is reset for each object, so only
                                                // that object's owner decides. Owners that are
                                                // enemies of the representative, and owners named
                                                // "neutral", stay out of objectContainerObjects.
                                                targetObjects = false;
                                                if (gridGame.level1.getPlayersRelationship(gridGame.ActiveObjects[objectIndex].owner, playerToCheck) == "enemies")
                                                {
                                                    targetObjects = true;
                                                }
                                                if (!targetObjects)
                                                {
                                                    if (gridGame.ActiveObjects[objectIndex].owner != "neutral")
                                                    {
                                                        objectContainerObjects.Add(gridGame.ActiveObjects[objectIndex]);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    visited.Clear();
                                    cvcount = 0;
                                    // A check reveals anything only when an allied object sits in
                                    // this container.
                                    if (hasFriendlyObjects)
                                    {
                                        checkedObjectCount++;
                                        float r = -1f;
                                        int objectIndex = -1;
                                        // Picks the object with the largest sightRange among all
                                        // objects in the container, whatever their owner. r starts
                                        // at -1, so any object with a range of 0 or more replaces
                                        // it, and on a tie the first such object is kept.
                                        for (int i = 0; i < objectContainers[k].gameObjectIDs.Count; i++)
                                        {
                                            int objectIndex2 = gridGame.FindObjectWithIndex(objectContainers[k].gameObjectIDs[i]);
                                            if (objectIndex2 != -1)
                                            {
                                                if (gridGame.ActiveObjects[objectIndex2].sightRange > r)
                                                {
                                                    r = gridGame.ActiveObjects[objectIndex2].sightRange;
                                                    objectIndex = objectIndex2;
                                                }
                                            }
                                        }
                                        if (objectIndex != -1)
                                        {
                                            // inPlayers starts with the representative and adds
                                            // every other faction reported as its ally. When the
                                            // representative is "player" and that faction is an
                                            // observer, every other faction is added as well, so
                                            // one name can appear twice.
                                            inPlayers.Clear();
                                            inPlayers.Add(playerToCheck);
                                            for (int i = 0; i < gridGame.level1.players.Count; i++)
                                            {
                                                if (checkedPlayers[j] != gridGame.level1.players[i].factionName)
                                                {
                                                    if (gridGame.level1.getPlayersRelationship(gridGame.level1.players[i].factionName, playerToCheck) == "allies")
                                                    {
                                                        inPlayers.Add(gridGame.level1.players[i].factionName);
                                                    }
                                                    if (checkedPlayers[j] == "player")
                                                    {
                                                        if (gridGame.level1.getPlayerData("player").factionType == "observer")
                                                        {
                                                            inPlayers.Add(gridGame.level1.players[i].factionName);
                                                        }
                                                    }
                                                }
                                            }
                                            coordInCircleList.Clear();
                                            // The reveal uses the chosen object's sightRange as r
                                            // and its position as the centre.
                                            // CoordinatesInCircleQT halves r, so a sightRange of
                                            // 800 searches a sphere of radius 400.
                                            coordInCircleList = CoordinatesInCircleQT(r, gridGame.ActiveObjects[objectIndex].position, inPlayers);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Second reveal, once per alliance group. The first listed faction of a group,
                // other than "neutral" or "closed", collects itself and every faction reported as
                // its ally into addedPlayers. All of them also go into displayedPlayers, so allies
                // met later in the loop do not start a group of their own. With A and B allied and
                // C separate, MakeConnectingListVisibleQT is called with [A, B] and then [C].
                List<string> displayedPlayers = new List<string>();
                for (int j = 0; j < gridGame.level1.players.Count; j++)
                {
                    string player = "player";

                    bool playerFound = false;
                    for (int c = 0; c < displayedPlayers.Count; c++)
                    {
                        if (displayedPlayers[c] == gridGame.level1.players[j].factionName)
                        {
                            playerFound = true;
                        }
                    }
                    if (!playerFound)
                    {
                        if (gridGame.level1.players[j].factionName != "neutral" && gridGame.level1.players[j].factionName != "closed")
                        {
                            player = gridGame.level1.players[j].factionName;
                            List<string> addedPlayers = new List<string>();
                            addedPlayers.Add(player);
                            displayedPlayers.Add(player);
                            for (int i = 0; i < gridGame.level1.players.Count; i++)
                            {
                                // j != i keeps the group's first faction from being added twice,
                                // even if it is reported as its own ally.
                                if (j != i)
                                {
                                    if (gridGame.level1.getPlayersRelationship(gridGame.level1.players[i].factionName, player) == "allies")
                                    {
                                        addedPlayers.Add(gridGame.level1.players[i].factionName);
                                        displayedPlayers.Add(gridGame.level1.players[i].factionName);
                                    }
                                }
                            }
                            MakeConnectingListVisibleQT(addedPlayers);
                        }
                    }
                }
            }
            else if (!isCampaignMap)
            {
                // Not a campaign map and no fog pass: every container is shown, and every faction,
                // "neutral" and "closed" included, is added once to its visibleToPlayers.
                for (int i = 0; i < objectContainers.Count; i++)
                {
                    objectContainers[i].visibleToPlayer = true;
                    for (int j = 0; j < gridGame.level1.players.Count; j++)
                    {
                        bool found = false;
                        for (int k = 0; k < objectContainers[i].visibleToPlayers.Count; k++)
                        {
                            if (objectContainers[i].visibleToPlayers[k] == gridGame.level1.players[j].factionName)
                            {
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            objectContainers[i].visibleToPlayers.Add(gridGame.level1.players[j].factionName);
                        }
                    }
                }
            }
            else
            {
                // Campaign map with no fog pass: every container is shown, and only the faction
                // named "player" is added to visibleToPlayers.
                for (int i = 0; i < objectContainers.Count; i++)
                {
                    objectContainers[i].visibleToPlayer = true;
                    for (int j = 0; j < gridGame.level1.players.Count; j++)
                    {
                        if (gridGame.level1.players[j].factionName == "player")
                        {
                            bool found = false;
                            for (int k = 0; k < objectContainers[i].visibleToPlayers.Count; k++)
                            {
                                if (objectContainers[i].visibleToPlayers[k] == gridGame.level1.players[j].factionName)
                                {
                                    found = true;
                                }
                            }
                            if (!found)
                            {
                                objectContainers[i].visibleToPlayers.Add(gridGame.level1.players[j].factionName);
                            }
                        }
                    }
                }
            }
            // Runs for every container after this frame's visibility flags and lists are settled,
            // whichever branch set them.
            for (int i = 0; i < objectContainers.Count; i++)
            {
                objectContainers[i].UpdateVisibility();
            }

            // Relocation pass. An object is tested only if it moved since lastPosition or its
            // timeInLevel is below 1. MoveObject runs only when isInBox finds the object outside
            // the container that lists it.
            for (int i = 0; i < objectContainers.Count; i++)
            {
                for (int j = 0; j < objectContainers[i].gameObjectIDs.Count; j++)
                {
                    int gameObjectIndex = gridGame.FindObjectWithIndex(objectContainers[i].gameObjectIDs[j]);
                    if (gameObjectIndex != -1)
                    {
                        bool checkGridPosition = false;
                        if (gridGame.ActiveObjects[gameObjectIndex].position != gridGame.ActiveObjects[gameObjectIndex].lastPosition || gridGame.ActiveObjects[gameObjectIndex].timeInLevel < 1)
                        {
                            if (!isInBox(gridGame.ActiveObjects[gameObjectIndex], objectContainers[i]))
                            {
                                checkGridPosition = true;
                            }
                        }
                        if (checkGridPosition)
                        {
                            MoveObject(i, this, gridGame.ActiveObjects[gameObjectIndex]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the quad tree containers that FindContainersInRangeCircle finds for a sphere at
        /// circleObjectCenter, with half of circleRadius as its radius and inPlayers passed
        /// through. For a circleRadius of 600 the sphere radius is 300.
        /// </summary>
        public List<ObjectGridQuadTree> CoordinatesInCircleQT(float circleRadius, Vector3 circleObjectCenter, List<string> inPlayers)
        {
            List<int> containers = new List<int>();
            SolarSystem solarSystem = gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)];
            BoundingSphere range = new BoundingSphere(circleObjectCenter, circleRadius * 0.5f);
            List<ObjectGridQuadTree> containerList = new List<ObjectGridQuadTree>();
            containerList = gridQuadTree.FindContainersInRangeCircle(range, inPlayers);
            return containerList;
        }

        /// <summary>
        /// Grid-based lookup that returns indices into objectContainers, not quad tree nodes. It
        /// first limits the search to a box of cells around (centerX, centerY). It then keeps only
        /// containers whose position lies strictly within half of circleRadius from
        /// circleObjectCenter.
        /// </summary>
        public List<int> CoordinatesInCircle(int centerX, int centerY, float circleRadius, Vector3 circleObjectCenter)
        {
            List<int> containers = new List<int>();

            // Cell reach per axis is circleRadius divided by twice the cell size, rounded up. A
            // circleRadius of 1000 with squareWidth 100 gives ceil(5.0) = 5 cells on each side of
            // centerX.
            int xRadius = (int)Math.Ceiling(circleRadius / (squareWidth * 2));
            int zRadius = (int)Math.Ceiling(circleRadius / (squareLength * 2));

            int minX = centerX - xRadius;
            int maxX = centerX + xRadius;
            int minY = centerY - zRadius;
            int maxY = centerY + zRadius;
            // The box is clamped to the grid: minimums to 0 and maximums to squaresX and squaresZ,
            // which the loops below treat as exclusive. For example, centerX 2 with reach 5 gives
            // minX -3, clamped to 0, and maxX 7, so X runs from 0 to 6.
            if (minX < 0)
            {
                minX = 0;
            }
            if (maxX > squaresX)
            {
                maxX = squaresX;
            }
            if (maxY > squaresZ)
            {
                maxY = squaresZ;
            }
            if (minY < 0)
            {
                minY = 0;
            }

            int insideCount = 0;
            for (int i = minX; i < maxX; i++)
            {
                for (int j = minY; j < maxY; j++)
                {
                    // Every container is scanned for each cell to find those at (X, Z), so the
                    // cost is the number of cells times the number of containers.
                    for (int k = 0; k < objectContainers.Count; k++)
                    {
                        if (objectContainers[k].X == i && objectContainers[k].Z == j)
                        {
                            insideCount++;
                            // Compares squared distances to avoid a square root. The threshold is
                            // (circleRadius/2)², for example 250000 when circleRadius is 1000,
                            // which means a distance under 500.
                            if (Vector3.DistanceSquared(circleObjectCenter, objectContainers[k].position) < ((circleRadius / 2) * (circleRadius / 2)))
                            {
                                containers.Add(k);
                            }
                        }
                    }
                }
            }
            return containers;
        }

        /// <summary>
        /// Marks each listed container visible to playerOwner, adding the owner to visibleToPlayers
        /// only if absent. It also pushes back expiry: visibleCountdown becomes 200 and
        /// visibleCountdownTimer 4 to 5 s, and the owner's countdown entry gets updateTimer 200 and
        /// updateTimerT 4 to 5 s. The decay pass then keeps the owner in place for about that long.
        /// Every index must be a valid position in objectContainers.
        /// </summary>
        public void makeConnectingListVisible(List<int> visitedContainers, string playerOwner)
        {
            for (int i = 0; i < visitedContainers.Count; i++)
            {
                objectContainers[visitedContainers[i]].visibleToPlayer = true;

                bool found = false;
                for (int k = 0; k < objectContainers[visitedContainers[i]].visibleToPlayers.Count; k++)
                {
                    if (objectContainers[visitedContainers[i]].visibleToPlayers[k] == playerOwner)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    objectContainers[visitedContainers[i]].visibleToPlayers.Add(playerOwner);
                }

                objectContainers[visitedContainers[i]].visibleCountdown = 200;
                objectContainers[visitedContainers[i]].visibleCountdownTimer = 4f + (float)(gridGame.gameRand.NextDouble());

                for (int k = 0; k < objectContainers[visitedContainers[i]].visiblePlayerCountdowns.Count; k++)
                {
                    if (objectContainers[visitedContainers[i]].visiblePlayerCountdowns[k].player == playerOwner)
                    {
                        objectContainers[visitedContainers[i]].visiblePlayerCountdowns[k].updateTimer = 200;
                        objectContainers[visitedContainers[i]].visiblePlayerCountdowns[k].updateTimerT = 4f + (float)(gridGame.gameRand.NextDouble());
                    }
                }
            }
        }
        /// <summary>
        /// Gets the containers visible to any of playerOwners from one quad tree query, then adds
        /// each owner to each of those containers' visibleToPlayers if absent. Unlike
        /// makeConnectingListVisible, it resets no timers, so these names stay until a decay pass
        /// removes them.
        /// </summary>
        public void MakeConnectingListVisibleQT(List<string> playerOwners)
        {
            List<int> visitedContainers = gridQuadTree.FindVisibleContainers(playerOwners);
            for (int m = 0; m < playerOwners.Count; m++)
            {
                for (int i = 0; i < visitedContainers.Count; i++)
                {
                    objectContainers[visitedContainers[i]].visibleToPlayer = true;

                    bool found = false;
                    for (int k = 0; k < objectContainers[visitedContainers[i]].visibleToPlayers.Count; k++)
                    {
                        if (objectContainers[visitedContainers[i]].visibleToPlayers[k] == playerOwners[m])
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        objectContainers[visitedContainers[i]].visibleToPlayers.Add(playerOwners[m]);
                    }
                }
            }
            // When the "player" faction is an observer, "player" is also added to each of these
            // containers. Since Update calls this once per alliance group, the observer gains
            // sight of every group's containers.
            if (gridGame.level1.getPlayerData("player").factionType == "observer")
            {
                for (int i = 0; i < visitedContainers.Count; i++)
                {
                    objectContainers[visitedContainers[i]].visibleToPlayer = true;

                    bool found = false;
                    for (int k = 0; k < objectContainers[visitedContainers[i]].visibleToPlayers.Count; k++)
                    {
                        if (objectContainers[visitedContainers[i]].visibleToPlayers[k] == "player")
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        objectContainers[visitedContainers[i]].visibleToPlayers.Add("player");
                    }
                }
            }
        }

        /// <summary>
        /// Recursive spread from centerContainerIndex over containers laid out in rows of squaresX,
        /// where the neighbours are id ± 1 and id ± squaresX. Each call first recurses into a
        /// neighbour. It then marks that neighbour visible to playerOwner if any object in
        /// objectPositions lies closer than its own sightRange to the neighbour's position, with
        /// the same timer resets as makeConnectingListVisible.
        /// </summary>
        public void makeConnectingVisible(int centerContainerIndex, int firstContainerIndex, List<GameObject> objectPositions, List<int> visitedContainers, int branchCount, string playerOwner)
        {
            // cvcount counts calls across the whole recursion.
            cvcount++;
            int id = centerContainerIndex;
            int firstContainer = firstContainerIndex;
            int maxBranches = 4;
            bool found = false;
            // A container already in visitedContainers ends the call at once, so each container is
            // entered at most once per run and the recursion cannot cycle between neighbours. The
            // first path to reach a container claims it, whatever its branchCount.
            for (int i = 0; i < visitedContainers.Count; i++)
            {
                if (visitedContainers[i] == id)
                {
                    found = true;
                }
            }
            if (found)
            {
                return;
            }
            if (id != -1)
            {
                visitedContainers.Add(id);
            }
            int count = objectContainers[id].gameObjectIDs.Count;

            if (id > 0)
            {
                {
                    // Depth limit: recursion continues while branchCount is at most 4. Starting
                    // from 0, calls reach branchCount 5, which no longer recurses but still tests
                    // its neighbours, so sight can be marked up to six index steps from the start.
                    if (branchCount <= maxBranches)
                    {
                        makeConnectingVisible(id - 1, firstContainer, objectPositions, visitedContainers, branchCount + 1, playerOwner);
                    }
                }

                // The sight test compares the full distance with each object's own sightRange, not
                // with the halved radius used by the circle lookups.
                for (int i = 0; i < objectPositions.Count; i++)
                {
                    float distance = Vector3.Distance(objectPositions[i].position, objectContainers[id - 1].position);
                    if (Vector3.Distance(objectPositions[i].position, objectContainers[id - 1].position) < objectPositions[i].sightRange)
                    {
                        objectContainers[id - 1].visibleToPlayer = true;

                        bool found2 = false;
                        for (int k = 0; k < objectContainers[id - 1].visibleToPlayers.Count; k++)
                        {
                            if (objectContainers[id - 1].visibleToPlayers[k] == playerOwner)
                            {
                                found2 = true;
                            }
                        }
                        if (!found2)
                        {
                            objectContainers[id - 1].visibleToPlayers.Add(playerOwner);
                        }

                        objectContainers[id - 1].visibleCountdown = 200;
                        objectContainers[id - 1].visibleCountdownTimer = 4f + (float)(gridGame.gameRand.NextDouble());

                        for (int k = 0; k < objectContainers[id - 1].visiblePlayerCountdowns.Count; k++)
                        {
                            if (objectContainers[id - 1].visiblePlayerCountdowns[k].player == playerOwner)
                            {
                                objectContainers[id - 1].visiblePlayerCountdowns[k].updateTimer = 200;
                                objectContainers[id - 1].visiblePlayerCountdowns[k].updateTimerT = 4f + (float)(gridGame.gameRand.NextDouble());
                            }
                        }
                    }
                }
            }

            // The next-index neighbour exists only when id is below the last index of
            // objectContainers.
            if (id < objectContainers.Count - 1)
            {
                {
                    if (branchCount <= maxBranches)
                    {
                        makeConnectingVisible(id + 1, firstContainer, objectPositions, visitedContainers, branchCount + 1, playerOwner);
                    }
                }

                for (int i = 0; i < objectPositions.Count; i++)
                {
                    if (Vector3.Distance(objectPositions[i].position, objectContainers[id + 1].position) < objectPositions[i].sightRange)
                    {
                        objectContainers[id + 1].visibleToPlayer = true;

                        bool found2 = false;
                        for (int k = 0; k < objectContainers[id + 1].visibleToPlayers.Count; k++)
                        {
                            if (objectContainers[id + 1].visibleToPlayers[k] == playerOwner)
                            {
                                found2 = true;
                            }
                        }
                        if (!found2)
                        {
                            objectContainers[id + 1].visibleToPlayers.Add(playerOwner);
                        }

                        objectContainers[id + 1].visibleCountdown = 200;
                        objectContainers[id + 1].visibleCountdownTimer = 4f + (float)(gridGame.gameRand.NextDouble());

                        for (int k = 0; k < objectContainers[id + 1].visiblePlayerCountdowns.Count; k++)
                        {
                            if (objectContainers[id + 1].visiblePlayerCountdowns[k].player == playerOwner)
                            {
                                objectContainers[id + 1].visiblePlayerCountdowns[k].updateTimer = 200;
                                objectContainers[id + 1].visiblePlayerCountdowns[k].updateTimerT = 4f + (float)(gridGame.gameRand.NextDouble());
                            }
                        }
                    }
                }
            }

            // Row neighbours exist only when the offset stays inside the list: id - squaresX needs
            // id above squaresX, and id + squaresX needs id below Count - 1 - squaresX.
            if (id > squaresX)
            {
                {
                    if (branchCount <= maxBranches)
                    {
                        makeConnectingVisible(id - squaresX, firstContainer, objectPositions, visitedContainers, branchCount + 1, playerOwner);
                    }
                }

                for (int i = 0; i < objectPositions.Count; i++)
                {
                    if (Vector3.Distance(objectPositions[i].position, objectContainers[id - squaresX].position) < objectPositions[i].sightRange)
                    {
                        objectContainers[id - squaresX].visibleToPlayer = true;

                        bool found2 = false;
                        for (int k = 0; k < objectContainers[id - squaresX].visibleToPlayers.Count; k++)
                        {
                            if (objectContainers[id - squaresX].visibleToPlayers[k] == playerOwner)
                            {
                                found2 = true;
                            }
                        }
                        if (!found2)
                        {
                            objectContainers[id - squaresX].visibleToPlayers.Add(playerOwner);
                        }

                        objectContainers[id - squaresX].visibleCountdown = 200;
                        objectContainers[id - squaresX].visibleCountdownTimer = 4f + (float)(gridGame.gameRand.NextDouble());

                        for (int k = 0; k < objectContainers[id - squaresX].visiblePlayerCountdowns.Count; k++)
                        {
                            if (objectContainers[id - squaresX].visiblePlayerCountdowns[k].player == playerOwner)
                            {
                                objectContainers[id - squaresX].visiblePlayerCountdowns[k].updateTimer = 200;
                                objectContainers[id - squaresX].visiblePlayerCountdowns[k].updateTimerT = 4f + (float)(gridGame.gameRand.NextDouble());
                            }
                        }
                    }
                }
            }
            if (id < objectContainers.Count - 1 - squaresX)
            {
                {
                    if (branchCount <= maxBranches)
                    {
                        makeConnectingVisible(id + squaresX, firstContainer, objectPositions, visitedContainers, branchCount + 1, playerOwner);
                    }
                }

                for (int i = 0; i < objectPositions.Count; i++)
                {
                    if (Vector3.Distance(objectPositions[i].position, objectContainers[id + squaresX].position) < objectPositions[i].sightRange)
                    {
                        objectContainers[id + squaresX].visibleToPlayer = true;

                        bool found2 = false;
                        for (int k = 0; k < objectContainers[id + squaresX].visibleToPlayers.Count; k++)
                        {
                            if (objectContainers[id + squaresX].visibleToPlayers[k] == playerOwner)
                            {
                                found2 = true;
                            }
                        }
                        if (!found2)
                        {
                            objectContainers[id + squaresX].visibleToPlayers.Add(playerOwner);
                        }

                        objectContainers[id + squaresX].visibleCountdown = 200;
                        objectContainers[id + squaresX].visibleCountdownTimer = 4f + (float)(gridGame.gameRand.NextDouble());

                        for (int k = 0; k < objectContainers[id + squaresX].visiblePlayerCountdowns.Count; k++)
                        {
                            if (objectContainers[id + squaresX].visiblePlayerCountdowns[k].player == playerOwner)
                            {
                                objectContainers[id + squaresX].visiblePlayerCountdowns[k].updateTimer = 200;
                                objectContainers[id + squaresX].visiblePlayerCountdowns[k].updateTimerT = 4f + (float)(gridGame.gameRand.NextDouble());
                            }
                        }
                    }
                }
            }
        }
    }
}
