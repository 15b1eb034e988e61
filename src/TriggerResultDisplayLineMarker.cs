using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Shows a line on the map from point1 to point2 while the trigger runs (for example a
    /// formation the player is asked to copy). It never finishes by itself.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayLineMarker : TriggerResult
    {
        public int markerID = -1;
        public Vector3 point1 = new Vector3(0, 0, 0);
        public Vector3 point2 = new Vector3(0, 0, 0);

        public override void Init(Game1 game)
        {
            type = "displayLineMarker";
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            // The marker is (re)made whenever it is missing, for example after a level reset.
            if (game.FindMarkerWithIndex(markerID) == -1)
            {
                LineMarker line = new LineMarker();
                line.owner = "player";
                line.Initialize(game, game.Content, game.GraphicsDevice, point1, Vector3.Zero, game.FindNextNewMarkerIndex());
                line.point1 = point1;
                line.point2 = point2;
                markerID = line.id;
                game.ActiveMarkers.Add(line);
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
