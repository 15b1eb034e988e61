/*
 * Defines a selectable marker that loads an arrow model and draws it flat, additively blended and
 * over the rest of the scene. Initialize sets the object's stats around GameObject's own setup,
 * and Update defers wholly to the base class. Draw renders the model and, as it does so, refreshes
 * screenPosition and the shared visible flag from where the model's origin lands on screen, so an
 * off-screen marker stays hidden until it is drawn inside the view again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class FormationArrowMarker : GameObject
    {
        public int markerOwner;
        public int markerTarget;

        /// <summary>
        /// influenceRadius is set only after base.Initialize, so that value stands whatever the
        /// base call assigns.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;

            typeOfObject = "formationArrowMarker";
            objectModel = content.Load<Model>("M\\P\\arrowF");
            size = 100f;
            maxHealth = 100;
            currentHealth = 100;
            isSelectable = true;
            modelRadius = 3000;
            selectionSize = 0.1f;
            healthBarSize = 0f;
            visible = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            influenceRadius = 200000f;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState depth = new DepthStencilState();
            BlendState blendProperties = new BlendState();

            // Source alpha times the marker's colour is added onto what is already drawn, so the
            // arrow brightens the scene rather than covering it.
            blendProperties.ColorSourceBlend = Blend.SourceAlpha;
            blendProperties.ColorDestinationBlend = Blend.One;
            blendProperties.AlphaSourceBlend = Blend.SourceAlpha;
            blendProperties.AlphaDestinationBlend = Blend.One;
            blendProperties.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = blendProperties;

            depth = new DepthStencilState();
            // With no depth test or write, the arrow shows through anything in front of it and
            // hides nothing drawn later.
            depth = DepthStencilState.None;

            graphicsDevice.DepthStencilState = depth;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    if (effect.IsDisposed == false)
                    {
                        // Scale leaves Y at 1, so with size 100 the arrow is 100 times wider in X
                        // and Z but no thicker; it is then turned by directionRadians and moved to
                        // position.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(new Vector3(size, 1, size)) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                        effect.View = View;
                        effect.Projection = Projection;

                        //check for off-screen
                        Vector3 tempPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                        // The model origin, projected through the full world matrix, must land
                        // strictly inside the viewport for the mesh to be drawn; the edges
                        // themselves count as off-screen.
                        Vector3 centerT = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                        screenPosition.X = centerT.X;
                        screenPosition.Y = centerT.Y;
                        if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                        {
                            visible = true;
                        }
                        else
                        {
                            visible = false;
                            continue;
                        }
                    }
                    else
                    {
                        visible = false;
                        continue;
                    }
                }
                if (visible == true)
                {
                    mesh.Draw();
                }
            }
        }
        

    }
}
