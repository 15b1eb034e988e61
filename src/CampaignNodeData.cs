/*
 * Turns one campaign map node into a playable battle setup. InitCampaignNode reads the campaign's
 * zoneType and calls the frontier, tutorial or boss-rush initializer, then hands the node's level
 * grid size to the game. Each initializer either resets the node's settings and works out owner,
 * base flag and recon text, or copies those three from the given properties. It then empties the
 * node's per-battle lists. Only the node equal to the campaign's currentNode goes on to pick a
 * scenario: a fixed start or boss rule, a weighted random draw, a forced name or a boss-rush name.
 * SetupEnemyFleet runs last.
 */
namespace EmpyreanFrontier
{
    [System.Serializable]
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Only the frontier initializer sets this, and only for the current node, as index plus
        /// fifteen times currentZone. Node 4 in zone 2 gives 4 + 2 * 15 = 34. The tutorial and
        /// boss-rush paths leave it at its previous value.
        /// </summary>
        public System.Int32 modifiedIndex;

        /// <summary>
        /// Holds the properties object passed to the last Init call, and it is stored even when
        /// inGenerateNew is true. When inGenerateNew is false, its isBase, owner and
        /// reconDescription are copied into this node.
        /// </summary>
        public EmpyreanFrontier.CampaignNodeProperties nodeProperties;

        public Microsoft.Xna.Framework.Vector2 position;
        /// <summary>
        /// Player-facing summary of the sector. The frontier path writes it from the owner roll,
        /// and the tutorial and boss-rush paths write it from the node index; otherwise it comes
        /// from the properties. If the frontier path runs with inGenerateNew true but
        /// inChangeOwnerAndType false, nothing here writes it and the old text stays.
        /// </summary>
        public System.String reconDescription;

        /// <summary>
        /// Whether the sector holds a station. The frontier path rolls it per owner: 51 in 100 for
        /// neutral, 26 in 100 for pirates and corporation. The tutorial and boss-rush paths fix it
        /// for certain indices. It is passed with owner into GetPossibleNodes, so it shapes the
        /// candidates the weighted draw can return.
        /// </summary>
        public System.Boolean isBase;

        /// <summary>
        /// Each Init path turns this off, with limitedSupplyAmount at 100, when generating new. The
        /// boss-rush path also forces it off after three of its boss setups, overriding whatever
        /// those setups left.
        /// </summary>
        public System.Boolean hasLimitedSupplyAmount;

        /// <summary>
        /// Reset to false, with limitedUnitCount at 1, by every Init path when inGenerateNew is
        /// true.
        /// </summary>
        public System.Boolean hasLimitedUnitCount;

        /// <summary>
        /// Reset to false only by the frontier path. Tutorial and boss-rush generation leave it as
        /// it was.
        /// </summary>
        public System.Boolean hasForcedUnitSet;

        /// <summary>
        /// The frontier path resets these four flags to false on new generation. At the same time
        /// the two extra-position lists below are replaced with new empty ones. The two position
        /// vectors are never reset here, so they keep their old values until something else writes
        /// them.
        /// </summary>
        public System.Boolean hasCustomPortalPosition;
        public System.Boolean hasExtraFleetPortals;
        public System.Boolean hasExtraSpawnPositions;
        public System.Boolean hasCustomSpawnPosition;
        public Microsoft.Xna.Framework.Vector3 portalPosition;
        public Microsoft.Xna.Framework.Vector3 spawnPosition;
        public System.Single levelStartingCredits;
        public System.Single levelStartingOre;

        /// <summary>
        /// Both flat salvage amounts are reset to 0 on new generation by each Init path, while the
        /// matching multipliers further down are reset to 1.
        /// </summary>
        public System.Single salvagesOreAmount;

        public System.Single salvagesCreditsAmount;

        /// <summary>
        /// Reset to 0 only by frontier generation. dialogueScreens, by contrast, is emptied on
        /// every Init call in every path.
        /// </summary>
        public System.Int32 currentDialogueScreen;
        public System.Boolean battleOver;
        public System.Boolean playerWon;

        public System.Boolean visited;

        public System.Boolean retriable;

        public System.Boolean repeatable;

        /// <summary>
        /// Faction of the sector as a plain string, compared by exact match. Values written here
        /// are "neutral", "pirates", "corporation" and "player", and "armada" is read. It is passed
        /// to GetPossibleNodes. An "armada" owner survives the frontier owner roll untouched.
        /// </summary>
        public System.String owner;

        /// <summary>
        /// Grid size in quads; both width and length start at 32. InitCampaignNode copies them onto
        /// the game after the chosen initializer returns, so whatever value they hold at that
        /// moment is what the game receives.
        /// </summary>
        public System.Int32 levelQuadWidth = 32;

        public System.Int32 levelQuadLength = 32;

        /// <summary>
        /// Type name of the scenario picked by the frontier weighted draw or forced load; the
        /// start, boss, tutorial and boss-rush paths don't write it. The frontier draw reads this
        /// field on the last visited map node so that the same type is not picked twice in a row.
        /// </summary>
        public System.String chosenLevelType;
        /// <summary>
        /// These five ship-class permissions are all set to true by each Init path on new
        /// generation.
        /// </summary>
        public System.Boolean allowFighters;

        public System.Boolean allowFrigates;

        public System.Boolean allowCruisers;

        public System.Boolean allowCommandShip;

        public System.Boolean allowFlagship;


        /// <summary>
        /// Reset to 5 on new generation by each Init path.
        /// </summary>
        public System.Single portalRetreatTime;

        /// <summary>
        /// Reset to 100 on new generation, alongside hasLimitedSupplyAmount being reset to false.
        /// </summary>
        public System.Int32 limitedSupplyAmount;

        /// <summary>
        /// Reset to 1 on new generation, alongside hasLimitedUnitCount being reset to false.
        /// </summary>
        public System.Int32 limitedUnitCount;

        /// <summary>
        /// This field, the two fleet-strength fields and allowEscortFleets are reset only by the
        /// frontier path, to true, true, 1 and true.
        /// </summary>
        public System.Boolean usesForcedUnitCount;

        public System.Boolean matchPlayerFleetStrength;

        public System.Single matchPlayerFleetMultiplier;

        public System.Boolean allowEscortFleets;

        public System.Boolean hasFleetPortal;

