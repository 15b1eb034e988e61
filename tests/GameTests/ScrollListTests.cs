/*
 * Drives the skirmish map list and the load list through the shared game fixture, clicking with
 * the mouse as the interface receives it. The map half checks that a clicked row becomes the
 * selected item and that accepting it names the map in the skirmish panel. The load half writes
 * thirty empty saves, checks that each arrow moves the list by exactly one item height, and
 * deletes the files whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EmpyreanFrontier;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// Scroll lists driven with the mouse as Game1 feeds the interface: a click on a skirmish map
    /// row picks that map, and the load list's down arrow scrolls a list longer than its panel.
    /// </summary>
    [Collection("game")]
    public class ScrollListTests
    {
        private readonly GameFixture fixture;

        public ScrollListTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private Game1 Game
        {
            get { return fixture.Game; }
        }

        /// <summary>
        /// The search visits parents before their children and skips objects whose visible flag is
        /// off, so a hidden object of the same name is passed over. It gives null if nothing
        /// matches.
        /// </summary>
        private InterfaceObject Find(string name)
        {
            return All(Game.mainInterface.interfaceObjects).FirstOrDefault(o => o.name == name && o.visible);
        }

        private static IEnumerable<InterfaceObject> All(IEnumerable<InterfaceObject> list)
        {
            foreach (InterfaceObject o in list)
            {
                yield return o;
                foreach (InterfaceObject child in All(o.interfaceObjects))
                {
                    yield return child;
                }
            }
        }

        /// <summary>A left click at the object's centre once it is drawn: up, down, up.</summary>
        private void ClickOn(Func<InterfaceObject> find)
        {
            // This waits up to 30 frames for the object to exist and be drawn. After that the
            // click goes ahead anyway, and a still-missing object fails on the null inside Run.
            for (int i = 0; i < 30 && (find() == null || !find().isVisible); i++)
            {
                fixture.Frames(1);
            }
            fixture.Run(() =>
            {
                InterfaceObject b = find();
                // This is the centre of the object's screen rectangle. The three updates at that
                // point give button up, button down, button up, in that order.
                double x = (b.upperLeft.X + b.lowerRight.X) / 2;
                double y = (b.upperLeft.Y + b.lowerRight.Y) / 2;
                Game.mainInterface.Update(x, y, false, false);
                Game.mainInterface.Update(x, y, true, false);
                Game.mainInterface.Update(x, y, false, false);
            });
            fixture.Frames(1);
        }

        [Fact]
        public void RowClickSelectsTheRowAndArrowScrollsTheList()
        {
            fixture.Click("MainMenu", "Skirmish");
            ClickOn(() => Find("mapSetupToggle"));
            ClickOn(() => Find("systemMode1"));
            InterfaceScrollPanel maps = (InterfaceScrollPanel)Find("skirmishMapsPanel");
            // Rows are told apart by the text of their mapDataName child, and Single fails the
            // test if map2 is missing or listed twice.
            InterfaceObject map2 = maps.storagePanel.interfaceObjects.Single(r => r.interfaceObjects.Any(c => c.name == "mapDataName" && c.objectText == "map2"));
            Assert.NotSame(map2, maps.selectedItem);
            ClickOn(() => map2);
            Assert.Same(map2, maps.selectedItem);
            ClickOn(() => Find("mapAccept"));
            Assert.Equal("map2", Game.mainInterface.skirmishPanel.mapNamePanel.objectText);
            ClickOn(() => Find("BackToMain"));
            Assert.Equal(1, Game.mainInterface.type);

            // 30 saves at 0.05 of the panel each overflow the load list.
            string folder = Path.Combine(fixture.DataFolder, "EmpyreanFrontier", "EmpyreanFrontier", "Skirmish");
            // DataFolder is the fixture's XDG_DATA_HOME, and below it come the game's folder and
            // then the nested EmpyreanFrontier\Skirmish container folders.
            Directory.CreateDirectory(folder);
            List<string> files = Enumerable.Range(0, 30).Select(i => Path.Combine(folder, "scroll" + i + "-map1-0 0 1" + i % 10)).ToList();
            files.ForEach(f => File.WriteAllText(f, ""));
            try
            {
                fixture.Click("MainMenu", "LoadGame");
                Assert.Equal(26, Game.mainInterface.type);
                fixture.Frames(2);
                InterfaceScrollPanel list = Game.mainInterface.loadingMenu.loadGameScrollPanel;
                InterfaceObject first = list.storagePanel.interfaceObjects[0];
                Assert.True(list.minScrollPosition < 0);
                Assert.Equal(0, list.scrollPosition);
                Assert.False(list.storagePanel.interfaceObjects.Last().visible);
                ClickOn(() => list.downArrow);
                // One arrow click moves the list by exactly one item height, so the first row
                // leaves view and the second row's top sits at the panel's offset.
                Assert.Equal(-list.scrollItemHeight, list.scrollPosition, 4);
                Assert.False(first.visible);
                Assert.Equal(list.pixelOffset.Y, list.storagePanel.interfaceObjects[1].upperLeft.Y, 0);
                ClickOn(() => list.upArrow);
                Assert.Equal(0, list.scrollPosition, 4);
                ClickOn(() => Find("CancelLoad"));
                Assert.Equal(1, Game.mainInterface.type);
            }
            finally
            {
                // The saves are removed even when an assertion fails, so later tests sharing the
                // fixture's data folder do not see them.
                files.ForEach(File.Delete);
            }
        }
    }
}
