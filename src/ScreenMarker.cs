/*
 * Draws a marker model at a world position, with two vertical cylinders that show its height
 * against the visible solar system's layer spacing. Initialize loads the three models and stores
 * the Game1 reference that DrawCylinder uses, so it must run before either draw method. Update
 * advances a millisecond timer. Both draw methods turn on alpha blending and turn off depth
 * testing, so the marker shows through other geometry.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class ScreenMarker
    {
        public Model selectionCylinderUp;
        public Model selectionCylinderDown;

        public float size = 5.0f;
        public Model objectModel;
        
        public Vector3 color = new Vector3(1, 1, 1);
        
        public Vector3 position = Vector3.Zero;
        public Vector3 directionRadians = new Vector3(0, 0, 0);

        /// <summary>
        /// currentTime starts at -500 and Update adds elapsed milliseconds. Neither field is read
        /// in this class.
        /// </summary>
        public float maxTime = 500;
        public float currentTime = -500;

        /// <summary>
        /// Set by Initialize and dereferenced in DrawCylinder.
        /// </summary>
        Game1 game;

        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation)
        {
            objectModel = content.Load<Model>("M\\markerCircle");
            selectionCylinderUp = content.Load<Model>("M\\selectionCylinderUp1");
            selectionCylinderDown = content.Load<Model>("M\\selectionCylinderDown1");

            position = initPosition;
            game = game1;
        }

        public void Update(Game1 game1)
        {
            // Uses game1.time rather than the AdjustedGameTime passed to the draw methods.
            currentTime += (float)game1.time.ElapsedGameTime.TotalMilliseconds;
        }

        public virtual void DrawCylinder(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // An index of -1 means the visible system was not found, so nothing is drawn.
            if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) == -1)
            {
                return;
            }
            float layerSpacing = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].layerSpacing;
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);



            // Standard alpha blending: the source is weighted by its alpha and the destination by
            // one minus it.
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            blendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = blendState;

            DepthStencilState depthBufferState = new DepthStencilState();
            // DepthStencilState.None disables depth testing and writing, so the cylinders draw
            // over the scene.
            depthBufferState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthBufferState;


            foreach (ModelMesh mesh in selectionCylinderUp.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    // Alpha is set to 1 and then clamped, so the cylinders always end at 0.25.
                    effect.Alpha = 1;
                    if (effect.Alpha > 0.25f)
                    {
                        effect.Alpha = 0.25f;
                    }

                    float tempSize = 0.5f * size;
                    Vector3 tempVec = new Vector3(tempSize, tempSize, tempSize);
                    // The upward cylinder's height scale is 5 × (layerSpacing - Y) / layerSpacing.
                    // With spacing 1000 and Y 200 that is 4, times tempSize 2.5, giving 10. It
                    // reaches zero at Y = layerSpacing.
                    tempVec.Y *= 5 * ((layerSpacing - position.Y) / layerSpacing);
                    // Only yaw is applied, so the cylinders stay vertical.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(tempVec) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *
                    Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }

            foreach (ModelMesh mesh in selectionCylinderDown.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    
                    effect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                    effect.Alpha = 1;
                    if (effect.Alpha > 0.25f)
                    {
                        effect.Alpha = 0.25f;
                    }

                    float tempSize = 0.5f * size;
                    Vector3 tempVec = new Vector3(tempSize, tempSize, tempSize);
                    // The downward scale is 5 × (Y + layerSpacing) / layerSpacing. With spacing
                    // 1000 and Y 200 that is 6, times 2.5, giving 15. The two factors always add
                    // up to 10, so the combined cylinder length is constant.
                    tempVec.Y *= 5*((position.Y - (-layerSpacing)) / layerSpacing);
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(tempVec) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0) *
                    Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
        }

        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState depthBufferState = new DepthStencilState();


            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            blendState.ColorBlendFunction = BlendFunction.Add;

            // Same blend and depth setup as DrawCylinder, so the marker disc also draws over
            // everything.
            graphicsDevice.BlendState = blendState;
           
            depthBufferState = new DepthStencilState();
            depthBufferState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthBufferState;
            

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    
                    // Color.White's byte channels make each component 255, unlike the 1.0 used for
                    // the cylinders.
                    effect.DiffuseColor = new Vector3(Color.White.R, Color.White.G, Color.White.B);
                    effect.Alpha = 1;
                    // Uses uniform scale and full yaw, pitch and roll, unlike the yaw-only
                    // cylinders.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                        Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 projectedPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                }
                mesh.Draw();
            }
            

        }
    }
}
