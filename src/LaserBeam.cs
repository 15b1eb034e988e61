/*
 * Configures a green laser beam weapon. Initialize loads the beam and hit models and sets damage,
 * width, range, timing and sound, then hands off to BeamWeapon.Initialize. Each Update reapplies
 * colour, damage and width from veterancyLevel3 before the base update, and the other overrides
 * defer straight to BeamWeapon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
	public class LaserBeam : BeamWeapon
	{
		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
		{
			beamModel = content.Load<Model>("M\\P\\laserBeam2");
			beamHitModel = content.Load<Model>("M\\P\\beamHit1");

			typeOfObject = "laserBeam";

			beamColor = new Vector3(0, 255, 0);
			baseDamage = 750f;
			beamWidth = 30000;
			range = 75000f;
			chargeTime = 1.5f;
			reloadTime = 1.5f + 0.105f;
			resetTime = 0.15f; // Time the beam sustains after charge but before entering cooldown.

			
			// These assignments are the ones in effect: charge, reload and reset each end at 0.031
			// seconds, replacing the values set just above.
			chargeTime = 0f + 0.031f;
			reloadTime = 0f + 0.031f;
			resetTime = 0f + 0.031f;
			baseWeaponVolume = 1f;

			game1.soundController.AddSound("Sounds\\SE\\laserHum1");
			game1.soundController.AddSound("Sounds\\SE\\laserHum1");
			firingSoundType = "Sounds\\SE\\laserHum1";
			soundPriority = 0;



			firingCone = 360f;
			

			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
		}

		
		public override void Update(AdjustedGameTime gameTime)
		{
			// These values are rewritten every frame, so the colour, damage and width from
			// Initialize last only until the first Update. Without veterancyLevel3 the beam is
			// pale green with 750 damage and width 30000. With it, the beam is blue with 1500
			// damage and width 40000.
			if (veterancyLevel3 == false)
			{
				beamColor.X = 64;
				beamColor.Y = 255;
				beamColor.Z = 64;
				baseDamage = 750f;
				beamWidth = 30000;
			}
			else
			{
				beamColor.X = 64;
				beamColor.Y = 128;
				beamColor.Z = 255;
				baseDamage = 1500f;
				beamWidth = 40000;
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
