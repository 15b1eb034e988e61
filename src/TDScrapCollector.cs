/*
 * Sets up the collector mount and overrides SpawnProjectile to make its visual, while base weapon
 * logic handles targeting and the firing cycle. Each spawn adds one dark-cloud sprite effect at
 * the mount's world position. The puff is created only while the mount is visible to the player,
 * so shots taken off-screen leave no effect behind.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier {
	/// <summary>
	/// Scrap collector of the scrap towers (TDScrapTurret, CapScrapTurret): a mount that deals no
	/// damage and can fire in any direction; each shot only
	/// makes a smoke puff.
	/// </summary>
	public class TDScrapCollector: Weapon {
		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {
			hasModel = true;
			objectModel = content.Load<Model>(@"M\B\E\ERefineryWeapon");
			size = 12.5f;
			modelRadius = 4000;
			selectionSize = 0.5f;
			typeOfObject = "TDScrapCollector";
			// With zero damage and no charge time, a shot produces only the puff; reload and reset
			// are each half a second.
			baseDamage = 0;
			range = 100000;
			chargeTime = 0;
			reloadTime = 0.5f;
			resetTime = 0.5f;
			firingCone = 360;
			game1.soundController.AddSound(@"Sounds\SE\gatling1");
			game1.soundController.AddSound(@"Sounds\SE\gatling1");
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
		}

		public override void Update(AdjustedGameTime gameTime) {
			base.Update(gameTime);
		}

		public override bool CheckTarget(Unit checkTarget, bool overrideCurrent) {
			return base.CheckTarget(checkTarget, overrideCurrent);
		}

		public override void FireWeapon() {
			base.FireWeapon();
		}

		public override void SpawnProjectile() {
			if(visibleToPlayer) {
				// A fresh Random seeded from the game supplies the puff's starting rotation (0 to
				// 359 on each axis) and its drift direction (-360 to 359 on each axis, since the
				// upper bound of Next is exclusive).
				Random randOffset = new Random(game.RandomSeed());
				Vector3 smokePuffRotation = new Vector3(0,0,0);
				smokePuffRotation = new Vector3(randOffset.Next(0,360),randOffset.Next(0,360),randOffset.Next(0,360));
				// The effect is added first and then reached through the list's last index, so
				// each following line configures this same puff; damage is set before Initialize
				// runs.
				game.ActiveSpriteEffects.Add(new SpriteEffectDarkClouds());
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, smokePuffRotation, 0);
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = new Vector3(randOffset.Next(-360,360),randOffset.Next(-360,360),randOffset.Next(-360,360));
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 0;
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
				// The scaling comes after Initialize, so it multiplies the lifespan that
				// Initialize set: a lifespan of 2 becomes 7.
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3.5f;
				game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1.0f;
			}
		}
		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {
			base.Draw(gameTime, graphicsDevice, View, Projection);
		}
	}
}
