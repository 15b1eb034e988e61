/*
 * Spawns short-lived scrap-metal debris with one of four randomly chosen models and an optional
 * random tint. On terrestrial maps it falls under gravity, and it is drawn as a lit model only
 * while exploding and while the frame rate exceeds 20. Initialize picks the model before base
 * initialization, Update applies gravity after the base step, and Draw replaces the base drawing.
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
    public class SpriteEffectScrapMetal2 : SpriteEffect
    {
     /// <summary>
     /// base.Initialize runs twice, once after the model and billboard are set and again after
     /// size, volume and colour, so the second call sees those values; fadeStart and explodeRate
     /// are set after both.
     /// </summary>
     public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {

            typeOfObject = "scrap2";
            hasSound = false;

            typeOfExpansion = 1;
            currentLife = 0;
            lifespan = 1000;

            // Next(0, 4) yields 0 to 3, one per model, and the pick replaces objectID, so
            // base.Initialize receives the model index rather than the caller's ID.
            Random red = new Random(game1.RandomSeed());
                int randomModel = red.Next(0, 4);
                objectID = randomModel;

                if (randomModel == 0) {
                    // Each model doubles as its own low-resolution version, and every branch
                    // builds the same billboard at the spawn position.
                    objectModel = content.Load<Model>("M\\Misc\\scrap1");
                    objectModelLowRes = content.Load<Model>("M\\Misc\\scrap1");
                    objectBillboard = new BillboardEffect();
                    objectBillboard.Initialize(game1, initPosition, 10, 1);
                }
                else if (randomModel == 1) {
                    objectModel = content.Load<Model>("M\\Misc\\scrap2");
                    objectModelLowRes = content.Load<Model>("M\\Misc\\scrap2");
                    objectBillboard = new BillboardEffect();
                    objectBillboard.Initialize(game1, initPosition, 10, 1);
                 }
                else if (randomModel == 2) {
                    objectModel = content.Load<Model>("M\\Misc\\scrap3");
                    objectModelLowRes = content.Load<Model>("M\\Misc\\scrap3");
                    objectBillboard = new BillboardEffect();
                    objectBillboard.Initialize(game1, initPosition, 10, 1);
                }
                else {
                    objectModel = content.Load<Model>("M\\Misc\\scrap4");
                    objectModelLowRes = content.Load<Model>("M\\Misc\\scrap4");
                    objectBillboard = new BillboardEffect();
                    objectBillboard.Initialize(game1, initPosition, 10, 1);
                }

            

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 5;
            

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random colorRandom = new Random(game.RandomSeed());
                // Each channel is Next(40, 100) / 100, between 0.40 and 0.99, so the tint never
                // nears black.
                color = new Vector3((float)colorRandom.Next(40, 100) / 100,(float)colorRandom.Next(40, 100) / 100,(float)colorRandom.Next(40, 100) / 100);


                
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            // fadeStart is a quarter of the 1000 lifespan, 250; the terrestrial lifespan of 5000
            // set in Update does not change it.
            fadeStart = lifespan * 0.25f;
            explodeRate = 25;

        }



     /// <summary>
     /// After base.Update, terrestrial maps extend lifespan to 5000 and apply gravity: Y drops by
     /// gravitySpeed * dt, then gravitySpeed grows by 10000 * dt, with dt in seconds; at 16 ms per
     /// frame it grows by 160.
     /// </summary>
     public override void Update(AdjustedGameTime gameTime) {

         
         base.Update(gameTime);


         if (currentSystem.isTerrestrialMap)
         {
             lifespan = 5000;
             float platformHeight;
             // Over a platform the piece falls until it is 1000 above the platform height and is
             // then held there; elsewhere it has no floor.
             if (currentSystem.isOverPlatform(position))
             {
                 platformHeight = currentSystem.isOverPlatformHeight(position);

                 if (platformHeight + 1000 < position.Y)
                 {

                     position.Y -= gravitySpeed * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                     gravitySpeed += 10000 * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);


                 }
                 else
                 {

                     position.Y = platformHeight + 1000;

                 }

             }
             else
             {
                 position.Y -= gravitySpeed * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                 gravitySpeed += 10000 * ((float)game.time.ElapsedGameTime.TotalMilliseconds / 1000);

             }
         }



         // Size is set to 10 after the base step on every frame, replacing the 5 from Initialize.
         size = 10;
        }

     /// <summary>
     /// Draws only while explode is set and game.frameRate exceeds 20, with depth testing on and
     /// opaque blending; base.Draw is not called.
     /// </summary>
     public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
     {



         if (explode && game.frameRate > 20)
         {

             DepthStencilState depthBufferState = new DepthStencilState();
             depthBufferState = DepthStencilState.Default;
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
                     effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                     effect.SpecularPower = 128;
                     effect.AmbientLightColor = ambientColor;
                     effect.TextureEnabled = true;

                     // World applies the bone transform, then yaw-pitch-roll, then a uniform scale
                     // of size * baseSize, then translation to position.
                     effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                         Matrix.CreateScale(size * this.baseSize) *
                         Matrix.CreateTranslation(position);
                     effect.View = View;
                     effect.Projection = Projection;

                     effect.DiffuseColor = color;



                     Vector3 screenSpace = graphicsDevice.Viewport.Project(position,
                     Projection, View, effect.World);

                     Vector3 parentCenter = Vector3.Zero;
                     parentCenter.Y = 50;

                     // The point 50 units above position counts as visible only strictly inside
                     // the viewport, so a point on the edge is culled; the test runs per effect
                     // and the mesh uses the last result.
                     screenSpace = graphicsDevice.Viewport.Project(Vector3.Zero,
                     Projection, View, Matrix.CreateTranslation(position + parentCenter));

                     screenPosition.X = screenSpace.X;
                     screenPosition.Y = screenSpace.Y;

                     if ((screenPosition.X > 0)&& (screenPosition.X < graphicsDevice.Viewport.Width) && (screenPosition.Y > 0) && (screenPosition.Y < graphicsDevice.Viewport.Height)) {
                         visible = true;
                     }
                     else { 
                         visible = false;
                     }

                 }

                 if (visible)
                 {
                     mesh.Draw();

                 }
             }



         }



     }


     

    }
}
