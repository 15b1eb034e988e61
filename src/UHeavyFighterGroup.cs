/*
 * Builds a group icon worth 5000 metal and 7500 credits that holds sixteen union heavy fighters.
 * Initialize sets the group's stats and formation values and creates each fighter with the group's
 * owner. It places each fighter in the solar system that FindSolarSystemWithIndex(0) points to and
 * adds it to selectionObjects, all before the base SelectionGroup setup runs.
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
    /// A selectable group icon that spawns 16 union heavy fighters and moves them in a formation eight
    /// wide.
    /// </summary>
    public class UHeavyFighterGroup : SelectionGroup
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Icons\\FighterGroup2");
            valueMetal = 5000;
            valueCredits = 7500;

            maxRange = 100000;
            maxHealth = 250000;
            // Health starts full at the 250000 maximum.
            currentHealth = maxHealth;
            speed = 35;
            turningSpeed = .01f;

            size = 20;
            isSelectable = true;
            modelRadius = 2000f;

            selectionSize = .1f;
            healthBarSize = 1.5f;


            typeOfObject = "UHeavyFighterGroup";
            movable = true;

            //formation stat
            spacing = 5000;
            formationWidth = 8;

            //add the initial group of fighters
            UHeavyFighter a = new UHeavyFighter();
            for (int i = 0; i < 16; i++)
            {
                a = new UHeavyFighter();
                // owner must be set before Initialize, because the fighter passes it on to its
                // cannon and engine there.
                a.owner = owner;
                // All sixteen fighters get the same initPosition, initRotation and objectID.
                a.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                a.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                // The members are in the list before base.Initialize runs.
                selectionObjects.Add(a);
            }
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);



        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
