/*
 * Defines a turret weapon that fires a spread of 16 bolts per shot. Initialize sets the model,
 * damage, range, timing and firing sound before the base setup runs. SpawnProjectile builds each
 * bolt, aims it at the target with random scatter, applies buffs and adds it to
 * game.ActiveProjectiles. At veterancy level 3 the bolts become blue and take a blue hit colour.
 * When the weapon is visible to the player and particle quality isn't zero, one muzzle flash
 * sprite is added after the bolts. The other overrides only pass the call on to Weapon.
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
    public class FWWeaponShotgun2 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {

            hasModel = true;

            objectModel = content.Load<Model>(@"M\B\U\flagshipShotgunTurret1");
            glassModel = content.Load<Model>(@"M\B\U\flagshipShotgunTurret1Glass");

            //Bounding Sphere Calculations
            size = 6.0f;
            // The size of 6 also scales the bolt spawn offset in SpawnProjectile: 200 × 1.02 × 6 =
            // 1224 units out from the weapon.
            modelRadius = 4000;
            selectionSize = 1.0f;

            //Set Default Values
            typeOfObject = "FWWeaponShotgun2";
            baseDamage = 100;
            // Range also sets each bolt's lifespan: 200000 / (80 × 1000) = 2.5.
            range = 200000;
            chargeTime = 0.0f;
            reloadTime = 0.0f;
            resetTime = 2.1f;

            resetTime = 1.0f;

            // A firing cone of 360 covers the full circle.
            firingCone = 360;

            game1.soundController.AddSound("Sounds\\SE\\shotgun1");
            game1.soundController.AddSound("Sounds\\SE\\shotgun1");
            // This is the same sound path that was registered with the sound controller just
            // above.
            firingSoundType = @"Sounds\SE\shotgun1";
            soundPriority = 0;

            // This is called only after every field above has been set.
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
        /// weaponTarget must be set when this runs. Its position gives the spawn direction and the
        /// scatter distance, while targetLocation gives the aim point.
        /// </summary>
        public override void SpawnProjectile()
        {
            Projectile newObject;

            if(veterancyLevel3)
            {
                newObject = new LaserBolt1Blue();
            }
            else
            {
                newObject = new LaserBolt1();
            }

            // Each pass creates a new bolt, so one shot adds 16 separate projectiles. They share
            // damage and speed, but each gets its own scatter and hit tint.
            for (int numLaser = 0; numLaser < 16; numLaser++)
            {
                if (veterancyLevel3)
                {
                    newObject = new LaserBolt1Blue();
                }
                else
                {
                    newObject = new LaserBolt1();
                }

                newObject.owner = owner;
                newObject.damage = this.damage;

                Vector3 startPoint = new Vector3(0, 0, 0);
                // The spawn offset is the direction to the target, flattened onto the XZ plane,
                // normalized, then scaled by 200 × 1.02 × size. At size 6, a target due +X puts
                // the bolt 1224 units along +X from worldPosition.
                startPoint = weaponTarget.position - position;
                startPoint.Y = 0.0f;
                startPoint.Normalize();
                startPoint = startPoint * 200 * 1.02f * size;

                newObject.Initialize(game, goContent, goGraphics, worldPosition + startPoint, projectileDirection, id);
                newObject.damage = damage;
                // The X and Z tint channels are 0.1 + (0..99 − 50) / 1000, which gives 0.05 to
                // 0.149. Y is fixed at 255. At veterancy level 3 the whole tint is then replaced.
                newObject.hitColor = new Vector3(0.1f + ((float)(rand.Next(0, 100) - 50)/1000), 255, 0.1f + ((float)(rand.Next(0, 100) - 50) / 1000));

                if (veterancyLevel3)
                {
                    newObject.hitColor = new Vector3(64, 128, 255);
                }

                newObject.currentSystem = this.currentSystem;

                accuracy = 0.975f;
                Vector3 randomError = Vector3.Zero;

                // The random generator is reseeded from game.RandomSeed() for every bolt. So each
                // bolt's scatter depends on what that call returns each time.
                rand = new Random(this.game.RandomSeed());

                // Scatter grows with distance: distance × (1 − 0.975) × (0..9 − 5). At 100000
                // units that gives −12500 to 10000 on X and Z. Y gets a quarter of that, −3125 to
                // 2500, which keeps the spread mostly horizontal.
                randomError.X = Vector3.Distance(this.weaponTarget.position, this.position) * (1 - accuracy) * ((float)(rand.Next(0, 10) - 5));
                randomError.Y = Vector3.Distance(this.weaponTarget.position, this.position) * (1 - accuracy) * 0.25f * ((float)(rand.Next(0, 10) - 5));
                randomError.Z = Vector3.Distance(this.weaponTarget.position, this.position) * (1 - accuracy) * ((float)(rand.Next(0, 10) - 5));

                // Bolts are made 3× their default size and drawn 4× their default display size.
                newObject.size *= 3;
                newObject.displaySize *= 4;

                // Each pass overwrites modelRadius, so the value kept is the last mesh's bounding
                // radius × 100 × the tripled size.
                for (int item = 0; item < newObject.getObjectModel().Meshes.Count; item++)
                {
                    newObject.modelRadius = newObject.getObjectModel().Meshes[item].BoundingSphere.Radius * 100 * newObject.size;
                }

                newObject.destination = this.targetLocation + randomError;
                newObject.speed = 80;

                // With speed 80 and range 200000 this gives 2.5. Lifespan grows with range and
                // shrinks with speed.
                newObject.lifespan = range / (newObject.speed * 1000);
                // This is called only after destination and speed have been assigned.
                newObject.SetMovementDirection();

                // Buffs are added before the bolt joins the active projectile list.
                AddBuffsToProjectile(newObject);

                game.ActiveProjectiles.Add(newObject);
            }

            // The muzzle flash is skipped when the player can't see the weapon. A particleQuality
            // of 0 also suppresses it.
            if (this.visibleToPlayer)
            {
                bool isSmall = true;

                if (game.gameSettings.particleQuality == 0)
                {
                    isSmall = false;
                }

                if (isSmall)
                {
                    // The weapon's rotation is added to its owner's rotation so the flash offset
                    // of −5000 on X is turned into world space. This reads ownerObject, so
                    // ownerObject must be set.
                    Matrix newMatrix = Matrix.CreateFromYawPitchRoll
                        (weapondDirectionRadians.Y + this.ownerObject.directionRadians.Y,
                            weapondDirectionRadians.X + this.ownerObject.directionRadians.X,
                            weapondDirectionRadians.Z + this.ownerObject.directionRadians.Z);

                    // After the loop, newObject is the last bolt, so the flash takes its damage,
                    // position, system and tint from that bolt.
                    SpriteEffectExplosion5 explosion1 = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(explosion1);
                    // damage and isUpgraded are set before Initialize and the other fields after
                    // it. So the ×20 explode rate and the ÷6 lifespan scale whatever values
                    // Initialize left.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newObject.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newObject.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice,
                        newObject.position + Vector3.Transform(new Vector3(-5000,0,0), newMatrix), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newObject.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    // The bolt tint is brightened by 100 per channel. The default tint of about
                    // (0.1, 255, 0.1) becomes about (100.1, 355, 100.1), and the level-3 tint (64,
                    // 128, 255) becomes (164, 228, 355).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = 
                        newObject.hitColor + new Vector3(100, 100, 100);
                }
            }

        }

        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.DrawGlass(gameTime, graphicsDevice, View, Projection);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
