using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /*
     * This is our asteroid class.
     * Asteroids, harvestable resources in the resource fields.
     * 
     * Asteroids are GameObject types; their size is derived from their health.
     */
    class Asteroid : GameObject
    {
        //temporary color handling
        public Vector3 hotColor = new Vector3(.05f, .05f, .05f);
        /// <summary>
        /// Scales how quickly hotColor falls back to its 0.05 floor in Draw.
        /// </summary>
        public float coolingRate = 10.0f;

        public bool isHeated;

        /*
         * The initialize function - responsible for setting an object's
         * position, rotation, and other class references
         */
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
                            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // A fresh Random is seeded for each asteroid. If RandomSeed repeats a value, asteroids
            // share spin and direction.
            Random rand = new Random(game1.RandomSeed());


            objectModel = content.Load<Model>(@"M\Misc\asteroidLow");

            modelRadius = 2000;

            owner = "neutral";

            isSelectable = false;

            //set the type of object this is
            typeOfObject = "asteroid";

            //A leftover vestige from ye old code - useful to get right values on all axes
            directionRadians.X = rand.Next(0,360);
            directionRadians.Y = rand.Next(0, 360);
            directionRadians.Z = rand.Next(0, 360);

            asteroidRotationDir.X = rand.Next(-360, 360);
            asteroidRotationDir.Y = rand.Next(-360, 360);
            asteroidRotationDir.Z = rand.Next(-360, 360);

            // The rotation axis is normalised before scaling. The rare all-zero draw (each axis is
            // 0 with chance 1/720) leaves a zero vector, which Normalize turns into NaN.
            asteroidRotationDir.Normalize();

            // Size is the cube root of health, so the generator must set currentHealth before this
            // call. Example: 4750 health gives a size of about 16.8, and 12000 gives about 22.9.
            size = (float)Math.Pow((double)currentHealth, 0.333333f);

            // Spin speed is 1 to 1.99 divided by size, so larger asteroids turn more slowly.
            asteroidRotationDir = asteroidRotationDir * (rand.Next(100, 200) / 100.0f) * ((1.0f / size));

            // The base call comes last, so the base class sees the size and rotation already set.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /*
         * Update defers to the base object update.
         */
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (displayLowVersion == true)
            {
                // The billboard path skips cooling, so hotColor stays unchanged while an asteroid
                // is shown low-detail.
                objectBillboard.Draw(gameTime, graphicsDevice, View, Projection);
            }
            else
            {
                // The glow drawn this frame is the value from before this frame's cooling.
                ambientColor = hotColor;

                //cool the object's color over time
                hotColor.X -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000) * 2.75f * coolingRate;

                hotColor.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 30000) * 2.75f * coolingRate;

                // Both channels are clamped to the same 0.05 floor they start at.
                if (hotColor.X < .05f)
                    hotColor.X = .05f;

                if (hotColor.Y < .05f)
                    hotColor.Y = .05f;

                base.Draw(gameTime, graphicsDevice, View, Projection);
            }
        }
    }
}
