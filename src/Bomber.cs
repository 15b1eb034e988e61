/*
 * Defines a selectable, movable fighter-type unit. Initialize loads its ship and glass models,
 * sets range, health, speed, turning and size values, and attaches one forward-facing
 * PlasmaCannon2 before handing off to the Unit base. Update adds elapsed seconds to stillTimer
 * before running the base update, and Draw only forwards to the base draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class Bomber : Unit
    {
        /// <summary>
        /// Seconds accumulated across Update calls; nothing in this class reads or resets it.
        /// </summary>
        public float stillTimer;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Ships\\EmpireHeavyFighter1");
            glassModel = content.Load<Model>("M\\Ships\\EmpireHeavyFighter1Glass");
            maxRange = 50000;
            maxHealth = 1000;
            currentHealth = 1000;
            speed = 17.5f;
            turningSpeed = 0.005f;
            size = 2;
            isSelectable = true;
            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            // The weapon sits 50 along Y and 200 along Z from the ship and points along -Z. It
            // takes the owner value the unit holds at this moment, before base.Initialize runs.
            PlasmaCannon2 Weapon0 = new PlasmaCannon2();
            Weapon0.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            Weapon0.position = initPosition;
            Weapon0.relativePosition = new Vector3(0, 50, 200);
            Weapon0.weaponDirection = new Vector3(0, 0, -1);
            Weapon0.owner = owner;
            Weapons.Add(Weapon0);

            typeOfObject = "fighter";
            movable = true;
            // Called last, after the models, stats and weapon list are filled in.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            // Milliseconds divided by 1000 give seconds, so a 16 ms frame adds 0.016.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);

            base.Update(gameTime);
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // draw base model
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
