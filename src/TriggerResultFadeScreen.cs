/*
 * Shows a viewport-sized panel textured with MM\\blackScreen and fades it from opaque to clear
 * over a countdown, then marks the trigger finished. Init creates the panel, adds it to
 * game.TriggerInterfaceObjects under a fresh index and keeps that index in fadeScreenID. Update
 * and Draw look the panel up by that index every frame and leave it alone when the lookup returns
 * -1, so Init must run before them.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultFadeScreen : TriggerResult
    {
        //Inherits fields: type, state, finished, priority

        public float timeRemaining = 10; // in seconds
        /// <summary>
        /// Divisor for the alpha ratio; with both values at 10 the fade starts fully opaque.
        /// </summary>
        public float maxTime = 10;
        public int fadeScreenID = -1;

        private Boolean blackScreen = true;

        public override void Init(Game1 game)
        {

            InterfacePanel interfacePanel2 = new InterfacePanel();
            interfacePanel2.Init("InitTutorial", "background", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 0.0f, 0.0f, 1.0f, 1.0f, "MM\\blackScreen", null, game.mainInterface.interfaceController);
            interfacePanel2.id = game.FindNextNewInterfaceIndex();
            fadeScreenID = interfacePanel2.id;
            game.TriggerInterfaceObjects.Add(interfacePanel2);
            type = "fadeScreen";

            base.Init(game);
        }

        public override void Update(Game1 game)
        {
            int targetInterface = game.FindInterfaceWithIndex(fadeScreenID);
            if (targetInterface != (-1))
            {
                // Alpha uses the time left before this frame's decrement. For example, 5 of 10
                // seconds left gives 0.5.
                game.TriggerInterfaceObjects[targetInterface].alpha = timeRemaining / maxTime;
            }

            if (timeRemaining > 0)
            {
                // Elapsed milliseconds are turned into seconds. The last step can push
                // timeRemaining below zero; the next Update clamps it to 0 and sets finished.
                timeRemaining -= (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000f;
            }
            else
            {
                timeRemaining = 0;
            }

            if (timeRemaining == 0)
            {
                finished = true;
            }

            base.Update(game);
        }

        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            int targetInterface = game.FindInterfaceWithIndex(fadeScreenID);
            
            if (targetInterface != (-1))
            {
                game.TriggerInterfaceObjects[targetInterface].Draw();
            }

            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
