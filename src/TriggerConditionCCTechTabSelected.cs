/*
 * Finds the Command Center panel by searching the interface tree. The condition is satisfied when
 * the tab button at position tabSelected in the panel's building tab panel is down.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when the Command Center panel shows its tier tab tabSelected (1 is the first).
    /// </summary>
    [Serializable]
    public class TriggerConditionCCTechTabSelected : TriggerCondition
    {
        public int tabSelected;

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                UnitsCCPanel panel = FindPanel(game.mainInterface.interfaceObjects);
                if (panel != null && panel.buildingTabPanel != null)
                {
                    List<InterfaceTabButton> tabs = panel.buildingTabPanel.tabButtons;
                    // The range check keeps the 1-based number inside the list: tabSelected 2
                    // reads tabs[1], while 0 or a number above the tab count never satisfies.
                    if (tabSelected >= 1 && tabSelected <= tabs.Count && tabs[tabSelected - 1].buttonDown)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }

        /// <summary>
        /// This is a depth-first search: each object is tested before its children, and the first
        /// UnitsCCPanel found is returned. It returns null when there is none, and Update then
        /// keeps waiting.
        /// </summary>
        private UnitsCCPanel FindPanel(List<InterfaceObject> objects)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i] is UnitsCCPanel)
                {
                    return (UnitsCCPanel)objects[i];
                }
                UnitsCCPanel found = FindPanel(objects[i].interfaceObjects);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
