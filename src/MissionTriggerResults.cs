/*
 * Gathers object ids from the game's active objects for mission triggers. It filters by owner,
 * type, building flag, excluded types and excluded spheres, star system and distance, can pull in
 * modules attached to command objects, and can trim the list at random to a cap. It also defines a
 * base trigger result and two results: one sets the main pause flag, the other spawns a timed area
 * marker. Each result does its work in Update and then calls the base Update, which clears the
 * string state and the finished flag again when the result is repeatable. UpdateSelectedIDs only
 * appends to selectedIDs, so ids from earlier calls stay unless the central-module or trim steps
 * remove them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;


namespace EmpyreanFrontier
{
    /// <summary>
    /// Serializable trigger selector that holds its filter settings in public fields;
    /// UpdateSelectedIDs applies them to the game's active objects and collects the matching ids in
    /// selectedIDs.
    /// </summary>
    [Serializable]
    public class TriggerUpdateSelectedIDs
    {
        /// <summary>
        /// Ids gathered so far. UpdateSelectedIDs never clears this list; it appends new ids and
        /// removes some only through excludeCentralModule and limitedNumber.
        /// </summary>
        public List<int> selectedIDs = new List<int>();
        /// <summary>
        /// Accepted object types, compared to typeOfObject by exact string equality. Read only when
        /// matchType is set, and an empty list then rejects every object.
        /// </summary>
        public List<string> unitTypes = new List<string>();
        /// <summary>
        /// Accepted owners, compared to each object's owner. Read only when matchPlayer is set, and
        /// an empty list then rejects every object.
        /// </summary>
        public List<string> owners = new List<string>();
        /// <summary>
        /// Centre of the selection sphere, measured against each object's position with radius;
        /// ignored when entireMap is set.
        /// </summary>
        public Vector3 position = new Vector3(0, 0, 0);
        /// <summary>
        /// Types to reject when excludeType is set; this filter also applies to attached modules
        /// pulled in by includeAllConnectedModules.
        /// </summary>
        public List<String> excludedTypes = new List<string>();
        /// <summary>
        /// Each entry is a sphere: X, Y and Z give the centre and W the radius. When
        /// excludePosition is set, any object strictly closer than W to the centre is rejected,
        /// attached modules included.
        /// </summary>
        public List<Vector4> excludedPositions = new List<Vector4>();
        /// <summary>
        /// When true the system searched is the level's visible system; when false it is
        /// systemIndex. checkAllSystems overrides both.
        /// </summary>
        public bool checksVisibleSystem = true;
        public int systemIndex = 1;
        /// <summary>
        /// Cap on the list size, used only when limitedNumber is set.
        /// </summary>
        public int unitCount = 1;
        /// <summary>
        /// When false, objects whose current system reports them over a platform are skipped;
        /// attached modules are not tested against this.
        /// </summary>
        public bool allowOverPlatforms = true;

        public bool entireMap;
        /// <summary>
        /// Strict limit on the distance from position. At its default of 0 no object passes, since
        /// a distance is never below 0, so a selection needs either a positive radius or entireMap.
        /// </summary>
        public float radius;
        public bool matchType;
        public bool matchPlayer;
        /// <summary>
        /// When set, selecting a CommandCenter, CommandOutpost, CommandShip or flagship also
        /// selects its attached modules. excludeCentralModule then takes the parent object itself
        /// back out.
        /// </summary>
        public bool includeAllConnectedModules;
        public bool excludeCentralModule;
        public bool excludeBuildings;
        public bool excludeNonBuildings;
        public bool excludeType;
        public bool excludePosition;
        public bool checkAllSystems = false;
        /// <summary>
        /// Enables the random trim down to unitCount at the end of UpdateSelectedIDs.
        /// </summary>
        public bool limitedNumber = false;

        /// <summary>
        /// Scans every active object once and folds the owner, type, building and exclusion filters
        /// into goodID. It then checks system, distance, duplicates and platforms before appending
        /// the id. Accepted command objects can bring their modules into the list, and a final pass
        /// trims the list at random when limitedNumber is set.
        /// </summary>
        public void UpdateSelectedIDs(Game1 game)
        {
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                // Starts as accepted; each enabled filter below can only turn it false, so the
                // filters combine as a logical AND.
                bool goodID = true;
                // The inner loop checks all owners without stopping early; a single match is
                // enough to keep the object.
                if (matchPlayer)
                {
                    bool playerMatches = false;
                    for (int j = 0; j < owners.Count; j++)
                    {
                        if (game.ActiveObjects[i].owner == owners[j])
                        {
                            playerMatches = true;
                        }
                    }
                    if (!playerMatches)
                    {
                        goodID = false;
                    }
                }
                if (matchType)
                {
                    bool byType = false;
                    for (int j = 0; j < unitTypes.Count; j++)
                    {
                        if (game.ActiveObjects[i].typeOfObject == unitTypes[j])
                        {
                            byType = true;
                        }
                    }
                    if (!byType)
                    {
                        goodID = false;
                    }
                }
                // Setting both excludeBuildings and excludeNonBuildings rejects every object.
                if (excludeBuildings)
                {
                    if (game.ActiveObjects[i].isBuilding)
                    {
                        goodID = false;
                    }
                }
                if (excludeNonBuildings)
                {
                    if (!game.ActiveObjects[i].isBuilding)
                    {
                        goodID = false;
                    }
                }
                if (excludeType)
                {
                    bool excludedByType = false;
                    for (int j = 0; j < excludedTypes.Count; j++)
                    {
                        if (game.ActiveObjects[i].typeOfObject == excludedTypes[j])
                        {
                            excludedByType = true;
                        }
                    }
                    if (excludedByType)
                    {
                        goodID = false;
                    }
                }
                if (excludePosition)
                {
                    bool excludedByPos = false;
                    for (int j = 0; j < excludedPositions.Count; j++)
                    {
                        // Example: an entry (100, 0, 0, 50) rejects an object at (130, 0, 0), at
                        // distance 30. It keeps one at (150, 0, 0), since 50 is not below 50.
                        if (Vector3.Distance(game.ActiveObjects[i].position, new Vector3(excludedPositions[j].X, excludedPositions[j].Y, excludedPositions[j].Z)) < excludedPositions[j].W)
                        {
                            excludedByPos = true;
                        }
                    }
                    if (excludedByPos)
                    {
                        goodID = false;
                    }
                }
                // Picks the system id an object must be in: the level's visible system by default,
                // or systemIndex when checksVisibleSystem is false.
                int systemToCheck = game.level1.visibleSystem;
                if (!checksVisibleSystem)
                {
                    systemToCheck = systemIndex;
                }
                // checkAllSystems skips the system comparison entirely, so position and radius are
                // then measured across all systems.
                if (game.ActiveObjects[i].currentSystem.systemID == systemToCheck || checkAllSystems)
                {
                    if (goodID)
                    {
                        // entireMap bypasses the distance test. Otherwise the test is strict, so
                        // an object exactly radius away is left out.
                        if (Vector3.Distance(position, game.ActiveObjects[i].position) < radius || entireMap)
                        {
                            // A linear scan of the ids already in the list keeps an object from
                            // being added twice across repeated calls.
                            bool alreadySelected = false;
                            for (int j = 0; j < selectedIDs.Count; j++)
                            {
                                if (selectedIDs[j] == game.ActiveObjects[i].id)
                                {
                                    alreadySelected = true;
                                }
                            }
                            // The platform test runs only when allowOverPlatforms is false, using
                            // the object's own current system.
                            bool goodID2 = true;
                            if (!allowOverPlatforms)
                            {
                                if (game.ActiveObjects[i].currentSystem.isOverPlatform(game.ActiveObjects[i].position))
                                {
                                    goodID2 = false;
                                }
                            }
                            if (!alreadySelected)
                            {
                                if (goodID2)
                                {
                                    // The parent id goes in before the module branches, so
                                    // excludeCentralModule can remove it after its modules have
                                    // been appended.
                                    selectedIDs.Add(game.ActiveObjects[i].id);
                                    if (includeAllConnectedModules)
                                    {
                                        // The four command branches differ only in the class cast
                                        // to and the module list read: buildingModules for
                                        // CommandCenter and CommandOutpost, shipBuildingModules
                                        // for CommandShip and flagship. The type string decides
                                        // the cast, so typeOfObject must match the object's real
                                        // class or the cast throws InvalidCastException.
                                        if (game.ActiveObjects[i].typeOfObject == "CommandCenter")
                                        {
                                            CommandCenter thisCommand = (CommandCenter)game.ActiveObjects[i];
                                            for (int j = 0; j < thisCommand.buildingModules.Count; j++)
                                            {
                                                // Modules skip the owner, type, building, system,
                                                // radius and platform filters. Only this duplicate
                                                // check and the excludeType and excludePosition
                                                // tests below apply to them.
                                                bool alreadyInList = false;
                                                for (int k = 0; k < selectedIDs.Count; k++)
                                                {
                                                    if (selectedIDs[k] == thisCommand.buildingModules[j].id)
                                                    {
                                                        alreadyInList = true;
                                                    }
                                                }
                                                if (!alreadyInList)
                                                {
                                                    bool withinPosExcludes = true;

                                                    if (excludeType)
                                                    {
                                                        bool excludedByType = false;
                                                        for (int k = 0; k < excludedTypes.Count; k++)
                                                        {
                                                            if (thisCommand.buildingModules[j].typeOfObject == excludedTypes[k])
                                                            {
                                                                excludedByType = true;
                                                            }
                                                        }
                                                        if (excludedByType)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    if (excludePosition)
                                                    {
                                                        bool excludedByPos = false;
                                                        for (int k = 0; k < excludedPositions.Count; k++)
                                                        {
                                                            if (Vector3.Distance(thisCommand.buildingModules[j].position, new Vector3(excludedPositions[k].X, excludedPositions[k].Y, excludedPositions[k].Z)) < excludedPositions[k].W)
                                                            {
                                                                excludedByPos = true;
                                                            }
                                                        }
                                                        if (excludedByPos)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    // withinPosExcludes covers both exclusion tests
                                                    // despite its name; a module failing either one is
                                                    // not added.
                                                    if (withinPosExcludes)
                                                    {
                                                        selectedIDs.Add(thisCommand.buildingModules[j].id);
                                                    }
                                                }
                                            }
                                            // Removes every copy of the parent's id after its
                                            // modules are in. Walking backwards keeps the
                                            // remaining indices valid while items are removed.
                                            if (excludeCentralModule)
                                            {
                                                for (int j = selectedIDs.Count - 1; j >= 0; j--)
                                                {
                                                    if (selectedIDs[j] == game.ActiveObjects[i].id)
                                                    {
                                                        selectedIDs.RemoveAt(j);
                                                    }
                                                }
                                            }
                                        }
                                        // Same steps as the CommandCenter branch, reading the
                                        // outpost's buildingModules.
                                        if (game.ActiveObjects[i].typeOfObject == "CommandOutpost")
                                        {
                                            CommandOutpost thisCommand = (CommandOutpost)game.ActiveObjects[i];
                                            for (int j = 0; j < thisCommand.buildingModules.Count; j++)
                                            {
                                                bool alreadyInList = false;
                                                for (int k = 0; k < selectedIDs.Count; k++)
                                                {
                                                    if (selectedIDs[k] == thisCommand.buildingModules[j].id)
                                                    {
                                                        alreadyInList = true;
                                                    }
                                                }
                                                if (!alreadyInList)
                                                {
                                                    bool withinPosExcludes = true;

                                                    if (excludeType)
                                                    {
                                                        bool excludedByType = false;
                                                        for (int k = 0; k < excludedTypes.Count; k++)
                                                        {
                                                            if (thisCommand.buildingModules[j].typeOfObject == excludedTypes[k])
                                                            {
                                                                excludedByType = true;
                                                            }
                                                        }
                                                        if (excludedByType)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    if (excludePosition)
                                                    {
                                                        bool excludedByPos = false;
                                                        for (int k = 0; k < excludedPositions.Count; k++)
                                                        {
                                                            if (Vector3.Distance(thisCommand.buildingModules[j].position, new Vector3(excludedPositions[k].X, excludedPositions[k].Y, excludedPositions[k].Z)) < excludedPositions[k].W)
                                                            {
                                                                excludedByPos = true;
                                                            }
                                                        }
                                                        if (excludedByPos)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    if (withinPosExcludes)
                                                    {
                                                        selectedIDs.Add(thisCommand.buildingModules[j].id);
                                                    }
                                                }
                                            }
                                            if (excludeCentralModule)
                                            {
                                                for (int j = selectedIDs.Count - 1; j >= 0; j--)
                                                {
                                                    if (selectedIDs[j] == game.ActiveObjects[i].id)
                                                    {
                                                        selectedIDs.RemoveAt(j);
                                                    }
                                                }
                                            }
                                        }
                                        // Same steps, reading shipBuildingModules from a
                                        // CommandShip.
                                        if (game.ActiveObjects[i].typeOfObject == "CommandShip")
                                        {
                                            CommandShip thisCommand = (CommandShip)game.ActiveObjects[i];
                                            for (int j = 0; j < thisCommand.shipBuildingModules.Count; j++)
                                            {
                                                bool alreadyInList = false;
                                                for (int k = 0; k < selectedIDs.Count; k++)
                                                {
                                                    if (selectedIDs[k] == thisCommand.shipBuildingModules[j].id)
                                                    {
                                                        alreadyInList = true;
                                                    }
                                                }
                                                if (!alreadyInList)
                                                {
                                                    bool withinPosExcludes = true;

                                                    if (excludeType)
                                                    {
                                                        bool excludedByType = false;
                                                        for (int k = 0; k < excludedTypes.Count; k++)
                                                        {
                                                            if (thisCommand.shipBuildingModules[j].typeOfObject == excludedTypes[k])
                                                            {
                                                                excludedByType = true;
                                                            }
                                                        }
                                                        if (excludedByType)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    if (excludePosition)
                                                    {
                                                        bool excludedByPos = false;
                                                        for (int k = 0; k < excludedPositions.Count; k++)
                                                        {
                                                            if (Vector3.Distance(thisCommand.shipBuildingModules[j].position, new Vector3(excludedPositions[k].X, excludedPositions[k].Y, excludedPositions[k].Z)) < excludedPositions[k].W)
                                                            {
                                                                excludedByPos = true;
                                                            }
                                                        }
                                                        if (excludedByPos)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    if (withinPosExcludes)
                                                    {
                                                        selectedIDs.Add(thisCommand.shipBuildingModules[j].id);
                                                    }
                                                }
                                            }
                                            if (excludeCentralModule)
                                            {
                                                for (int j = selectedIDs.Count - 1; j >= 0; j--)
                                                {
                                                    if (selectedIDs[j] == game.ActiveObjects[i].id)
                                                    {
                                                        selectedIDs.RemoveAt(j);
                                                    }
                                                }
                                            }
                                        }
                                        // Same steps for a flagship; this type string is
                                        // lowercase, unlike the other three, and the comparison is
                                        // case-sensitive.
                                        if (game.ActiveObjects[i].typeOfObject == "flagship")
                                        {
                                            Flagship thisCommand = (Flagship)game.ActiveObjects[i];
                                            for (int j = 0; j < thisCommand.shipBuildingModules.Count; j++)
                                            {
                                                bool alreadyInList = false;
                                                for (int k = 0; k < selectedIDs.Count; k++)
                                                {
                                                    if (selectedIDs[k] == thisCommand.shipBuildingModules[j].id)
                                                    {
                                                        alreadyInList = true;
                                                    }
                                                }
                                                if (!alreadyInList)
                                                {
                                                    bool withinPosExcludes = true;

                                                    if (excludeType)
                                                    {
                                                        bool excludedByType = false;
                                                        for (int k = 0; k < excludedTypes.Count; k++)
                                                        {
                                                            if (thisCommand.shipBuildingModules[j].typeOfObject == excludedTypes[k])
                                                            {
                                                                excludedByType = true;
                                                            }
                                                        }
                                                        if (excludedByType)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    if (excludePosition)
                                                    {
                                                        bool excludedByPos = false;
                                                        for (int k = 0; k < excludedPositions.Count; k++)
                                                        {
                                                            if (Vector3.Distance(thisCommand.shipBuildingModules[j].position, new Vector3(excludedPositions[k].X, excludedPositions[k].Y, excludedPositions[k].Z)) < excludedPositions[k].W)
                                                            {
                                                                excludedByPos = true;
                                                            }
                                                        }
                                                        if (excludedByPos)
                                                        {
                                                            withinPosExcludes = false;
                                                        }
                                                    }
                                                    if (withinPosExcludes)
                                                    {
                                                        selectedIDs.Add(thisCommand.shipBuildingModules[j].id);
                                                    }
                                                }
                                            }
                                            if (excludeCentralModule)
                                            {
                                                for (int j = selectedIDs.Count - 1; j >= 0; j--)
                                                {
                                                    if (selectedIDs[j] == game.ActiveObjects[i].id)
                                                    {
                                                        selectedIDs.RemoveAt(j);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The trim runs after all objects and modules are added, so modules count toward
            // unitCount like any other id.
            if (limitedNumber)
            {
                // The Count > 0 guard ends the loop on an empty list, so a unitCount of 0 or below
                // clears the list. Example: 5 ids with unitCount 2 means three removals.
                while ((selectedIDs.Count > unitCount) && (selectedIDs.Count > 0))
                {
                    // A new Random is seeded from game.RandomSeed() on every removal, so which ids
                    // are removed depends on the seeds that method returns.
                    Random rand = new Random(game.RandomSeed());
                    int idToRemove = rand.Next(0, selectedIDs.Count - 1);
                    selectedIDs.RemoveAt(idToRemove);
                }
            }
        }
    }

    /// <summary>
    /// Base for mission trigger results. Subclasses do their work in Update and then call
    /// base.Update, and they report completion through state and finished.
    /// </summary>
    [Serializable]
    public class TriggerResult
    {
        public String type = "default";
        /// <summary>
        /// Only the strings "unsatisfied" and "satisfied" are used here, and every comparison in
        /// this file is exact and case-sensitive.
        /// </summary>
        public String state = "unsatisfied";
        public bool finished = false;
        public List<int> selectedIDs = new List<int>();
        /// <summary>
        /// When true, every base Update puts the result back to unsatisfied and unfinished.
        /// </summary>
        public bool repeatable = false;
        /// <summary>
        /// Set by Init; the base Update does not check it.
        /// </summary>
        public bool hasInit = false;

        public virtual void Init(Game1 game)
        {
            hasInit = true;
        }
        /// <summary>
        /// Runs last in the subclass Updates. For a repeatable result, this undoes the satisfied
        /// state a subclass has just set in the same call, so the subclass acts again on the next
        /// call.
        /// </summary>
        public virtual void Update(Game1 game)
        {
            if (repeatable)
            {
                finished = false;
                state = "unsatisfied";
            }
        }
        /// <summary>
        /// Empty hook with no effect unless overridden; none of the results here override it.
        /// </summary>
        public virtual void ResetResult(Game1 game)
        {

        }
        /// <summary>
        /// Empty by default; subclasses draw anything they own here.
        /// </summary>
        public virtual void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {

        }

    }
    /// <summary>
    /// Result that writes pauseState to the game's main pause flag.
    /// </summary>
    [Serializable]
    public class TriggerResultTogglePause : TriggerResult
    {
        public bool pauseState = true;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        /// <summary>
        /// If not repeatable, the first Update writes pauseState to game.MainPaused and marks the
        /// result satisfied, so later Updates leave the flag alone. If repeatable, base.Update
        /// resets state on every call, so the flag is rewritten on every Update.
        /// </summary>
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                game.MainPaused = pauseState;
                state = "satisfied";
            }
            base.Update(game);
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
    /// <summary>
    /// Shows an AreaMarker for a set time or indefinitely. It creates the marker on the first
    /// Update and removes it from the game once the time runs out.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayAreaMarker : TriggerResult
    {
        /// <summary>
        /// Id of the created marker, used to find it again in game.ActiveMarkers; -1 until the
        /// first Update.
        /// </summary>
        public int markerID = -1;
        /// <summary>
        /// Private guard that limits marker creation to one per instance.
        /// </summary>
        private bool firstUpdate = true;
        /// <summary>
        /// type is assigned only here, so it reads "default" until Init runs.
        /// </summary>
        public override void Init(Game1 game)
        {
            type = "displayAreaMarker";
            base.Init(game);
        }

        /// <summary>
        /// Seconds left, counted down only when infiniteTime is false.
        /// </summary>
        public float timeRemaining = 10;
        /// <summary>
        /// Defaults to true, so the countdown and removal below never run unless this is cleared.
        /// </summary>
        public bool infiniteTime = true;
        /// <summary>
        /// These settings are copied to the AreaMarker when it is created on the first Update;
        /// changing them afterwards does not touch a marker already made.
        /// </summary>
        public Vector3 position = new Vector3(0, 0, 0);
        public float size = 1000;
        public Vector3 rotation = new Vector3(0, 0, 0);
        public Vector3 color = new Vector3(0, 255, 0);
        public string owner = "player";
        public float alpha = .25f;
        public float growthRate;
        public float alphaRate;
        public bool blinks = true;

        /// <summary>
        /// Passed through to the marker unchanged at creation.
        /// </summary>
        public bool markerDrawFromMain;
        public bool markerDrawMinimapOnly;

        /// <summary>
        /// On the first call, builds the marker from this result's settings and adds it to the
        /// game's shared marker list. On each call, counts down when time is limited. At zero, it
        /// marks the result satisfied and finished and removes the marker by id.
        /// </summary>
        public override void Update(Game1 game)
        {
            if (firstUpdate)
            {
                AreaMarker newMarker = new AreaMarker();
                newMarker.owner = owner;
                // Initialize receives a fresh index from game.FindNextNewMarkerIndex(); markerID
                // is then read back from the marker, not from that call.
                newMarker.Initialize(game, game.Content, game.GraphicsDevice, position, rotation, game.FindNextNewMarkerIndex());
                newMarker.size = size;
                newMarker.markerGrowthRate=growthRate;
                newMarker.markerAlphaRate = alphaRate;
                newMarker.markerBlinks = blinks;
                this.markerID = newMarker.id;
                newMarker.color = color;
                newMarker.objectAlpla = alpha;
                newMarker.markerDrawFromMain = markerDrawFromMain;
                newMarker.markerDrawMinimapOnly = markerDrawMinimapOnly;
                // The marker lives in the game's shared list from here on and stays there until
                // this result removes it by id.
                game.ActiveMarkers.Add(newMarker);
                firstUpdate = false;
            }
            if (!infiniteTime)
            {
                if (timeRemaining > 0)
                {
                    // Converts the frame's elapsed milliseconds to seconds. Example: with 0.01
                    // left and a 16 ms frame the value becomes -0.006, which is not 0. The result
                    // finishes only on the next Update, after the else branch clamps it to 0.
                    timeRemaining -= (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                }
                else
                {
                    timeRemaining = 0;
                }
            }
            // The exact comparison with 0 works because the countdown either lands on 0 or is
            // clamped to 0 by the branch above.
            if (timeRemaining == 0 && !infiniteTime)
            {
                state = "satisfied";
                finished = true;
                // Walks backwards so removals don't skip entries; every marker carrying this id is
                // removed.
                for (int i = game.ActiveMarkers.Count - 1; i >= 0; i--)
                {
                    if (game.ActiveMarkers[i].id == this.markerID)
                    {
                        game.ActiveMarkers.RemoveAt(i);
                    }
                }
            }
            // For a repeatable result the base resets state and finished here. firstUpdate stays
            // false, so no new marker is created.
            base.Update(game);
        }
        /// <summary>
        /// Draws only while unsatisfied, looking the marker up by id each time.
        /// </summary>
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            if (state != "satisfied")
            {
                // A result of -1 means the marker is no longer in the game's list, so nothing is
                // drawn. The lookup runs again on the next line to get the list index used for
                // drawing.
                if (game.FindMarkerWithIndex(this.markerID) != -1)
                {
                    game.ActiveMarkers[game.FindMarkerWithIndex(this.markerID)].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                }
                base.Draw(game, gameTime, viewMatrix, projectionMatrix);
            }
            

        }
    }

}
