/*
 * Sets up an explosion whose only output is its sound, since Draw is empty. Initialize sets type,
 * lifetime and model and runs the SpriteSoundEffect initializer. It then loads the explosion sound
 * at 0.95 volume and may pick a random tint. The initializer runs a second time, now with
 * explodeSound set, so hasSound stays true. Playing goes through PlayExplodeSound, which needs the
 * sound controller to accept the effect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Explosion with sound, lasting 2000 by lifespan.
    /// </summary>
    public class SpriteSoundEffectExplosion2 : SpriteSoundEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteSoundEffectExplosion2";
            hasSound = true;
            currentLife = 0f;
            lifespan = 2000f;

            objectModel = game1.Content.Load<Model>("M\\P\\explosion1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 1.0f;

            // CreateInstance gives this effect its own instance, so overlapping explosions do not
            // share one playing sound.
            explodeSound = game1.Content.Load<SoundEffect>("Sounds\\SE\\explosion2").CreateInstance();

            baseEffectVolume = 0.95f;

            if (isUpgraded)
            {
                Random rnd = new Random(game.RandomSeed());
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
