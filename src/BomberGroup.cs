/*
 * Builds a selectable group of sixteen bombers. Each bomber gets the group's owner, starting
 * position, rotation, object ID and solar system. Initialize chooses the group's marker model from
 * the owner, sets the group stats and adds every member to selectionObjects before base.Initialize
 * runs. Update and Draw simply pass through to SelectionGroup.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class BomberGroup : SelectionGroup
    {
        #region Initialization
        /// <summary>
        /// The caller must set owner before this call, because it is read first to choose the
        /// model.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Only the exact string "player" gets the first model; any other owner, including
            // null, gets the second.
            if (owner == "player")
            {
                objectModel = content.Load<Model>("M\\targetCircle2");
            }
            else
            {
                objectModel = content.Load<Model>("M\\targetCircle");
            }
            
            maxRange = 49000;

            maxHealth = 250000;
            // currentHealth is copied from maxHealth, so a new group starts at 250000, which is
            // full health.
            currentHealth = maxHealth;

            speed = 17.5f;
            turningSpeed = 0.005f;
            size = 15.5f; 

            isSelectable = true;

            modelRadius = 2000;
            selectionSize = 0.05f;
            healthBarSize = 0.3f;

            typeOfObject = "bomberGroup";

            movable = true;
            spacing = 5000f;
            formationWidth = 8f;

            Bomber newFrigate = new Bomber();
            // Runs sixteen times, and each pass builds a fresh Bomber. Owner is set before that
            // bomber's Initialize runs, so it is already in place during the call.
            for (int i = 0; i < 16; i++)
            {
                newFrigate = new Bomber();
                newFrigate.owner = owner;
                newFrigate.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                // Each bomber is placed in the same solar system as the group itself.
                newFrigate.currentSystem = currentSystem;
                selectionObjects.Add(newFrigate);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        #endregion

        #region Update
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }
        #endregion

        #region Draw
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
        #endregion

    }
}
