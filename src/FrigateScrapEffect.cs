/*
 * Spawns three pieces of scrap metal at the source object's position when a frigate breaks up.
 * Each piece gets a random speed, a random direction biased toward the horizontal and a random
 * rotation. It is set not to explode at once, with a short randomised delay, a longer randomised
 * lifespan and a reduced size. All pieces go into the game's shared ActiveSpriteEffects list in
 * the source object's solar system.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier {
	public class FrigateScrapEffect:ExplosionEffects {
		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject) {
			Random scrapVelocityRand = new Random(game1.RandomSeed());
			Vector3 randomRotation = new Vector3(0, 0, 0);
			Vector3 spawnOffset = new Vector3(0,0,0);
            Vector3 spawnDirection = new Vector3(1, 0, 0);
			float scrapVel=scrapVelocityRand.Next(10, 40);
			for(int i=0; i<3; i++) {
				scrapVel=scrapVelocityRand.Next(5, 20);
                spawnDirection.X = scrapVelocityRand.Next(-360, 360);
				// Halving Y before normalizing flattens the spread: X=100, Y=200*0.5=100, Z=0
				// normalizes to about (0.707, 0.707, 0).
				spawnDirection.Y = scrapVelocityRand.Next(-360, 360)*0.5f;
				spawnDirection.Z = scrapVelocityRand.Next(-360, 360);
				spawnDirection.Normalize();
				randomRotation = new Vector3(scrapVelocityRand.Next(0, 360), scrapVelocityRand.Next(0, 360), scrapVelocityRand.Next(0, 360));
				game1.ActiveSpriteEffects.Add(new SpriteEffectScrapMetal1());
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + spawnOffset, randomRotation, 0);
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
				// Next(1,20) gives 1 to 19, so the delay runs from 0.2625 to 0.4875 seconds.
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f + scrapVelocityRand.Next(1, 20) / 80f;
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
				// Multiplies the lifespan by 1.05 to 1.95, since 1 to 19 is divided by 20.
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count-1].lifespan *= (1+ scrapVelocityRand.Next(1, 20) / 20f);
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = scrapVel;
				// Vector3 is a struct, so each effect keeps its own copy even though
				// spawnDirection is reused by the next pass of the loop.
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = spawnDirection;
				game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count-1].size*=0.666f;
			}
		}
	}
}
