using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The model of one kind of background space platform. BackgroundPlane keeps one per platform
    /// id and draws every placed platform of that id (SpacePlatformData) instanced with its
    /// model; the object itself is never added to the game's object lists.
    /// </summary>
    public class SpacePlatform : GameObject
    {
        /// <summary>
        /// objectID is the platform id (PlatformType): 1 is the start point platform, 2 the
        /// medium one; any other id gets the medium model.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            if (objectID == 1)
            {
                objectModel = content.Load<Model>("M\\Platforms\\spacePlatform1");
            }
            else
            {
                objectModel = content.Load<Model>("M\\Platforms\\spacePlatform2");
            }
            maxHealth = 10000;
            currentHealth = 10000;
            owner = "neutral";
            isSelectable = false;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
    }
}
