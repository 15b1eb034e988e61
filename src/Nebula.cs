/*
 * Creates a neutral, unselectable nebula or cloud backdrop and draws it with fixed grey lighting.
 * Initialize treats objectID as a type code: 0, 1 and 2 pick blue, red or yellow tints, 3 picks a
 * further model pair, and 4 or any other value picks a white cloud model. The first four types
 * choose between two model variants with a seeded random draw. Draw reads id and objectAlpla, and
 * sets visible from a screen projection of a point near the centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;
using System;

namespace EmpyreanFrontier
{
    public class Nebula : GameObject
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            maxHealth = 10000; currentHealth = 10000;
            // Seeded from game1.RandomSeed(). Next(0, 2) yields only 0 or 1, so each of the first
            // four types loads one of its two models.
            Random rnd = new Random(game1.RandomSeed());
            if (objectID == 0)
            {
                color = new Vector3(0.5f, 0.5f, 1) * 0.5f;
                int var = rnd.Next(0, 2);
                if (var == 0) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaB1"); }
                if (var == 1) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaB2"); }
            }
            else if (objectID == 1)
            {
                color = new Vector3(1f, 0.5f, 0.5f) * 0.5f;
                int var = rnd.Next(0, 2);
                if (var == 0) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaR1"); }
                if (var == 1) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaR2"); }
            }
            else if (objectID == 2)
            {
                color = new Vector3(1f, 1f, 0.5f) * 0.5f;
                int var = rnd.Next(0, 2);
                if (var == 0) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaY1"); }
                if (var == 1) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaY2"); }
            }
            else if (objectID == 3)
            {
                // Type 3 assigns no color, so color keeps whatever value it already holds.
                int var = rnd.Next(0, 2);
                if (var == 0) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaD1"); }
                if (var == 1) { objectModel = content.Load<Model>("M\\Nebulae\\nebulaD2"); }
            }
            else if (objectID == 4) 
            {
                color = new Vector3(1f, 1f, 1f) * 1f;
                objectModel = content.Load<Model>("M\\Nebulae\\clouds"); 
            }
            else { color = new Vector3(1f, 1f, 1f) * 1f; objectModel = content.Load<Model>("M\\Nebulae\\clouds"); }
            size = 2000;
            maxHealth = 10000;
            currentHealth = 10000;
            modelRadius = 2000;
            owner = "neutral";
            isSelectable = false;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Every mesh defaults to dim grey diffuse and faint ambient light. Only when
                    // id is 4 does the stored color replace both.
                    effect.Alpha = objectAlpla;
                    effect.DiffuseColor = new Vector3(0.4f, 0.4f, 0.4f);
                    effect.AmbientLightColor = new Vector3(0.1f, 0.1f, 0.1f);
                    effect.LightingEnabled = true;
                    if (id == 4) { effect.DiffuseColor = color; effect.AmbientLightColor = color; }
                    effect.EmissiveColor = new Vector3(0, 0, 0);
                    // Rotation comes before the uniform size scale, and then the mesh is moved to
                    // position. With size 2000, a model one unit across spans 2000 units.
                    effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(size) * Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                    Vector3 V = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
                    Vector3 screenPos = Vector3.Zero;
                    screenPos.Y = 50;
                    // Visibility uses a point 50 units above position, projected through a plain
                    // translation, so model rotation and scale do not affect it. visible is true
                    // only when that point lies strictly inside the viewport.
                    V = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, (Matrix.CreateTranslation(position + screenPos)));
                    screenPosition.X = V.X;
                    screenPosition.Y = V.Y;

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
