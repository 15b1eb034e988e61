/*
 * Builds a selectable group of 18 UFighter units that starts with fixed cost, health and movement
 * values and is driven mostly by the SelectionGroup base. Initialize fills selectionObjects before
 * the base initializes, and Update recomputes the formation width each frame before handing off to
 * the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class UFighterGroup : SelectionGroup
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Icons\\FighterGroup1");
            valueMetal = 4000;
            valueCredits = 5000;
            // Experience value is the combined cost: 4000 + 5000 = 9000.
            expValue = valueMetal + valueCredits;
            maxRange = 50000;
            maxHealth = 250000;
            currentHealth = 250000;
            speed = 37.5f;
            turningSpeed = .005f;
            size = 20;
            isSelectable = true;
            modelRadius = 2000;
            selectionSize = .1f;
            healthBarSize = 1.5f;
            typeOfObject = "UFighterGroup";
            movable = true;
            spacing = 5000;
            formationWidth = 9;

            UFighter tempFighter = new UFighter();
            // Each fighter gets the group's position, rotation and objectID, and its currentSystem
            // is the solar system that FindSolarSystemWithIndex returns for index 0.
            for (int i = 0; i < 18; i++)
            {
                tempFighter = new UFighter();
                // The group's owner is copied as it stands when Initialize runs, because
                // base.Initialize is called only after this loop.
                tempFighter.owner = this.owner;
                tempFighter.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                tempFighter.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                this.selectionObjects.Add(tempFighter);
            }

            // The base runs after selectionObjects is filled, so it starts with all 18 fighters in
            // place.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Set on every frame, so this value replaces the 9 set in Initialize whenever
            // isShieldedFighter is true.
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
