/*
 * Defines a small white laser bolt projectile: Initialize sets size, damage and hit color and
 * loads a model whose path is built from projectileType, then hands off to Projectile, while
 * Update and Draw only defer to the base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
	public class LaserBoltWhite1 : Projectile
	{
		public override void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			size = 1;
			displaySize = 1;
			damage = 5;

			projectileType = "laserBoltWhite1";
			// The model path is the folder prefix plus projectileType, so changing the type string
			// also changes which asset loads.
			objectModel = game1.Content.Load<Model>("M\\P\\" + projectileType);
			hitColor = new Vector3(255, 255, 255);
			usesProjectileColor = true;
			
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
		}

		public override void Update(AdjustedGameTime gameTime)
		{

			base.Update(gameTime);
		}

		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{


			base.Draw(gameTime, graphicsDevice, View, Projection);
		}
	}
}
