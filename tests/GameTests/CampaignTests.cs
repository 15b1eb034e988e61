/*
 * Runs the Rogue Fleet campaign end to end through its own interface, as xUnit tests on the game
 * that GameFixture holds. ClickOn and Press stand in for the player. ClickOn feeds
 * mainInterface.Update at an object's centre on the game thread, and Press holds one key for a
 * single frame by setting MonoGame's Keyboard through reflection. StartCampaign seeds gameRand
 * just before the map is generated, so the tests can rely on fixed node indices and a fixed
 * neighbour of node 0. The helpers build on each other in order: StartCampaign, then
 * SkipStartSector, then MoveTo or OpenBattlePanel, then EnterBattle. Most tests end by going back
 * to the main menu, because the game's state carries over into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EmpyreanFrontier;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// Rogue Fleet campaign jobs: a new campaign to its node map, ships picked in the battle
    /// panel, a battle at a node ended by the node's victory trigger, named campaign save/load,
    /// mid-battle save and resume, retreat. Clicks are the interface update with the cursor on the
    /// object; dialogue options are chosen with the number keys, as the map screen reads them.
    /// </summary>
    [Collection("game")]
    public class CampaignTests
    {
        /// <summary>
        /// Tests in the "game" collection run one at a time, so whatever state a test leaves in
        /// this fixture's game is where the next test begins.
        /// </summary>
        private readonly GameFixture fixture;

        public CampaignTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private Game1 Game
        {
            get { return fixture.Game; }
        }

        private CampaignNodeData Node
        {
            // This is read again on every access, so after MoveTo it names the node the fleet has
            // just reached.
            get { return Game.campaignData.campaignMapData.mapNodes[Game.campaignData.currentNode]; }
        }

        /// <summary>
        /// Walks the tree depth first, yielding a parent before its children. An object whose child
        /// list is null counts as a leaf.
        /// </summary>
        private static IEnumerable<InterfaceObject> All(IEnumerable<InterfaceObject> list)
        {
            foreach (InterfaceObject o in list)
            {
                yield return o;
                if (o.interfaceObjects != null)
                {
                    foreach (InterfaceObject child in All(o.interfaceObjects))
                    {
                        yield return child;
                    }
                }
            }
        }

        private InterfaceObject Find(string name)
        {
            // First throws InvalidOperationException when no object has the name. When several
            // share a name, the first one in pre-order wins, which is the outermost or earliest.
            return All(Game.mainInterface.interfaceObjects).First(o => o.name == name);
        }

        /// <summary>A left click on an interface object: cursor on it, up, down, up.</summary>
        private void ClickOn(InterfaceObject b)
        {
            // Runs on the game thread through the fixture, so the interface is never updated while
            // a frame is drawing.
            fixture.Run(() =>
            {
                // Aims at the centre of the bounds. For upperLeft (100, 40) and lowerRight (200,
                // 60), the cursor lands at (150, 50).
                double x = (b.upperLeft.X + b.lowerRight.X) / 2;
                double y = (b.upperLeft.Y + b.lowerRight.Y) / 2;
                // The first update puts the cursor over the object with the button up. The press
                // and the release that follow each then come after a known earlier state.
                Game.mainInterface.Update(x, y, false, false);
                Game.mainInterface.Update(x, y, true, false);
                Game.mainInterface.Update(x, y, false, false);
            });
            // One frame lets the game act on the click before the test reads any state.
            fixture.Frames(1);
        }

        private void Press(Keys key)
        {
            // SetKeys is non-public, so it is looked up by reflection. If it were missing,
            // GetMethod would return null and Invoke would throw a NullReferenceException.
            MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
            // The key stays down for exactly one frame, so a screen that reads new presses sees it
            // once.
            fixture.Run(() => setKeys.Invoke(null, new object[] { new List<Keys> { key } }));
            fixture.Frames(1);
            fixture.Run(() => setKeys.Invoke(null, new object[] { new List<Keys>() }));
            // Two frames after the release let the chosen option take effect before the next
            // press.
            fixture.Frames(2);
        }

        /// <summary>
        /// Main menu → Campaign → Full Campaign → new campaign → fighter groups bought (one unless
        /// told), the second flagship if told → Start. The map is generated from the game's random
        /// source, seeded here so the map is the same on every run.
        /// </summary>
        private void StartCampaign(int fighterGroups = 1, bool secondFlagship = false)
        {
            fixture.Click("MainMenu", "Campaign");
            // Each step checks the interface type it expects, so a click that went nowhere fails
            // right here and not in a later step.
            Assert.Equal(18, Game.mainInterface.type);
            // Selects the campaign by the name of its tab button.
            ClickOn(Game.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons.First(t => t.name == "tutorial2"));
            fixture.Click("ChooseCampaign", "Game");
            Assert.Equal(10, Game.mainInterface.type);
            // An earlier campaign save would resume it; the panel's confirm starts a new one.
            fixture.Click("InitCampaign", "confirmNewCampaignButton");
            Assert.Equal(11, Game.mainInterface.type);
            // Each click on the UFighterGroup object buys one group. With fighterGroups at 0,
            // nothing is bought and the assertion below fails.
            for (int i = 0; i < fighterGroups; i++)
            {
                ClickOn(Find("UFighterGroup"));
            }
            // The fleet list holds the command ship plus the groups bought (the flagship is not in
            // it, as the battle panel test shows), so more than one unit means at least one
            // purchase went through.
            Assert.True(Game.campaignData.campaignFleetData.fleetUnits.Count > 1);
            if (secondFlagship)
            {
                ClickOn(Find("rightFlagshipButton"));
            }
            // Seeded on the game thread right before Start, since generating the map draws from
            // gameRand. Any draw in between would shift the layout that the later sector indices
            // depend on.
            fixture.Run(() => Game.gameRand = new Random(10));
            fixture.Click("NewCampaign", "Start");
            fixture.Frames(3);
            Assert.Equal(12, Game.mainInterface.type);
            // The node count checks that the seeded map came out as expected.
            Assert.Equal(30, Game.campaignData.campaignMapData.mapNodes.Count);
        }

        /// <summary>
        /// Skips the tutorial battle of the start sector, moves to a neighbouring sector (it has a
        /// supply limit) and takes its battle option, which opens the battle panel.
        /// </summary>
        private void OpenBattlePanel()
        {
            SkipStartSector();
            // Takes the first map line touching node 0, the start sector. With the seeded map,
            // this is the same neighbour on every run.
            CampaignLineData line = Game.campaignData.campaignMapData.mapLines.First(l => l.index1 == 0 || l.index2 == 0);
            // Picks the other end of the line. A line from 7 to 0 leads to 7.
            MoveTo(line.index1 == 0 ? line.index2 : line.index1);
            Choose("battle");
            Assert.True(Game.mainInterface.rogueFleetPanel.displayBattlePanel);
            // A supply limit is what gives the fleet rows the toggles that LimitToggles collects.
            Assert.True(Node.hasLimitedSupplyAmount);
        }

        /// <summary>The limit toggles of the player's rows in the battle panel's fleet list.</summary>
        private List<InterfaceObject> LimitToggles()
        {
            InterfaceScrollPanel list = (InterfaceScrollPanel)Find("leftCampaignFleetList");
            // Rows keep the order of the fleet list, and each row's toggle is found among that
            // row's own children.
            return list.storagePanel.interfaceObjects.SelectMany(r => r.interfaceObjects).Where(c => c.name == "campaignUnitLimitToggle").ToList();
        }

        /// <summary>Opens the battle panel, picks every ship of the fleet list and enters the battle.</summary>
        private void EnterBattle()
        {
            OpenBattlePanel();
            // Each toggle is clicked once. The count check below would fail if a click had
            // unpicked a ship.
            LimitToggles().ForEach(ClickOn);
            Assert.Equal(Game.campaignData.campaignFleetData.fleetUnits.Count, Game.campaignData.chosenUnits.Count);
            fixture.Click("RogueFleet", "Enter");
            fixture.Frames(5);
            Assert.Equal(5, Game.mainInterface.type);
            // Only checks that enemy ships exist once the battle screen is up.
            Assert.Contains(Game.ActiveObjects, o => o.owner == "enemy1");
        }

        /// <summary>Skips the tutorial battle of the start sector and leaves it for the map.</summary>
        private void SkipStartSector()
        {
            // The tutorial sector's dialogue is passed with four presses of the first option and
            // then the second.
            for (int i = 0; i < 4; i++)
            {
                Press(Keys.D1);
            }
            Press(Keys.D2);
            // A currentDialogueScreen of -1 is the value the store test also checks before
            // choosing "continue", meaning no dialogue screen is up.
            Assert.Equal(-1, Node.currentDialogueScreen);
        }

        /// <summary>Selects a neighbouring sector on the map and moves the fleet there.</summary>
        private void MoveTo(int next)
        {
            // Map toggle buttons are indexed by node index, so next must be a node the map panel
            // has a button for.
            ClickOn(Game.mainInterface.rogueFleetPanel.mapPanel.toggleButtons[next]);
            ClickOn(Find("campaignMoveButton"));
            // The move is animated, so the test waits a fixed 120 frames before checking that the
            // fleet has arrived.
            fixture.Frames(120);
            Assert.Equal(next, Game.campaignData.currentNode);
        }

        /// <summary>Chooses the current screen's first option of this result type.</summary>
        private void Choose(string resultType)
        {
            List<CampaignDialogueOption> options = Node.dialogueScreens[Node.currentDialogueScreen].dialogueOptions;
            // Options map to number keys starting at D1: index 2 presses D3. If no option has this
            // result type, FindIndex gives -1 and D0 is pressed.
            Press(Keys.D1 + options.FindIndex(o => o.resultType == resultType));
        }

        private void DestroyAll(Func<GameObject, bool> which)
        {
            // Only sets health to zero, on the game thread. Whatever follows is left to the game's
            // own frames.
            fixture.Run(() =>
            {
                foreach (GameObject o in Game.ActiveObjects.Where(which))
                {
                    o.currentHealth = 0;
                    // Selection objects are zeroed as well as the object itself.
                    o.selectionObjects.ForEach(s => s.currentHealth = 0);
                }
            });
        }

        private void Pause()
        {
            // Escape reaches the game as a one-frame key press, like the dialogue keys.
            Press(Keys.Escape);
            Assert.Equal(7, Game.mainInterface.type);
        }

        private void BackToMainMenu()
        {
            // Two steps back: from the campaign map to the campaign start panel, then to the main
            // menu.
            fixture.Click("RogueFleet", "BackToMain");
            Assert.Equal(10, Game.mainInterface.type);
            fixture.Click("InitCampaign", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
        }

        private string SaveFile(string name)
        {
            // Save files live under the fixture's data folder, in a folder name that appears
            // twice.
            return Path.Combine(fixture.DataFolder, "EmpyreanFrontier", "EmpyreanFrontier", name);
        }

        [Fact]
        public void CampaignBattleEndsThroughItsTriggerAndReturnsToTheMap()
        {
            StartCampaign();
            EnterBattle();
            // Zeroes every enemy1 object at once. The battle is then left to end through its
            // trigger, not through any further test action.
            DestroyAll(o => o.owner == "enemy1");
            // Game time follows the clock: the end trigger's timers run out in a few seconds.
            Assert.True(MenuJobsTests.FramesUntil(fixture, () => Game.mainInterface.type == 12, 600));
            Assert.True(Node.battleOver);
            Assert.True(Node.playerWon);
            // After a won battle, the node's current screen is its battle results screen.
            Assert.Equal("battleResults", Node.dialogueScreens[Node.currentDialogueScreen].specialType);
            // Returning to the map writes the autosave.
            Assert.True(File.Exists(SaveFile("campaign.sav")));
            BackToMainMenu();
        }

        [Fact]
        public void NewCampaignStartsWithTheFlagshipPickedOnTheSetupScreen()
        {
            // Restarting first means the setup screen starts from its default pick, so one click
            // on the right button lands on the second flagship.
            fixture.Restart();
            StartCampaign(1, true);
            // Index 1 of flagshipsList is the flagship one right click away from the default.
            Assert.Equal(Game.flagshipsList[1].type, Game.campaignData.campaignFleetData.flagship.flagshipType);
            Assert.Equal(Game.flagshipsList[1].maxHealth, Game.campaignData.campaignFleetData.flagship.currentHealth);
            // The setup screen keeps the last pick; the other tests' seeded maps are made with the first flagship.
            fixture.Restart();
        }

        [Fact]
        public void NamedCampaignSaveLoadsBack()
        {
            StartCampaign();
            fixture.Click("RogueFleet", "SaveGame");
            Assert.Equal(24, Game.mainInterface.type);
            // The name is set directly on the field, and one frame lets the menu pick it up before
            // Save is clicked.
            fixture.Run(() => Find("NameField").objectText = "named");
            fixture.Frames(1);
            fixture.Click("CampaignSavingMenu", "SaveGame");
            Assert.Equal(12, Game.mainInterface.type);
            // Exactly one file must match the name pattern, so a repeated save under another name
            // would fail this check.
            Assert.Single(Directory.GetFiles(SaveFile("Campaign"), "named-frontier-*"));
            float credits = Game.campaignData.campaignFleetData.credits;
            int seed = Game.campaignData.randomSeed;
            // Zeroing credits after saving shows that the load writes them back and doesn't just
            // leave them untouched.
            fixture.Run(() => Game.campaignData.campaignFleetData.credits = 0);
            fixture.Click("RogueFleet", "LoadGame");
            Assert.Equal(23, Game.mainInterface.type);
            fixture.Run(() => Find("NameField").objectText = "named");
            fixture.Frames(1);
            fixture.Click("CampaignLoadingMenu", "LoadCampaign");
            Assert.Equal(12, Game.mainInterface.type);
            Assert.Equal(credits, Game.campaignData.campaignFleetData.credits);
            // The map seed is compared too, so the loaded campaign has to be the same map, not
            // only the same fleet.
            Assert.Equal(seed, Game.campaignData.randomSeed);
            BackToMainMenu();
        }

        [Fact]
        public void ABrokenNamedCampaignSaveLeavesTheCampaignAndItsAutosaveAlone()
        {
            StartCampaign();
            fixture.Click("RogueFleet", "SaveGame");
            fixture.Run(() => Find("NameField").objectText = "torn");
            fixture.Frames(1);
            fixture.Click("CampaignSavingMenu", "SaveGame");
            Assert.Equal(12, Game.mainInterface.type);
            // The named save is cut off halfway through its XML.
            string named = Assert.Single(Directory.GetFiles(SaveFile("Campaign"), "torn-frontier-*"));
            byte[] whole = File.ReadAllBytes(named);
            // Keeps only the first half of the bytes, for a file of 1000 bytes the first 500,
            // which leaves the XML unterminated.
            File.WriteAllBytes(named, whole.Take(whole.Length / 2).ToArray());
            // The autosave's bytes are read before the load so they can be compared byte for byte
            // afterwards.
            byte[] autosave = File.ReadAllBytes(SaveFile("campaign.sav"));
            float credits = Game.campaignData.campaignFleetData.credits;
            int seed = Game.campaignData.randomSeed;
            int nodes = Game.campaignData.campaignMapData.mapNodes.Count;
            fixture.Click("RogueFleet", "LoadGame");
            Assert.Equal(23, Game.mainInterface.type);
            fixture.Run(() => Find("NameField").objectText = "torn");
            fixture.Frames(1);
            fixture.Click("CampaignLoadingMenu", "LoadCampaign");
            // The failed load still returns to the map, with credits, seed and node count as they
            // were before.
            Assert.Equal(12, Game.mainInterface.type);
            Assert.Equal(credits, Game.campaignData.campaignFleetData.credits);
            Assert.Equal(seed, Game.campaignData.randomSeed);
            Assert.Equal(nodes, Game.campaignData.campaignMapData.mapNodes.Count);
            Assert.Equal(autosave, File.ReadAllBytes(SaveFile("campaign.sav")));
            BackToMainMenu();
        }

        [Fact]
        public void MidBattleSaveResumesFromTheCampaignMap()
        {
            StartCampaign();
            EnterBattle();
            // Picks an enemy with at least one selection object, so index 0 below exists.
            GameObject enemy = Game.ActiveObjects.First(o => o.owner == "enemy1" && o.selectionObjects.Count > 0);
            // Health 1 serves as a marker value that only a real restore from the save can bring
            // back.
            fixture.Run(() => enemy.selectionObjects[0].currentHealth = 1);
            Pause();
            fixture.Click("Pause", "SaveCampaignSkirmish");
            Assert.Equal(25, Game.mainInterface.type);
            fixture.Run(() => Find("NameField").objectText = "midbattle");
            fixture.Frames(1);
            fixture.Click("CampaignSkirmishSavingMenu", "SaveGame");
            Assert.Equal(5, Game.mainInterface.type);
            // Mid-battle saves go to their own folder, and their names carry no "frontier" part.
            Assert.Single(Directory.GetFiles(SaveFile("CampaignS"), "midbattle-*"));
            Pause();
            fixture.Click("Pause", "Quit");
            fixture.Click("GameOver", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);

            fixture.Click("MainMenu", "Campaign");
            ClickOn(Game.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons.First(t => t.name == "tutorial2"));
            fixture.Click("ChooseCampaign", "Game");
            // Unlike StartCampaign, this takes the panel's Game button, which continues the saved
            // campaign instead of confirming a new one.
            fixture.Click("InitCampaign", "Game");
            Assert.Equal(12, Game.mainInterface.type);
            fixture.Click("RogueFleet", "ContinueFromSave");
            fixture.Frames(3);
            Assert.Equal(5, Game.mainInterface.type);
            // The enemy is found again by its id, since the loaded battle builds new objects.
            GameObject loaded = Game.ActiveObjects[Game.FindObjectWithIndex(enemy.id)];
            // NotSame shows the object was rebuilt from the save, and health 1 shows its state
            // came with it.
            Assert.NotSame(enemy, loaded);
            Assert.Equal(1, loaded.selectionObjects[0].currentHealth);

            Pause();
            fixture.Click("Pause", "Quit");
            fixture.Click("GameOver", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
        }

        [Fact]
        public void DialogueTextIsSplitIntoRowsAndAClickOnAnOptionRowChoosesIt()
        {
            StartCampaign();
            InterfaceRogueFleet rf = Game.mainInterface.rogueFleetPanel;
            List<InterfaceObject> lines = rf.dialogueMessage.storagePanel.interfaceObjects;
            Assert.True(lines.Count > 1);
            char[] gaps = { ' ', '\n' };
            // Words are compared, not rows, so only the split into rows may differ. Joining the
            // rows with a space keeps a word from running on into the next row.
            Assert.Equal(rf.dialogueMessage.objectText.Split(gaps, StringSplitOptions.RemoveEmptyEntries),
                string.Join(" ", lines.Select(l => l.objectText)).Split(gaps, StringSplitOptions.RemoveEmptyEntries));
            int screen = Node.currentDialogueScreen;
            // Clicking the first option row counts as choosing option 1, the same as pressing D1.
            ClickOn(rf.dialogueOptions.storagePanel.interfaceObjects[0]);
            Assert.Equal(1, Game.campaignData.lastDialogueChoice);
            // On this start screen, the first option moves on to the next screen.
            Assert.Equal(screen + 1, Node.currentDialogueScreen);
            BackToMainMenu();
        }

        [Fact]
        public void TwoShipsPickedInTheBattlePanelAreTheShipsInTheBattle()
        {
            // Three fighter groups, so two can be picked and at least one left out.
            StartCampaign(3);
            OpenBattlePanel();
            List<CampaignFleetUnit> fleet = Game.campaignData.campaignFleetData.fleetUnits;
            // The flagship's row has no toggle; the command ship and three fighter groups have.
            List<InterfaceObject> toggles = LimitToggles();
            Assert.Equal(fleet.Count, toggles.Count);
            // A toggle's parent is its row, and the row's objectDataType names the unit type. The
            // first two fighter group rows are picked.
            List<InterfaceObject> picked = toggles.Where(t => t.parent.objectDataType == "UFighterGroup").Take(2).ToList();
            picked.ForEach(ClickOn);
            // A row's objectDataFloat holds the unit id. Cast to int, it is matched against fleet
            // ids to get fleet positions.
            List<int> pickedIndices = picked.Select(t => fleet.FindIndex(u => u.id == (int)t.parent.objectDataFloat)).ToList();
            // chosenUnits keeps the ids in the order the toggles were clicked.
            Assert.Equal(picked.Select(t => (int)t.parent.objectDataFloat), Game.campaignData.chosenUnits);

            fixture.Click("RogueFleet", "Enter");
            fixture.Frames(5);
            Assert.Equal(5, Game.mainInterface.type);
            // Ships left out wait in the portal's fleet, out in solar system 0.
            fleet = Game.campaignData.campaignFleetData.fleetUnits;
            // Collects the positions of fleet units whose game object is not in solar system 0,
            // which are the ones taking part in the battle.
            List<int> inBattle = Enumerable.Range(0, fleet.Count).Where(i => Game.ActiveObjects[Game.FindObjectWithIndex(fleet[i].id)].currentSystem != Game.level1.solarSystems[0]).ToList();
            Assert.Equal(pickedIndices, inBattle);
            MenuJobsTests.QuitMatch(fixture);
        }

        [Fact]
        public void ShipsBoughtAndSoldAtAStoreChangeCreditsAndFleetByTheirPrices()
        {
            StartCampaign();
            SkipStartSector();
            // The seeded map's allied station, sector 13, keeps a ship store; the sectors on the
            // way are left by their "continue" options.
            foreach (int next in new[] { 1, 5, 10, 13 })
            {
                if (Node.currentDialogueScreen != -1) { Choose("continue"); }
                MoveTo(next);
            }
            // "1. Purchase Ships"
            Press(Keys.D1);
            Assert.Equal("purchaseShips1", Node.dialogueScreens[Node.currentDialogueScreen].specialType);
            CampaignFleetData fleet = Game.campaignData.campaignFleetData;
            float credits = fleet.credits;

            InterfaceScrollPanel buyList = (InterfaceScrollPanel)Find("rogueFleetScrollBuy");
            Assert.Equal(Node.storeUnitList.Count, buyList.storagePanel.interfaceObjects.Count);
            // Store rows follow storeUnitList, so a unit's index in that list is also its row.
            int row = Node.storeUnitList.FindIndex(u => u.type == "UFighterGroup");
            CampaignFleetUnit bought = Node.storeUnitList[row];
            int buyPrice = Price(buyList.storagePanel.interfaceObjects[row]);
            ClickOn(buyList.storagePanel.interfaceObjects[row]);
            // Credits drop by the price on the row as soon as it is clicked, before anything is
            // confirmed.
            Assert.Equal(credits - buyPrice, fleet.credits);
            Assert.DoesNotContain(bought, Node.storeUnitList);

            InterfaceScrollPanel sellList = (InterfaceScrollPanel)Find("rogueFleetScrollSell");
            // The sell list's parent is a tab page inside a tab panel. The tab button whose page
            // holds the sell list is clicked to show it.
            ClickOn(((InterfaceTabPanel)sellList.parent.parent).tabButtons.First(t => t.tabPanel == sellList.parent));
            // Sell rows follow fleetUnits, so the same index gives both the unit and its row.
            Assert.Equal(fleet.fleetUnits.Count, sellList.storagePanel.interfaceObjects.Count);
            row = fleet.fleetUnits.FindIndex(u => u.type == "UFighterGroup");
            CampaignFleetUnit sold = fleet.fleetUnits[row];
            int sellPrice = Price(sellList.storagePanel.interfaceObjects[row]);
            Assert.True(sellPrice > 0);
            ClickOn(sellList.storagePanel.interfaceObjects[row]);
            // Sold and bought prices are both reflected in credits before confirmation.
            Assert.Equal(credits - buyPrice + sellPrice, fleet.credits);

            // "1. Confirm Purchases"
            Press(Keys.D1);
            // Only after confirming does the fleet contain the bought unit and lose the sold one,
            // with credits unchanged by the confirm.
            Assert.Contains(bought, fleet.fleetUnits);
            Assert.DoesNotContain(sold, fleet.fleetUnits);
            Assert.Equal(credits - buyPrice + sellPrice, fleet.credits);
            BackToMainMenu();
        }

        [Fact]
        public void ThePiratesTradeScreenListsTheFleetsArtilleryCruisersAndBuysOne()
        {
            StartCampaign();
            SkipStartSector();
            CampaignFleetData fleet = Game.campaignData.campaignFleetData;
            CampaignLineData line = Game.campaignData.campaignMapData.mapLines.First(l => l.index1 == 0 || l.index2 == 0);
            int next = line.index1 == 0 ? line.index2 : line.index1;
            // The map is edited on the game thread, between frames.
            fixture.Run(() =>
            {
                // The neighbour is rebuilt as the hostile bastion, keeping index, position and
                // seed as the map does for a node the armada takes; visited, so arriving keeps it.
                CampaignNodeData old = Game.campaignData.campaignMapData.mapNodes[next];
                CampaignNodeData bastion = new CampaignNodeData();
                bastion.index = old.index;
                bastion.position = old.position;
                bastion.seed = old.seed;
                bastion.visited = true;
                // Builds the bastion's content from the old node's seed, so it is filled in the
                // same way on every run.
                bastion.NodeBastion1_2(Game, old.seed);
                Game.campaignData.campaignMapData.mapNodes[next] = bastion;
                // Two artillery cruisers at full health, each with a fresh campaign unit id, give
                // the trade screen something to list.
                for (int i = 0; i < 2; i++)
                {
                    CampaignFleetUnit cruiser = new CampaignFleetUnit();
                    cruiser.type = "uArtilleryCruiser";
                    cruiser.currentHealth = Game.LookupUnitTypeInfo(cruiser.type).maxHealth;
                    cruiser.id = Game.NextNewCampaignUnitID();
                    fleet.fleetUnits.Add(cruiser);
                }
            });
            MoveTo(next);
            // "1. Accept the message", then "1. We're willing to trade"
            Press(Keys.D1);
            Press(Keys.D1);
            Assert.Equal("purchaseShips2", Node.dialogueScreens[Node.currentDialogueScreen].specialType);

            List<CampaignFleetUnit> cruisers = fleet.fleetUnits.Where(u => u.type == "uArtilleryCruiser").ToList();
            // A fighter group is in the fleet too, so the trade list is shown to leave out types
            // other than artillery cruisers.
            Assert.Contains(fleet.fleetUnits, u => u.type == "UFighterGroup");
            List<InterfaceObject> rows = ((InterfaceScrollPanel)Find("rogueFleetScrollSell2")).storagePanel.interfaceObjects;
            // Each trade row's text is the cruiser's index in fleetUnits, and rows keep fleet
            // order.
            Assert.Equal(cruisers.Select(u => fleet.fleetUnits.IndexOf(u).ToString()), rows.Select(r => r.objectText));
            int price = Price(rows[0]);
            // The offer is twice the campaign base cost, truncated to an int. A base cost of 150.5
            // gives 301.
            Assert.Equal((int)(Game.LookupUnitTypeInfo("uArtilleryCruiser").baseCostCreditsCampaign * 2), price);
            InterfaceObject confirm = Game.mainInterface.rogueFleetPanel.dialogueOptions.storagePanel.interfaceObjects.First(o => o.objectDataID == 0);
            // The dialogue option with objectDataID 0 stays disabled until something has been
            // sold.
            Assert.True(confirm.buttonDisabled);

            float credits = fleet.credits;
            ClickOn(rows[0]);
            // Selling pays out and removes the cruiser at once.
            Assert.Equal(credits + price, fleet.credits);
            Assert.DoesNotContain(cruisers[0], fleet.fleetUnits);
            Assert.False(confirm.buttonDisabled);

            // "1. Confirm Trade"
            Press(Keys.D1);
            // Confirming moves the node to its screen at index 3, with only the unsold cruiser
            // left.
            Assert.Equal(3, Node.currentDialogueScreen);
            Assert.Equal(new[] { cruisers[1] }, fleet.fleetUnits.Where(u => u.type == "uArtilleryCruiser"));
            Assert.Equal(credits + price, fleet.credits);
            BackToMainMenu();
        }

        /// <summary>The price a store row shows.</summary>
        private static int Price(InterfaceObject row)
        {
            // The price is the text of the row's "unitPrice" child, so int.Parse throws if that
            // text isn't an integer.
            return int.Parse(row.interfaceObjects.First(o => o.name == "unitPrice").objectText);
        }

        [Fact]
        public void AClickOnAQuestRowSelectsThatQuestOnTheMap()
        {
            StartCampaign();
            // The start dialogue gives the zone's quests.
            SkipStartSector();
            InterfaceRogueFleet rf = Game.mainInterface.rogueFleetPanel;
            // Quest rows are only read after the tier2Tab tab has been shown.
            ClickOn(Find("tier2Tab"));
            List<InterfaceObject> rows = rf.questScroll.storagePanel.interfaceObjects;
            // Only quests with showInQuestList get a row.
            Assert.Equal(Game.campaignData.quests.Count(q => q.showInQuestList), rows.Count);
            ClickOn(rows[1]);
            // A row's objectDataID is the quest's index in the quests list.
            Assert.Equal(rows[1].objectDataID, Game.campaignData.selectedQuest);
            // Takes the first node of the quest's first moveToNode or beatNode objective. That
            // node's map button is expected to turn yellow.
            int node = Game.campaignData.quests[rows[1].objectDataID].objectives.First(o => o.type == "moveToNode" || o.type == "beatNode").goToNodes[0];
            Assert.Equal(Color.Yellow, rf.mapPanel.toggleButtons[node].interfaceObjects[0].objectColor);
            BackToMainMenu();
        }

        [Fact]
        public void RetreatLosesTheBattle()
        {
            StartCampaign();
            EnterBattle();
            Pause();
            // Forfeiting needs a second click on the confirm button before it takes effect.
            fixture.Click("Pause", "ForfeitMission");
            fixture.Click("Pause", "confirmNewCampaignButton");
            // The test then waits 90 frames for the return to the map.
            fixture.Frames(90);
            Assert.Equal(12, Game.mainInterface.type);
            Assert.True(Node.battleOver);
            // Both flags are checked, so a retreat must end the battle and count it as lost.
            Assert.False(Node.playerWon);
            BackToMainMenu();
        }

        [Fact]
        public void TheFriendlyBastionsOpeningScreenOffersTheAttack()
        {
            StartCampaign();
            SkipStartSector();
            CampaignLineData line = Game.campaignData.campaignMapData.mapLines.First(l => l.index1 == 0 || l.index2 == 0);
            int next = line.index1 == 0 ? line.index2 : line.index1;
            fixture.Run(() =>
            {
                // The neighbour is rebuilt as the friendly bastion, as in the trade test above.
                CampaignNodeData old = Game.campaignData.campaignMapData.mapNodes[next];
                CampaignNodeData bastion = new CampaignNodeData();
                bastion.index = old.index;
                bastion.position = old.position;
                bastion.seed = old.seed;
                bastion.visited = true;
                // NodeBastion1_1 builds the friendly bastion, where the trade test used
                // NodeBastion1_2.
                bastion.NodeBastion1_1(Game, old.seed);
                Game.campaignData.campaignMapData.mapNodes[next] = bastion;
            });
            MoveTo(next);
            // "2. Attack the pirate fleet"
            Press(Keys.D2);
            Assert.True(Game.mainInterface.rogueFleetPanel.displayBattlePanel);
            // The battle panel's enemy list holds enemy1 alone.
            Assert.Equal(new List<string> { "enemy1" }, Node.enemiesList);
            BackToMainMenu();
        }
    }
}
