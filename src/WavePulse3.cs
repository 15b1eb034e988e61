/*
 * Sets up a projectile that can hit several targets, with its size, damage, model and hit colour,
 * and keeps the alpha it starts with. Each Update then works out alpha from how much of the
 * lifespan is used and widens the pulse before the base projectile update runs. A collidable pulse
 * fades linearly and grows only along displayShape.X. One that is not collidable brightens, then
 * dims, and grows in displayShape Y and Z and in its size and displaySize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The super missile's wave pulse (drawn with the third wave texture): a widening pulse
    /// projectile whose alpha follows its age. It grows in different directions
    /// depending on whether it is collidable.
    /// </summary>
    public class WavePulse3 : Projectile
    {
        public float waveBaseAlpha;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // This is read before base.Initialize runs, so the base alpha is whatever objectAlpla
            // holds at this point, and both fade curves in Update scale from it.
            waveBaseAlpha = this.objectAlpla;

            hitsMultipleTargets = true;

            size = 5f;
            displaySize = 4.5f;

            displayShape.X = 5f;
            damage = 5;
            projectileType = "wavePulse3";
            objectModel = game1.Content.Load<Model>(@"M\P\wavePulse1");
            hitColor = new Vector3(0.7f, 2f, 0.7f);

            base.Initialize(game1, content, graphicsDevice,
            initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (this.collidable == false)
            {
                // Take t as currentLife / lifespan and b as waveBaseAlpha. Alpha rises as 8bt to
                // 2b at t = 0.25, then drops by 4b³(t - 0.25). For b = 0.5 that is 1.0 at the
                // quarter and 0.625 at the end, before the 0.4 factor.
                float middleAlpha = 0.25f * waveBaseAlpha * 8;

                if (currentLife < lifespan / 4)
                {
                    this.objectAlpla = currentLife / lifespan * waveBaseAlpha * 8;
                }
                else
                {
                    this.objectAlpla = middleAlpha - ((currentLife - lifespan / 4) / lifespan) * waveBaseAlpha * waveBaseAlpha * waveBaseAlpha * 4;
                }

                this.objectAlpla *= 0.4f;
            }
            else
            {
                // This fades linearly from 0.15 at birth to 0 when the lifespan is used up.
                this.objectAlpla = 1f - currentLife / lifespan;
                this.objectAlpla *= 0.15f;
            }


            if (this.collidable == true)
            {
                // Elapsed milliseconds over 1000 gives seconds, so each growth rate here is in
                // units per second.
                this.displayShape.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 2f;
            }
            else
            {
                this.displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.15f;
                this.displayShape.Z += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.15f;
                this.size += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.3f;
                this.displaySize += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000f) * 1.3f;
            }

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
        }
    }
}
