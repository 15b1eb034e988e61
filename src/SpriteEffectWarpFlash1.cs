/*
 * Warp flash sprite effect: loads its model, sets a 1000 lifespan, size 1.5 and volume 0.25, adds
 * an optional random tint, and leaves updating and drawing to SpriteEffect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class SpriteEffectWarpFlash1 : SpriteEffect
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {

            typeOfObject = "SpriteEffectWarpFlash1";
            hasSound = false;
            currentLife = 0;
            lifespan = 1000;
            // The model is loaded through game1.Content, not through the content parameter.
            objectModel = game1.Content.Load<Model>("M\\P\\warpFlash1");

            
            
            // base.Initialize runs before and after size, volume and colour are set, so the second
            // call sees them; a random tint puts each channel between 0.40 and 0.99.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 1.5f;

            baseEffectVolume = 0.25f;

            if (isUpgraded)
            {
                Random red = new Random(game.RandomSeed());
                color = new Vector3((float)red.Next(40, 100) / 100, (float)red.Next(40, 100) / 100, (float)red.Next(40, 100) / 100);



            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }



        public override void Update(AdjustedGameTime gameTime) {

            
            base.Update(gameTime);


        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {


            base.Draw(gameTime, graphicsDevice, View, Projection);



        }


    }




}
