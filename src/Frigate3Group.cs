/*
 * Builds a selectable, movable group icon that stands for six Frigate3 ships. Initialize sets the
 * group's model and stats, creates the six members at the group's start position and adds them to
 * selectionObjects, and only then runs the SelectionGroup setup. Update and Draw only pass through
 * to the base class.
 */
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class Frigate3Group : SelectionGroup
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.hasReversePolarity = true;
            this.objectModel = content.Load<Model>("M\\Icons\\FrigateGroup3");
            this.valueMetal = 17500f;
            this.valueCredits = 17500f;
            this.maxRange = 100000f;
            this.maxHealth = 250000f;
            this.currentHealth = 250000f;
            this.speed = 27.5f;
            this.turningSpeed = 0.002f;
            this.size = 30f;
            this.isSelectable = true;
            this.modelRadius = 2000f;
            this.selectionSize = 0.09f;
            this.healthBarSize = 2.5f;
            this.typeOfObject = "frigate3Group";
            this.movable = true;

            this.spacing = 12500f;

            Frigate3 cruiser2 = new Frigate3();
            for (int i = 0; i < 6; i++)
            {
                cruiser2 = new Frigate3();
                // Each member copies the group's owner as it is at this moment, so owner must
                // already be set when Initialize is called.
                cruiser2.owner = owner;
                cruiser2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                // Every member goes into the solar system found for index 0, whatever system the
                // group itself is in.
                cruiser2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                this.selectionObjects.Add(cruiser2);
            }

            // The base setup runs last, after all six members are already in selectionObjects.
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
