/*
 * Sets up the Union colony ship loaded from the planet cannon lander models as a movable
 * non-combat unit with zero range. It costs 17500 credits and 17500 metal. It fills in stats and
 * three engines before base.Initialize, and Update and Draw pass through to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace EmpyreanFrontier
{
    public class UColonyShip3 : Unit
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isNonCombat = true;
            // This is the most expensive of the three colony ships.
            valueCredits = 17500;
            valueMetal = 17500;
            typeOfObject = "UColonyShip3";

            objectModel = content.Load<Model>("M\\Ships\\unionPlanetCannonLander");
            glassModel = content.Load<Model>("M\\Ships\\unionPlanetCannonLanderGlass");

            ramDamage = 200f;
            maxHealth = 10000f;
            // Health starts at its maximum.
            currentHealth = 10000f;
            speed = 55f;
            turningSpeed = 0.005f;
            size = 3f;
            displayScale = 0.833f;


            isSelectable = true;
            modelRadius = 3000f;
            selectionSize = 0.45f;
            healthBarSize = 0.75f;

            // No weapons, only engines, so the range stays 0.
            maxRange = 0f;

            EngineCruiser weapon = new EngineCruiser();
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            // Offsets × size 3: this engine sits at (900, -3636, 0), and the next two at (900,
            // 1818, ±3150), all facing +X.
            weapon.relativePosition = new Vector3(300f, -1212f, 0f) * size;
            weapon.weaponDirection = new Vector3(1, 0, 0);

            // owner is copied as it stands now, so a later change to this.owner does not reach the
            // engine.
            weapon.owner = owner;
            Weapons.Add(weapon);


            weapon = new EngineCruiser();
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            weapon.relativePosition = new Vector3(300f, 606f, 1050f) * size;
            weapon.weaponDirection = new Vector3(1, 0, 0);

            weapon.owner = owner;
            Weapons.Add(weapon);

            weapon = new EngineCruiser();
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            weapon.relativePosition = new Vector3(300f, 606f, -1050f) * size;
            weapon.weaponDirection = new Vector3(1, 0, 0);

            weapon.owner = owner;
            Weapons.Add(weapon);

            movable = true;

            // Called last, so the base sees every value set above.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            


            // No per-frame logic of its own; everything runs in the base Update.
            base.Update(gameTime);
        }

        /// <summary>
        /// Marked new, so it hides the base Draw; a call through a Unit reference does not reach
        /// it, though either path ends in base.Draw.
        /// </summary>
        public new void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
