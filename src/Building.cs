#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace EmpyreanFrontier
{
    /// <summary>
    /// A static structure: canMove is cleared before base.Initialize and movable after it, so the
    /// base setup cannot turn movement back on.
    /// </summary>
    public class Building : Unit
    {

        //Called when the game object is first initialized. (in the level loading screen)
        //Allocate anything that will not be changed in the game-play state here.
        //Initialize is always called for all objects during the loading state, so don't initialize children here as well.
        //(like setting up weapons for an object, setup the weapons in the initialize)
        public override void Initialize(Game1 game1,
            ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canMove = false;
            
            base.Initialize(game1,
                content, graphicsDevice, initPosition, initRotation, objectID);

            movable = false;
        }//end Initialize method

        public override void Update(AdjustedGameTime gameTime)
        {
            // The vertical scale follows build progress, for example 50 percent built gives a
            // scale of 0.5; it is read before the clamp, so for one frame it can exceed 1.
            buildingScale.Y = percentBuilt / 100f;
            if (percentBuilt > 100)
            {
                percentBuilt = 100f;
            }

            base.Update(gameTime);
        }//end update method

        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isDisplayModel)
                base.DrawGlass(gameTime, graphicsDevice, View, Projection);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Only the listed types, display models and flagships draw through the base; other
            // buildings draw nothing here.
            if (this.typeOfObject == "CommandShip" && this.percentBuilt < 100f ||
                this.typeOfObject == "defensePlatform1" && this.percentBuilt < 100f ||
                this.isDisplayModel || this.typeOfObject == "flagship")
                base.Draw(gameTime, graphicsDevice, View, Projection);

        }//end Draw method
    }//end building class
}//end namespace
