/*
 * Represents an attachment point that can hold a Weapon and belongs to a building module, drawn as
 * a marker with two translucent cylinders. Initialize stores the game, loads the marker and
 * cylinder models and records the given position as offsetPosition, while drawing reads the
 * separate position field. Draw renders the marker with additive blending and depth testing off,
 * then calls DrawCylinder. DrawCylinder stretches one cylinder up and one down according to the
 * node's height within the visible solar system's layerSpacing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class ShipUpgradeNode
    {
        public Unit productionNode;//these are like a blank space on each ship that you can connect to but currently aren't a community structure.
        public int nodeType;//this will be mostly generic weapon node, shield node, armor node, utility node
        public int upgradeType;//this value will vary based on the ship class and the age of the ship, it will be like weapon of shield ULCV, balance of speed armor ULCV and tank ULCV
        public Weapon targetObject = null;//this is the object we attach to this node
        public float nodeFiringCone=30;
        public Model selectionCylinderUp;
        public Model selectionCylinderDown;
        public float size = 2.5f;
        public Vector3 color = new Vector3(1, 1, 1);
        public Vector3 position = Vector3.Zero;//current relative position
        public Vector3 offsetPosition = Vector3.Zero;//relative position
        public Vector3 directionRadians = new Vector3(0, 0, 0);
        public Model objectModel;
        public bool occupied = false;//so we know if we can attach it
        public BuildingModule nodeOwner = null;//the building
        public Game1 game;//the game

        /// <summary>
        /// Only offsetPosition is filled here, and position, which both draw methods use, is left
        /// unchanged.
        /// </summary>
        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation)
        {
            game = game1;
            objectModel = content.Load<Model>("M\\markerCircle");
            selectionCylinderUp = content.Load<Model>("M\\selectionCylinderUp1");
            selectionCylinderDown= content.Load<Model>("M\\selectionCylinderDown1");
            offsetPosition = initPosition;
        }
        public void Update(Game1 game1)
        {
        }
        public virtual void DrawCylinder(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // With no visible solar system found (index -1) nothing is drawn, since layerSpacing
            // comes from that system.
            if(game.FindSolarSystemWithIndex(game.level1.visibleSystem) == -1)
            {
                return;
            }
            float layerSpacing=game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].layerSpacing;
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            // Additive blend: the source colour, weighted by its alpha, is added to what is
            // already on screen, so the cylinders lighten the scene rather than cover it.
            BlendState blendState = new BlendState();
                blendState.ColorSourceBlend = Blend.SourceAlpha;
                blendState.ColorDestinationBlend = Blend.One;
                blendState.AlphaSourceBlend = Blend.SourceAlpha;
                blendState.AlphaDestinationBlend = Blend.One;
                blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;
            DepthStencilState depthStencilState = new DepthStencilState();
            // Depth testing and writing are off, so the cylinders show through other models and do
            // not hide anything drawn after them.
            depthStencilState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthStencilState;
            foreach (ModelMesh mesh in selectionCylinderUp.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.DiffuseColor = color;
                    effect.Alpha = 1;
                    // The alpha is reset to 1 and then capped, so the upper cylinder always draws
                    // at 0.5.
                    if (effect.Alpha > 0.5)
                    {
                        effect.Alpha = 0.5f;
                    }
                    float sizeDivided = 0.5f * size;
                    Vector3 sizeScale = new Vector3(sizeDivided, sizeDivided, sizeDivided);
                    // The upper cylinder stretches from the node toward the plane at
                    // +layerSpacing: with layerSpacing 1000, size 2.5 and position.Y 0 the Y scale
                    // is 1.25 × 5 × 1 = 6.25; at Y 1000 it is 0, and above that it turns negative.
                    sizeScale.Y = sizeScale.Y * (5 * ((layerSpacing - position.Y) / layerSpacing));
                    
                    // The cylinders are yawed only, unlike the marker, which also takes pitch and
                    // roll.
                    effect.World = transforms[mesh.ParentBone.Index]
                        * Matrix.CreateScale(sizeScale)
                        * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0)
                        * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }

            foreach (ModelMesh mesh in selectionCylinderDown.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.DiffuseColor = color;
                    effect.Alpha = 1;
                    // Capped the same way, the lower cylinder draws at alpha 0.25, fainter than
                    // the upper one.
                    if (effect.Alpha > 0.25)
                    {
                        effect.Alpha = 0.250f;
                    }
                    float sizeDivided = 0.5f * size;
                    Vector3 sizeScale = new Vector3(sizeDivided, sizeDivided, sizeDivided);
                    // Subtracting -layerSpacing adds it, so the lower cylinder reaches the plane
                    // at -layerSpacing: with layerSpacing 1000 and size 2.5, Y 0 gives 6.25, Y
                    // -500 gives 3.125 and Y -1000 gives 0.
                    sizeScale.Y = sizeScale.Y * (5 * ((position.Y- -layerSpacing) / layerSpacing));
                    effect.World = transforms[mesh.ParentBone.Index]
                        * Matrix.CreateScale(sizeScale)
                        * Matrix.CreateFromYawPitchRoll(directionRadians.Y , 0, 0)
                        * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Sets the same additive, depth-free state as DrawCylinder and draws the marker at
        /// position, scaled evenly by size and turned by yaw, pitch and roll, then draws both
        /// cylinders.
        /// </summary>
        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState depthStencilState = new DepthStencilState();
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.One;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.One;
            blendState.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = blendState;
            depthStencilState = new DepthStencilState();
            depthStencilState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthStencilState;
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Marker colour comes from color, white by default, at full alpha before
                    // additive blending.
                    effect.DiffuseColor = color;
                    effect.Alpha = 1;
                    effect.World = transforms[mesh.ParentBone.Index]
                        * Matrix.CreateScale(size)
                        * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                        * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    effect.View = View;
                    effect.Projection = Projection;
                    Vector3 screenPos = graphicsDevice.Viewport.Project(position,
                Projection,View, effect.World);
                }
                mesh.Draw();
                mesh.Draw();
            }
            // Cylinders are drawn after the marker and set the blend and depth state again
            // themselves.
            DrawCylinder(gameTime, graphicsDevice, View, Projection);
        }
    }
}
