using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Circle that a mission trigger lays on the map to show an area (TriggerResultDisplayAreaMarker).
    /// It is drawn in its colour (0-255 per channel) at objectAlpla, pulsing when markerBlinks is set,
    /// and also shows as a ring on the minimap.
    /// </summary>
    public class AreaMarker : GameObject
    {
        /// <summary>
        /// Blink phase in seconds; the ring pulses once a second.
        /// </summary>
        public float blinkTimer = 0;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;
            typeOfObject = "areaMarker";
            objectModel = content.Load<Model>("M\\markerCircle");

            size = 1000;
            maxHealth = 100;
            currentHealth = 100;
            isSelectable = false;
            modelRadius = 3000;
            selectionSize = 0.1f;
            healthBarSize = 0f;

            visible = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            blinkTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            if (blinkTimer > 1)
            {
                blinkTimer = 0;
            }
            float alpha = objectAlpla;
            if (markerBlinks)
            {
                // Fades in and out once a second, between a quarter and the full alpha.
                alpha *= 0.25f + 0.75f * (float)Math.Abs(Math.Sin(blinkTimer * Math.PI));
            }

            graphicsDevice.BlendState = BlendState.AlphaBlend;
            // Depth is disabled, so the circle draws over geometry regardless of distance.
            graphicsDevice.DepthStencilState = DepthStencilState.None;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.DiffuseColor = color / 255;
                    effect.Alpha = alpha;
                    effect.World = transforms[mesh.ParentBone.Index] *
                                Matrix.CreateScale(size * displayScale) *
                                Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                                Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
        }
    }
}
