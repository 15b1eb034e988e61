/*
 * Defines a fixed, non-rotating weapon mount that launches a HangarDrone1 projectile instead of a
 * bolt. Initialize sets the model, damage, range, timings and sounds before the Weapon base
 * Initialize runs. Update raises the projectile count for veterancyLevel3 before the base update.
 * SpawnProjectile configures one drone with the carrier's veterancy, the current target, an aim
 * error and a first move order that takes it out and up from the bay. It then adds the drone to
 * game.ActiveProjectiles.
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
    public class HangarBay1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = false;
            
            objectModel = content.Load<Model>("M\\Ships\\empireHangarCruiser");
            glassModel = content.Load<Model>("M\\Ships\\empireHangarCruiserGlass");
            size = 12;
            modelRadius = 4000;
            selectionSize = 0.5f;
            numProjectiles = 1;
            baseDamage = 750;
            range = 251000;
            chargeTime = 0.25f;
            reloadTime = 0.55f;
            resetTime = 6.5f;
            baseWeaponVolume = 1.0f;


            firingCone = 360;


            game1.soundController.AddSound("Sounds\\SE\\waveCannonCharging1");
            game1.soundController.AddSound("Sounds\\SE\\waveCannonFiring1");
            firingSoundType = "Sounds\\SE\\rocket1";
            soundPriority = 0; // 0 for high, 1 for low

            typeOfObject = "cruiserHangar";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }



        public override void Update(AdjustedGameTime gameTime)
        {
            // The bonus is set before base.Update so the base pass sees it; nothing in this class
            // sets it back to zero.
            if (veterancyLevel3)
            {
                bonusNumProjectiles = 1;
            }

            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }


        public override void SpawnProjectile()
        {
            HangarDrone1 tempDrone = new HangarDrone1();
            tempDrone.owner = owner;
            tempDrone.damage = damage;
            tempDrone.currentSystem = currentSystem;
            // Veterancy comes from the ship that carries the bay, and it is set before Initialize
            // so that call already sees it.
            tempDrone.veterancyLevel1 = ownerObject.veterancyLevel1;
            tempDrone.veterancyLevel2 = ownerObject.veterancyLevel2;
            tempDrone.veterancyLevel3 = ownerObject.veterancyLevel3;
            tempDrone.Initialize(game, game.Content, goGraphics, worldPosition, projectileDirection, id);
            tempDrone.currentSystem = currentSystem;

            accuracy = 0.9995f;
            Vector3 error = Vector3.Zero;

            rand = new Random(game.RandomSeed());
            // 1 - 0.9995 = 0.0005, so at 200000 units each step is 100; with Next(0, 10) - 5 in
            // -5..4, X and Z fall in -500..400 and Y, scaled by 0.75, falls in -375..300.
            error.X = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy)) * (rand.Next(0, 10) - 5);
            error.Y = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy)) * 0.75f * (rand.Next(0, 10) - 5);
            error.Z = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy)) * (rand.Next(0, 10) - 5);


            tempDrone.size *= 2.0f;
            tempDrone.displaySize *= 2.0f;

            // The drone is handed the weapon target's id as well as an aimed destination.
            tempDrone.targetObjects.Add(weaponTarget.id);


            tempDrone.destination = targetLocation + error;
            // The drone's ownerObject is this bay, while the bay's own ownerObject, the ship, is
            // used for the launch direction below.
            tempDrone.ownerObject = this;
            tempDrone.maxRange = 50000;
            tempDrone.speed = 40;
            // Lifespan is range over speed × 500: 251000 / 20000 = 12.55.
            tempDrone.lifespan = range / (tempDrone.speed * 500);

            tempDrone.SetMovementDirection();



            MoveOrder addDroneMoveOrder = new MoveOrder();
            Vector3 direction;
            direction = new Vector3();
            // The direction is the bay's offset from the ship's centre. With the ship at the
            // origin and the bay at (1000, 0, 0), the first move order targets (3000, 0, 0),
            // raised by 2 × 1000 to (3000, 2000, 0).
            direction = this.worldPosition - this.ownerObject.position;

            addDroneMoveOrder.isFormationOrder = true;
            addDroneMoveOrder.destination = this.worldPosition + direction * 2.0f;
            addDroneMoveOrder.destination.Y = addDroneMoveOrder.destination.Y + direction.Length() * 2.0f;


            // This move order is queued after SetMovementDirection, which used the aimed
            // destination.
            tempDrone.moveOrders.Add(addDroneMoveOrder);



            AddBuffsToProjectile(tempDrone);
            game.ActiveProjectiles.Add(tempDrone);
        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
