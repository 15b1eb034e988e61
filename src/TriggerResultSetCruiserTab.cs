/*
 * Once, on its first update, picks one tab in the cruiser upgrade tabs of the unit panel. Update
 * hands the panel's top-level interface objects to SetTab, which walks the whole object tree
 * recursively and switches every matching tab panel it finds. The result marks itself satisfied
 * whether or not the unit panel existed, so when the panel is missing the tab is never set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Opens tab activeTabIndex (0 is the first) of the selected cruiser's upgrade tabs in the
    /// unit panel, to go with the section the camera shows.
    /// </summary>
    [Serializable]
    public class TriggerResultSetCruiserTab : TriggerResult
    {
        public int activeTabIndex;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (game.mainInterface.unitsPanel != null)
                {
                    SetTab(game.mainInterface.unitsPanel.interfaceObjects);
                }
                state = "satisfied";
            }
            base.Update(game);
        }

        private void SetTab(List<InterfaceObject> objects)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i].name == "upgradeTabs" && objects[i] is InterfaceTabPanel)
                {
                    InterfaceTabPanel tabPanel = (InterfaceTabPanel)objects[i];
                    // An index at or past the tab count leaves the panel as it is. A negative
                    // index passes this check, and then no tab is switched on.
                    if (activeTabIndex < tabPanel.tabButtons.Count)
                    {
                        for (int j = 0; j < tabPanel.tabButtons.Count; j++)
                        {
                            // Pressed, down and visible are set together for every tab, so exactly
                            // one tab stays active. For example, index 1 of 3 turns tab 1 on and
                            // tabs 0 and 2 off.
                            tabPanel.tabButtons[j].pressed = j == activeTabIndex;
                            tabPanel.tabButtons[j].buttonDown = j == activeTabIndex;
                            tabPanel.tabButtons[j].tabPanel.visible = j == activeTabIndex;
                        }
                    }
                }
                // The recursion also goes into each matched panel's own children, so nested
                // upgrade tab panels are switched as well.
                SetTab(objects[i].interfaceObjects);
            }
        }
    }
}
