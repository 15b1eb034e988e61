/*
 * Builds one playable map in two passes, both keyed on a type string and a type number. The first
 * pass picks cell counts and passes the same pair to the object-grid quad tree and to the object
 * grid. The second pass calls one setup routine that fills the map; for campaign maps a second
 * string picks it. Around these passes, Initialize assigns the system ID, builds the object quad
 * tree, creates the shared sky spheres on the game object if they are missing, sets up two
 * background planes, adds per-player fog records for extra grids and places a default sun when
 * none exists. CreateNebulaCluster scatters random nebula sprites onto the second background plane
 * and relies on the game reference that Initialize stores.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using System;

    public partial class SolarSystem
    {
        public float systemTime = 0.0f;
        public bool isTerrestrialMap = false;
        public bool systemPaused = false;
        public bool allowRandomCrates = false;
        public float randomCrateTimer = 0;
        public int planetType = 0;
        public bool visible = false;
        /// <summary>
        /// Null until something assigns a battle to this system; nothing in this method sets it.
        /// </summary>
        public BattleEvent currentBattle = null;
        /// <summary>
        /// These three strengths start at zero, and Initialize leaves them unchanged.
        /// </summary>
        public float systemCloudStrength = 0;
        public float systemFogStrength = 0;
        public float battleAsteroidStrength = 0;
        /// <summary>
        /// Initialize sets this, and CreateNebulaCluster uses it for its random seed, content
        /// manager and graphics device, so CreateNebulaCluster needs Initialize to have run first.
        /// </summary>
        public Game1 systemGame;
        /// <summary>
        /// The map variant number. Both passes of Initialize branch on it, so the same number can
        /// mean a different grid size and a different setup routine under each type string.
        /// </summary>
        public int systemType;
        public bool isSolarSystem;
        /// <summary>
        /// Initialize sets this to true only in the "campaignSkirmish" branch of its second pass,
        /// whichever sub-case matched or even if none did; the other branches leave it unchanged.
        /// </summary>
        public bool isBattleSystem;
        /// <summary>
        /// Starts null; this method never sets it.
        /// </summary>
        public BattleMarker associatedBattleMarker = null;

        /// <summary>
        /// Sets up the system from its type keys: type and typeString pick the grid size, and
        /// typeString2 also picks the campaign setup routine. sWidth and sLength are the map
        /// extents, and owner is passed to most setup routines. It reads game1.level1.solarSystems
        /// and the players list, so both must exist before the call. The steps keep a fixed order:
        /// ID, trees, grids, shared visuals, scenario, fog records, sun, garbage collection.
        /// </summary>
        public void Initialize(Game1 game1, int type, string typeString, string typeString2, int sWidth, int sLength, string owner)
        {
            // A systemID of -1 means none has been assigned yet, so the system takes the last
            // index of the level's list. That index only matches this system if it was added to
            // the list before Initialize; with an empty list the result is again -1.
            if (systemID == -1)
            {
                systemID = game1.level1.solarSystems.Count - 1;
            }
            // Copied only after the ID has been settled, so the grid carries the same ID as the
            // system.
            objectGrid.OGSystemID = systemID;
            systemGame = game1;
            systemType = type;
            systemTypeString = typeString;
            systemTypeString2 = typeString2;
            systemWidth = sWidth;
            systemLength = sLength;
            // Both trees get half the map width and length, using integer division (a width of
            // 1001 gives 500), and a centre at the origin.
            objectQuadTree.Init(game1.Content, systemWidth / 2, systemLength / 2, new Vector3(0, 0, 0), null);
            // This counter on the game object is reset right before the object-grid quad tree is
            // built, so that build starts counting from zero for this system.
            game1.OGQTCounter = 0;
            objectGridQuadTree.Init(game1, game1.Content, systemWidth / 2, systemLength / 2, new Vector3(0, 0, 0), null);
            ObjectGridContainer gridContainer = new ObjectGridContainer();
            // First pass: choose cell counts. In every branch, SetupTree and objectGrid.Initialize
            // get the same pair of counts, which keeps the quad tree and the grid in step;
            // changing one call needs the same change to its partner.
            if (systemTypeString == "tutorial")
            {
                // Tutorial types 1, 2 and 4 use 16 by 16 cells, and types 3, 5 and any other
                // number use 32 by 32. Tutorial 6, for example, falls to the final else and gets
                // 32 by 32.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
                else if (systemType == 2)
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
                else if (systemType == 3)
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
                else if (systemType == 4)
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
                else if (systemType == 5)
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
                else
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
            }

            else if (systemTypeString == "campaignSkirmish")
            {
                // Campaign skirmish maps use the quadWidth and quadLength fields instead of fixed
                // counts, and both branches are identical. Those fields must therefore already
                // hold the wanted sizes before Initialize runs.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, quadWidth, quadLength, systemWidth, systemLength);
                    objectGrid.Initialize(game1, quadWidth, quadLength, systemWidth, systemLength);
                }
                else
                {
                    objectGridQuadTree.SetupTree(game1, quadWidth, quadLength, systemWidth, systemLength);
                    objectGrid.Initialize(game1, quadWidth, quadLength, systemWidth, systemLength);
                }
            }
            else if (systemTypeString == "campaignSkirmishBase")
            {
                // Same as the campaign skirmish case: the counts come from quadWidth and
                // quadLength, whatever the type number.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, quadWidth, quadLength, systemWidth, systemLength);
                    objectGrid.Initialize(game1, quadWidth, quadLength, systemWidth, systemLength);
                }
                else
                {
                    objectGridQuadTree.SetupTree(game1, quadWidth, quadLength, systemWidth, systemLength);
                    objectGrid.Initialize(game1, quadWidth, quadLength, systemWidth, systemLength);
                }
            }
            else if (systemTypeString == "bossRushSkirmish")
            {
                // Boss rush maps size their grids the same way, from quadWidth and quadLength.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, quadWidth, quadLength, systemWidth, systemLength);
                    objectGrid.Initialize(game1, quadWidth, quadLength, systemWidth, systemLength);
                }
                else
                {
                    objectGridQuadTree.SetupTree(game1, quadWidth, quadLength, systemWidth, systemLength);
                    objectGrid.Initialize(game1, quadWidth, quadLength, systemWidth, systemLength);
                }
            }
            else if (systemTypeString == "skirmish")
            {
                // Skirmish maps are 32 by 32 except type 3, which is 32 by 16. Type 5 takes the
                // final else and gets 32 by 32.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
                else if (systemType == 2)
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
                else if (systemType == 3)
                {
                    objectGridQuadTree.SetupTree(game1, 32, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 16, systemWidth, systemLength);
                }
                else if (systemType == 4)
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
                else
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
            }
            else if (systemTypeString == "multi grid skirmish")
            {
                // Only types 1 and 2 size the grids here; any other number skips both calls, and
                // the second pass still runs.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
                else if (systemType == 2)
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
            }
            else if (systemTypeString == "system skirmish")
            {
                // Only type 3 is handled, at 64 by 64, the largest count in this method; other
                // numbers skip grid setup.
                if (systemType == 3)
                {
                    //System skirmish

                    objectGridQuadTree.SetupTree(game1, 64, 64, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 64, 64, systemWidth, systemLength);
                }
            }
            else if (systemTypeString == "planetary system")
            {
                // Planetary systems are 16 by 16 for type 1 and 32 by 32 for any other number.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
                else
                {
                    objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
                }
            }
            else if (systemTypeString == "battle")
            {
                // Battle maps are 16 by 16 whatever the type number.
                objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
            }
            else if (systemTypeString == "outpost")
            {
                // Outpost maps are also 16 by 16 whatever the type number.
                objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
            }
            else if (systemTypeString == "tower defense")
            {
                // Both branches give 16 by 16, so every tower defense type gets the same grid.
                if (systemType == 1)
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
                else
                {
                    objectGridQuadTree.SetupTree(game1, 16, 16, systemWidth, systemLength);
                    objectGrid.Initialize(game1, 16, 16, systemWidth, systemLength);
                }
            }
            else if (systemType == 0)
            {
                //empty map
                objectGridQuadTree.SetupTree(game1, 4, 4, systemWidth, systemLength);
                objectGrid.Initialize(game1, 4, 4, systemWidth, systemLength);
            }
            else if (systemType == 1)
            {
                // Fallback when the type string matches none of the names above, so the number
                // alone picks the size: 0 and any unlisted number get 4 by 4 through the final
                // else, 1 and 23 get 32 by 32, and 2 gets 8 by 8.
                objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
            }
            else if (systemType == 2)
            {
                objectGridQuadTree.SetupTree(game1, 8, 8, systemWidth, systemLength);
                objectGrid.Initialize(game1, 8, 8, systemWidth, systemLength);
            }
            else if (systemType == 23)
            {
                objectGridQuadTree.SetupTree(game1, 32, 32, systemWidth, systemLength);
                objectGrid.Initialize(game1, 32, 32, systemWidth, systemLength);
            }
            else
            {
                objectGridQuadTree.SetupTree(game1, 4, 4, systemWidth, systemLength);
                objectGrid.Initialize(game1, 4, 4, systemWidth, systemLength);
            }

            // The sky spheres are stored on the game object, not on the system. Each one is built
            // only the first time any system finds it null, and later systems reuse it. Each
            // sphere gets its own final number: 1 to 4 for the C set, -1 to -4 for the P set, and
            // 5 and 6 for the two cloud spheres.
            if (game1.skySphereC1 == null)
            {
                game1.skySphereC1 = new SkySphere();
                game1.skySphereC1.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, 1);
            }
            if (game1.skySphereC2 == null)
            {
                game1.skySphereC2 = new SkySphere();
                game1.skySphereC2.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, 2);
            }
            if (game1.skySphereC3 == null)
            {
                game1.skySphereC3 = new SkySphere();
                game1.skySphereC3.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, 3);
            }
            if (game1.skySphereC4 == null)
            {
                game1.skySphereC4 = new SkySphere();
                game1.skySphereC4.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, 4);
            }
            if (game1.skySphereP1 == null)
            {
                game1.skySphereP1 = new SkySphere();
                game1.skySphereP1.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, -1);
            }
            if (game1.skySphereP2 == null)
            {
                game1.skySphereP2 = new SkySphere();
                game1.skySphereP2.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, -2);
            }
            if (game1.skySphereP3 == null)
            {
                game1.skySphereP3 = new SkySphere();
                game1.skySphereP3.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, -3);
            }
            if (game1.skySphereP4 == null)
            {
                game1.skySphereP4 = new SkySphere();
                game1.skySphereP4.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, -4);
            }
            if (game1.skyCloudSphereP == null)
            {
                game1.skyCloudSphereP = new SkySphere();
                game1.skyCloudSphereP.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, 5);
            }
            if (game1.skyCloudSphere == null)
            {
                game1.skyCloudSphere = new SkySphere();
                game1.skyCloudSphere.Initialize(game1, game1.Content, game1.GraphicsDevice, game1.cameraPosition, Vector3.Zero, 6);
            }
            // Unlike the sky spheres, the background planes are set up again on every call. The
            // back-reference is set before Initialize, so it is already in place during that call.
            // The planes sit at -60000 and -40000 on Y.
            this.BackgroundPlane1.solarSystem = this;
            this.BackgroundPlane1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, -60000, 0), 1);
            this.BackgroundPlane2.solarSystem = this;
            this.BackgroundPlane2.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, -40000, 0), 2);
            int cellAmountX = systemWidth / gridRadius;
            int cellAmountZ = systemLength / gridRadius;
            // Second pass: the same keys pick the one routine that places the map's content. A key
            // pair with no case here, such as tutorial type 7, runs no routine and leaves the
            // sized grids empty (32 by 32 in that example).
            if (systemTypeString == "tutorial")
            {
                if (systemType == 1)
                {
                    InitTutorial1(game1, owner);
                }
                else if (systemType == 2)
                {
                    InitTutorial2(game1, owner);
                }
                else if (systemType == 3)
                {
                    InitTutorial3(game1, owner);
                }
                else if (systemType == 4)
                {
                    InitTutorial4(game1, owner);
                }
                else if (systemType == 5)
                {
                    InitTutorial5(game1, owner);
                }
                else if (systemType == 6)
                {
                    InitTutorial6(game1, owner);
                }
            }
            else if (systemTypeString == "campaignSkirmish")
            {
                //! nebula skirmishes
                if (systemTypeString2 == "nebula1")
                {
                    // Campaign skirmishes are keyed mainly by the second string, and the number
                    // then picks a variant. Many keys act only on type 1, so another number runs
                    // nothing for them, even though the first pass has already sized the grids.
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishNebulaBattle1(game1, owner);
                    }
                    else if (systemType == 2)
                    {
                        InitCampaignSkirmishNebulaBattle2(game1, owner);
                    }
                }
                //! pirate skirmishes
                else if (systemTypeString2 == "pirateQuest1")
                {
                    // pirateQuest1 reuses the trap2 routine. Unlike the trap2 key itself, it does
                    // so for any type number.
                    InitCampaignSkirmishTrap2(game1, owner);
                }
                else if (systemTypeString2 == "warringFactions1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWarringFactions1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "warringFactions2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWarringFactions2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "node3WayBattle1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmish3WayBattle1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "warringPirates1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWarringPirates1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "warringPirates2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWarringPirates2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "warringPirates3")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWarringPirates3(game1, owner);
                    }
                }
                else if (systemTypeString2 == "warringPirates4")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWarringPirates4(game1, owner);
                    }
                }
                else if (systemTypeString2 == "trap1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishTrap1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "trap2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishTrap2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "trap3")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishTrap3(game1, owner);
                    }
                }
                else if (systemTypeString2 == "trapSpecialFighter")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishTrapSpecialFighter(game1, owner);
                    }
                }
                else if (systemTypeString2 == "mineField1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishMineField1_1(game1, owner);
                    }
                    // This uses two separate ifs rather than else-if. Since systemType cannot be 1
                    // and 2 at once, at most one routine runs; any other number runs none.
                    if (systemType == 2)
                    {
                        InitCampaignSkirmishMineField1_2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "solarFlare1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishSolarFlare1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "asteroidBattle")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishAsteroidBattle1(game1, owner);
                    }
                    // Same pattern as mineField1: type 1 and type 2 each have their own routine,
                    // and other numbers run neither.
                    if (systemType == 2)
                    {
                        InitCampaignSkirmishAsteroidBattle2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "enemyFleet")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishBattle1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "genericFvF1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignGenericFvF1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "genericFvF2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignGenericFvF2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "cloudLevel1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignCloudLevel1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "cloudLevel2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignCloudLevel2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "trapClouds1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignTrapClouds1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "bastion1")
                {
                    // Both branches call the same routine, so bastion1 gets it for any type
                    // number.
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishBastion1(game1, owner);
                    }
                    else
                    {
                        InitCampaignSkirmishBastion1(game1, owner);
                    }
                }
                //! in mission skirmishes
                else if (systemTypeString2 == "commAbandonedBase1")
                {
                    // These in-mission keys ignore the type number and always run their routine.
                    InitCampaignSkirmishCommAbandonedBase1(game1, owner);
                }
                else if (systemTypeString2 == "commAbandonedBase2")
                {
                    InitCampaignSkirmishCommAbandonedBase2(game1, owner);
                }
                else if (systemTypeString2 == "freeShips1")
                {
                    InitCampaignSkirmishFreeShips1(game1, owner);
                }
                else if (systemTypeString2 == "gladiator1")
                {
                    InitCampaignSkirmishGladiator1(game1, owner);
                }
                else if (systemTypeString2 == "gladiator3Flagship")
                {
                    InitCampaignSkirmishGladiator3Flagship(game1, owner);
                }
                else if (systemTypeString2 == "miniBoss1Pirates")
                {
                    InitCampaignSkirmishMiniBoss1Pirates(game1, owner);
                }
                else if (systemTypeString2 == "miniBoss2Pirates")
                {
                    InitCampaignSkirmishMiniBoss2Pirates(game1, owner);
                }
                else if (systemTypeString2 == "miniBoss3Pirates")
                {
                    InitCampaignSkirmishMiniBoss3Pirates(game1, owner);
                }
                else if (systemTypeString2 == "gladiator4Clouds")
                {
                    if (systemType == 1)
                    {
                        InitCampaignGladiator4Clouds(game1, owner);
                    }
                }
                else if (systemTypeString2 == "commEnemyFleet1")
                {
                    // Four fleet keys share the enemyFleet routine with no number check, while the
                    // enemyFleet key itself runs it only for type 1.
                    InitCampaignSkirmishBattle1(game1, owner);
                }
                else if (systemTypeString2 == "fireHawksFleet1")
                {
                    InitCampaignSkirmishBattle1(game1, owner);
                }
                else if (systemTypeString2 == "corsairsBastionFleet1")
                {
                    InitCampaignSkirmishBattle1(game1, owner);
                }
                else if (systemTypeString2 == "wreckersLeagueFleet1")
                {
                    InitCampaignSkirmishBattle1(game1, owner);
                }
                else if (systemTypeString2 == "armada1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishArmada1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "splitFleet1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishSplitFleet1(game1, owner);
                    }
                }
                // Set after the dispatch, so every "campaignSkirmish" map is flagged, including
                // one whose second string matched no case.
                isBattleSystem = true;
            }
            else if (systemTypeString == "campaignSkirmishBase")
            {
                // Base maps never set isBattleSystem in this method, unlike the campaign skirmish
                // branch.
                if (systemTypeString2 == "enemyBase1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishBases1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "genericFvFBase1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignGenericFvFBase1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "enemyBaseMultiGrid1")
                {
                    // enemyBaseMultiGrid1 and stronghold1Pirates share one routine and ignore the
                    // type number, as do the next five keys with their own routines.
                    InitCampaignMultiPreset1(game1, owner);
                }
                else if (systemTypeString2 == "stronghold1Pirates")
                {
                    InitCampaignMultiPreset1(game1, owner);
                }
                else if (systemTypeString2 == "stronghold2Pirates")
                {
                    InitStronghold2(game1, owner);
                }
                else if (systemTypeString2 == "stronghold3Pirates")
                {
                    InitStronghold3(game1, owner);
                }
                else if (systemTypeString2 == "wreckersBase1")
                {
                    InitCampaignSkirmishWreckersBase1(game1, owner);
                }
                else if (systemTypeString2 == "escortCruiser1")
                {
                    InitCampaignEscortCruiser1(game1, owner);
                }
                else if (systemTypeString2 == "buildUpOutposts1")
                {
                    InitCampaignBuildUpOutposts1(game1, owner);
                }
                else if (systemTypeString2 == "campaignStart")
                {
                    // campaignStart and campaignStart2 run the same routine, for type 1 only.
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishStart1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "campaignStart2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishStart1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "enemyBase2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishBases2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "enemyBase3")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishBases3(game1, owner);
                    }
                }
                else if (systemTypeString2 == "destroyMiningTowers")
                {
                    // Types 1 and 2 run the same routine; any other number runs none.
                    if (systemType == 1)
                    {
                        InitCampaignDestroyMiningTowers(game1, owner);
                    }
                    else if (systemType == 2)
                    {
                        InitCampaignDestroyMiningTowers(game1, owner);
                    }
                }
                else if (systemTypeString2 == "warringFactionsBases1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWarringFactionsBases1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "escortTradeShips")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishEscortTradeships1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "neutralBase1")
                {
                    if (systemType == 1)
                    {
                        // neutralBase1 is one of the few base keys with a separate routine for
                        // type 2.
                        InitCampaignSkirmishNeutralBase1(game1, owner);
                    }
                    else if (systemType == 2)
                    {
                        InitCampaignSkirmishNeutralBase1_2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "neutralBase2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishNeutralBase2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "destroyFortressBase1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishDestroyFortressBase1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "destroyFortressBase2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishDestroyFortressBase2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "destroyFortressBase3")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishDestroyFortressBase3(game1, owner);
                    }
                }
                else if (systemTypeString2 == "collectResources")
                {
                    if (systemType == 1)
                    {
                        // collectResources and collectResources2 share one routine, and huntMiners
                        // and huntMiners2 below share another, all for type 1 only.
                        InitCampaignSkirmishCollectResources1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "collectResources2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishCollectResources1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "destroySuperWaveCannon")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishDestroySuperLaser1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "huntMiners")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishMinerHunt1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "huntMiners2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishMinerHunt1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "frontierEnd")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishEndBase1(game1, owner);
                    }
                }
                //! boss skirmishes
                else if (systemTypeString2 == "FireHawksBoss1")
                {
                    // The seven faction boss keys below each run their own routine, for type 1
                    // only.
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishFireHawksBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "CorsairsBastionBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishCorsairsBastionBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "WreckersBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWreckersBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "AlphaBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishAlphaBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "MiningBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishMiningBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "ShipyardBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishShipyardBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "TechBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishTechBoss1(game1, owner);
                    }
                }
                //! final boss skirmish
                else if (systemTypeString2 == "finalBoss")
                {
                    if (systemType == 1)
                    {
                        // finalBoss and finalBossStage2 both call the same FinalBoss2 routine, for
                        // type 1 only.
                        InitCampaignSkirmishFinalBoss2(game1, owner);
                    }
                }
                else if (systemTypeString2 == "finalBossStage2")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishFinalBoss2(game1, owner);
                    }
                }

            }
            else if (systemTypeString == "bossRushSkirmish")
            {
                // Boss rush repeats the seven faction boss cases of the base branch with the same
                // routines and the same type 1 check, but has no final boss keys.
                if (systemTypeString2 == "FireHawksBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishFireHawksBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "CorsairsBastionBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishCorsairsBastionBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "WreckersBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishWreckersBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "AlphaBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishAlphaBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "MiningBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishMiningBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "ShipyardBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishShipyardBoss1(game1, owner);
                    }
                }
                else if (systemTypeString2 == "TechBoss1")
                {
                    if (systemType == 1)
                    {
                        InitCampaignSkirmishTechBoss1(game1, owner);
                    }
                }
            }
            else if (systemTypeString == "skirmish")
            {
                // Skirmish types 1 to 5 map to presets 1 to 5. Types 1, 2, 4 and 5 were sized 32
                // by 32 and type 3 was sized 32 by 16 in the first pass.
                if (systemType == 1)
                {
                    InitPreset1(game1, owner);
                }
                else if (systemType == 2)
                {
                    InitPreset2(game1, owner);
                }
                else if (systemType == 3)
                {
                    InitPreset3(game1, owner);
                }
                else if (systemType == 4)
                {
                    InitPreset4(game1, owner);
                }
                else if (systemType == 5)
                {
                    InitPreset5(game1, owner);
                }
            }
            else if (systemTypeString == "multi grid skirmish")
            {
                // Multi grid presets exist only for types 1 and 2, the same two numbers that were
                // sized in the first pass.
                if (systemType == 1)
                {
                    InitMultiPreset1(game1, owner);
                }
                else if (systemType == 2)
                {
                    InitMultiPreset2(game1, owner);
                }
            }
            else if (systemTypeString == "system skirmish")
            {
                // This preset does not take the owner string.
                if (systemType == 3)
                {
                    //System skirmish
                    InitSolarSystemPreset1(game1);
                }
            }
            else if (systemTypeString == "planetary system")
            {
                // Only type 1 has a routine. Another number was sized 32 by 32 in the first pass
                // but stays empty.
                if (systemType == 1)
                {
                    InitPlanetarySystem(game1, owner);
                }
            }
            else if (systemTypeString == "battle")
            {
                // Both battle types set up the same empty space; other numbers run nothing.
                if (systemType == 1)
                {
                    InitEmptySpace(game1, owner);
                }
                else if (systemType == 2)
                {
                    InitEmptySpace(game1, owner);
                }
            }
            else if (systemTypeString == "outpost")
            {
                if (systemType == 1)
                {
                    // Only outpost type 1 runs its routine, although every outpost type was sized
                    // 16 by 16.
                    InitOutpostSystem(game1, owner);
                }
            }
            else if (systemTypeString == "tower defense")
            {
                // Types 1 to 3 have their own routines, and every other number, including 0, falls
                // through to the fourth.
                if (systemType == 1)
                {
                    InitTowerDefense(game1, owner);
                }
                else if (systemType == 2)
                {
                    InitTowerDefense2(game1, owner);
                }
                else if (systemType == 3)
                {
                    InitTowerDefense3(game1, owner);
                }
                else
                {
                    InitTowerDefense4(game1, owner);
                }
            }
            else
            {
                // Fallback keyed by number alone, written as independent ifs; since each compares
                // against a different value, at most one runs. Grid sizes come from the first-pass
                // fallback: type 1 is 32 by 32, type 2 is 8 by 8, type 23 is 32 by 32, and types
                // 4, 21 and 22 are 4 by 4 through its final else.
                if (systemType == 1)
                {
                    InitPlanetarySystem(game1, owner);
                }
                if (systemType == 2)
                {
                    // Deep space is set up without the owner string.
                    InitDeepSpace(game1);
                }
                if (systemType == 4)
                {
                    InitPreset1(game1, owner);
                }

                if (systemType == 21)
                {
                    InitEmpire1(game1, owner);
                }
                if (systemType == 22)
                {
                    InitEmpire2(game1, owner);
                }
                if (systemType == 23)
                {
                    InitEmpire3(game1, owner);
                }
            }

            // Runs after the setup routines, so it sees whatever extra grids they left in
            // extraObjectGrids. Each player gets one fog record per extra grid, pointing at that
            // grid's extraIndex; with 2 extra grids and 3 players, 6 records are appended, grid by
            // grid. Records are only added, so a second Initialize over the same players appends
            // another full set.
            for (int i = 0; i < extraObjectGrids.Count; i++)
            {
                for (int a = 0; a < game1.level1.players.Count; a++)
                {
                    PlayerFogGridData pl = new PlayerFogGridData();
                    pl.objectGridExtraIndex = extraObjectGrids[i].extraIndex;
                    game1.level1.players[a].fogExtraGridData.Add(pl);
                }
            }
            //solar system specific features
            if (Sun == null)
            {
                // The default sun is made only while Sun is still null, so a sun set by a setup
                // routine or by an earlier call is kept. The sun is placed at 4,000,000 on X and Z
                // and 0 on Y, and the third argument is 1,000,000,000 divided by the 6,000,000
                // distance, about 166.
                distanceToSun = 6000000;
                Sun = new SunBillboardEffect();
                Sun.Initialize(game1, 4000000 * new Vector3(1.0f, 0.0f, 1.0f), 1000000000 / distanceToSun, 0);
            }

            // A full collection, a wait for pending finalizers, then a second collection. The
            // second collection reclaims objects whose finalizers ran during the wait, at the cost
            // of a blocking pause at the end of every Initialize.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Adds nebulaNum nebulas to the second background plane, each at a random point in a box
        /// around nebulaPos, with a random rotation and size. A count of zero or less adds nothing.
        /// The method reads systemGame, so Initialize must have run first.
        /// </summary>
        public void CreateNebulaCluster(int nebulaNum, int nebulaWidth, Vector3 nebulaPos, int randomType)
        {
            for (int i = 0; i < nebulaNum; i++)
            {
                Vector3 posN = new Vector3(0, 0, 0);
                // Each nebula draws from a new Random seeded by systemGame.RandomSeed(), so
                // nebulas differ from each other only as far as successive seeds differ.
                System.Random randGen = new Random(systemGame.RandomSeed());
                // Random.Next excludes its upper bound and throws when the lower bound exceeds the
                // upper, as a negative width would make it. With X at 1000 and a width of 500, the
                // result falls in 500 to 1499. Fractions in nebulaPos are dropped by the casts.
                posN.X = randGen.Next((int)nebulaPos.X - (int)nebulaWidth, (int)nebulaPos.X + (int)nebulaWidth);
                // The vertical spread is half the width: a width of 500 gives ±250 around
                // nebulaPos.Y, so clusters are flatter than they are wide.
                posN.Y = randGen.Next((int)nebulaPos.Y - (int)(nebulaWidth * 0.5f), (int)nebulaPos.Y + (int)(nebulaWidth * 0.5f));
                posN.Z = randGen.Next((int)nebulaPos.Z - (int)nebulaWidth, (int)nebulaPos.Z + (int)nebulaWidth);
                // A whole number from 0 to 359; the size on the next line is a whole number from
                // 2000 to 2999.
                float rot = randGen.Next(0, 360);
                float size = randGen.Next(2000, 3000);
                // randomType is passed through unchanged, and the plane decides what to do with
                // it.
                BackgroundPlane2.AddNebula(systemGame, systemGame.Content, systemGame.GraphicsDevice, posN, rot, size, randomType);
            }
        }

    }
}
