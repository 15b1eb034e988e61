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
    /// A stationary area-of-effect stun blast (microwave explosions, EMP2 shots): zero speed and a
    /// one-second lifespan; every unit it reaches is disabled for 10 seconds by the game's
    /// "stunExplosion" hit handling, besides taking its damage.
    /// </summary>
    public class StunExplosion : Projectile
    {
        //Called when the game object is first initialized. (in the level loading screen)
        //Allocate anything that will not be changed in the game-play state here.
        //Initialize is always called for all objects during the loading state, so don't initialize children here as well.
        //(like setting up weapons for an object, setup the weapons in the initialize)
        public override void Initialize(Game1 game1,
            ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 75f;
            displaySize = 75f;
            isAoE = true;
            speed = 0f;
            // lifespan is taken as seconds, so the blast exists for one second of game time.
            lifespan = 1f;
            damage = 50f;
            projectileType = "stunExplosion";

            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");
            
            base.Initialize(game1,
                content, graphicsDevice, initPosition, initRotation, objectID);
            
        }//end Initialize method

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }//end Update methods


        /// <summary>
        /// Draw is empty on purpose so the blast renders nothing itself, even though a model is
        /// loaded in Initialize.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }//end Draw method
    }//end class
}//end namespace
