using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The placement cursor of tower defense: it follows the 3D cursor while a tower is chosen in
    /// the tower defense panel and shows the tower's footprint (radius) and reach (range), both in
    /// thousands of units. The footprint is green where the tower can go and red where it would
    /// overlap another building; InputController only places a tower on a valid location.
    /// </summary>
    public class TowerDefenseCursor : RallyMarker
    {
        /// <summary>
        /// Footprint of the chosen tower, in thousands of units (0 when no tower is chosen).
        /// </summary>
        public float radius;
        /// <summary>
        /// Reach of the chosen tower, in thousands of units (0 when no tower is chosen).
        /// </summary>
        public float range;
        public bool validLocation;

        /// <summary>
        /// Advances the fade timer and works out whether a tower may be placed here: a tower must
        /// be chosen, and no building of the visible system may lie within the footprint.
        /// </summary>
        public new void Update(Game1 game1)
        {
            base.Update(game1);

            validLocation = false;
            if (radius <= 0)
            {
                return;
            }
            int systemIndex = game1.FindSolarSystemWithIndex(game1.level1.visibleSystem);
            if (systemIndex == -1)
            {
                return;
            }
            validLocation = true;
            for (int i = 0; i < game1.ActiveObjects.Count; i++)
            {
                GameObject other = game1.ActiveObjects[i];
                if (other.isBuilding && other.currentSystem == game1.level1.solarSystems[systemIndex] && other.currentHealth > 0)
                {
                    Vector3 offset = other.position - position;
                    offset.Y = 0;
                    if (offset.Length() < radius * 1000 + other.modelRadius)
                    {
                        validLocation = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the footprint ring, green or red by validLocation, and a faint ring at the tower's
        /// reach, both without a depth test. Nothing is drawn while no tower is chosen.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (radius <= 0 || objectModel == null)
            {
                return;
            }
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            graphicsDevice.DepthStencilState = DepthStencilState.None;

            Vector3 footprintColor = new Vector3(0.25f, 1f, 0.25f);
            if (!validLocation)
            {
                footprintColor = new Vector3(1f, 0.25f, 0.25f);
            }
            DrawRing(radius, footprintColor, 0.5f, View, Projection);
            if (range > 0)
            {
                DrawRing(range, new Vector3(1f, 1f, 1f), 0.2f, View, Projection);
            }
        }

        private void DrawRing(float scale, Vector3 ringColor, float alpha, Matrix View, Matrix Projection)
        {
            Matrix[] boneTransforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);
            foreach (ModelMesh mesh in objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.DiffuseColor = ringColor;
                    effect.Alpha = alpha;
                    effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(scale) *
                        Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                        Matrix.CreateTranslation(position);
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
        }
    }
}
