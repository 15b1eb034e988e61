/*
 * Defines a projectile that hits multiple targets and whose fade and growth depend on whether it
 * collides. Initialize records the alpha the caller set beforehand as waveBaseAlpha, then fixes
 * size, damage and model before the base setup. Each Update recomputes alpha from currentLife over
 * lifespan and grows the shape by elapsed seconds before base.Update runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class WavePulse1 : Projectile
    {
        public float waveBaseAlpha;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation,
            int objectID)
        {

            // This must run before anything touches objectAlpla, because the caller's value from
            // before Initialize becomes the baseline for the non-collidable fade.
            waveBaseAlpha = objectAlpla;

            hitsMultipleTargets = true;
            size = 5f;
            displaySize = 4.5f;
            displayShape.X = 5.00f;
            damage = 5.0f;

            projectileType = "wavePulse";
            objectModel = game1.Content.Load<Model>("M\\P\\wavePulse1");

            hitColor = new Vector3(0.70f, 2, 0.7f);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // When not collidable, alpha climbs over the first third of lifespan to 2 ×
            // waveBaseAlpha, then drops at 3 × base³ per lifespan, and is halved at the end. For
            // example, base 0.5 peaks at 1, which halves to 0.5.
            if (collidable == false)
            {
                float maxAlpha = 0.33333f * waveBaseAlpha * 6f;

                if (currentLife < (lifespan / 3.0))
                {
                    objectAlpla = ((currentLife / (lifespan)) * waveBaseAlpha * 6f);

                }
                else
                {
                    objectAlpla = maxAlpha - (((currentLife - (lifespan / 3))) / (lifespan)) * waveBaseAlpha * waveBaseAlpha * waveBaseAlpha * 3f;
                }

                objectAlpla *= 0.5f;
            }
            else
            {
                objectAlpla = 1.0f - (currentLife / lifespan);
                objectAlpla *= 0.15f;
            }

            // Growth is per second of game time: collidable pulses stretch X by 2, while the
            // others widen Y and Z by 1.75 and size and displaySize by 2.5.
            if (collidable == true)
            {
                displayShape.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 2.00f;
            }
            else
            {
                displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.75f;
                displayShape.Z += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.75f;
                size += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 2.5f;
                displaySize += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 2.5f;
            }

            base.Update(gameTime);

        }

        /// <summary>
        /// Empty override, so the Projectile base Draw is not run for pulses.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }

}
