/*
 * On each Update, counts the active objects whose type equals unitType and whose health is above
 * zero, optionally only those owned by playerToMatch. It writes that number into the wave info
 * text panel after the base update. With displayMax, three matches and a maxEscapesAllowed of 10
 * show as "3 / 10".
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The wave info panel showing how many units of unitType (owned by playerToMatch when
    /// matchPlayer is set) are on the map, optionally out of maxEscapesAllowed.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayEnemyCount : TriggerResultDisplayWaveInfo
    {
        public string unitType = "";
        public bool matchPlayer;
        public string playerToMatch = "enemy1";
        public bool displayMax;

        public override void Init(Game1 game)
        {
            base.Init(game);
            type = "displayEnemyCount";
        }
        public override void Update(Game1 game)
        {
            int count = 0;
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                // Objects at zero or negative health are left out even while they are still in
                // ActiveObjects.
                if (game.ActiveObjects[i].typeOfObject == unitType && game.ActiveObjects[i].currentHealth > 0)
                {
                    if (!matchPlayer || game.ActiveObjects[i].owner == playerToMatch)
                    {
                        count++;
                    }
                }
            }
            base.Update(game);
            int index = game.FindInterfaceWithIndex(textPanelID);
            if (index != -1)
            {
                game.TriggerInterfaceObjects[index].objectText = count.ToString();
                if (displayMax)
                {
                    game.TriggerInterfaceObjects[index].objectText += " / " + maxEscapesAllowed.ToString();
                }
            }
        }
    }
}
