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
    /// Rogue Fleet campaign jobs: a new campaign to its node map, a battle at a node ended by the
    /// node's victory trigger, named campaign save/load, mid-battle save and resume, retreat.
    /// Clicks are the interface update with the cursor on the object; dialogue options are chosen
    /// with the number keys, as the map screen reads them.
    /// </summary>
    [Collection("game")]
    public class CampaignTests
    {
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
            get { return Game.campaignData.campaignMapData.mapNodes[Game.campaignData.currentNode]; }
        }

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
            return All(Game.mainInterface.interfaceObjects).First(o => o.name == name);
        }

        /// <summary>A left click on an interface object: cursor on it, up, down, up.</summary>
        private void ClickOn(InterfaceObject b)
        {
            fixture.Run(() =>
            {
                double x = (b.upperLeft.X + b.lowerRight.X) / 2;
                double y = (b.upperLeft.Y + b.lowerRight.Y) / 2;
                Game.mainInterface.Update(x, y, false, false);
                Game.mainInterface.Update(x, y, true, false);
                Game.mainInterface.Update(x, y, false, false);
            });
            fixture.Frames(1);
        }

        private void Press(Keys key)
        {
            MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
            fixture.Run(() => setKeys.Invoke(null, new object[] { new List<Keys> { key } }));
            fixture.Frames(1);
            fixture.Run(() => setKeys.Invoke(null, new object[] { new List<Keys>() }));
            fixture.Frames(2);
        }

        /// <summary>
        /// Main menu → Campaign → Full Campaign → new campaign → one fighter group bought → Start.
        /// The map is generated from the game's random source, seeded here so the map is the same
        /// on every run.
        /// </summary>
        private void StartCampaign()
        {
            fixture.Click("MainMenu", "Campaign");
            Assert.Equal(18, Game.mainInterface.type);
            ClickOn(Game.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons.First(t => t.name == "tutorial2"));
            fixture.Click("ChooseCampaign", "Game");
            Assert.Equal(10, Game.mainInterface.type);
            // An earlier campaign save would resume it; the panel's confirm starts a new one.
            fixture.Click("InitCampaign", "confirmNewCampaignButton");
            Assert.Equal(11, Game.mainInterface.type);
            ClickOn(Find("UFighterGroup"));
            Assert.True(Game.campaignData.campaignFleetData.fleetUnits.Count > 1);
            fixture.Run(() => Game.gameRand = new Random(10));
            fixture.Click("NewCampaign", "Start");
            fixture.Frames(3);
            Assert.Equal(12, Game.mainInterface.type);
            Assert.Equal(30, Game.campaignData.campaignMapData.mapNodes.Count);
        }

        /// <summary>
        /// Skips the tutorial battle of the start sector, moves to a neighbouring sector, takes its
        /// battle option with the whole fleet and enters the battle.
        /// </summary>
        private void EnterBattle()
        {
            for (int i = 0; i < 4; i++)
            {
                Press(Keys.D1);
            }
            Press(Keys.D2);
            Assert.Equal(-1, Node.currentDialogueScreen);
            CampaignLineData line = Game.campaignData.campaignMapData.mapLines.First(l => l.index1 == 0 || l.index2 == 0);
            int next = line.index1 == 0 ? line.index2 : line.index1;
            ClickOn(Game.mainInterface.rogueFleetPanel.mapPanel.toggleButtons[next]);
            ClickOn(Find("campaignMoveButton"));
            fixture.Frames(120);
            Assert.Equal(next, Game.campaignData.currentNode);
            List<CampaignDialogueOption> options = Node.dialogueScreens[Node.currentDialogueScreen].dialogueOptions;
            Press(Keys.D1 + options.FindIndex(o => o.resultType == "battle"));
            Assert.True(Game.mainInterface.rogueFleetPanel.displayBattlePanel);
            // What the fleet list's unit toggles leave in chosenUnits when every unit is picked.
            fixture.Run(() => Game.campaignData.chosenUnits.AddRange(Game.campaignData.campaignFleetData.fleetUnits.Select(u => u.id)));
            fixture.Click("RogueFleet", "Enter");
            fixture.Frames(5);
            Assert.Equal(5, Game.mainInterface.type);
            Assert.Contains(Game.ActiveObjects, o => o.owner == "enemy1");
        }

        private void DestroyAll(Func<GameObject, bool> which)
        {
            fixture.Run(() =>
            {
                foreach (GameObject o in Game.ActiveObjects.Where(which))
                {
                    o.currentHealth = 0;
                    o.selectionObjects.ForEach(s => s.currentHealth = 0);
                }
            });
            fixture.Frames(90);
        }

        private void Pause()
        {
            Press(Keys.Escape);
            Assert.Equal(7, Game.mainInterface.type);
        }

        private void BackToMainMenu()
        {
            fixture.Click("RogueFleet", "BackToMain");
            Assert.Equal(10, Game.mainInterface.type);
            fixture.Click("InitCampaign", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
        }

        private string SaveFile(string name)
        {
            return Path.Combine(fixture.DataFolder, "EmpyreanFrontier", "EmpyreanFrontier", name);
        }

        [Fact]
        public void CampaignBattleEndsThroughItsTriggerAndReturnsToTheMap()
        {
            StartCampaign();
            EnterBattle();
            DestroyAll(o => o.owner == "enemy1");
            Assert.Equal(12, Game.mainInterface.type);
            Assert.True(Node.battleOver);
            Assert.True(Node.playerWon);
            Assert.Equal("battleResults", Node.dialogueScreens[Node.currentDialogueScreen].specialType);
            Assert.True(File.Exists(SaveFile("campaign.sav")));
            BackToMainMenu();
        }

        [Fact]
        public void NamedCampaignSaveLoadsBack()
        {
            StartCampaign();
            fixture.Click("RogueFleet", "SaveGame");
            Assert.Equal(24, Game.mainInterface.type);
            fixture.Run(() => Find("NameField").objectText = "j5");
            fixture.Frames(1);
            fixture.Click("CampaignSavingMenu", "SaveGame");
            Assert.Equal(12, Game.mainInterface.type);
            Assert.Single(Directory.GetFiles(SaveFile("Campaign"), "j5-frontier-*"));
            float credits = Game.campaignData.campaignFleetData.credits;
            int seed = Game.campaignData.randomSeed;
            fixture.Run(() => Game.campaignData.campaignFleetData.credits = 0);
            fixture.Click("RogueFleet", "LoadGame");
            Assert.Equal(23, Game.mainInterface.type);
            fixture.Run(() => Find("NameField").objectText = "j5");
            fixture.Frames(1);
            fixture.Click("CampaignLoadingMenu", "LoadCampaign");
            Assert.Equal(12, Game.mainInterface.type);
            Assert.Equal(credits, Game.campaignData.campaignFleetData.credits);
            Assert.Equal(seed, Game.campaignData.randomSeed);
            BackToMainMenu();
        }

        [Fact]
        public void MidBattleSaveResumesFromTheCampaignMap()
        {
            StartCampaign();
            EnterBattle();
            GameObject enemy = Game.ActiveObjects.First(o => o.owner == "enemy1" && o.selectionObjects.Count > 0);
            fixture.Run(() => enemy.selectionObjects[0].currentHealth = 1);
            Pause();
            fixture.Click("Pause", "SaveCampaignSkirmish");
            Assert.Equal(25, Game.mainInterface.type);
            fixture.Run(() => Find("NameField").objectText = "j6");
            fixture.Frames(1);
            fixture.Click("CampaignSkirmishSavingMenu", "SaveGame");
            Assert.Equal(5, Game.mainInterface.type);
            Assert.Single(Directory.GetFiles(SaveFile("CampaignS"), "j6-*"));
            Pause();
            fixture.Click("Pause", "Quit");
            fixture.Click("GameOver", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);

            fixture.Click("MainMenu", "Campaign");
            ClickOn(Game.mainInterface.chooseCampaignPanel.levelSelectMenu.tabButtons.First(t => t.name == "tutorial2"));
            fixture.Click("ChooseCampaign", "Game");
            fixture.Click("InitCampaign", "Game");
            Assert.Equal(12, Game.mainInterface.type);
            fixture.Click("RogueFleet", "ContinueFromSave");
            fixture.Frames(3);
            Assert.Equal(5, Game.mainInterface.type);
            GameObject loaded = Game.ActiveObjects[Game.FindObjectWithIndex(enemy.id)];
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
            Assert.Equal(rf.dialogueMessage.objectText.Split(gaps, StringSplitOptions.RemoveEmptyEntries),
                string.Join(" ", lines.Select(l => l.objectText)).Split(gaps, StringSplitOptions.RemoveEmptyEntries));
            int screen = Node.currentDialogueScreen;
            ClickOn(rf.dialogueOptions.storagePanel.interfaceObjects[0]);
            Assert.Equal(1, Game.campaignData.lastDialogueChoice);
            Assert.Equal(screen + 1, Node.currentDialogueScreen);
            BackToMainMenu();
        }

        [Fact]
        public void AClickOnAQuestRowSelectsThatQuestOnTheMap()
        {
            StartCampaign();
            // The start dialogue gives the zone's quests; the second option skips the tutorial node.
            for (int i = 0; i < 4; i++)
            {
                Press(Keys.D1);
            }
            Press(Keys.D2);
            InterfaceRogueFleet rf = Game.mainInterface.rogueFleetPanel;
            ClickOn(Find("tier2Tab"));
            List<InterfaceObject> rows = rf.questScroll.storagePanel.interfaceObjects;
            Assert.Equal(Game.campaignData.quests.Count(q => q.showInQuestList), rows.Count);
            ClickOn(rows[1]);
            Assert.Equal(rows[1].objectDataID, Game.campaignData.selectedQuest);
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
            fixture.Click("Pause", "ForfeitMission");
            fixture.Click("Pause", "confirmNewCampaignButton");
            fixture.Frames(90);
            Assert.Equal(12, Game.mainInterface.type);
            Assert.True(Node.battleOver);
            Assert.False(Node.playerWon);
            BackToMainMenu();
        }
    }
}
