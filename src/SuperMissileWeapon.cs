using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The super missile on the launch rail of the union super missile module. A shot is a timed
    /// sequence driven by superLaserChargeTime, started by the module (superLaserFiring): the
    /// cluster launchers slide out and spin, after 8 s the missile leaves the rail through the
    /// module's FireWideLaser (cluster missile, SuperMissileC) or FirePlanetLaser (FTL missile,
    /// SuperMissileF), and after 15 s the rail is reloaded.
    /// </summary>
    public class SuperMissileWeapon : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = false;
            firesWithoutTarget = true;
            targetsGround = true;
            objectModel = content.Load<Model>("M\\Ships\\superMissileP");

            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "superMissileWeapon";

            baseDamage = 10000;
            range = 0;
            chargeTime = 8;
            reloadTime = 0;
            resetTime = 7;
            firingCone = 360;

            baseWeaponVolume = 1.0f;
            alwaysPlaysSound = true;
            game1.soundController.AddSound("Sounds\\SE\\rocket1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // The launch sound is played by the sequence in Update, not by the base weapon.
            hasFiringSound = false;
            hasChargingSound = false;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (superLaserFiring)
            {
                superLaserChargeTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

                // ringDirection is a one-shot flag, so the missile leaves the rail once per shot;
                // the reset at 15 s re-arms it.
                if (superLaserChargeTime > chargeTime && ringDirection > 0)
                {
                    ringDirection = -1;

                    SModuleSuperMissile superMissile = (SModuleSuperMissile)ownerObject;
                    if (superMissile.firingWideLaser)
                    {
                        superMissile.FireWideLaser(worldPosition);
                    }
                    if (superMissile.firingPlanetLaser)
                    {
                        superMissile.FirePlanetLaser(worldPosition);
                    }
                    game.soundController.PlaySoundEffect("Sounds\\SE\\rocket1", worldPosition, 10, 0f, 10, false);

                    // The rail stays empty until the reload.
                    size = 0;
                }

                if (superLaserChargeTime > chargeTime + resetTime)
                {
                    ringDirection = 1;
                    superLaserChargeTime = 0;
                    superLaserFiring = false;
                    superWeaponFiring = false;
                    size = 10;
                }
            }
            else
            {
                // Between shots (also after the module cancels one) the rail holds a missile.
                size = 10;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Unit targets are always refused; the module aims it at its ground target.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return false;
        }

        /// <summary>
        /// Firing is driven by the sequence in Update and the owner module.
        /// </summary>
        public override void FireWeapon()
        {
        }

        /// <summary>
        /// Launches the missile the module has chosen towards its ground target: a SuperMissileC
        /// that bursts into cluster missiles over the target, or a SuperMissileF that flies to the
        /// edge of the map and fires its beam on the way.
        /// </summary>
        public override void SpawnProjectile()
        {
            SModuleSuperMissile superMissile = (SModuleSuperMissile)ownerObject;

            // The flight line is level with the launcher, whatever the target's height.
            Vector3 flightDirection = superMissile.groundTargetPosition - worldPosition;
            flightDirection.Y = 0;
            if (flightDirection != Vector3.Zero)
            {
                flightDirection.Normalize();
            }

            if (superMissile.firingWideLaser)
            {
                SuperMissileC missile = new SuperMissileC();
                missile.owner = owner;
                missile.damage = damage;
                missile.currentSystem = currentSystem;
                missile.explodesAtTargetLocation = true;
                missile.targetPosition = superMissile.groundTargetPosition;
                missile.Initialize(game, goContent, goGraphics, worldPosition, directionRadians, id);
                missile.damage = damage;
                missile.currentSystem = currentSystem;
                missile.collidable = false;
                for (int i = 0; i < missile.getObjectModel().Meshes.Count; i++)
                {
                    missile.modelRadius = missile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * missile.size;
                }
                missile.destination = superMissile.groundTargetPosition;
                missile.speed = 10;
                // The missile accelerates to 100, so the distance at the slow launch speed is a
                // generous bound; explodesAtTargetLocation ends it over the target.
                missile.lifespan = Vector3.Distance(worldPosition, superMissile.groundTargetPosition) / (missile.speed * 1000) + 1;
                missile.SetMovementDirection();
                missile.SetAllDirectionsToDest();
                AddBuffsToProjectile(missile);
                game.ActiveProjectiles.Add(missile);
            }

            if (superMissile.firingPlanetLaser)
            {
                SuperMissileF missile = new SuperMissileF();
                missile.owner = owner;
                missile.damage = damage;
                missile.currentSystem = currentSystem;
                missile.Initialize(game, goContent, goGraphics, worldPosition, directionRadians, id);
                missile.damage = damage;
                missile.currentSystem = currentSystem;
                // SuperMissileF ends itself once it has flown to the edge of the map, so its
                // destination is simply far out along the flight line.
                missile.destination = worldPosition + flightDirection * 10000000;
                missile.speed = 1;
                missile.lifespan = 1000;
                missile.SetMovementDirection();
                missile.SetAllDirectionsToDest();
                AddBuffsToProjectile(missile);
                game.ActiveProjectiles.Add(missile);
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
