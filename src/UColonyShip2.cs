/*
 * Sets up the Union colony ship loaded from the atmosphere factory lander models as a movable
 * non-combat unit with zero range. Its credit and metal costs are 15000 each. It fills in stats
 * and three engines before base.Initialize, and Update and Draw pass through to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class UColonyShip2 : Unit
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isNonCombat = true;

            // Unlike the first colony ship, this one costs credits as well as metal.
            valueCredits = 15000f;
            valueMetal = 15000f;

            typeOfObject = "UColonyShip2";
            objectModel = content.Load<Model>("M\\Ships\\unionAtmosphereFactoryLander");
            glassModel = content.Load<Model>("M\\Ships\\unionAtmosphereFactoryLanderGlass");

            ramDamage = 200;

            maxHealth = 10000;
            // Health starts at its maximum.
            currentHealth = 10000;
            speed = 55;
            turningSpeed = 0.005f;
            size = 3;
            displayScale = 0.833f;
            isSelectable = true;
            modelRadius = 3000;
            // The selection size is 0.5, slightly larger than the 0.45 of the other landers.
            selectionSize = 0.5f;
            healthBarSize = 0.75f;
            // No weapons, only engines, so the range stays 0.
            maxRange = 0;

            EngineCruiser newWeapon = new EngineCruiser();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            // Offsets × size 3: this engine sits at (900, -3636, 0), and the next two at (900,
            // 1818, ±3150).
            newWeapon.relativePosition = new Vector3(300, -1212, 0) * size;
            newWeapon.weaponDirection = new Vector3(1, 0, 0);
            // owner is copied as it stands now, so a later change to this.owner does not reach the
            // engine.
            newWeapon.owner = owner;
            Weapons.Add(newWeapon);

            newWeapon = new EngineCruiser();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            newWeapon.relativePosition = new Vector3(300, 606, 1050) * size;
            newWeapon.weaponDirection = new Vector3(1, 0, 0);
            newWeapon.owner = owner;
            Weapons.Add(newWeapon);


            newWeapon = new EngineCruiser();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            newWeapon.relativePosition = new Vector3(300, 606, -1050) * size;
            newWeapon.weaponDirection = new Vector3(1, 0, 0);
            newWeapon.owner = owner;
            Weapons.Add(newWeapon);

            // Set before base.Initialize, like every other field here.
            movable = true;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Without override this hides the base Draw, so a call through a Unit reference does not
        /// reach it; either way the drawing happens in base.Draw.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
