/*
 * Sets up and draws one opaque, lit piece of a wrecked cruiser. Initialize clamps debrisType to a
 * piece number, loads that piece as both model and low-res model, may tint it, and runs
 * base.Initialize. Update holds size at 12.5 around the base update. Draw renders only after
 * explode is set. It then lights each mesh and draws it only while a point 50 units above the
 * piece projects inside the viewport.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Union cruiser wreck piece. debrisType must be set before Initialize: 0 to 7 pick specific
    /// pieces and any other value gives the last one (8).
    /// </summary>
    public class SpriteEffectUCruiser1Debris : SpriteEffect
    {
        /// <summary>
        /// Read only in Initialize, so it must be set before that call to choose the piece.
        /// </summary>
        public int debrisType;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "debrisUCruiser1";
            hasSound = false;

            typeOfExpansion = 1;
            currentLife = 0;
            lifespan = 1000;
            int piece = debrisType;
            // Only 0 to 8 pass through: debrisType 3 loads unionCruiser1Debris3, while -1 or 9
            // both load unionCruiser1Debris8.
            if (piece < 0 || piece > 8)
            {
                piece = 8;
            }
            objectModel = content.Load<Model>("M\\P\\unionCruiser1Debris" + piece);
            objectModelLowRes = content.Load<Model>("M\\P\\unionCruiser1Debris" + piece);
            objectBillboard = new BillboardEffect();
            objectBillboard.Initialize(game1, initPosition, 10.0f, 1);
            size = 12.5f;
            // With baseSize at 1, the world scale in Draw is size alone, 12.5.
            baseSize = 1f;
            baseEffectVolume = 0.5f;
            if (isUpgraded)
            {
                Random random = new Random(game.RandomSeed());
                color = new Vector3(((float)random.Next(40, 100)) / (100f), ((float)random.Next(40, 100)) / (100f), ((float)random.Next(40, 100)) / (100f));
            }
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Fading starts at 250, a quarter of the 1000 lifespan.
            fadeStart = lifespan * 0.25f;
            explodeRate = 25.0f;
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // Set before and after base.Update, so Draw always scales by 12.5 whatever that call
            // does to size.
            size = 12.5f;
            base.Update(gameTime);
            size = 12.5f;
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (explode == true)
            {
                DepthStencilState stencil = new DepthStencilState();
                stencil = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = stencil;
                // Opaque blending with default depth testing draws the piece as a solid that
                // occludes and is occluded.
                graphicsDevice.BlendState = BlendState.Opaque;
                Matrix[] transforms = new Matrix[objectModel.Bones.Count];
                objectModel.CopyAbsoluteBoneTransformsTo(transforms);

                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        effect.Alpha = (effectAlpha / 2f) * baseAlpha;
                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        // This class never sets direction itself, so the light uses whatever
                        // direction the base class holds.
                        effect.DirectionalLight0.Direction = direction;
                        // This is the color of the sunlight hitting the object
                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        // This is the shininess of the object
                        effect.SpecularPower = 128f;
                        // This is the color everything is hit with regardless of the sun
                        effect.AmbientLightColor = ambientColor;
                        effect.TextureEnabled = true;
                        // Applied left to right: bone transform, rotation from directionRadians,
                        // scale of size times baseSize (12.5 times 1), then translation to
                        // position.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(size * baseSize) * Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                        effect.DiffuseColor = color;
                        Vector3 screenPos;
                        screenPos = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                        Vector3 difference = Vector3.Zero;
                        difference.Y = 50;
                        // Visibility uses the point 50 world units above position, projected to
                        // screen.
                        screenPos = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, Matrix.CreateTranslation(position + difference));
                        screenPosition.X = screenPos.X;
                        screenPosition.Y = screenPos.Y;
                        // All four bounds are strict, so a point exactly on the viewport edge,
                        // such as X 0, is treated as off screen.
                        if (screenPosition.X > 0)
                        {
                            if (screenPosition.X < graphicsDevice.Viewport.Width)
                            {
                                if (screenPosition.Y > 0)
                                {
                                    if (screenPosition.Y < graphicsDevice.Viewport.Height)
                                    {
                                        visible = true;
                                    }
                                    else
                                    {
                                        visible = false;
                                    }
                                }
                                else
                                {
                                    visible = false;
                                }
                            }
                            else
                            {
                                visible = false;
                            }
                        }
                        else
                        {
                            visible = false;
                        }
                    }
                    // Every effect of a mesh projects the same point, so the value left by the
                    // last one decides whether the mesh is drawn.
                    if (visible == true)
                    {
                        mesh.Draw();
                    }
                }
            }
        }

    }
}
