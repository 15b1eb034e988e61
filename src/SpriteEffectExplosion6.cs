/*
 * Sets up a short explosion sprite effect with the explosion1 model, a lifespan of 300 starting
 * from 0, size 3, half effect volume, a green color and 0.2 base alpha. Update and Draw pass
 * straight to SpriteEffect.
 */
#region using

using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace EmpyreanFrontier
{
    public class SpriteEffectExplosion6 : SpriteEffect
    {
        #region Initialization

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectExplosion6";
            hasSound = false;

            currentLife = 0.0f;
            lifespan = 300.0f;

            objectModel = game1.Content.Load<Model>("M\\P\\explosion1");

            // Type, lifespan and model are set before base.Initialize so they exist while it runs.
            // Size, volume, color and alpha are set after it, so these values hold once Initialize
            // returns, whatever the base assigned.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 3.0f;

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random rand = new Random(game.RandomSeed());
                color = new Vector3((float)(rand.Next(40, 100) / 100f), (float)(rand.Next(40, 100) / 100f), (float)(rand.Next(40, 100) / 100f));
            }
			color = new Vector3(0,255,0);
            baseAlpha = 0.2f;
        }

        #endregion

        #region Update

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        #endregion

        #region Drawing

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        #endregion
    }
}
