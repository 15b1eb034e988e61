using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A sprite effect whose main job is its sound. The sound is played when the effect
    /// explodes, and only if the sound controller accepts it into its capped list of sprite
    /// sounds (effects that always play, or have an importance above 0, are never refused).
    /// </summary>
    public class SpriteSoundEffect : SpriteEffect
    {
        public override void Initialize(Game1 game, ContentManager content, GraphicsDevice gDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            if (typeOfObject == "unknown")
            {
                typeOfObject = GetType().Name;
            }
            if (explodeSound != null)
            {
                hasSound = true;
            }

            base.Initialize(game, content, gDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void PlayExplodeSound()
        {
            if (explodeSound != null && game.soundController.AddSoundEffect(this))
            {
                base.PlayExplodeSound();
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
