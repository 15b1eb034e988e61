/*
 * Sets up a green beam weapon on top of BeamWeapon by loading its beam and hit models, tuning
 * damage, width, range and timing, and registering its firing sound before base initialization.
 * Each update then picks color, damage and width from veterancyLevel3, and every other override
 * passes straight to the base class.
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
	public class LaserBeam3 : BeamWeapon
	{
		public override void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			typeOfObject = "laserBeam3";
			beamModel = content.Load<Model>("M\\P\\laserBeam2");
			beamHitModel = content.Load<Model>("M\\P\\beamHit1");

			beamColor = new Vector3(0, 255, 0);
			baseDamage = 55;
			beamWidth = 30000;
			range = 110000;
			chargeTime = 1.5f;
			reloadTime = 1.605f;
			resetTime = 0.15f;
			// These later assignments are the ones kept, so the weapon starts with zero charge and
			// reload time and a reset time of 0.3.
			chargeTime = 0f;
			reloadTime = 0f;
			resetTime = 0.3f;

			baseWeaponVolume = 0.3f;
			game1.soundController.AddSound("Sounds\\SE\\laserHum1");
			game1.soundController.AddSound("Sounds\\SE\\laserHum1");
			firingSoundType = "Sounds\\SE\\laserHum1";
			soundPriority = 0;

			firingCone = 360;

			// Runs last so the base sees every field set above.
			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
		}

		public override void Update(AdjustedGameTime gameTime)
		{
			// Reapplied every frame before base.Update, so the values set in Initialize only hold
			// until the first update; with veterancyLevel3, damage doubles from 55 to 110 and
			// width grows from 30000 to 40000.
			if (veterancyLevel3 == true)
			{
				beamColor.X = 64;
				beamColor.Y = 128;
				beamColor.Z = 255;
				baseDamage = 110;
				beamWidth = 40000;
			}
			else
			{
				beamColor.X = 64;
				beamColor.Y = 255;
				beamColor.Z = 64;
				baseDamage = 55;
				beamWidth = 30000;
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
			base.SpawnProjectile();
		}

		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
			base.Draw(gameTime, graphicsDevice, View, Projection);
		}

		public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
			base.DrawBeam(gameTime, graphicsDevice, View, Projection);
		}
	}
}
