/*
 * Sets up a sprite effect of expansion type 1 from the shockwaveCircle model, with an 800
 * lifespan, size 10 and a fade starting at 200, and a random tint when upgraded. Update and draw
 * go straight to SpriteEffect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class SpriteEffectRingExplosion1 : SpriteEffect
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            typeOfObject = "SpriteEffectRingExplosion1";
            typeOfExpansion = 1;
            hasSound = false;

            currentLife = 0;
            lifespan = 800;

            
            objectModel = game1.Content.Load<Model>("M\\P\\shockwaveCircle");
                        
                        
              // The first base setup runs with the model, lifespan and expansion type above
              // already set.
              base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Set between the two base Initialize calls, so the second call already sees size 10.
            size = 10f;

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                System.Random rand = new System.Random(game.RandomSeed());
                // Each channel ranges from 0.40 to 0.99; this class sets no color when the effect
                // is not upgraded.
                color = new Vector3((float)rand.Next(40, 100) / 100f, (float)rand.Next(40, 100) / 100f, (float)rand.Next(40, 100) / 100f);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // A lifespan of 800 times 0.25 gives a fade start of 200.
            fadeStart = lifespan*0.25f;

            explodeRate = 30;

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
