/*
 * Keeps a list of GridPlane items, each created and initialized by AddItem from a position,
 * rotation, radius, texture number and level number. Update records which level number is active.
 * Initialize must run before AddItem, because Initialize creates the list that AddItem appends to.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Grid
    {
        public List<GridPlane> gridPlaneList;

        /// <summary>
        /// This stays at 1 until Update sets it.
        /// </summary>
        int activeLevel = 1;

        public void Initialize(ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, int levelNum)
        {

            // Calling Initialize again replaces the list and drops every plane added so far.
            gridPlaneList = new List<GridPlane>();
        }

        public void Update(int activeNum)
        {
            activeLevel = activeNum;
        }

        public void AddItem(ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float rotation, float radius,
            int textureNumber, int levelNumber)
        {
            GridPlane newGridPlane = new GridPlane();
            newGridPlane.Initialize(content, graphicsDevice, position, rotation, radius, textureNumber, levelNumber);
            gridPlaneList.Add(newGridPlane);
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
