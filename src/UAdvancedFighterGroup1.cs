/*
 * Initialize loads the group icon and sets the group's value, stats and formation spacing. It then
 * creates the member fighters in selectionObjects before calling the base Initialize. Update sets
 * formationWidth to 6 on every frame before the base update, so the 9 set in Initialize lasts only
 * until the first Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Selection group holding twelve union advanced fighters that move as one formation.
    /// </summary>
    public class UAdvancedFighterGroup1 : SelectionGroup
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // for creating new fighters, etc.

            objectModel = content.Load<Model>(@"M\Icons\FighterGroup3");

            valueMetal = 4000;
            valueCredits = 5000;
            maxRange = 50000;
            // 5000 * 50 gives 250000, and currentHealth starts equal to it.
            maxHealth = 5000 * 50;
            currentHealth = maxHealth;
            speed = 37.5f;
            turningSpeed = 0.005f;
            size = 20.0f;
            isSelectable = true;
            modelRadius = 2000.0f;
            selectionSize = 0.1f;
            healthBarSize = 1.5f;

            typeOfObject = "UAdvancedFighterGroup1";

            movable = true;
            spacing = 5000.0f;
            formationWidth = 9;

            UAdvancedFighter1 fighter = new UAdvancedFighter1();
            // The loop runs twelve times (1 * 12). Each fighter gets the group's owner before its
            // own Initialize, so its weapons copy that owner. Its currentSystem is set to the
            // solar system that FindSolarSystemWithIndex returns for 0.
            for (int i = 0; i < 1 * 12; i++)
            {
                fighter = new UAdvancedFighter1();
                fighter.owner = owner;
                fighter.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                fighter.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                selectionObjects.Add((GameObject)fighter);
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
                formationWidth = 6;
            }

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
