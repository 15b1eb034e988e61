/*
 * Configures a silent flat-cone sprite effect with a lifespan of 800 and size 10. After the base
 * initializer has run, it sets the fade, expansion and texture-motion settings. Update and Draw
 * only forward to SpriteEffect, so all of its animation comes from the inherited fields assigned
 * here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class SpriteEffectFlatCone1 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            typeOfObject = "SpriteEffectFlatCone1";

            typeOfExpansion = 2;
            hasSound = false;
            currentLife = 0f;
            lifespan = 800.0f;


            objectModel = game1.Content.Load<Model>("M\\P\\flatCone1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 10.0f;
            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random rnd = new Random(game.RandomSeed());
                // Only upgraded effects get a random tint, with each channel 0.40 to 0.99 from
                // rnd.Next(40, 100) / 100.
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);

            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Assigned after the second base.Initialize call: 800 * 0.25 = 200, so fading starts
            // at 200.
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
