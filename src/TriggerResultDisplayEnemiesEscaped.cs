using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Tower defense counter: the wave info panel showing how many enemy ships have escaped,
    /// that is gone through a tower defense portal, out of maxEscapesAllowed.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayEnemiesEscaped : TriggerResultDisplayWaveInfo
    {
        public override void Init(Game1 game)
        {
            base.Init(game);
            type = "displayEnemiesEscaped";
        }
        public override void Update(Game1 game)
        {
            currentEscapes = 0;
            // An escaped ship has warped through a tower defense portal into system 0; a group
            // counts once, not per member.
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                GameObject unit = game.ActiveObjects[i];
                if (unit.fleetWarpTarget != null && unit.fleetWarpTarget.typeOfObject == "TDPortal" && unit.currentSystem.systemID == 0 && !unit.isInGroup)
                {
                    currentEscapes++;
                }
            }
            base.Update(game);
            int index = game.FindInterfaceWithIndex(textPanelID);
            if (index != -1)
            {
                game.TriggerInterfaceObjects[index].objectText = currentEscapes.ToString() + " / " + maxEscapesAllowed.ToString();
            }
        }
    }
}
