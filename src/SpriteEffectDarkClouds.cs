using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Dark drifting smoke puff (the clouds model in a dark tint), drawn alpha blended with depth
    /// testing off.
    /// </summary>
    public class SpriteEffectDarkClouds : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectDarkClouds";
            hasSound = false;
            currentLife = 0;
            lifespan = 2000f;

            // Like the clouds, the smoke draws over scene geometry without depth testing.
            depthStateType = DepthStencilState.None;

            objectModel = game1.Content.Load<Model>("M\\P\\clouds1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 1.0f;
            reColor = true;
            color = new Vector3(40, 40, 40);
            baseEffectVolume = 0.5f;

            // Upgraded effects get a random tint, each channel from 0.40 to 0.99.
            if (isUpgraded)
            {
                Random rnd = new Random(game.RandomSeed());
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            usesAlphaBlend = true;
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
