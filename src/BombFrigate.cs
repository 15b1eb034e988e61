/*
 * Sets up a bomb frigate unit: loads its models, fixes energy, health and movement stats, and
 * fills the shared Weapons list with a bomb trigger, one booster, six particle emitters spaced
 * around the ship and two engines. The ship's maxRange is copied from the trigger after the
 * trigger is initialized, and base Unit setup runs last. Update and Draw add nothing beyond the
 * base class.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class BombFrigate : Unit
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Energy starts full, at 100 of 100.
            currentEnergy = 100;
            maxEnergy = 100;
            typeOfObject = "bombFrigate";
            objectModel = content.Load<Model>("M\\Ships\\EmpireBombFrigate1");
            glassModel = content.Load<Model>("M\\Ships\\EmpireBombFrigate1Glass");
            objectTextureString = "e1";
            maxHealth = 15000.0f;
            currentHealth = 15000.0f;
            speed = 21.0f;
            turningSpeed = 0.005f;
            size = 5.0f;
            isSelectable = true;
            modelRadius = 3000;
            selectionSize = .15f;
            healthBarSize = .75f;

            //initialize weapons and add them to the weapon list

            //bomb trigger
            WeaponBombTrigger bombTrigger1 = new WeaponBombTrigger();
            bombTrigger1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            bombTrigger1.position = initPosition;
            bombTrigger1.relativePosition = new Vector3(0, 0, 0);
            bombTrigger1.weaponDirection = new Vector3(0, 0, -1);
            bombTrigger1.owner = owner;
            bombTrigger1.ownerObject = this;
            Weapons.Add(bombTrigger1);
            // Read after the trigger's Initialize call, so the ship's maximum range equals
            // whatever range the trigger holds at that point.
            this.maxRange = bombTrigger1.range;

            //boosters
            ShipBoosters1 shipBooster1 = new ShipBoosters1();
            shipBooster1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            shipBooster1.position = initPosition;
            // The booster sits off-center at x 250, y -400, z 500 and, unlike the artillery
            // cannon, is not scaled by size.
            shipBooster1.relativePosition = new Vector3(250, -400, 500);
            shipBooster1.weaponDirection = new Vector3(0, 0, -1);
            shipBooster1.owner = owner;
            shipBooster1.ownerObject = this;
            Weapons.Add(shipBooster1);

            //burst 1 particles

            BombFrigateParticles bombFrigateParticle1 = new BombFrigateParticles();

            // The six emitters share one offset and direction, but each is turned a further sixth
            // of a circle about Y: i = 0 to 5 adds 0, π/3, 2π/3, π, 4π/3 and 5π/3 radians, steps
            // of 60 degrees.
            for (int i = 0; i < 6; i++)
            {
                // A fresh object on each pass keeps the six list entries distinct; the instance
                // created before the loop is replaced on the first pass.
                bombFrigateParticle1 = new BombFrigateParticles();
                bombFrigateParticle1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                bombFrigateParticle1.position = initPosition;
                bombFrigateParticle1.relativePosition = new Vector3(0, -200, 0);
                bombFrigateParticle1.weaponDirection = new Vector3(0, 0, -1);
                bombFrigateParticle1.owner = owner;
                bombFrigateParticle1.ownerObject = this;
                bombFrigateParticle1.weapondDirectionRadians.Y += (float)((1.0f / 6.0f) * Math.PI * 2 * i);
                // Each emitter's weaponTurningSpeed is raised by 1.5 above the value it holds
                // after Initialize.
                bombFrigateParticle1.weaponTurningSpeed += 1.5f;
                Weapons.Add(bombFrigateParticle1);
            }

            //engines
            EngineFrigate engineFrigate1 = new EngineFrigate();
            engineFrigate1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineFrigate1.position = initPosition;
            // The two engines differ only in the sign of z, +1000 here and -1000 below, so they
            // sit mirrored on either side of the hull.
            engineFrigate1.relativePosition = new Vector3(4000, 50, 1000);
            engineFrigate1.weaponDirection = new Vector3(1, 0, 0);
            engineFrigate1.owner = owner;
            engineFrigate1.ownerObject = this;
            Weapons.Add(engineFrigate1);

            engineFrigate1 = new EngineFrigate();
            engineFrigate1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineFrigate1.position = initPosition;
            engineFrigate1.relativePosition = new Vector3(4000, 50, -1000);
            engineFrigate1.weaponDirection = new Vector3(1, 0, 0);
            engineFrigate1.owner = owner;
            engineFrigate1.ownerObject = this;
            Weapons.Add(engineFrigate1);

            movable = true;

            // Called after all stats and mounted parts have been assigned.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Adds nothing per frame; all updating happens in the base Unit.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Passes straight through to the base Draw.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            //draw basic textured model
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
         
    }
}
