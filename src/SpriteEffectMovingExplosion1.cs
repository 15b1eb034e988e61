/*
 * Sets up a moving-texture sprite effect of expansion type 2 that lasts 800 and starts fading at
 * 200. It is tinted green, or a random light color when upgraded, and otherwise leaves update and
 * draw to SpriteEffect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class SpriteEffectMovingExplosion1 : SpriteEffect
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            typeOfObject = "SpriteEffectMovingExplosion1";
            typeOfExpansion = 2;
            hasSound = false;

            currentLife = 0;
            lifespan = 800;



            objectModel = game1.Content.Load<Model>("M\\P\\testParticle1");
            // This second load replaces the model loaded on the line above as the effect's model.
            objectModel = content.Load<Model>("M\\P\\UnionCruiserShipyardL2");


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 10f;

            // Overrides the 10 set just above, so the size left in place is 1.
            size = 1f;
            reColor = true;
            color = new Vector3(0, 255, 0);

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                System.Random rand = new System.Random(game.RandomSeed());
                // Each channel is rand.Next(40, 100) / 100, so it runs from 0.40 to 0.99, unlike
                // the 0 to 255 green set above.
                color = new Vector3((float)rand.Next(40, 100) / 100f, (float)rand.Next(40, 100) / 100f, (float)rand.Next(40, 100) / 100f);
            }

            // This second base call runs after the color is chosen; the fade, explode and texture
            // fields below are assigned only after it.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            fadeStart = lifespan*0.25f;

            explodeRate = 30;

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
