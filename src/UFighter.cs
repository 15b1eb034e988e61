/*
 * Configures a movable, selectable light fighter unit. It carries a laser beam and also an engine,
 * which is stored as a second entry in Weapons. Initialize sets the models, stats and both Weapons
 * entries before calling the base Initialize. Update adds elapsed seconds to stillTimer and then
 * calls Unit.Update, and Draw delegates entirely to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class UFighter : Unit
    {
        /// <summary>
        /// Counts seconds since creation; this class only adds to it and never resets it.
        /// </summary>
        public float stillTimer;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            
            objectModel = content.Load<Model>("M\\Ships\\unionLightFighter1");
			glassModel = content.Load<Model>("M\\Ships\\unionLightFighter1Glass");

            // This is a texture key given as a short string, used alongside the loaded models.
            objectTextureString = "u1";
            
            maxRange = 55000;

            maxHealth = 600;
            currentHealth = 600;

            maxEnergy = 12;
            currentEnergy = 12;

            // Speed is 37.5 and the turn rate is 0.005.
            speed = 37.5f;
            turningSpeed = 0.005f;

            // size scales the model, and displayScale is an extra 1.25 factor applied to it.
            size = 1.3351326f;
            displayScale = 1.25f;
            

            isSelectable = true;

            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            // The laser sits 50 units up and fires along -Z.
            LaserBeam2 laserBeam30 = new LaserBeam2();
            laserBeam30.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laserBeam30.position = initPosition;
            laserBeam30.relativePosition = new Vector3(0, 50, 0);
            laserBeam30.weaponDirection = new Vector3(0, 0, -1);

            laserBeam30.owner = owner;
            laserBeam30.ownerObject = this;
            Weapons.Add(laserBeam30);


            // The engine goes into Weapons like a weapon, mounted 800 units along X and 50 up,
            // facing +X.
            Engine enginePodWeapon = new Engine();
            enginePodWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            enginePodWeapon.position = initPosition;
            enginePodWeapon.relativePosition = new Vector3(800, 50, 0);
            enginePodWeapon.weaponDirection = new Vector3(1, 0, 0);

            // Both entries copy this unit's owner value at this point and reference the unit as
            // ownerObject.
            enginePodWeapon.owner = owner;
            enginePodWeapon.ownerObject = this;
            Weapons.Add(enginePodWeapon);


            typeOfObject = "UFighter";

            // movable is set to true before base.Initialize runs.
            movable = true;
            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Dividing milliseconds by 1000 gives seconds, so a 16.67 ms frame adds about 0.0167.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            base.Update(gameTime);
            
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
