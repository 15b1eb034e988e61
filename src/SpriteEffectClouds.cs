/*
 * Sets up a short-lived cloud sprite effect with no sound, no depth testing, a lifespan of 2000
 * and a cloud model, building on SpriteEffect. When isUpgraded is true it picks a random tint and
 * runs base initialization again; Update and Draw defer to the base class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
namespace EmpyreanFrontier
{
    public class SpriteEffectClouds : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectClouds";

            hasSound = false;

            depthStateType = DepthStencilState.None;

            currentLife = 0;
            lifespan = 2000;

            objectModel = game1.Content.Load<Model>("M\\P\\clouds1");
            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Assigned after the first base call, so any size that call leaves is overwritten with
            // 1.
            size = 1;

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random random2 = new Random(game.RandomSeed());

                // Next(40, 100) returns 40 to 99, so each channel lands in 0.40 to 0.99; a draw of
                // 73 gives 0.73.
                color = new Vector3(random2.Next(40, 100) / 100f, random2.Next(40, 100) / 100f, random2.Next(40, 100) / 100f);
            }

            // Runs base initialization a second time, now with size, volume and the optional tint
            // already assigned.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
