/*
 * Exercises mission triggers inside a running Boss Rush match started by
 * MenuJobsTests.StartBossRush. Each test builds Trigger objects from conditions and results inside
 * fixture.Run, appends them to Game.level1.triggers, then runs frames so the level's own trigger
 * update evaluates them. Tests then read triggerState ("checking" or "finished") and timer state.
 * The match must be started before triggers are added, because AddTrigger writes into Game.level1.
 * Each test ends the match through MenuJobsTests.QuitMatch or the menus, because all tests share
 * one game in the "game" collection.
 */
using EmpyreanFrontier;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// The mission trigger rules, run by the level's own trigger update in a running Boss Rush match.
    /// </summary>
    [Collection("game")]
    public class TriggerTests
    {
        private readonly GameFixture fixture;

        public TriggerTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private Game1 Game
        {
            get { return fixture.Game; }
        }

        /// <summary>
        /// Makes a timer condition that starts at the given number of seconds; the first test shows
        /// it counts down by each frame's elapsed game time.
        /// </summary>
        private static TriggerConditionTimer Timer(float seconds)
        {
            TriggerConditionTimer timer = new TriggerConditionTimer();
            timer.timeRemaining = seconds;
            return timer;
        }

        /// <summary>
        /// Makes a trigger with one condition and appends it to the level's list, which the trigger
        /// update walks each frame. Callers may add more conditions or results to the returned
        /// trigger; the last test does this.
        /// </summary>
        private Trigger AddTrigger(string idString, TriggerCondition condition)
        {
            Trigger trigger = new Trigger();
            trigger.idString = idString;
            trigger.conditions.Add(condition);
            Game.level1.triggers.Add(trigger);
            return trigger;
        }

        [Fact]
        public void TimersAndOrConditionsFireOnlyWhenTheyHold()
        {
            MenuJobsTests.StartBossRush(fixture);
            TriggerConditionTimer shortTimer = Timer(0.1f);
            TriggerConditionTimer longTimer = Timer(1000);
            TriggerConditionTimer andTimer = Timer(0.3f);
            Trigger andOr = null;
            Trigger never = null;
            Trigger marker = null;
            TriggerConditionTimer clock = Timer(30);
            fixture.Run(() =>
            {
                TriggerConditionOrConditions or = new TriggerConditionOrConditions();
                or.orConditions.Add(longTimer);
                or.orConditions.Add(shortTimer);
                TriggerConditionAndConditions and = new TriggerConditionAndConditions();
                and.andConditions.Add(andTimer);
                and.andConditions.Add(or);
                andOr = AddTrigger("testAndOr", and);
                TriggerResultSatisfyTrigger satisfy = new TriggerResultSatisfyTrigger();
                satisfy.triggerStrings.Add("testMarker");
                andOr.results.Add(satisfy);

                TriggerConditionAndConditions andNever = new TriggerConditionAndConditions();
                andNever.andConditions.Add(Timer(0.1f));
                andNever.andConditions.Add(Timer(1000));
                never = AddTrigger("testAndNever", andNever);
                marker = AddTrigger("testMarker", Timer(1000));
                AddTrigger("testClock", clock);
            });
            // One frame is enough to see the countdown: at 1/60 s per frame the clock reads
            // 29.983, checked to three decimals.
            fixture.Frames(1);
            // A timer runs down by the game time of each frame.
            Assert.Equal(30 - Game.time.ElapsedGameTime.TotalSeconds, clock.timeRemaining, 3);

            Assert.True(MenuJobsTests.FramesUntil(fixture, () => andOr.triggerState == "finished", 600));
            // Only the timer that ran out is "satisfied"; the "or" leaves the 1000 s timer
            // "unsatisfied".
            Assert.Equal("satisfied", shortTimer.state);
            Assert.Equal("unsatisfied", longTimer.state);
            Assert.Equal("finished", marker.triggerState);
            Assert.Equal("checking", never.triggerState);
            MenuJobsTests.QuitMatch(fixture);
        }

        [Fact]
        public void UnitsInAreaAndUnitsDestroyedFollowTheUnits()
        {
            MenuJobsTests.StartBossRush(fixture);
            GameObject enemy = null;
            Trigger near = null;
            Trigger far = null;
            Trigger destroyed = null;
            fixture.Run(() =>
            {
                GameObject cruiser = Game.ActiveObjects.Find(o => o.owner == "player" && o.typeOfObject == "uCruiser1");
                enemy = Game.ActiveObjects.Find(o => o.owner == "enemy3" && o.typeOfObject == "uArtilleryCruiser");
                TriggerConditionUnitsInArea inArea = new TriggerConditionUnitsInArea();
                inArea.selectedIDs.Add(cruiser.id);
                inArea.position = cruiser.position + new Vector3(5000, 0, 0);
                inArea.radius = 10000;
                near = AddTrigger("testNear", inArea);
                TriggerConditionUnitsInArea farArea = new TriggerConditionUnitsInArea();
                farArea.selectedIDs.Add(cruiser.id);
                farArea.position = cruiser.position + new Vector3(10000000, 0, 0);
                farArea.radius = 10000;
                far = AddTrigger("testFar", farArea);
                TriggerConditionUnitsDestroyed gone = new TriggerConditionUnitsDestroyed();
                gone.selectedIDs.Add(enemy.id);
                destroyed = AddTrigger("testDestroyed", gone);
            });
            fixture.Frames(3);
            Assert.Equal("finished", near.triggerState);
            Assert.Equal("checking", far.triggerState);
            Assert.Equal("checking", destroyed.triggerState);

            // Setting health to zero is enough for the units-destroyed check to finish within 60
            // frames.
            fixture.Run(() => enemy.currentHealth = 0);
            Assert.True(MenuJobsTests.FramesUntil(fixture, () => destroyed.triggerState == "finished", 60));
            Assert.Equal("checking", far.triggerState);
            MenuJobsTests.QuitMatch(fixture);
        }

        [Fact]
        public void AUnitsDestroyedCheckWaitsForTheGateBeforeIt()
        {
            MenuJobsTests.StartBossRush(fixture);
            Trigger gate = null;
            Trigger destroyed = null;
            fixture.Run(() =>
            {
                // As tutorial 1's "spawnCruisers" and "cruisersDestroyed": the gate spawns the
                // cruisers, and the check that follows it matches cruisers of a player with none yet.
                gate = AddTrigger("testSpawnGate", Timer(2));
                TriggerResultSpawnUnits spawn = new TriggerResultSpawnUnits();
                spawn.currentSystemID = Game.level1.visibleSystem;
                spawn.type = "cruiser1";
                spawn.owner = "enemy1";
                spawn.number = 2;
                // The cruisers are spawned far from the action, so nothing else in the match kills
                // them during the test.
                spawn.position = new Vector3(-1000000, 0, -1000000);
                gate.results.Add(spawn);
                TriggerConditionTriggersCompleted afterGate = new TriggerConditionTriggersCompleted();
                afterGate.triggerStrings.Add("testSpawnGate");
                destroyed = AddTrigger("testGatedDestroyed", afterGate);
                TriggerConditionUnitsDestroyed gone = new TriggerConditionUnitsDestroyed();
                gone.updateSelectedIDs = true;
                gone.triggerUpdateSelectedIDs.entireMap = true;
                gone.triggerUpdateSelectedIDs.matchPlayer = true;
                gone.triggerUpdateSelectedIDs.matchType = true;
                gone.triggerUpdateSelectedIDs.unitTypes.Add("cruiser1");
                gone.triggerUpdateSelectedIDs.owners.Add("enemy1");
                destroyed.conditions.Add(gone);
            });
            Assert.True(MenuJobsTests.FramesUntil(fixture, () => gate.triggerState == "finished", 600));
            // Three frames after the gate finishes, the two spawned cruisers are alive, so the
            // gated check must still read "checking".
            fixture.Frames(3);
            Assert.Equal("checking", destroyed.triggerState);

            // Zeroing both spawned cruisers is what lets the gated check finish.
            fixture.Run(() => Game.ActiveObjects.FindAll(o => o.owner == "enemy1" && o.typeOfObject == "cruiser1").ForEach(o => o.currentHealth = 0));
            Assert.True(MenuJobsTests.FramesUntil(fixture, () => destroyed.triggerState == "finished", 60));
            MenuJobsTests.QuitMatch(fixture);
        }

        [Fact]
        public void DestroyingTheBossEndsTheMissionAsWon()
        {
            MenuJobsTests.StartBossRush(fixture);
            CampaignNodeData node = null;
            fixture.Run(() =>
            {
                // Holds the node of the current campaign step so its battleOver and playerWon
                // flags can be read after the mission ends.
                node = Game.campaignData.campaignMapData.mapNodes[Game.campaignData.currentNode];
                Game.ActiveObjects.Find(o => o.owner == "enemy1" && o.typeOfObject == "flagship").currentHealth = 0;
            });
            // victoryPreConditions (boss destroyed), then victoryConditions one second later: EndMission.
            Assert.True(MenuJobsTests.FramesUntil(fixture, () => Game.mainInterface.type != 5, 600));
            Assert.Equal(30, Game.mainInterface.type);
            Assert.True(node.battleOver);
            Assert.True(node.playerWon);
            Assert.True(Game.campaignData.battleFinished);
            Assert.Equal(0, Game.gamestate);
            // The victory cut scene takes input away; the next match must get it back.
            Assert.True(Game.allowInput);
            // Two BackToMain clicks go from the Boss Rush screen to the arcade menu and then to
            // the main menu, type 1.
            fixture.Click("ArcadeBossRush", "BackToMain");
            fixture.Click("Arcade", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
        }
    }
}
