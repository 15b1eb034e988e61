/*
 * Builds and draws a translucent, slowly spinning shell model around a body, one of several
 * stacked layers chosen by atmosphereOrder. Initialize picks the model from atmosphereType and
 * sets fixed stats before handing off to the base class. Update advances only the yaw angle. Draw
 * sets blend and depth state, lights each mesh from the system's sun, and fades the layer with
 * camera distance. It also grows the layer with camera distance, so outer layers stay separated
 * from the body. It then projects the centre to screen space to set the visible flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A non-selectable shell unit; atmosphereType and atmosphereOrder must be assigned before
    /// Initialize, since the model and the per-frame scaling read them.
    /// </summary>
    public class Atmosphere : Unit
    {
        /// <summary>
        /// Chooses the model (0 to 4) and, in Draw, the lighting, opacity and growth factor; values
        /// outside 0 to 4 load the same model as 0 and 1.
        /// </summary>
        public int atmosphereType;
        /// <summary>
        /// Layer index 0, 1 or 2; each step adds 0.005 to the distance growth rate in Draw, and any
        /// other value keeps the shell at exactly size with no distance fade.
        /// </summary>
        public int atmosphereOrder;
        /// <summary>
        /// Yaw speed; Update turns it into radians per millisecond by dividing by 200000.
        /// </summary>
        public float rotationSpeed = 1f;
        /// <summary>
        /// Opacity for types 0, 1 and 4; Draw ignores it for types 2 and 3.
        /// </summary>
        public float atmosphereAlpha = 1f;
        /// <summary>
        /// When set, Draw switches to a depth state that tests against the depth buffer without
        /// writing to it.
        /// </summary>
        public bool atmoExploding = false;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.typeOfObject = "atmosphere";

            // Types 0 and 1 share a model, and any unknown type falls through to the same one.
            if (atmosphereType == 0)
            {
                // white atmosphere
                this.objectModel = content.Load<Model>(@"M\Planets\Atmosphere1");
            }
            else if (atmosphereType == 1)
            {
                // white atmosphere
                this.objectModel = content.Load<Model>(@"M\Planets\Atmosphere1");
            }
            else if (atmosphereType == 2)
            {
                // orange atmosphere
                this.objectModel = content.Load<Model>(@"M\Planets\Atmosphere2");
            }
            else if (atmosphereType == 3)
            {
                // dark atmosphere
                this.objectModel = content.Load<Model>(@"M\Planets\Atmosphere3");
            }
            else if (atmosphereType == 4)
            {
                // very dark planet cloud cover
                this.objectModel = content.Load<Model>(@"M\Planets\Atmosphere4");
            }
            else
            {
                this.objectModel = content.Load<Model>(@"M\Planets\Atmosphere1");
            }

            // These values are assigned before base.Initialize runs, so they are already in place
            // during the base call.
            this.size = 10f;
            this.maxHealth = 50000;
            this.currentHealth = 50000;

            this.modelRadius = 2000f;
            
            healthBarSize = 0.00025f;
            
            isSelectable = false;

            base.Initialize(game1, content, graphicsDevice,
            initPosition, initRotation, objectID);

        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // With rotationSpeed 1, each 1000 ms frame adds 1/200000 * 1000 = 0.005 rad, so a full
            // turn takes about 21 minutes of game time.
            directionRadians.Y += rotationSpeed / 200000 * (float)gameTime.ElapsedGameTime.TotalMilliseconds;
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            BlendState colorBlendAlpha = new BlendState();

            colorBlendAlpha.ColorSourceBlend = Blend.SourceColor;
            colorBlendAlpha.ColorDestinationBlend = Blend.One;
            colorBlendAlpha.AlphaSourceBlend = Blend.SourceAlpha;
            colorBlendAlpha.AlphaDestinationBlend = Blend.One;

            colorBlendAlpha.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = BlendState.AlphaBlend;

            // The state built here replaces the one above. Colour = source * (1 - source colour) +
            // destination * (1 - source alpha); alpha = source * (1 - destination alpha) +
            // destination * destination alpha.
            colorBlendAlpha = new BlendState();
            colorBlendAlpha.AlphaBlendFunction = BlendFunction.Add;
            colorBlendAlpha.AlphaDestinationBlend = Blend.DestinationAlpha;
            colorBlendAlpha.AlphaSourceBlend = Blend.InverseDestinationAlpha;
            colorBlendAlpha.ColorBlendFunction = BlendFunction.Add;
            colorBlendAlpha.ColorDestinationBlend = Blend.InverseSourceAlpha;
            colorBlendAlpha.ColorSourceBlend = Blend.InverseSourceColor;
            
            graphicsDevice.BlendState = colorBlendAlpha;

            DepthStencilState depthStencilState = new DepthStencilState();
            depthStencilState = DepthStencilState.Default;

            if (this.atmoExploding == true)
            {
                depthStencilState = DepthStencilState.DepthRead;
            }

            graphicsDevice.DepthStencilState = depthStencilState;

            // Absolute bone transforms are needed so each mesh is placed by its parent bone before
            // the unit's own scale, rotation and translation.
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    effect.DirectionalLight0.Direction = this.direction;

                    // Light points from the sun to this body, so the lit side faces the sun; the
                    // later assignments replace the values set just above.
                    Vector3 lightDirection = this.position - this.currentSystem.Sun.position;
                    lightDirection.Normalize();

                    effect.DirectionalLight0.Direction = lightDirection;
                    effect.DirectionalLight0.DiffuseColor = this.currentSystem.systemLight;

                    effect.DirectionalLight0.SpecularColor = new Vector3(0f, 0f, 0f);

                    effect.SpecularPower = 32f;

                    effect.AmbientLightColor = new Vector3(0.1f, 0.1f, 0.1f);
                    effect.AmbientLightColor = this.currentSystem.systemLightA * 2f;

                    // Type 4 gets no directional light and a fixed ambient of 0.5, so it looks
                    // evenly shaded whatever the sun position.
                    if (atmosphereType == 4)
                    {
                        effect.DirectionalLight0.DiffuseColor = new Vector3(0f, 0f, 0f);
                        effect.DirectionalLight0.Direction =
                        this.game.cameraPosition - this.position;

                        effect.AmbientLightColor = new Vector3(0.5f, 0.5f, 0.5f);
                    }

                    // Types 2 and 3 start fully opaque; type 4 then halves whatever alpha it has.
                    if (atmosphereType != 2 && atmosphereType != 3)
                    {
                        effect.Alpha = atmosphereAlpha;
                    }
                    else
                    {
                        effect.Alpha = 1f;
                    }

                    if (atmosphereType == 4)
                    {
                        effect.Alpha /= 2f;
                    }

                    // Growth factor by type: 1.25 by default, 1.5 for types 2 and 3, and 2 for
                    // type 4.
                    float typeMultiplier = 1.25f;

                    if (this.atmosphereType == 2 || this.atmosphereType == 3)
                    {
                        typeMultiplier = 1.5f;
                    }

                    if (this.atmosphereType == 4)
                    {
                        typeMultiplier = 2f;
                    }

                    float sizeMultiplier = 1f;

                    // Bodies larger than 150 grow proportionally faster; size 300 gives
                    // sizeMultiplier 2.
                    if (this.size > 150f)
                    {
                        sizeMultiplier = this.size / 150f;
                    }

                    float atmosphereOffset = 0f;

                    // Example for order 0, type 0, size 10, camera 100000 away: 0.005 * 1 * 1.25 *
                    // (100000 / 50000) = 0.0125, giving scale 10 * 1.0125.
                    if(this.atmosphereOrder == 0)
                    {
                        atmosphereOffset = 0.005f * sizeMultiplier * typeMultiplier * 
                            (Vector3.Distance(this.position, this.game.cameraPosition) / (5000 * this.size));

                        // Beyond 1,000,000 units alpha falls as 1,000,000 / distance; at 2,000,000
                        // it is halved.
                        if (Vector3.Distance(this.position, this.game.cameraPosition) > 1000000f)
                        {
                            effect.Alpha *= 1000000f / Vector3.Distance(this.position,
                                this.game.cameraPosition);
                        }
                    }

                    if (this.atmosphereOrder == 1)
                    {
                        atmosphereOffset = 0.01f * sizeMultiplier * typeMultiplier * (Vector3.Distance(this.position, this.game.cameraPosition) / (5000 * this.size));

                        if (Vector3.Distance(this.position, this.game.cameraPosition) > 1000000f)
                        {
                            effect.Alpha *= 1000000f / Vector3.Distance(this.position,
                                this.game.cameraPosition);
                        }
                    }

                    if (this.atmosphereOrder == 2)
                    {
                        atmosphereOffset = 0.015f * sizeMultiplier * typeMultiplier * (Vector3.Distance(this.position, this.game.cameraPosition) / (5000 * this.size));

                        
                        if (Vector3.Distance(this.position, this.game.cameraPosition) > 1000000f)
                        {
                            effect.Alpha *= 1000000f / Vector3.Distance(this.position,
                                this.game.cameraPosition);
                        }
                    }

                    // The offset is a fraction added to 1, so the shell is never scaled below
                    // size.
                    atmosphereOffset += 1f;

                    // Scale comes first, then yaw/pitch/roll, then translation, so the shell grows
                    // and turns about its own centre before being moved into place.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.size * atmosphereOffset) *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                            Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                    effect.View = View;
                    effect.Projection = Projection;

                    // start calculation of whether unit is onscreen - drawUnit is calculated here
                    // convert unit coords to screencoords
                    Viewport viewport = graphicsDevice.Viewport;
                    Vector3 screenCoords = viewport.Project(this.position, Projection, View, effect.World);
                    // create dummy vector of 0,0,0 to simulate size remaining the same
                    Vector3 locationOffset = Vector3.Zero;
                    locationOffset.Y = 0;
                    // convert screenCoords for 0,0,0 then add the offset's coords
                    Viewport viewport2 = graphicsDevice.Viewport;
                    // Projecting the origin through a pure translation gives the screen point of
                    // the unit's centre, unaffected by scale and rotation.
                    screenCoords = viewport2.Project(Vector3.Zero, Projection, View,
                        Matrix.CreateTranslation(this.position + locationOffset));
                    this.screenPosition.X = screenCoords.X;
                    this.screenPosition.Y = screenCoords.Y;

                    // Only points strictly inside the viewport count as visible; a centre exactly
                    // on an edge is treated as off-screen.
                    if (this.screenPosition.X > 0)
                    {
                        if (this.screenPosition.X < graphicsDevice.Viewport.Width)
                        {
                            if (this.screenPosition.Y > 0)
                            {
                                if (this.screenPosition.Y < graphicsDevice.Viewport.Height)
                                {
                                    this.visible = true;
                                }
                                else
                                {
                                    this.visible = false;
                                }
                            }
                            else
                            {
                                this.visible = false;
                            }
                        }
                        else
                        {
                            this.visible = false;
                        }
                    }
                    else
                    {
                        this.visible = false;
                    }

                    if (this.typeOfObject == "planet")
                    {
                        this.visible = true;
                    }

                }

                // The mesh is drawn whatever the visible flag says; the flag is only recorded for
                // other code to read.
                mesh.Draw();
            }

        }
    }
}
