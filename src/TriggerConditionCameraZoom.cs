using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when the camera has been zoomed out beyond zoomDistance (greaterThan) or in
    /// closer than it.
    /// </summary>
    [Serializable]
    public class TriggerConditionCameraZoom : TriggerCondition
    {
        public float zoomDistance;
        public bool greaterThan;

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                float distance = game.cameraZoom.Length();
                if ((greaterThan && distance > zoomDistance) || (!greaterThan && distance < zoomDistance))
                {
                    satisfied = true;
                    state = "satisfied";
                }
            }
        }
    }
}
