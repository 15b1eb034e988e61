/*
 * Defines a heavy laser weapon that fires one bolt per shot, with range 180000, a 0.5 s reload and
 * a 2.75 s reset. Update grants a bonus projectile at veterancy level 3, and FireWeapon defers to
 * the base class. SpawnProjectile builds a red or, at level 3, purple bolt and scatters its
 * destination by target distance. It then registers the bolt with the game and, when the weapon is
 * visible to the player, adds a short muzzle flash.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using System;

    public class HeavyLaserBurstCannon1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.typeOfObject = "heavyLaserBurstCannon1";
            this.hasModel = true;
            this.objectModel = content.Load<Model>(@"M\W\EmpireLaserFrigateWeapon");
            this.size = 3.9f;
            this.numProjectiles = 1;
            this.baseDamage = 2000f;
            this.baseWeaponVolume = 0.6f;
            this.range = 180000f;
            this.chargeTime = 0f;
            this.reloadTime = 0.5f;
            this.resetTime = 2.75f;
            this.firingCone = 360f;
            game1.soundController.AddSound(@"Sounds\SE\charging2");
            game1.soundController.AddSound(@"Sounds\SE\heavyLaser3");
            this.firingSoundType = @"Sounds\SE\heavyLaser3";
            this.soundPriority = 0;
            this.hasChargingSound = false;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // At veterancy level 3, bonusNumProjectiles is set to 1 on every frame before
            // base.Update runs.
            if (this.veterancyLevel3)
            {
                this.bonusNumProjectiles = 1;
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
            Projectile projectile;
            if (this.veterancyLevel3)
            {
                projectile = new LaserBolt1Purple();
            }
            else
            {
                projectile = new LaserBolt1Red();
            }
            projectile.owner = this.owner;
            // Damage is assigned before and again after Initialize, so the bolt ends with the
            // weapon's damage whatever Initialize sets.
            projectile.damage = this.damage;
            projectile.multiplierVSFighters = this.game.defaultVSFightersMultiplier;
            projectile.Initialize(this.game, this.goContent, this.goGraphics, this.worldPosition, this.projectileDirection, this.id);
            projectile.damage = this.damage;
            // Red hit colour with slightly random green and blue. rand.Next(0, 100) gives 0–99, so
            // each channel is 0.1 + (-50..49)/1000, which is 0.05 to 0.149. Level 3 replaces it
            // with (128, 0, 255). This draw uses the Random held before the reseed below.
            projectile.hitColor = new Vector3(0xff, (float) (0.1f + ((this.rand.Next(0, 100) - 50) / 1000f)), (float) (0.1f + ((this.rand.Next(0, 100) - 50) / 1000f)));
            if (this.veterancyLevel3)
            {
                projectile.hitColor = new Vector3(0x80, 0f, 0xff);
            }
            projectile.size *= 3f;
            projectile.displaySize *= 16.5f;
            // Runs after size is tripled. Each mesh sets modelRadius to its bounding radius × 100
            // × size, so the last mesh's value remains.
            for (int i = 0; i < projectile.getObjectModel().Meshes.Count; i++)
            {
                projectile.modelRadius = (projectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100f) * projectile.size;
            }
            projectile.displayShape = new Vector3(0.4f, 1f, 1f);
            projectile.currentSystem = this.currentSystem;
            this.accuracy = 0.975f;
            Vector3 position = Vector3.Zero;
            this.rand = new Random(this.game.RandomSeed());
            // Each axis offset is the distance to the target × (1 − 0.975) × an integer from -5 to
            // 4, with Y also scaled by 0.75. At a distance of 100000, X and Z move in steps of
            // 2500 from -12500 to 10000. The distance is taken from weaponTarget, but the offset
            // is added to targetLocation.
            position.X = (Vector3.Distance(this.weaponTarget.position, this.position) * (1f - this.accuracy)) * (this.rand.Next(0, 10) - 5);
            position.Y = ((Vector3.Distance(this.weaponTarget.position, this.position) * (1f - this.accuracy)) * 0.75f) * (this.rand.Next(0, 10) - 5);
            position.Z = (Vector3.Distance(this.weaponTarget.position, this.position) * (1f - this.accuracy)) * (this.rand.Next(0, 10) - 5);
            projectile.destination = this.targetLocation + position;
            projectile.speed = 110f;
            // Lifespan is range over speed × 1000: 180000 / 110000 ≈ 1.64.
            projectile.lifespan = this.range / (projectile.speed * 1000f);
            projectile.SetMovementDirection();
            this.AddBuffsToProjectile(projectile);
            this.game.ActiveProjectiles.Add(projectile);
            if (this.visibleToPlayer)
            {
                bool showMuzzleFlash = true;
                // The flash is skipped at particle quality 0. The projectile is spawned either
                // way.
                if (this.game.gameSettings.particleQuality == 0)
                {
                    showMuzzleFlash = false;
                }
                if (showMuzzleFlash)
                {
                    // Yaw, pitch and roll are the weapon's and owner's angles summed per axis (Y,
                    // X, Z). The result rotates a (-5000, 0, 0) offset from the bolt's position.
                    Matrix matrix = Matrix.CreateFromYawPitchRoll((this.weapondDirectionRadians.Y + this.ownerObject.directionRadians.Y), (this.weapondDirectionRadians.X + this.ownerObject.directionRadians.X), (this.weapondDirectionRadians.Z + this.ownerObject.directionRadians.Z));
                    this.game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].Initialize(this.game, this.game.Content, this.game.GraphicsDevice, projectile.position + Vector3.Transform(new Vector3(-5000f, 0f, 0f), matrix), new Vector3(0f, 0f, 0f), 0);
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explode = true;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    // A brief, faint flash: explodeRate is multiplied by 20, lifespan is divided
                    // by 6, alpha is 0.2, and the colour is the hit colour plus 100 per channel.
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    this.game.ActiveSpriteEffects[this.game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor + new Vector3(100f, 100f, 100f);
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
