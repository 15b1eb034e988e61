using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using EmpyreanFrontier;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// Skirmish jobs: start a match from the setup screen, pause and quit, select and order units,
    /// camera keys, HUD build buttons, Fleet Conquest views, computer opponents, save and load.
    /// Keys go in where SDL puts them (Keyboard's key list); HUD clicks are the interface update
    /// with the cursor on the button, pressed and released.
    /// </summary>
    [Collection("game")]
    public class SkirmishTests
    {
        private const string Container = "EmpyreanFrontier\\Skirmish";
        private readonly GameFixture fixture;

        public SkirmishTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private Game1 Game
        {
            get { return fixture.Game; }
        }

        /// <summary>Main menu → Skirmish → (map page: mode, map, accept) → Game, then a few frames.</summary>
        private void StartSkirmish(string map, string mode, string list)
        {
            fixture.Click("MainMenu", "Skirmish");
            Assert.Equal(2, Game.mainInterface.type);
            ClickOn("mapSetupToggle");
            ClickOn(mode);
            fixture.Run(() =>
            {
                // A click on a map row selects it in its list (the state the panel reads).
                InterfaceScrollPanel panel = (InterfaceScrollPanel)Find(list);
                panel.selectedItem = panel.storagePanel.interfaceObjects.First(r => r.interfaceObjects.Any(c => c.name == "mapDataName" && c.objectText == map));
            });
            ClickOn("mapAccept");
            Assert.Equal(map, Game.mainInterface.skirmishPanel.mapNamePanel.objectText);
            fixture.Click("NewProfile", "Game");
            fixture.Frames(5);
            Assert.Equal(5, Game.mainInterface.type);
            Assert.Equal(1, Game.gamestate);
        }

        private void StartSkirmish()
        {
            StartSkirmish("map1", "systemMode1", "skirmishMapsPanel");
        }

        private InterfaceObject Find(string name)
        {
            return All(Game.mainInterface.interfaceObjects).FirstOrDefault(o => o.name == name && o.visible);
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

        /// <summary>
        /// A left click on an interface object once it is drawn: cursor on it, up, down, up.
        /// </summary>
        private void ClickOn(string name, int framesAfter = 1)
        {
            FramesUntil(() => Find(name) != null && Find(name).isVisible, 30);
            fixture.Run(() =>
            {
                InterfaceObject b = Find(name);
                double x = (b.upperLeft.X + b.lowerRight.X) / 2;
                double y = (b.upperLeft.Y + b.lowerRight.Y) / 2;
                Game.mainInterface.Update(x, y, false, false);
                Game.mainInterface.Update(x, y, true, false);
                Game.mainInterface.Update(x, y, false, false);
            });
            fixture.Frames(framesAfter);
        }

        /// <summary>Holds the keys for the given frames, then releases them for one frame.</summary>
        private void Press(int frames, params Keys[] keys)
        {
            MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
            fixture.Run(() => setKeys.Invoke(null, new object[] { new List<Keys>(keys) }));
            fixture.Frames(frames);
            fixture.Run(() => setKeys.Invoke(null, new object[] { new List<Keys>() }));
            fixture.Frames(1);
        }

        /// <summary>Runs frames until the condition holds (game time follows the clock).</summary>
        private void FramesUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                fixture.Frames(1);
            }
            Assert.True(condition());
        }

        private void QuitToMainMenu()
        {
            Press(1, Keys.Escape);
            fixture.Frames(1);
            Assert.Equal(7, Game.mainInterface.type);
            fixture.Click("Pause", "Quit");
            Assert.Equal(6, Game.mainInterface.type);
            fixture.Click("GameOver", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
            Assert.Equal(0, Game.gamestate);
        }

        private GameObject Owned(string owner, string type)
        {
            return Game.ActiveObjects.FirstOrDefault(o => o.owner == owner && o.typeOfObject == type);
        }

        /// <summary>
        /// Pause menu → Save: the name field is emptied with Backspace and "jobs" typed in (with
        /// saves listed, the menu starts on "[new save file]" and an empty name), then Save.
        /// </summary>
        private void SaveFromPauseMenu()
        {
            Press(1, Keys.Escape);
            fixture.Click("Pause", "SavingButton");
            Assert.Equal(22, Game.mainInterface.type);
            while (Game.saveSkirmishFilename.Length > 0)
            {
                Press(1, Keys.Back);
            }
            foreach (Keys key in new[] { Keys.J, Keys.O, Keys.B, Keys.S })
            {
                Press(1, key);
            }
            Assert.Equal("jobs", Game.saveSkirmishFilename);
            fixture.Click("GameSavingMenu", "SaveGame");
            Assert.Equal(5, Game.mainInterface.type);
        }

        /// <summary>A click on the row of the "jobs" save in the open load menu.</summary>
        private void PickSave()
        {
            fixture.Run(() =>
            {
                InterfaceScrollPanel list = Game.mainInterface.loadingMenu.loadGameScrollPanel;
                list.selectedItem = list.storagePanel.interfaceObjects.Single(r => r.objectDataType != null && r.objectDataType.StartsWith("jobs-map1-"));
            });
            fixture.Frames(1);
            Assert.StartsWith("jobs-map1-", Game.loadSkirmishFilename);
        }

        [Fact]
        public void SkirmishBuildsTheMatchAndRunsIt()
        {
            StartSkirmish();
            Assert.Equal(3, Game.level1.players.Count);
            PlayerData enemy = Game.level1.players.Single(p => p.subSystemAI != null && p.factionName != "neutral");
            Assert.Equal("skirmish1", enemy.subSystemAI.typeOfAI);
            Assert.Equal("map1", Game.level1.levelMapName);
            Assert.NotNull(Owned("player", "mcs"));
            Assert.NotNull(Owned(enemy.factionName, "mcs") ?? Owned(enemy.factionName, "CommandCenter"));
            float time = Game.level1.levelTime;
            fixture.Frames(20);
            Assert.True(Game.level1.levelTime > time);
            QuitToMainMenu();
        }

        [Fact]
        public void DamageLinksPointingAtEachOtherPassAHitOnOnceAndNotBack()
        {
            StartSkirmish();
            GameObject hit = Owned("player", "mcs");
            GameObject linked = Owned(Game.level1.players.Single(p => p.subSystemAI != null && p.factionName != "neutral").factionName, "mcs");
            float hitLoss = 0;
            float linkedLoss = 0;
            fixture.Run(() =>
            {
                // The campaign's damage link: each unit of the first selection gets a
                // transferDamage buff aimed at the second. With both units in both, each one's
                // buff points at the other.
                TriggerResultBuffUnits link = new TriggerResultBuffUnits { buffType = "transferDamage", buffStrength = 0.5f, buffStrength2 = 0.25f, buffInfiniteTime = true };
                link.selectedIDs = new List<int> { hit.id, linked.id };
                link.selectedIDs2 = new List<int> { hit.id, linked.id };
                link.Update(Game);
                float hitBefore = hit.currentHealth + hit.currentShields;
                float linkedBefore = linked.currentHealth + linked.currentShields;
                hit.ApplyDamage(1000, hit.position, hit.position, Owned("neutral", "capScrapTurret"));
                hitLoss = hitBefore - (hit.currentHealth + hit.currentShields);
                linkedLoss = linkedBefore - (linked.currentHealth + linked.currentShields);
            });
            QuitToMainMenu();
            // The hit unit keeps strength (0.5) of the 1000; the other is sent strength2 (0.25) of
            // it and keeps its own 0.5 of that; nothing is sent back to the first.
            Assert.Equal(500, hitLoss);
            Assert.Equal(125, linkedLoss);
        }

        [Fact]
        public void EscapePausesAndQuitGoesBackToTheMainMenu()
        {
            StartSkirmish();
            Press(1, Keys.Escape);
            fixture.Frames(1);
            Assert.Equal(7, Game.mainInterface.type);
            Assert.True(Game.isPaused);
            fixture.Click("Pause", "Quit");
            Assert.Equal(6, Game.mainInterface.type);
            Assert.DoesNotContain(Game.ActiveObjects, o => o.owner == "player");
            fixture.Click("GameOver", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr display);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool isPress, ulong delay);

        /// <summary>
        /// A real right click at a point of the window: the game puts the pointer there (as it
        /// does every frame) and the X server's test extension presses and releases the button,
        /// which is where SDL reads the mouse buttons from.
        /// </summary>
        private void RightClickAt(int x, int y)
        {
            fixture.Run(() =>
            {
                Mouse.SetPosition(x, y);
                Game.LastMouseX = x;
                Game.LastMouseY = y;
            });
            fixture.Frames(2);
            IntPtr display = XOpenDisplay(null);
            foreach (bool down in new[] { true, false })
            {
                XTestFakeButtonEvent(display, 3, down, 0);
                XFlush(display);
                Thread.Sleep(100);
                fixture.Frames(2);
            }
        }

        [Fact]
        public void SelectAllThenMoveAndStop()
        {
            // Right-click orders must work in the first match after the program starts.
            fixture.Restart();
            StartSkirmish();
            Press(1, Keys.V);
            GameObject mcs = Owned("player", "mcs");
            Assert.Equal(new List<int> { mcs.id }, Game.selectedObjects);
            Vector3 start = mcs.position;
            RightClickAt(Game.Window.ClientBounds.Width * 3 / 4, Game.Window.ClientBounds.Height / 3);
            Assert.NotEmpty(mcs.moveOrders);
            FramesUntil(() => Vector3.Distance(mcs.position, start) > 1000, 100);
            Press(1, Keys.S);
            Assert.Empty(mcs.moveOrders);
            QuitToMainMenu();
        }

        [Fact]
        public void CameraKeysMoveZoomResetPauseAndHideTheHud()
        {
            StartSkirmish();
            Vector3 look = Game.lookAtPoint;
            Press(3, Keys.Up);
            Assert.NotEqual(look, Game.lookAtPoint);
            float zoom = Game.cameraZoom.Y;
            Press(3, Keys.R);
            Assert.True(Game.cameraZoom.Y < zoom);
            Press(1, Keys.H);
            Assert.Equal(Vector3.Zero, Game.lookAtPoint);
            Assert.Equal(new Vector3(0, 500000, -500000), Game.cameraZoom);
            Press(1, Keys.Space);
            Assert.Equal(0, Game.time.timeFactor);
            Press(1, Keys.Space);
            Assert.NotEqual(0, Game.time.timeFactor);
            Press(1, Keys.OemTilde);
            Assert.True(Game.mainInterface.hideInterface);
            Press(1, Keys.OemTilde);
            Assert.False(Game.mainInterface.hideInterface);
            QuitToMainMenu();
        }

        [Fact]
        public void DeployButtonBuildsTheCommandCenterAndItsBuildButtonsWork()
        {
            StartSkirmish();
            Press(1, Keys.V);
            ClickOn("deploy");
            Assert.True(((MCS)Owned("player", "mcs")).spawningCC);
            // Some 8 s of game time, which follows the clock.
            FramesUntil(() => Owned("player", "CommandCenter") != null && Owned("player", "CommandCenter").percentBuilt >= 100, 600);
            GameObject cc = Owned("player", "CommandCenter");
            fixture.Run(() => Game.selectedObjects.Clear());
            Press(1, Keys.V);
            // Read at once: placing the module then takes a click on the map with the real mouse,
            // which a test cannot give.
            ClickOn("reactorButton", 0);
            Assert.Equal("reactor", cc.objectToBuild);
            QuitToMainMenu();
        }

        [Fact]
        public void FleetConquestEntersAPlanetSystemAndComesBack()
        {
            StartSkirmish("system1", "systemMode3", "systemMapsPanel");
            Assert.Equal("system skirmish", Game.levelTypeString);
            Assert.True(Game.level1.solarSystems.Count > 2);
            GameObject planet = Game.ActiveObjects.First(o => o.owner == "player" && o.typeOfObject == "planet" && o.hasSubSystem);
            fixture.Run(() => Game.selectedObjects.Add(planet.id));
            fixture.Click("Game", "viewSubSystem");
            Assert.Equal(planet.subSystem, Game.level1.visibleSystem);
            Assert.True(Game.MainPaused);
            fixture.Frames(5);
            ClickOn("systemChanger");
            ClickOn("viewSystem1");
            Assert.Equal(1, Game.level1.visibleSystem);
            Assert.False(Game.MainPaused);
            QuitToMainMenu();
        }

        [Fact]
        public void FleetConquestListsShowTheFleetsShipsThePlanetsBasesAndTheBattlesForces()
        {
            StartSkirmish("system1", "systemMode3", "systemMapsPanel");
            GameObject fleet = Game.ActiveObjects.First(o => o.owner == "player" && o.typeOfObject == "fleet" && o.containedObjectIDs.Count > 0);
            fixture.Run(() => Game.selectedObjects.Add(fleet.id));
            fixture.Frames(3);
            InterfaceScrollPanel info = (InterfaceScrollPanel)Find("fleetInfoPanel");
            Assert.Equal(fleet.containedObjectIDs.Count, info.storagePanel.interfaceObjects.Count);

            CelestialBody home = (CelestialBody)Game.ActiveObjects.First(o => o.owner == "player" && o.typeOfObject == "planet" && o.hasSubSystem);
            fixture.Run(() => { Game.selectedObjects.Clear(); Game.selectedObjects.Add(home.id); });
            FramesUntil(() => Find("unitsPlanetPanel") != null && Find("unitsPlanetPanel").isVisible, 10);
            // The bases tab is the one open at first.
            InterfaceScrollPanel bases = (InterfaceScrollPanel)Find("planetBases");
            FramesUntil(() => bases.isVisible, 10);
            Assert.NotEmpty(home.buildingNodes);
            Assert.Equal(home.buildingNodes.Count, bases.storagePanel.interfaceObjects.Count);
            // Battle menu: the computer's biggest fleet, at the home planet with the order its
            // attack gives, docks in the planet's system; when the countdown ends the menu opens.
            fixture.Run(() =>
            {
                GameObject fleet = Game.ActiveObjects.Where(o => o.typeOfObject == "fleet" && o.owner != "player").OrderByDescending(o => o.containedObjectIDs.Count).First();
                fleet.position = home.position + new Vector3(-1000, 0, 0);
                fleet.moveOrders.Insert(0, new MoveOrder { hasTarget = true, targetID = home.id, destination = home.position, isPlayerOrder = true });
            });
            FramesUntil(() => Game.mainInterface.battleMenu.visible, 300);
            fixture.Frames(1);
            // Each base of the planet and each fleet docked in its system, on the side the
            // strength bars count it.
            SolarSystem battleSystem = Game.level1.solarSystems[Game.FindSolarSystemWithIndex(home.subSystem)];
            List<GameObject> forces = home.connectingModules.Cast<GameObject>().Concat(battleSystem.dockedFleets).ToList();
            foreach (string side in new[] { "leftPlayerFleetList", "rightPlayerFleetList" })
            {
                List<GameObject> sideForces = forces.Where(f => (Game.level1.getPlayersRelationship("player", f.owner) == "allies") == (side == "leftPlayerFleetList")).ToList();
                List<InterfaceObject> rows = ((InterfaceScrollPanel)Game.mainInterface.battleMenu.interfaceObjects.Single(o => o.name == side)).storagePanel.interfaceObjects;
                Assert.NotEmpty(sideForces);
                Assert.Equal(sideForces.Select(f => f.owner), rows.Select(r => r.interfaceObjects.Single(c => c.name == "battleForceOwner").objectText));
            }

            QuitToMainMenu();
        }

        [Fact]
        public void CruiserShipyardLaysItsLightsOutThreeARow()
        {
            StartSkirmish();
            List<Weapon> lights = null;
            fixture.Run(() =>
            {
                ModuleCruiserShipyard yard = new ModuleCruiserShipyard();
                yard.owner = "player";
                yard.currentSystem = Owned("player", "mcs").currentSystem;
                yard.Initialize(Game, Game.Content, Game.GraphicsDevice, Vector3.Zero, Vector3.Zero, 0);
                yard.Update(Game.time);
                lights = yard.Weapons.Where(w => w.typeOfObject == "cruiserShipyardLights1").ToList();
            });
            QuitToMainMenu();
            // 54 lights, three a row (X offsets -3000, 0, 3000), rows numbered from 1.
            Assert.Equal(54, lights.Count);
            for (int k = 0; k < lights.Count; k++)
            {
                Assert.Equal((k % 3 - 1) * 3000f, lights[k].wOffset.X, 2);
                Assert.Equal(1.75f - (1 + k / 3) * 0.075f, lights[k].wSize.X, 4);
            }
        }

        [Fact]
        public void ComputerOpponentBuildsItsBase()
        {
            StartSkirmish();
            PlayerData enemy = Game.level1.players.Single(p => p.subSystemAI != null && p.factionName != "neutral");
            float credits = enemy.credits + enemy.metal;
            // It deploys its construction ship, then builds and spends: some 12 s of game time,
            // which follows the clock, so a fast machine takes more frames for it.
            FramesUntil(() => Owned(enemy.factionName, "CommandCenter") != null && Game.ActiveObjects.Count(o => o.owner == enemy.factionName) > 2, 1500);
            Assert.True(enemy.credits + enemy.metal < credits);
            QuitToMainMenu();
        }

        [Fact]
        public void SaveAndLoadFromThePauseMenu()
        {
            StartSkirmish();
            SaveFromPauseMenu();
            Assert.Contains(Game.GetSaveSkirmishList(Container), n => n.StartsWith("jobs-map1-"));
            Press(1, Keys.Escape);
            fixture.Click("Pause", "LoadingButton");
            Assert.Equal(21, Game.mainInterface.type);
            PickSave();
            fixture.Click("GameLoadingMenu", "LoadGame");
            Assert.Equal(5, Game.mainInterface.type);
            Assert.Equal("map1", Game.level1.levelMapName);
            Assert.NotNull(Owned("player", "mcs"));
            QuitToMainMenu();
        }

        [Fact]
        public void LoadASkirmishFromTheMainMenu()
        {
            StartSkirmish();
            SaveFromPauseMenu();
            QuitToMainMenu();
            fixture.Click("MainMenu", "LoadGame");
            Assert.Equal(26, Game.mainInterface.type);
            PickSave();
            fixture.Click("MainLoadingMenu", "LoadGame");
            Assert.Equal(5, Game.mainInterface.type);
            Assert.Equal(1, Game.gamestate);
            Assert.Equal("map1", Game.level1.levelMapName);
            Assert.NotNull(Owned("player", "mcs"));
            fixture.Frames(5);
            QuitToMainMenu();
        }

        /// <summary>
        /// The match a save gives back: players' money and every object, by id. A scrap spawner's
        /// wormhole is left out: the spawner makes it on its first update, so a load makes it anew.
        /// </summary>
        private string MatchState()
        {
            string state = Game.level1.levelMapName + " " + Game.level1.levelTime.ToString("0.0") + "\n";
            foreach (PlayerData p in Game.level1.players)
            {
                state += p.factionName + " team " + p.team + " " + p.credits + "/" + p.metal + "\n";
            }
            foreach (GameObject o in Game.ActiveObjects.Where(o => o.typeOfObject != "wormholeScrap").OrderBy(o => o.id))
            {
                state += o.id + " " + o.owner + " " + o.typeOfObject + " " + o.currentHealth.ToString("0") + " " + Vector3.Round(o.position / 10) + "\n";
            }
            return state;
        }

        [Fact]
        public void SkirmishSaveThenLoadGivesBackTheSameMatch()
        {
            StartSkirmish();
            fixture.Frames(30);
            Press(1, Keys.Escape);
            string saved = null;
            fixture.Run(() =>
            {
                saved = MatchState();
                Game.SaveSkirmish("RoundTrip", Container, false);
            });
            fixture.Click("Pause", "BackToMain");
            fixture.Frames(20);
            Press(1, Keys.Escape);
            Assert.NotEqual(saved, MatchState());
            string loaded = null;
            fixture.Run(() =>
            {
                Game.LoadSkirmish(Game.GetSaveSkirmishList(Container).Single(n => n.StartsWith("RoundTrip-")), Container);
                loaded = MatchState();
            });
            // Back to the main menu first, so a difference leaves no match running.
            fixture.Click("Pause", "Quit");
            fixture.Click("GameOver", "BackToMain");
            Assert.Equal(1, Game.mainInterface.type);
            Assert.Equal(saved, loaded);
        }

        [Fact]
        public void BaseOptionsPanelHidesWhileAMovableUnitIsSelected()
        {
            StartSkirmish();
            fixture.Frames(1);
            Assert.True(Game.mainInterface.unitsBaseOptionsPanel.visible);
            Press(1, Keys.V);
            Assert.Equal(new List<int> { Owned("player", "mcs").id }, Game.selectedObjects);
            Assert.False(Game.mainInterface.unitsBaseOptionsPanel.visible);
            QuitToMainMenu();
        }

        [Fact]
        public void AStrongerMovingUnitPushesAWeakerOneAndNotTheOtherWayRound()
        {
            StartSkirmish();
            Unit stronger = (Unit)Owned("player", "mcs");
            GameObject weaker = Owned(Game.level1.players.Single(p => p.subSystemAI != null && p.factionName != "neutral").factionName, "mcs");
            int strongPushes = 0;
            int weakPushes = 0;
            fixture.Run(() =>
            {
                // A cruiser's strength against the default 1, the pusher moving under an order.
                stronger.pushStrength = 10;
                weaker.modelRadius = stronger.modelRadius;
                weaker.destination = weaker.position;
                stronger.moving = true;
                stronger.moveOrders.Add(new MoveOrder { destination = weaker.position });
                stronger.pushUnitAway(stronger, weaker, 1.0f);
                strongPushes = weaker.buffs.Count(b => b.type == "pushEffect");
                weaker.moving = true;
                weaker.moveOrders.Add(new MoveOrder { destination = stronger.position });
                stronger.destination = stronger.position;
                stronger.pushUnitAway(weaker, stronger, 1.0f);
                weakPushes = stronger.buffs.Count(b => b.type == "pushEffect");
            });
            QuitToMainMenu();
            Assert.Equal(1, strongPushes);
            Assert.Equal(0, weakPushes);
        }

        [Fact]
        public void SuperLaserRingWaitsItsChargeTimeBeforeSpinningUp()
        {
            StartSkirmish();
            float ringSpeed = -1;
            fixture.Run(() =>
            {
                ModuleSuperLaser module = new ModuleSuperLaser { owner = "player" };
                module.Initialize(Game, Game.Content, Game.GraphicsDevice, Vector3.Zero, Vector3.Zero, Game.FindNextNewIndex());
                SuperLaserWeapon weapon = module.Weapons.OfType<SuperLaserWeapon>().Single();
                // The rings spin up 0, 0.5 and 1 s into a shot, the weapon's own ring at 1.5 s.
                weapon.superLaserFiring = true;
                weapon.Update(new AdjustedGameTime { ElapsedGameTime = TimeSpan.FromSeconds(0.5) });
                ringSpeed = weapon.ringSpeed;
            });
            QuitToMainMenu();
            Assert.Equal(0, ringSpeed);
        }
    }
}
