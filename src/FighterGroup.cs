/*
 * Builds a selectable group of 18 Fighter units. Each fighter is created with the group's owner,
 * spawn position, rotation and id, and is placed in the solar system found at index 0, before the
 * base class initializes the group itself. The owner must be set before Initialize for the
 * fighters to take it. Every Update sets the formation width to 6 when the group carries shielded
 * fighters and to 9 otherwise, before calling the base Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class FighterGroup : SelectionGroup
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Icons\\FighterGroup1");

            valueMetal = 4000;
            valueCredits = 5000;
            maxRange = 50000;
            maxHealth = 250000;
            currentHealth = maxHealth;
            speed = 37.5f;
            turningSpeed = .005f;
            size = 20;
            isSelectable = true;
            modelRadius = 2000;
            selectionSize = 0.1f;
            healthBarSize = 1.5f;
            typeOfObject = "fighterGroup";
            movable = true;
            spacing = 5000;
            formationWidth = 9;

            Fighter fighter1 = new Fighter();
            
            // Each fighter is added to selectionObjects before base.Initialize runs, so the base
            // class sees all 18.
            for (int i = 0; i < 18 ; i++)
            {
                fighter1 = new Fighter();
                fighter1.owner = owner;
                fighter1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                fighter1.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                selectionObjects.Add(fighter1);

            }
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        
        public override void Update(AdjustedGameTime gameTime)
        {
            if (isShieldedFighter)
            {
                formationWidth = 6;
            }
            else
            {
                formationWidth = 9;
            }
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
