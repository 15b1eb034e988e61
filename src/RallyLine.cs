using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Chain of line segments drawn from a game object out to its rally points.
    /// </summary>
    public class RallyLine
    { 
        public int gameObjectID; //id of object this belongs to, so it can be removed if the object is removed

        public List<RallyLineSegment> path = new List<RallyLineSegment>(); //contains all vector pairs (essentially lines)
        public Model objectModel;
        public Vector3 color = new Vector3(1, 1, 1);

        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice)
        {
            objectModel = content.Load<Model>(@"M\P\line1");
        }

        /// <summary>
        /// Each new segment starts where the last one ended, so the path stays joined. Calling this
        /// for a different parent moves ownership of the whole line to that parent without
        /// resetting the path.
        /// </summary>
        public void AddNode(GameObject parentObject, Vector3 ePos)
        {
            
            //first, set the object id to whatever object the rally lines should belong to
            gameObjectID = parentObject.id;

            //create a new line
            RallyLineSegment temp = new RallyLineSegment();

            //if the path is empty, this is the first line to be added - set the starting position to the gameobject the rallyline belongs to
            if (path.Count == 0)
            {
                temp.startPos = parentObject.position;
            }
            //otherwise, the beginning of this new line is the end of the previous
            else
            {
                temp.startPos = path[path.Count - 1].endPos;
            }

            temp.endPos = ePos;

            //add the new line to the path
            path.Add(temp);
        }

        #region Graphics
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            //Create blendstate to control alpha
            DepthStencilState ds = new DepthStencilState();
            BlendState bs = new BlendState();

            bs.ColorSourceBlend = Blend.SourceAlpha;
            // Destination blend is Zero, so the line replaces what is behind it instead of mixing
            // with it, even though Alpha is set to 0.5.
            bs.ColorDestinationBlend = Blend.Zero;

            bs.AlphaSourceBlend = Blend.SourceAlpha;
            bs.AlphaDestinationBlend = Blend.Zero;

            bs.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = bs;

            //Create depth stencil state to control overlapping
            ds = new DepthStencilState();
            // DepthStencilState.None lets lines show through geometry; the instance created above
            // is thrown away.
            ds = DepthStencilState.None;

            graphicsDevice.DepthStencilState = ds;

            //create transformation matrix for each line
            Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

            //iterate through and draw each line
            for (int i = 0; i < path.Count; i++)
            {
                // The mesh is centred on the segment's midpoint and stretched along X, so the
                // model is assumed to be a unit line along its X axis.
                Vector3 position = path[i].endPos;
                Vector3 rotation = new Vector3(0, 0, 0);
                float lineLength = 1000000f;

                position = path[i].startPos + ((path[i].endPos - path[i].startPos) / 2);

                Vector3 dir = Vector3.Subtract(path[i].endPos, path[i].startPos);
                // A zero-length segment normalizes to NaN and draws nothing usable.
                dir.Normalize();
                // Z is negated because XNA forward is -Z; yaw alone turns the line, so any height
                // difference between the ends is flattened out.
                rotation.Y = (float)Math.Atan2(dir.Z * -1, dir.X);

                lineLength = Vector3.Distance(path[i].endPos, path[i].startPos);

                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = 0.5f;
                        // Scale 0.0005 turns world lengths into model scale, e.g. a segment of
                        // 200000 units gives X scale 100 with thickness 50.
                        effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(new Vector3(lineLength, 100000f, 100000f) * 0.0005f) * Matrix.CreateFromYawPitchRoll(rotation.Y, rotation.X, rotation.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }
        }
        #endregion
    }
}
