/*
 * Builds and runs one game level. Initialize empties the shared object, particle, crate,
 * projectile, marker and ID collections on Game1 and loads shared assets. It then adds an empty
 * placeholder system 0 and a system 1 whose setup depends on the mode string, and fills the player
 * list with factions, colors, money, default techs and computer AIs. After that, Update is called
 * each frame to clamp resources, recount research modules, spawn random crates, apply tech buffs,
 * run AIs, accrue influence and advance paid research, while UpdateLevel steps the triggers and
 * the Draw methods render the visible system, AI overlays, executing triggers and weapons. The
 * players and solarSystems lists are the state every method shares, and visibleSystem, a system ID
 * rather than a list position, selects which system is updated and drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics.PackedVector;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds a level's players, solar systems, triggers and economy settings. The class is marked
    /// Serializable. The constructor does nothing, so a Level only becomes usable after Initialize
    /// has stored the game reference and built its systems and players.
    /// </summary>
    [Serializable]
    public class Level
    {
        /// <summary>
        /// Both assets are loaded from the content manager in Initialize and stay null until then.
        /// </summary>
        public Model boxModel;
        public Texture2D boxTexture;
        public float levelTime;
        /// <summary>
        /// Holds a systemID, not a list position; FindSolarSystemWithIndex turns it into an index
        /// into solarSystems. Initialize sets it to 1, the ID given to the mode-specific system. AI
        /// updates and AI drawing only run for AIs whose systemID equals this value.
        /// </summary>
        public int visibleSystem;
        public int levelWidth;
        public int levelLength;
        /// <summary>
        /// Set by Initialize. SetupDefaultTechs, ApplyUpgradeBuffs and ChooseRandomColors read it,
        /// so they only work after Initialize has run.
        /// </summary>
        public Game1 levelGame;
        /// <summary>
        /// Mode number passed to Initialize. It picks the branch inside the tutorial, empire
        /// campaign, system skirmish and default modes, and it is handed to the trigger loader as
        /// well.
        /// </summary>
        public int levelType;
        /// <summary>
        /// When this is true as Initialize finishes, the saved skirmish named by
        /// campaignSkirmishFileName is loaded on top of the freshly built level as the very last
        /// step.
        /// </summary>
        public bool hasCampaignSkirmishSave;

        /// <summary>
        /// Does nothing; the field initializers create the lists and helpers, and Initialize does
        /// the real setup.
        /// </summary>
        public Level()
        {
        }

        /// <summary>
        /// Resets the game's shared collections and builds the level for the mode named by
        /// lTypeString, with lType choosing a variant inside some modes. System 0 is always added
        /// first as an empty placeholder owned by player, and at most one mode branch then adds
        /// system 1 with the actual map. Skirmish and campaign modes keep the players already in
        /// the list and only trim, fund and color them, while the tutorial, empire campaign, tower
        /// defense and default modes rebuild the list from scratch. After the branch, every player
        /// gets team fixes, default techs and, for non-player factions, computer AI. Campaign quest
        /// escorts are then added and any pending saved skirmish is loaded.
        /// </summary>
        public void Initialize(Game1 game1, int lType, string lTypeString, string lTypeString2)
        {
            // Stored before anything else, because ChooseRandomColors and SetupDefaultTechs, both
            // called later in this method, read levelGame and its random seed and tech lookup.
            this.levelGame = game1;
            this.levelType = lType;
            this.levelTypeString = lTypeString;
            this.levelTypeString2 = lTypeString2;
            // Emptying the game-wide registries keeps objects, effects, crates, projectiles,
            // markers and IDs from a previous level out of this one. The players and solarSystems
            // lists of this Level are not cleared here, so a second Initialize on the same object
            // appends new systems after the old ones.
            game1.ActiveObjects.Clear();
            game1.ActiveParticles.Clear();
            game1.RandomCrates.Clear();
            game1.ActiveProjectiles.Clear();
            game1.explosionProjectiles.Clear();
            game1.MarkerBurnedIDs.Clear();
            game1.ActiveMarkers.Clear();
            game1.BurnedIDs.Clear();
            game1.IDMap.Clear();

            // Loaded through the game's content manager from the M folder of the content root;
            // each call replaces any previously loaded reference on this level.
            boxModel = game1.Content.Load<Model>(@"M\gridBox");
            boxTexture = game1.Content.Load<Texture2D>(@"M\gridBoxTexture");

            // The asteroid generator and a new grid resource set get the game reference here,
            // before any SolarSystem.Initialize call below runs.
            asteroidGenerator.systemGame = game1;
            objectGridResources = new ObjectGridResources();
            objectGridResources.Init(game1);

            // Models are loaded after the shared lists are emptied and before any system is built.
            game1.LoadModels();

            // Clear old skybox models
            if (solarSystems.Count <= 0)
            {
                // Only when this Level has no system yet are the game's cloud and sky spheres
                // dropped; if systems already exist, the sky references are left in place.
                game1.skySphereC1 = null;
                game1.skySphereC2 = null;
                game1.skySphereC3 = null;
                game1.skySphereC4 = null;

                game1.skySphereP1 = null;
                game1.skySphereP2 = null;
                game1.skySphereP3 = null;
                game1.skySphereP4 = null;

                game1.skyCloudSphere = null;
                game1.skyCloudSphereP = null;
            }

            // System 0 is a placeholder built with type -1, the mode string empty and owner
            // player. Adding it before the mode branch makes the mode system the second entry in a
            // fresh list.
            SolarSystem starterSystem = new SolarSystem();
            int tempSystemType = -1;
            solarSystems.Add(starterSystem);
            // IDs are assigned by hand: 0 for this placeholder and 1 for the mode system, which is
            // the ID visibleSystem points at.
            solarSystems[solarSystems.Count - 1].systemID = 0;
            solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, "empty", "", game1.levelSystemWidth, 
                game1.levelSystemLength, "player");
            // Set to 1 even before the mode system exists; the end of the method sets it to 1
            // again.
            visibleSystem = 1;

            // One SolarSystem object is created up front, and at most one branch below adds and
            // initializes it. If no branch matches, for example the default mode with a levelType
            // other than 0 or system skirmish with a levelType other than 3, the level keeps only
            // system 0 and visibleSystem refers to an ID no system has.
            SolarSystem newSolarSystem = new SolarSystem();

            // Tutorial levels 1 to 5 share one setup and differ only in the system type number
            // they pass on. Level 6 also sets a faction type and loads no triggers.
            if (lTypeString == "tutorial")
            {
                if (levelType == 1)
                {
                    // The list is rebuilt from scratch. Right after Clear it holds only the
                    // neutral entry, so the search below finds no player, and a green player
                    // followed by a red enemy is always added.
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    // Entries whose faction name is closed are dropped. The list built just above
                    // holds only neutral, player and enemy, so nothing is removed in this branch.
                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // The tutorial level number doubles as the system type, so tutorial 1 builds
                    // system type 1.
                    tempSystemType = 1;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    // The mode system is owned by neutral, unlike placeholder system 0, which is
                    // owned by player.
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                    // Tutorial triggers are built in code, keyed by the level number and the mode
                    // string, with this level passed in.
                    triggerLoader.LoadFromCode(this, levelType, lTypeString);
                    // visibleSystem remains 1
                }
                else if (levelType == 2)
                {
                    // Same neutral, green player and red enemy rebuild as tutorial level 1.
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // System type 2 follows the tutorial level number.
                    tempSystemType = 2;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                    triggerLoader.LoadFromCode(this, levelType, lTypeString);
                    // visibleSystem remains 1
                }
                else if (levelType == 3)
                {
                    // Same three-faction rebuild as the earlier tutorial levels.
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // System type 3 for tutorial level 3.
                    tempSystemType = 3;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                    triggerLoader.LoadFromCode(this, levelType, lTypeString);
                    // visibleSystem remains 1
                }
                else if (levelType == 4)
                {
                    // Same three-faction rebuild as the earlier tutorial levels.
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // System type 4 for tutorial level 4.
                    tempSystemType = 4;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                    triggerLoader.LoadFromCode(this, levelType, lTypeString);
                    // visibleSystem remains 1
                }
                else if (levelType == 5)
                {
                    // Same three-faction rebuild; tutorial level 5 is also one of the two cases
                    // that get a second, system-level AI further down.
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // System type 5 for tutorial level 5.
                    tempSystemType = 5;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                    triggerLoader.LoadFromCode(this, levelType, lTypeString);
                    // visibleSystem remains 1
                }
                else if (levelType == 6)
                {
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            // Only tutorial level 6 marks the player as the union faction type,
                            // both when it updates an existing player and when it adds a new one.
                            players[i].factionType = "union";
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        newPlayer.factionType = "union";
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // System type 6. Unlike tutorial levels 1 to 5, no trigger load follows for
                    // this level, and its enemy AI gets a behavior override after Init further
                    // down.
                    tempSystemType = 6;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                }
            }
            else if (lTypeString == "empire campaign")
            {
                // Empire campaign levels 21 to 23 repeat the tutorial player rebuild and pass the
                // level number itself as the system type. No triggers are loaded for them here.
                if (levelType == 21)
                {
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // The system type equals the level number, for example 21.
                    tempSystemType = levelType;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                }
                else if (levelType == 22)
                {
                    // Same three-faction rebuild as level 21.
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // System type 22 for this level.
                    tempSystemType = levelType;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                }
                else if (levelType == 23)
                {
                    // Same three-faction rebuild as level 21.
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    newPlayer2.color = Color.Red;
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    // System type 23 for this level.
                    tempSystemType = levelType;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                }
            }
            else if (lTypeString == "campaignSkirmish" || lTypeString == "campaignSkirmishBase")
            {
                // The players here were set up before Initialize. Each one gets the starting
                // credits and ore of the current campaign map node, and the player is put on team
                // 1, so other factions on team 1 count as allies in getPlayersRelationship.
                for (int i = players.Count - 1; i >= 0; i--)
                {
                    players[i].credits = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].levelStartingCredits;
                    players[i].metal = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].levelStartingOre;
                    if (players[i].factionName == "player")
                    {
                        players[i].team = 1;
                    }
                }
                // Players whose color is still Gray get a distinct random color.
                ChooseRandomColors();

                // Here the system type comes from game1.levelType rather than the lType argument.
                // The quad sizes are copied from the game and assigned before the system's
                // Initialize call.
                tempSystemType = game1.levelType;
                solarSystems.Add(newSolarSystem);
                solarSystems[solarSystems.Count - 1].systemID = 1;
                solarSystems[solarSystems.Count - 1].quadWidth = game1.levelQuadWidth;
                solarSystems[solarSystems.Count - 1].quadLength = game1.levelQuadLength;
                solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth, 
                    game1.levelSystemLength, "neutral");
                // Campaign skirmish triggers are loaded from code with the mode string, so both
                // campaignSkirmish and campaignSkirmishBase reach the loader under their own
                // names.
                triggerLoader.LoadFromCode(this, levelType, lTypeString);
            }
            else if (lTypeString == "bossRushSkirmish")
            {
                // Boss rush uses the same node-based funding, team 1 player and random colors as
                // campaign skirmish.
                for (int i = players.Count - 1; i >= 0; i--)
                {
                    players[i].credits = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].levelStartingCredits;
                    players[i].metal = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].levelStartingOre;
                    if (players[i].factionName == "player")
                    {
                        players[i].team = 1;
                    }
                }
                ChooseRandomColors();

                // As in campaign skirmish, the system type and quad sizes come from the game
                // rather than from lType.
                tempSystemType = game1.levelType;
                solarSystems.Add(newSolarSystem);
                solarSystems[solarSystems.Count - 1].systemID = 1;
                solarSystems[solarSystems.Count - 1].quadWidth = game1.levelQuadWidth;
                solarSystems[solarSystems.Count - 1].quadLength = game1.levelQuadLength;
                solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                    game1.levelSystemLength, "neutral");
                triggerLoader.LoadFromCode(this, levelType, lTypeString);
            }
            else if (lTypeString == "skirmish")
            {
                // Entries named closed are removed first, so the count checked below only includes
                // occupied slots.
                for (int i = players.Count - 1; i >= 0; i--) // Stage to remove closed sections
                {
                    if (players[i].factionName == "closed") // Remove the open space
                    {
                        players.RemoveAt(i);
                    }
                }

                // Looks for a player whose faction type is observer; such a player keeps all four
                // entries in the list.
                bool playerObserver = false;
                for (int i = players.Count - 1; i >= 0; i--) // we do not want to remove player areas
                {
                    if (players[i].factionName == "player" && players[i].factionType == "observer")
                    {
                        playerObserver = true;
                    }
                }

                // If exactly four entries remain and the player is not an observer, the entry at
                // index 3 is dropped, so a four-entry list shrinks to three. With five or more
                // entries, or with an observer player, nothing is removed here.
                if (players.Count == 4 && playerObserver == false) // if there are still 4 factions, remove green watcher        
                {
                    players.RemoveAt(3);
                }

                for (int i = players.Count - 1; i >= 0; i--)
                {
                    // Every remaining entry, neutral included, starts with 150000 credits and
                    // 150000 metal.
                    players[i].credits = 150000;
                    players[i].metal = 150000;
                }
                // Colors are chosen after the trimming, so removed entries never take a color.
                ChooseRandomColors();

                // The map name follows game1.levelType: 1 gives map1 and so on up to 5 giving
                // map5, and any other value leaves it at unknown.
                tempSystemType = game1.levelType;
                levelMapName = "unknown";
                if (tempSystemType == 1)
                {
                    levelMapName = "map1";
                }
                if (tempSystemType == 2)
                {
                    levelMapName = "map2";
                }
                if (tempSystemType == 3)
                {
                    levelMapName = "map3";
                }
                if (tempSystemType == 4)
                {
                    levelMapName = "map4";
                }
                if (tempSystemType == 5)
                {
                    levelMapName = "map5";
                }
                solarSystems.Add(newSolarSystem);
                solarSystems[solarSystems.Count - 1].systemID = 1;
                solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                    game1.levelSystemLength, "neutral");
                triggerLoader.LoadFromCode(this, levelType, lTypeString);
            }
            else if (lTypeString == "multi grid skirmish")
            {
                // Multi grid skirmish repeats the skirmish trimming, funding and coloring.
                for (int i = players.Count - 1; i >= 0; i--) // Stage to remove closed sections
                {
                    if (players[i].factionName == "closed") // Remove the open space
                    {
                        players.RemoveAt(i);
                    }
                }

                bool playerObserver = false;
                for (int i = players.Count - 1; i >= 0; i--) // we do not want to remove player areas
                {
                    if (players[i].factionName == "player" && players[i].factionType == "observer")
                    {
                        playerObserver = true;
                    }
                }

                if (players.Count == 4 && playerObserver == false) // if there are still 4 factions, remove green watcher        
                {
                    players.RemoveAt(3);
                }

                for (int i = players.Count - 1; i >= 0; i--)
                {
                    players[i].credits = 150000;
                    players[i].metal = 150000;
                }
                ChooseRandomColors();

                // Only game1.levelType 1 and 2 have names here, multi1 and multi2; anything else
                // stays unknown.
                tempSystemType = game1.levelType;
                levelMapName = "unknown";
                if (tempSystemType == 1)
                {
                    levelMapName = "multi1";
                }
                if (tempSystemType == 2)
                {
                    levelMapName = "multi2";
                }
                solarSystems.Add(newSolarSystem);
                solarSystems[solarSystems.Count - 1].systemID = 1;
                solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                    game1.levelSystemLength, "neutral");
                triggerLoader.LoadFromCode(this, levelType, lTypeString);
            }
            else if (lTypeString == "system skirmish")
            {
                // Only levelType 3 builds a level in this mode; any other value adds no mode
                // system.
                if (levelType == 3)
                {
                    for (int i = players.Count - 1; i >= 0; i--) // Stage to remove closed sections
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    bool playerObserver = false;
                    for (int i = players.Count - 1; i >= 0; i--) // we do not want to remove player areas
                    {
                        if (players[i].factionName == "player" && players[i].factionType == "observer")
                        {
                            playerObserver = true;
                        }
                    }

                    // if there are still 4 factions, remove green watcher
                    if (players.Count == 4 && playerObserver == false) 
                    {
                        players.RemoveAt(3);
                    }

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        players[i].credits = 150000;
                        players[i].metal = 150000;
                        // System skirmish also starts each player with 1000 influence points,
                        // which Update then grows from the territory they own.
                        players[i].influencePoints = 1000;
                    }
                    // The same color assignment as ChooseRandomColors, written inline: colors
                    // already in use are collected first so the random picks below can skip them.
                    List<Color> chosenColors = new List<Color>();
                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].color != Color.Gray)
                        {
                            chosenColors.Add(players[i].color);
                        }
                    }
                    int numToGive = 0;
                    // The first Random is replaced at once by one seeded from game1.RandomSeed, so
                    // only the seeded generator draws colors.
                    System.Random random = new System.Random();
                    random = new System.Random(game1.RandomSeed());
                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].color == Color.Gray && players[i].factionName != "neutral")
                        {
                            bool playerHadUniqueColor = false;
                            while (playerHadUniqueColor == false)
                            {
                                // Next(1, 9) yields 1 to 8, one number per color: green, red,
                                // blue, yellow, orange-red, indigo, cyan and hot pink. A draw that
                                // hits a taken color is simply repeated.
                                numToGive = random.Next(1, 9);
                                if (numToGive == 1)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.Green)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.Green;
                                        playerHadUniqueColor = true;
                                    }
                                }
                                if(numToGive == 2)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.Red)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.Red;
                                        playerHadUniqueColor = true;
                                    }
                                }
                                if (numToGive == 3)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.Blue)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.Blue;
                                        playerHadUniqueColor = true;
                                    }
                                }
                                if (numToGive == 4)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.Yellow)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.Yellow;
                                        playerHadUniqueColor = true;
                                    }
                                }
                                if (numToGive == 5)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.OrangeRed)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.OrangeRed;
                                        playerHadUniqueColor = true;
                                    }
                                }
                                if (numToGive == 6)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.Indigo)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.Indigo;
                                        playerHadUniqueColor = true;
                                    }
                                }
                                if (numToGive == 7)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.Cyan)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.Cyan;
                                        playerHadUniqueColor = true;
                                    }
                                }
                                if (numToGive == 8)
                                {
                                    bool colorAlreadyChosen = false;
                                    for (int ix = 0; ix < chosenColors.Count; ix++)
                                    {
                                        if (chosenColors[ix] == Color.HotPink)
                                        {
                                            colorAlreadyChosen = true;
                                        }
                                    }
                                    if (colorAlreadyChosen == false)
                                    {
                                        players[i].color = Color.HotPink;
                                        playerHadUniqueColor = true;
                                    }
                                }
                            }
                            // Recording the new color keeps later gray players from drawing it
                            // too.
                            chosenColors.Add(players[i].color);
                        }
                    }

                    // Inside this branch levelType is 3, so the check below for 1 leaves
                    // levelMapName at unknown.
                    tempSystemType = levelType;
                    levelMapName = "unknown";
                    if (tempSystemType == 1)
                    {
                        levelMapName = "system1";
                    }
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "neutral");
                    triggerLoader.LoadFromCode(this, levelType, lTypeString);
                }
            }
            else if (lTypeString == "tower defense")
            {
                // Tower defense builds a fixed three-faction list regardless of what was there
                // before; the player starts with 30000 credits and no metal, and the neutral and
                // enemy entries keep PlayerData defaults for money.
                players.Clear();
                PlayerData neutralPlayer = new PlayerData();
                neutralPlayer.factionName = "neutral";
                players.Add(neutralPlayer);
                
                PlayerData newPlayer = new PlayerData();
                newPlayer.factionName = "player";
                newPlayer.color = Color.Green;
                newPlayer.credits = 30000;
                newPlayer.metal = 0;
                players.Add(newPlayer);

                PlayerData newPlayer2 = new PlayerData();
                newPlayer2.factionName = "enemy";
                newPlayer2.color = Color.Red;
                players.Add(newPlayer2);

                for (int i = players.Count - 1; i >= 0; i--)
                {
                    if (players[i].factionName == "closed") // Remove the open space
                    {
                        players.RemoveAt(i);
                    }
                }

                // The system type is the lType argument for tower defense.
                tempSystemType = levelType;
                solarSystems.Add(newSolarSystem);
                solarSystems[solarSystems.Count - 1].systemID = 1;
                solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                    game1.levelSystemLength, "neutral");
                triggerLoader.LoadFromCode(this, levelType, lTypeString);
            }
            else
            {
                // Any other mode string only builds a level for levelType 0. The enemy keeps its
                // default color, and the mode system is owned by player instead of neutral.
                if (levelType == 0)
                {
                    players.Clear();
                    PlayerData neutralPlayer = new PlayerData();
                    neutralPlayer.factionName = "neutral";
                    players.Add(neutralPlayer);
                    bool playerExists1 = false;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].factionName == "player")
                        {
                            players[i].color = Color.Green;
                            playerExists1 = true;
                        }
                    }

                    if (playerExists1 == false)
                    {
                        PlayerData newPlayer = new PlayerData();
                        newPlayer.factionName = "player";
                        newPlayer.color = Color.Green;
                        players.Add(newPlayer);
                    }

                    PlayerData newPlayer2 = new PlayerData();
                    newPlayer2.factionName = "enemy";
                    players.Add(newPlayer2);

                    for (int i = players.Count - 1; i >= 0; i--)
                    {
                        if (players[i].factionName == "closed") // Remove the open space
                        {
                            players.RemoveAt(i);
                        }
                    }

                    tempSystemType = 0;
                    solarSystems.Add(newSolarSystem);
                    solarSystems[solarSystems.Count - 1].systemID = 1;
                    solarSystems[solarSystems.Count - 1].Initialize(game1, tempSystemType, lTypeString, lTypeString2, game1.levelSystemWidth,
                        game1.levelSystemLength, "player");
                }
            }

            // Neutral goes on team -1, which getPlayersRelationship treats as neutral toward every
            // other faction.
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].factionName == "neutral")
                {
                    players[i].team = -1;
                }
            }

            // Every player present at this point gets the default tech list; quest escort players
            // added further down are not in the list yet.
            for (int i = 0; i < players.Count; i++)
            {
                SetupDefaultTechs(players[i]);
            }

            // Every entry whose name is not player gets AI here, the neutral entry included.
            for (int j = 0; j < players.Count; j++)
            {
                if(players[j].factionName != "player")
                {
                    // System skirmish and tutorial level 5 get two AIs: a system1 AI bound to the
                    // visible system and a skirmish1 AI bound to system -1. Update and Draw only
                    // run an AI whose systemID equals visibleSystem, so while visibleSystem is 1
                    // the skirmish1 AI of this pair is not run by this class.
                    if (lTypeString == "system skirmish" || (lTypeString == "tutorial" && levelType == 5))
                    {
                        // An AI that is already attached is kept; only missing ones are created.
                        if (players[j].solarSystemAI == null)
                        {
                            players[j].solarSystemAI = new CompAI();
                            players[j].solarSystemAI.typeOfAI = "system1";
                            players[j].solarSystemAI.systemID = visibleSystem;
                            players[j].solarSystemAI.Init(game1, players[j].factionName);
                        }

                        if(players[j].subSystemAI == null)
                        {
                            players[j].subSystemAI = new CompAI();
                            players[j].subSystemAI.typeOfAI = "skirmish1";
                            players[j].subSystemAI.systemID = -1;
                            players[j].subSystemAI.Init(game1, players[j].factionName);
                        }
                    }
                    else if (players[j].subSystemAI == null)
                    {
                        players[j].subSystemAI = new CompAI();
                        // In campaign modes the AI settings are copied from the node's enemy
                        // entries whose owner equals this faction name. A faction with no matching
                        // entry keeps the CompAI defaults, and with several matching entries the
                        // last one wins.
                        if (lTypeString == "campaignSkirmish" || lTypeString == "campaignSkirmishBase" || lTypeString == "bossRushSkirmish")
                        {
                            for (int k = 0; k < game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers.Count; k++)
                            {
                                if(players[j].factionName == game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].owner)
                                {
                                    players[j].subSystemAI.alwaysReforms = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].alwaysReforms;
                                    players[j].subSystemAI.enableAI = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].enableAI;
                                    players[j].subSystemAI.useNormalBehaviors = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].useNormalBehaviors;
                                    players[j].subSystemAI.productionEnabled = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].productionEnabled;
                                    players[j].subSystemAI.baseBuildingEnabled = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].baseBuildingEnabled;
                                    players[j].subSystemAI.scoutsEnabled = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].scoutsEnabled;
                                    players[j].subSystemAI.campaignRushOverride = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].campaignRushOverride;

                                    players[j].subSystemAI.overrideMaxDefensePlatforms = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].overrideMaxDefensePlatforms;
                                    players[j].subSystemAI.maxDefensePlatforms = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].maxDefensePlatforms;
                                    players[j].subSystemAI.minimumAggression = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].minimumAggression;
                                    players[j].subSystemAI.minimumDefense = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].minimumDefense;
                                    players[j].subSystemAI.minimumConfrontation = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].minimumConfrontation;
                                    players[j].subSystemAI.minimumMapControl = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].minimumMapControl;
                                    players[j].subSystemAI.maximumAggression = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].maximumAggression;
                                    players[j].subSystemAI.maximumConfrontation = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].maximumConfrontation;
                                    players[j].subSystemAI.maximumDefense = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].maximumDefense;
                                    players[j].subSystemAI.maximumMapControl = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].maximumMapControl;
                                    players[j].subSystemAI.confrontationIncrease = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].confrontationIncrease;
                                    players[j].subSystemAI.confrontationIncreaseLowerCap = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].confrontationIncreaseLowerCap;
                                    players[j].subSystemAI.confrontationIncreaseHigherCap = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].confrontationIncreaseHigherCap;

                                    // Difficulty is stored on the player, not on the AI.
                                    players[j].difficulty = game1.campaignData.campaignMapData.mapNodes[game1.campaignData.currentNode].enemyPlayers[k].difficulty;
                                }
                            }
                        }
                        // Type and system are set after the campaign settings, and Init runs last
                        // with the faction name.
                        players[j].subSystemAI.typeOfAI = "skirmish1";
                        players[j].subSystemAI.systemID = visibleSystem;
                        players[j].subSystemAI.Init(game1, players[j].factionName);
                        // Tutorial 6 sets these two values after Init, so they replace whatever
                        // Init assigned; the enemy stops using normal behaviors and gets a minimum
                        // confrontation of 20.
                        if(lTypeString == "tutorial" && levelType == 6)
                        {
                            players[j].subSystemAI.useNormalBehaviors = false;
                            players[j].subSystemAI.minimumConfrontation = 20;
                        }
                    }
                }
            }
            
            // Allow extra factions on campaign levels to spawn at the start
            if (lTypeString == "campaignSkirmish" || lTypeString == "campaignSkirmishBase" || lTypeString == "bossRushSkirmish")
            {
                // Shared by every escort check below and reset before each search.
                bool playerExists1 = false;

                // Walks every campaign quest to find which ones bring extra factions onto the
                // current node.
                for (int j = 0; j < game1.campaignData.quests.Count; j++)
                {
                    bool questHasNode = false;

                    // A quest counts for this node when it unloads at every node or lists the
                    // current node in unloadAtNodes.
                    if(game1.campaignData.quests[j].unloadAtEveryNode)
                    {
                        questHasNode = true;
                    }
                    for (int ii = 0; ii < game1.campaignData.quests[j].unloadAtNodes.Count; ii++) // Chooses which nodes have which quest players
                    {
                        if (game1.campaignData.quests[j].unloadAtNodes[ii] == game1.campaignData.currentNode)
                        {
                            questHasNode = true;
                        }
                    }
                    if (questHasNode)
                    {
                        for (int k = 0; k < game1.campaignData.quests[j].escortingPlayers.Count; k++)
                        {
                            // An escort faction is only added if no player with its owner name
                            // exists yet, so an owner listed by several quests, or already
                            // present, is added at most once.
                            playerExists1 = false;
                            for (int i = 0; i < players.Count; i++)
                            {
                                if (players[i].factionName == game1.campaignData.quests[j].escortingPlayers[k].owner)
                                {
                                    playerExists1 = true;
                                }
                            }

                            if (playerExists1 == false)
                            {
                                // Escort players are built entirely from quest data: name, faction
                                // type, team and color, plus the same AI tuning fields that node
                                // enemies use.
                                PlayerData newPlayer = new PlayerData();
                                newPlayer.subSystemAI = new CompAI();

                                newPlayer.factionName = game1.campaignData.quests[j].escortingPlayers[k].owner;
                                newPlayer.factionType = game1.campaignData.quests[j].escortingPlayers[k].faction;
                                newPlayer.team = game1.campaignData.quests[j].escortingPlayers[k].team;
                                newPlayer.color = game1.campaignData.quests[j].escortingPlayers[k].color;

                                newPlayer.subSystemAI.alwaysReforms = game1.campaignData.quests[j].escortingPlayers[k].alwaysReforms;
                                newPlayer.subSystemAI.enableAI = game1.campaignData.quests[j].escortingPlayers[k].enableAI;
                                newPlayer.subSystemAI.useNormalBehaviors = game1.campaignData.quests[j].escortingPlayers[k].useNormalBehaviors;
                                newPlayer.subSystemAI.productionEnabled = game1.campaignData.quests[j].escortingPlayers[k].productionEnabled;
                                newPlayer.subSystemAI.baseBuildingEnabled = game1.campaignData.quests[j].escortingPlayers[k].baseBuildingEnabled;
                                newPlayer.subSystemAI.scoutsEnabled = game1.campaignData.quests[j].escortingPlayers[k].scoutsEnabled;
                                newPlayer.subSystemAI.campaignRushOverride = game1.campaignData.quests[j].escortingPlayers[k].campaignRushOverride;

                                newPlayer.subSystemAI.overrideMaxDefensePlatforms = game1.campaignData.quests[j].escortingPlayers[k].overrideMaxDefensePlatforms;
                                newPlayer.subSystemAI.maxDefensePlatforms = game1.campaignData.quests[j].escortingPlayers[k].maxDefensePlatforms;
                                newPlayer.subSystemAI.minimumAggression = game1.campaignData.quests[j].escortingPlayers[k].minimumAggression;
                                newPlayer.subSystemAI.minimumDefense = game1.campaignData.quests[j].escortingPlayers[k].minimumDefense;
                                newPlayer.subSystemAI.minimumMapControl = game1.campaignData.quests[j].escortingPlayers[k].minimumMapControl;
                                newPlayer.subSystemAI.maximumAggression = game1.campaignData.quests[j].escortingPlayers[k].maximumAggression;
                                newPlayer.subSystemAI.maximumConfrontation = game1.campaignData.quests[j].escortingPlayers[k].maximumConfrontation;
                                newPlayer.subSystemAI.maximumDefense = game1.campaignData.quests[j].escortingPlayers[k].maximumDefense;
                                newPlayer.subSystemAI.maximumMapControl = game1.campaignData.quests[j].escortingPlayers[k].maximumMapControl;
                                newPlayer.subSystemAI.minimumConfrontation = game1.campaignData.quests[j].escortingPlayers[k].minimumConfrontation;
                                newPlayer.subSystemAI.confrontationIncrease = game1.campaignData.quests[j].escortingPlayers[k].confrontationIncrease;
                                newPlayer.subSystemAI.confrontationIncreaseLowerCap = game1.campaignData.quests[j].escortingPlayers[k].confrontationIncreaseLowerCap;
                                newPlayer.subSystemAI.confrontationIncreaseHigherCap = game1.campaignData.quests[j].escortingPlayers[k].confrontationIncreaseHigherCap;

                                // Difficulty is stored on the player, as for node enemies.
                                newPlayer.difficulty = game1.campaignData.quests[j].escortingPlayers[k].difficulty;
                                
                                // Added to game1.level1.players. Because this happens after the
                                // neutral team, default tech and AI loops above, those steps do
                                // not touch escorts; their team and AI come only from the quest
                                // data.
                                game1.level1.players.Add(newPlayer);
                                // Type and system are assigned after the player is in the list,
                                // and Init runs last with the escort's faction name.
                                newPlayer.subSystemAI.typeOfAI = "skirmish1";
                                newPlayer.subSystemAI.systemID = visibleSystem;
                                newPlayer.subSystemAI.Init(game1, newPlayer.factionName);

                            }
                        }
                    }
                }
            }
            // visibleSystem is set back to 1, so the mode system is the one shown and updated.
            visibleSystem = 1;
            
            if (hasCampaignSkirmishSave)
            {
                // The saved skirmish is loaded from the CampaignS folder after the level is fully
                // built, so the saved state is applied last.
                game1.LoadSkirmish(campaignSkirmishFileName, @"EmpyreanFrontier\CampaignS");
            }
        }


        /// <summary>
        /// Linear search of the player's techs by name. It returns true on the first match and
        /// false for an empty list.
        /// </summary>
        public bool CheckIfTechExists(PlayerData inPlayerData, string inTechName)
        {
            for (int i = 0; i < inPlayerData.playerTechs.Count; i++)
            {
                if(inPlayerData.playerTechs[i].name == inTechName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a fixed list of techs, looked up by key on levelGame: tier techs T2 to T4, engine
        /// levels, beam, bolt, plasma, fighter, frigate and cruiser damage levels, the homing
        /// missile and four abilities. Any tech whose name the player already has is skipped, so a
        /// second call adds nothing new. The duplicate check uses the name of the looked-up tech,
        /// not the lookup key. The list order here sets the order in playerTechs for a fresh
        /// player.
        /// </summary>
        public void SetupDefaultTechs(PlayerData inPlayerData)
        {
            // The TechData created here is replaced by the first lookup.
            TechData inputData = new TechData();

            inputData = levelGame.LookupTechData("T2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("T3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("T4");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("engines1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("engines2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("engines3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("beamDamage1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("beamDamage2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("beamDamage3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("boltDamage1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("boltDamage2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("boltDamage3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("plasmaDamage1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("plasmaDamage2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("plasmaDamage3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("fighterDamage1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("fighterDamage2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("fighterDamage3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("frigateDamage1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("frigateDamage2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("frigateDamage3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("cruiserDamage1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("cruiserDamage2");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("cruiserDamage3");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("homingMissile");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("ability_Snipe1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("ability_EMP1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("ability_Smash1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }

            inputData = levelGame.LookupTechData("ability_Fracture1");
            if (CheckIfTechExists(inPlayerData, inputData.name) == false)
            {
                inPlayerData.playerTechs.Add(inputData);
            }
        }

        /// <summary>
        /// Turns a player's researched buff techs into permanent buffs on that player's active
        /// objects. First every override flag is cleared, then each researched tech flags the techs
        /// named in its overrideTechs. Each researched, non-overridden buff tech then adds one Buff
        /// to every matching object the player owns, unless a buff named after that tech is already
        /// on it, which keeps repeated calls from stacking. Buffs already on objects are not
        /// removed here when their tech later becomes overridden.
        /// </summary>
        public void ApplyUpgradeBuffs(PlayerData inPlayerData)
        {
            // The flags are rebuilt from scratch on each call, so an override only lasts while its
            // source tech is researched.
            for (int i = 0; i < inPlayerData.playerTechs.Count; i++)
            {
                inPlayerData.playerTechs[i].buffIsOverridden = false;
            }

            for (int i = 0; i < inPlayerData.playerTechs.Count; i++)
            {
                if (inPlayerData.playerTechs[i].isResearched == true)
                {
                    for (int j = 0; j < inPlayerData.playerTechs[i].overrideTechs.Count; j++)
                    {
                        for (int k = 0; k < inPlayerData.playerTechs.Count; k++)
                        {
                            // Example: if a researched tech lists beamDamage1 in overrideTechs,
                            // then beamDamage1 is flagged and grants no new buffs from this call
                            // on.
                            if (inPlayerData.playerTechs[i].overrideTechs[j] == inPlayerData.playerTechs[k].name)
                            {
                                inPlayerData.playerTechs[k].buffIsOverridden = true;
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < inPlayerData.playerTechs.Count; i++)
            {
                if (inPlayerData.playerTechs[i].isResearched == true && inPlayerData.playerTechs[i].isBuff == true
                    && inPlayerData.playerTechs[i].buffIsOverridden == false)
                {
                    // Objects are matched to the player by owner name across every active object
                    // in the game, whatever system they are in.
                    for (int j = 0; j < levelGame.ActiveObjects.Count; j++)
                    {
                        if (levelGame.ActiveObjects[j].owner == inPlayerData.factionName)
                        {
                            bool typeCheck = false;
                            // applyToAllUnits skips the type list. Otherwise the object's
                            // typeOfObject must appear in unitTypesToBuff, and the loop stops at
                            // the first hit by moving k to the end.
                            if(inPlayerData.playerTechs[i].applyToAllUnits == true)
                            {
                                typeCheck = true; 
                            }
                            else
                            {
                                for (int k = 0; k < inPlayerData.playerTechs[i].unitTypesToBuff.Count; k++)
                                {
                                    if (inPlayerData.playerTechs[i].unitTypesToBuff[k] == levelGame.ActiveObjects[j].typeOfObject)
                                    {
                                        typeCheck = true;
                                        k = inPlayerData.playerTechs[i].unitTypesToBuff.Count;
                                    }
                                }
                            }
                                if (typeCheck == true)
                            {
                                bool buffCheck = false;
                                // Buffs are keyed by the tech name, so each object gets at most
                                // one buff per tech.
                                for (int k = 0; k < levelGame.ActiveObjects[j].buffs.Count; k++)
                                {
                                    if (levelGame.ActiveObjects[j].buffs[k].type == inPlayerData.playerTechs[i].name)
                                    {
                                        buffCheck = true;
                                    }
                                }
                                if (buffCheck == false)
                                {
                                    Buff buff1 = new Buff();
                                    buff1.type = inPlayerData.playerTechs[i].name;
                                    // infiniteTime keeps the buff with no expiry. The remaining
                                    // fields copy the tech's strength, cooldown, projectile,
                                    // ability, cursor, range, energy cost and display settings.
                                    buff1.infiniteTime = true;
                                    buff1.strength = inPlayerData.playerTechs[i].buffStrength;
                                    buff1.cooldownTimerMax = inPlayerData.playerTechs[i].cooldownTimerMax;
                                    buff1.firesProjectile = inPlayerData.playerTechs[i].firesProjectile;
                                    buff1.grantsAbility = inPlayerData.playerTechs[i].grantsAbility;
                                    buff1.groundCursorSize = inPlayerData.playerTechs[i].groundCursorSize;
                                    buff1.groundCursorFilename = inPlayerData.playerTechs[i].groundCursorFilename;
                                    buff1.useUnitMaxRange = inPlayerData.playerTechs[i].useUnitMaxRange;
                                    buff1.abilityMaxRangeMultiplier = inPlayerData.playerTechs[i].abilityMaxRangeMultiplier;
                                    buff1.abilityRange = inPlayerData.playerTechs[i].abilityRange;
                                    buff1.abilityEnergyCost = inPlayerData.playerTechs[i].abilityEnergyCost;

                                    buff1.displayInBuffList = inPlayerData.playerTechs[i].displayInBuffList;
                                    buff1.isTechBuff = inPlayerData.playerTechs[i].isTechBuff;

                                    levelGame.ActiveObjects[j].buffs.Add(buff1);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fixed price table for eight building and ship type names, matched exactly and
        /// case-sensitively. For example reactor gives (15000, 50000) and CommandShip gives (45000,
        /// 200000). Any other name, null included, falls through to (0, 0).
        /// </summary>
        public Vector2 GetUnitValue(string inType) // returns the x value of credits and the y value of ore costs
        {
            Vector2 returnVal = new Vector2(0, 0);
            if (inType == "CommandCenter")
            {
                returnVal.X = 75000;
                returnVal.Y = 150000;
            }
            else if (inType == "reactor")
            {
                returnVal.X = 15000;
                returnVal.Y = 50000;
            }
            else if (inType == "gatlingTurret")
            {
                returnVal.X = 20000;
                returnVal.Y = 40000;
            }
            else if (inType == "plasmaTurret")
            {
                returnVal.X = 40000;
                returnVal.Y = 60000;
            }
            else if (inType == "waveTurret")
            {
                returnVal.X = 60000;
                returnVal.Y = 80000;
            }
            else if (inType == "CommandShip")
            {
                returnVal.X = 45000;
                returnVal.Y = 200000;
            }
            else if (inType == "SCruiserShipyard")
            {
                returnVal.X = 70000;
                returnVal.Y = 125000;
            }
            else if (inType == "defensePlatform1")
            {
                returnVal.X = 20000;
                returnVal.Y = 100000;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the first player whose factionName equals plName, or null when none does. With
        /// duplicate names the earliest entry wins.
        /// </summary>
        public PlayerData getPlayerData(string plName)
        {
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].factionName == plName)
                {
                    return players[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Returns allies, neutral or enemies from a fixed order of checks: an unknown name gives
        /// enemies, the same name allies, team -1 on either side neutral, a shared nonzero team
        /// allies, and team 0 or different teams enemies. Example: the player on team 1 against an
        /// enemy on team 0 gives enemies, and either of them against neutral on team -1 gives
        /// neutral.
        /// </summary>
        public string getPlayersRelationship(string p1name, string p2name)
        {
            PlayerData p1 = getPlayerData(p1name);
            PlayerData p2 = getPlayerData(p2name);
            
            // The lookup is checked before anything else, so a name that no player in the list has
            // counts as hostile.
            if (p1 == null || p2 == null)
            {
                return "enemies";
            }
            // A faction is always allied with itself, even on team -1 or 0, because this check
            // comes before the team checks.
            if(p1name == p2name)
            {
                return "allies";
            }
            // Team -1 is checked before team equality, so two factions on team -1 are neutral to
            // each other rather than allies.
            if (p1.team == -1 || p2.team == -1)
            {
                return "neutral";
            }
            // Team 0 means no team. Two different factions on team 0 are not allies; the next
            // check makes them enemies.
            if (p1.team != 0 && p2.team != 0 && p1.team == p2.team)
            {
                return "allies";
            }
            if (p1.team == 0 || p2.team == 0)
            {
                if(p1.factionName != p2.factionName)
                {
                    return "enemies";
                }
            }
            if (p1.team != p2.team)
            {
                return "enemies";
            }
            if(p2name == null || p1name == null)
            {
                return "enemies";
            }

            for (int i = 0; i < p1.enemies.Count; i++)
            {
                if (p2name == p1.enemies[i])
                {
                    return "enemies";
                }
            }
            for (int i = 0; i < p2.enemies.Count; i++)
            {
                if (p1name == p2.enemies[i])
                {
                    return "enemies";
                }
            }
            return "neutral";
        }

        /// <summary>
        /// Picks the display color for a faction from the game settings. Neutral is always mid
        /// gray, the player uses colorReplacementPlayer, and other factions use
        /// colorReplacementAlly when they share a nonzero team with the player and
        /// colorReplacementEnemy otherwise. The result is a Vector3 of 0 to 255 components rather
        /// than 0 to 1 floats, and a setting that matches none of the eight names leaves white,
        /// (255, 255, 255).
        /// </summary>
        public Vector3 GetReplacementColorV(Game1 game, PlayerData inPData)
        {
            Color returnColor = Color.White;
            Vector3 returnColorVec = new Vector3(255, 255, 255);
            if (inPData.factionName == "neutral")
            {
                // Neutral returns early with (128, 128, 128), whatever the settings say.
                returnColorVec = new Vector3(128, 128, 128);
                return returnColorVec;
            }
            if (inPData.factionName == "player")
            {
                if (game.gameSettings.colorReplacementPlayer == "Red")
                {
                    returnColor = Color.Red;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Blue")
                {
                    returnColor = Color.Blue;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Yellow")
                {
                    returnColor = Color.Yellow;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Green")
                {
                    returnColor = Color.Green;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Orange")
                {
                    // Orange maps to OrangeRed and Purple to Indigo, the same palette
                    // ChooseRandomColors draws from.
                    returnColor = Color.OrangeRed;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Purple")
                {
                    returnColor = Color.Indigo;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Cyan")
                {
                    returnColor = Color.Cyan;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Pink")
                {
                    returnColor = Color.HotPink;
                }
            }
            else
            {
                // Alliance is tested against game.level1.players by looking for the faction named
                // player on the same team.
                bool isAlly = false;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    // Team 0 is excluded, so a teamless faction always takes the enemy color even
                    // when the player is also on team 0.
                    if (game.level1.players[i].factionName == "player" && 
                        game.level1.players[i].team == inPData.team && inPData.team != 0)
                    {
                        isAlly = true;
                    }
                }

                if (isAlly == true)
                {
                    if (game.gameSettings.colorReplacementAlly == "Red")
                    {
                        returnColor = Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Blue")
                    {
                        returnColor = Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Yellow")
                    {
                        returnColor = Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Green")
                    {
                        returnColor = Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Orange")
                    {
                        returnColor = Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Purple")
                    {
                        returnColor = Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Cyan")
                    {
                        returnColor = Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Pink")
                    {
                        returnColor = Color.HotPink;
                    }
                }
                else
                {
                    if (game.gameSettings.colorReplacementEnemy == "Red")
                    {
                        returnColor = Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Blue")
                    {
                        returnColor = Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Yellow")
                    {
                        returnColor = Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Green")
                    {
                        returnColor = Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Orange")
                    {
                        returnColor = Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Purple")
                    {
                        returnColor = Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Cyan")
                    {
                        returnColor = Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Pink")
                    {
                        returnColor = Color.HotPink;
                    }
                }
            }
            // Color components are bytes, so Red, for example, becomes (255, 0, 0).
            returnColorVec = new Vector3(returnColor.R, returnColor.G, returnColor.B);
            return returnColorVec;
        }

        /// <summary>
        /// Per-frame level logic, in this order: clamp money, recount system tech levels, spawn
        /// random crates in the visible system, mark campaign-unlocked techs researched, apply tech
        /// buffs, run AIs bound to the visible system, accrue influence and advance research. Buffs
        /// are applied after the campaign unlocks, so an unlocked buff tech takes effect in the
        /// same frame. Research runs last and can spend credits that the next frame's clamp then
        /// floors at 0.
        /// </summary>
        public virtual void Update(Game1 game1)
        {
            for(int i = 0; i < players.Count; i++)
            {
                // Credits and metal are floored at 0 at the start of each frame, so a negative
                // balance left from the previous frame is wiped before research spends anything.
                if (players[i].credits < 0)
                {
                    players[i].credits = 0;
                }
                if (players[i].metal < 0)
                {
                    players[i].metal = 0;
                }
            }

            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].factionName != "neutral")
                {
                    // systemTechLevel is recomputed from scratch each frame: 1, plus one for each
                    // CBResearch module at 100 percent built on a celestial body the faction owns,
                    // in any entry flagged as a solar system. Example: two owned bodies with one
                    // finished research module each give 3.
                    players[i].systemTechLevel = 1;
                    for (int j = 0; j < game1.level1.solarSystems.Count; j++)
                    {
                        if(game1.level1.solarSystems[j].isSolarSystem == true)   
                        {
                            for (int k = 0; k < game1.level1.solarSystems[j].celestialBodies.Count; k++)
                            {
                                if (game1.level1.solarSystems[j].celestialBodies[k].owner == players[i].factionName)
                                {
                                    for (int l = 0; l < game1.level1.solarSystems[j].celestialBodies[k].connectingModules.Count; l++)
                                    {
                                        if(game1.level1.solarSystems[j].celestialBodies[k].connectingModules[l].typeOfObject == "CBResearch" && 
                                            game1.level1.solarSystems[j].celestialBodies[k].connectingModules[l].percentBuilt >= 100)
                                        {
                                            players[i].systemTechLevel += 1;
                                        }
                                    }
                                }
                            }
                        }                        
                    }
                }
            }

            // systemIndex is the list position of the visible system, or -1 when no system has
            // that ID; the crate, campaign and influence steps all skip on -1.
            int systemIndex = game1.FindSolarSystemWithIndex(visibleSystem);
            if (systemIndex != -1)
            {
                // Skirmish and multi grid skirmish systems are switched to allow crates every
                // frame; other systems keep whatever flag they already have.
                if (solarSystems[systemIndex].systemTypeString == "skirmish" || solarSystems[systemIndex].systemTypeString == "multi grid skirmish")
                {
                    solarSystems[systemIndex].allowRandomCrates = true;
                }
                // The timer only runs while fewer than 3 crates exist, counted across the whole
                // game, and it counts down in seconds taken from the frame's elapsed milliseconds.
                if(solarSystems[systemIndex].allowRandomCrates == true && game1.RandomCrates.Count < 3)
                {
                    solarSystems[systemIndex].randomCrateTimer -= (float)(game1.time.ElapsedGameTime.TotalMilliseconds / 1000);
                    if (solarSystems[systemIndex].randomCrateTimer <= 0)
                    {
                        // A fresh Random is seeded from game1.RandomSeed each time a crate is due.
                        System.Random random = new System.Random(game1.RandomSeed());
                        Vector3 tempPosition = new Vector3(0, 0, 0);
                        // Coordinates are integers drawn on the Y = 0 plane, in [-width/2,
                        // width/2) and [-length/2, length/2) because Next excludes its upper
                        // bound; a width of 100000 gives X from -50000 to 49999.
                        tempPosition = new Vector3((float)random.Next(-1 * solarSystems[systemIndex].systemWidth / 2,
                            solarSystems[systemIndex].systemWidth / 2), 0,
                            (float)random.Next(-1 * solarSystems[systemIndex].systemLength / 2,
                            solarSystems[systemIndex].systemLength / 2));
                        // Up to 100 positions are tried. hitSomething ends true when the spot is
                        // usable: it is cleared when grids exist and the spot lies inside none of
                        // them, or when the spot is within three model radii of an object in this
                        // system.
                        int tries = 0;
                        bool foundValidPosition = false;
                        while (tries < 100)
                        {
                            bool hitSomething = true;
                            bool insideOutdoorSpace = false;
                            for (int i = 0; i < solarSystems[systemIndex].extraObjectGrids.Count; i++)
                            {
                                // The first extra grid whose bounding box fully contains the point
                                // ends the scan; touching a boundary does not count as inside.
                                if(game1.level1.solarSystems[systemIndex].extraObjectGrids[i].boundingBox.Contains(tempPosition) == ContainmentType.Contains)
                                {
                                    insideOutdoorSpace = true;
                                    i = solarSystems[systemIndex].extraObjectGrids.Count;
                                }
                            }
                            // With no extra grids, any spot passes this test and only the object
                            // distance check below applies.
                            if(solarSystems[systemIndex].extraObjectGrids.Count > 0 && insideOutdoorSpace == false)
                            {
                                hitSomething = false;
                            }
                            if (hitSomething)
                            {
                                for (int i = 0; i < game1.ActiveObjects.Count; i++)
                                {
                                    // Example: an object with modelRadius 500 blocks a crate
                                    // within 1500 units of it. Objects with no currentSystem, or
                                    // in another system, are ignored.
                                    if (game1.ActiveObjects[i].currentSystem != null &&
                                        game1.ActiveObjects[i].currentSystem.systemID == solarSystems[systemIndex].systemID &&
                                        Vector3.Distance(tempPosition, game1.ActiveObjects[i].position) < game1.ActiveObjects[i].modelRadius * 3)
                                    {
                                        hitSomething = false;
                                        i = game1.ActiveObjects.Count;
                                    }
                                }
                            }
                            if (hitSomething == false)
                            {
                                // A rejected spot is replaced by a new random draw and counts as
                                // one try.
                                tempPosition = new Vector3((float)random.Next(-1 * solarSystems[systemIndex].systemWidth / 2,
                                solarSystems[systemIndex].systemWidth / 2), 0,
                                (float)random.Next(-1 * solarSystems[systemIndex].systemLength / 2,
                                solarSystems[systemIndex].systemLength / 2));
                                tries++;
                            }
                            else
                            {
                                // Setting tries to 100 leaves the loop with the accepted position
                                // kept.
                                tries = 100;
                                foundValidPosition = true;
                            }
                        }
                        // If all 100 attempts fail, the timer is not reset. It stays at or below
                        // 0, so another spawn is attempted on the next frame.
                        if (foundValidPosition)
                        {
                            RandomCrate newCrate = new RandomCrate();
                            // Crates are owned by neutral and placed in the visible system, and
                            // the timer restarts from randomCrateTimerMax.
                            newCrate.owner = "neutral";
                            newCrate.Initialize(game1, game1.Content, game1.GraphicsDevice, tempPosition, new Vector3(0, 0, 0), 0);
                            newCrate.currentSystem = solarSystems[systemIndex];
                            game1.RandomCrates.Add(newCrate);
                            solarSystems[systemIndex].randomCrateTimer = solarSystems[systemIndex].randomCrateTimerMax;
                        }
                    }
                }
            }

            if (systemIndex != -1)
            {
                // In campaign skirmish modes, every tech in the fleet's unlockedTechs list is
                // forced to researched for the player each frame, matched by name, so campaign
                // unlocks never need research inside the level. A name the player lacks is
                // skipped.
                if (solarSystems[systemIndex].systemTypeString == "campaignSkirmish" || solarSystems[systemIndex].systemTypeString == "campaignSkirmishBase")
                {
                    if (game1.campaignData != null)
                    {
                        for (int i = 0; i < players.Count; i++)
                        {
                            if (players[i].factionName == "player")
                            {
                                for (int j = 0; j < game1.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                                {
                                    for (int k = 0; k < players[i].playerTechs.Count; k++)
                                    {
                                        if (game1.campaignData.campaignFleetData.unlockedTechs[j].name == players[i].playerTechs[k].name)
                                        {
                                            players[i].playerTechs[k].isResearching = false;
                                            players[i].playerTechs[k].isResearched = true;
                                            players[i].playerTechs[k].currentTime = players[i].playerTechs[k].researchTime;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Buffs are reapplied every frame, so newly built objects pick up already researched
            // techs; neutral is skipped.
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].factionName != "neutral")
                {
                    ApplyUpgradeBuffs(players[i]);
                }
            }
            // Every faction other than player, neutral included, runs each of its AIs whose
            // systemID equals visibleSystem; an AI bound to another system stays idle.
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].factionName != "player")
                {
                    if (players[i].subSystemAI != null)
                    {
                        if (visibleSystem == players[i].subSystemAI.systemID)
                        {
                            players[i].subSystemAI.UpdateAI();
                        }
                    }
                    if (players[i].solarSystemAI != null)
                    {
                        if (visibleSystem == players[i].solarSystemAI.systemID)
                        {
                            players[i].solarSystemAI.UpdateAI();
                        }
                    }
                }
            }

            if (systemIndex != -1)
            {
                // Influence accrues only while the visible system is a solar system and not
                // paused, and every player in the list earns it, neutral included.
                if (solarSystems[systemIndex].isSolarSystem == true && solarSystems[systemIndex].systemPaused == false)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        // Income per second is tiered on n = territory.Count with r =
                        // influenceIncomeRate. Up to 200 sectors earn 0.5r each. From 201 to 400,
                        // the first 200 earn 0.5r and each extra sector earns 0.25r plus 0.1r.
                        // Above 400, 200 earn 0.5r, the next 200 earn 0.25r and the rest earn
                        // 0.1r. With r = 0.5, 100 sectors give 25 per second, 300 give 50 + 12.5 +
                        // 5 = 67.5 and 500 give 50 + 25 + 5 = 80.
                        float gameTimeFloat = (float)(game1.time.ElapsedGameTime.TotalMilliseconds / 1000.0f);
                        int numSectorsOwned = players[i].territory.Count;
                        if (players[i].territory.Count <= 200)
                        {
                            players[i].influencePoints += gameTimeFloat * numSectorsOwned * influenceIncomeRate * 0.5f;
                        }
                        else
                        {
                            if (numSectorsOwned >= 200)
                            {
                                numSectorsOwned -= 200;
                                players[i].influencePoints += gameTimeFloat * 200 * influenceIncomeRate * 0.5f;
                            }
                            else
                            {
                                players[i].influencePoints += gameTimeFloat * numSectorsOwned * influenceIncomeRate * 0.5f;
                            }

                            if (numSectorsOwned >= 200)
                            {
                                numSectorsOwned -= 200;
                                players[i].influencePoints += gameTimeFloat * 200 * influenceIncomeRate * 0.25f;
                            }
                            else
                            {
                                players[i].influencePoints += gameTimeFloat * numSectorsOwned * influenceIncomeRate * 0.25f;
                            }
                            players[i].influencePoints += gameTimeFloat * numSectorsOwned * influenceIncomeRate * 0.1f;
                        }
                    }
                }
            }

            // Research is paid in credits, frame by frame, with initialCostCredits spread evenly
            // over researchTime seconds. The frame's share is capped by the player's balance and
            // by the cost still unpaid. The unpaid cost is then truncated to an int, and the
            // balance is charged the drop since the previous frame, or since initialCostCredits on
            // a first step.
            for (int i = 0; i < players.Count; i++)
            {
                for (int j = 0; j < players[i].playerTechs.Count; j++)
                {
                    if (players[i].playerTechs[j].isResearching == true)
                    {
                        float timeMilli = (float)(game1.time.ElapsedGameTime.TotalMilliseconds);
                        // Example: initialCostCredits 6000, researchTime 60 and a 16 ms frame give
                        // 6000 * 16 / 60000 = 1.6 credits due this frame. Despite the variable
                        // name, this is a credit cost.
                        float oreCost = players[i].playerTechs[j].initialCostCredits * (timeMilli / (1000 * players[i].playerTechs[j].researchTime));

                        float projectedUnitCost = 0;
                        projectedUnitCost = (game1.level1.players[i].credits - oreCost);

                        // If paying would leave the balance at or below 0, the payment shrinks to
                        // the whole balance, so a player with 0 credits makes no progress.
                        if (projectedUnitCost <= 0 && projectedUnitCost <= 0)
                        {
                            oreCost = (game1.level1.players[i].credits);
                        }

                        if (game1.level1.players[i].credits >= oreCost)
                        {
                            // The payment is also capped at the cost still unpaid, so the last
                            // step brings remainingCostCredits to exactly 0 rather than below it.
                            if (!(players[i].playerTechs[j].remainingCostCredits - oreCost >= 0))
                            {
                                oreCost = (players[i].playerTechs[j].remainingCostCredits);
                            }
                        }

                        // The int cast drops the fraction. With 6000 unpaid and 1.6 due, 5998.4
                        // becomes 5998, so 2 credits are charged this frame and the next step
                        // starts from 5998.
                        players[i].playerTechs[j].remainingCostCreditsInt = (int)(players[i].playerTechs[j].remainingCostCredits - oreCost);

                        if (players[i].playerTechs[j].remainingCostCreditsInt >= 0)
                        {
                            // previousCostCreditsInt is 0 before the first paid step, so in that
                            // case the charge is measured from initialCostCredits instead.
                            if (players[i].playerTechs[j].previousCostCreditsInt != 0)
                            {
                                game1.level1.players[i].credits -= (players[i].playerTechs[j].previousCostCreditsInt -
                                    players[i].playerTechs[j].remainingCostCreditsInt);

                                players[i].playerTechs[j].remainingCostCredits = (players[i].playerTechs[j].remainingCostCreditsInt);
                                // currentTime is set from the share of the cost already paid, so
                                // progress tracks money spent rather than elapsed time alone.
                                players[i].playerTechs[j].currentTime = ((1 - players[i].playerTechs[j].remainingCostCreditsInt /
                                    players[i].playerTechs[j].initialCostCredits) * players[i].playerTechs[j].researchTime);
                            }
                            else
                            {
                                game1.level1.players[i].credits -= (players[i].playerTechs[j].initialCostCredits -
                                    players[i].playerTechs[j].remainingCostCreditsInt);

                                players[i].playerTechs[j].remainingCostCredits = (players[i].playerTechs[j].remainingCostCreditsInt);
                                players[i].playerTechs[j].currentTime = ((1 - players[i].playerTechs[j].remainingCostCreditsInt /
                                    players[i].playerTechs[j].initialCostCredits) * players[i].playerTechs[j].researchTime);
                            }
                        }
                        // Kept for the next frame, where the charge is the difference between this
                        // value and the new unpaid amount.
                        players[i].playerTechs[j].previousCostCreditsInt = players[i].playerTechs[j].remainingCostCreditsInt;
                    }
                    // Completion is checked for every tech each frame, not only for ones being
                    // researched. A tech whose currentTime has reached researchTime is locked to
                    // researched, and every tech named in its extraTechsToGrant or overrideTechs
                    // is marked researched too.
                    if (players[i].playerTechs[j].currentTime >= players[i].playerTechs[j].researchTime)
                    {
                        // The narrator only reacts to the player's techs, and only on the frame a
                        // tech first completes, since isResearched is still false only then.
                        if (players[i].playerTechs[j].isResearched == false && players[i].factionName == "player")
                        {
                            game1.narratorController.SetResearchComplete(game1);
                        }
                        players[i].playerTechs[j].isResearching = false;
                        players[i].playerTechs[j].isResearched = true;
                        players[i].playerTechs[j].currentTime = players[i].playerTechs[j].researchTime;
                        for (int k = 0; k < players[i].playerTechs[j].extraTechsToGrant.Count; k++)
                        {
                            for (int l = 0; l < players[i].playerTechs.Count; l++)
                            {
                                if (players[i].playerTechs[j].extraTechsToGrant[k] == players[i].playerTechs[l].name)
                                {
                                    players[i].playerTechs[l].isResearching = false;
                                    players[i].playerTechs[l].isResearched = true;
                                    players[i].playerTechs[l].currentTime = players[i].playerTechs[l].researchTime;
                                }
                            }
                        }
                        for (int k = 0; k < players[i].playerTechs[j].overrideTechs.Count; k++)
                        {
                            for (int l = 0; l < players[i].playerTechs.Count; l++)
                            {
                                if (players[i].playerTechs[j].overrideTechs[k] == players[i].playerTechs[l].name)
                                {
                                    players[i].playerTechs[l].isResearching = false;
                                    players[i].playerTechs[l].isResearched = true;
                                    players[i].playerTechs[l].currentTime = players[i].playerTechs[l].researchTime;
                                }
                            }
                        }
                        // Finishing T2, T3 or T4 sets techLevel to 2, 3 or 4. The check repeats
                        // every frame for any researched tier tech, so the level follows the last
                        // matching tier in the list.
                        if (players[i].playerTechs[j].name == "T2")
                        {
                            players[i].techLevel = 2;
                        }
                        if (players[i].playerTechs[j].name == "T3")
                        {
                            players[i].techLevel = 3;
                        }
                        if (players[i].playerTechs[j].name == "T4")
                        {
                            players[i].techLevel = 4;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives every gray player other than neutral a random color from eight fixed choices that
        /// no other player already has. Existing non-gray colors are collected first. Each pick is
        /// drawn with Next(1, 9), giving 1 to 8, and redrawn until it lands on an unused color,
        /// which is then added to the list so later players avoid it. Players are visited from the
        /// end of the list backward. The generator is seeded from levelGame.RandomSeed, so
        /// Initialize must have set levelGame first.
        /// </summary>
        public void ChooseRandomColors()
        {
            List<Color> chosenColors = new List<Color>();
            for (int i = players.Count-1; i >= 0; i--)
            {
                if (players[i].color != Color.Gray)
                {
                    chosenColors.Add(players[i].color);
                }
            }

            int numToGive = 0;
            // This unseeded Random is replaced on the next line.
            System.Random random = new System.Random(); ;

            random = new System.Random(levelGame.RandomSeed());
            for (int i = players.Count - 1; i >= 0; i--)
            {
                if (players[i].color == Color.Gray && players[i].factionName != "neutral")
                {
                    bool playerHadUniqueColor = false;
                    while (playerHadUniqueColor == false)
                    {
                        // The numbers 1 to 8 map in order to green, red, blue, yellow, orange-red,
                        // indigo, cyan and hot pink.
                        numToGive = random.Next(1, 9);
                        if (numToGive == 1)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.Green)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.Green;
                                playerHadUniqueColor = true;
                            }
                        }
                        if (numToGive == 2)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.Red)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.Red;
                                playerHadUniqueColor = true;
                            }
                        }
                        if (numToGive == 3)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.Blue)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.Blue;
                                playerHadUniqueColor = true;
                            }
                        }
                        if (numToGive == 4)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.Yellow)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.Yellow;
                                playerHadUniqueColor = true;
                            }
                        }
                        if (numToGive == 5)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.OrangeRed)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.OrangeRed;
                                playerHadUniqueColor = true;
                            }
                        }
                        if (numToGive == 6)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.Indigo)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.Indigo;
                                playerHadUniqueColor = true;
                            }
                        }
                        if (numToGive == 7)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.Cyan)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.Cyan;
                                playerHadUniqueColor = true;
                            }
                        }
                        if (numToGive == 8)
                        {
                            bool colorAlreadyChosen = false;
                            for (int ix = 0; ix < chosenColors.Count; ix++)
                            {
                                if (chosenColors[ix] == Color.HotPink)
                                {
                                    colorAlreadyChosen = true;
                                }
                            }
                            if (colorAlreadyChosen == false)
                            {
                                players[i].color = Color.HotPink;
                                playerHadUniqueColor = true;
                            }
                        }
                    }
                    // Recording the color here keeps players visited later from drawing it.
                    chosenColors.Add(players[i].color);
                }
            }
        }

        /// <summary>
        /// Steps every trigger held by game1.level1 once per call, in list order.
        /// </summary>
        public virtual void UpdateLevel(Game1 game1)
        {
            for(int i = 0; i < game1.level1.triggers.Count; i++)
            {
                game1.level1.triggers[i].Update(game1);
            }
        }

        /// <summary>
        /// Draws the visible system when its list position is valid. Then, unless the interface is
        /// hidden, it draws the AI overlays of every faction other than player and neutral whose AI
        /// is bound to the visible system.
        /// </summary>
        public void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            // A -1 result for an unknown ID, the value Update also checks for, fails the lower
            // bound, so nothing is drawn for a missing system.
            if(game.FindSolarSystemWithIndex(visibleSystem) >= 0 && game.FindSolarSystemWithIndex(visibleSystem) < solarSystems.Count)
            {
                solarSystems[game.FindSolarSystemWithIndex(visibleSystem)].Draw(game, gameTime, viewMatrix, projectionMatrix);
            }
            if (game.mainInterface.hideInterface == false)
            {
                for (int i = 0; i < players.Count; i++)
                {
                    if (players[i].factionName != "player" && players[i].factionName != "neutral")
                    {
                        if (players[i].subSystemAI != null)
                        {
                            if (visibleSystem == players[i].subSystemAI.systemID)
                            {
                                players[i].subSystemAI.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                            }
                        }
                        if (players[i].solarSystemAI != null)
                        {
                            if (visibleSystem == players[i].solarSystemAI.systemID)
                            {
                                players[i].solarSystemAI.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only triggers whose triggerState is executing are drawn, in list order.
        /// </summary>
        public void DrawTriggers(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            for (int i = 0; i < triggers.Count; i++)
            {
                if (triggers[i].triggerState == "executing")
                {
                    triggers[i].Draw(game, gameTime, viewMatrix, projectionMatrix);
                }
            }
        }
        /// <summary>
        /// Draws the visible system's weapon effects, found by the same ID-to-index lookup as Draw.
        /// </summary>
        public void DrawWeapons(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            if (game.FindSolarSystemWithIndex(visibleSystem) < solarSystems.Count)
            {
                solarSystems[game.FindSolarSystemWithIndex(visibleSystem)].DrawWeapons(game, gameTime, viewMatrix, projectionMatrix);
            }
        }

        /// <summary>
        /// Replaced by a fresh instance and given the game reference in Initialize.
        /// </summary>
        public ObjectGridResources objectGridResources = new ObjectGridResources();

        /// <summary>
        /// Receives the game reference in Initialize before any system is built.
        /// </summary>
        public AsteroidGenerator asteroidGenerator = new AsteroidGenerator();

        /// <summary>
        /// The multiplier r in Update's tiered influence income.
        /// </summary>
        public float influenceIncomeRate = 0.5f;

        /// <summary>
        /// Receives this level, the level number and the mode string through LoadFromCode in the
        /// modes that load triggers.
        /// </summary>
        public TriggerLoader triggerLoader = new TriggerLoader();
        /// <summary>
        /// Stepped by UpdateLevel through game1.level1, and drawn by DrawTriggers while executing.
        /// </summary>
        public List<Trigger> triggers = new List<Trigger>();
        /// <summary>
        /// Faction list shared by every method. Entries are matched by factionName, and this class
        /// uses player, neutral, enemy and closed as names.
        /// </summary>
        public List<PlayerData> players = new List<PlayerData>();        
        /// <summary>
        /// Indexed by list position, while visibleSystem holds a systemID. Initialize appends to
        /// this list without clearing it.
        /// </summary>
        public List<SolarSystem> solarSystems = new List<SolarSystem>();
        
        public float timeBetweenWaves = 300;
        public float numCruisers = 50;
        public float numFrigates = 2;
        public float numFighters = 4;
        public float numShipyards = 1;
        public float numRefineries = 1;
        public float numTurrets = 2;
        /// <summary>
        /// Save file name passed to LoadSkirmish when hasCampaignSkirmishSave is set.
        /// </summary>
        public string campaignSkirmishFileName = "null";

        public Vector3 planetLocation = Vector3.Zero;

        public int gridRadius = 500000;

        /// <summary>
        /// Both mode strings are overwritten by Initialize from its two string arguments.
        /// </summary>
        public string levelTypeString = "skirmish";
        public string levelTypeString2 = "skirmish";

        /// <summary>
        /// Set by the skirmish, multi grid skirmish and system skirmish setups; other modes leave
        /// this default in place.
        /// </summary>
        public string levelMapName = "map";
    }
}
