/*
 * Sets up a fixed cruiser booster mount that, when fired, launches a laser bolt three times its
 * default size toward the target with a small random miss. Initialize fills in the model, size and
 * timing fields and registers the gatling sound before handing off to the Weapon base. Update,
 * CheckTarget, FireWeapon and Draw pass straight through to the base. SpawnProjectile builds the
 * bolt, applies this weapon's buffs and adds it to the game's active projectile list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class CruiserU2Booster: Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = false;            
            objectModel = content.Load<Model>(@"M\Ships\unionCruiser2Booster");
            glassModel = content.Load<Model>(@"M\Ships\unionCruiser2BoosterGlass");
            size = 4.5f;
            modelRadius = 4000;
            selectionSize = 0.50f;            
            typeOfObject = "boostersU2";
            baseDamage = 100;

            range = 0;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.333f;

            firingCone = 15;           
            
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");         

            // Runs after every field above is assigned, so the base setup receives this mount's
            // values.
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
        
        public override void SpawnProjectile()
        {
            LaserBolt1 laser1 = new LaserBolt1();
            laser1.owner = owner;
            laser1.damage = damage;
            laser1.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);            
            laser1.damage = damage;
            laser1.currentSystem = currentSystem;
            accuracy = 0.997f;
            Vector3 missedAmount = Vector3.Zero;
            // The generator is reseeded from the game's seed source on each shot, so the miss
            // offsets below depend on that seed.
            rand = new System.Random(game.RandomSeed());
            // Each axis misses by distance × (1 − accuracy) × (Next(0,10) − 5), where the last
            // factor is a step from −5 to 4. At 10000 units the unit is 30, so X and Z land
            // between −150 and +120, and Y, scaled by 0.75, lands between −112.5 and +90.
            missedAmount.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            missedAmount.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            missedAmount.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            // The scaling comes after Initialize, so it multiplies whatever size the bolt's own
            // setup left in place.
            laser1.size = laser1.size * 3;
            laser1.displaySize = laser1.displaySize * 3;
            laser1.destination = targetLocation + missedAmount;
            laser1.speed = 100;
            laser1.lifespan = range / (laser1.speed * 1000);
            // Called once destination is final, so the bolt heads for the scattered point rather
            // than the exact target.
            laser1.SetMovementDirection();
            AddBuffsToProjectile(laser1);
            game.ActiveProjectiles.Add(laser1);
        }        
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }        
    }
}
