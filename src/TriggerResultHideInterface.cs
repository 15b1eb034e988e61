/*
 * Trigger result that copies its hide flag onto the main interface, showing or hiding it.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultHideInterface : TriggerResult
    {
        //Inherits fields: type, state, finished, priority

        public bool hide; // hide/unhide interface?

        public override void Init(Game1 game)
        {
            base.Init(game);
        }

        public override void Update(Game1 game)
        {
            // Applied on every Update, and the result reports itself satisfied in the same call,
            // so a single update is enough for the change to take effect.
            game.mainInterface.hideInterface = hide;

            state = "satisfied";
            base.Update(game);
        }

        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
