using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Tower defense counter: the wave info panel showing how many enemy ships have escaped,
    /// that is gone through a tower defense portal into its fleet, out of maxEscapesAllowed.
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
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                if (game.ActiveObjects[i].typeOfObject == "TDPortal" && game.ActiveObjects[i].parentFleet != null)
                {
                    currentEscapes += game.ActiveObjects[i].parentFleet.containedObjectIDs.Count;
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
