/*
 * Drives one shared game through its menus with simulated mouse clicks, typed keys and directly
 * completed mission triggers, then checks the screen type numbers, gamestate, triggers, saved
 * files and Steam stats that result. Every action on the game goes through fixture.Run, and
 * fixture.Frames lets the game advance between actions. The internal static helpers take the
 * fixture as a parameter, so any code in the assembly can call them. Tests that leave the main
 * menu go back to it before they end, and tests that change saved settings put them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EmpyreanFrontier;
using Microsoft.Xna.Framework.Input;
using Steamworks;
using Xunit;

namespace GameTests
{
    /// <summary>Tutorials, arcade modes, options and achievements, driven through the menus.</summary>
    [Collection("game")]
    public class MenuJobsTests
    {
        /// <summary>
        /// Handed in by xUnit for the "game" collection; the tests read and change one game through
        /// it, which is why several of them undo their changes before they end.
        /// </summary>
        private readonly GameFixture fixture;

        public MenuJobsTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private Game1 Game
        {
            get { return fixture.Game; }
        }

        /// <summary>A mouse click at the button's centre, as Game1.Update hands the mouse to the interface.</summary>
        internal static void Press(GameFixture f, InterfaceObject button)
        {
            f.Run(() =>
            {
                // The midpoint of the button's corners: corners (100, 40) and (300, 80) give the
                // point (200, 60).
                double x = (button.upperLeft.X + button.lowerRight.X) / 2;
                double y = (button.upperLeft.Y + button.lowerRight.Y) / 2;
                // The sequence is: pointer over the button with no press, two updates with the
                // button held, then a release. The button therefore sees hover, press and release
                // at the same point, as it would from the real mouse.
                f.Game.mainInterface.Update(x, y, false, false);
                f.Game.mainInterface.Update(x, y, true, false);
                f.Game.mainInterface.Update(x, y, true, false);
                f.Game.mainInterface.Update(x, y, false, false);
            });
            // Two frames let the click's effects, such as a screen change, run before the caller
            // asserts on them.
            f.Frames(2);
        }

        /// <summary>
        /// Returns true as soon as done() holds, checking once after each frame, and false after
        /// most frames without success. With most at 0 no frame runs and the result is false.
        /// done() runs inside fixture.Run, next to the game's own changes.
        /// </summary>
        internal static bool FramesUntil(GameFixture f, Func<bool> done, int most)
        {
            bool reached = false;
            for (int i = 0; i < most && !reached; i++)
            {
                f.Frames(1);
                f.Run(() => reached = done());
            }
            return reached;
        }

        internal static Trigger FindTrigger(Game1 game, string idString)
        {
            // Returns the first trigger with that id, or null when none has it; callers that read
            // triggerState straight away need the trigger to exist.
            return game.level1.triggers.Find(t => t.idString == idString);
        }

        /// <summary>Completes a mission trigger the way the game's own TriggerResultSatisfyTrigger does.</summary>
        internal static void SatisfyTrigger(GameFixture f, string idString)
        {
            f.Run(() =>
            {
                // A one-off result that lists only this id; its Update against the game completes
                // the trigger immediately, without waiting for the mission's own conditions.
                TriggerResultSatisfyTrigger satisfy = new TriggerResultSatisfyTrigger();
                satisfy.triggerStrings.Add(idString);
                satisfy.Update(f.Game);
            });
        }

        /// <summary>Esc's pause menu (InputController.UpdatePCInput), then Quit and GameOver's Continue.</summary>
        internal static void QuitMatch(GameFixture f)
        {
            f.Run(() =>
            {
                f.Game.mainInterface.interfaceController.ResetController();
                // Opens screen 7, the pause screen, directly instead of sending an Esc key.
                f.Game.mainInterface.ChangeScreen(7);
            });
            // One frame runs the pause screen's update before its Quit button is clicked.
            f.Frames(1);
            f.Click("Pause", "Quit");
            // Quit leads to screen 6, and its BackToMain button returns to screen 1 with gamestate
            // 0, out of any match.
            Assert.Equal(6, f.Game.mainInterface.type);
            f.Click("GameOver", "BackToMain");
            Assert.Equal(1, f.Game.mainInterface.type);
            Assert.Equal(0, f.Game.gamestate);
        }

        internal static void StartBossRush(GameFixture f)
        {
            f.Click("MainMenu", "Arcade");
            // The arcade screen's Game button opens screen 30, whose own Game button starts the
            // match; five frames give it time to load.
            f.Click("Arcade", "Game");
            f.Click("ArcadeBossRush", "Game");
            f.Frames(5);
        }

        [Fact]
        public void TutorialOneRunsItsTriggersAndEndsOnTheTutorialMenu()
        {
            fixture.Click("MainMenu", "Tutorial");
            // Screen 13 is the tutorial menu; the lesson tab is found by name in its level select
            // and pressed before InitTutorial's Game starts the level.
            Assert.Equal(13, Game.mainInterface.type);
            InterfaceTabButton tab = null;
            fixture.Run(() => tab = Game.mainInterface.tutorialPanel.levelSelectMenu.tabButtons.Find(t => t.name == "tutorial1"));
            Press(fixture, tab);
            fixture.Click("InitTutorial", "Game");

            // The intro image and camera zoom run out by themselves; then the first lesson's message waits to be closed.
            Assert.True(FramesUntil(fixture, () => FindTrigger(Game, "intro2").triggerState == "executing", 600));
            fixture.Run(() =>
            {
                // Screen 5 is the in-match interface, the same one Boss Rush and Tower Defense
                // reach.
                Assert.Equal(5, Game.mainInterface.type);
                Assert.Equal("finished", FindTrigger(Game, "introScreen").triggerState);
                Assert.Equal("checking", FindTrigger(Game, "goToTutorialMenu").triggerState);
            });

            // The lesson panel shows the loader's title, text and "Next"; pressing Next (the
            // result reads the press on release) finishes the step and the next lesson starts.
            fixture.Frames(2);
            fixture.Run(() =>
            {
                // Each panel element is found through the ID the message result stores for it,
                // mapped by FindInterfaceWithIndex to its place in TriggerInterfaceObjects.
                TriggerResultDisplayMessagePanel lesson = (TriggerResultDisplayMessagePanel)FindTrigger(Game, "intro2").results.Find(r => r is TriggerResultDisplayMessagePanel);
                Assert.Equal("Camera Movement", Game.TriggerInterfaceObjects[Game.FindInterfaceWithIndex(lesson.titlePanelID)].objectText);
                Assert.StartsWith("Welcome to the tutorial", Game.TriggerInterfaceObjects[Game.FindInterfaceWithIndex(lesson.textPanelID)].objectText);
                InterfaceButton next = (InterfaceButton)Game.TriggerInterfaceObjects[Game.FindInterfaceWithIndex(lesson.skipButtonID)];
                Assert.Equal("Next", next.objectText);
                Assert.True(next.visible);
                InterfaceObject panel = Game.TriggerInterfaceObjects[Game.FindInterfaceWithIndex(lesson.backgroundPanelID)];
                double x = (next.upperLeft.X + next.lowerRight.X) / 2;
                double y = (next.upperLeft.Y + next.lowerRight.Y) / 2;
                // The panel receives only pointer-up and then pointer-down at the centre of Next,
                // with no release.
                panel.Update(x, y, false, false);
                panel.Update(x, y, true, false);
            });
            // Allows up to 60 frames for the lesson step to finish and the cameraMovement lesson
            // to begin.
            Assert.True(FramesUntil(fixture, () => FindTrigger(Game, "cameraMovement").triggerState == "executing", 60));
            Assert.Equal("finished", FindTrigger(Game, "intro2").triggerState);

            // Completing objectivesComplete ends the tutorial back on the tutorial menu (13), not
            // on the game-over screen.
            SatisfyTrigger(fixture, "objectivesComplete");
            fixture.Frames(3);
            Assert.Equal(13, Game.mainInterface.type);
            Assert.Equal(0, Game.gamestate);
            fixture.Click("InitTutorial", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
        }

        [Fact]
        public void BossRushBuildsItsCampaignAndStartsTheMatch()
        {
            fixture.Click("MainMenu", "Arcade");
            fixture.Click("Arcade", "Game");
            Assert.Equal(30, Game.mainInterface.type);
            // BackToMain on the Boss Rush screen returns to the arcade screen (17), not the main
            // menu, so the mode is then entered again.
            fixture.Click("ArcadeBossRush", "BackToMain");
            Assert.Equal(17, Game.mainInterface.type);
            fixture.Click("Arcade", "Game");
            fixture.Click("ArcadeBossRush", "Game");
            fixture.Frames(5);
            fixture.Run(() =>
            {
                Assert.Equal(5, Game.mainInterface.type);
                Assert.Equal(1, Game.gamestate);
                Assert.Equal("bossRush", Game.campaignData.zoneType);
                Assert.Equal("bossRushSkirmish", Game.level1.levelTypeString);
                Assert.NotNull(FindTrigger(Game, "victoryConditions"));
                Assert.Contains(Game.ActiveObjects, o => o.owner == "player" && o.typeOfObject == "flagship");
                Assert.Contains(Game.ActiveObjects, o => o.owner == "enemy1" && o.typeOfObject == "flagship");
            });
            // Starting Boss Rush writes campaignBR.sav under the fixture's data folder.
            Assert.True(File.Exists(Path.Combine(fixture.DataFolder, "EmpyreanFrontier", "EmpyreanFrontier", "campaignBR.sav")));
            QuitMatch(fixture);
        }

        [Fact]
        public void TowerDefenseArmsATowerAndEndsThroughItsTrigger()
        {
            // The arcade list holds only Boss Rush (numArcadeModes is 1), so no button leads here.
            fixture.Run(() => Game.mainInterface.ChangeScreen(31));
            // Two frames let screen 31 build its buttons before ArcadeTD's Game is clicked.
            fixture.Frames(2);
            fixture.Click("ArcadeTD", "Game");
            fixture.Frames(5);
            fixture.Run(() =>
            {
                Assert.Equal(5, Game.mainInterface.type);
                Assert.Equal("tower defense", Game.level1.levelTypeString);
                Assert.Equal(1, Game.levelType);
                Assert.NotNull(FindTrigger(Game, "path1"));
                Assert.True(Game.mainInterface.unitsTowerDefensePanel.visible);
            });
            InterfaceObject gatling = null;
            fixture.Run(() => gatling = Game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons.Find(b => b.name == "gatling"));
            Press(fixture, gatling);
            // An exact float comparison, so a range that differs even in its last bit fails.
            Assert.Equal(200.00002f, Game.towerDefense3DCursor.range);

            SatisfyTrigger(fixture, "objectivesComplete");
            fixture.Frames(3);
            // Tower Defense ends on the game-over screen (6), unlike the tutorial.
            Assert.Equal(6, Game.mainInterface.type);
            fixture.Click("GameOver", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
        }

        [Fact]
        public void OptionsApplySavesKeyBindingsAndBackDropsUnappliedOnes()
        {
            // Attack-move saved apart from ability placement: Apply keeps what the menu opened on.
            fixture.Run(() => Game.gameSettings.attackMove = "Right Click");
            fixture.Click("MainMenu", "Options");
            Assert.Equal(3, Game.mainInterface.type);
            InterfaceButton apply = null;
            InterfaceButton back = null;
            fixture.Run(() =>
            {
                apply = (InterfaceButton)Game.mainInterface.optionsMenu.interfaceObjects.Find(o => o.name == "Apply");
                back = (InterfaceButton)Game.mainInterface.optionsMenu.interfaceObjects.Find(o => o.name == "BackToMain");
                // Setting the saved Stop binding directly stands in for rebinding through the
                // menu.
                Game.keyBindings.savedKeyBindings.Stop = new List<Keys> { Keys.K };
            });
            Press(fixture, apply);
            string file = Path.Combine(fixture.DataFolder, "EmpyreanFrontier", "EmpyreanFrontier", "keyBindings.ini");
            // Apply writes keyBindings.ini, and the serialized list holds the Stop key as
            // <Keys>K</Keys>.
            Assert.Contains("<Keys>K</Keys>", File.ReadAllText(file));
            Assert.Equal("Right Click", Game.gameSettings.attackMove);

            // J is set but never applied, so leaving through Back must bring back the applied K.
            fixture.Run(() => Game.keyBindings.savedKeyBindings.Stop = new List<Keys> { Keys.J });
            Press(fixture, back);
            Assert.Equal(1, Game.mainInterface.type);
            Assert.Equal(new List<Keys> { Keys.K }, Game.keyBindings.savedKeyBindings.Stop);
            fixture.Run(() =>
            {
                // Restores the default bindings and sets attack move to "Left Click", saving both
                // files so later tests do not inherit what this test wrote.
                Game.keyBindings.SetDefaultValues();
                Game.SaveKeyBindings();
                Game.gameSettings.attackMove = "Left Click";
                Game.SaveSettings();
            });
        }

        [Fact]
        public void OptionsCustomWidthTooLongToReadKeepsTheSavedWidth()
        {
            fixture.Click("MainMenu", "Options");
            // Read before any field is touched, so it is the width Apply must keep.
            int savedWidth = Game.gameSettings.screenWidth;
            InterfaceObject resPanel = Game.mainInterface.optionsMenu.thisGraphicsResPanel;
            InterfaceDropDown resolution = (InterfaceDropDown)resPanel.interfaceObjects.Find(o => o.name == "resDropDown");
            InterfaceObject customPanel = resPanel.interfaceObjects.Find(o => o.name == "customResPanel");
            InterfaceObject width = customPanel.interfaceObjects.Find(o => o.name == "widthField");
            InterfaceObject height = customPanel.interfaceObjects.Find(o => o.name == "heightField");
            Press(fixture, resolution);
            // The drop-down is opened first so its Custom entry can be pressed; its text then
            // reads "Custom".
            Press(fixture, resolution.dropDownButtons.Find(b => b.objectText == "Custom"));
            Assert.Equal("Custom", resolution.objectText);

            // The fields take digit keys only (typed as InputController hands them to
            // TypeInTextField). The height is typed as saved, so Apply clamps nothing; the width
            // gets ten nines, more than an int holds, and the options screen goes on updating.
            Press(fixture, height);
            fixture.Run(() =>
            {
                // Four Backspaces clear a field of up to four characters. Each digit of the saved
                // height then becomes its key through D0 plus the digit's value: a height of 1080
                // types D1, D0, D8, D0.
                foreach (Keys key in Enumerable.Repeat(Keys.Back, 4).Concat(Game.gameSettings.screenHeight.ToString().Select(c => Keys.D0 + (c - '0'))))
                {
                    Game.mainInterface.interfaceController.TypeInTextField(new[] { key }, new Keys[0]);
                }
            });
            Press(fixture, width);
            fixture.Run(() =>
            {
                // Ten nines make 9999999999, larger than int.MaxValue (2147483647).
                foreach (Keys key in Enumerable.Repeat(Keys.Back, 4).Concat(Enumerable.Repeat(Keys.D9, 10)))
                {
                    Game.mainInterface.interfaceController.TypeInTextField(new[] { key }, new Keys[0]);
                }
            });
            Assert.Equal("9999999999", width.objectText);
            // Three frames with the overlong text in place show the options screen keeps updating.
            fixture.Frames(3);

            Press(fixture, Game.mainInterface.optionsMenu.interfaceObjects.Find(o => o.name == "Apply"));
            // The overlong width leaves the saved width as it was.
            Assert.Equal(savedWidth, Game.gameSettings.screenWidth);
            Press(fixture, Game.mainInterface.optionsMenu.interfaceObjects.Find(o => o.name == "BackToMain"));
            Assert.Equal(1, Game.mainInterface.type);
        }

        [Fact]
        public void KeyBindingsSavedAndLoadedGiveBackTheSameKeys()
        {
            fixture.Run(() =>
            {
                SavedKeyBindings saved = Game.keyBindings.savedKeyBindings;
                List<List<Keys>> expected = new List<List<Keys>>();
                // Every public field of SavedKeyBindings gets its own key counting up from A, plus
                // LeftShift: the first gets A, the third C. The copy in expected stays fixed if
                // the game later replaces the lists.
                int key = (int)Keys.A;
                foreach (var field in typeof(SavedKeyBindings).GetFields())
                {
                    List<Keys> keys = new List<Keys> { (Keys)key++, Keys.LeftShift };
                    field.SetValue(saved, keys);
                    expected.Add(new List<Keys>(keys));
                }
                // Save, then overwrite with defaults, then load. The assertions pass only if
                // loading replaces the defaults with the file's values.
                Game.SaveKeyBindings();
                Game.keyBindings.SetDefaultValues();
                Game.LoadKeyBindings();
                int i = 0;
                foreach (var field in typeof(SavedKeyBindings).GetFields())
                {
                    // Both loops reflect the same type, so the i-th field is compared with the
                    // i-th list that was set.
                    Assert.Equal(expected[i++], (List<Keys>)field.GetValue(Game.keyBindings.savedKeyBindings));
                }
                Game.keyBindings.SetDefaultValues();
                Game.SaveKeyBindings();
            });
        }

        [Fact]
        public void VeteranCruiserUnlocksItsAchievementThroughSteamStats()
        {
            StartBossRush(fixture);
            fixture.Run(() =>
            {
                // Steam must be running for the achievement and stat reads below to mean anything.
                Assert.True(Game.isSteamRunning);
                GameObject cruiser = Game.ActiveObjects.Find(o => o.owner == "player" && o.typeOfObject == "uCruiser1");
                // Filling the player's uCruiser1 veterancy to its maximum is what the achievement
                // should follow.
                cruiser.veterancyExp = cruiser.maxVeterancyExp;
            });
            bool achieved = false;
            // Succeeds only when GetAchievement's call itself succeeds and reports the achievement
            // set, within 120 frames.
            Assert.True(FramesUntil(fixture, () => SteamUserStats.GetAchievement("Achievement_Ultimate_Warship", out achieved) && achieved, 120));
            SteamUserStats.GetStat("Stat_Ultimate_Warship", out int stat);
            // The stat reads 1 once the achievement is unlocked.
            Assert.Equal(1, stat);
            QuitMatch(fixture);
        }
    }
}
