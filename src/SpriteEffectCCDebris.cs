/*
 * Creates a short-lived piece of debris that picks one of four models by debrisType, can take a
 * random tint, and is drawn only while its explode flag is set. Initialize chooses the model and
 * billboard, runs the shared SpriteEffect setup and then sets the fading and expansion values.
 * Update keeps the size fixed around the base update. Draw fades the model by elapsed life and
 * decides visibility from a point just above it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class SpriteEffectCCDebris : SpriteEffect
    {
        /// <summary>
        /// This is read in Initialize to pick the model, so it has to be set before Initialize is
        /// called. The values 0, 1 and 2 select specific models, and any other value selects the
        /// ring.
        /// </summary>
        public int debrisType;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "debrisCC";
            hasSound = false;
            typeOfExpansion = 1;
            currentLife = 0;
            lifespan = 1000f;
            if (debrisType == 0)
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECCDebrisCenter");
                // In every branch, the low-resolution model is the same asset as the main one.
                objectModelLowRes = content.Load<Model>("M\\B\\E\\ECCDebrisCenter");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else if (debrisType == 1)
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECCDebrisBigTower");
                objectModelLowRes = content.Load<Model>("M\\B\\E\\ECCDebrisBigTower");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else if (debrisType == 2)
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECCDebrisSmallTower");
                objectModelLowRes = content.Load<Model>("M\\B\\E\\ECCDebrisSmallTower");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECCDebrisRing");
                objectModelLowRes = content.Load<Model>("M\\B\\E\\ECCDebrisRing");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);

            }

            size = 12.5f;
            baseSize = 1;
            baseEffectVolume = 0.5f;
            
            if (isUpgraded == true)
            {
                Random random = new Random(game.RandomSeed());
                // Each channel comes from Next(40, 100), which returns 40 to 99, so after dividing
                // by 100 the tint components lie between 0.40 and 0.99.
                color = new Vector3((float)random.Next(40, 100) / 100, (float)random.Next(40, 100) / 100, (float)random.Next(40, 100) / 100);
            }
            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            // This is set after base.Initialize from the 1000 lifespan, giving a fade start of
            // 250.
            fadeStart = lifespan * .25f;
            explodeRate = 25f;
            
            
            isMovingTexture = true;

        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // size is forced to 10 both before and after base.Update, so any size change the base
            // update makes does not persist between frames. The 12.5 set in Initialize lasts only
            // until the first update.
            size = 10;
            base.Update(gameTime);
            size = 10f;
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (explode == true)
            {
                DepthStencilState depthBufferState = new DepthStencilState();
                // Depth is tested but not written, and blending is opaque.
                depthBufferState = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = depthBufferState;
                graphicsDevice.BlendState = BlendState.Opaque;
                Matrix[] transforms = new Matrix[objectModel.Bones.Count];
                objectModel.CopyAbsoluteBoneTransformsTo(transforms);

                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        effect.Alpha = effectAlpha / 2 * baseAlpha;
                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        effect.DirectionalLight0.Direction = direction;
                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1); // with white highlights
                        effect.SpecularPower = 128;
                        effect.AmbientLightColor = ambientColor;
                        effect.TextureEnabled = true;


                        effect.World = transforms[mesh.ParentBone.Index] *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                            Matrix.CreateScale(size * baseSize) *
                            Matrix.CreateTranslation(position);

                        effect.View = View;
                        effect.Projection = Projection;
                        effect.DiffuseColor = color;

                        Vector3 result = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                        Vector3 offset = Vector3.Zero;
                        offset.Y = 50f;
                        // The screen position is taken from a point 50 units above the debris
                        // centre, not from its mesh.
                        result = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, Matrix.CreateTranslation((position + offset)));
                        screenPosition.X = result.X;
                        screenPosition.Y = result.Y;
                        // The alpha computed above is replaced whenever lifespan is positive, and
                        // it falls linearly with life. For example, currentLife 250 of 1000 gives
                        // 0.75, and 1000 gives 0.
                        if (lifespan > 0)
                            effect.Alpha = (1f - currentLife / lifespan);
                        if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                        {
                            visible = true;
                        }
                        else
                            visible = false;
                    }
                    // A mesh is drawn only when that point lies strictly inside the viewport.
                    if (visible == true)
                        mesh.Draw();
                }
            }
        }
    }
}
