/*
 * Shows a heated asteroid effect that cools and slows once its life passes timeToExplode. At three
 * quarters of its lifespan it hands over to a real Asteroid or ScrapMetal object, which is
 * inserted into the current system's quadtree. Initialize picks a random model variant and size
 * and stores the variant in id, which the spawned object receives. isMetalAsteroid must already be
 * set when Initialize runs for the id offset to apply. Update drives the cooling color, the
 * one-time spawn and the slowdown. Draw fades the model in and out over its life and draws it only
 * while a projected point is on screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EmpyreanFrontier
{
    public class SpriteEffectAsteroid : SpriteEffect
    {

        public bool isHeated = false;
        public bool realAsteroidSpawned = false;
        public bool isMetalAsteroid = false;
        /// <summary>
        /// Starting light color. Update copies it into ambientColor every frame and lowers its red
        /// and green once the timeToExplode point has passed.
        /// </summary>
        public Vector3 hotColor = new Vector3(2.0f, 0.95f, 0.75f);
        /// <summary>
        /// Divided by size in Initialize: a size-15 asteroid keeps 10 / 15, about 0.667.
        /// </summary>
        public float coolingRate = 10;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            typeOfObject = "asteroid1";
            hasSound = false;
            typeOfExpansion = 1;
            currentLife = 0;
            lifespan = 10000;

            Random tempRand = new Random(game1.RandomSeed());
            // Next(0, 3) yields 0, 1 or 2, which chooses the high- and low-resolution model pair.
            // The same value becomes id below.
            int tempRandint = tempRand.Next(0, 3);
            if (tempRandint == 0)
            {
                objectModel = content.Load<Model>(@"M\Misc\asteroid1High");
                objectModelLowRes = content.Load<Model>(@"M\Misc\asteroid1");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else if (tempRandint == 1)
            {
                objectModel = content.Load<Model>(@"M\Misc\asteroid2High");
                objectModelLowRes = content.Load<Model>(@"M\Misc\asteroid2");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else if (tempRandint == 2)
            {
                objectModel = content.Load<Model>(@"M\Misc\asteroid3High");
                objectModelLowRes = content.Load<Model>(@"M\Misc\asteroid3");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            else
            {
                objectModel = content.Load<Model>(@"M\Misc\asteroid4High");
                objectModelLowRes = content.Load<Model>(@"M\Misc\asteroid4");
                objectBillboard = new BillboardEffect();
                objectBillboard.Initialize(game1, initPosition, 10, 1);
            }
            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Next(10, 25) gives 10 to 24, so baseSize ranges from 7.5 to 18 in steps of 0.75.
            baseSize = tempRand.Next(10, 25)*0.75f;
            size = baseSize;

            baseEffectVolume = 0.5f;

            // Upgraded asteroids get a random tint, with each channel between 0.40 and 0.99.
            if (isUpgraded == true)
            {
                Random tr = new Random(game.RandomSeed());
                color = new Vector3(tr.Next(40, 100) / 100.0f, tr.Next(40, 100) / 100.0f, tr.Next(40, 100) / 100.0f);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // id is the variant index 0 to 2, raised by 4 for metal asteroids; variant 2 made of
            // metal gives 6. It is later passed to the spawned object's Initialize.
            id = tempRandint;
            if (isMetalAsteroid == true)
            {
                id += 4;
            }

            fadeStart = lifespan * 0.9f;
            explodeRate = 25;

            coolingRate /= size;

            ambientColor = new Vector3(1.0f, 0.3f, 0.1f);
            drawBeforeExplode = true;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // size is reset to baseSize both before and after base.Update. Any change the base
            // makes to size therefore does not carry into Draw or into the spawned object's
            // health.
            size = baseSize;
            ambientColor = hotColor;

            // Once currentLife passes timeToExplode, red falls by 0.075 and green by 0.012 per
            // second of game time; red goes from 2.0 to 1.0 in about 13.3 s. Neither channel drops
            // below the matching component of the system light.
            if (currentLife > timeToExplode)
            {
                hotColor.X -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000) * 0.75f;
                hotColor.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 62500) * 0.75f;

                if (hotColor.X < currentSystem.systemLight.X)
                {
                    hotColor.X = currentSystem.systemLight.X;
                }
                if (hotColor.Y < currentSystem.systemLight.Y)
                {
                    hotColor.Y = currentSystem.systemLight.Y;
                }
            }
            
            // realAsteroidSpawned makes this block run once, on the first update past 75% of
            // lifespan (7500 at the default 10000).
            if (realAsteroidSpawned == false && currentLife > lifespan * 0.75f)
            {
                realAsteroidSpawned = true;

                    if (isMetalAsteroid == false)
                    {
                        Asteroid newAsteroid = new Asteroid();

                        Vector3 rPos = Vector3.Zero;
                        newAsteroid = new Asteroid();
                        rPos = position;
                        // Health grows with the cube of size: size 10 gives 9^3 = 729.
                        newAsteroid.maxHealth = (float)Math.Pow((double)(size * 0.9f), 3);
                        newAsteroid.currentHealth = newAsteroid.maxHealth;
                        newAsteroid.Initialize(game, game.Content, game.GraphicsDevice, rPos, directionRadians, id);
                        newAsteroid.directionRadians = directionRadians;
                        newAsteroid.currentSystem = currentSystem;
                        // The new object takes this effect's position, direction and variant id
                        // and is inserted into the current system's quadtree.
                        currentSystem.objectQuadTree.insert(newAsteroid);
                    }
                    else
                    {
                        ScrapMetal newAsteroid = new ScrapMetal();

                        Vector3 rPos = Vector3.Zero;
                        newAsteroid = new ScrapMetal();
                        rPos = position;
                        // Scrap metal uses double the size in this formula, so size 10 gives 18^3
                        // = 5832 health.
                        newAsteroid.maxHealth = (float)Math.Pow((double)(size * 2 * 0.9f), 3);
                        newAsteroid.currentHealth = newAsteroid.maxHealth;
                        newAsteroid.Initialize(game, game.Content, game.GraphicsDevice, rPos, directionRadians, id);
                        newAsteroid.directionRadians = directionRadians;
                        newAsteroid.currentSystem = currentSystem;
                        currentSystem.objectQuadTree.insert(newAsteroid);
                    }
            }

            // While timeToExplode is positive, speed decays each frame by (ms / 5000) * (4 * speed
            // + 30) / 3 and is clamped at 0. At speed 100 and a 16 ms frame, that is 0.0032 *
            // 143.3, about 0.46.
            if (timeToExplode > 0)
            {
                if (speed > 0)
                {
                    speed -= (float) ((gameTime.ElapsedGameTime.TotalMilliseconds/5000) * (speed*4.0f+30.0f)/3.0f);
                }
                if (speed < 0)
                {
                    speed = 0;
                }
            }

            base.Update(gameTime);

            size = baseSize;
            effectAlpha = 1.0f;
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (explode == true)
            {
                // Alpha blending is used in the first and last quarter of life, while the model is
                // fading. Opaque blending is used in between, where alpha reaches 1.
                if (currentLife < lifespan * 0.25f || currentLife > lifespan * 0.75f)
                {
                    DepthStencilState depthBufferState = new DepthStencilState();
                    depthBufferState = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = depthBufferState;

                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                }
                else
                {
                    DepthStencilState depthBufferState = new DepthStencilState();
                    depthBufferState = DepthStencilState.Default;
                    graphicsDevice.DepthStencilState = depthBufferState;

                    graphicsDevice.BlendState = BlendState.Opaque;
                }

                Matrix[] transforms = new Matrix[objectModel.Bones.Count];
                objectModel.CopyAbsoluteBoneTransformsTo(transforms);
                 
                        foreach (ModelMesh mesh in objectModel.Meshes)
                        {
                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                effect.Alpha = (effectAlpha / 2.0f) * baseAlpha;

                                // With t = currentLife / lifespan, alpha is 4t capped at 1 before
                                // 75%, and 4(1 - t) from 75% on. That gives 0.4 at t = 0.1, 1 from
                                // 0.25 to 0.75, 0.4 at t = 0.9, and 0 at the end.
                                if (currentLife < lifespan * 0.75f)
                                {
                                    effect.Alpha = ((currentLife / lifespan) + 1) / 2;
                                    effect.Alpha = (currentLife / lifespan) * 4.0f;

                                    if (effect.Alpha > 1.0f)
                                    {
                                        effect.Alpha = 1.0f;
                                    }
                                }

                                if (currentLife >= lifespan * 0.75f)
                                {
                                    effect.Alpha = (1.0f - (currentLife / lifespan)) * 4.0f;
                                }

                                effect.LightingEnabled = true;
                                effect.DirectionalLight0.DiffuseColor = ambientColor;
                                effect.DirectionalLight0.Direction = currentSystem.systemLight;
                                effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                                effect.SpecularPower = 128;

                                effect.AmbientLightColor = new Vector3(0.5f, 0.15f, 0.025f);

                                // Ambient light is the current hot color minus 0.75 per channel;
                                // the starting (2.0, 0.95, 0.75) gives (1.25, 0.2, 0).
                                effect.AmbientLightColor = ambientColor - new Vector3(0.75f, 0.75f, 0.75f);

                                effect.TextureEnabled = true;

                                // Applied in order: the bone transform, then the yaw/pitch/roll
                                // rotation, then uniform scaling by size, then translation to
                                // position.
                                effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(size) * Matrix.CreateTranslation(position);
                                effect.View = View;
                                effect.Projection = Projection;
                                effect.DiffuseColor = color;

                                Vector3 temp = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                                Vector3 zeroAdd = new Vector3(0.0f, 0.0f, 0.0f);
                                zeroAdd.Y = 50;
                                // The screen position is the projection of a point 50 units above
                                // position. The asteroid counts as visible only if that point
                                // falls strictly inside the viewport.
                                temp = graphicsDevice.Viewport.Project(new Vector3(0, 0, 0), Projection, View,
                                   Matrix.CreateTranslation(position + zeroAdd));
                                screenPosition.X = temp.X;
                                screenPosition.Y = temp.Y;

                                if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width &&
                                    screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                                {
                                    visible = true;
                                }
                                else
                                {
                                    visible = false;
                                }
                            }


                            // The flag tested here is set by the last effect of the mesh, so the
                            // mesh is drawn only if that projected point was on screen.
                            if (visible == true)
                            {
                                mesh.Draw();
                            }
                        }
            }
        }
    }
}