        /// <summary>
        /// Both lists start empty on construction. Frontier generation assigns new empty instances
        /// rather than clearing the existing ones, so any other reference to an old list keeps its
        /// contents.
        /// </summary>
        public System.Collections.Generic.List<EmpyreanFrontier.CampaignSpawnPoint> extraFleetPortalPositions = new System.Collections.Generic.List<EmpyreanFrontier.CampaignSpawnPoint>();

        public System.Collections.Generic.List<EmpyreanFrontier.CampaignSpawnPoint> extraSpawnPositions = new System.Collections.Generic.List<EmpyreanFrontier.CampaignSpawnPoint>();




        /// <summary>
        /// Reset to "defeat" and "victory" by each Init path on new generation.
        /// </summary>
        public System.String retreatResult;

        public System.String victoryResult;

        /// <summary>
        /// Both victory and defeat conditions are reset to 1 on new generation by each Init path.
        /// </summary>
        public System.Int32 conditionsVictory;

        public System.Int32 conditionsDefeat;
        /// <summary>
        /// Reset to 1 on new generation, paired with the flat salvage amounts being reset to 0.
        /// </summary>
        public System.Single salvagesOreMultiplier;

        public System.Single salvagesCreditsMultiplier;

        /// <summary>
        /// Emptied on every Init call in every path, before the current-node check, so nodes other
        /// than the current one end up with no dialogue screens.
        /// </summary>
        public System.Collections.Generic.List<EmpyreanFrontier.CampaignDialogueData> dialogueScreens = new System.Collections.Generic.List<EmpyreanFrontier.CampaignDialogueData>();

        /// <summary>
        /// Emptied on every Init call, along with the other per-battle lists.
        /// </summary>
        public System.Collections.Generic.List<EmpyreanFrontier.CampaignFleetUnit> storeUnitListTemp = new System.Collections.Generic.List<EmpyreanFrontier.CampaignFleetUnit>();

        /// <summary>
        /// Emptied on each Init call before the current-node check. triggerSet below is reset to 1
        /// on new generation.
        /// </summary>
        public System.Collections.Generic.List<Trigger> triggers = new System.Collections.Generic.List<Trigger>();

        public System.Int32 triggerSet;

        /// <summary>
        /// Both faction lists are emptied on each Init call, before the current-node check.
        /// </summary>
        public System.Collections.Generic.List<System.String> enemiesList = new System.Collections.Generic.List<System.String>();

        public System.Collections.Generic.List<System.String> alliesList = new System.Collections.Generic.List<System.String>();

        /// <summary>
        /// Entry point for initializing a node. It compares campaignData.zoneType by exact string
        /// match. "frontier", "tutorial" and "bossRush" go to their own initializer, and any other
        /// value, null included, falls back to the tutorial one. All seven arguments are passed
        /// through unchanged. Once the initializer returns, the node's grid size is copied onto the
        /// game. This copy happens even for nodes that are not current and stopped early.
        /// </summary>
        public void InitCampaignNode(Game1 inGame, System.Int32 inSeed, System.Boolean inGenerateNew, CampaignNodeProperties inProperties, System.Boolean loadSpecificType, System.String inTypeToLoad, System.Boolean inChangeOwnerAndType)
        {
            if (inGame.campaignData.zoneType == "frontier")
            {
                InitFrontierNode(inGame, inSeed, inGenerateNew, inProperties, loadSpecificType, inTypeToLoad, inChangeOwnerAndType);
            }
            else if (inGame.campaignData.zoneType == "tutorial")
            {
                InitTutorialNode(inGame, inSeed, inGenerateNew, inProperties, loadSpecificType, inTypeToLoad, inChangeOwnerAndType);
            }
            else if (inGame.campaignData.zoneType == "bossRush")
            {
                InitBossRushNode(inGame, inSeed, inGenerateNew, inProperties, loadSpecificType, inTypeToLoad, inChangeOwnerAndType);
            }

            else
            {
                // An unknown zone type is treated as tutorial, so the tutorial's fixed index table
                // and forced scenario names apply to it.
                InitTutorialNode(inGame, inSeed, inGenerateNew, inProperties, loadSpecificType, inTypeToLoad, inChangeOwnerAndType);
            }

            // This runs after the initializer, so the grid size the node holds at that point is
            // what reaches the game. Calling one of the Init*Node methods directly skips this
            // copy.
            inGame.levelQuadWidth = levelQuadWidth;
            inGame.levelQuadLength = levelQuadLength;
        }

