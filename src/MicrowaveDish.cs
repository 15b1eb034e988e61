/*
 * Sets up a ground-targeting beam weapon that picks its own targets inside a radius around a
 * ground point. Initialize loads models and stats before handing off to BeamWeapon.
 * FindNearestLaserTarget chooses a target and sets the superWeaponFiring flag. DrawBeam renders
 * the beam only when that flag is set, the weapon has charged and the owning structure is fully
 * built. SpawnProjectile launches a large, slow wave pulse toward weaponTargetPos with a small
 * random spread. Unit targeting is switched off and FireWeapon does nothing, so this class never
 * starts its own ordinary unit-aimed shots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class MicrowaveDish : BeamWeapon
    {
        
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            
            // Stats are assigned before base.Initialize so the base class sees this weapon's
            // values rather than its own defaults.
            chargeUpTime = 3.5f;
            groundTargetRadius = 200000f;
            firesWithoutTarget = true;
            targetsGround = true;
            hasModel = true; 
            canRotate = true;
            objectModel = content.Load<Model>("M\\W\\EMicrowaveDish1"); 
            glassModel = content.Load<Model>("M\\W\\EMicrowaveDish1Glass");
            size = 10f;
            beamModel = content.Load<Model>("M\\P\\microwaveBeam"); 
            beamHitModel = content.Load<Model>("M\\P\\beamHitRed");
            beamWidth = 2000000;
            beamFrequency = 20;
            baseDamage = 750f;
            range = 75000f;
            chargeTime = 1.5f;
            reloadTime = 1.605f;
            resetTime = 0.15f;
            // These later assignments replace the ones just above, so the charge, reload and reset
            // times in effect are all 0.031 seconds.
            chargeTime = 0.031f;
            reloadTime = 0.031f;
            resetTime = 0.031f;
            baseWeaponVolume = 1f;
            
      
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            firingCone = 360;

            typeOfObject = "microwaveDish";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }
        /// <summary>
        /// Rejects every unit offered, whether or not an override is requested, so the base
        /// targeting logic never assigns a unit target here.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return false;
        }
        /// <summary>
        /// Left empty, so the base class's normal firing routine is not run for this weapon.
        /// </summary>
        public override void FireWeapon()
        {
        }
        /// <summary>
        /// Builds a WavePulse1 at the weapon's world position, aims it at weaponTargetPos plus a
        /// random offset, and registers it in the game's active projectile list.
        /// </summary>
        public override void SpawnProjectile()
        {


            WavePulse1 projectile = new WavePulse1();
            
            projectile.owner = owner;
            projectile.damage = damage;
            projectile.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            // Damage is assigned again after Initialize, so the weapon's damage is what the
            // projectile keeps even if Initialize sets its own value.
            projectile.damage = damage;
            projectile.currentSystem = currentSystem;
            accuracy = .9995f;
            Vector3 offset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            // Spread grows with distance: (1 - 0.9995) is 0.0005, and rand.Next(0, 10) - 5 gives
            // -5 to 4. At a distance of 100000 that is 50 per step, so X ranges from -250 to 200.
            // Y uses the same formula scaled by 0.75.
            offset.X = Vector3.Distance(weaponTargetPos, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            offset.Y = Vector3.Distance(weaponTargetPos, position) * (1 - accuracy) * (0.75f) * (rand.Next(0, 10) - 5);
            offset.Z = Vector3.Distance(weaponTargetPos, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            projectile.size *= 4f;
            projectile.displaySize *= 4f;
            projectile.destination = weaponTargetPos + offset;
            projectile.speed = 125f;
            // Lifespan is range divided by speed times 1000: 75000 / (125 * 1000) gives 0.6.
            projectile.lifespan = range / (projectile.speed * 1000);
            projectile.SetMovementDirection();
            AddBuffsToProjectile(projectile);
            game.ActiveProjectiles.Add(projectile);

        }
        /// <summary>
        /// Despite the name, this picks a random eligible object, not the nearest one. The grid
        /// query uses a cube around groundTargetPosition, and the loop then keeps only
        /// non-celestial objects inside the true sphere of groundTargetRadius.
        /// </summary>
        public Vector3 FindNearestLaserTarget()
        {
            Vector3 targetPos = new Vector3(0,0,0);
            Vector3 cornerMin = new Vector3(-groundTargetRadius, -groundTargetRadius, -groundTargetRadius) + groundTargetPosition;
            Vector3 cornerMax = new Vector3(groundTargetRadius, groundTargetRadius, groundTargetRadius) + groundTargetPosition;
            BoundingBox boundingBox = new BoundingBox(cornerMin, cornerMax);
            List<GameObject> rangedObjects = currentSystem.objectGrid.FindObjectsInRange(boundingBox);
            List<GameObject> validObjects = new List<GameObject>();
            for (int i = 0; i < rangedObjects.Count; i++)
            {
                if (!rangedObjects[i].isCelestialBody)
                {
                    if (Vector3.Distance(groundTargetPosition, rangedObjects[i].position) < groundTargetRadius)
                    {
                        validObjects.Add(rangedObjects[i]);
                    }
                }
            }
            int target;
            // With no valid objects, Next(0, 0) returns 0, but the index is only used when the
            // list is non-empty.
            target = rand.Next(0, validObjects.Count);
            // The flag is cleared first and set again only when a target is found. When nothing is
            // in range the method returns the origin, and DrawBeam stays off.
            superWeaponFiring = false;
            if (validObjects.Count > 0)
            {
                targetPos = validObjects[target].position;
                superWeaponFiring = true;
            }
            return targetPos;
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            // Child weapons are drawn before this object's own model.
            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].Draw(gameTime, graphicsDevice, View, Projection);
            }
            base.Draw(gameTime, graphicsDevice, View, Projection);


        }
        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The beam is drawn only when the charge has reached chargeUpTime (3.5), a target was
            // found, and the owner is 100 percent built. weaponTargetPos is then set to
            // groundTarget so the base beam ends at the ground point.
            if (currentChargeTime >= chargeUpTime && superWeaponFiring && ownerObject.percentBuilt >= 100f)
            {
                weaponTargetPos = groundTarget;
                base.DrawBeam(gameTime, graphicsDevice, View, Projection);
            }
        }

    }
}
