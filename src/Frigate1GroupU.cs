/*
 * Sets up a selectable group of six Frigate1U ships. The group has the same cost, health, speed
 * and spacing as the Frigate1 group, but it also has energy of 100 out of 100 and its own type
 * name. Initialize builds and initializes each frigate at the group's position and rotation and
 * places it in the solar system found for index 0. The SelectionGroup base Initialize runs last,
 * after selectionObjects is filled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Frigate1GroupU : SelectionGroup
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            objectModel = content.Load<Model>("M\\Icons\\FrigateGroup1");

            valueMetal = 12500;
            valueCredits = 12500;


            maxRange = 120000;
            maxHealth = 250000;
            currentHealth = maxHealth;
            speed = 25;
            turningSpeed = 0.005f;
            size = 27;
            isSelectable = true;

            modelRadius = 2000;
            selectionSize = 0.1f;
            healthBarSize = 2.5f;

            // Energy starts full at its maximum of 100.
            currentEnergy = 100;
            maxEnergy = 100;



            typeOfObject = "frigate1GroupU";


            movable = true;


            spacing = 12000;



            Frigate1U tempFrigate = new Frigate1U();
            for (int i = 0; i < 6; i++)
            {
                tempFrigate = new Frigate1U();
                // Owner is copied before each frigate's Initialize so that call already sees it;
                // it is the group's owner as it stood on entry.
                tempFrigate.owner = owner;
                tempFrigate.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                // All six start in the system chosen by FindSolarSystemWithIndex(0).
                tempFrigate.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];

                selectionObjects.Add(tempFrigate);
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
