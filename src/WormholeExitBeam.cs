/*
 * Defines a non-moving unit that is drawn as eight translucent copies of one beam model around its
 * position. Initialize sets the stats, loads the model, calls the base Initialize, and afterwards
 * sets movable to false. Draw switches to alpha blending with read-only depth and advances a spin
 * angle. For each copy it builds a world matrix, projects the model origin onto the screen to set
 * visible, and then draws the meshes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class WormholeExitBeam : Unit
    {
        /// <summary>
        /// This spin angle is in radians. Draw lowers it by elapsed seconds, so the copies turn at
        /// one radian per second while they are being drawn.
        /// </summary>
        float wormholeRotation;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            // The unit has no shields and deals no ram damage.
            hasShields = false;
            ramDamage = 0;
            typeOfObject = "wormholeExitBeam";

            if (owner == "player")
            {
                objectModel = content.Load<Model>("M\\P\\wormholeBeam");
            }
            else
            {
                objectModel = content.Load<Model>("M\\P\\wormholeBeam");
            }

            // A size of 500 is multiplied by displayScale inside the world matrix in Draw.
            size = 500;

           maxHealth = 10000;
            currentHealth = 10000;

            speed = 90;
            turningSpeed = .001f;
            isSelectable = true;
            
          

            // The model radius comes to 3000.
            modelRadius = 1500 * 2;
            selectionSize = 0.1f;
            healthBarSize = 1f;

            visible = true;

            isSelectable = true;

            // A range of zero gives this unit no reach.
            maxRange = 0;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Because this comes after base.Initialize, false is the value that holds once setup
            // is done.
            movable = false;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            var numberOfPassengers = containedObjectIDs.Count;

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState depthState = new DepthStencilState();
            BlendState staticState = new BlendState();
            // Alpha blending together with DepthRead tests depth but does not write it, so the
            // translucent copies overlap without hiding each other.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            depthState = new DepthStencilState();
            depthState = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = depthState;


            // The absolute bone transforms place each mesh relative to the model root before
            // scale, rotation and translation are applied.
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
           

			Vector3 offsetVector = new Vector3(0, 0, 0);
			// The angle decreases by the seconds elapsed each frame, so a 16 ms frame lowers it by
			// 0.016.
			wormholeRotation -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

			// For i 0 to 3, j is 0 to 3 and k is 0; for i 4 to 7, j is again 0 to 3 and k is 1.
			// For example, i = 6 gives a yaw offset of pi and a roll offset of pi.
			for (int i = 0; i < 8; i++)
			{
				int j = i;
				int k = 0;
				if (i >= 4)
				{
					j = j - 4;
					k = 1;
				}
					
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
					// Each copy draws at one third of objectAlpla.
					effect.Alpha = 0.333f * objectAlpla;

					effect.DiffuseColor = color;

                    // The transforms apply in this order: bone, then scale by size * displayScale,
                    // then yaw (spin plus j quarter turns), pitch, and roll (plus a quarter turn
                    // and k half turns), then a move to position plus offsetVector, which is zero
                    // here.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * displayScale) * Matrix.CreateFromYawPitchRoll(wormholeRotation + j * (float)Math.PI / 2, directionRadians.X, directionRadians.Z + MathHelper.PiOver2 + (k * MathHelper.Pi / 1)) * Matrix.CreateTranslation(position + offsetVector);
                    effect.View = View;
                    effect.Projection = Projection;

                    //Starting doorway stuff--------------------
                    Vector3 start = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);

                    Vector3 nearTarget = Vector3.Zero;


                    // Projecting the model-space origin through this world matrix gives the unit's
                    // screen point, and only its X and Y are kept.
                    Vector3 looksLike = graphicsDevice.Viewport.Project(nearTarget, Projection, View, effect.World);
                    screenPosition.X = looksLike.X;
                    screenPosition.Y = looksLike.Y;
                    //Ending doorway stuff------------------------

                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width &&
                        screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        // visible is true only when that point lies strictly inside the viewport.
                        // Every effect of every copy overwrites it, so the last one evaluated
                        // decides.
                        visible = true;
                    }
                    else
                    {
                        visible = false;
                    }


                }

                // Draw the mesh, using the effects set above.
                mesh.Draw();
                mesh.Draw();
            }
			}
        }
    }
}
