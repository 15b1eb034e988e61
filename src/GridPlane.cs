/*
 * Draws a flat grid model centred on a point, scaled from a radius and blended with alpha.
 * Initialize records the level, the centre and the scale, and builds a four-vertex square in the
 * XZ plane with upward normals. Draw renders objectModel, which Initialize doesn't load, so it
 * must be set before Draw is called.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier {
	public class GridPlane {
		public VertexPositionNormalTexture[] squareVertices;
		public Model objectModel;
		public int levelNum;
		Vector3 pos;
		float scale;

		public void Initialize(ContentManager content, GraphicsDevice graphicsDevice, Vector3 position,float rotation,float radius,int textureNumber,int levelNumber) {
			levelNum = levelNumber;
			pos = position;
			// Scale is linear in radius: radius 100000 gives 500, and 50000 gives 250.
			scale = 500 * (radius/100000);

			// Corners sit at X plus or minus radius and Z plus or minus radius around the centre,
			// all at the centre's height.
			Vector3 TopLeftFront = new Vector3(position.X + radius, position.Y, position.Z + (-radius) + (0));
			Vector3 TopRightFront = new Vector3(position.X + radius, position.Y, position.Z + (radius) + (0));
			Vector3 BottomLeftFront = new Vector3(position.X + -radius, position.Y, position.Z + (-radius) + (0));
			Vector3 BottomRightFront = new Vector3(position.X + -radius, position.Y, position.Z + (radius) + (0));

			Vector3 frontNormal = new Vector3(0, 1, 0);
			Vector3 normTopRight = new Vector3(0, 1, 0);
			Vector3 normBottomLeft = new Vector3(0, 1, 0);
			Vector3 normBottomRight = new Vector3(0, 1, 0);

			Vector2 LU = new Vector2(0, 0);
			Vector2 RU = new Vector2(1, 0);
			Vector2 LD = new Vector2(0, 1);
			Vector2 RD = new Vector2(1, 1);

			squareVertices = new VertexPositionNormalTexture[4];
			squareVertices[0] = new VertexPositionNormalTexture(TopLeftFront, frontNormal, LU);
			squareVertices[1] = new VertexPositionNormalTexture(TopRightFront, normTopRight, LD);
			squareVertices[2] = new VertexPositionNormalTexture(BottomLeftFront, normBottomLeft, RU);
			squareVertices[3] = new VertexPositionNormalTexture(BottomRightFront, normBottomRight, RD);
		}

		/// <summary>
		/// Applies BlendState.AlphaBlend and read-only depth, so the grid is depth tested but
		/// writes no depth. When drawing finishes, depth returns to Default but blending is left
		/// Additive for whatever is drawn next.
		/// </summary>
		public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, float gridTransparency) {
			BlendState bs = new BlendState();
			bs.ColorSourceBlend = Blend.SourceColor;
			bs.ColorDestinationBlend = Blend.One;
			bs.AlphaSourceBlend = Blend.SourceAlpha;
			bs.AlphaDestinationBlend = Blend.One;
			bs.ColorBlendFunction = BlendFunction.Add;
			bs = BlendState.AlphaBlend;
			graphicsDevice.BlendState = bs;

			DepthStencilState dss = new DepthStencilState();
			dss = DepthStencilState.DepthRead;
			graphicsDevice.DepthStencilState = dss;

			Matrix[] transforms = new Matrix[objectModel.Bones.Count];
			objectModel.CopyAbsoluteBoneTransformsTo(transforms);
			foreach(ModelMesh mesh in objectModel.Meshes) {
				foreach(BasicEffect currentEffect in mesh.Effects) {
					// Only 1 and 0.5 change the alpha; any other value leaves each effect's
					// current alpha in place.
					if(gridTransparency==1){
						currentEffect.Alpha=0.75f;
					}
					if(gridTransparency==0.5){
						currentEffect.Alpha=0.25f;
					}
                    // Scales X and Z only, keeping the grid flat, and then moves it to the stored
                    // centre.
                    currentEffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(scale, 1, scale) * Matrix.CreateRotationX(0) * Matrix.CreateRotationY(0) * Matrix.CreateRotationZ(0) * Matrix.CreateTranslation(pos);
					currentEffect.View=View;
					currentEffect.Projection=Projection;
					Vector3.Transform(pos,currentEffect.World);
                }
				mesh.Draw();
			}
			dss = new DepthStencilState();
			dss = DepthStencilState.Default;
			graphicsDevice.DepthStencilState = dss;
			graphicsDevice.BlendState = BlendState.Additive;
		}
	}
}
