/*
 * Drives a turret weapon that fires laser bolts and animates its barrels. Initialize sets the
 * models, stats and sound settings before calling Weapon.Initialize. Each Update slides the X
 * offset of every entry in Weapons outward while isFiring and eases it home otherwise.
 * SpawnProjectile builds one scattered bolt aimed at the target, adds it to game.ActiveProjectiles
 * and, when visible, adds a muzzle flash sprite. The two share cannonMoveDir: SpawnProjectile sets
 * it to 1 to start a recoil, and Update changes it as the offset hits its limits.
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
    public class FWWeaponPlasma2 : Weapon
    {
        /// <summary>
        /// Speed factor for the barrel offset: 1 pushes it out at 2000 units per second, -0.25
        /// brings it back at 500, and 0 holds it until the next shot resets it to 1.
        /// </summary>
        public float cannonMoveDir = 1;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretCruiser");
            glassModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretGlassCruiser");

            size = 6;
            modelRadius = 4000;
            selectionSize = .5f;
            typeOfObject = "FWWeaponPlasma2Base";

            range = 250000;
            baseDamage = 3500;
            baseWeaponVolume = 1;
            chargeTime = 0;
            reloadTime = .25f;
            resetTime = .75f;
            firingCone = 360;
            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            hasFiringSound = false;
            baseWeaponVolume = .5f;
            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 0;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Veterancy level 3 sets bonusNumProjectiles on every update; the same flag makes
            // SpawnProjectile use purple bolts and a purple hit color.
            if (veterancyLevel3 == true)
                bonusNumProjectiles = 1;
            for (int i = 0; i < Weapons.Count; i++)
            {
                // While firing, the offset moves by elapsed seconds × cannonMoveDir × 2000, e.g.
                // +32 in a 16 ms frame at factor 1; when not firing, any positive offset shrinks
                // at 250 per second.
                if (isFiring == true)
                {
                    Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * cannonMoveDir * 1000 * 2;
                    // Past 300 the offset is pinned to 299 and reversed, and at 0 it is pinned to
                    // 1 and stopped; because cannonMoveDir is one shared field, the first barrel
                    // to hit a limit changes the direction for all of them.
                    if (Weapons[i].wOffset.X >= 300)
                    {
                        cannonMoveDir = -0.25f;
                        Weapons[i].wOffset.X = 299;
                    }
                    if (Weapons[i].wOffset.X <= 0)
                    {
                        cannonMoveDir = 0;
                        Weapons[i].wOffset.X = 1;
                    }
                }
                else
                    if (Weapons[i].wOffset.X > 0)
                        Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * (-.25f) * 1000;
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
            cannonMoveDir = 1;
            Projectile p;
            if (veterancyLevel3 == true)
                p = new LaserBolt1Purple();
            else
                p = new LaserBolt1Red();
            p.owner = owner;
            p.damage = damage;
            Vector3 spawnLocation = new Vector3(0, 0, 0);
            //move projectile to weapon muzzle
            spawnLocation = weaponTarget.position - position;
            // The muzzle point is the horizontal direction to the target, scaled to 100 × size
            // (600 with the size set in Initialize). If the target is straight above or below,
            // this vector is zero and Normalize yields NaN components.
            spawnLocation.Y = 0;
            spawnLocation.Normalize();
            spawnLocation *= 100f * size;
            spawnLocation.Y = 0;
            p.Initialize(game, goContent, goGraphics, worldPosition + spawnLocation, projectileDirection, id);
            p.damage = damage;
            // Red is 255, and green and blue are each 0.1 plus a jitter from -0.05 to 0.049, since
            // rand.Next(0, 100) − 50 spans -50..49.
            p.hitColor = new Vector3(255, .1f + (rand.Next(0, 100) - 50) / 1000f, .1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3 == true)
                p.hitColor = new Vector3(128, 0, 255);
            p.currentSystem = currentSystem;
            accuracy = .98f;
            Vector3 targetOffset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            // Scatter per axis is distance × (1 − 0.98) × a whole step from -5 to 4; at 100000
            // units that gives -10000..8000 on X and Z and -7500..6000 on Y.
            targetOffset.X = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5));
            targetOffset.Y = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * .75f * (rand.Next(0, 10) - 5));
            targetOffset.Z = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5));
            p.size *= 3;
            p.displaySize *= 20;
            // Each pass overwrites modelRadius, so the last mesh's bounding radius, times 100 and
            // the tripled size, is what remains.
            for (int i = 0; i < p.getObjectModel().Meshes.Count; i++)
                p.modelRadius = p.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * p.size;
            p.displayShape = new Vector3(.3f, 1f, 1f);
            p.destination = targetLocation + targetOffset;
            p.speed = 110;
            // Lifespan is range over speed × 1000: 250000 / 110000 ≈ 2.27 with the range from
            // Initialize.
            p.lifespan = (range / (p.speed * 1000));
            p.SetMovementDirection();
            AddBuffsToProjectile(p);
            game.ActiveProjectiles.Add(p);
            //uses spriteFlash to generate a temporary muzzle flare
            if (visibleToPlayer == true)
            {
                bool addFlash = true;

                if (game.gameSettings.particleQuality == 0)
                    addFlash = false;
                if (addFlash == true)
                {
                    Matrix rTemp = Matrix.CreateFromYawPitchRoll(this.weapondDirectionRadians.Y + this.ownerObject.directionRadians.Y, this.weapondDirectionRadians.X + this.ownerObject.directionRadians.X, this.weapondDirectionRadians.Z + this.ownerObject.directionRadians.Z);
                    SpriteEffectExplosion5 expl1;

                        expl1 = new SpriteEffectExplosion5();
                    
                    game.ActiveSpriteEffects.Add(expl1);

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = p.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = p.isUpgraded;
                    // The flash sits 5000 units along the -X axis, rotated by the summed weapon
                    // and owner angles from the bolt. Count − 1 reaches the effect just added, so
                    // nothing else may be added to ActiveSpriteEffects before these lines finish.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, p.position + Vector3.Transform(new Vector3(-5000, 0, 0), rTemp),
                        new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = p.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // The flash expands 20 times faster, lives a sixth as long, starts at alpha
                    // 0.2 and takes the hit color plus 100 on each channel.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = .2f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = p.hitColor + new Vector3(100, 100, 100);

                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {


            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
