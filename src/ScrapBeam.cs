/*
 * Configures a beam weapon that loads a tractor-beam model along with beam and hit models. It
 * deals no base damage and can fire without a target and at the ground. CheckTarget always returns
 * false, and Update, FireWeapon and SpawnProjectile are empty, so these overrides do no targeting
 * or firing. Drawing, including DrawBeam, defers to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class ScrapBeam : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>(@"M\W\empireTractorBeamWeapon");

            size = 1f;

            beamModel = content.Load<Model>(@"M\P\laserBeam2");
            beamHitModel = content.Load<Model>(@"M\P\beamHit1");

            typeOfObject = "tractorBeam";
            beamColor = new Vector3(255f, 255f, 0f);
            baseDamage = 0f;
            beamWidth = 400000;
            range = 300000;
            // The timing fields are assigned three times, and only the last takes effect:
            // chargeTime 0, reloadTime 0 and resetTime 0.3.
            chargeTime = 1.5f;
            reloadTime = 1.605f;
            resetTime = 0.15f;

            chargeTime = 0.02f;
            reloadTime = 0.02f;
            resetTime = 0.02f;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.3f;
            game1.soundController.AddSound(@"Sounds\SE\laserHum1");
            beamFrequency = 25f;

            game1.soundController.AddSound(@"Sounds\SE\laserHum1");

            baseWeaponVolume = 0.3f;
            firingCone = 360f;

            firesWithoutTarget = true;
            targetsGround = true;

            // All fields are set before base.Initialize, so the base sees their final values.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
        }

        /// <summary>
        /// Rejects every candidate, whatever overrideCurrent is.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return false;
        }

        public override void FireWeapon()
        {

        }

        public override void SpawnProjectile()
        {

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