        /// <summary>
        /// Frontier initializer. With inGenerateNew true it resets the node's settings. If
        /// inChangeOwnerAndType is also true, it rolls owner, base flag and recon text from the
        /// seed. With inGenerateNew false it takes those three from inProperties, which must then
        /// be non-null. It then empties the per-battle lists and returns unless this node is the
        /// current one. The current node gets a start scenario at index 0, a boss on the last
        /// index, or otherwise a weighted-random type. SetupEnemyFleet runs at the end.
        /// </summary>
        public void InitFrontierNode(Game1 inGame, System.Int32 inSeed, System.Boolean inGenerateNew, CampaignNodeProperties inProperties, System.Boolean loadSpecificType, System.String inTypeToLoad, System.Boolean inChangeOwnerAndType)
        {
            seed = inSeed;
            nodeProperties = inProperties;
            // One generator seeded from inSeed drives the owner roll and then the scenario draw,
            // so the same seed, flags and candidate list give the same node. Turning
            // inChangeOwnerAndType off removes the two owner draws, which shifts the scenario type
            // the same seed picks.
            System.Random rnd = new System.Random(inSeed);
            // New generation overwrites the settings listed below. Fields not listed keep their
            // old values.
            if (inGenerateNew == true)
            {
                allowFighters = true;
                allowFrigates = true;
                allowCruisers = true;
                allowCommandShip = true;
                allowFlagship = true;
                portalRetreatTime = 5;
                retreatResult = "defeat";
                victoryResult = "victory";
                conditionsVictory = 1;
                conditionsDefeat = 1;
                salvagesOreMultiplier = 1;
                salvagesCreditsMultiplier = 1;
                salvagesOreAmount = 0;
                salvagesCreditsAmount = 0;
                triggerSet = 1;
                hasFleetPortal = true;
                hasLimitedSupplyAmount = false;
                limitedSupplyAmount = 100;
                hasLimitedUnitCount = false;
                limitedUnitCount = 1;
                // The resets from here down to the extra-position lists happen only on this path.
                // The tutorial and boss-rush initializers leave these fields alone.
                hasForcedUnitSet = false;
                usesForcedUnitCount = true;
                matchPlayerFleetStrength = true;
                matchPlayerFleetMultiplier = 1;
                allowEscortFleets = true;
                currentDialogueScreen = 0;
                hasCustomPortalPosition = false;
                hasExtraFleetPortals = false;
                extraFleetPortalPositions = new System.Collections.Generic.List<CampaignSpawnPoint>();
                hasExtraSpawnPositions = false;
                extraSpawnPositions = new System.Collections.Generic.List<CampaignSpawnPoint>();
                // The owner reroll happens only when both inGenerateNew and inChangeOwnerAndType
                // are true. Otherwise owner, isBase and reconDescription keep their previous
                // values, even though the other settings were reset.
                if (inChangeOwnerAndType == true)
                {
                    reconDescription = "This sector appears empty.";
                    // owner is read before this method assigns it, so it holds this instance's
                    // previous value. An armada sector keeps owner "armada" and its old isBase,
                    // skips the dice and makes no draws from rnd before the scenario draw.
                    if (owner == "armada")
                    {
                        reconDescription = "An imperial armada has arrived in this sector.";
                    }
                    else
                    {
                        //default zone with 0 added to it
                        System.Int32 maxValueAbandoned = 60;
                        // Defaults for any zone not numbered 1 to 5, such as zone 0. A roll of
                        // 0..60 gives neutral and 61..99 gives pirates. Because 60 + 40 = 100 is
                        // above the highest roll of 99, every roll lands in those two bands.
                        System.Int32 maxValuePirates = 40;
                        System.Int32 factionBaseChance = 50;
                        System.Int32 corporationBaseChance = 25;
                        // These are independent ifs, and at most one matches. Each zone sets only
                        // the neutral and pirate band widths. factionBaseChance and
                        // corporationBaseChance come out as 50 and 25 in every zone, the same as
                        // the defaults.
                        if (inGame.campaignData.currentZone == 1)
                        {
                            //zone 01
                            maxValueAbandoned = 40;
                            // Zone 1 bands: neutral 0..40 (41 of 100), pirates 41..90 (50) and
                            // corporation 91..99 (9).
                            maxValuePirates = 50;
                            factionBaseChance = 50;
                            corporationBaseChance = 25;
                        }
                        if (inGame.campaignData.currentZone == 2)
                        {
                            //zone 02
                            maxValueAbandoned = 30;
                            // Zone 2 bands: neutral 0..30 (31 of 100), pirates 31..80 (50) and
                            // corporation 81..99 (19).
                            maxValuePirates = 50;
                            factionBaseChance = 50;
                            corporationBaseChance = 25;
                        }
                        if (inGame.campaignData.currentZone == 3)
                        {
                            //zone 03
                            maxValueAbandoned = 40;
                            // Zone 3 bands: neutral 0..40 (41 of 100), pirates 41..70 (30) and
                            // corporation 71..99 (29).
                            maxValuePirates = 30;
                            factionBaseChance = 50;
                            corporationBaseChance = 25;
                        }
                        if (inGame.campaignData.currentZone == 4)
                        {
                            //zone 04
                            maxValueAbandoned = 30;
                            // Zone 4 bands: neutral 0..30 (31 of 100), pirates 31..50 (20) and
                            // corporation 51..99 (49).
                            maxValuePirates = 20;
                            factionBaseChance = 50;
                            corporationBaseChance = 25;
                        }
                        if (inGame.campaignData.currentZone == 5)
                        {
                            //zone 05
                            maxValueAbandoned = 30;
                            // Zone 5 bands: neutral 0..30 (31 of 100), pirates 31..40 (10) and
                            // corporation 41..99 (59).
                            maxValuePirates = 10;
                            factionBaseChance = 50;
                            corporationBaseChance = 25;
                        }

                        // Roll in 0..99. The bands are tested with <=, so the neutral band holds
                        // maxValueAbandoned + 1 values, the pirate band exactly maxValuePirates
                        // values, and the remainder goes to corporation.
                        System.Int32 selectedOwner = rnd.Next(0, 100);
                        if (selectedOwner <= maxValueAbandoned)
                        {
                            owner = "neutral";
                            System.Int32 hasStation = rnd.Next(0, 100);
                            // Second roll in 0..99. The test <= 50 gives a neutral station in 51
                            // of 100 outcomes. In zone 1 that is 41/100 * 51/100, about 21 percent
                            // of all sectors.
                            if (hasStation <= factionBaseChance)
                            {
                                isBase = true;
                                reconDescription = "A neutral base is located in this sector.";
                            }
                            else
                            {
                                isBase = false;
                                reconDescription = "Unknown sector.";
                            }
                        }
                        else
                        {
                            // Cumulative bound: pirates take rolls above maxValueAbandoned up to
                            // maxValueAbandoned + maxValuePirates, for example 31..40 in zone 5.
                            if (selectedOwner <= (maxValueAbandoned + maxValuePirates))
                            {
                                owner = "pirates";
                                System.Int32 hasStation = rnd.Next(0, 100);
                                // The pirate station roll is compared with corporationBaseChance,
                                // so it succeeds on 0..25, 26 of 100 outcomes. In zone 1 a pirate
                                // base comes out at 50/100 * 26/100 = 13 percent.
                                if (hasStation <= corporationBaseChance)
                                {
                                    isBase = true;
                                    reconDescription = "A pirate base is located in this sector.";
                                }
                                else
                                {
                                    isBase = false;
                                    reconDescription = "This sector is controlled by pirates.";
                                }
                            }
                            else
                            {
                                // Corporation takes anything above both bands, for example 71..99
                                // in zone 3, which is 29 outcomes.
                                owner = "corporation";
                                System.Int32 hasStation = rnd.Next(0, 100);
                                // Station when the roll is 0..25. In zone 5 that is 59/100 *
                                // 26/100, about 15 percent of all sectors.
                                if (hasStation <= corporationBaseChance)
                                {
                                    isBase = true;
                                    reconDescription = "A corporate base is located in this sector.";
                                }
                                else
                                {
                                    isBase = false;
                                    reconDescription = "This sector is in corporate territory.";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Keep-existing path. The three summary fields come from inProperties, so a null
                // argument fails here. No random draws happen before the scenario draw.
                isBase = inProperties.isBase;
                owner = inProperties.owner;
                reconDescription = inProperties.reconDescription;
            }
            // The per-battle lists are emptied before the current-node check. Every node passed
            // through here loses its triggers, unit lists, enemy players, faction lists and
            // dialogue screens, not only the one about to be played.
            triggers.Clear();
            storeUnitList.Clear();
            storeUnitListTemp.Clear();
            enemyPlayers.Clear();
            storeUnitList.Clear();
            enemiesList.Clear();
            alliesList.Clear();
            dialogueScreens.Clear();
            CampaignDialogueOption tempCampaignDialogueOption = new CampaignDialogueOption();
            CampaignDialogueData tempCampaignDialogueData = new CampaignDialogueData();
            CampaignDialogueCondition tempCampaignDialogueCondition = new CampaignDialogueCondition();
            // Only the node the campaign currently stands on goes on to scenario selection and
            // enemy fleet setup. Any other node keeps just the summary and reset fields above, and
            // its chosenLevelType and modifiedIndex stay as they were.
            if (inGame.campaignData.currentNode != index)
            {
                return;
            }
            // For example, index 7 in zone 3 gives 7 + 3 * 15 = 52.
            modifiedIndex = index + (inGame.campaignData.currentZone * 15);
            // The first node always gets a start scenario, whatever its owner. Zone 0 uses
            // NodeCampaignStart2 and every other zone uses NodeCampaignStartZone3. There is no
            // random draw and no write to chosenLevelType.
            if (index == 0)
            {
                if (inGame.campaignData.currentZone == 0)
                {
                    NodeCampaignStart2(inGame, inSeed);
                }
                else
                {
                    NodeCampaignStartZone3(inGame, inSeed);
                }
            }
            else
            {
                // The last node, totalNodes - 1, in zone 5 gets NodeFinalBoss. This test comes
                // before the generic last-node test below, so swapping the two would hide the
                // final boss.
                if (index == (inGame.campaignData.campaignMapData.totalNodes - 1) && inGame.campaignData.currentZone == 5)
                {
                    NodeFinalBoss(inGame, inSeed);
                }
                else
                {
                    // The last node of any other zone gets NodeFrontierBoss1. If totalNodes is 1,
                    // the index-0 branch wins because it is checked first.
                    if (index == (inGame.campaignData.campaignMapData.totalNodes - 1))
                    {
                        NodeFrontierBoss1(inGame, inSeed);
                    }
                    else
                    {
                        // Candidate types with integer weights for this owner and base flag.
                        // maxLimit is their total; for weights 10, 20 and 30 it is 60.
                        System.Collections.Generic.List<CampaignNodeChance> listNodes = GetPossibleNodes(inGame, inSeed, owner, isBase);
                        System.Int32 maxLimit = 0;
                        for (System.Int32 i = 0; i < listNodes.Count; i++)
                        {
                            maxLimit += listNodes[i].chances;
                        }
                        // Stays "null" only if no candidate is reached, as with an empty list.
                        // InitNamedNode matches no name for it, so no scenario method runs.
                        System.String tempSelectedType = "null";
                        // A forced type skips both the draw and the no-repeat check and is taken
                        // as given, even if it equals the previous node's type.
                        if (loadSpecificType == true)
                        {
                            tempSelectedType = inTypeToLoad;
                        }
                        else
                        {
                            // Index of the most recently visited map node, or 0 when nothing has
                            // been visited yet.
                            System.Int32 lastNode = 0;
                            if (inGame.campaignData.campaignMapData.visitedNodes.Count > 0)
                            {
                                lastNode = System.Linq.Enumerable.Last(inGame.campaignData.campaignMapData.visitedNodes);
                            }
                            // Reads chosenLevelType from that map node so the draw can avoid
                            // picking the same scenario type twice in a row.
                            System.String oldType = inGame.campaignData.campaignMapData.mapNodes[lastNode].chosenLevelType;
                            System.Boolean continueLoop = true;
                            System.Int32 loopCount = 0;
                            // Redraws until the type differs from oldType or the cap is reached.
                            // Each redraw advances the same rnd, so the outcome stays fixed by the
                            // seed.
                            while (continueLoop == true)
                            {
                                // Value from 0 to maxLimit - 1. When maxLimit is 0, Next returns
                                // 0.
                                System.Int32 currentLimit = rnd.Next(0, maxLimit);
                                System.Int32 currentMax = 0;

                                for (System.Int32 i = 0; i < listNodes.Count; i++)
                                {
                                    currentMax += listNodes[i].chances;
                                    // Weighted pick using <=. For weights 10, 20 and 30, the first
                                    // type takes rolls 0..10 (11 values), the second 11..30 (20)
                                    // and the third 31..59 (29). If every weight is 0, a roll of 0
                                    // selects the first entry.
                                    if (currentLimit <= currentMax)
                                    {
                                        tempSelectedType = listNodes[i].nodeType;
                                        // Pushes i past the end so the for loop stops at the first
                                        // match.
                                        i = listNodes.Count;
                                    }
                                }

                                // Compared by string value. With a single candidate equal to
                                // oldType, the loop can only end through the cap.
                                if (oldType != tempSelectedType)
                                {
                                    continueLoop = false;
                                }

                                // Checked before loopCount is incremented, so the loop ends on the
                                // draw where loopCount is 101. That makes at most 102 draws, and
                                // the last one stands even if it repeats oldType.
                                if (loopCount > 100)
                                {
                                    continueLoop = false;
                                }

                                loopCount++;
                            }
                        }
                        // Stored so that the next node's draw can read it as oldType. This is the
                        // only path that sets it.
                        chosenLevelType = tempSelectedType;
                        // The name must match one of InitNamedNode's keys exactly, or the node
                        // gets no scenario.
                        InitNamedNode(inGame, inSeed, tempSelectedType);
                    }
                }
            }

            // Runs for every current node after its scenario, start and boss nodes included, using
            // the campaign's modifiedCurrentTurn.
            SetupEnemyFleet(inGame, inGame.campaignData.modifiedCurrentTurn);
        }

        /// <summary>
        /// Tutorial initializer, also used for unknown zone types. Generation resets only the
        /// shared settings and takes owner, base flag and recon text from a fixed table keyed by
        /// index; inChangeOwnerAndType is ignored. Like the frontier path, it empties the
        /// per-battle lists and stops unless this is the current node. Index 0 gets
        /// NodeCampaignStart1, the last index gets NodeFrontierBoss1, indices 1 to 8 get a fixed
        /// type, and any other index gets a weighted draw or inTypeToLoad. It writes neither
        /// chosenLevelType nor modifiedIndex.
        /// </summary>
        public void InitTutorialNode(Game1 inGame, System.Int32 inSeed, System.Boolean inGenerateNew, CampaignNodeProperties inProperties, System.Boolean loadSpecificType, System.String inTypeToLoad, System.Boolean inChangeOwnerAndType)
        {
            seed = inSeed;
            nodeProperties = inProperties;
            System.Random rnd = new System.Random(inSeed);
            // Resets the settings shared by all three paths. The frontier-only fields, such as
            // hasForcedUnitSet and the extra-position lists, keep their old values.
            if (inGenerateNew == true)
            {
                allowFighters = true;
                allowFrigates = true;
                allowCruisers = true;
                allowCommandShip = true;
                allowFlagship = true;
                portalRetreatTime = 5;
                retreatResult = "defeat";
                victoryResult = "victory";
                conditionsVictory = 1;
                conditionsDefeat = 1;
                salvagesOreMultiplier = 1;
                salvagesCreditsMultiplier = 1;
                salvagesOreAmount = 0;
                salvagesCreditsAmount = 0;
                triggerSet = 1;
                hasFleetPortal = true;
                hasLimitedSupplyAmount = false;
                limitedSupplyAmount = 100;
                hasLimitedUnitCount = false;
                limitedUnitCount = 1;
                // Default text for indices outside the table below, including 0 and 2. For those
                // indices owner and isBase keep their previous values.
                reconDescription = "Unknown sector.";
                // These are independent ifs over distinct indices, so at most one applies.
                if (index == 1 || index == 3)
                {
                    owner = "pirates";
                    isBase = false;
                    reconDescription = "An enemy fleet has been reported in this sector.";
                }
                if (index == 6 || index == 8)
                {
                    owner = "pirates";
                    isBase = true;
                    reconDescription = "An enemy base is located in this sector.";
                }
                // Index 4 sets the base flag and neutral text but leaves owner as it was.
                if (index == 4)
                {
                    isBase = true;
                    reconDescription = "A neutral base is located in this sector.";
                }
                if (index == 5)
                {
                    owner = "pirates";
                    isBase = false;
                    reconDescription = "An enemy fleet has been reported in this sector.";
                }
                // The only entry in the table that makes the player the owner.
                if (index == 7)
                {
                    owner = "player";
                    isBase = true;
                    reconDescription = "An allied base is located in this sector.";
                }
            }
            else
            {
                // Same copy as in the frontier path; inProperties must be non-null here.
                isBase = inProperties.isBase;
                owner = inProperties.owner;
                reconDescription = inProperties.reconDescription;
            }
            // Emptied before the current-node check, as in the frontier path.
            triggers.Clear();
            storeUnitList.Clear();
            storeUnitListTemp.Clear();
            enemyPlayers.Clear();
            storeUnitList.Clear();
            enemiesList.Clear();
            alliesList.Clear();
            dialogueScreens.Clear();
            CampaignDialogueOption tempCampaignDialogueOption = new CampaignDialogueOption();
            CampaignDialogueData tempCampaignDialogueData = new CampaignDialogueData();
            CampaignDialogueCondition tempCampaignDialogueCondition = new CampaignDialogueCondition();
            // Nodes that are not current stop here with only their summary fields set.
            if (inGame.campaignData.currentNode != index)
            {
                return;
            }
            // There is no zone check here: the first node always uses NodeCampaignStart1.
            if (index == 0)
            {
                NodeCampaignStart1(inGame, inSeed);
            }
            else
            {
                // Checked before the index table below. If the last index is 8 or less, the boss
                // wins over that index's fixed type.
                if (index == (inGame.campaignData.campaignMapData.totalNodes - 1))
                {
                    NodeFrontierBoss1(inGame, inSeed);
                }
                else
                {
                    // The draw here runs once with no repeat avoidance. It happens even when a
                    // forced name will replace it. GetPossibleNodes sees owner and isBase as set
                    // above.
                    System.Collections.Generic.List<CampaignNodeChance> listNodes = GetPossibleNodes(inGame, inSeed, owner, isBase);
                    System.Int32 maxLimit = 0;
                    for (System.Int32 i = 0; i < listNodes.Count; i++)
                    {
                        maxLimit += listNodes[i].chances;
                    }
                    // Same <= weighted pick as the frontier path. With weights 10, 20 and 30, a
                    // roll of 10 still picks the first type.
                    System.Int32 currentLimit = rnd.Next(0, maxLimit);
                    System.Int32 currentMax = 0;
                    System.String tempSelectedType = "null";
                    for (System.Int32 i = 0; i < listNodes.Count; i++)
                    {
                        currentMax += listNodes[i].chances;
                        if (currentLimit <= currentMax)
                        {
                            tempSelectedType = listNodes[i].nodeType;
                            i = listNodes.Count;
                        }
                    }
                    // inTypeToLoad beats the random draw, but the index table below overrides it
                    // for indices 1 to 8.
                    if (loadSpecificType == true)
                    {
                        tempSelectedType = inTypeToLoad;
                    }
                    // Fixed tutorial sequence by index, and these names win over both the draw and
                    // inTypeToLoad. An index of 9 or above that is not the last keeps the earlier
                    // choice.
                    if (index == 1)
                    {
                        tempSelectedType = "warringPirates1";
                    }
                    else
                    {
                        if (index == 2)
                        {
                            tempSelectedType = "nebulaFleet1";
                        }
                        else
                        {
                            if (index == 3)
                            {
                                tempSelectedType = "destroyMiningTowers";
                            }
                            else
                            {
                                if (index == 4)
                                {
                                    tempSelectedType = "destroySuperWaveCannon1";
                                }
                                else
                                {
                                    if (index == 5)
                                    {
                                        tempSelectedType = "trap2";
                                    }
                                    else
                                    {
                                        if (index == 6)
                                        {
                                            tempSelectedType = "enemyBase3";
                                        }
                                        else
                                        {
                                            if (index == 7)
                                            {
                                                tempSelectedType = "alliedStation1";
                                            }
                                            else
                                            {
                                                if (index == 8)
                                                {
                                                    tempSelectedType = "trap1";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Resolves whichever name survived. The tutorial's fixed names are all keys
                    // that InitNamedNode recognises.
                    InitNamedNode(inGame, inSeed, tempSelectedType);
                }
            }
            // Enemy fleet setup for the current node, after its scenario.
            SetupEnemyFleet(inGame, inGame.campaignData.modifiedCurrentTurn);
        }

        /// <summary>
        /// Maps a scenario type name to its setup method using exact, case-sensitive string
        /// comparison in nested else-ifs. Each key appears once, so the order of the tests does not
        /// change the result. A name with no branch, such as "null", calls nothing and returns
        /// without error. Several keys differ from their method names. A type stored in
        /// chosenLevelType or passed as inTypeToLoad must use the key spelled here, not the method
        /// name.
        /// </summary>
        public void InitNamedNode(Game1 inGame, System.Int32 inSeed, System.String tempSelectedType)
        {
            // Tutorial index 7 lands here through its forced name.
            if (tempSelectedType == "alliedStation1")
            {
                NodeAlliedStation1(inGame, inSeed);
            }
            else
            {
                if (tempSelectedType == "freeCS")
                {
                    NodeFreeCS(inGame, inSeed);
                }
                else
                {
                    if (tempSelectedType == "freeShips1")
                    {
                        NodeFreeShips1(inGame, inSeed);
                    }
                    else
                    {
                        if (tempSelectedType == "solarFlare1")
                        {
                            NodeSolarFlare1(inGame, inSeed);
                        }
                        else
                        {
                            if (tempSelectedType == "enemyFleet1")
                            {
                                NodeEnemyFleet1(inGame, inSeed);
                            }
                            else
                            {
                                if (tempSelectedType == "nebulaFleet1")
                                {
                                    NodeNebulaFleet1(inGame, inSeed);
                                }
                                else
                                {
                                    if (tempSelectedType == "asteroidFleet1")
                                    {
                                        NodeAsteroidFleet1(inGame, inSeed);
                                    }
                                    else
                                    {
                                        if (tempSelectedType == "genericFvF1")
                                        {
                                            NodeGenericFvF1(inGame, inSeed);
                                        }
                                        else
                                        {
                                            if (tempSelectedType == "genericFvF2")
                                            {
                                                NodeGenericFvF2(inGame, inSeed);
                                            }
                                            else
                                            {
                                                if (tempSelectedType == "genericFvFBase1")
                                                {
                                                    NodeGenericFvFBase1(inGame, inSeed);
                                                }
                                                else
                                                {
                                                    if (tempSelectedType == "cloudLevel1")
                                                    {
                                                        NodeCloudLevel1(inGame, inSeed);
                                                    }
                                                    else
                                                    {
                                                        if (tempSelectedType == "cloudLevel2")
                                                        {
                                                            NodeCloudLevel2(inGame, inSeed);
                                                        }
                                                        else
                                                        {
                                                            if (tempSelectedType == "trapClouds1")
                                                            {
                                                                NodeTrapClouds1(inGame, inSeed);
                                                            }
                                                            else
                                                            {
                                                                if (tempSelectedType == "neutralStation1")
                                                                {
                                                                    NodeNeutralStation1(inGame, inSeed);
                                                                }
                                                                else
                                                                {
                                                                    if (tempSelectedType == "neutralStationUnderAttack1")
                                                                    {
                                                                        NodeNeutralStationUnderAttack1(inGame, inSeed);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (tempSelectedType == "neutralStationUnderAttack2")
                                                                        {
                                                                            NodeNeutralStationUnderAttack2(inGame, inSeed);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (tempSelectedType == "destroySuperWaveCannon1")
                                                                            {
                                                                                NodeDestroySuperWaveCannon1(inGame, inSeed);
                                                                            }
                                                                            else
                                                                            {
                                                                                if (tempSelectedType == "destroyFortressBase1")
                                                                                {
                                                                                    NodeDestroyFortressBase1(inGame, inSeed);
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (tempSelectedType == "destroyFortressBase2")
                                                                                    {
                                                                                        NodeDestroyFortressBase2(inGame, inSeed);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (tempSelectedType == "destroyFortressBase3")
                                                                                        {
                                                                                            NodeDestroyFortressBase3(inGame, inSeed);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (tempSelectedType == "warringPirates1")
                                                                                            {
                                                                                                NodeWarringPirates1(inGame, inSeed);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (tempSelectedType == "warringFactions1")
                                                                                                {
                                                                                                    NodeWarringFactions1(inGame, inSeed);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (tempSelectedType == "warringFactions2")
                                                                                                    {
                                                                                                        NodeWarringFactions2(inGame, inSeed);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (tempSelectedType == "warringFactionsBases1")
                                                                                                        {
                                                                                                            NodeWarringFactionsBases1(inGame, inSeed);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (tempSelectedType == "destroyMiningTowers")
                                                                                                            {
                                                                                                                NodeDestroyMiningTowers(inGame, inSeed);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (tempSelectedType == "huntMiners1")
                                                                                                                {
                                                                                                                    NodeHuntMiners1(inGame, inSeed);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (tempSelectedType == "huntMiners2")
                                                                                                                    {
                                                                                                                        NodeHuntMiners2(inGame, inSeed);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (tempSelectedType == "enemyBase1")
                                                                                                                        {
                                                                                                                            NodeEnemyBase1(inGame, inSeed);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (tempSelectedType == "enemyBase2")
                                                                                                                            {
                                                                                                                                NodeEnemyBase2(inGame, inSeed);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (tempSelectedType == "trap1")
                                                                                                                                {
                                                                                                                                    NodeTrap1(inGame, inSeed);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (tempSelectedType == "trap2")
                                                                                                                                    {
                                                                                                                                        NodeTrap2(inGame, inSeed);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if (tempSelectedType == "trap3")
                                                                                                                                        {
                                                                                                                                            NodeTrap3(inGame, inSeed);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if (tempSelectedType == "trapSpecialFighter")
                                                                                                                                            {
                                                                                                                                                // The key "trapSpecialFighter" has no trailing 1,
                                                                                                                                                // unlike the method it calls.
                                                                                                                                                NodeTrapSpecialFighter1(inGame, inSeed);
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if (tempSelectedType == "bastion1")
                                                                                                                                                {
                                                                                                                                                    NodeBastion1(inGame, inSeed);
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if (tempSelectedType == "collectResources2")
                                                                                                                                                    {
                                                                                                                                                        NodeCollectResources2(inGame, inSeed);
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if (tempSelectedType == "campaignStart2")
                                                                                                                                                        {
                                                                                                                                                            // The same start setup the frontier path uses for
                                                                                                                                                            // index 0 in zone 0, also reachable here by name.
                                                                                                                                                            NodeCampaignStart2(inGame, inSeed);
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if (tempSelectedType == "warringPirates2")
                                                                                                                                                            {
                                                                                                                                                                NodeWarringPirates2(inGame, inSeed);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if (tempSelectedType == "warringPirates3")
                                                                                                                                                                {
                                                                                                                                                                    NodeWarringPirates3(inGame, inSeed);
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if (tempSelectedType == "warringPirates4")
                                                                                                                                                                    {
                                                                                                                                                                        NodeWarringPirates4(inGame, inSeed);
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        if (tempSelectedType == "escortTradeShips")
                                                                                                                                                                        {
                                                                                                                                                                            // The key "escortTradeShips" differs in letter case
                                                                                                                                                                            // from the method name. Only the key matters for
                                                                                                                                                                            // matching.
                                                                                                                                                                            NodeEscortTradeships1(inGame, inSeed);
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                        {
                                                                                                                                                                            if (tempSelectedType == "commAbandonedBase1")
                                                                                                                                                                            {
                                                                                                                                                                                NodeCommAbandonedBase1(inGame, inSeed);
                                                                                                                                                                            }
                                                                                                                                                                            else
                                                                                                                                                                            {
                                                                                                                                                                                if (tempSelectedType == "commAbandonedBase2")
                                                                                                                                                                                {
                                                                                                                                                                                    // "commAbandonedBase2" calls
                                                                                                                                                                                    // NodeGenericAbandonedBase1, not a method named
                                                                                                                                                                                    // after the key.
                                                                                                                                                                                    NodeGenericAbandonedBase1(inGame, inSeed);
                                                                                                                                                                                }
                                                                                                                                                                                else
                                                                                                                                                                                {
                                                                                                                                                                                    if (tempSelectedType == "commEnemyFleet1")
                                                                                                                                                                                    {
                                                                                                                                                                                        NodeCommEnemyFleet1(inGame, inSeed);
                                                                                                                                                                                    }
                                                                                                                                                                                    else
                                                                                                                                                                                    {
                                                                                                                                                                                        if (tempSelectedType == "gladiator1")
                                                                                                                                                                                        {
                                                                                                                                                                                            NodeGladiator1(inGame, inSeed);
                                                                                                                                                                                        }
                                                                                                                                                                                        else
                                                                                                                                                                                        {
                                                                                                                                                                                            if (tempSelectedType == "gladiator2")
                                                                                                                                                                                            {
                                                                                                                                                                                                NodeGladiator2(inGame, inSeed);
                                                                                                                                                                                            }
                                                                                                                                                                                            else
                                                                                                                                                                                            {
                                                                                                                                                                                                if (tempSelectedType == "gladiator3Flagship")
                                                                                                                                                                                                {
                                                                                                                                                                                                    NodeGladiator3Flagship(inGame, inSeed);
                                                                                                                                                                                                }
                                                                                                                                                                                                else
                                                                                                                                                                                                {
                                                                                                                                                                                                    if (tempSelectedType == "miniBossPirates")
                                                                                                                                                                                                    {
                                                                                                                                                                                                        NodeMiniBossPirates(inGame, inSeed);
                                                                                                                                                                                                    }
                                                                                                                                                                                                    else
                                                                                                                                                                                                    {
                                                                                                                                                                                                        if (tempSelectedType == "strongholdPirates")
                                                                                                                                                                                                        {
                                                                                                                                                                                                            NodeStrongholdPirates(inGame, inSeed);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else
                                                                                                                                                                                                        {
                                                                                                                                                                                                            if (tempSelectedType == "gladiator4Clouds")
                                                                                                                                                                                                            {
                                                                                                                                                                                                                NodeGladiator4Clouds(inGame, inSeed);
                                                                                                                                                                                                            }
                                                                                                                                                                                                            else
                                                                                                                                                                                                            {
                                                                                                                                                                                                                if (tempSelectedType == "enemyBaseMultiGrid1")
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    NodeEnemyBaseMultiGrid1(inGame, inSeed);
                                                                                                                                                                                                                }
                                                                                                                                                                                                                else
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    if (tempSelectedType == "enemyBase3")
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        NodeEnemyBase3(inGame, inSeed);
                                                                                                                                                                                                                    }
                                                                                                                                                                                                                    else
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        if (tempSelectedType == "buildUpOutposts1")
                                                                                                                                                                                                                        {
                                                                                                                                                                                                                            // The key ends in 1, but the method name does not.
                                                                                                                                                                                                                            NodeBuildUpOutposts(inGame, inSeed);
                                                                                                                                                                                                                        }
                                                                                                                                                                                                                        else
                                                                                                                                                                                                                        {
                                                                                                                                                                                                                            if (tempSelectedType == "escortCruiser1")
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                NodeEscortCruiser1(inGame, inSeed);
                                                                                                                                                                                                                            }
                                                                                                                                                                                                                            else
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                if (tempSelectedType == "node3WayBattle1")
                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                    // The key starts with lower-case "node", while the
                                                                                                                                                                                                                                    // method name starts with "Node" followed by a
                                                                                                                                                                                                                                    // digit.
                                                                                                                                                                                                                                    Node3WayBattle1(inGame, inSeed);
                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                    if (tempSelectedType == "wreckersBase1")
                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                        NodeWreckersBase1(inGame, inSeed);
                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                        if (tempSelectedType == "fireHawksFleet1")
                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                            NodeFireHawksFleet1(inGame, inSeed);
                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                            if (tempSelectedType == "corsairsBastionFleet1")
                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                NodeCorsairsBastionFleet1(inGame, inSeed);
                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                if (tempSelectedType == "wreckersLeagueFleet1")
                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                    NodeWreckersLeagueFleet1(inGame, inSeed);
                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                    if (tempSelectedType == "armada1")
                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                        NodeArmada1(inGame, inSeed);
                                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                        if (tempSelectedType == "armada2")
                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                            NodeArmada2(inGame, inSeed);
                                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                            if (tempSelectedType == "armada3")
                                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                                NodeArmada3(inGame, inSeed);
                                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                                if (tempSelectedType == "mineField1")
                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                    NodeMineField1(inGame, inSeed);
                                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                    if (tempSelectedType == "splitFleet1")
                                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                                        NodeSplitFleet1(inGame, inSeed);
                                                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                                        if (tempSelectedType == "finalBoss")
                                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                                            // The same method the frontier path uses for the
                                                                                                                                                                                                                                                                            // last node of zone 5.
                                                                                                                                                                                                                                                                            NodeFinalBoss(inGame, inSeed);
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

        /// <summary>
        /// Boss-rush initializer. Generation and the index table for owner, base flag and recon
        /// text are the same as in the tutorial path, and the per-battle lists are emptied the same
        /// way before the current-node check. The scenario comes only from inTypeToLoad, matched
        /// against seven boss names; loadSpecificType and the node index do not affect it. After
        /// that, SetupEnemyFleet runs for the current node whether or not a name matched.
        /// </summary>
        public void InitBossRushNode(Game1 inGame, System.Int32 inSeed, System.Boolean inGenerateNew, CampaignNodeProperties inProperties, System.Boolean loadSpecificType, System.String inTypeToLoad, System.Boolean inChangeOwnerAndType)
        {
            seed = inSeed;
            nodeProperties = inProperties;
            System.Random rnd = new System.Random(inSeed);
            // Resets the same settings as the tutorial path. The frontier-only fields keep their
            // old values.
            if (inGenerateNew == true)
            {
                allowFighters = true;
                allowFrigates = true;
                allowCruisers = true;
                allowCommandShip = true;
                allowFlagship = true;
                portalRetreatTime = 5;
                retreatResult = "defeat";
                victoryResult = "victory";
                conditionsVictory = 1;
                conditionsDefeat = 1;
                salvagesOreMultiplier = 1;
                salvagesCreditsMultiplier = 1;
                salvagesOreAmount = 0;
                salvagesCreditsAmount = 0;
                triggerSet = 1;
                hasFleetPortal = true;
                hasLimitedSupplyAmount = false;
                limitedSupplyAmount = 100;
                hasLimitedUnitCount = false;
                limitedUnitCount = 1;
                reconDescription = "Unknown sector.";
                // Same index table as the tutorial path. The boss choice below does not read owner
                // or isBase.
                if (index == 1 || index == 3)
                {
                    owner = "pirates";
                    isBase = false;
                    reconDescription = "An enemy fleet has been reported in this sector.";
                }
                if (index == 6 || index == 8)
                {
                    owner = "pirates";
                    isBase = true;
                    reconDescription = "An enemy base is located in this sector.";
                }
                if (index == 4)
                {
                    isBase = true;
                    reconDescription = "A neutral base is located in this sector.";
                }
                if (index == 5)
                {
                    owner = "pirates";
                    isBase = false;
                    reconDescription = "An enemy fleet has been reported in this sector.";
                }
                if (index == 7)
                {
                    owner = "player";
                    isBase = true;
                    reconDescription = "An allied base is located in this sector.";
                }
            }
            else
            {
                // inProperties must be non-null here.
                isBase = inProperties.isBase;
                owner = inProperties.owner;
                reconDescription = inProperties.reconDescription;
            }
            // Emptied before the current-node check, as in the other two paths.
            triggers.Clear();
            storeUnitList.Clear();
            storeUnitListTemp.Clear();
            enemyPlayers.Clear();
            storeUnitList.Clear();
            enemiesList.Clear();
            alliesList.Clear();
            dialogueScreens.Clear();
            CampaignDialogueOption tempCampaignDialogueOption = new CampaignDialogueOption();
            CampaignDialogueData tempCampaignDialogueData = new CampaignDialogueData();
            CampaignDialogueCondition tempCampaignDialogueCondition = new CampaignDialogueCondition();
            // Nodes that are not current stop here without a boss setup or enemy fleet.
            if (inGame.campaignData.currentNode != index)
            {
                return;
            }
            // Separate ifs on exact, capitalised names that differ from InitNamedNode's keys.
            // Since the seven names are distinct, at most one boss setup runs. A null or unmatched
            // inTypeToLoad runs none, and the node reaches SetupEnemyFleet with only the reset
            // settings.
            if (inTypeToLoad == "FireHawksBoss1")
            {
                NodeFireHawksBoss1(inGame, inSeed);
            }
            if (inTypeToLoad == "CorsairsBastionBoss1")
            {
                NodeCorsairsBastionBoss1(inGame, inSeed);
            }
            if (inTypeToLoad == "WreckersBoss1")
            {
                NodeWreckersBoss1(inGame, inSeed);
            }
            if (inTypeToLoad == "AlphaBoss1")
            {
                NodeAlphaBoss1(inGame, inSeed);
            }
            // For this boss and the two below, hasLimitedSupplyAmount is forced off after the
            // setup method returns, so it overrides any value the method set. Moving the
            // assignment above the call would let the method's value stand.
            if (inTypeToLoad == "MiningBoss1")
            {
                NodeMiningBoss1(inGame, inSeed);
                hasLimitedSupplyAmount = false;
            }
            if (inTypeToLoad == "ShipyardBoss1")
            {
                NodeShipyardBoss1(inGame, inSeed);
                hasLimitedSupplyAmount = false;
            }
            if (inTypeToLoad == "TechBoss1")
            {
                NodeTechBoss1(inGame, inSeed);
                hasLimitedSupplyAmount = false;
            }
            // Runs for the current node after the boss setup, whether or not a name matched.
            SetupEnemyFleet(inGame, inGame.campaignData.modifiedCurrentTurn);
        }
    }
}
