/*
 * Builds a selectable group unit shown by a group icon model. Initialize sets its cost, health,
 * speed and spacing, then creates six Frigate4 members and stores them in selectionObjects before
 * the base SelectionGroup setup runs. Update and Draw defer to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Steamworks;

namespace EmpyreanFrontier
{
    public class Frigate4Group : SelectionGroup
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>(@"M\Icons\FrigateGroup4");

            //game parameters
            valueMetal = 15000;
            valueCredits = 15000;
            maxRange = 170000;
            maxHealth = 250000;
            currentHealth = maxHealth;
            // 0.5 * 60 gives a speed of 30.
            speed = 0.5f * 60f;
            turningSpeed = 0.002f;
            size = 30f;
            isSelectable = true;
            modelRadius = 2000;
            selectionSize = 0.09f;
            healthBarSize = 2.5f;
            typeOfObject = "frigate4Group";
            movable = true;
            spacing = 12500;

            Frigate4 tempFrigate = new Frigate4();
            // Each of the six frigates copies the group's owner as it is at this moment, so owner
            // must be assigned before Initialize for the members to match. Every member starts at
            // the group's position and rotation with the same objectID, in the system that
            // FindSolarSystemWithIndex(0) returns.
            for (int i = 0; i < 6; i++)
            {
                tempFrigate = new Frigate4();
                tempFrigate.owner = owner;
                tempFrigate.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                tempFrigate.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                selectionObjects.Add(tempFrigate);
            }

            // The members are already in selectionObjects when the base initialization runs.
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
