using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Shows an arrow on the map at position, turned by rotation and scaled by size, while the
    /// trigger runs. Like an area marker with infinite time, it never finishes by itself.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayArrowMarker : TriggerResult
    {
        public int markerID = -1;
        public Vector3 position = new Vector3(0, 0, 0);
        public Vector3 rotation = new Vector3(0, 0, 0);
        public float size = 100;

        public override void Init(Game1 game)
        {
            type = "displayArrowMarker";
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            // The marker is (re)made whenever it is missing, for example after a level reset.
            if (game.FindMarkerWithIndex(markerID) == -1)
            {
                ArrowTD arrow = new ArrowTD();
                arrow.owner = "player";
                arrow.Initialize(game, game.Content, game.GraphicsDevice, position, rotation, game.FindNextNewMarkerIndex());
                arrow.size = size;
                markerID = arrow.id;
                game.ActiveMarkers.Add(arrow);
            }
            base.Update(game);
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            if (state != "satisfied")
            {
                int index = game.FindMarkerWithIndex(markerID);
                if (index != -1)
                {
                    game.ActiveMarkers[index].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                }
            }
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
