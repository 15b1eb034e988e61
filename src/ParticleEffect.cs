/*
 * Draws a single camera-facing textured quad, a particle billboard, through a custom shader
 * effect. Initialize must run first: it loads the texture and effect, binds the texture and builds
 * the index buffer plus an initial flat vertex buffer. Each frame, Update rebuilds the four
 * vertices around pos so they face the camera, recomputes world_matrix and pushes size, explosion
 * and color values to the shader. Draw then renders the two triangles with additive-style blending
 * and depth testing off, and afterwards resets the device's depth and blend states.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace EmpyreanFrontier
{
    public class ParticleEffect
    {
        public VertexDeclaration squareVertexDeclaration;
        public VertexPositionNormalTexture[] squareVertices;
        public VertexBuffer vertexBuffer;
        public IndexBuffer indexBuffer;
        public short[] squareIndices;
        public Effect effect;
        public Texture2D effectTexture;
        public EffectTechnique technique;

        public double frame;
        public float currentLife, lifespan;

        /// <summary>
        /// Built in Update as scale, then rotation, then translation to pos; Draw combines it with
        /// the view and projection matrices.
        /// </summary>
        public Matrix world_matrix;
        public float counter;
        public double counter2;
        /// <summary>
        /// While true, Update advances counter each frame and sends it to the shader; the flag
        /// clears itself once counter passes 30.
        /// </summary>
        public bool explode = false;

        public float mass;
        public Vector3 pos;
        public Vector3 cameraPosition;

        /// <summary>
        /// Multiplies elapsed milliseconds when counter is advanced during an explosion.
        /// </summary>
        public float explodeRate;

        
        /// <summary>
        /// The same radius sets both mass and the flat quad's half-width on the XZ plane at height
        /// position.Y. The shader must expose "CloudTexture", and the other parameter names used by
        /// Update and Draw, or the indexer lookups return nothing to call SetValue on.
        /// </summary>
        public virtual void Initialize(ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float radius, int textureNumber)
        {
            effectRadius = radius;
            mass = radius;


                pos = position;

                effectAlpha = 1;
                currentLife = 0f;
                lifespan = 1f;
                if (textureNumber == 0)
                {
                    effectTexture = content.Load<Texture2D>(@"T\Clouds");
                }
                else
                {
                    effectTexture = content.Load<Texture2D>(@"T\Clouds");
                }

                Vector3 v1 = new Vector3(radius, position.Y, -radius),
                        v2 = new Vector3(radius, position.Y, radius),
                        v3 = new Vector3(-radius, position.Y, -radius),
                        v4 = new Vector3(-radius, position.Y, radius);


                Vector3 n1 = new Vector3(0.0f, 1.0f, 0.0f),
                        n2 = new Vector3(0.0f, 1.0f, 0.0f),
                        n3 = new Vector3(0.0f, 1.0f, 0.0f),
                        n4 = new Vector3(0.0f, 1.0f, 0.0f);


                Vector2 uv1 = new Vector2(0, 0),
                        uv2 = new Vector2(1, 0),
                        uv3 = new Vector2(0, 1),
                        uv4 = new Vector2(1, 1);


                squareVertices = new VertexPositionNormalTexture[4];
                squareVertices[0] = new VertexPositionNormalTexture(v1, n1, uv1);
                // Vertex 1 gets uv (0,1) and vertex 2 gets (1,0), so the UVs match the corner
                // layout that Update builds.
                squareVertices[1] = new VertexPositionNormalTexture(v2, n2, uv3);
                squareVertices[2] = new VertexPositionNormalTexture(v3, n3, uv2);
                squareVertices[3] = new VertexPositionNormalTexture(v4, n4, uv4);

                vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormalTexture), squareVertices.Length, BufferUsage.None);
                vertexBuffer.SetData(squareVertices);


                // Two triangles that share the edge between vertices 1 and 2 cover the quad with
                // six 16-bit indices.
                squareIndices = new short[] { 0, 1, 2, 1, 3, 2 };

                

                indexBuffer = new IndexBuffer(graphicsDevice, IndexElementSize.SixteenBits, squareIndices.Length, BufferUsage.None);
                indexBuffer.SetData(squareIndices);

                effect = content.Load<Effect>(@"Effects\StarEffect");
                technique = effect.Techniques["technique1"];

                effect.Parameters["CloudTexture"].SetValue(effectTexture);
           
            

        }

        public float effectRadius;
       public float effectAlpha;
        
        /// <summary>
        /// effectRadius is doubled here and halved after the vertices are built, so its stored
        /// value does not change between calls. While the vertices are built, each corner lies
        /// 2×effectRadius from pos along each screen axis: a radius of 5 gives a quad 20 units
        /// wide.
        /// </summary>
        public virtual void Update(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice,Vector3 cameraPos,Vector3 color)
        {
            effectRadius *= 2;
            mass = 0;
            cameraPosition = cameraPos;
            currentLife += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // counter2 climbs by elapsed seconds while it is under 0.01 and then drops by a random
            // amount of up to 0.01, so it stays near 0.01.
            if (counter2 < 0.01) { counter2 += 1 * gameTime.ElapsedGameTime.TotalSeconds; }
            else
            {
                Random rd = new Random();
                double rand = rd.NextDouble();
                counter2 -= 0.01 * rand;
            }

            vertexBuffer.Dispose();

            Vector3 x = new Vector3(0, 1, 0);
            Vector3 Xpos = new Vector3(1, 0, 0);
            Vector3 Xneg = new Vector3(-1, 0, 0);
            Vector3 Zpos = new Vector3(0, 0, 1);
            Vector3 Zneg = new Vector3(0, 0, -1);


            // The view direction must not be vertical; if the camera is straight above or below
            // pos, the cross product with verticalUp is zero and normalizing it gives NaN
            // components.
            Vector3 lookingAt = pos - cameraPos;
            float distance = lookingAt.Length();
            lookingAt = Vector3.Normalize(lookingAt);
            Vector3 verticalUp = new Vector3(0, 1, 0);


            Vector3 parallelToScreen = Vector3.Cross(lookingAt, verticalUp);
            parallelToScreen = Vector3.Normalize(parallelToScreen);
            // Crossing the view direction with the horizontal screen axis gives the quad's
            // vertical axis, so the two axes and the view direction are mutually perpendicular.
            Vector3 perpendicularToEverything = Vector3.Cross(lookingAt, parallelToScreen);
            perpendicularToEverything = Vector3.Normalize(perpendicularToEverything);

            float z = Vector3.Dot(verticalUp, perpendicularToEverything);
            float w = Vector3.Dot(Xpos, parallelToScreen);


            parallelToScreen = Vector3.Multiply(parallelToScreen, effectRadius);
            perpendicularToEverything = Vector3.Multiply(perpendicularToEverything, effectRadius);


            Vector3 v1 = new Vector3(effectRadius, pos.Y, -effectRadius),
            v2 = new Vector3(effectRadius, pos.Y, effectRadius),
            v3 = new Vector3(-effectRadius, pos.Y, -effectRadius),
            v4 = new Vector3(-effectRadius, pos.Y, effectRadius);
            // The corners start from pos shifted left by one axis step and up by one, then step
            // twice along each axis. v1 is one corner, v3 lies across from it horizontally, v2
            // lies below it and v4 is diagonally opposite.
            v1 = new Vector3(pos.X, pos.Y, pos.Z);
            v1 -= parallelToScreen; v1 += perpendicularToEverything;
            v3 = v1 + parallelToScreen + parallelToScreen;
            v2 = v1 - perpendicularToEverything - perpendicularToEverything;
            v4 = v2 + parallelToScreen + parallelToScreen;

            Vector3 n1 = new Vector3(0.0f, 1.0f, 0.0f),
                    n2 = new Vector3(0.0f, 1.0f, 0.0f),
                    n3 = new Vector3(0.0f, 1.0f, 0.0f),
                    n4 = new Vector3(0.0f, 1.0f, 0.0f);


            Vector2 uv1 = new Vector2(0, 0),
                    uv2 = new Vector2(1, 0),
                    uv3 = new Vector2(0, 1),
                    uv4 = new Vector2(1, 1);


            squareVertices = new VertexPositionNormalTexture[4];
            squareVertices[0] = new VertexPositionNormalTexture(v1, n1, uv1);
            squareVertices[1] = new VertexPositionNormalTexture(v2, n2, uv3);
            squareVertices[2] = new VertexPositionNormalTexture(v3, n3, uv2);
            squareVertices[3] = new VertexPositionNormalTexture(v4, n4, uv4);

            vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormalTexture), squareVertices.Length, BufferUsage.None);
            vertexBuffer.SetData(squareVertices);

            effectRadius /= 2;
            // The quad's plane normal is compared with straight down (0,-1,0). The acos of their
            // dot product gives the angle, and their cross product gives the axis used to build
            // rotationM.
            Plane plane = new Plane(squareVertices[0].Position, squareVertices[1].Position, squareVertices[2].Position);
            Vector3 Facing = new Vector3(0, -1, 0);
            Vector3 horFlatPos = plane.Normal;
            horFlatPos.Normalize();
            Matrix rotationM = Matrix.CreateRotationZ(0.0f);
            float theCos = Vector3.Dot(Facing, horFlatPos);
            float radAngle = (float)Math.Acos(theCos);
            Vector3 rotAxis = Vector3.Cross(Facing, horFlatPos);
            rotAxis.Normalize();
            rotationM = Matrix.CreateFromAxisAngle(rotAxis, radAngle);
            Quaternion bleh = new Quaternion();
            bleh = Quaternion.CreateFromAxisAngle(rotAxis, radAngle);
            // rotationM is multiplied by a matrix from a quaternion with the same axis and angle,
            // so the final rotation turns by twice radAngle.
            rotationM = rotationM * Matrix.CreateFromQuaternion(bleh);


            world_matrix = Matrix.CreateScale(1f) * rotationM * Matrix.CreateTranslation(pos);

            // size falls as the radius grows: a radius of 5 gives 12.5 / 5 = 2.5.
            effect.Parameters["size"].SetValue((12.5f) / (effectRadius));

            if (explode == true)
            {
                // Example: with an explodeRate of 0.01 and 16 ms frames, counter grows by 0.16 per
                // frame. When it passes 30, it resets to 10 and that 10 is what the shader
                // receives.
                counter += (float)gameTime.ElapsedGameTime.TotalMilliseconds * explodeRate;
                effect.Parameters["angle"].SetValue(counter);
                if (counter > 30) { explode = false; counter = 10; }
                effect.Parameters["explode"].SetValue(counter);
            }
            // The color vector's X, Y and Z components are sent as the red, green and blue shader
            // parameters.
            effect.Parameters["colorR"].SetValue(color.X);
            effect.Parameters["colorG"].SetValue(color.Y);
            effect.Parameters["colorB"].SetValue(color.Z);



        }

        public virtual void Draw( AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Source color is scaled by source alpha and added onto the destination, so
            // overlapping particles brighten each other and transparent texels add nothing.
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.One;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.One;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;
            DepthStencilState depth_state = new DepthStencilState();

            // Depth testing and writing are off, so quads neither hide each other nor are hidden
            // by scene geometry drawn earlier.
            depth_state = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depth_state;


            effect.Parameters["WorldViewProjection"].SetValue(world_matrix * View * Projection);
            effect.CurrentTechnique = technique;

            graphicsDevice.Indices = indexBuffer;
            graphicsDevice.SetVertexBuffer(vertexBuffer);

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                // Draws 2 triangles from the 6 indices over the 4 vertices.
                graphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 4, squareVertices.Length, 0, 2);

            }
            depth_state = new DepthStencilState();

            // After drawing, the depth state goes back to Default and the blend state is set to
            // the built-in Additive, which is not the blend in place before Draw ran.
            depth_state = DepthStencilState.Default;
            graphicsDevice.DepthStencilState = depth_state;
            graphicsDevice.BlendState = BlendState.Additive;
        }



    }
}
