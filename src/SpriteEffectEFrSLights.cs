/*
 * Sets up the shipyard lights effect: a model with an 800 lifespan recoloured green, or randomly
 * tinted when upgraded, with the isMovingTexture and usesColorForSpeed flags set; Update and Draw
 * hand everything to SpriteEffect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class SpriteEffectEFrSLights : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectEFrSLights";
            typeOfExpansion = 2;
            hasSound = false;
            currentLife = 0;
            lifespan = 800;
            objectModel = content.Load<Model>("M\\P\\EmpireFrigateShipyardLights");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Only the second assignment survives, so size is 1 when base.Initialize runs again
            // below.
            size = 10;
            size = 1;
            reColor = true;
            color = new Vector3(0, 255, 0);
            baseEffectVolume = 0.5f;
            if (isUpgraded)
            {
                Random random = new Random(game.RandomSeed());
                color = new Vector3(((float)random.Next(40, 100)) / (100f), ((float)random.Next(40, 100)) / (100f), ((float)random.Next(40, 100)) / (100f));
            }
            // base.Initialize runs a second time once colour and volume are set; the fade and
            // texture settings that follow come after both calls, so with lifespan 800 fading
            // starts at 200.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            fadeStart = lifespan * 0.25f;
            explodeRate = 30.0f;
            isMovingTexture = true;
            usesColorForSpeed = true;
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
