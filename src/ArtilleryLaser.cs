/*
 * Sets up a long-range beam weapon whose shot is an ArtilleryBolt aimed at the target with a
 * random spread, plus a microwave explosion at the target point. Initialize fills the tuning
 * fields before handing off to BeamWeapon.Initialize. SpawnProjectile builds both objects and
 * places them in game.ActiveProjectiles for the game loop to run. The beam itself is drawn only
 * while the super-weapon firing flag is set.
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
    public class ArtilleryLaser : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            numProjectiles = 1;
            baseWeaponVolume = 1.0f;

            range = 400000f;

            chargeTime = 0.25f;
            reloadTime = 0.25f;
            resetTime = 3f;//used for beams

            firingCone = 360f;

            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\heavyLaser1");

            beamModel = content.Load<Model>("M\\P\\laserBeam3");
            beamHitModel = content.Load<Model>("M\\P\\beamHit1");

            baseDamage = 50f;

            beamWidth = 150000;
            beamFrequency = 12.5f;

            firingSoundType = "Sounds\\SE\\waveCannonFiring1";

            soundPriority = 1;

            // The two assignments after this call run last, so their values stand whatever the
            // base setup assigns to those fields.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            typeOfGroundTarget = "artilleryLaser";

            // With a charge-up time of zero, the charge test in DrawBeam passes as soon as
            // currentChargeTime is zero or more.
            chargeUpTime = 0f;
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
            ArtilleryBolt newProjectile = new ArtilleryBolt();
            newProjectile.owner = owner;
            newProjectile.damage = damage;
            newProjectile.Initialize(game, this.goContent, this.goGraphics, worldPosition, projectileDirection, id);
            newProjectile.damage = damage;
            newProjectile.size *= 4.5f;
            newProjectile.displaySize *= 5;
            newProjectile.currentSystem = currentSystem;

            // Spread per axis is distance × (1 − accuracy) × an integer from −5 to 4, with Y also
            // scaled by 0.75. At a distance of 100000 one step is 1250, so X and Z land between
            // −6250 and 5000 and Y between −4687.5 and 3750.
            accuracy = 0.9875f;
            Vector3 accuracyVector = Vector3.Zero;
            // A fresh Random is seeded from game.RandomSeed() on every shot.
            rand = new Random(game.RandomSeed());
            accuracyVector.X = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * (rand.Next(0, 10) - 5);
            accuracyVector.Y = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            accuracyVector.Z = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * (rand.Next(0, 10) - 5);

            newProjectile.destination = targetLocation + accuracyVector;
            newProjectile.speed = 100;
            // Lifespan is range divided by speed × 1000: 400000 / (100 × 1000) gives 4.
            newProjectile.lifespan = (range / (newProjectile.speed * 1000));
            newProjectile.SetMovementDirection();
            AddBuffsToProjectile(newProjectile);
            game.ActiveProjectiles.Add(newProjectile);

            // The explosion is placed at weaponTargetPos rather than at the offset destination, so
            // it appears at the target point even when the bolt's destination is shifted by the
            // spread.
            MicrowaveExplosionObject microWave = new MicrowaveExplosionObject();
            microWave.Initialize(game, game.Content, game.GraphicsDevice, weaponTargetPos, new Vector3(0f, 0f, 0f), 0);
            microWave.currentSystem = currentSystem;
            game.ActiveProjectiles.Add(microWave);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The beam is drawn only while superWeaponFiring is true and the charge has reached
            // chargeUpTime.
            if (currentChargeTime >= chargeUpTime && superWeaponFiring == true)
            {
                base.DrawBeam(gameTime, graphicsDevice, View, Projection);
            }
        }
    }
}
