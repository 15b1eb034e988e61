/*
 * Sets up a short-lived, tinted sprite effect built on a glass model. Initialize fills the
 * inherited SpriteEffect fields and runs the base initializer, while Update and Draw hand straight
 * off to SpriteEffect. The effect has a lifespan of 800 and begins fading at a quarter of it. It
 * keeps no state of its own beyond the inherited fields set here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class SpriteEffectCCGlass1 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            typeOfObject = "SpriteEffectCCGlass1";

            typeOfExpansion = 2;
            hasSound = false;
            currentLife = 0f;
            lifespan = 800.0f;


            objectModel = game1.Content.Load<Model>("M\\P\\Glass\\ECC1GlassP");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 10.0f;


            size = 1.0f;

            reColor = true;
            // Green is the tint unless the upgrade branch below replaces it.
            color = new Vector3(0, 255, 0);

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random rnd = new Random(game.RandomSeed());
                // Each channel is rnd.Next(40, 100) / 100, giving 0.40 to 0.99. For example, a
                // draw of 73 gives 0.73. The seed comes from the game's RandomSeed.
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);

            }


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Set after both base.Initialize calls: 800 * 0.25 = 200, so fading starts at 200.
            fadeStart = lifespan * 0.25f;

            explodeRate = 30f;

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
