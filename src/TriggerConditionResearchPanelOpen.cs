using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when the research panel is open (isOpen) or closed (isOpen false); with
    /// checkForTab the tier tab tabNumber must also be the one showing.
    /// </summary>
    [Serializable]
    public class TriggerConditionResearchPanelOpen : TriggerCondition
    {
        public bool isOpen = true;
        public bool checkForTab;
        public int tabNumber;

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                bool open = game.mainInterface.interfaceController.techScreenActive && game.mainInterface.name == "Game";
                if (open == isOpen)
                {
                    bool tabMatches = true;
                    if (checkForTab)
                    {
                        List<InterfaceTabButton> tabs = game.mainInterface.techPanel.buildingCommandsTabs.tabButtons;
                        tabMatches = tabNumber >= 1 && tabNumber <= tabs.Count && tabs[tabNumber - 1].buttonDown;
                    }
                    if (tabMatches)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
