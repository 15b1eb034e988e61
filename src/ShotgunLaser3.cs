/*
 * Sets up a cruiser-mounted turret that fires six laser bolts toward targetLocation each time
 * SpawnProjectile runs. Initialize fixes the stats and registers the firing sound before the base
 * set-up. Update sets resetTime and then defers to the base class. Each bolt starts a short way
 * out from the mount, on the horizontal line toward weaponTarget, and gets a random spread that
 * grows with distance. The bolts are then added to game.ActiveProjectiles, blue ones at veterancy
 * level 3. One muzzle flash follows the volley when the player can see the turret.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace EmpyreanFrontier
{
    /// <summary>
    /// Anti-fighter turret of the union artillery cruiser: a spread of six laser bolts per shot with
    /// one muzzle flash.
    /// </summary>
    public class ShotgunLaser3 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
                            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>(@"M\B\U\UShotgunTurretCruiser");
            glassModel = content.Load<Model>(@"M\B\U\UShotgunTurretGlassCruiser");
            size = 3.5f;
            modelRadius = 4000;
            selectionSize = 1.0f;
            typeOfObject = "shotgunLaser3";
            baseDamage = 100;
            range = 250000;
            chargeTime = 0.0f;
            reloadTime = 0;
            resetTime = 2.1f;
            firingCone = 15.0f;
            // The same path is registered with the sound controller and stored as firingSoundType,
            // so the two must change together.
            game1.soundController.AddSound(@"Sounds\SE\shotgun1");
            firingSoundType = @"Sounds\SE\shotgun1";
            soundPriority = 0;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Assigned after base.Initialize, so any volume the base set-up gives is replaced by
            // 0.5.
            baseWeaponVolume = 0.5f;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3 == true)
            {
                resetTime = 2.1f * 0.5f;
            }
            else
            {
                resetTime = 2.1f;
            }
            resetTime = 2.1f;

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
            Projectile _tempP;
            if (veterancyLevel3 == true)
            {
                _tempP = new LaserBolt1Blue();
            }
            else
            {
                _tempP = new LaserBolt1();
            }

            // Each pass builds and launches one bolt. The bolt type follows veterancyLevel3.
            for (int i = 0; i < 6; i++)
            {
                if (veterancyLevel3 == true)
                {
                    _tempP = new LaserBolt1Blue();
                }
                else
                {
                    _tempP = new LaserBolt1();
                }

                _tempP.owner = owner;
                _tempP.damage = damage;
                _tempP.multiplierVSFrigates = game.defaultVSFrigatesMultiplier;
                Vector3 barrelDisplacement = new Vector3(0, 0, 0);
                // The offset points toward the target in the horizontal plane only. Y is cleared
                // before normalising, so every bolt starts level with worldPosition.
                barrelDisplacement = (weaponTarget.position) - position;
                barrelDisplacement.Y = 0;
                barrelDisplacement.Normalize();
                // The offset scales with turret size: 640 × 3.5 = 2240 units from the mount.
                barrelDisplacement = barrelDisplacement * 640 * size;

                _tempP.Initialize(game, goContent, goGraphics, worldPosition + barrelDisplacement, projectileDirection, id);
                // Damage is set again after Initialize, so the bolt keeps the weapon's damage even
                // if its own set-up assigns one.
                _tempP.damage = damage;
                // The hit colour is green with a slight jitter: red and blue are each 0.1 + (0..99
                // − 50)/1000, giving 0.05 to 0.149. Veteran bolts then take a fixed blue instead.
                _tempP.hitColor = new Vector3(0.1f + (rand.Next(0, 100) - 50) / 1000.0f, 255, 0.1f + (rand.Next(0, 100) - 50) / 1000.0f);
                if (veterancyLevel3 == true)
                {
                    _tempP.hitColor = new Vector3(64, 128, 255);
                }
                _tempP.currentSystem = currentSystem;
                accuracy = 0.975f;
                Vector3 deviation = Vector3.Zero;
                rand = new Random(game.RandomSeed());
                // rand.Next(0, 10) − 5 gives −5 to 4. At 100000 units the factor is 100000 × 0.025
                // = 2500, so X and Z shift by −12500 to 10000. Y shifts by a quarter of that,
                // −3125 to 2500.
                deviation.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                deviation.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.25f * (rand.Next(0, 10) - 5);
                deviation.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

                // Bolts get three times the collision size and four times the display size. The
                // mesh loop then sets modelRadius from the scaled size, ending with the last
                // mesh's bounding sphere.
                _tempP.size *= 3.0f;
                _tempP.displaySize *= 4.0f;
                for (int bI = 0; bI < _tempP.getObjectModel().Meshes.Count; bI++)
                {
                    _tempP.modelRadius = _tempP.getObjectModel().Meshes[bI].BoundingSphere.Radius * 100 * _tempP.size;
                }

                _tempP.destination = targetLocation + deviation;
                _tempP.speed = 80;
                // Lifespan is range over speed × 1000: 250000 / (80 × 1000) = 3.125. A faster bolt
                // would live shorter.
                _tempP.lifespan = (range / (_tempP.speed * 1000));
                _tempP.SetMovementDirection();

                AddBuffsToProjectile(_tempP);

                game.ActiveProjectiles.Add(_tempP);
            }

            // One flash per volley: it reads _tempP after the loop, so it uses the last bolt's
            // damage, position, system and colour. It is skipped when the turret is not visible or
            // particle quality is 0.
            if (visibleToPlayer == true)
            {
                bool createParticle = true;

                if (game.gameSettings.particleQuality == 0)
                {
                    createParticle = false;
                }

                if (createParticle == true)
                {
                    // The flash sits 5000 units back along local X from that bolt. It is rotated
                    // by the turret's angles added to the hull's: yaw from Y, pitch from X, roll
                    // from Z.
                    Matrix effectRotationMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);

                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = _tempP.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = _tempP.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice,
                                                                                            _tempP.position + Vector3.Transform(new Vector3(-5000.0f, 0, 0), effectRotationMatrix),
                                                                                             new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = _tempP.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // These settings make the explosion sprite a brief, faint flash. Its explode
                    // rate is multiplied by 20, its lifespan cut to a sixth and its alpha set to
                    // 0.2. Its tint is 100 brighter per channel than the hit colour.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = _tempP.hitColor + new Vector3(100, 100, 100);
                }
            }
        }

        /// <summary>
        /// Left empty, so this override never draws the glass model loaded in Initialize.
        /// </summary>
        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
