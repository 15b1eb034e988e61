using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The wave info panel showing the health of the boss units picked by
    /// triggerUpdateSelectedIDs, as a percentage of their summed maximum health.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayBossHP : TriggerResultDisplayWaveInfo
    {
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
            type = "dDisplayBossHP";
        }
        public override void Update(Game1 game)
        {
            // Without updateSelectedIDs the boss is picked once, the first time it is on the map.
            if (updateSelectedIDs || selectedIDs.Count == 0)
            {
                triggerUpdateSelectedIDs.selectedIDs.Clear();
                triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
            }
            float health = 0;
            float maxHealth = 0;
            for (int i = 0; i < selectedIDs.Count; i++)
            {
                int index = game.FindObjectWithIndex(selectedIDs[i]);
                if (index != -1)
                {
                    health += Math.Max(0, game.ActiveObjects[index].currentHealth);
                    maxHealth += game.ActiveObjects[index].maxHealth;
                }
            }
            base.Update(game);
            int textIndex = game.FindInterfaceWithIndex(textPanelID);
            if (textIndex != -1)
            {
                if (maxHealth > 0)
                {
                    game.TriggerInterfaceObjects[textIndex].objectText = ((int)(health / maxHealth * 100)).ToString() + "%";
                }
                else
                {
                    game.TriggerInterfaceObjects[textIndex].objectText = "0%";
                }
            }
        }
    }
}
