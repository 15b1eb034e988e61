using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    [Serializable]
    public class AreaTargetCircle : GameObject
    {
        //This unit's target
        public int markerTargetID = -1;
        /// <summary>
        /// Seconds left to track the target; this only counts down when hasFollowTimeLimit is true.
        /// </summary>
        public float followTime = 1;
        public bool hasFollowTimeLimit;

        public int markerOwner;
        public int markerTarget;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;//NOTE - BE SURE UNITwITH SHIELDS HAVE 'HASSHIELDS=TRUE' IN THEIR INITITALIZATION - OTHERWISE SHIELDS WON'T BE DRAWN/USED/CALCULATED!!!!!

            typeOfObject = "areaTargetCircle";//All objects that inherit from this object will have this name unless this is changed

            objectModel = content.Load<Model>("M\\areaTargetCircle");

            //NOTE: This is set up to be the model's "true" scale. It will be scaled in relation to this value from now on, never changing from the models raw size
            size = 100f;

            maxHealth = 100;
            currentHealth = 100;

            isSelectable = true;

            modelRadius = 3000f;
            selectionSize = 0.1f;

            healthBarSize = 0f;

            visible = true;//This instance determines if the object will be drawn on-screen (if it's visible to the player, this is only for drawing purposes, not calculations)

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            influenceRadius = 200000;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (markerTargetID != -1)
            {
                // The countdown runs only while a target ID is set, so followTime keeps its value
                // until then.
                if (hasFollowTimeLimit == true)
                {
                    followTime -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                }
                // Without a limit, the circle follows for as long as the target exists. If the
                // target cannot be found, the circle stays at its last position instead of being
                // removed.
                if (followTime > 0 || hasFollowTimeLimit == false)
                {
                    int index = game.FindObjectWithIndex(markerTargetID);
                    if (index != -1)
                    {
                        position = game.ActiveObjects[index].position;
                    }
                }
            }

            base.Update(gameTime);
        }

        //This draws the object's model with the given Projection View world matrices
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            DepthStencilState d = new DepthStencilState();
            BlendState bState = new BlendState();
            // One/Zero blending writes the source colour straight over the destination, with no
            // mixing.
            bState.ColorSourceBlend = Blend.One;
            bState.ColorDestinationBlend = Blend.Zero;
            bState.AlphaSourceBlend = Blend.One;
            bState.AlphaDestinationBlend = Blend.Zero;
            bState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = bState;

            d = new DepthStencilState();
            // Depth testing is turned off, so the circle draws on top of geometry regardless of
            // depth.
            d = DepthStencilState.None;
            graphicsDevice.DepthStencilState = d;

            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Alpha = objectAlpla * drawMarkerAlpha;

                    effect.DiffuseColor = color;

                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * displayScale) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));

                    effect.View = View;
                    effect.Projection = Projection;

                    Vector3 testPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                    // The screen point comes from the model origin under the world matrix; testPos
                    // is not used for it.
                    Vector3 testRuler = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                    screenPosition.X = testRuler.X;
                    screenPosition.Y = testRuler.Y;

                    // Visibility here is set only from whether that point falls strictly inside
                    // the viewport, and it is overwritten on every effect.
                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        visible = true;
                    }
                    else
                    {
                        visible = false;
                    }
                }
                mesh.Draw();
            }
        }
    }
}
