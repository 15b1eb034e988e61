/*
 * A moving-beam sprite effect with a scrolling texture. Initialize sets the model, timing, size
 * and volume, and gives upgraded effects a random colour before the base setup. After the base
 * setup it sets the fade start and expansion rate. Update and Draw only pass through to
 * SpriteEffect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class SpriteEffectMovingWave1 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectMovingWave1";
            typeOfExpansion = 0;
            hasSound = false;
            currentLife = 0;
            // Lifespan 800 also sets the fade start below.
            lifespan = 800;
            objectModel = game1.Content.Load<Model>("M\\P\\movingBeam1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 10;

            baseEffectVolume = 0.5f;
            
            if (isUpgraded)
            {
                Random rand = new Random(game.RandomSeed());
                // Next(40, 100) gives 40 to 99, so each channel lands between 0.40 and 0.99, which
                // avoids very dark colours.
                color = new Vector3(((float)rand.Next(40, 100) / 100), ((float)rand.Next(40, 100) / 100), ((float)rand.Next(40, 100) / 100));
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // 800 × 0.25 = 200, so fading starts a quarter of the way through the life.
            fadeStart = lifespan * 0.25f;
            explodeRate = 30;

            isMovingTexture = true;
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
