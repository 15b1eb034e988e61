/*
 * Sets up a non-combat, selectable, movable ship unit. Initialize fills in its costs, health,
 * movement and display values, loads its hull and glass models, and mounts three engine
 * attachments in the Weapons list. It then hands on to Unit's own Initialize. Update and Draw only
 * pass through to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class UColonyShip4 : Unit
    {
        public override void Initialize(Game1 game1, ContentManager content,
            GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Flagged non-combat; maxRange is also set to 0 further down.
            isNonCombat = true;

            valueCredits = 10000;
            valueMetal = 15000;

            typeOfObject = "UColonyShip4";

            objectModel = content.Load<Model>("M\\Ships\\unionTradePortLander");
            glassModel = content.Load<Model>("M\\Ships\\unionTradePortLanderGlass");

            ramDamage = 200;

            maxHealth = 10000;
            currentHealth = 10000;
            speed = 55;
            turningSpeed = 0.005f;
            size = 3;
            displayScale = 0.833f;
            isSelectable = true;
            modelRadius = 3000f;
            selectionSize = 0.5f;

            healthBarSize = 0.75f;

            maxRange = 0;

            // Three engines go into Weapons, each offset from the ship by relativePosition
            // multiplied by size. For example, (300, -1212, 0) × 3 = (900, -3636, 0); the other
            // two sit at Z = ±1050 × 3 = ±3150, mirrored about the centre line. All of them face
            // +X and are initialised with the ship's objectID.
            EngineCruiser engineCruiserEngine = new EngineCruiser();
            engineCruiserEngine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiserEngine.position = initPosition;
            engineCruiserEngine.relativePosition = new Vector3(300, -1212, 0) * size;
            engineCruiserEngine.weaponDirection = new Vector3(1, 0, 0);
            // Copies owner as it stands at this point, before base.Initialize has run.
            engineCruiserEngine.owner = owner;
            Weapons.Add(engineCruiserEngine);
            engineCruiserEngine = new EngineCruiser();
            engineCruiserEngine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiserEngine.position = initPosition;
            engineCruiserEngine.relativePosition = new Vector3(300, 606, 1050) * size;
            engineCruiserEngine.weaponDirection = new Vector3(1, 0, 0);
            engineCruiserEngine.owner = owner;
            Weapons.Add(engineCruiserEngine);
            engineCruiserEngine = new EngineCruiser();
            engineCruiserEngine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineCruiserEngine.position = initPosition;
            engineCruiserEngine.relativePosition = new Vector3(300, 606, -1050) * size;
            engineCruiserEngine.weaponDirection = new Vector3(1, 0, 0);
            engineCruiserEngine.owner = owner;
            Weapons.Add(engineCruiserEngine);


            movable = true;

            // Called last, so the base class sees every field and engine set above.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Declared without override, so only calls made through a UColonyShip4-typed reference
        /// reach it; calls through a Unit reference go to Unit's Draw.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }


    }
}
