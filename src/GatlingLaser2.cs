/*
 * Defines a rapid-fire laser turret whose stats and sound settings are set in Initialize before
 * the Weapon base runs. Update reselects the time between shots each frame from the veterancy
 * flag. SpawnProjectile builds one laser bolt, aims it at the target's location with a
 * distance-based random spread, and adds it to ActiveProjectiles. Unless particle quality is zero,
 * it also adds a short, faint muzzle flash to ActiveSpriteEffects when the weapon is visible.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier {
	public class GatlingLaser2:Weapon {
		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {
			hasModel = true;
			objectModel = content.Load<Model>(@"M\B\E\EGatlingTurretCruiser");
			size = 4;
			modelRadius = 4000;
			selectionSize = 0.5f;
			baseDamage = 100;
			range = 250000;
			chargeTime = 0;
			reloadTime = 0;
			resetTime = 0.2f;
			firingCone = 15;
			game1.soundController.AddSound(@"Sounds\SE\gatling1");
			game1.soundController.AddSound(@"Sounds\SE\gatling1");
			baseWeaponVolume = 0.4f;
			soundShotCount = 6;
			firingSoundType = @"Sounds\SE\gatling1";
			soundPriority = 0;
			typeOfObject = "gatlingLaser2";
			base.Initialize(game1,content,graphicsDevice,initPosition,initRotation,objectID);
		}

		public override void Update(AdjustedGameTime gameTime) {
			// Runs every frame, so the 0.2 from Initialize never lasts. Veterancy gives about
			// 0.133 between shots, otherwise 0.4.
			if(veterancyLevel3) {
				resetTime = 0.2f/1.5f;
			} else {
				resetTime = 0.4f;
			}
            base.Update(gameTime);
        }

		public override bool CheckTarget(Unit checkTarget,bool overrideCurrent) {
			return base.CheckTarget(checkTarget,overrideCurrent);
		}

		public override void FireWeapon() {
			base.FireWeapon();
		}

		public override void SpawnProjectile() {
			Projectile projectile;
			if(veterancyLevel3) {
				projectile=new LaserBolt1Blue();
			} else {
				projectile = new LaserBolt1();
			}
			projectile.owner = owner;
			projectile.damage = damage;
			projectile.multiplierVSFrigates = game.defaultVSFrigatesMultiplier;
			Vector3 spawnOffset = new Vector3(0,0,0);
			
			// Y is zeroed before normalizing so the offset points horizontally toward the target.
			// With size 4 it reaches 4800 out and then 1200 up.
			spawnOffset=weaponTarget.position-position;
			spawnOffset.Y = 0;
			spawnOffset.Normalize();
			spawnOffset *= 1200 * size;
			spawnOffset.Y =300*size;
			projectile.Initialize(game, goContent, goGraphics, worldPosition+spawnOffset, projectileDirection, id);
			// Assigned again after Initialize so the weapon's damage replaces anything Initialize
			// sets.
			projectile.damage = damage;
			// Green with red and blue each jittered to 0.1 plus or minus 0.05; veterancy replaces
			// it with a fixed blue.
			projectile.hitColor = new Vector3(0.1f + (rand.Next(0, 100) - 50) / 1000f, 255, 0.1f + (rand.Next(0, 100) - 50) / 1000f);
			if(veterancyLevel3) {
				projectile.hitColor = new Vector3(64,128,255);
			}
			projectile.currentSystem = currentSystem;
            accuracy = 0.9897f;

            Vector3 spawnRandomOffset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
			// 1 - 0.9897 is 0.0103, so at distance 10000 each axis shifts by 103 times -5 to 4,
			// giving -515 to 412. Y is scaled by 0.75 for a flatter spread.
			spawnRandomOffset.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            spawnRandomOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            spawnRandomOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

			projectile.size *= 3;
			projectile.displaySize *= 5;
			for(int i=0; i<projectile.getObjectModel().Meshes.Count; i++) {
				projectile.modelRadius = projectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100*projectile.size;//Radius is radius *100
			}
			// Destination and speed are set before SetMovementDirection, which is called after
			// them.
			projectile.destination = targetLocation+spawnRandomOffset;
			projectile.speed = 90;
			// Gives the time to cover range at this speed: 250000 / (90 * 1000) is about 2.78.
			projectile.lifespan = range/(projectile.speed*1000);
            projectile.SetMovementDirection();
			AddBuffsToProjectile(projectile);
			game.ActiveProjectiles.Add(projectile);
			if(visibleToPlayer) {
				bool spawnSmallBombExplode = true;
				if(game.gameSettings.particleQuality == 0) {
					spawnSmallBombExplode = false;
                }

                if(spawnSmallBombExplode){
					// Sums the weapon's and the owner's yaw, pitch and roll so the flash offset
					// follows the turret's facing on the ship.
					Matrix oMat = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
					game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
					// Places the flash 5000 units along the rotated local negative X axis from the
					// projectile's spawn point.
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position + Vector3.Transform(new Vector3(-20*250,0,0), oMat), new Vector3(0, 0, 0), 0);
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
					// A faster explode rate and a sixth of the lifespan make a brief flash; adding
					// 100 to each channel brightens the hit color.
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count-1].lifespan /= 6;
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
					game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor + new Vector3(100,100,100);
				}
			}
		}
		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
