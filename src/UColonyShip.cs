/*
 * Sets up the Union colony ship loaded from the mine lander models as a movable non-combat unit
 * with zero range. It fills in stats and three engines before base.Initialize, so the base sees
 * these values. Update and Draw only pass through to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class UColonyShip : Unit
    {
        public override void Initialize
            (Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isNonCombat = true;
            // This ship costs metal only, since its credit value is 0.
            valueCredits = 0;
            valueMetal = 10000;

            typeOfObject = "UColonyShip1";

            objectModel = content.Load<Model>(@"M\Ships\unionMineLander");
            glassModel = content.Load<Model>(@"M\Ships\unionMineLanderGlass");

            ramDamage = 200f;
            maxHealth = 10000f;
            // Health starts at its maximum.
            currentHealth =10000f;
            speed = 55f;
            turningSpeed = 0.005f;
            size = 3f;
            displayScale = 0.833f;
            isSelectable = true;
            modelRadius = 3000f;
            selectionSize = 0.45f;
            healthBarSize = 0.75f;
            // A range of 0 goes together with isNonCombat; this ship has no weapons, only engines.
            maxRange = 0f;
            movable = true;

            //relative position is position relative to unit facing east
            EngineCruiser weapon = new EngineCruiser();
            // Engine offsets are multiplied by size 3: this one sits at (900, -3636, 0), and the
            // next two at (900, 1818, ±3150).
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            weapon.relativePosition = new Vector3(300f, -1212f, 0f) * size;
            weapon.weaponDirection = new Vector3(1f, 0f, 0f);
            // owner is copied as it stands now, so a later change to this.owner does not reach the
            // engine.
            weapon.owner = owner;
            Weapons.Add(weapon);

            weapon = new EngineCruiser();
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            weapon.relativePosition = new Vector3(300f, 606f, 1050f) * size;
            weapon.weaponDirection = new Vector3(1f, 0f, 0f);
            weapon.owner = owner;
            Weapons.Add(weapon);

            weapon = new EngineCruiser();
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            weapon.relativePosition = new Vector3(300f, 606f, -1050f) * size;
            weapon.weaponDirection = new Vector3(1f, 0f, 0f);
            weapon.owner = owner;
            Weapons.Add(weapon);

            // Called last, after every field above has been set.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Declared without override, this hides the base Draw, so a call through a Unit reference
        /// does not reach it; either way the drawing happens in base.Draw.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
