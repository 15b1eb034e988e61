/*
 * Builds and draws the background of a level: standalone background items, a layer of cloud and
 * nebula quads, instanced space platforms, and nebula clusters made of flat planes plus
 * camera-facing billboards. Initialize has to run first, since it creates the lists the Add
 * methods fill and loads the models, textures and effects the draw methods use. Each frame,
 * UpdateNebulaClusterList culls clusters against the view frustum, keeps the visible ones and
 * builds the billboard instance arrays. DrawNebulaClusters (reached through Draw) and
 * DrawBillboards/DrawBillboards2 then draw from that stored result. All instanced drawing goes
 * through four near-identical methods that share two growable dynamic vertex buffers, one holding
 * per-instance world matrices and one holding per-instance colors.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
	/// <summary>
	/// Holds the background content of one level and the GPU resources used to draw it. Most draw
	/// methods read state that an earlier call in the same frame leaves in fields.
	/// </summary>
	public class BackgroundPlane
	{
		public BackgroundPlane()
		{
		}
        /// <summary>
        /// Created by Initialize and drawn in insertion order by Draw; it is null until Initialize
        /// runs.
        /// </summary>
        private List<Background> backgroundList;
        /// <summary>
        /// Rebuilt by every UpdateNebulaClusterList call and read by DrawNebulaClusters, so the
        /// planes drawn are those of the clusters that were visible at the last update.
        /// </summary>
        private List<NebulaCluster> visibleClusterList = new List<NebulaCluster>();
        /// <summary>
        /// Billboards of the visible clusters, gathered in UpdateNebulaClusterList; index i lines
        /// up with index i of the two lists below.
        /// </summary>
        private List<Nebula> billboardList = new List<Nebula>();
        /// <summary>
        /// World matrices for the billboards, kept parallel to billboardList.
        /// </summary>
        private List<Matrix> billboardMatrixList = new List<Matrix>();
        /// <summary>
        /// Premultiplied colors for the billboards, kept parallel to billboardList.
        /// </summary>
        private List<Color> billboardColorList = new List<Color>();
		private Game1 gridGame;
        /// <summary>
        /// Filled by AddClouds and AddNebula. DrawCloudLayer draws the entries one by one and
        /// DrawCloudLayerI draws them instanced.
        /// </summary>
        private List<Nebula> bottomCloudList;
        public List<NebulaCluster> nebulaClusterList;
        /// <summary>
        /// Resized to the billboard count inside UpdateNebulaClusterList. It stays null until the
        /// first update that finds at least one billboard, and the billboard draw methods test for
        /// that null.
        /// </summary>
        private Matrix[] billboardInstanceTransforms;
        private Color[] billboardColorArray;
        /// <summary>
        /// Absolute bone transforms of boxModel, computed lazily on first use and then reused,
        /// since the model's bones do not change.
        /// </summary>
        private Matrix[] fogTransforms;
        /// <summary>
        /// Absolute bone transforms of billboardModel, computed lazily in the same way as
        /// fogTransforms.
        /// </summary>
        private Matrix[] fogTransforms2;
        /// <summary>
        /// Scratch list, cleared and refilled by DrawNebulaClusters for each color group and by
        /// DrawCloudLayerI.
        /// </summary>
        private List<Nebula> tempNebulae = new List<Nebula>();
        private List<Matrix> instanceListFog = new List<Matrix>();
        private List<Color> instanceListColorFog = new List<Color>();
        /// <summary>
        /// Passed as the Transparency parameter to the billboard effect by both billboard draw
        /// methods.
        /// </summary>
        public float billboardSplit1 = 0.335f;
        public float billboardSplit2 = 0.165f;
        /// <summary>
        /// Recomputed by DrawCloudLayer from the camera's distance to the origin.
        /// </summary>
        public float cloudSpacing = 80000;
        /// <summary>
        /// Shared by DrawNebulaClusters and DrawCloudLayerI. Before each batch it is resized to
        /// exactly that batch's instance count, because the draw methods use instances.Length as
        /// the instance count.
        /// </summary>
        private Matrix[] instanceTransforms;
        private Color[] colorArray;
        public Model boxModel;
        public Model billboardModel;
        private Texture2D nebulaTexture1;
        private Texture2D nebulaTexture2;
        private Texture2D nebulaTexture3;
        private Texture2D nebulaTexture4;
        private Texture2D nebulaAlphaTexture1;
        private Texture2D cloudsTexture;
        /// <summary>
        /// One entry per placed platform. Entries are matched to a loaded model through type == id.
        /// </summary>
        public List<SpacePlatformData> platforms = new List<SpacePlatformData>();
        /// <summary>
        /// One loaded model per distinct platform id; AddPlatform never adds a second model for an
        /// id it already holds.
        /// </summary>
        public List<SpacePlatform> platformModels = new List<SpacePlatform>();
        public List<SpacePlatformData> tempPlatforms = new List<SpacePlatformData>();
        /// <summary>
        /// Rebuilt from View * Projection by UpdateNebulaClusterList, DrawCloudLayerI and
        /// DrawPlatforms.
        /// </summary>
        private BoundingFrustum frustum;
        private Effect effect;
        private Effect billboardEffect;
        private Effect cloudEffect;
        /// <summary>
        /// Supplies the fog color and fog strength for platform drawing, so it must be assigned
        /// before DrawPlatforms has any instances to draw.
        /// </summary>
        public SolarSystem solarSystem;
        /// <summary>
        /// Reallocated only when the current platform model has a different bone count than the
        /// previous one, and refilled for every model.
        /// </summary>
        private Matrix[] platformTransforms;
        private Matrix[] instanceTransformsP;
        private Color[] colorArrayP;
        private Effect platformEffect;
        /// <summary>
        /// Shared per-instance matrix buffer for all four instanced draw methods. It grows when a
        /// batch needs more room and otherwise keeps its size.
        /// </summary>
        private DynamicVertexBuffer instanceVertexBuffer;
        /// <summary>
        /// Shared per-instance color buffer, grown in the same way as instanceVertexBuffer.
        /// </summary>
        private DynamicVertexBuffer instanceVertexBuffer2;
        private List<Matrix> instanceListPlatforms = new List<Matrix>();
        private List<Color> instanceListColorPlatforms = new List<Color>();

        // Per-instance world matrix, passed as four rows of blend weights.
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration(
            new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0),
            new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 1),
            new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 2),
            new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 3));

        // Per-instance color.
        private static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration(
            new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0));

        /// <summary>
        /// Resets every background list, so calling it again discards items added earlier. It also
        /// loads the plane and billboard models, the textures and the two nebula effects.
        /// </summary>
        public void Initialize(Game1 game, ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, int levelNum)
		{			
			gridGame = game;			
			backgroundList = new List<Background>();
            bottomCloudList = new List<Nebula>();
            nebulaClusterList = new List<NebulaCluster>();
            tempNebulae = new List<Nebula>();
            // boxModel is the flat quad used both for cluster planes and for the instanced cloud
            // layer.
            boxModel = content.Load<Model>("M\\Nebulae\\nebulaPlane");
            billboardModel = content.Load<Model>("M\\Nebulae\\nebulaBillboard");
            // The four nebula textures are chosen by colorID 0 to 3 in DrawNebulaClusters.
            nebulaTexture1 = game.Content.Load<Texture2D>("M\\Nebulae\\NebulaTexB2");
            nebulaTexture2 = game.Content.Load<Texture2D>("M\\Nebulae\\NebulaTexR2");
            nebulaTexture3 = game.Content.Load<Texture2D>("M\\Nebulae\\NebulaTexY2");
            nebulaTexture4 = game.Content.Load<Texture2D>("M\\Nebulae\\NebulaTexD2");
            nebulaAlphaTexture1 = game.Content.Load<Texture2D>("M\\Nebulae\\NebulaAlpha");
            cloudsTexture = game.Content.Load<Texture2D>("M\\Nebulae\\cloudsTex");
			effect =  game.Content.Load<Effect>("Effects\\NebulaEffect");
            // The draw methods set this same technique again for every mesh part, so choosing it
            // here only prepares the loaded effect.
            effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];
            billboardEffect = game.Content.Load<Effect>("Effects\\NebulaBillboardEffect");
            billboardEffect.CurrentTechnique = billboardEffect.Techniques["HardwareInstancing"];
            Nebula n = new Nebula();
        }

        /// <summary>
        /// Wraps the arguments in a new Background, which Draw then renders in the order items were
        /// added.
        /// </summary>
        public void AddItem(Game1 game, ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float rotation, float radius, int textureNumber)
        {
            Background newBackground = new Background();
            newBackground.Initialize(game, content, graphicsDevice, position, rotation, radius, textureNumber);
            backgroundList.Add(newBackground);       
        }


        /// <summary>
        /// The rotation argument becomes the Y component of the direction vector, with X and Z left
        /// at zero. Size, color and alpha come straight from the arguments.
        /// </summary>
        public void AddClouds(Game1 game, ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float rotation, float radius, int textureNumber, Vector3 inColor, float inALpha)
        {
            Random rand = new Random(game.RandomSeed());

            Nebula newBackground = new Nebula();
            newBackground.Initialize(game, content, graphicsDevice, position, new Vector3(0, rotation, 0), textureNumber);
            newBackground.size = radius;
            newBackground.color = inColor;
            newBackground.objectAlpla = inALpha;
            bottomCloudList.Add(newBackground);
        }

        /// <summary>
        /// The X and Z direction components are random values from Next(0, 360), which returns 0 to
        /// 359, so the same seed gives the same orientation. Color and alpha keep the Nebula's own
        /// defaults.
        /// </summary>
        public void AddNebula(Game1 game, ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float rotation, float radius, int textureNumber)
        {
            Random rand = new Random(game.RandomSeed());

            Nebula newBackground = new Nebula();
            newBackground.Initialize(game, content, graphicsDevice, position, new Vector3(rand.Next(0,360), rotation, rand.Next(0,360)), textureNumber);
            newBackground.size = radius;
            bottomCloudList.Add(newBackground);
        }

        /// <summary>
        /// The cluster builds its own plane and billboard lists, and the colorID and bounding box
        /// that culling and grouping rely on.
        /// </summary>
        public void AddNebulaCluster(Game1 game, ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, 
            Vector3 rotation, Vector3 radius, Vector2 sizeRange, int numClouds, float inAlpha, int textureNumber)
        {
            Random rand = new Random(game.RandomSeed());

            NebulaCluster newCluster = new NebulaCluster();
            newCluster.Initialize(game, content, graphicsDevice, position, rotation, radius, sizeRange, numClouds, inAlpha, textureNumber);
            nebulaClusterList.Add(newCluster);
        }

        /// <summary>
        /// Draws the plane nebulae of the clusters in visibleClusterList, one instanced batch per
        /// colorID from 0 to 3, each with its own texture. A cluster whose colorID is outside 0 to
        /// 3 is never drawn here.
        /// </summary>
        public void DrawNebulaClusters(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Computed once and cached, because the bone transforms of boxModel are fixed after
            // loading.
            if (fogTransforms == null)
            {
                fogTransforms = new Matrix[boxModel.Bones.Count];
                boxModel.CopyAbsoluteBoneTransformsTo(fogTransforms);
            }

            if (fogTransforms2 == null)
            {
                fogTransforms2 = new Matrix[billboardModel.Bones.Count];
                billboardModel.CopyAbsoluteBoneTransformsTo(fogTransforms2);
            }


            // i2 is the color group, and it picks nebulaTexture1 to nebulaTexture4 further down.
            for(int i2=0;i2<4;i2++)
            {

                // Reset the instance count and our dynamic instance transform buffers (but don't set them as
                // the array size of instanceTransforms might change when more objects/instances are introduced
                // so we need to wait for that to happen.
                int instanceCount = 0;

                instanceListFog.Clear();
                instanceListColorFog.Clear();

                tempNebulae.Clear();
                // Collects the planes of every visible cluster in this color group into
                // tempNebulae.
                for (int j = 0; j < visibleClusterList.Count; j++)
                {
                    if (visibleClusterList[j].colorID == i2)
                    {
                        for (int k = 0; k < visibleClusterList[j].nebulaList1.Count; k++)
                        {
                            tempNebulae.Add(visibleClusterList[j].nebulaList1[k]);
                        }
                    }
                }

                // Set the instance data for the drawable objects
                for (int i = 0; i < tempNebulae.Count; i++)
                {
                    // Matrices are applied in the order scale, then rotation, then translation, so
                    // each plane is scaled about its own origin before it is placed. For example,
                    // size 1000 gives a scale of 500. Yaw comes from the Y component, pitch from X
                    // and roll from Z.
                    Matrix instance = Matrix.CreateScale(tempNebulae[i].size * 0.500f)
                    * Matrix.CreateFromYawPitchRoll(tempNebulae[i].directionRadians.Y,
                    tempNebulae[i].directionRadians.X,
                    tempNebulae[i].directionRadians.Z)
                    * Matrix.CreateTranslation(tempNebulae[i].position * 1.0f);
                    float distance = (float)Math.Sqrt((instance.M11 * instance.M11) + (instance.M12 * instance.M12) + (instance.M13 * instance.M13));

                    float fadeDistance = tempNebulae[i].currentHealth / tempNebulae[i].maxHealth * 0.125f;

                    // The per-instance alpha is the nebula's objectAlpla. The float Color
                    // constructor maps 0 to 1 onto 0 to 255, so 0.5 becomes about 128.
                    fadeDistance = tempNebulae[i].objectAlpla;
                    instanceListFog.Add(instance);
                    instanceListColorFog.Add(new Color(1.0f, 1.0f, 1.0f, fadeDistance));

                    instanceCount++;
                }

                if (instanceCount > 0)
                {
                    if (fogTransforms == null)
                    {
                        fogTransforms = new Matrix[boxModel.Bones.Count];
                        boxModel.CopyAbsoluteBoneTransformsTo(fogTransforms);
                    }

                    // Array.Resize creates the array when it is null and otherwise sets its length
                    // to exactly instanceCount, keeping instances.Length equal to the number of
                    // planes drawn.
                    Array.Resize(ref instanceTransforms, instanceCount);
                    Array.Resize(ref colorArray, instanceCount);

                    int q2 = 0;
                    for (int q = 0; q < instanceListFog.Count; q++)
                    {
                        instanceTransforms[q2] = instanceListFog[q];
                            // The int Color constructor sets each of R, G and B to the byte value
                            // 1 and copies the alpha byte computed above.
                            colorArray[q2] = new Color(1, 1, 1, ((int)instanceListColorFog[q].A));
                            q2++;
                    }

                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    DepthStencilState tempStencil = new DepthStencilState();
                    tempStencil = DepthStencilState.None;
                    graphicsDevice.DepthStencilState = tempStencil;

                    // The blend state actually used is additive: color = source × source alpha +
                    // destination. Overlapping planes therefore brighten each other instead of
                    // covering each other.
                    BlendState tempBlendState2 = new BlendState();
                    tempBlendState2.ColorSourceBlend = Blend.SourceAlpha;
                    tempBlendState2.ColorDestinationBlend = Blend.One;
                    tempBlendState2.AlphaSourceBlend = Blend.SourceAlpha;
                    tempBlendState2.AlphaDestinationBlend = Blend.One;
                    tempBlendState2.ColorBlendFunction = BlendFunction.Add;
                    graphicsDevice.BlendState = tempBlendState2;

                    // DepthRead tests against the existing depth buffer without writing to it.
                    // Planes behind geometry drawn earlier are hidden, but planes never hide one
                    // another.
                    tempStencil = new DepthStencilState();
                    tempStencil = DepthStencilState.DepthRead;
                    graphicsDevice.DepthStencilState = tempStencil;

                    if (i2 == 0)
                    {
                        DrawModelHardwareInstancing(boxModel, fogTransforms, instanceTransforms, colorArray, View, Projection, 1.0f, nebulaTexture1);
                    }
                    else if (i2 == 1)
                    {
                        DrawModelHardwareInstancing(boxModel, fogTransforms, instanceTransforms, colorArray, View, Projection, 1.0f, nebulaTexture2);
                    }
                    else if (i2 == 2)
                    {
                        DrawModelHardwareInstancing(boxModel, fogTransforms, instanceTransforms, colorArray, View, Projection, 1.0f, nebulaTexture3);
                    }
                    else
                    {
                        DrawModelHardwareInstancing(boxModel, fogTransforms, instanceTransforms, colorArray, View, Projection, 1.0f, nebulaTexture4);
                    }
                }
            }
        }

        /// <summary>
        /// Culls nebulaClusterList against the current view and stores the result for the later
        /// draw calls. It has to run before DrawNebulaClusters and the billboard draws in a frame,
        /// or those calls use the previous view's result.
        /// </summary>
        public void UpdateNebulaClusterList(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            frustum = new BoundingFrustum(View * Projection);
            visibleClusterList.Clear();
            billboardList.Clear();

            billboardMatrixList.Clear();
            billboardColorList.Clear();
            int billboardCount = 0;
                // A cluster counts as visible when its bounding box touches the frustum at all,
                // including partial overlap.
                for (int i = 0; i < nebulaClusterList.Count; i++)
                {
                    if(frustum.Intersects(nebulaClusterList[i].boundingBox))
                    {
                        visibleClusterList.Add(nebulaClusterList[i]);

                    // Billboards are gathered only from clusters that passed the frustum test.
                    for (int j = 0; j < nebulaClusterList[i].billboardList1.Count; j++)
                    {
                        billboardList.Add(nebulaClusterList[i].billboardList1[j]);
                    }
                    }
                }

                for (int i = 0; i < billboardList.Count; i++)
                {
                    Matrix instance = Matrix.CreateScale(billboardList[i].size * 0.500f)
                    * Matrix.CreateFromYawPitchRoll(billboardList[i].directionRadians.Y,
                    billboardList[i].directionRadians.X,
                    billboardList[i].directionRadians.Z)
                    * Matrix.CreateTranslation(billboardList[i].position * 1.0f);
                    Vector3 cameraLookat;
                    cameraLookat = gridGame.cameraPosition - gridGame.lookAtPoint;
                            // CreateBillboard turns the quad to face the camera position and
                            // includes the translation to the billboard's position. The
                            // camera-minus-look-at vector serves as the forward direction when the
                            // billboard and the camera occupy the same point.
                            Matrix rotationMatrix = Matrix.CreateBillboard(billboardList[i].position, gridGame.cameraPosition, Vector3.Up, cameraLookat);
                            // This replaces the matrix built above. The billboard is drawn at 0.75
                            // × size, so size 400 gives 300.
                            instance = Matrix.CreateScale(billboardList[i].size * 0.750f) * rotationMatrix;

                    float fadeDistance = 255;
                    fadeDistance = (billboardList[i].objectAlpla);
                    billboardMatrixList.Add(instance);
                    // RGB is premultiplied by alpha. For example, color (1, 0.5, 0.2) with alpha
                    // 0.5 gives floats (0.5, 0.25, 0.1, 0.5), about bytes (128, 64, 26, 128).
                    billboardColorList.Add(new Color(billboardList[i].color.X * fadeDistance, billboardList[i].color.Y * fadeDistance, billboardList[i].color.Z * fadeDistance, fadeDistance));
                    billboardCount++;
                }

                // When no billboards are visible, the arrays below are left as they are.
                if (billboardCount > 0)
                {
                    if (fogTransforms2 == null)
                    {
                        fogTransforms2 = new Matrix[billboardModel.Bones.Count];
                        billboardModel.CopyAbsoluteBoneTransformsTo(fogTransforms2);
                    }

                    // These arrays are sized to exactly billboardCount, because the draw method
                    // uses their length as the instance count.
                    Array.Resize(ref billboardInstanceTransforms, billboardCount);
                    Array.Resize(ref billboardColorArray, billboardCount);

                    for (int q = 0; q < billboardMatrixList.Count; q++)
                    {
                        billboardInstanceTransforms[q] = billboardMatrixList[q];
                        billboardColorArray[q] = new Color((int)billboardColorList[q].R, (int)billboardColorList[q].G, (int)billboardColorList[q].B, (int)billboardColorList[q].A);
                    }
                }
        }

        /// <summary>
        /// Draws the billboard arrays built by the last UpdateNebulaClusterList, with
        /// billboardSplit1 as Transparency and the alpha texture. Nothing is drawn until those
        /// arrays have been created.
        /// </summary>
        public void DrawNebulaClustersBillboards(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (billboardInstanceTransforms != null)
            {
                graphicsDevice.BlendState = BlendState.AlphaBlend;
                DepthStencilState tempStencil = new DepthStencilState();
                tempStencil = DepthStencilState.None;
                graphicsDevice.DepthStencilState = tempStencil;
                // Blend in effect: color = source × (1 − source alpha) + destination × destination
                // alpha, and alpha = source × source alpha + destination × destination alpha.
                BlendState tempBlendState2 = new BlendState();
                tempBlendState2.AlphaBlendFunction = BlendFunction.Add;
                tempBlendState2.AlphaDestinationBlend = Blend.DestinationAlpha;
                tempBlendState2.AlphaSourceBlend = Blend.SourceAlpha;
                tempBlendState2.ColorBlendFunction = BlendFunction.Add;
                tempBlendState2.ColorDestinationBlend = Blend.DestinationAlpha;
                tempBlendState2.ColorSourceBlend = Blend.InverseSourceAlpha;
                graphicsDevice.BlendState = tempBlendState2;

                // Depth is tested but not written, so billboards sit behind solid geometry without
                // hiding each other.
                tempStencil = new DepthStencilState();
                tempStencil = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = tempStencil;


                DrawModelHardwareInstancingBillboard(billboardModel, fogTransforms2, billboardInstanceTransforms, billboardColorArray, View, Projection, billboardSplit1,
                            nebulaAlphaTexture1, new Vector3(1,1,1));
            }
        }

        /// <summary>
        /// Sets the same states and makes the same draw call as DrawNebulaClustersBillboards,
        /// including billboardSplit1. It is reached through DrawBillboards2.
        /// </summary>
        public void DrawNebulaClustersBillboards2(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (billboardInstanceTransforms != null)
            {
                graphicsDevice.BlendState = BlendState.AlphaBlend;
                DepthStencilState tempStencil = new DepthStencilState();
                tempStencil = DepthStencilState.None;
                graphicsDevice.DepthStencilState = tempStencil;
                BlendState tempBlendState2 = new BlendState();
                tempBlendState2.AlphaBlendFunction = BlendFunction.Add;
                tempBlendState2.AlphaDestinationBlend = Blend.DestinationAlpha;
                tempBlendState2.AlphaSourceBlend = Blend.SourceAlpha;
                tempBlendState2.ColorBlendFunction = BlendFunction.Add;
                tempBlendState2.ColorDestinationBlend = Blend.DestinationAlpha;
                tempBlendState2.ColorSourceBlend = Blend.InverseSourceAlpha;
                graphicsDevice.BlendState = tempBlendState2;

                tempStencil = new DepthStencilState();
                tempStencil = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = tempStencil;


                DrawModelHardwareInstancingBillboard(billboardModel, fogTransforms2, billboardInstanceTransforms, billboardColorArray, View, Projection, billboardSplit1,
                            nebulaAlphaTexture1, new Vector3(1,1,1));
            }
        }

        /// <summary>
        /// Draws every entry of bottomCloudList in a single instanced batch with CloudEffect and
        /// cloudsTexture, without culling.
        /// </summary>
        public void DrawCloudLayerI(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            frustum = new BoundingFrustum(View * Projection);


            if (fogTransforms == null)
            {
                fogTransforms = new Matrix[boxModel.Bones.Count];
                boxModel.CopyAbsoluteBoneTransformsTo(fogTransforms);
            }

            // Reset the instance count and our dynamic instance transform buffers (but don't set them as
            // the array size of instanceTransforms might change when more objects/instances are introduced
            // so we need to wait for that to happen.
            int instanceCount = 0;
            instanceListFog.Clear();
            instanceListColorFog.Clear();

            tempNebulae.Clear();
            for (int j = 0; j < bottomCloudList.Count; j++)
            {
                        tempNebulae.Add(bottomCloudList[j]);
            }

            for (int j = 0; j < tempNebulae.Count; j++)
            {
                // Clouds use their full size as scale, where cluster planes use half.
                Matrix instance = Matrix.CreateScale(tempNebulae[j].size * 1.0000f)
                * Matrix.CreateFromYawPitchRoll(tempNebulae[j].directionRadians.Y,
                tempNebulae[j].directionRadians.X,
                tempNebulae[j].directionRadians.Z)
                * Matrix.CreateTranslation(tempNebulae[j].position * 1.0f);

                float fadeDistance = tempNebulae[j].currentHealth / tempNebulae[j].maxHealth;

                instanceListFog.Add(instance);
                // Every cloud instance gets full alpha.
                instanceListColorFog.Add(new Color(255, 255, 255, 255));

                instanceCount++;
            }

            if (instanceCount > 0)
            {
                if (fogTransforms == null)
                {
                    fogTransforms = new Matrix[boxModel.Bones.Count];
                    boxModel.CopyAbsoluteBoneTransformsTo(fogTransforms);
                }

                Array.Resize(ref instanceTransforms, instanceCount);
                Array.Resize(ref colorArray, instanceCount);

                for (int q = 0; q < instanceListFog.Count; q++)
                {
                    instanceTransforms[q] = instanceListFog[q];
                    // RGB is set to the byte value 1 and alpha to 255 for every instance.
                    colorArray[q] = new Color(1, 1, 1, ((int)instanceListColorFog[q].A));
                }

                graphicsDevice.BlendState = BlendState.AlphaBlend;
                DepthStencilState tempStencil = new DepthStencilState();
                tempStencil = DepthStencilState.None;
                graphicsDevice.DepthStencilState = tempStencil;

                BlendState tempBlendState2 = new BlendState();
                tempBlendState2.ColorSourceBlend = Blend.SourceAlpha;
                tempBlendState2.ColorDestinationBlend = Blend.One;
                tempBlendState2.AlphaSourceBlend = Blend.SourceAlpha;
                tempBlendState2.AlphaDestinationBlend = Blend.One;
                tempBlendState2.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = tempBlendState2;

                    tempStencil = new DepthStencilState();
                    // The state actually in effect for the draw is AlphaBlend with
                    // DepthStencilState.Default, which both tests and writes depth, so clouds hide
                    // anything drawn later behind them.
                    tempStencil = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = tempStencil;
                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                    // The 0.1 passed here is multiplied by zero inside
                    // DrawModelHardwareInstancingClouds before it reaches the effect.
                    DrawModelHardwareInstancingClouds(boxModel, fogTransforms, instanceTransforms, colorArray, View, Projection, 0.100f, cloudsTexture);
            }
        }

        /// <summary>
        /// Uploads the instance matrices and colors into the shared buffers, then draws every mesh
        /// part of the model instances.Length times with NebulaEffect. An empty batch returns
        /// before any buffer is touched. Callers pass matrix and color arrays of equal length.
        /// </summary>
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection,
            float instanceAlpha, Texture2D tex)
        {
            if (instances.Length == 0)
                return;

            // A buffer is replaced only when it is missing or too small, and the old one is
            // disposed first. For example, after a 50-instance batch, a 20-instance batch reuses
            // the 50-slot buffer and writes only its first 20 entries.
            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                {
                    instanceVertexBuffer.Dispose();
                }
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }

            // Discard lets the driver hand out fresh memory instead of waiting for the GPU to
            // finish reading the previous contents.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                {
                    instanceVertexBuffer2.Dispose();
                }
                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);


            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    // The mesh vertices are bound with frequency 0, so they repeat for every
                    // instance. Both instance buffers are bound with frequency 1, so each instance
                    // advances one matrix and one color.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                            new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                            new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                            new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                        );
                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    // Reloads the effect if the field is null.
                    if (effect == null)
                    {
                        // Load effect from the game's ContentManager
                        effect = gridGame.Content.Load<Effect>("Effects\\NebulaEffect");
                    }

                    // Prepare the custom effect for rendering
                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];

                    // Set the necessary effect parameters
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    // World is the mesh's bone transform. The per-instance placement arrives
                    // through the instance vertex stream.
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(tex);

                    effect.Parameters["reColor"].SetValue(false);
                    effect.Parameters["playerColor"].SetValue(new Vector3(1.0f, 0.0f, 0.0f));

                    effect.Parameters["Transparency"].SetValue(instanceAlpha);
                    effect.Parameters["DiffuseLight"].SetValue(new Vector3(0.1f, 0.1f, 0.1f)*0.3f);
                    effect.Parameters["AmbientLight"].SetValue(new Vector3(0.1f, 0.1f, 0.1f)*0.3f);
                    // SunPosition is set to the camera position, and only when the visible system
                    // index is found. Otherwise the parameter keeps the value it last held.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        effect.Parameters["SunPosition"].SetValue(gridGame.cameraPosition);
                    }

                    // Each pass of the technique makes its own instanced draw.
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        // Base vertex and minimum index are zero because the mesh part's vertex
                        // offset is already applied in its binding.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                               PrimitiveType.TriangleList,
                               0,
                               0,
                               meshPart.NumVertices,
                               meshPart.StartIndex,
                               meshPart.PrimitiveCount,
                               instances.Length
                           );
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same buffer upload and binding path as DrawModelHardwareInstancing, but draws
        /// with billboardEffect and takes the diffuse tint from inColor.
        /// </summary>
        public void DrawModelHardwareInstancingBillboard(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection,
            float instanceAlpha, Texture2D tex, Vector3 inColor)
        {
            if (instances.Length == 0)
                return;

            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                {
                    instanceVertexBuffer.Dispose();
                }
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }

            // Writes into the same shared buffers the plane pass uses, so it overwrites whatever
            // that pass uploaded.
            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                {
                    instanceVertexBuffer2.Dispose();
                }
                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);


            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    gridGame.GraphicsDevice.SetVertexBuffers(
                            new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                            new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                            new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                        );
                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                        if (billboardEffect == null)
                        {
                        // Load effect from the game's ContentManager
                        billboardEffect = gridGame.Content.Load<Effect>("Effects\\NebulaEffect");
                    }

                        // Prepare the custom effect for rendering
                        billboardEffect.CurrentTechnique = billboardEffect.Techniques["HardwareInstancing"];

                    // Set the necessary effect parameters
                    billboardEffect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    billboardEffect.Parameters["View"].SetValue(view);
                    billboardEffect.Parameters["Projection"].SetValue(projection);
                    billboardEffect.Parameters["Texture"].SetValue(tex);

                    billboardEffect.Parameters["reColor"].SetValue(false);
                    billboardEffect.Parameters["playerColor"].SetValue(new Vector3(1.0f, 0.0f, 0.0f));
                    
                    billboardEffect.Parameters["Transparency"].SetValue(instanceAlpha);
                    // The tint is scaled down to an eighth, so white (1, 1, 1) becomes 0.125 per
                    // channel. Ambient is fixed at 0.1.
                    billboardEffect.Parameters["DiffuseLight"].SetValue(inColor * 0.125f);
                    billboardEffect.Parameters["AmbientLight"].SetValue(new Vector3(1, 1, 1) * 0.1f);

                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        billboardEffect.Parameters["SunPosition"].SetValue(gridGame.cameraPosition);
                    }

                        foreach (EffectPass pass in billboardEffect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                               PrimitiveType.TriangleList,
                               0,
                               0,
                               meshPart.NumVertices,
                               meshPart.StartIndex,
                               meshPart.PrimitiveCount,
                               instances.Length
                           );
                    }
                }
            }
        }

        /// <summary>
        /// Same upload and binding path as the other instanced draw methods, with CloudEffect. Its
        /// lighting is fixed by the constants below rather than by its arguments.
        /// </summary>
        public void DrawModelHardwareInstancingClouds(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection,
            float instanceAlpha, Texture2D tex)
        {
            if (instances.Length == 0)
                return;

            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                {
                    instanceVertexBuffer.Dispose();
                }
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                {
                    instanceVertexBuffer2.Dispose();
                }
                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);


            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    gridGame.GraphicsDevice.SetVertexBuffers(
                            new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                            new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                            new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                        );
                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    if (cloudEffect == null)
                    {
                        // Load effect from the game's ContentManager
                        cloudEffect = gridGame.Content.Load<Effect>("Effects\\CloudEffect");
                    }

                    // Prepare the custom effect for rendering
                    cloudEffect.CurrentTechnique = cloudEffect.Techniques["HardwareInstancing"];

                    // Set the necessary effect parameters
                    cloudEffect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    cloudEffect.Parameters["View"].SetValue(view);
                    cloudEffect.Parameters["Projection"].SetValue(projection);
                    cloudEffect.Parameters["Texture"].SetValue(tex);

                    cloudEffect.Parameters["reColor"].SetValue(false);
                    cloudEffect.Parameters["playerColor"].SetValue(new Vector3(1.0f, 0.0f, 0.0f));

                    // Transparency is always set to 0 and diffuse light to black, whatever
                    // instanceAlpha is. Ambient is fixed at 0.5.
                    cloudEffect.Parameters["Transparency"].SetValue(instanceAlpha*0);
                    cloudEffect.Parameters["DiffuseLight"].SetValue(new Vector3(0.1f, 0.1f, 0.1f)*0);
                    cloudEffect.Parameters["AmbientLight"].SetValue(new Vector3(1, 1, 1) * 0.5f);

                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        // Unlike the nebula passes, the sun position here is the actual sun of the
                        // visible solar system, found by index.
                        cloudEffect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);
                    }

                    foreach (EffectPass pass in cloudEffect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                               PrimitiveType.TriangleList,
                               0,
                               0,
                               meshPart.NumVertices,
                               meshPart.StartIndex,
                               meshPart.PrimitiveCount,
                               instances.Length
                           );
                    }
                }
            }
        }

        /// <summary>
        /// Draws each bottomCloudList entry with its own Draw call, using a projection whose far
        /// plane reaches 100,000,000 so distant clouds are not clipped.
        /// </summary>
        public void DrawCloudLayer(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The camera's distance from the world origin.
            float a = gridGame.cameraPosition.Length(); //abs cam pos

            // Spacing grows with that distance but never goes below 40,000. A camera at 2,000,000
            // gives 80,000, and one at 500,000 gives 20,000, which is raised to 40,000.
            cloudSpacing = (a / 25);

            if (cloudSpacing < 40000)
            {
                cloudSpacing = 40000;
            }

            graphicsDevice.BlendState = BlendState.AlphaBlend;
            DepthStencilState tempStencil = new DepthStencilState();
            tempStencil = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = tempStencil;

            // Projection is a value parameter, so replacing it here affects only the Draw calls in
            // this method and not the caller's matrix.
            Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(gridGame.fieldOfView),
               gridGame.aspectRatio,
               10.0f, 100000000.0f);

            for (int j = 0; j < bottomCloudList.Count; j++)
            {
                    // Every cloud is forced to alpha 0.1 before it is drawn, overriding the alpha
                    // given in AddClouds.
                    bottomCloudList[j].objectAlpla = 0.1f;

                bottomCloudList[j].Draw(gameTime, graphicsDevice, View, Projection);
            }
            for (int j = (bottomCloudList.Count - 1); j >= 0; j--)
            {
                    bottomCloudList[j].objectAlpla = 0.1f;
            }

            Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(gridGame.fieldOfView),
            gridGame.aspectRatio,
            10.0f, 10000000.0f);
        }

        /// <summary>
        /// Draw order is background items, then the cloud layer, then platforms, then cluster
        /// planes. Platforms write depth before the planes are drawn with depth reading, so
        /// platforms hide planes behind them. Billboards are not drawn here but through
        /// DrawBillboards.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            foreach (Background object1 in backgroundList)
            {
                object1.Draw(gameTime, graphicsDevice, View, Projection);
            }

            if (bottomCloudList.Count > 0)
            {
                DrawCloudLayer(gameTime, graphicsDevice, View, Projection);
            }

            DrawPlatforms(gameTime, graphicsDevice, View, Projection);

            // The planes come from visibleClusterList, so UpdateNebulaClusterList should already
            // have run for this view.
            if (nebulaClusterList.Count > 0)
            {
                DrawNebulaClusters(gameTime, graphicsDevice, View, Projection);
            }
        }


        /// <summary>
        /// Records one placement per call and loads a SpacePlatform model only the first time an id
        /// appears. For example, three calls with id 2 give one model and three placements.
        /// </summary>
        public void AddPlatform(Game1 game, ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, Vector3 rotation, float inSize, int inID)
        {
            bool found = false;
            for (int i = 0; i < platformModels.Count; i++)
            {
                if (platformModels[i].id == inID)
                {
                    found = true;
                }
            }

            if (found == false)
            {
                SpacePlatform newModel = new SpacePlatform();
                // The model is created at the origin with no rotation, because each placement's
                // transform is applied per instance.
                newModel.Initialize(game, content, graphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), inID);
                platformModels.Add(newModel);
            }

            SpacePlatformData newData = new SpacePlatformData();
            newData.position = position;
            newData.rotation = rotation;
            newData.size = inSize;
            newData.type = inID;
            platforms.Add(newData);
        }

        /// <summary>
        /// For each loaded platform model, gathers the placements whose type equals its id, builds
        /// their world matrices and draws them instanced. The first draw writes depth and the next
        /// two only read it.
        /// </summary>
        public void DrawPlatforms(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            frustum = new BoundingFrustum(View * Projection);
            for (int i2 = 0; i2 < platformModels.Count; i2++)
            {
                // Array holding all the bone transform matrices for the entire model.
                // We could just allocate this locally inside the Draw method, but it
                // is more efficient to reuse a single array, as this avoids creating
                // unnecessary garbage.
                if (platformTransforms == null || platformTransforms.Length != platformModels[i2].objectModel.Bones.Count)
                {
                    platformTransforms = new Matrix[platformModels[i2].objectModel.Bones.Count];
                }
                // Bone transforms are recopied for every model, because the array is shared across
                // models.
                platformModels[i2].objectModel.CopyAbsoluteBoneTransformsTo(platformTransforms);

                // Reset the instance count and our dynamic instance transform buffers (but don't set them as
                // the array size of instanceTransforms might change when more objects/instances are introduced
                // so we need to wait for that to happen.
                int instanceCount = 0;

                instanceListPlatforms.Clear();
                instanceListColorPlatforms.Clear();

                tempPlatforms.Clear();
                for (int j = 0; j < platforms.Count; j++)
                {
                    if (platformModels[i2].id == platforms[j].type)
                    {
                        tempPlatforms.Add(platforms[j]);
                    }
                }


                for (int i = 0; i < tempPlatforms.Count; i++)
                {
                    // Platforms are drawn at full size, in the order scale, then rotation, then
                    // translation.
                    Matrix instance = Matrix.CreateScale(tempPlatforms[i].size * 1.0f)
                    * Matrix.CreateFromYawPitchRoll(tempPlatforms[i].rotation.Y,
                    tempPlatforms[i].rotation.X,
                    tempPlatforms[i].rotation.Z)
                    * Matrix.CreateTranslation(tempPlatforms[i].position * 1.0f);
                    instanceListPlatforms.Add(instance);
                    instanceListColorPlatforms.Add(new Color(255, 255, 255, 255));

                    instanceCount++;
                }

                if (instanceCount > 0)
                {
                    Array.Resize(ref instanceTransformsP, instanceCount);
                    Array.Resize(ref colorArrayP, instanceCount);

                    for (int i = 0; i < instanceListPlatforms.Count; i++)
                    {
                        instanceTransformsP[i] = instanceListPlatforms[i];
                        colorArrayP[i] = new Color(255, 255, 255, 255);
                    }
                    BlendState tempBlendState5 = BlendState.NonPremultiplied;
                    // The blend state in effect is AlphaBlend.
                    tempBlendState5 = BlendState.AlphaBlend;

                    graphicsDevice.BlendState = tempBlendState5;

                    DepthStencilState tempDepth = new DepthStencilState();
                    tempDepth = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = tempDepth;

                    // The texture comes from the first effect of the first mesh cast to
                    // BasicEffect, which requires the platform model to be built with BasicEffect.
                    // Any other effect type throws an InvalidCastException.
                    DrawModelHardwareInstancingPlatforms(platformModels[i2].objectModel, platformTransforms, instanceTransformsP, colorArrayP, View, Projection, 1, ((BasicEffect)platformModels[i2].objectModel.Meshes[0].Effects[0]).Texture);
                    tempDepth = DepthStencilState.Default;
                    // The two draws that follow test depth without writing it.
                    tempDepth = DepthStencilState.DepthRead;
                    graphicsDevice.DepthStencilState = tempDepth;
                    DrawModelHardwareInstancingPlatforms(platformModels[i2].objectModel, platformTransforms, instanceTransformsP, colorArrayP, View, Projection, 1, ((BasicEffect)platformModels[i2].objectModel.Meshes[0].Effects[0]).Texture);

                    DrawModelHardwareInstancingPlatforms(platformModels[i2].objectModel, platformTransforms, instanceTransformsP, colorArrayP, View, Projection, 1, ((BasicEffect)platformModels[i2].objectModel.Meshes[0].Effects[0]).Texture);
                }
            }
        }

        /// <summary>
        /// Same upload and binding path as the other instanced draw methods, using PlatformEffect
        /// plus fog settings taken from solarSystem.
        /// </summary>
        public void DrawModelHardwareInstancingPlatforms(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection,
            float instanceAlpha, Texture2D tex)
        {
            if (instances.Length == 0)
                return;

            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                {
                    instanceVertexBuffer.Dispose();
                }
                instanceVertexBuffer = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration, instances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer.SetData(instances, 0, instances.Length, SetDataOptions.Discard);

            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                {
                    instanceVertexBuffer2.Dispose();
                }
                instanceVertexBuffer2 = new DynamicVertexBuffer(gridGame.GraphicsDevice, instanceVertexDeclaration2, colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData(colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);



            foreach (ModelMesh mesh in model.Meshes)
            {
                
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    gridGame.GraphicsDevice.SetVertexBuffers(
                            new VertexBufferBinding(meshPart.VertexBuffer, meshPart.VertexOffset, 0),
                            new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                            new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                        );
                    gridGame.GraphicsDevice.Indices = meshPart.IndexBuffer;

                    if (platformEffect == null)
                    {
                        // Load effect from the game's ContentManager
                        platformEffect = gridGame.Content.Load<Effect>("Effects\\PlatformEffect");
                    }

                    // Prepare the custom effect for rendering
                    platformEffect.CurrentTechnique = platformEffect.Techniques["HardwareInstancing"];

                    // Set the necessary effect parameters
                    platformEffect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    platformEffect.Parameters["View"].SetValue(view);
                    platformEffect.Parameters["Projection"].SetValue(projection);
                    platformEffect.Parameters["Texture"].SetValue(tex);

                    platformEffect.Parameters["reColor"].SetValue(false);
                    platformEffect.Parameters["playerColor"].SetValue(new Vector3(1.0f, 0.0f, 0.0f));
                    // Reads solarSystem, so that field must be set before any platform is drawn.
                    platformEffect.Parameters["FogColor"].SetValue(solarSystem.systemFogColor);
                    platformEffect.Parameters["FogStrength"].SetValue(solarSystem.systemFogStrength);

                    // Transparency is always 0 and diffuse light black here. Ambient is 0.5.
                    platformEffect.Parameters["Transparency"].SetValue(instanceAlpha*0);
                    platformEffect.Parameters["DiffuseLight"].SetValue(new Vector3(0.1f, 0.1f, 0.1f)*0);
                    platformEffect.Parameters["AmbientLight"].SetValue(new Vector3(1, 1, 1) * 0.5f);

                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        platformEffect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);
                    }

                    foreach (EffectPass pass in platformEffect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                               PrimitiveType.TriangleList,
                               0,
                               0,
                               meshPart.NumVertices,
                               meshPart.StartIndex,
                               meshPart.PrimitiveCount,
                               instances.Length
                           );
                    }
                }
            }
        }


        /// <summary>
        /// Draws the cluster billboards only when clusters exist, using the arrays left by the last
        /// UpdateNebulaClusterList.
        /// </summary>
        public void DrawBillboards(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (nebulaClusterList.Count > 0)
            {
                DrawNebulaClustersBillboards(gameTime, graphicsDevice, View, Projection);
            }
        }

        /// <summary>
        /// Same guard as DrawBillboards, routed to DrawNebulaClustersBillboards2.
        /// </summary>
        public void DrawBillboards2(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (nebulaClusterList.Count > 0)
            {
                DrawNebulaClustersBillboards2(gameTime, graphicsDevice, View, Projection);
            }
        }
    }
}
