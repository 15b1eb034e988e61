/*
 * Configures a selectable, movable fighter Unit. Initialize loads hull and glass models, sets
 * range, health, energy, speed and display sizing, and attaches a LaserBeam2 and an Engine to the
 * Weapons list before the base Unit initialization runs. Each of the two is positioned relative to
 * the ship and points its own way. Update advances stillTimer by elapsed game time and then defers
 * to the base, while Draw defers entirely.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class Fighter : Unit
    {
        /// <summary>
        /// Seconds of game time accumulated across updates. Nothing in this class resets it.
        /// </summary>
        public float stillTimer = 0;

        #region INITIALIZATION

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Ships\\EmpireLightFighter1");
            glassModel = content.Load<Model>("M\\Ships\\EmpireLightFighter1Glass");

            objectTextureString = "e1";


            maxRange = 55000;
            maxHealth = 600;
            currentHealth = 600;
            maxEnergy = 12;
            currentEnergy = 12;

            speed = 37.5f;
            turningSpeed = 0.005f;
            size = 1.2650149f;
            displayScale = 1.25f;

            isSelectable = true;
            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            LaserBeam2 lb = new LaserBeam2();
            lb.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            lb.position = initPosition;
            // The beam is mounted 50 units up and faces -Z. Its position starts at the ship's
            // spawn point.
            lb.relativePosition = new Vector3(0, 50, 0);
            lb.weaponDirection = new Vector3(0, 0, -1);
            // Each mount is linked back to this fighter through ownerObject and copies the
            // fighter's owner value as it stands before base.Initialize runs.
            lb.owner = owner;
            lb.ownerObject = this;
            Weapons.Add(lb);


            Engine e1 = new Engine();
            e1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            e1.position = initPosition;
            // The engine sits 800 units along +X and faces +X.
            e1.relativePosition = new Vector3(800f, 50, 0);
            e1.weaponDirection = new Vector3(1, 0, 0);
            e1.owner = owner;
            e1.ownerObject = this;
            Weapons.Add(e1);

            typeOfObject = "fighter";
            movable = true;                        

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        #endregion

        #region UPDATE

        public override void Update(AdjustedGameTime gameTime)
        {
            // Converts milliseconds to seconds, so a 16.67 ms frame adds about 0.0167.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0);

            base.Update(gameTime);
        }

        #endregion

        #region DRAW

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        #endregion
    }
}
