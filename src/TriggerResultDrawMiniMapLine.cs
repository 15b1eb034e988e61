using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Draws lines on the minimap from the first living unit in selectedIDs (for example a super
    /// laser's firing arc). Each initial ray is an offset (X, Y, Z) and an angle (W) relative to
    /// the unit; finalRays holds them placed on the unit, for MiniMap to draw, while the trigger
    /// runs.
    /// </summary>
    [Serializable]
    public class TriggerResultDrawMiniMapLine : TriggerResult
    {
        public List<Vector4> initialRays = new List<Vector4>();
        public List<Vector4> finalRays = new List<Vector4>();
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            type = "drawMiniMapLine";
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (updateSelectedIDs)
            {
                triggerUpdateSelectedIDs.selectedIDs.Clear();
                triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
            }
            finalRays.Clear();
            for (int i = 0; i < selectedIDs.Count; i++)
            {
                int index = game.FindObjectWithIndex(selectedIDs[i]);
                if (index != -1 && game.ActiveObjects[index].currentHealth > 0)
                {
                    GameObject unit = game.ActiveObjects[index];
                    for (int j = 0; j < initialRays.Count; j++)
                    {
                        finalRays.Add(new Vector4(unit.position.X + initialRays[j].X, unit.position.Y + initialRays[j].Y, unit.position.Z + initialRays[j].Z, unit.directionRadians.Y + initialRays[j].W));
                    }
                    break;
                }
            }
            base.Update(game);
        }
    }
}
