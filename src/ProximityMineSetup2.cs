/*
 * Defines a non-collidable projectile drawn with the mineCircle model in a pale yellow, which
 * fades as time passes. Initialize sets its look and type before calling the Projectile base, and
 * Update lowers objectAlpla before running the base update on each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using BFC = Microsoft.Xna.Framework.Graphics.BlendFunction;
using BF = Microsoft.Xna.Framework.Graphics.Blend;
using Steamworks;

namespace EmpyreanFrontier
{
    public class ProximityMineSetup2 : Projectile
    {
        private float minePulseTimer = 0;
        private float minePulseTimerMax = 4.0f;

        /// <summary>
        /// Initializes the projectile. Loads the model
        /// and initializes variables.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1.0f;
            displaySize = size;
            // The colour and the hit colour are the same pale yellow, (1, 1, 0.66).
            color = new Vector3(1f, 1f, 0.66f);
            hitColor = new Vector3(1f, 1f, 0.66f);
            usesProjectileColor = true;
            displayShape = new Vector3(1f, 1f, 1f);
            projectileType = "proximityMineSetup2";
            
            objectModel = content.Load<Model>("M\\mineCircle");

            collidable = false;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            // Fades by 0.1 per second of elapsed time; for example, 4 seconds lowers it by 0.4.
            objectAlpla -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000 * 0.1f;
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            base.Draw(gameTime, graphicsDevice, View, Projection);

        }

    }

}
