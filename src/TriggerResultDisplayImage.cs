using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Shows a panel that the mission loader has built and registered in TriggerInterfaceObjects
    /// (imagePanelID, with its skip button skipButtonID). It behaves like the message window: the
    /// message types out onto the panel, and the result ends on the skip button or when the time
    /// runs out. It builds no panels of its own.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayImage : TriggerResultDisplayMessagePanel
    {
        public int imagePanelID = -1;

        public TriggerResultDisplayImage()
        {
            type = "displayImage";
        }
        public override void Init(Game1 game)
        {
            type = "displayImage";
            hasInit = true;
        }
        public override void Update(Game1 game)
        {
            // The loader's panel stands in for the window's background panel.
            backgroundPanelID = imagePanelID;
            base.Update(game);
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            backgroundPanelID = imagePanelID;
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
