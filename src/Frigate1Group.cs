/*
 * Sets up a selectable group unit that carries six Frigate1 ships in selectionObjects. Initialize
 * gives the group its icon model, cost, health, speed and spacing of 12000. It then builds and
 * initializes each frigate at the group's own position and rotation, and puts every one in the
 * solar system found for index 0. Only after that does it call the SelectionGroup base Initialize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Frigate1Group : SelectionGroup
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


            typeOfObject = "frigate1Group";


            movable = true;


            // Spacing is kept with the other group settings before base Initialize runs.
            spacing = 12000;


            Frigate1 tempFrigate = new Frigate1();
            for (int i = 0; i < 6; i++)
            {
                tempFrigate = new Frigate1();
                // Owner is copied before each frigate's Initialize, so that call already sees it;
                // the value is whatever the group's owner held when this method began.
                tempFrigate.owner = owner;
                tempFrigate.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                // Every frigate starts in the system that FindSolarSystemWithIndex(0) selects,
                // regardless of where the group is placed.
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
