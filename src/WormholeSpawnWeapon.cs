/*
 * Configures a ground-targeting beam weapon that fires without a unit target and across a full 360
 * degree cone. CheckTarget never accepts a unit and FireWeapon does nothing. Instead,
 * SpawnProjectile launches an enlarged WavePulse1 toward weaponTargetPos with a small random miss,
 * FindNearestLaserTarget picks a point among objects around the ground target and sets
 * superWeaponFiring, and DrawBeam uses that flag to draw five vertical beams once charged.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public class WormholeSpawnWeapon : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            chargeUpTime = 3.5f;
            groundTargetRadius = 200000f;
            firesWithoutTarget = true;
            targetsGround = true;
            hasModel = false;
            canRotate = true;
            objectModel = content.Load<Model>("M\\W\\empireMicrowaveDish1");
            size = 15f;
            beamModel = content.Load<Model>("M\\P\\microwaveBeam");
            beamHitModel = content.Load<Model>("M\\P\\beamHitRed");
            beamWidth = 1000000;
            beamFrequency = 5;
            baseDamage = 750;
            range = 75000;
            chargeTime = 1.5f;
            reloadTime = 1.605f;
            resetTime = .15f;
            baseWeaponVolume = 1.0f;
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            firingCone = 360;
            typeOfObject = "wormholeGenerator";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Returns false for every unit, whatever overrideCurrent is.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return false;
        }

        public override void FireWeapon()
        {
        }

        public override void SpawnProjectile()
        {
            WavePulse1 laser = new WavePulse1();
            laser.owner = owner;
            laser.damage = damage;
            laser.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            laser.damage = damage;
            laser.currentSystem = currentSystem;
            // With accuracy 0.9995, each axis misses by 0.0005 times the distance to the target
            // times a whole number from -5 to 4. At 100000 units, X and Z land between -250 and
            // 200, and Y is scaled by a further 0.75.
            accuracy = 0.9995f; 
            Vector3 randomMissValue = Vector3.Zero;
            // rand is reseeded from game.RandomSeed on every shot, and FindNearestLaserTarget
            // later draws from this same instance.
            rand = new Random(game.RandomSeed());
            randomMissValue.X = Vector3.Distance(weaponTargetPos, position) * (1 - accuracy) * (((float)rand.Next(0, 10)) - 5);
            randomMissValue.Y = Vector3.Distance(weaponTargetPos, position) * (1 - accuracy) * (((float)0.75f) * ((float)rand.Next(0, 10) - 5));
            randomMissValue.Z = Vector3.Distance(weaponTargetPos, position) * (1 - accuracy) * (((float)rand.Next(0, 10)) - 5);
            laser.size *= 4;
            laser.displaySize *= 4;
            laser.destination = weaponTargetPos + randomMissValue;
            laser.speed = 125;
            // Lifespan is range over speed times 1000, so 75000 / 125000 gives 0.6.
            laser.lifespan = range / (laser.speed * 1000);
            laser.SetMovementDirection();
            game.ActiveProjectiles.Add(laser);
        }

        /// <summary>
        /// Picks a random object, not the closest. Objects from the grid inside a cube of side 2 ×
        /// groundTargetRadius are filtered to non-celestial ones strictly inside the sphere of that
        /// radius. With no candidates it returns Vector3.Zero and clears superWeaponFiring;
        /// otherwise it returns the chosen object's position and sets the flag.
        /// </summary>
        public Vector3 FindNearestLaserTarget()
        {
            Vector3 returnVal = new Vector3(0, 0, 0);
            Vector3 min, max;

            min = new Vector3(-groundTargetRadius, -groundTargetRadius, -groundTargetRadius) + groundTargetPosition;
            max = new Vector3(groundTargetRadius, groundTargetRadius, groundTargetRadius) + groundTargetPosition;

            BoundingBox boundBox = new BoundingBox(min, max);
            List<GameObject> objects = currentSystem.objectGrid.FindObjectsInRange(boundBox);

            List<GameObject> potentialTargets = new List<GameObject>();

            for (int i = 0; i < objects.Count; i++)
            {
                if (!objects[i].isCelestialBody)
                    if (Vector3.Distance(groundTargetPosition, objects[i].position) < groundTargetRadius)
                        potentialTargets.Add(objects[i]);
            }

            // rand.Next(0, 0) returns 0, so an empty list still gives a valid f, which is then not
            // used.
            int f = rand.Next(0, potentialTargets.Count);

            superWeaponFiring = false;
            if (potentialTargets.Count > 0)
            {
                returnVal = (potentialTargets[f]).position;
                superWeaponFiring = true;
            }

            return returnVal;
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Child weapons in Weapons are drawn before the base weapon itself.
            for (int i = 0; i < Weapons.Count; i++)
                Weapons[i].Draw(gameTime, graphicsDevice, View, Projection);
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Beams appear only after currentChargeTime reaches chargeUpTime (3.5), while a target
            // was found and the owning building is fully built.
            if (currentChargeTime >= chargeUpTime)
                if (superWeaponFiring && ownerObject.percentBuilt >= 100)
                {
                    weaponTargetPos = groundTarget;
                    // Each beam runs from position to a point 500000 units straight above. The
                    // first is dead centre, and the rest are shifted by 100 in X and Z to each of
                    // the four diagonal corners, five beams in all.
                    weaponTargetPos = position + new Vector3(0, 500000, 0);
                    base.DrawBeam(gameTime, graphicsDevice, View, Projection);

                    weaponTargetPos.X = position.X + 100f;
                    weaponTargetPos.Z = position.Z + 100f;
                    base.DrawBeam(gameTime, graphicsDevice, View, Projection);

                    weaponTargetPos.X = position.X + -100f;
                    weaponTargetPos.Z = position.Z + -100f;
                    base.DrawBeam(gameTime, graphicsDevice, View, Projection);

                    weaponTargetPos.X = position.X + 100f;
                    weaponTargetPos.Z = position.Z + -100f;
                    base.DrawBeam(gameTime, graphicsDevice, View, Projection);

                    weaponTargetPos.X = position.X + -100f;
                    weaponTargetPos.Z = position.Z + 100f;
                    base.DrawBeam(gameTime, graphicsDevice, View, Projection);
                }
        }
    }
}
