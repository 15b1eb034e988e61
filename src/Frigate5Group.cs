/*
 * Defines a selectable, movable group of six ArtilleryFrigate units with its own icon model, cost,
 * health, speed and formation spacing. Initialize sets the group stats, then creates, initializes
 * and adds each frigate to selectionObjects. Only after that does it call
 * SelectionGroup.Initialize, so the base starts with its members already present. Update and Draw
 * only forward to the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class Frigate5Group : SelectionGroup
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Icons\\FrigateGroup5");
            valueMetal = 17500;
            valueCredits = 20000;

            maxRange = 300000;
            maxHealth = 250000;
            currentHealth = maxHealth;
            speed = 27.5f;
            turningSpeed = .002f;

            size = 40;
            isSelectable = true;
            modelRadius = 2000f;

            selectionSize = .09f;
            healthBarSize = 2.5f;


            typeOfObject = "frigate5Group";
            movable = true;
            spacing = 16000;

            //add the initial group of frigates
            ArtilleryFrigate a = new ArtilleryFrigate();
            for (int i = 0; i < 6; i++)
            {
                a = new ArtilleryFrigate();
                // Each frigate copies the group's owner as it stands now, before base.Initialize
                // runs, so owner has to be assigned before this Initialize is called.
                a.owner = owner;
                a.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                // Every frigate is placed in the solar system that FindSolarSystemWithIndex(0)
                // returns.
                a.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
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
