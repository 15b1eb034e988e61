/*
 * Sets up a fixed, non-rotating weapon that uses a cruiser radar-base model and registers a
 * gatling sound, then hands update, targeting, firing and drawing back to Weapon. Its own logic is
 * in SpawnProjectile, which builds an enlarged LaserBolt1 aimed at the target location with random
 * scatter and adds it to the game's active projectile list. Initialize sets all of its fields
 * before it calls base.Initialize.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class CruiserURadarBase : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            this.objectModel = content.Load<Model>(@"M\Ships\unionCruiser1RadarBase");
            this.size = 12.5f;
            this.modelRadius = 4000f;
            this.selectionSize = 0.5f;

            this.typeOfObject = "scannerU";
            this.canRotate = false;
            this.baseDamage = 100f;
            this.range = 0;
            this.chargeTime = 0;
            this.reloadTime = 0.0f;
            this.resetTime = 0.333f;
            this.firingCone = 15;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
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


        /// <summary>
        /// Creates one bolt per call, scattered around targetLocation. The scatter grows with the
        /// distance to weaponTarget, so the spread angle stays roughly the same at any range.
        /// </summary>
        public override void SpawnProjectile()
        {
            LaserBolt1 laserBolt1 = new LaserBolt1();
            laserBolt1.owner = this.owner;
            // Damage is assigned both before and after Initialize, so the weapon's value is in
            // place on either side of that call.
            laserBolt1.damage = this.damage;
            laserBolt1.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            laserBolt1.damage = this.damage;
            laserBolt1.currentSystem = currentSystem;
            // This writes the weapon's own accuracy field on every shot. The 0.003 left over by (1
            // - accuracy) sets the scatter scale.
            accuracy = 0.997f;

            Vector3 offSet = Vector3.Zero;     
            // The generator is reseeded from the game for each shot.
            rand = new Random(game.RandomSeed());
               
            // rand.Next(0, 10) gives 0 to 9, so the factor is -5 to 4. For example, at a distance
            // of 10000 the scale is 10000 * 0.003 = 30, which gives an X offset from -150 to 120.
            // Y uses the same formula scaled by 0.75, which makes vertical spread narrower.
            offSet.X = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * (rand.Next(0, 10) - 5);
            offSet.Y = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * (0.75f) * (rand.Next(0, 10) - 5);
            offSet.Z = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * (rand.Next(0, 10) - 5);


            // The bolt's collision size and drawn size are both tripled over LaserBolt1's own
            // values.
            laserBolt1.size *= 3f;
            laserBolt1.displaySize *= 3f;
            laserBolt1.destination = targetLocation + offSet;
            laserBolt1.speed = 100f;
            laserBolt1.lifespan = (range / (laserBolt1.speed * 1000f));

            // This is called only after destination, speed and lifespan have been assigned.
            laserBolt1.SetMovementDirection();

            AddBuffsToProjectile(laserBolt1);

            // Adding the bolt to game.ActiveProjectiles is what puts it into play. A bolt that is
            // built but not added is never processed here.
            game.ActiveProjectiles.Add(laserBolt1);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
