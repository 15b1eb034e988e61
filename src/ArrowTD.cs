/*
 * Defines a selectable, unshielded object with 100 health and a large influence radius, drawn as a
 * translucent model. Initialize fills its stats before handing off to the base setup, and Update
 * only delegates to the base. Draw renders each mesh with a custom blend state and no depth test.
 * While doing so it projects the model origin to screen space and refreshes the visible flag from
 * where that point lands.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier{
	public class ArrowTD : GameObject{
		
              public int markerOwner;
			  public int markerTarget;

		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID){

			hasShields                                  = false;

			typeOfObject                                = "arrowTD";
			objectModel                                 = content.Load<Model>("M\\P\\arrowTD");
			size                                        = 100;				
			
			maxHealth									= 100;
			currentHealth								= 100;

			isSelectable									= true;
			
			modelRadius                                 = 3000;
			
			selectionSize								= .1f;
			healthBarSize								= 0f; 
			visible										= true;			


			// Stats above are assigned before the base call so the base setup sees them;
			// influenceRadius is assigned after it, so 200000 is the value left in place even if
			// the base call writes that field.
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			influenceRadius								= 200000;
		}

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
			DepthStencilState depthStencilState                     	= new DepthStencilState();
			BlendState blendState									= new BlendState();
					
					// The color result is source times source alpha plus zero times the
					// destination, so the model's pixels overwrite what is behind them, scaled by
					// their own alpha, instead of mixing with the background.
					blendState.ColorSourceBlend							= Blend.SourceAlpha;
					blendState.ColorDestinationBlend					= Blend.Zero;
					blendState.AlphaSourceBlend							= Blend.SourceAlpha;
					blendState.AlphaDestinationBlend					= Blend.Zero;
					blendState.ColorBlendFunction						= BlendFunction.Add;
					
				        graphicsDevice.BlendState                                   = blendState;

			depthStencilState                                  = new DepthStencilState();
				// With DepthStencilState.None the model neither tests nor writes depth, so whether
				// it appears in front of other geometry depends only on draw order.
				depthStencilState                                  = DepthStencilState.None;
				graphicsDevice.DepthStencilState                    = depthStencilState;
			Matrix[] boneTransforms                                     = new Matrix[objectModel.Bones.Count];

			objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

                     	      
              foreach (ModelMesh mesh in objectModel.Meshes)
              {
			foreach (BasicEffect effect in mesh.Effects)
			{
				effect.Alpha                            = .45f;
				// The world transform applies the bone transform, then uniform scale by size, then
				// yaw, pitch and roll from directionRadians (Y, X, Z), then translation to
				// position.
				effect.World                            = boneTransforms[mesh.ParentBone.Index] * 
					Matrix.CreateScale(size)* 
							Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)* 
								Matrix.CreateTranslation( new Vector3(position.X, position.Y, position.Z));

				effect.View                             = View;
				effect.Projection                       = Projection;

			Viewport viewport = graphicsDevice.Viewport;
				Vector3 projVec = viewport.Project(position, Projection, View, effect.World);

			Vector3 zero = Vector3.Zero;
viewport = graphicsDevice.Viewport;
// Projecting the model-space origin through World gives the screen pixel of the object's position,
// which fills screenPosition.
projVec = viewport.Project(zero, Projection, View, effect.World);

screenPosition.X = projVec.X;
screenPosition.Y = projVec.Y;


				// Visible only when strictly inside the viewport: on a 1280-wide viewport, X = 0
				// or X = 1280 counts as off-screen. The flag is recomputed for every effect, so
				// the last effect of the last mesh decides it.
				if(screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width 
					 && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
					visible = true;
				else
					visible = false;


			}
			
							// Each mesh is drawn once, after all of its effects have their alpha
							// and matrices set.
							mesh.Draw();
              }

			
		}
	}
}
