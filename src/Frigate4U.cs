/*
 * Defines a frigate unit. Initialize sets its models, health, speed, size and range, then attaches
 * one cannon and two engines as entries in the Weapons list before calling the base
 * initialization. Update and Draw only pass through to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class Frigate4U : Unit
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "frigate4U";
            // load and handle objectModel
            objectModel = content.Load<Model>(@"M\Ships\UnionTankFrigate");
            // load and handle glassModel
            glassModel = content.Load<Model>(@"M\Ships\UnionTankFrigateGlass");
            // store texture string
            objectTextureString = "u1";

            maxHealth = 12000;
            currentHealth = 12000;
            speed = 30;
            turningSpeed = .001f;
            // Size scales the mount offsets below. With 4.7, the cannon sits at (-2350, 1880, 0)
            // relative to the ship.
            size = 4.7f;
            isSelectable = true;

            modelRadius = 3000f;

            selectionSize = .35f;
            healthBarSize = .75f;
            maxRange = 180000f;

            HeavyLaserBurstCannon1U p1 = new HeavyLaserBurstCannon1U();
            // The cannon's size is copied from the ship before its Initialize call, so it is
            // already set when that call runs. The engines are given no size of their own.
            p1.size = size;
            p1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID );
            p1.position = initPosition;
            p1.relativePosition = new Vector3(-500f * size, 400f * size, 0);
            p1.weaponDirection = new Vector3(0,0,-1);
            p1.owner = owner;
            p1.ownerObject = this;
            Weapons.Add(p1);

            // Engines are added to Weapons too, so they are carried in the same list as the
            // cannon.
            EngineFrigate e1 = new EngineFrigate();
            e1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            e1.position = initPosition;
            // With size 4.7 the two engines sit at x = 9071 and z = ±940, mirrored across the
            // ship's centerline, and both point along +x.
            e1.relativePosition = new Vector3(1930f * size, 0f * size, 200f * size);
            e1.weaponDirection = new Vector3(1, 0, 0);
            e1.owner = owner;
            e1.ownerObject = this;
            Weapons.Add(e1);

            EngineFrigate e2 = new EngineFrigate();
            e2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            e2.position = initPosition;
            e2.relativePosition = new Vector3(1930f * size, 0f * size, -200f * size);
            e2.weaponDirection = new Vector3(1, 0, 0);
            e2.owner = owner;
            e2.ownerObject = this;
            Weapons.Add(e2);

            movable = true;
            
            // This runs last, after every stat and attachment above has been set, so the base
            // initialization sees them.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID );
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
